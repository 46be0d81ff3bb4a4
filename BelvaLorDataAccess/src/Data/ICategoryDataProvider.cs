using System;
using System.Data;

using BelvaLor.Info;
using BelvaLor.Data;

namespace BelvaLor.Data
{
	/// <summary>
	/// Contract for storing categories, which are identified by Guid and may be nested under a
	/// parent category.
	/// </summary>
	public interface ICategoryDataProvider
	{
		/// <summary>
		/// Erstellt einen Category Datensatz.
		/// </summary>
		/// <param name="categoryInfo">CategoryInfo Information.</param>
		void Create(CategoryInfo categoryInfo);

		/// <summary>
		/// Liefert einen Category Datensatz.
		/// </summary>
		/// <param name="id">Category Property.</param>
		/// <returns>Instanz von CategoryInfo</returns>
		CategoryInfo Get(Guid id);

		/// <summary>
		/// Liefert alle Category Datensätze.
		/// </summary>
		/// <returns>CategoryInfoCollection</returns>
		CategoryCollection List();


		/// <summary>
		/// Returns only the categories whose parent is parentId.
		/// </summary>
		CategoryCollection List(Guid parentId);

		/// <summary>
		/// Liefert alle Category Datensätze.
		/// </summary>
		/// <returns>CategoryInfoCollection</returns>
		DataTable ListAsTable();

		/// <summary>
		/// Aktualisiert ein Category Datensatz.
		/// </summary>
		/// <param name="categoryInfo">CategoryInfo Information.</param>
		void Update(CategoryInfo categoryInfo);

		/// <summary>
		/// Deletiert ein Category Datensatz.
		/// </summary>
		/// <param name="categoryInfo">CategoryInfo Information.</param>
		void Delete(CategoryInfo categoryInfo);		
	}

}
