// Stand-in for the Boo/UnityScript runtime that Screenshot.cs (decompiled UnityScript) calls:
// RuntimeServices.op_Addition joins two strings. Screenshot.cs also imports UnityScript.Lang
// without using anything from it; a namespace exists only through a type, so it holds an empty one.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string links, string rechts)
		{
			return links + rechts;
		}
	}
}

namespace UnityScript.Lang
{
	class Namensraum
	{
	}
}
