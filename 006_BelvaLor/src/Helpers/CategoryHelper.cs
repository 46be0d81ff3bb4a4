using System;
using BelvaLor.BusinessLogic;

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
	}
}
