using System;
using BelvaLor.Data.OleDb;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// The category tree: the categories below the root, their sub-categories, and new ones.
	/// </summary>
	public static class CategoryManager
	{
		/// <summary>
		/// The categories right below the root, the recycler among them.
		/// </summary>
		public static CategoryCollection List()
		{
			return new CategoryDataProvider().List(Category.ROOT_PK);
		}

		public static CategoryCollection List(CategoryInfo parent)
		{
			return new CategoryDataProvider().List(parent.Category_PK);
		}

		/// <summary>
		/// The category; null when there is none with this key.
		/// </summary>
		public static CategoryInfo Get(Guid categoryId)
		{
			return new CategoryDataProvider().Get(categoryId);
		}

		public static void Create(CategoryInfo category)
		{
			new CategoryDataProvider().Create(category);
		}
	}
}
