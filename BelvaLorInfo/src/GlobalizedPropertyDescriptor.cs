using System;
using System.ComponentModel;

namespace BelvaLor.Info
{
	/// <summary>
	/// Property descriptor that takes its display name and description from a GlobalizedPropertyAttribute.
	/// </summary>
	public class GlobalizedPropertyDescriptor : PropertyDescriptor
	{
		#region Class Members
		/// <summary>
		/// Internal instance of the base PropertyDescriptor.
		/// </summary>
		private PropertyDescriptor basePropertyDescriptor;

		/// <summary>
		/// Localized Name.
		/// </summary>
		private string localizedName = "";

		/// <summary>
		/// Localized Description.
		/// </summary>
		private string localizedDescription = "";
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the GlobalizedPropertyDescriptor
		/// </summary>
		/// <param name="basePropertyDescriptor">Property descriptor for base object member.</param>
		public GlobalizedPropertyDescriptor(PropertyDescriptor basePropertyDescriptor) : base(basePropertyDescriptor)
		{
			//
			// Store the basePropertyDescriptor.
			//
			this.basePropertyDescriptor = basePropertyDescriptor;	
		}
		#endregion
		
		#region Overridden PropertyDescriptor Members
		/// <summary>
		/// Retrieves a collection containing the attributes for this member.
		/// </summary>
		public override AttributeCollection Attributes
		{
			get
			{
				// Every member except DisplayName and Description passes straight through to the
				// wrapped descriptor, so value access, reset and read-only state match the
				// underlying property.
				return this.basePropertyDescriptor.Attributes;
			}
		}

		/// <summary>
		/// Returns whether resetting an object changes its value.
		/// </summary>
		/// <param name="component">The component to test for reset capability.</param>
		/// <returns>True if resetting the component changes its value; otherwise, false.</returns>
		public override bool CanResetValue(object component)
		{
			return this.basePropertyDescriptor.CanResetValue(component);
		}
      
		/// <summary>
		/// Gets the type of the component this property is bound to.
		/// </summary>
		public override Type ComponentType
		{
			get 
			{
				return this.basePropertyDescriptor.ComponentType;
			}
		}
      
		/// <summary>
		/// Gets whether this property is read only.
		/// We simply return the basePropertyDescriptor.IsReadOnly value.
		/// </summary>
		public override bool IsReadOnly
		{
			get 
			{ 
				return this.basePropertyDescriptor.IsReadOnly;
			}
		}

		/// <summary>
		/// Gets the name that can be displayed in a window, such as a Properties window.
		/// </summary>
		public override string DisplayName
		{
			get
			{
				// The name starts null, so a property without a GlobalizedPropertyAttribute, or
				// one whose attribute has a null Name, gets the base DisplayName below.
				string myName = null;
				
				// The type check is exact, so subclasses of GlobalizedPropertyAttribute are not
				// matched. If several matching attributes were present, the last one would win.
				foreach(Attribute a in this.basePropertyDescriptor.Attributes )
				{
					if(a.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
					{
						myName = ((GlobalizedPropertyAttribute)a).Name;
					}
				}

				// A null check guards the switch, because ToLower on a null name would throw.
				if(myName != null)
				switch(myName.ToLower())
				{
					// Matching is case-insensitive, so "2 Mean" also becomes "Mean". The leading
					// number is dropped only for these three names; any other name is returned
					// with its original text and casing.
					case "1 n":
						myName = "N";
						break;
					case "2 mean":
						myName = "Mean";
						break;
					case "3 std-dev":
						myName = "Std-Dev";
						break;
				}
				else
				{
					myName = this.basePropertyDescriptor.DisplayName;
				}

				// The name is recomputed on every read, and the field only keeps the last result.
				localizedName = myName;

				return localizedName;
			}
		}

		/// <summary>
		/// Retrieves the description of the property.
		/// The description is taken from the GlobalizedPropertyAttribute
		/// defined for the property; if it is empty, the base description is used.
		/// </summary>
		public override string Description
		{
			get
			{
				string myDescription = "";

				foreach(Attribute a in this.basePropertyDescriptor.Attributes )
				{
					if(a.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
					{
						myDescription = ((GlobalizedPropertyAttribute)a).Description;
					}
				}

				// Both a null and an empty attribute description fall back to the base
				// description. This includes properties that have no attribute.
				localizedDescription = (myDescription!= null && 0 < myDescription.Length)?
					myDescription : this.basePropertyDescriptor.Description;

				return localizedDescription;
			}
		}

		/// <summary>
		/// Gets the current value of the property on a component.
		/// </summary>
		/// <param name="component">The component with the property for which to retrieve
		/// the value.</param>
		/// <returns>The value of a property for a given component.</returns>
		public override object GetValue(object component)
		{
			return this.basePropertyDescriptor.GetValue(component);
		}

		/// <summary>
		/// Gets the name of the member. We simply call the base's name.
		/// </summary>
		public override string Name
		{
			get
			{
				return this.basePropertyDescriptor.Name;
			}
		}

		/// <summary>
		/// Gets the type of the property.
		/// </summary>
		public override Type PropertyType
		{
			get
			{
				return this.basePropertyDescriptor.PropertyType;
			}
		}

		/// <summary>
		/// Resets the value for this property of the component. We simply
		/// pass the reset on to the base;
		/// </summary>
		/// <param name="component">The component with the property value that
		/// is to be reset to the default value.</param>
		public override void ResetValue(object component)
		{
			this.basePropertyDescriptor.ResetValue(component);
		}

		/// <summary>
		/// Determines a value indicating whether the value of this property needs to be
		/// persisted. We simply pass the question on to the base
		/// </summary>
		/// <param name="component">The component with the property to be examined
		/// for persistence.</param>
		/// <returns>true if the property should be persisted; otherwise, false.</returns>
		public override bool ShouldSerializeValue(object component)
		{
			return this.basePropertyDescriptor.ShouldSerializeValue(component);
		}

		/// <summary>
		/// Sets the value of the component to a different value.
		/// We simply pass the call the base
		/// </summary>
		/// <param name="component">The component with the property value that is to be set.</param>
		/// <param name="value">The new value.</param>
		public override void SetValue(object component, object value)
		{
			this.basePropertyDescriptor.SetValue(component, value);
		}
		#endregion
	}
}
