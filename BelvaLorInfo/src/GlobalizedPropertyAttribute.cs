using System;

namespace BelvaLor.Info
{
	/// <summary>
	/// Defines a property as being part of a globalized object.
	/// </summary>
	[AttributeUsage( AttributeTargets.Property, // Which "code-element" this is valid on
		AllowMultiple = false, // This attribute can appear only once on an object
		Inherited = true)] 	   // The attribute can be inherited
	public class GlobalizedPropertyAttribute : Attribute
	{
		/// <summary>
		/// Resource Name.
		/// </summary>
		private string resourceName = "";

		/// <summary>
		/// Resource description.
		/// </summary>
		private string resourceDescription = "";

		/// <summary>
		/// Custom attribute constructor
		/// </summary>
		/// <param name="name">The name of the resource containing
		/// a name for this field</param>
		public GlobalizedPropertyAttribute(string name)
		{
			// Only the name comes from the constructor. Description stays empty unless it is set
			// as a named argument, and an empty description makes the descriptor use the base one.
			resourceName = name;
		}

		/// <summary>
		/// Gets the name
		/// </summary>
		public string Name
		{
			get 
			{
				return resourceName;
			}

			// Name can be set to null; the descriptor then falls back to the base display name.
			set 
			{
				resourceName = value;
			}
		}

		/// <summary>
		/// Gets the resource description
		/// </summary>
		public string Description
		{
			get 
			{
				return resourceDescription;
			}
			set 
			{
				resourceDescription = value;
			}
		}
	}
}
