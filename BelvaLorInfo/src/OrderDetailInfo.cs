/*
 * Defines OrderDetailInfo, one product line of an order with a key, an order reference as text, a
 * product number and a quantity. It also defines OrderDetailCollection, an ArrayList that holds
 * only exact OrderDetailInfo objects and adds each found object once.
 */
using System;
using System.Data;
using System.Collections;

using BelvaLor.Utils;

namespace BelvaLor.Info
{
	/// <summary>
	/// Summary description for OrderDetailCollection.
	/// </summary>
	public class OrderDetailCollection : ArrayList
	{
		public int Add( OrderDetailInfo orderDetail )
		{
			return Add( (object)orderDetail );
		}


		/// <summary>
		/// Subclasses and null fail the exact type check and throw. An object that IndexOf already
		/// finds is not added again, and its current index is returned instead.
		/// </summary>
		public override int Add(object value)
		{
			OrderDetailInfo orderDetail = value as OrderDetailInfo;
			if ( !(orderDetail is OrderDetailInfo && typeof( OrderDetailInfo ) == orderDetail.GetType() ) )
			{
				throw new ArgumentException( "OrderDetail expected!" );
			}

			int index = IndexOf( value );
			if ( 0 <= index )
			{
				return index;
			}

			return base.Add (value);
		}
	}


	/// <summary>
	/// Summary description for OrderDetailInfo.
	/// </summary>
	public class OrderDetailInfo
	{
		private int _orderDetail_key;
		private string _order_fkey = string.Empty;
		private string _productNumber = string.Empty;
		private int _quantity;


		public int OrderDetail_key
		{
			get { return _orderDetail_key; }
			set { _orderDetail_key = value; }
		}

		public string Order_fkey
		{
			get { return _order_fkey; }
			set { _order_fkey = value; }
		}

		public string ProductNumber			
		{ 
			get { return _productNumber; }
			set { _productNumber = value; }
		}

		public int Quantity				 
		{ 
			get { return _quantity; }
			set { _quantity = value; }
		}


		public OrderDetailInfo() { }


		public OrderDetailInfo( DataRow row ) : this()
		{
			// The key is unboxed directly, so the column must hold an Int32; DBNull or a long
			// throws InvalidCastException.
			_orderDetail_key = (int)	row[ "orderdetail_key" ];
			_order_fkey = 				Converter.ToString( row[ "order_fkey" ] );
			_productNumber = 			Converter.ToString( row[ "productnumber" ] );
			_quantity = 				Converter.ToInt32( row[ "quantity" ] );
		}
	}
}
