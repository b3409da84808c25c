// Stand-in for UnityScript's runtime library (UnityScript.Lang.Array), which the compiled
// scripts call and no registry serves. Written from the scripts' calls: a growing untyped array.
using System;
using System.Collections;
using System.Collections.Generic;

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
}
