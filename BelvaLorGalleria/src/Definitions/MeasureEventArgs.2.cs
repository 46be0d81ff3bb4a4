/*
 * Event data holding one reading's Rz and Xc as integers, fixed at construction and exposed
 * read-only.
 */
using System;

namespace BelvaLor.Galleria.Definitions
{
    public class MeasureEventArgs : EventArgs
    {
        private readonly int _rz;
        private readonly int _xc;

        public int Rz
        {
            get { return _rz; }
        }

        public int Xc
        {
            get { return _xc; }
        }

        public MeasureEventArgs(int rz, int xc)
        {
            _rz = rz;
            _xc = xc;
        }
    }
}
