/*
 * Serial-port-like contract for an emulated meter: open, close, read pending text, write, and
 * signal incoming data.
 */
using System;

namespace BelvaLor.Galleria.Emulator
{
    public interface IEmulator
    {
        event EventHandler OnComEmulatorDataReceived;

        void Open();

        void Close();

        bool IsOpen { get; }

        string ReadExisting();

        void Write(string receivedData);
    }
}
