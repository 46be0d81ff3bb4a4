/*
 * Stores a nullability flag fixed at construction; only subclasses can change it afterwards.
 */
using System;

namespace BelvaLor.Info
{
	public class NullableAttribute : Attribute
	{
		public bool IsNullable { get; protected set; }
	
		public NullableAttribute(bool isNullable)
		{
			IsNullable = isNullable;
		}
	}
}
