/*
 * Holds one category record read from a database row, with settable properties around private
 * fields. The DataRow constructor casts the key columns straight to int and leaves flags and
 * deleted at 0. The IDataRecord constructor also reads flags and deleted. Both constructors treat
 * a missing is_analysegroup column as false and start with an empty child list.
 */
using System;
using System.Data;
using System.Collections;

using BelvaLor.Utils;

namespace BelvaLor.Exchange.BelvaLor8
{
	public class V8_CategoryInfo
	{
		ArrayList childs;
		int categoryID;
		int parentCategoryID;
		string name;
		string description;
		int import_ref;
		int _flags;
		int _deleted;

		public int Flags
		{
			get { return _flags; }
			set { _flags = value; }
		}

		public int Deleted
		{
			get { return _deleted; }
			set { _deleted = value; }
		}
		
		private bool _isAnalysisGroup;

		public bool IsAnalyseGroup
		{
			get { return _isAnalysisGroup; }
			set { _isAnalysisGroup = value; }
		}


		public V8_CategoryInfo(DataRow row)
		{
			// Direct casts throw InvalidCastException unless the cell holds a boxed int, so a
			// DBNull key fails here.
			categoryID = (int)row["Category_key"];
			name = row["CategoryName"].ToString();
			description = row["Description"].ToString();
			parentCategoryID = (int)row["ParentCategory_fkey"];
			import_ref = Converter.ToInt( row["import_ref"] );
			
			// A DataRow throws ArgumentException for an unknown column name, so tables without
			// is_analysegroup still load.
			try
			{
				_isAnalysisGroup = Converter.ToBool(row["is_analysegroup"]);
			}
			catch(ArgumentException)
			{
				_isAnalysisGroup = false;
			}

			childs = new ArrayList();
		}

		/// <summary>
		/// Reads with lower-case column names; ChildCategories starts out empty here too.
		/// </summary>
		public V8_CategoryInfo(System.Data.IDataRecord row)
		{
			categoryID = Converter.ToInt32(row["category_key"]);
			name = Converter.ToString(row["categoryname"]);
			parentCategoryID = Converter.ToInt32(row["parentcategory_fkey"]);
			_flags = Converter.ToInt32(row["flags"]);
			description = Converter.ToString(row["description"]);
			import_ref = Converter.ToInt32(row["import_ref"]);
			_deleted = Converter.ToInt32(row["deleted"]);
			try
			{
				_isAnalysisGroup = Converter.ToBool(row["is_analysegroup"]);
			}
			catch(ArgumentException)
			{
				_isAnalysisGroup = false;
			}
			catch(IndexOutOfRangeException)
			{
				// A data reader signals an unknown column name with IndexOutOfRangeException
				// instead.
				_isAnalysisGroup = false;
			}

			childs = new ArrayList();
		}

		public int CategoryID
		{
			get { return this.categoryID; }
			set	{this.categoryID = value; }
		}
		public int ParentCategoryID
		{
			get { return this.parentCategoryID; }
			set	{this.parentCategoryID = value; }
		}

		public string Name
		{
			get { return this.name; }
			set	{this.name = value; }
		}

		public string Description
		{
			get { return this.description; }
			set	{this.description = value; }
		}

		public int Import_ref
		{
			get { return this.import_ref; }
			set	{this.import_ref = value; }
		}

		/// <summary>
		/// The property has only a getter, so callers fill the same list instance this object
		/// keeps.
		/// </summary>
		public ArrayList ChildCategories
		{
			get { return this.childs; }
		}
	}
}
