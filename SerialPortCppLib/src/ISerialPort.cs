/*
 * Exposes one serial-port API that forwards each call either to the framework's
 * System.IO.Ports.SerialPort or to SerialPortCpp, which drives a native library. The constructor
 * fixes the choice through the useSerialPort flag and creates only the matching backing object.
 * Every member then branches on that flag to reach it. A caller applies settings with
 * SetComSettings, opens the port, reads or writes, and closes or disposes, all through the same
 * instance.
 */
using System;
using System.IO.Ports;

namespace SerialPortCppLib
{
	public class ISerialPort : IDisposable
	{
		/// <summary>
		/// Assigned only in the constructor, so it always matches whichever backing field is
		/// non-null.
		/// </summary>
		private bool useSerialPort = true;
		private SerialPort _serialPort = null;
		private SerialPortCpp _serialPortCpp = null;

		/// <summary>
		/// pName is passed unchanged to the chosen backend, and the other backing field stays null.
		/// </summary>
		public ISerialPort(string pName, bool useSerialPort)
		{
			this.useSerialPort = useSerialPort;

			if (useSerialPort)
			{
				_serialPort = new SerialPort(pName);
			}
			else
			{
				_serialPortCpp = new SerialPortCpp(pName);
			}
		}

		public bool UseSerialPort
		{
			get { return useSerialPort; }
		}

		/// <summary>
		/// On the managed path the five settings are assigned one property at a time. On the native
		/// path they go in one call.
		/// </summary>
		public void SetComSettings(int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake)
		{
			if (useSerialPort)
			{
				_serialPort.BaudRate = baudRate;
				_serialPort.Parity = parity;
				_serialPort.DataBits = dataBits;
				_serialPort.StopBits = stopBits;
				_serialPort.Handshake = handshake;
			}
			else
			{
				_serialPortCpp.SetComSettings(baudRate, parity, dataBits, stopBits, handshake);
			}
		}

		public int BaudRate
		{
			get
			{
				if (useSerialPort) return _serialPort.BaudRate;
				return _serialPortCpp.BaudRate;
			}
		}

		public Parity Parity
		{
			get
			{
				if (useSerialPort) return _serialPort.Parity;
				return _serialPortCpp.Parity;
			}
		}

		public int DataBits
		{
			get
			{
				if (useSerialPort) return _serialPort.DataBits;
				return _serialPortCpp.DataBits;
			}
		}

		public StopBits StopBits
		{
			get
			{
				if (useSerialPort) return _serialPort.StopBits;
				return _serialPortCpp.StopBits;
			}
		}

		public Handshake Handshake
		{
			get
			{
				if (useSerialPort) return _serialPort.Handshake;
				return _serialPortCpp.Handshake;
			}
		}

		public void Open()
		{
			if (useSerialPort)
				_serialPort.Open();
			else
				_serialPortCpp.Open();
		}

		public bool IsOpen
		{
			get
			{
				if (useSerialPort) return _serialPort.IsOpen;
				return _serialPortCpp.IsOpen;
			}
		}

		public string ReadExisting()
		{
			if (useSerialPort)
				return _serialPort.ReadExisting();
			else
				return _serialPortCpp.ReadExisting();
		}

		public int BytesToRead
		{
			get
			{
				if (useSerialPort) return _serialPort.BytesToRead;
				return _serialPortCpp.BytesToRead;
			}
		}

		public void Write(string text)
		{
			if (useSerialPort)
				_serialPort.Write(text);
			else
				_serialPortCpp.Write(text);
		}

		/// <summary>
		/// Custom accessors attach and detach handlers directly on the chosen backend's event, so
		/// this class stores no handlers itself.
		/// </summary>
		public event SerialDataReceivedEventHandler DataReceived
		{
			add
			{
				if (useSerialPort)
					_serialPort.DataReceived += value;
				else
					_serialPortCpp.DataReceived += value;
			}
			remove
			{
				if (useSerialPort)
					_serialPort.DataReceived -= value;
				else
					_serialPortCpp.DataReceived -= value;
			}
		}

		public void Close()
		{
			if (useSerialPort)
				_serialPort.Close();
			else
				_serialPortCpp.Close();
		}

		/// <summary>
		/// Only the active backend is disposed, because the other field was never created.
		/// </summary>
		public void Dispose()
		{
			if (useSerialPort)
				_serialPort.Dispose();
			else
				_serialPortCpp.Dispose();
		}
	}
}
