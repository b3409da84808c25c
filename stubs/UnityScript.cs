// Stand-in for UnityScript's runtime library (UnityScript.Lang.Array, Extensions,
// UnityRuntimeServices), which the compiled scripts call and no registry serves. Written from
// the scripts' calls: a growing untyped array and reflection helpers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityScript.Lang
{
    /// <summary>An untyped list that grows when an index past its end is set.</summary>
    public class Array : IEnumerable
    {
        readonly List<object> items = new List<object>();

        public Array() { }

        public object this[int index]
        {
            get { return items[index]; }
            set
            {
                while (items.Count <= index) items.Add(null);
                items[index] = value;
            }
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public static class Extensions
    {
        /// <summary>UnityScript's array.length.</summary>
        public static int get_length(System.Array a) { return a.Length; }
    }

    public static class UnityRuntimeServices
    {
        /// <summary>What a UnityScript for-in loop walks over.</summary>
        public static IEnumerator GetEnumerator(object obj)
        {
            IEnumerator e = obj as IEnumerator;
            if (e != null) return e;
            IEnumerable en = obj as IEnumerable;
            return en != null ? en.GetEnumerator() : new[] { obj }.GetEnumerator();
        }

        /// <summary>A late-bound call: the method of that name whose parameters take the arguments.</summary>
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .Where(x => x.Name == name && !x.IsGenericMethod && x.GetParameters().Length == args.Length)
                .First(x => x.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok));
            return m.Invoke(target, args);
        }

        /// <summary>Writes a loop variable back into its collection; only value types need it,
        /// and the scripts loop over objects, so there is nothing to write.</summary>
        public static void Update(IEnumerator e, object value) { }
    }
}
