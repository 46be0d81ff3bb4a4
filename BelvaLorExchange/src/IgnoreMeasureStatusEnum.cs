namespace BelvaLor.Exchange
{
	/// <summary>
	/// Controls whether a measure value is imported and whether it takes part in the
	/// duplicate-measure check.
	/// </summary>
	public enum IgnoreMeasureStatusEnum
	{
		/// <summary>
		///  wert wird normal importiert
		/// </summary>
		NotDefined = 0,
		/// <summary>
		/// der wert wird nur einmal importiert, danach 
		/// wird 'NotDefined' gesetzt
		/// </summary>
		ImportOnce = 1,
		/// <summary>
		/// der wert wird immer importiert, überprüft aber bei jedem
		/// import ob es sich eventuell um einen doppelten Wert handelt,
		/// dann wird er evtl. beim ersten import NICHT importiert und beim zweiten
		/// import trotzdem importiert
		/// </summary>
		ImportAlways = 2,
		/// <summary>
		/// der wert wird niemals importiert, wird aber beim 
		/// import nicht in der doppelten messungsfreigabe berücksichtig, 
		/// da daten nicht importiert werden ist der wert niemals doppelt
		/// </summary>
		IgnoreOnce = 3,
		/// <summary>
		/// der wert wird niemals importiert und nimmt nicht an er
		/// doppelten messungsfreigabe teil.
		/// </summary>		
		IgnoreAlways = 4,
		// The answers of the import dialogs: this measurement, this and all further ones, not
		// this one, none of them.
		once = ImportOnce,
		until = ImportAlways,
		cancel = IgnoreOnce,
		never = IgnoreAlways
	}
}
