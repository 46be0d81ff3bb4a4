/*
 * Plain holder for Rz, Xc and Pa values and an integer Checksum.
 */
namespace BelvaLor.Info
{
	public class ChannelInfo
	{
		public double Rz { get; set; }
		public double Xc { get; set; }
		public double Pa { get; set; }
		public int Checksum { get; set; }
	}
}
