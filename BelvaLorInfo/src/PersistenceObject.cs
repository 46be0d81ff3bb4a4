/*
 * Base class for persistent info objects. Property setters call CheckAttributes with their own
 * property name before storing a value. It cuts strings to the property's MaxLength and throws
 * ArgumentNullException for empty values on properties marked Nullable(false).
 */
using System;
using System.Reflection;
using BelvaLor.Utils;

namespace BelvaLor.Info
{
    public abstract class PersistenceObject
    {

        protected object CheckAttributes(string propertyName, object value)
        {
            // propertyName must match a public property of the runtime type exactly. Otherwise pi
            // is null and the next line throws.
            PropertyInfo pi = this.GetType().GetProperty(propertyName);
            
            MaxLengthAttribute[] mal = pi.GetCustomAttributes(typeof(MaxLengthAttribute), true) as MaxLengthAttribute[];
            for (int i = 0; i < mal.Length; i++)
            {
                if ( value is string )
                {
                    // For example, with MaxLength 6, "1234567" becomes "123456". The loop stops
                    // after the first attribute once the value is a string.
                    if ((value as string).Length > mal[i].MaxLength)
                    {
                        value = (value as string).Substring(0, (int)mal[i].MaxLength);
                    }
                    break;
                }
            }


            NullableAttribute[] nullableAttributes = pi.GetCustomAttributes(typeof(NullableAttribute), true) as NullableAttribute[];
            for (int i = 0; i < nullableAttributes.Length; i++)
            {
                // The first attribute with IsNullable true ends the checks. Otherwise a null or
                // empty string, or a value Converter.IsNull reports as null, throws.
                if ( nullableAttributes[i].IsNullable )
                {
                    break;
                }

                if (value is string)
                {
                    if ( Converter.IsNullOrEmpty(value as string))
                    {
                        throw new ArgumentNullException(propertyName);
                    }
                }
                else
                {
                    if (Converter.IsNull(value))
                    {
                        throw new ArgumentNullException(propertyName);
                    }
                }
            }

            return value;
        }
    }
}
