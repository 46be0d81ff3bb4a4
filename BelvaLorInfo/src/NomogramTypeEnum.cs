using System;

namespace BelvaLor.Info
{
    /// <summary>
    ///     Provides the possibly Nomogram Types.
    /// </summary>
    [Serializable]
    public enum NomogramTypeEnum : uint
    {
        /// <summary>
        ///     Undefined
        /// </summary>
        Undefined = 0,

        /// <summary>
        ///     PRD Nomogram: BCM (theorectical BCM)/Height
        /// </summary>
        PRD = 1,

        /// <summary>
        ///     UHH Nomogram: BCM (theorectical BCM - Resistance)/Height
        /// </summary>
        GRD = 2,

        /// <summary>
        ///     XHT Nomogram: BCM (theorectical BCM - Resistance)/Height used expert hardware
        /// </summary>
        CRD = 3
    }
}
