using System;
using System.Linq;
using BelvaLor.BusinessLogic;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;

namespace BelvaLor.Helpers
{
	/// <summary>
	/// The categories the program itself keeps.
	/// </summary>
	public enum CategoryType
	{
		Patientlist,
		SubCategory,
		Recycler,
		PatientCategory,
		Inputqueue
	}

	public static class CategoryHelper
	{
		private static readonly Guid RECYCLER = new Guid("{34C0D984-C85E-4173-89F1-616845865D80}");
		private static readonly Guid GDT = new Guid("{4833695A-AC17-48F5-9E7A-93597EA50ED3}");
		private static readonly Guid HL7 = new Guid("{82304015-153E-42DB-B80B-7A47A30200C8}");

		/// <summary>
		/// The patient list (the root, under which new categories go, SubCategory too) and the
		/// recycler are rows of the schema; the GDT (PatientCategory) and HL7 (Inputqueue)
		/// categories are made on first use.
		/// </summary>
		public static Guid GetGuid(CategoryType type)
		{
			switch (type)
			{
				case CategoryType.Recycler:
					return RECYCLER;
				case CategoryType.PatientCategory:
					return GDT;
				case CategoryType.Inputqueue:
					return HL7;
				default:
					return Category.ROOT_PK;
			}
		}

		/// <summary>
		/// The category a new patient goes into: the one chosen, where the tree lists it with its
		/// patients (not the root, the recycler or an analysis group), else the default category
		/// of the options (DefaultCategory), else the first category below the root. A database
		/// without one gets a first category, named as the patient list.
		/// </summary>
		public static CategoryInfo GetCategoryForNewPatient(CategoryInfo chosen)
		{
			if (isForPatients(chosen))
				return chosen;
			CategoryInfo category = Guid.TryParse(SettingsControler.Instance.Settings.DefaultCategory, out Guid id) ? CategoryManager.Get(id) : null;
			if (isForPatients(category))
				return category;
			category = CategoryManager.List().Cast<CategoryInfo>().FirstOrDefault(isForPatients);
			if (category == null)
			{
				category = new CategoryInfo(CategoryManager.Get(Category.ROOT_PK).Name, string.Empty, Guid.NewGuid(), Category.ROOT_PK, false);
				CategoryManager.Create(category);
			}
			return category;
		}

		private static bool isForPatients(CategoryInfo category)
		{
			return category != null && 0 == category.Deleted && !category.IsAnalyseGroup && Category.ROOT_PK != category.Category_PK && RECYCLER != category.Category_PK;
		}
	}
}
