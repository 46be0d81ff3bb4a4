using System;

namespace BelvaLor.Utils
{
	public static class EnumUtil
	{
		/// <summary>
		/// The member of <typeparamref name="T"/> named by <paramref name="value"/> (case ignored);
		/// throws ArgumentException for a name that is no member.
		/// </summary>
		public static T ToEnum<T>(this string value) where T : struct
		{
			return (T)Enum.Parse(typeof(T), value, true);
		}
	}
}
