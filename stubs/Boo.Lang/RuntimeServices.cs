// Stand-in for Boo.Lang, the UnityScript runtime library, which no registry here serves: only the
// member that the converted scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}
	}
}
