/*
 * Holds four text lines, a location, a logo path and a flag for leaving the logo out, with no
 * logic of its own.
 */
namespace BelvaLor.Info
{
	/// <summary>
	/// Zusammenfassung für OwnerInfo.
	/// </summary>
	public class OwnerInfo
	{
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public string Line3 { get; set; }
        public string Line4 { get; set; }

        public string Logopath { get; set; }

        public bool WithoutLogo { get; set; }

        public string Location { get; set; }


		public OwnerInfo()
		{ }


		/// <summary>
		/// Location comes before logopath in the parameter order.
		/// </summary>
		public OwnerInfo( string line1, string line2, string line3, string line4, string location, string logopath, bool withoutLogo )
		{
			this.Line1 = line1;
			this.Line2 = line2;
			this.Line3 = line3;
			this.Line4 = line4;
			this.Logopath = logopath;
			this.WithoutLogo = withoutLogo;
			this.Location = location;
		}
	}
}
