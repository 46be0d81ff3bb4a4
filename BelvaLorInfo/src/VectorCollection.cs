using System;
using System.Collections;

namespace BelvaLor.Info
{
    /// <summary>
    ///     Simpelste Klasse für eine Collection von Vektoren. Einzig nötige Methoden sind implementiert.
    /// </summary>
    [Serializable]
    public class VectorCollection : ArrayList
    {
        /// <summary>
        ///     Fügt dem Array einen Vektor hinzu.
        /// </summary>
        /// <param name="vector">Der Vektor.</param>
        /// <returns>Den Index desses, im Array befindlichen Indexes.</returns>
        public int Add(Vector vector)
        {
            // The cast to object routes the call through the type check in the override.
            return this.Add((object) vector);
        }

        public override int Add(object value)
        {
            var o = value as Vector;
            // Rejects null and also subclasses of Vector. Only the exact type is stored.
            if (null == o || typeof (Vector) != o.GetType())
            {
                throw new ArgumentException("Vector expected!");
            }

            return base.Add(value);
        }
    }
}
