// Stand-in for UnityScript's Array (UnityScript.Lang.Array), not its code: only what wortbuch.Sort_UserBook uses.
using System;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items;

		public Array(params object[] values)
		{
			items = new List<object>(values);
		}

		public void Sort()
		{
			items.Sort(Comparer<object>.Default);
		}

		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++) result.SetValue(items[i], i);
			return result;
		}

		public override string ToString()
		{
			return string.Join(",", items);
		}
	}
}
