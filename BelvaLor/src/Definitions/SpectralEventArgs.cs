/*
 * Event data that carries one SpectralTypeEnum value, set in the constructor and settable
 * afterwards only inside the class.
 */
using System;

using BelvaLor.Controls.Spectral;

namespace BelvaLor.Definitions
{
    public class SpectralEventArgs : EventArgs
    {

        public SpectralTypeEnum SpectralType { get; private set; }

        public SpectralEventArgs(SpectralTypeEnum spectralType)
            : base()
        {
            SpectralType = spectralType;
        }
    }
}
