using System;

namespace BelvaLor.Info
{
    /// <summary>
    ///     Gibt an inwiefern dieses Category als Typ (Level) gesperrt ist.
    /// </summary>
    [Flags]
    public enum CategoryEditBlocked
    {
        /// <summary>
        ///     Nichts ist verboten,
        /// </summary>
        Nothing = 0,

        /// <summary>
        ///     Dieses Category ist zum schreibenden Zugriff gesperrt.
        /// </summary>
        Edit = 1,

        /// <summary>
        ///     Dieses Category ist zum Verschieben gesperrt.
        /// </summary>
        Move = 2,

        /// <summary>
        ///     Dieses Category ist zum Löschen gesperrt.
        /// </summary>
        Delete = 8,

        /// <summary>
        ///     Dieses Category macht es nicht möglich da bereits ein Subset existiert.
        /// </summary>
        HaveChilds = 4,

        /// <summary>
        ///     Spezialcategories.
        /// </summary>
        Special = Delete,

        /// <summary>
        ///     Verbietet alles.
        /// </summary>
        All = 16 - 1
    }
}
