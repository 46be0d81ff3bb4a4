using System;
using System.IO.Ports;
using System.Linq;
using BelvaLor.Devices.Definitions;

namespace BelvaLor.Devices
{
	public static class CommHelper
	{
		/// <summary>
		/// The port name that the ComPort setting takes to measure with the meter's emulator
		/// (data\Emulator) instead of a serial port.
		/// </summary>
		public const string EMULATOR_PORT = "EMULATOR";

		/// <summary>
		/// The BiaVektor has the first firmware, which answers without a "VER" line; every other
		/// meter has the second.
		/// </summary>
		public static bool IsNewFirmware(DevicesEnum device)
		{
			return device != DevicesEnum.BiaVektor;
		}

		/// <summary>
		/// The version from the answer's "VER x" line; empty when the answer has none.
		/// </summary>
		public static string FindFirmware(string answer)
		{
			string line = (answer ?? string.Empty).Split('\n', '\r')
				.Select(l => l.Trim())
				.FirstOrDefault(l => l.StartsWith("VER ", StringComparison.OrdinalIgnoreCase));
			return line == null ? string.Empty : line.Substring(4).Trim();
		}

		public static DevicesEnum GetDeviceByFirmware(string firmware)
		{
			return string.IsNullOrEmpty(firmware) ? DevicesEnum.BiaVektor : DevicesEnum.BiacorpusRX4000;
		}

		public static string[] GetPortNames()
		{
			return SerialPort.GetPortNames();
		}
	}
}
