/*
 * Holds categories read from PDX data rows: each PdxCategory takes an integer id and a converted
 * description from a DataRow, and PdxCategoryCollection is an ArrayList whose Add methods accept
 * only PdxCategory objects.
 */
using System;
using System.Collections;

namespace BelvaLor.Exchange
{
	public class PdxCategoryCollection : ArrayList
	{
		#region Einfügen/Anhängen

		public int Add(PdxCategory obj)
		{
			return base.Add(obj);
		}

		public override int Add(object value)
		{
			// Any other type, including null, is rejected with ArgumentException.
			if(!(value is PdxCategory))
			{
				throw new ArgumentException("PdxCategory expected!");
			}
			return base.Add(value);
		}

		#endregion Einfügen/Anhängen
	}

    public class PdxCategory : BelvaLor.Info.Model
    {
        private int _id;
        private string _bezeichnung;

        public int ID
        {
            set { this._id = value; }
            get { return this._id; }
        }

        public string Bezeichnung
        {
            set { this._bezeichnung = value; }
            get { return this._bezeichnung; }
        }

        #region c'tor
        public PdxCategory(System.Data.DataRow row)
        {
            // The id is parsed from its text, so a missing or non-numeric value throws;
            // bezeichnung passes through PdxHelper.ConvertString.
            this._id = int.Parse(row["id"].ToString());
            this._bezeichnung = PdxHelper.ConvertString(row["bezeichnung"].ToString());
        }
        #endregion c'tor
    }

}
