using System;

namespace BelvaLor.Info.Classes
{
    /// <summary>
    /// Hilfsklasse für eine Objekt, die die beiden Werte 'Min' und 'Max' enthält.
    /// </summary>
    [Serializable]
    public class MinMax
    {
        /// <summary>
        /// Minimumwert.
        /// </summary>
        public double Min { get; set; }

        /// <summary>
        /// Maximumwert.
        /// </summary>
        public double Max { get; set; }
    }
}
