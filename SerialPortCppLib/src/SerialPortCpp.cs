/*
 * Implements the same serial-port members over a native handle that the constructor obtains from
 * ComPortCpp_Create, and every later call passes that handle back to the native functions. Open
 * state is cached in serialPortOpen, which is refreshed from the native side after each Open or
 * Close. IsOpen reports that cached value.
 */
using System;
using System.IO.Ports;
using System.Text;

namespace SerialPortCppLib
{
	public class SerialPortCpp : IDisposable
	{
		private string portName = "COM1";
		private IntPtr portHandle = IntPtr.Zero;
		private bool serialPortOpen = false;

		/// <summary>
		/// The handle exists from construction onward, so settings can be applied before Open.
		/// </summary>
		public SerialPortCpp(string pName)
		{
			portName = pName;
			portHandle = SerialPortCppWrapper.ComPortCpp_Create(portName);
		}

		/// <summary>
		/// Parity, StopBits and Handshake are sent as their underlying enum integers, so the native
		/// side must use the same numbering as System.IO.Ports.
		/// </summary>
		public void SetComSettings(int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake)
		{
			SerialPortCppWrapper.ComPortCpp_SetComSettings(
				portHandle,
				baudRate,
				(int)parity,
				dataBits,
				(int)stopBits,
				(int)handshake
			);
		}

		public void Open()
		{
			SerialPortCppWrapper.ComPortCpp_Open(portHandle);
			serialPortOpen = SerialPortCppWrapper.ComPortCpp_IsOpen(portHandle);
		}

		public int BaudRate { get; }
		public Parity Parity { get; }
		public int DataBits { get; }
		public StopBits StopBits { get; }
		public Handshake Handshake { get; }
		public bool IsOpen
		{
			get { return serialPortOpen; }
		}

		/// <summary>
		/// Allocates a 4096-character buffer and passes that same number as the limit, then returns
		/// whatever the native call wrote. The result is an empty string if nothing was written.
		/// </summary>
		public string ReadExisting()
		{
			const int ARRAYLEN = 4096;
			StringBuilder stringBuilder = new StringBuilder(ARRAYLEN);
			SerialPortCppWrapper.ComPortCpp_ReadExisting(portHandle, stringBuilder, ARRAYLEN);

			return stringBuilder.ToString();
		}

		public int BytesToRead { get;}

		public void Write(string text)
		{
			SerialPortCppWrapper.ComPortCpp_Write(portHandle, text);
		}

		public event SerialDataReceivedEventHandler DataReceived;

		/// <summary>
		/// This does nothing if the cached flag already says closed. Afterwards the flag is
		/// re-queried from native code rather than simply set to false.
		/// </summary>
		public void Close()
		{
			if (serialPortOpen)
			{
				SerialPortCppWrapper.ComPortCpp_Close(portHandle);
				serialPortOpen = SerialPortCppWrapper.ComPortCpp_IsOpen(portHandle);
			}
		}

		/// <summary>
		/// Runs the same close-and-requery sequence as Close.
		/// </summary>
		public void Dispose()
		{
			if (serialPortOpen)
			{
				SerialPortCppWrapper.ComPortCpp_Close(portHandle);
				serialPortOpen = SerialPortCppWrapper.ComPortCpp_IsOpen(portHandle);
			}
		}
	}
}
