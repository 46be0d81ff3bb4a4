/*
 * Holds a product's number, name and description as strings that default to empty.
 */
using System;
using System.Data;
using BelvaLor.Utils;

namespace BelvaLor.Info
{
    public class ProductInfo
    {
        private string _productNumber = string.Empty;
        public string Productnumber
        {
            get { return _productNumber; }
            set { _productNumber = value; }
        }

        private string _name = string.Empty;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        private string _description = string.Empty;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public ProductInfo()
        {

        }

        /// <summary>
        /// Reads the columns no, name and beschreibung. A missing column makes the indexer throw
        /// ArgumentException, which is not caught.
        /// </summary>
        public ProductInfo(DataRow row)
            : this()
        {
            _productNumber = Converter.ToString(row["no"]);
            _name = Converter.ToString(row["name"]);
            _description = Converter.ToString(row["beschreibung"]);
        }

    }
}
