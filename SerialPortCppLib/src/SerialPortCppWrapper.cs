/*
 * Declares the P/Invoke bindings to the native serial-port DLL. Each function is bound by its
 * exact exported symbol name with the cdecl convention. If a native export name changes, calls
 * fail with EntryPointNotFoundException, and a changed signature breaks the binding as well.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SerialPortCppLib
{
	internal class SerialPortCppWrapper
	{
		/// <summary>
		/// The native result is a one-byte bool. I1 stops the marshaler from reading the default
		/// four-byte Win32 BOOL.
		/// </summary>
		[DllImport("SerialPortCppDll.dll", EntryPoint = "?ComPortCpp_IsOpen@@YA_NPAVComPortCpp@@@Z", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool ComPortCpp_IsOpen(IntPtr portHandle);

		/// <summary>
		/// Returns an opaque handle that the caller keeps and passes to every other function here.
		/// The name is marshaled as an ANSI string by default.
		/// </summary>
		[DllImport("SerialPortCppDll.dll", EntryPoint = "?ComPortCpp_Create@@YAPAVComPortCpp@@PBD@Z", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr ComPortCpp_Create(string portName);

		[DllImport("SerialPortCppDll.dll", EntryPoint = "?ComPortCpp_Open@@YAXPAVComPortCpp@@@Z", CallingConvention = CallingConvention.Cdecl)]
		public static extern void ComPortCpp_Open(IntPtr portHandle);

		[DllImport("SerialPortCppDll.dll", EntryPoint = "?ComPortCpp_SetComSettings@@YAXPAVComPortCpp@@HHHHH@Z", CallingConvention = CallingConvention.Cdecl)]
		public static extern void ComPortCpp_SetComSettings(
			IntPtr portHandle,
			int baudRate,
			int parity,
			int dataBits,
			int stopBits,
			int handshake
		);

		[DllImport("SerialPortCppDll.dll", EntryPoint = "?ComPortCpp_Write@@YAXPAVComPortCpp@@PBD@Z", CallingConvention = CallingConvention.Cdecl)]
		public static extern void ComPortCpp_Write(IntPtr portHandle, string text);

		/// <summary>
		/// The native function writes into the StringBuilder's buffer. sbLength gives it the
		/// capacity that the caller allocated.
		/// </summary>
		[DllImport("SerialPortCppDll.dll", EntryPoint = "?ComPortCpp_ReadExisting@@YAXPAVComPortCpp@@PADH@Z", CallingConvention = CallingConvention.Cdecl)]
		public static extern void ComPortCpp_ReadExisting(IntPtr portHandle, StringBuilder stringBuilder, int sbLength);

		[DllImport("SerialPortCppDll.dll", EntryPoint = "?ComPortCpp_Close@@YAXPAVComPortCpp@@@Z", CallingConvention = CallingConvention.Cdecl)]
		public static extern void ComPortCpp_Close(IntPtr portHandle);
	}
}
