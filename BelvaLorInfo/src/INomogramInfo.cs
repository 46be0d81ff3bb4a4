using BelvaLor.Info.Classes;

namespace BelvaLor.Info
{
    /// <summary>
    ///     Interface für die NomogramInfo.
    /// </summary>
    public interface INomogramInfo
    {
        /// <summary>
        ///     Der Vektor für den Mittelpunkt der Ellipse.
        /// </summary>
        Vector Center { get; set; }

        /// <summary>
        ///     Der Vektor für den Radius bei 95% der Fälle.
        /// </summary>
        Vector Radius95 { get; set; }

        /// <summary>
        ///     Der Vektor für den Radius bei 75% der Fälle.
        /// </summary>
        Vector Radius75 { get; set; }

        /// <summary>
        ///     Der Vektor für den Radius bei 50% der Fälle.
        /// </summary>
        Vector Radius50 { get; set; }

        /// <summary>
        ///     Der Vektor für die Standardabweichungen in X- und Y-Richtung.
        /// </summary>
        Vector StdDev { get; set; }

        /// <summary>
        ///     Der Winkel dem das Gnomogramm gedreht ist.
        /// </summary>
        double Alpha { get; set; }

        /// <summary>
        ///     Die Anzahl der Datensätze, die im Nomogramm eingeflossen sind
        /// </summary>
        int N { get; set; }

        /// <summary>
        ///     Die Mittelwerte des Nomogramms
        /// </summary>
        NomogramMean Means { get; set; }

        /// <summary>
        ///     Die Standardabweichungen des Nomogramms
        /// </summary>
        StdDevInfo StdDevs { get; set; }
    }
}
