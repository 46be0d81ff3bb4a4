/*
 * Callback receiving a line number, a category id and that line's fields.
 */
using System;

namespace BelvaLor.Exchange
{
	public delegate void ImportCallback(int line, Guid categoryId, params string[] fields);
}
