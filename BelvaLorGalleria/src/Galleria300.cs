using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;
using BelvaLor.Framework;
using BelvaLor.Utils;

namespace BelvaLor.Galleria
{
	/// <summary>
	/// Measures once with a Galleria meter on a serial port: waits for the meter's answer in the
	/// layout DataInput reads (">>", "M", then Rz and Xc after the colon) and keeps its Rz and Xc.
	/// </summary>
	public class Galleria300
	{
		private const int TIMEOUT_IN_MS = 10000;

		private readonly string _comPort;

		public Galleria300(string comPort)
		{
			_comPort = comPort;
		}

		public int Rz { get; private set; }

		public int Xc { get; private set; }

		/// <summary>
		/// 1 when the meter answered with a measurement, -1 otherwise.
		/// </summary>
		public int StartMeasure()
		{
			try
			{
				using (SerialPort port = new SerialPort(_comPort))
				{
					port.Open();
					string answer = string.Empty;
					Stopwatch watch = Stopwatch.StartNew();
					while (watch.ElapsedMilliseconds < TIMEOUT_IN_MS)
					{
						Thread.Sleep(100);
						answer += port.ReadExisting();
						int pos = answer.IndexOf(":");
						if (0 <= answer.IndexOf(">>") && 0 <= answer.IndexOf("M") && 0 <= pos && pos + 14 <= answer.Length)
						{
							Rz = getValue(answer.Substring(pos + 1, 6));
							Xc = getValue(answer.Substring(pos + 8, 6));
							return 1;
						}
					}
				}
			}
			catch (Exception)
			{
			}

			return -1;
		}

		private static int getValue(string val)
		{
			return (int)Mathematics.CommercialRound(Converter.ToDouble(val.Replace('.', Sys.GetCommaSeperator())), 0);
		}
	}

	/// <summary>
	/// The Galleria 1200 answers like the Galleria 300.
	/// </summary>
	public class Galleria1200 : Galleria300
	{
		public Galleria1200(string comPort) : base(comPort)
		{
		}
	}
}
