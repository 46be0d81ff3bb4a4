/*
 * Builds one bar setting from a data row: a key, description, low and high limits, a target, a
 * min/max range and a step size, with every numeric column going through getDouble.
 */
namespace BelvaLor.Info
{
	using System.Data;

	public class BarSettingInfo : Model
	{
		public string Key { get; set; }
		public double LimitLow { get; set; }
		public double LimitHigh { get; set; }
		public double Target { get; set; }
		public string Description { get; set; }
		public double Min { get; set; }
		public double Max { get; set; }
		private double _stepsize;
		public double Stepsize
		{
			get
			{
				// A stored step of zero or less reads as 1, so 0 or -0.5 gives 1 while 0.25 is
				// returned as is.
				if (0 >= _stepsize)
				{
					return 1;
				}
				else
				{
					return _stepsize;
				}
			}

			set
			{
				_stepsize = value;
			}
		}
		public bool WasSpecialized { get; set; }

		public BarSettingInfo(DataRow row)
		{
			this.Key = row["barsetting_key"].ToString();
			this.LimitLow = getDouble(row["limitlow"]);
			this.LimitHigh = getDouble(row["limithigh"]);
			this.Target = getDouble(row["target"]);
			this.Description = row["description"].ToString();
			this.Min = getDouble(row["min"]);
			this.Max = getDouble(row["max"]);
			this.Stepsize = getDouble(row["stepsize"]);

			this.WasSpecialized = false;
		}
	}
}
