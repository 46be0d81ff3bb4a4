/*
 * Replays a recorded output file as if it arrived over a serial line, in 40-character chunks with
 * a 100 ms pause before each. The replay runs on the calling thread, so StartMeasure blocks until
 * every chunk is delivered.
 */
using System;
using System.IO;
using System.Threading;

namespace BelvaLor.Galleria.Emulator
{
    public class Corpus4000RxEmulator : IEmulator
    {
        private const int TIMEOUT = 100;

        private const string EMU_PATH = @".\data\Emulator\output_rx_4000.txt";

        public int BytesToRead { get; private set; }

        public event EventHandler OnDataReceived;

        public void StartMeasure()
        {
            string strData;

            using (var sr = new StreamReader(EMU_PATH))
            {
                strData = sr.ReadToEnd();
            }

            if (string.IsNullOrEmpty(strData))
            {
                return;
            }

            // Counts full chunks plus a remainder. For 95 characters that is 2 chunks and 15 left,
            // with BytesToRead going 95, 55, 15, then 0.
            int myParts = (int)decimal.Truncate((decimal)(strData.Length / 40d));
            int myRest = strData.Length % 40;
            int restPos;
            string send;

            BytesToRead = strData.Length;

            for (int i = 0; i < myParts; i++)
            {
                Thread.Sleep(TIMEOUT);

                var startIndex = i * 40;

                string part = strData.Substring(startIndex, 40);

                BytesToRead -= 40;

                fireOnComm(part);
            }

            restPos = 40 * myParts;

            send = strData.Substring(restPos, myRest);

            BytesToRead = 0;

            // The remainder is sent even when empty, and the text travels as the event sender.
            fireOnComm(send);
        }

        private void fireOnComm(string data)
        {
            EventHandler evHandler = OnDataReceived;

            if (evHandler != null)
            {
                evHandler(data, EventArgs.Empty);
            }
        }
    }
}
