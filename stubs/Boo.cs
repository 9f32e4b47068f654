// Stand-in for Boo.Lang's RuntimeServices: only the member that src/ calls; it is not Boo.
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
