/*
 * Replays a recorded spectral-measurement file as simulated serial input. It raises OnDataReceived
 * with PART_LENGTH-character chunks 50 ms apart, then the leftover characters, all on the calling
 * thread.
 */
using System;
using System.IO;
using System.Threading;

namespace BelvaLor.Galleria.Emulator
{
    public class Corpus4000SpectralEmulator : IEmulator
    {
        private const int PART_LENGTH = 40;
        private const int TIMEOUT = 50;

        private const string EMU_PATH = @".\data\Emulator\RX4004M\fw3.2-sende-x-mit-chk.txt";

        public int BytesToRead { get; private set; }

        public event EventHandler OnDataReceived;

        public void StartMeasure()
        {
            string strData;

            // The path is relative, so it resolves against the current directory; a missing file
            // throws out of StartMeasure.
            using (var sr = new StreamReader(EMU_PATH))
            {
                strData = sr.ReadToEnd();
            }

            if (string.IsNullOrEmpty(strData))
            {
                return;
            }

            // For 100 characters there are 2 full chunks and a 20-character rest from index 80. A
            // length that divides evenly still fires a final empty string.
            int myParts = (int)decimal.Truncate((decimal)(strData.Length / (double)PART_LENGTH));
            int myRest = strData.Length % PART_LENGTH;
            int restPos;
            string send;

            BytesToRead = strData.Length;

            for (int i = 0; i < myParts; i++)
            {
                Thread.Sleep(TIMEOUT);

                var startIndex = i * PART_LENGTH;

                string part = strData.Substring(startIndex, PART_LENGTH);

                BytesToRead -= PART_LENGTH;

                fireOnComm(part);
            }

            restPos = PART_LENGTH * myParts;

            send = strData.Substring(restPos, myRest);

            BytesToRead = 0;

            fireOnComm(send);
        }

        private void fireOnComm(string data)
        {
            EventHandler evHandler = OnDataReceived;

            if (evHandler != null)
            {
                // Handlers receive the chunk as the sender argument and must cast it back to a
                // string.
                evHandler(data, EventArgs.Empty);
            }
        }
    }
}
