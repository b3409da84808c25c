// Stand-in for Boo's runtime library (Boo.Lang.Runtime.RuntimeServices), which the compiled
// UnityScript calls for untyped values and no registry serves. Written from the scripts' calls.
using System;
using System.Linq;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Truth of an untyped value: false for null, false, zero and "".</summary>
        public static bool ToBool(object value)
        {
            if (value == null) return false;
            if (value is bool) return (bool)value;
            if (value is string) return ((string)value).Length > 0;
            if (value is IConvertible) return Convert.ToDouble(value) != 0;
            return true;
        }

        /// <summary>An operator such as "op_GreaterThanOrEqual" on two untyped values: numbers by
        /// their values, other types by their own operator method.</summary>
        public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
        {
            if (IsNumber(lhs) && IsNumber(rhs))
            {
                double a = Convert.ToDouble(lhs), b = Convert.ToDouble(rhs);
                bool ints = !(lhs is float || lhs is double || rhs is float || rhs is double);
                switch (operatorName)
                {
                    case "op_GreaterThanOrEqual": return a >= b;
                    case "op_GreaterThan": return a > b;
                    case "op_LessThanOrEqual": return a <= b;
                    case "op_LessThan": return a < b;
                    case "op_Equality": return a == b;
                    case "op_Inequality": return a != b;
                    case "op_Addition": return Number(a + b, ints);
                    case "op_Subtraction": return Number(a - b, ints);
                    case "op_Multiply": return Number(a * b, ints);
                    case "op_Division": return Number(ints ? Math.Truncate(a / b) : a / b, ints);
                    case "op_Modulus": return Number(a % b, ints);
                }
            }
            MethodInfo m = new[] { lhs, rhs }.Where(o => o != null).SelectMany(o => o.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static))
                .First(x => x.Name == operatorName && x.GetParameters().Length == 2);
            return m.Invoke(null, new[] { lhs, rhs });
        }

        static bool IsNumber(object o) { return o is int || o is long || o is short || o is byte || o is float || o is double; }

        static object Number(double v, bool ints) { return ints ? (object)(int)v : (object)(float)v; }
    }
}
