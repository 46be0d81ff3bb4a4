using System;
using System.Data;
using BelvaLor.Data.OleDb;
using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// Categories as the imports make and find them.
	/// </summary>
	public static class Category
	{
		/// <summary>
		/// The root of the category tree.
		/// </summary>
		public static readonly Guid ROOT_PK = new Guid("{4C8498D4-FB70-4F78-83C5-7DC3F64CF8C5}");

		public static CategoryInfo RootCategory
		{
			get { return CategoryManager.Get(ROOT_PK); }
		}

		/// <summary>
		/// All categories that are not deleted, as a table.
		/// </summary>
		public static DataTable GetCategoriesTable()
		{
			return new CategoryDB().GetCategories();
		}

		/// <summary>
		/// All categories that are not deleted.
		/// </summary>
		public static CategoryCollection GetCategories()
		{
			return new CategoryDataProvider().List();
		}

		/// <summary>
		/// The analysis groups among the categories.
		/// </summary>
		public static CategoryCollection ListAnalysisGroups()
		{
			CategoryCollection groups = new CategoryCollection();
			foreach (CategoryInfo category in GetCategories())
				if (category.IsAnalyseGroup)
					groups.Add(category);
			return groups;
		}

		/// <summary>
		/// Makes a category for imported patients and returns its key.
		/// </summary>
		public static Guid ImportCategory(string name, string description, Guid parentId, int importRef)
		{
			return new CategoryDB().CreateCategory(name, description, parentId, false, importRef);
		}

		/// <summary>
		/// The key of the category imported with this reference; Guid.Empty when there is none.
		/// </summary>
		public static Guid GetCategory2ImportReferences(int importRef)
		{
			return new CategoryDB().GetCategory2ImportReferences(importRef);
		}

		public static void ResetImportReferences()
		{
			new CategoryDB().ResetImportReferences();
		}
	}
}
