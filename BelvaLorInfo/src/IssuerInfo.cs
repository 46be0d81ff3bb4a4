/*
 * Holds one user account: a numeric key, a username, a password string and three int flags named
 * Isdefault, Isactive and Isadmin. One constructor takes the values from the caller and leaves
 * Issuer_key at 0; the other loads all six from a DataRow.
 */
namespace BelvaLor.Info
{
	using System;
	using System.Data;
	using BelvaLor.Utils;

	public class IssuerInfo
	{
		private uint _issuer_key;

		public uint Issuer_key
		{
			get { return _issuer_key; }
			set
			{
				_issuer_key = value;
			}
		}

		private string _username;

		/// <summary>
		/// The attributes here are only markers; the setter stores any value, including null or a
		/// string longer than the stated length.
		/// </summary>
		[NullableAttribute(false)]
		[MaxLength(50)]
		public string Username
		{
			get { return _username; }
			set
			{
				_username = value;
			}
		}

		private string _userpassword;

		[NullableAttribute(false)]
		[MaxLength(255)]
		public string Userpassword
		{
			get { return _userpassword; }
			set
			{
				_userpassword = value;
			}
		}

		private int _isdefault;

		[NullableAttribute(false)]
		public int Isdefault
		{
			get { return _isdefault; }
			set
			{
				_isdefault = value;
			}
		}

		private int _isactive;

		[NullableAttribute(false)]
		public int Isactive
		{
			get { return _isactive; }
			set
			{
				_isactive = value;
			}
		}

		private int _isadmin;

		[NullableAttribute(false)]
		public int Isadmin
		{
			get { return _isadmin; }
			set
			{
				_isadmin = value;
			}
		}

		public IssuerInfo(string username, string userpassword, int isdefault, int isactive, int isadmin)
		{
			_username = username;
			_userpassword = userpassword;
			_isdefault = isdefault;
			_isactive = isactive;
			_isadmin = isadmin;
		}

		public IssuerInfo(DataRow row)
		{
			// The key goes through uint.Parse on the column text, so a negative or non-numeric key
			// throws instead of converting.
			_issuer_key = uint.Parse(row["issuer_key"].ToString());
			_username = Converter.ToString(row["username"]);
			_userpassword = Converter.ToString(row["userpassword"]);
			_isdefault = Converter.ToInt32(row["isdefault"]);
			_isactive = Converter.ToInt32(row["isactive"]);
			_isadmin = Converter.ToInt32(row["isadmin"]);
		}
	}
}
