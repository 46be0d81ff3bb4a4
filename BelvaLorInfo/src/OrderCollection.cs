/*
 * An ArrayList that accepts only objects whose exact type is OrderInfo. Add throws
 * ArgumentException for null, other types and subclasses, and returns the existing index when
 * IndexOf already finds the item.
 */
using System;
using System.Collections;

namespace BelvaLor.Info
{
	/// <summary>
	/// Summary description for OrderCollection.
	/// </summary>
	public class OrderCollection : ArrayList
	{
		public int Add( OrderInfo orderInfo )
		{
			return Add( (object)orderInfo );
		}


		public override int Add(object value)
		{
			OrderInfo orderInfo = value as OrderInfo;
			if ( !(orderInfo is OrderInfo && typeof( OrderInfo ) == orderInfo.GetType() ) )
			{
				throw new ArgumentException( "OrderInfo expected!" );
			}

			int index = IndexOf( value );
			if ( 0 <= index )
			{
				return index;
			}

			return base.Add (value);
		}
	}
}
