// Stand-in for Boo's runtime (Boo.Lang.Runtime), which no registry serves: only the string addition
// that UnityScript's compiler emits for "text" + value.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, object right) => left + right;
	}
}
