/*
 * Listens on a serial port at 9600 baud, 8 data bits, no parity and one stop bit, and turns
 * received text into Rz and Xc integers. Each OnComm event drains the input buffer into an
 * accumulated string until it holds a complete reading, then raises OnMeasured and starts over
 * with an empty string.
 */
using System;
using BelvaLor.Utils;
using DBComm;
using BelvaLor.Galleria.Definitions;
using BelvaLor.Framework;
using BelvaLor.Core.Logging;

namespace BelvaLor.Galleria
{
    public class DataInput
    {
        private RS232 _rs232;
        private string _result;
        private int _rz;
        private int _xc;

        public DataInput(int portNumber)
        {
            _result = string.Empty;

            _rs232 = new RS232();
            portClose();

            _rs232.OnComm += _rs232_OnComm;
            _rs232.CommPort = portNumber;
            _rs232.BaudRate = RS232.BaudRates.CBR_9600;
            _rs232.DataSize = RS232.DataSizes.WORDLEN_8;
            _rs232.Parity = RS232.Parities.NONE;
            _rs232.StopBit = RS232.StopBits.ONESTOPBIT;
            _rs232.InBufferSize = 1024;
            _rs232.InputLength = 0;
            _rs232.ReceiveThreshold = 1;

            _rs232.PortOpen = true;
        }

        public int Rz 
        {
            get { return _rz; }
        }

        public int Xc
        {
            get { return _xc; }
        }

        public event MeasureEventHandler OnMeasured;

        public void Close()
        {
            portClose();
        }

        public int StartMeasure()
        {
            return -1;
        }

        private void portClose()
        {
            if ((null != _rs232) && (_rs232.PortOpen))
            {
                _rs232.PortOpen = false;
            }
        }

        /// <summary>
        /// Swaps a dot for the system decimal separator before converting, then rounds to a whole
        /// number; for example "0512.6" gives 513.
        /// </summary>
        public int getValue(string val)
        {
            char c = Sys.GetCommaSeperator();
            val = val.Replace(".", c.ToString());

            return (int)Mathematics.CommercialRound(Converter.ToDouble(val), 0);
        }

        private bool analyseMeasure(string measure)
        {
            bool dataComplete = false;

            // A reading needs >>, M and a colon somewhere in the text. Rz is the six characters
            // after the colon, and Xc the six starting eight after it, skipping one separator. If
            // the text is still too short, the exception zeroes both values and returns false. The
            // partial text is then kept and retried once the next chunk is appended.
            if (
                (-1 < measure.IndexOf(">>")) 
                && 
                (-1 < measure.IndexOf("M")) 
                && 
                (-1 < measure.IndexOf(":")) 
                )
            {
                try
                {
                    var pos = measure.IndexOf(":");
                    string strRz = measure.Substring(pos + 1, 6);
                    _rz = getValue(strRz);

                    string strXc = measure.Substring(pos + 8, 6);
                    _xc = getValue(strXc);

                    dataComplete = true;
                }
                catch 
                {
                    _rz = 0;
                    _xc = 0;
                }
            }

            return dataComplete;
        }

        private void _rs232_OnComm(object sender, CommEventArgs e)
        {
            if (0 < _rs232.InBufferCount)
            {
                do
                {
                    _result = _result + _rs232.Input;

                } while (_rs232.InBufferCount != 0);

                // The accumulated text is cleared only after a complete reading. The event is
                // raised with a fresh object as sender, not this instance.
                if (analyseMeasure(_result))
                {
                    if (null != OnMeasured) 
                    {
                        OnMeasured(new object(), new MeasureEventArgs(_rz, _xc));
                    }

                    _result = string.Empty;
                }
            }
        }
    }
}
