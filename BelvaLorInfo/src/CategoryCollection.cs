/*
 * Keeps a list of CategoryInfo objects. Both Add overloads go through one check that accepts only
 * exact CategoryInfo instances, not subclasses, and returns the existing index when the same
 * instance is added again.
 */
namespace BelvaLor.Info
{
	using System;
	using System.Collections;

	public class CategoryCollection : ArrayList
	{
		public int Add(CategoryInfo category)
		{
			return Add((object)category);
		}

		public override int Add(object value)
		{
			CategoryInfo c = value as CategoryInfo;
			if (null == c || c.GetType() != typeof(CategoryInfo))
			{
				throw new ArgumentException("CategoryInfo expected!");
			}

			int index = IndexOf(value);
			if (0 > index)
			{
				return base.Add(value);
			}
			else
			{
				return index;
			}
		}
	}
}
