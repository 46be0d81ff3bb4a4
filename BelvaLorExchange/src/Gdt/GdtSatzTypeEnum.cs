/*
 * Numeric GDT record type identifiers used as this enum's underlying values.
 */
namespace BelvaLor.Exchange.Gdt
{
	public enum GdtSatzTypeEnum
	{
		StammdatenUebermitteln=6301,
		NeueUntersuchungAnfordern=6302,
		DatenEinerUntersuchungUebermitteln=6310
	}
}
