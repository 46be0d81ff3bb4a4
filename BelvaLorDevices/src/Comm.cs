using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using System.Threading;
using BelvaLor.Devices.Definitions;
using BelvaLor.Galleria.Emulator;

namespace BelvaLor.Devices
{
	/// <summary>
	/// One exchange with a Biacorpus meter: sends the measure command "x" and collects the answer
	/// up to its END line. On the port CommHelper.EMULATOR_PORT the RX emulator answers.
	/// OnMessage and OnDataReceived pass their text as the sender.
	/// </summary>
	public class Comm : IDisposable
	{
		private readonly bool _isNewFw;
		private readonly StringBuilder _answer = new StringBuilder();
		private SerialPort _serialPort;

		public Comm(bool isNewFw)
		{
			_isNewFw = isNewFw;
		}

		/// <summary>
		/// Milliseconds to wait for the complete answer.
		/// </summary>
		public int TimeoutForCommunication { get; set; } = 6000;

		public string AnsweringBuffer
		{
			get { return _answer.ToString(); }
		}

		public event EventHandler OnMessage;

		public event EventHandler OnDataReceived;

		/// <summary>
		/// True when the answer ended with END and, for the second firmware, named its version.
		/// </summary>
		public bool Connect(string port, DevicesEnum device, CancellationToken cancellationToken)
		{
			_answer.Clear();
			try
			{
				if (CommHelper.EMULATOR_PORT == port)
				{
					var emulator = new Corpus4000RxEmulator();
					emulator.OnDataReceived += (data, e) => received((string)data);
					emulator.StartMeasure();
				}
				else
				{
					readFromPort(port, device, cancellationToken);
				}
			}
			catch (Exception ex)
			{
				fireOnMessage(port + ": " + ex.Message);
				return false;
			}

			bool ok = isComplete() && (!_isNewFw || !string.IsNullOrEmpty(CommHelper.FindFirmware(AnsweringBuffer)));
			fireOnMessage(port + (ok ? ": answer complete" : ": no complete answer"));
			return ok;
		}

		public void Dispose()
		{
			if (_serialPort != null)
			{
				if (_serialPort.IsOpen)
					_serialPort.Close();
				_serialPort.Dispose();
				_serialPort = null;
			}
		}

		private void readFromPort(string port, DevicesEnum device, CancellationToken cancellationToken)
		{
			_serialPort = new SerialPort(port);
			if (device == DevicesEnum.Smartmeter3 || device == DevicesEnum.Bod560)
			{
				_serialPort.Parity = Parity.Odd;
				_serialPort.DataBits = 7;
			}
			_serialPort.Open();
			_serialPort.Write("x");

			Stopwatch watch = Stopwatch.StartNew();
			while (!isComplete() && !cancellationToken.IsCancellationRequested
				&& watch.ElapsedMilliseconds < TimeoutForCommunication)
			{
				Thread.Sleep(100);
				if (0 < _serialPort.BytesToRead)
					received(_serialPort.ReadExisting());
			}
		}

		private bool isComplete()
		{
			return 0 <= AnsweringBuffer.IndexOf("END", StringComparison.OrdinalIgnoreCase);
		}

		private void received(string data)
		{
			_answer.Append(data);
			OnDataReceived?.Invoke(data, EventArgs.Empty);
		}

		private void fireOnMessage(string message)
		{
			OnMessage?.Invoke(message, EventArgs.Empty);
		}
	}
}
