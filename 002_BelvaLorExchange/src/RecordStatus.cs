namespace BelvaLor.Exchange
{
	/// <summary>
	/// State of a stored record, read from the record_status column as an int.
	/// </summary>
	public enum RecordStatus
	{
		Nothing,
		New,
		Changed,
		Deleted
	}
}
