/*
 * Models one category with a GUID key, a parent GUID, name, description, flags, a Deleted number,
 * edit-blocking bits and an in-memory child list. Three constructors fill it from a DataRow, an
 * IDataRecord or explicit values. The two row constructors fall back to defaults whenever
 * Converter throws ArgumentException for a column. The Block properties each read and toggle one
 * bit of the shared EditState value, and IsDeleted combines the parent key with Deleted.
 */
namespace BelvaLor.Info
{
	using System;
	using System.Collections;
	using System.Data;
	using BelvaLor.Utils;

	public class CategoryInfo
	{
		private ArrayList childs;
		private string description;
		private CategoryEditBlocked state;
		private int import_ref;
		private int _flags;
		private int _deleted;
		private bool _isAnalysisGroup;

		public int Flags
		{
			get { return _flags; }
			set { _flags = value; }
		}

		[NullableAttribute(false)]
		public int Deleted
		{
			get
			{
				return _deleted;
			}
			set
			{
				_deleted = value;
			}
		}

		public bool IsAnalyseGroup
		{
			get { return _isAnalysisGroup; }
			set { _isAnalysisGroup = value; }
		}

		public Guid Category_PK { get; set; }

		public Guid ParentCategory_FK { get; set; }

		public DateTime Changed_at { get; set; }

		public CategoryInfo()
		{
			Category_PK = Guid.NewGuid();
			// Name, Description and Changed_at stay at their defaults here: null, null and
			// DateTime.MinValue.
			this.childs = new ArrayList();
		}

		public CategoryInfo(DataRow row)
		{
			try
			{
				this.Category_PK = Converter.ToGuid(row["category_pk"]);
			}
			catch (ArgumentException)
			{
				this.Category_PK = Guid.NewGuid();
			}

			this.Name = row["CategoryName"].ToString();
			this.description = row["Description"].ToString();

			try
			{
				this.ParentCategory_FK = Converter.ToGuid(row["parentcategory_fk"]);
			}
			catch (ArgumentException)
			{
				this.ParentCategory_FK = Converter.ToGuid("{4C8498D4-FB70-4F78-83C5-7DC3F64CF8C5}");
			}

			// Flags and Deleted are not read from a DataRow and stay 0, so IsDeleted for such an
			// object depends only on the parent key.
			this.import_ref = Converter.ToInt(row["import_ref"]);

			try
			{
				this._isAnalysisGroup = Converter.ToBool(row["is_analysegroup"]);
			}
			catch (ArgumentException)
			{
				this._isAnalysisGroup = false;
			}

			try
			{
				// This constructor fills Changed_at from the created_at column, while the
				// IDataRecord one reads changed_at; a failed conversion uses the current local
				// time.
				this.Changed_at = Converter.ToDateTime(row["created_at"]);
			}
			catch (ArgumentException)
			{
				this.Changed_at = DateTime.Now;
			}



			this.childs = new ArrayList();
		}

		public CategoryInfo(IDataRecord row)
		{
			try
			{
				this.Category_PK = Converter.ToGuid(row["category_pk"]);
			}
			catch (ArgumentException)
			{
				this.Category_PK = Guid.NewGuid();
			}

			this.Name = Converter.ToString(row["categoryname"]);

			try
			{
				this.ParentCategory_FK = Converter.ToGuid(row["parentcategory_fk"]);
			}
			catch (ArgumentException)
			{
				this.ParentCategory_FK = Converter.ToGuid("{4C8498D4-FB70-4F78-83C5-7DC3F64CF8C5}");
			}

			this._flags = Converter.ToInt32(row["flags"]);
			this.description = Converter.ToString(row["description"]);
			this.import_ref = Converter.ToInt32(row["import_ref"]);
			this._deleted = Converter.ToInt32(row["deleted"]);

			try
			{
				this._isAnalysisGroup = Converter.ToBool(row["is_analysegroup"]);
			}
			catch (ArgumentException)
			{
				this._isAnalysisGroup = false;
			}

			try
			{
				this.Changed_at = Converter.ToDateTime(row["changed_at"]);
			}
			catch (ArgumentException)
			{
				this.Changed_at = DateTime.Now;
			}

			this.childs = new ArrayList();
		}

		/// <summary>
		/// Changed_at is set to now, while EditState, Deleted, Flags and Import_ref start at 0.
		/// </summary>
		public CategoryInfo(string name, string description, Guid categoryId, Guid parentCategoryId, bool isAnalysisGroup)
		{
			this.childs = new ArrayList();

			this.Name = name;
			this.description = description;
			this.Category_PK = categoryId;
			this.ParentCategory_FK = parentCategoryId;
			this._isAnalysisGroup = isAnalysisGroup;

			this.Changed_at = DateTime.Now;
		}

		public string Name { get; set; }

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public int Import_ref
		{
			get
			{
				return import_ref;
			}
			set
			{
				import_ref = value;
			}
		}

		public CategoryEditBlocked EditState
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}

		public bool BlockDelete
		{
			get
			{
				// Each getter tests one bit of EditState, and each setter sets or clears only that
				// bit, so BlockEdit = true on a state holding Delete leaves Delete and Edit both
				// set.
				return (0 != (state & CategoryEditBlocked.Delete));
			}
			set
			{
				if (value)
				{
					state = state | CategoryEditBlocked.Delete;
				}
				else
				{
					state &= ~CategoryEditBlocked.Delete;
				}
			}
		}

		public bool BlockEdit
		{
			get
			{
				return (0 != (state & CategoryEditBlocked.Edit));
			}
			set
			{
				if (value)
				{
					state = state | CategoryEditBlocked.Edit;
				}
				else
				{
					state &= ~CategoryEditBlocked.Edit;
				}
			}
		}

		public bool BlockMove
		{
			get
			{
				return (0 != (state & CategoryEditBlocked.Move));
			}
			set
			{
				if (value)
				{
					state = state | CategoryEditBlocked.Move;
				}
				else
				{
					state &= ~CategoryEditBlocked.Move;
				}
			}
		}

		public bool BlockHaveChilds
		{
			get
			{
				return (0 != (state & CategoryEditBlocked.HaveChilds));
			}
			set
			{
				if (value)
				{
					state = state | CategoryEditBlocked.HaveChilds;
				}
				else
				{
					state &= ~CategoryEditBlocked.HaveChilds;
				}
			}
		}

		public ArrayList ChildCategories
		{
			get { return childs; }
		}

		public bool IsDeleted()
		{
			// Counts as deleted when the parent key equals a fixed GUID or Deleted is above zero;
			// Deleted 0 with any other parent gives false.
			if ((new Guid("{34C0D984-C85E-4173-89F1-616845865D80}") == this.ParentCategory_FK) ||
				(0 < Deleted))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
