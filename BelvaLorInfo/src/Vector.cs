using System;
using System.Drawing;

namespace BelvaLor.Info
{
    /// <summary>
    ///     Für Vektorrechnungen.
    /// </summary>
    [Serializable]
    public class Vector : ICloneable
    {
        /// <summary>
        /// Used only by Equals, per coordinate.
        /// </summary>
        public const double VERGLEICHSTOLERANZ = 0.0000001;

        private double _x;
        private double _y;

        #region Algebra

        public static Vector operator +(Vector v1, Vector v2)
        {
            var num1 = v1.X + v2.X;
            var num2 = v1.Y + v2.Y;

            return new Vector(num1, num2);
        }

        public static Vector operator -(Vector v1, Vector v2)
        {
            var num1 = v1.X - v2.X;
            var num2 = v1.Y - v2.Y;

            return new Vector(num1, num2);
        }

        public static Vector operator -(Vector v)
        {
            return new Vector(-v.X, -v.Y);
        }

        public static Vector operator *(Vector v, double factor)
        {
            return new Vector(v.X * factor, v.Y * factor);
        }

        public static Vector operator *(double factor, Vector v)
        {
            return new Vector(v.X * factor, v.Y * factor);
        }

        /// <summary>
        /// Vector times vector is the scalar dot product, not a component-wise product.
        /// </summary>
        public static double operator *(Vector v1, Vector v2)
        {
            return (v1.X * v2.X + v1.Y * v2.Y);
        }

        /// <summary>
        /// Dividing by 0 gives infinity or NaN coordinates and no exception.
        /// </summary>
        public static Vector operator /(Vector v, double factor)
        {
            return new Vector(v.X / factor, v.Y / factor);
        }

        #endregion Algebra

        #region Vergleiche

        /// <summary>
        /// The cast throws for objects that are not Vector, and a null argument throws when v is
        /// read. Two vectors count as equal when both coordinates differ by less than the
        /// tolerance.
        /// </summary>
        public override bool Equals(object obj)
        {
            var v = (Vector) obj;
            return Math.Abs(_x - v.X) < VERGLEICHSTOLERANZ && Math.Abs(_y - v.Y) < VERGLEICHSTOLERANZ;
        }

        public override int GetHashCode()
        {
            // The hash sums the coordinates, so (1,2) and (2,1) hash alike. Vectors equal within
            // the tolerance can still hash differently.
            return (_x + _y).GetHashCode();
        }

        #endregion Vergleiche

        #region Constructors

        public Vector(double x, double y)
        {
            _x = x;
            _y = y;
        }

        public Vector(Point p)
        {
            _x = p.X;
            _y = p.Y;
        }

        public Vector(PointF p)
        {
            _x = p.X;
            _y = p.Y;
        }

        public Vector()
        {
            _x = 0;
            _y = 0;
        }

        #endregion Constructors

        #region Properties

        public double X
        {
            get => _x;
            set => _x = value;
        }

        public double Y
        {
            get => _y;
            set => _y = value;
        }

        #region Geometric

        /// <summary>
        ///     Errechnet den Betrag der Geraden.
        /// </summary>
        public double Betrag => Math.Sqrt(_x * _x + _y * _y);

        /// <summary>
        ///     Errechnet die Richtung der Geraden.
        /// </summary>
        public Vector Richtung => this / Betrag;

        /// <summary>
        ///     Errechnet die Normale (Senkrechte) zur Geraden. In diesem graphischen Fall die vertikale Senkrechte.
        /// </summary>
        public Vector Normale
        {
            get
            {
                // A zero vector gives NaN here, because Betrag is 0.
                var vr = Richtung;
                // The unit direction is turned by 90 degrees. For example, direction (0.6, 0.8)
                // gives (0.8, -0.6).
                return new Vector(vr.Y, -vr.X);
            }
        }

        /// <summary>
        ///     Ausgabe des Winkels.
        /// </summary>
        public double Winkel => Math.Atan2(_y, _x);

        #endregion Geometric

        #endregion Properties

        #region Funktionen

        /// <summary>
        ///     Dreht den Vektor um einen bestimmten Grad.
        /// </summary>
        /// <param name="grad">Der Drehwinkel in Grad.</param>
        public Vector Drehen(double grad)
        {
            // Despite their names, y holds the new X and x holds the new Y. With a y-up axis this
            // turns clockwise: (1,0) turned by 90 gives (0,-1).
            var winkel = grad * Math.PI / 180;
            var sin = Math.Sin(winkel);
            var cos = Math.Cos(winkel);
            var y = _x * cos + _y * sin;
            var x = _y * cos - _x * sin;

            return new Vector(y, x);
        }

        /// <summary>
        /// Shifts so that center becomes the origin, then turns by alpha degrees. The result is in
        /// the ellipse's own axes.
        /// </summary>
        public Vector ZumMittelpunkt(Vector center, double alpha)
        {
            var x = _x - center.X;
            var y = _y - center.Y;
            var v1 = new Vector(x, y);

            return v1.Drehen(alpha);
        }

        /// <summary>
        ///     Die Methode gibt den Mittelpunktvektor zwischen zweien anderern Vektoren zurück.
        /// </summary>
        /// <param name="p1">Der erste Punktvektor.</param>
        /// <param name="p2">Der zweite Punktvektor.</param>
        /// <returns>Der errechnete Mittelpunkt der beiden anderen Vektoren.</returns>
        public static Vector GetCenter(Vector p1, Vector p2)
        {
            var v = p1 + p2;

            var px = v.X / 2;
            var py = v.Y / 2;
            return new Vector(px, py);
        }

        /// <summary>
        ///     Gibt den Radius zwischen zwei Punktvektoren zurück.
        /// </summary>
        /// <param name="p1">Der erste Punktvektor.</param>
        /// <param name="p2">Der zweite Punktvektor.</param>
        /// <returns>Der Radiusvektor zwischen den beiden Punktvektoren.</returns>
        public static double GetRadius(Vector p1, Vector p2)
        {
            var v = p1 - p2;
            return v.Betrag / 2;
        }

        /// <summary>
        /// Measures from the vertical axis, from -90 to 90 degrees. Points at the same height give
        /// ±90, and identical points give NaN.
        /// </summary>
        public static double GetWinkel(Vector p1, Vector p2)
        {
            var v = p1 - p2;

            return BogenmassToWinkel(Math.Atan(v.X / v.Y));
        }

        /// <summary>
        ///     Errechnet den Winkel.
        /// </summary>
        /// <param name="p1">Startvektor.</param>
        /// <param name="p2">Ankervektor.</param>
        public static double GetWinkel2(Vector p1, Vector p2)
        {
            // Measures from the horizontal axis with the sign flipped. Identical points give NaN.
            var v = p1 - p2;
            var atan = Math.Atan(v.Y / v.X);

            return -1 * BogenmassToWinkel(atan);
        }

        /// <summary>
        ///     Rechnet ein Bogenmass in Grad um.
        /// </summary>
        /// <param name="rad">Das Bogenmass.</param>
        /// <returns>Ein Winkelwert in Grad.</returns>
        public static double BogenmassToWinkel(double rad)
        {
            return rad / (2 * Math.PI) * 360;
        }

        /// <summary>
        ///     Rechnet Grad in Bogenmass um.
        /// </summary>
        /// <param name="alpha">Der Winkelwert in Grad.</param>
        /// <returns>Ein Bogenmass.</returns>
        public static double WinkelToBogenmass(double alpha)
        {
            return alpha / 360 * (2 * Math.PI);
        }

        /// <summary>
        ///     Prüft, ob der Punkt, anhand verschiedener Parameter, innerhalb der Ellipse liegt.
        /// </summary>
        /// <param name="p">Der Punkt.</param>
        /// <param name="centerPoint">Der Ellipsenmittelpunkt.</param>
        /// <param name="radius1">Der horizontale Radius.</param>
        /// <param name="radius2">Der vertikale Radius.</param>
        /// <param name="alpha">Der Neigungswinkel.</param>
        /// <returns><code>true</code>liegt innerhalb der ellipse, <code>false</code>ansonsten.</returns>
        public static bool IsInEllipse(Vector p, Vector centerPoint, double radius1, double radius2, double alpha)
        {
            // The point is first moved into the ellipse's frame. radius1 applies along the turned
            // X axis. Points on the boundary count as inside: (3,0) with radius1 3 gives exactly
            // 1.
            var inEllipse = false;

            var pRot = p.ZumMittelpunkt(centerPoint, alpha);

            var f1 = Math.Pow(pRot.X, 2) / Math.Pow(radius1, 2);
            var f2 = Math.Pow(pRot.Y, 2) / Math.Pow(radius2, 2);
            var v = f1 + f2;

            if (1 >= v)
                inEllipse = true;

            return inEllipse;
        }

        /// <summary>
        ///     Ermittelt in welchem Sektor der Gnomogramms sich der Punkt befindet.
        /// </summary>
        /// <param name="p">Der Vektor des Messpunktes.</param>
        /// <param name="nomogram">Das Nomogram, in dem nach dem Sektor verglichen werden soll.</param>
        /// <returns>Die Sektornummer (1-4), 0 bei Fehler.</returns>
        public static int GetSector(Vector p, NomogramInfo nomogram)
        {
            return GetSector(p, nomogram.Center, nomogram.Alpha);
        }

        /// <summary>
        ///     Ermittelt in welchem Sektor der Gnomogramms sich der Punkt befindet.
        /// </summary>
        /// <param name="p">Der Vektor des Messpunktes.</param>
        /// <param name="centerPoint">Der Ellipsenmittelpunkt.</param>
        /// <param name="alpha">Der Neigungswinkel.</param>
        /// <returns>Die Sektornummer (1-4), 0 bei Fehler.</returns>
        public static int GetSector(Vector p, Vector centerPoint, double alpha)
        {
            // Checks run in order, so points on an axis go to the lower-numbered sector and the
            // center itself is sector 1. Only NaN coordinates reach 0.
            var p1 = p.ZumMittelpunkt(centerPoint, alpha);

            if (0 <= p1.X && 0 <= p1.Y)
                return 1;

            if (0 <= p1.X && 0 >= p1.Y)
                return 2;

            if (0 >= p1.X && 0 >= p1.Y)
                return 3;

            if (0 >= p1.X && 0 <= p1.Y)
                return 4;

            return 0;
        }

        #region Konvertieren

        /// <summary>
        ///     Konvertiert den Vektor in eine allgemein gültige Punktform.
        /// </summary>
        /// <returns>Einen <code>Point</code> an Hand der Eigenschaften.</returns>
        public Point ToPoint()
        {
            // Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes 4.
            return new Point((int) Math.Round(_x), (int) Math.Round(_y));
        }

        /// <summary>
        ///     Konvertiert den Vektor in eine allgemein gültige PointF Form.
        /// </summary>
        /// <returns>Einen <code>PointF</code> an Hand der Eigenschaften.</returns>
        public PointF ToPointF()
        {
            return new PointF((float) _x, (float) _y);
        }

        #endregion Konvertieren

        #endregion Funktionen

        #region Objektfunktionen

        /// <summary>
        /// Returns an independent copy. Changing X or Y on it leaves the source untouched.
        /// </summary>
        public object Clone()
        {
            return new Vector(_x, _y);
        }

        public override string ToString()
        {
            // N2 follows the current culture, so the decimal separator can differ between
            // machines.
            return string.Format("{0:N2}; {1:N2}", _x, _y);
        }

        #endregion Objektfunktionen
    }
}
