// Stand-in for the Boo.Lang runtime that compiled UnityScript calls; only what the scripts use.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, object right)
		{
			return left + right;
		}
	}
}
