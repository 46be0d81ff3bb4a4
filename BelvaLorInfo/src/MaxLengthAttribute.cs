/*
 * Stores an unsigned maximum length that is set once in the constructor and read-only afterwards.
 */
using System;

namespace BelvaLor.Info
{
	public class MaxLengthAttribute : Attribute
	{
		protected uint _maxLength;

		public uint MaxLength
		{
			get{ return _maxLength; }
		}

		public MaxLengthAttribute(uint maxLength)
		{
			_maxLength = maxLength;
		}
	}
}
