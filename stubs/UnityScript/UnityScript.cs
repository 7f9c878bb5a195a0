// Stand-in for the UnityScript runtime (UnityScript.Lang): the members that the decompiled scripts call.
using System.Globalization;

namespace UnityScript.Lang
{
	public class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			return int.Parse(value, CultureInfo.InvariantCulture);
		}
	}
}
