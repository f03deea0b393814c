// Stand-in for the Boo/UnityScript runtime that the converted scripts name: Boo's addition of a
// string and a value, and an empty UnityScript.Lang so that its using directive resolves.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Joins the two operands as text: "LIFE: " + 100 gives "LIFE: 100".</summary>
		public static string op_Addition(object lhs, object rhs) => string.Concat(lhs, rhs);
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
	}
}
