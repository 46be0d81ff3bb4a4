/*
 * Contract for replayed device input: start call, chunk events and remaining count.
 */
using System;

namespace BelvaLor.Galleria.Emulator
{
    public interface IEmulator
    {
        int BytesToRead { get; }

        event EventHandler OnDataReceived;

        void StartMeasure();
    }
}
