// Stand-in for the Boo and UnityScript runtimes (Boo.Lang, Boo.Lang.Runtime, UnityScript.Lang): the few
// members that the decompiled scripts call.
using System.Collections;
using System.Globalization;

namespace Boo.Lang
{
	public class Hash : Hashtable
	{
	}
}

namespace Boo.Lang.Runtime
{
	public class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}
	}
}

namespace UnityScript.Lang
{
	public class UnityBuiltins
	{
		public static int parseInt(int value)
		{
			return value;
		}

		public static int parseInt(string value)
		{
			return int.Parse(value, CultureInfo.InvariantCulture);
		}
	}
}
