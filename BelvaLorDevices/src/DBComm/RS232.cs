using System;
using System.IO.Ports;

namespace DBComm
{
	public class CommEventArgs : EventArgs
	{
	}

	/// <summary>
	/// A serial port addressed by its number (COMn), with the settings given before it is opened;
	/// OnComm is raised when received bytes are waiting.
	/// </summary>
	public class RS232
	{
		public enum BaudRates { CBR_9600 = 9600 }

		public enum DataSizes { WORDLEN_8 = 8 }

		public enum Parities { NONE = System.IO.Ports.Parity.None }

		public enum StopBits { ONESTOPBIT = System.IO.Ports.StopBits.One }

		private SerialPort _port;

		public event EventHandler<CommEventArgs> OnComm;

		public int CommPort { get; set; }

		public BaudRates BaudRate { get; set; }

		public DataSizes DataSize { get; set; }

		public Parities Parity { get; set; }

		public StopBits StopBit { get; set; }

		public int InBufferSize { get; set; }

		/// <summary>
		/// How many characters Input reads at most; 0 reads all that are waiting.
		/// </summary>
		public int InputLength { get; set; }

		public int ReceiveThreshold { get; set; }

		public int InBufferCount
		{
			get { return PortOpen ? _port.BytesToRead : 0; }
		}

		public string Input
		{
			get
			{
				if (0 == InputLength)
					return _port.ReadExisting();
				char[] buffer = new char[InputLength];
				int count = _port.Read(buffer, 0, Math.Min(InputLength, _port.BytesToRead));
				return new string(buffer, 0, count);
			}
		}

		public bool PortOpen
		{
			get { return _port != null && _port.IsOpen; }
			set
			{
				if (value == PortOpen)
					return;
				if (value)
				{
					_port = new SerialPort("COM" + CommPort, (int)BaudRate, (System.IO.Ports.Parity)Parity,
						(int)DataSize, (System.IO.Ports.StopBits)StopBit);
					if (0 < InBufferSize)
						_port.ReadBufferSize = InBufferSize;
					if (0 < ReceiveThreshold)
						_port.ReceivedBytesThreshold = ReceiveThreshold;
					_port.DataReceived += (sender, e) => OnComm?.Invoke(this, new CommEventArgs());
					_port.Open();
				}
				else
				{
					_port.Close();
					_port.Dispose();
					_port = null;
				}
			}
		}
	}
}
