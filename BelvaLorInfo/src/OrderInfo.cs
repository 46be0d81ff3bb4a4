/*
 * Holds one order: a numeric id, a text key, the patient's Guid, the order date, an ordered flag
 * and a lazily created list of its detail lines.
 */
using System;
using System.Data;

using BelvaLor.Utils;

namespace BelvaLor.Info
{
	/// <summary>
	/// Summary description for OrderInfo.
	/// </summary>
	public class OrderInfo
	{
		private int _order_id;
		private string _order_key = string.Empty;
		private DateTime _orderDate = DateTime.MinValue;
		private bool _isOrdered;
		private OrderDetailCollection _orderDetailList;


		public int Order_Id
		{
			get { return _order_id; }
			set { _order_id = value; }
		}

		public string Order_key
		{
			get { return _order_key; }
			set { _order_key = value; }
		}

		public System.Guid Patient_FK
		{
			get;
			set;
		}

		public DateTime OrderDate
		{
			get { return _orderDate; }
			set { _orderDate = value; }
		}

		public bool IsOrdered
		{
			get { return _isOrdered; }
			set { _isOrdered = value; }
		}

		/// <summary>
		/// Never returns null: the getter creates an empty collection on first use, and the setter
		/// replaces null with a new empty one.
		/// </summary>
		public OrderDetailCollection OrderDetailList
		{
			get 
			{ 
				if ( _orderDetailList == null )
				{
					_orderDetailList = new OrderDetailCollection();
				}

				return _orderDetailList; 
			}
			set 
			{ 
				if( value == null )
				{
					_orderDetailList = new OrderDetailCollection();
				}
				else
				{
					_orderDetailList = value; 
				}
			}
		}


		public OrderInfo()
		{
			_order_key = Guid.NewGuid().ToString();

			_orderDate = DateTime.Now;
		}


		/// <summary>
		/// Chaining to this() first generates a Guid key and takes DateTime.Now, then the row
		/// values overwrite both. The detail list is not loaded from the row.
		/// </summary>
		public OrderInfo( DataRow row ) : this()
		{
			_order_id = Converter.ToInt32(row[ "order_id" ] );
			_order_key = Converter.ToString( row[ "order_key" ] );
            Patient_FK = Converter.ToGuid(row["patient_fk"]);
			_orderDate = Converter.ToDateTime( row[ "orderdate" ] );
			_isOrdered = Converter.ToBool( row[ "isOrdered" ] );
		}
	}
}
