using System;

namespace BelvaLor.Info
{
	/// <summary>
	/// Defines the class as globally aware.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class, // Which "code-element" this is valid on
		AllowMultiple = false, // This attribute can appear only once on an object
		Inherited = true)] 	   // The attribute can be inherited
	public class GlobalizedObjectAttribute : Attribute
	{
		/// <summary>
		/// Resource table name.
		/// </summary>
		private string resourceTable = "";

		/// <summary>
		/// Initializes a new instance of the GlobalizedObjectAttribute class.
		/// </summary>
		public GlobalizedObjectAttribute()
		{
			// Every instance reports the table "test". Table has no setter and the constructor
			// takes no argument, so the value cannot be changed.
			resourceTable = "test";
		}

		/// <summary>
		/// Gets the resource key
		/// </summary>
		public string Table
		{
			get 
			{
				return resourceTable;
			}
		}
	}
}
