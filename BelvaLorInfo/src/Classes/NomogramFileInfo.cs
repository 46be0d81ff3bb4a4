/*
 * A serializable container that groups a nomogram's name, note, type, point collection,
 * NomogramInfo, N, sex and filter settings, together with the time it was created.
 */
using System;

namespace BelvaLor.Info.Classes
{
    /// <summary>
    /// Informationsobjekt für Gnomogramme.
    /// </summary>
    [Serializable]
    public class NomogramFileInfo
    {
        /// <summary>
        /// Der Name des Gnomogramms.
        /// </summary>
        public string Name {
            get;
            set;
        }

        /// <summary>
        /// Eine eventuelle Notiz.
        /// </summary>
        public string Note {
            get;
            set;
        }

        /// <summary>
        /// Der Typ des Gnomogramms.
        /// </summary>
        public NomogramTypeEnum NomogramType {
            get;
            set;
        }

        public VectorCollection Points
        {
            get;
            set;
        }

        public NomogramInfo Nomogram {
            get;
            set;
        }

        public DateTime CreatedAt
        {
            get;
            // Only code inside the class can set this, so it keeps the value the constructor
            // assigned.
            private set;
        }

        public int N {
            get;
            set;
        }

        public SexEnum Sex {
            get;
            set;
        }

        public AnalysisMeasureFilterInfo FilterInfo {
            get;
            set;
        }

        public NomogramFileInfo()
        {
            // The stamp is local time taken at construction. The reference-type properties stay
            // null until a caller assigns them.
            this.CreatedAt = DateTime.Now;
        }
    }
}
