// Stand-in for Boo.Lang.Runtime and UnityScript.Lang (the Boo and UnityScript runtimes): only the
// two members that the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>A new array of the element type holding both arrays, in order.</summary>
		public static System.Array AddArrays(System.Type type, System.Array lhs, System.Array rhs)
		{
			var all = System.Array.CreateInstance(type, lhs.Length + rhs.Length);
			lhs.CopyTo(all, 0);
			rhs.CopyTo(all, lhs.Length);
			return all;
		}
	}
}

namespace UnityScript.Lang
{
	public class Array
	{
		readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();

		public int length
		{
			get => items.Count;
			set { while (items.Count < value) items.Add(null); }
		}

		public object this[int index]
		{
			get => items[index];
			set => items[index] = value;
		}
	}
}
