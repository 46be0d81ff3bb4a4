/*
 * Describes a two-dimensional nomogram: a center, a standard deviation, radii labelled 95, 75 and
 * 50, an alpha and a count N. It is filled from explicit vectors, from a DataRow or through the
 * setters. It can be copied with Clone or turned into an AnalysisGroupInfo with the same values.
 * Mean and StdDev_ render vectors as "x; y" text.
 */
using System;
using System.Data;

using BelvaLor.Utils;
using BelvaLor.Info.Classes;

namespace BelvaLor.Info
{
	/// <summary>
	/// Summary description for NomogramInfo.
	/// </summary>
	[Serializable]
    public class NomogramInfo : ICloneable, INomogramInfo
    {
        /// <summary>
        /// All five vectors stay null under the parameterless constructor until set, and Clone and
        /// ToAnalysisGroupInfo then throw NullReferenceException.
        /// </summary>
        protected Vector _center;
        protected Vector _stdDev;
        protected Vector _radius95;
        protected Vector _radius75;
        protected Vector _radius50;
        protected double _alpha;
        /// <summary>
        /// The six-argument constructor leaves this at 0, which is why Clone sets N separately
        /// after construction.
        /// </summary>
        protected int _n;

        public int N
        {
            get { return _n; }
            set { _n = value; }
        }

        /// <summary>
        /// Formats with one decimal in the current culture: X 12.34 and Y 5.06 give "12.3; 5.1"
        /// under en-US. With no vector, the int 0 is formatted twice, giving "0.0; 0.0" under en-US
        /// and "0,0; 0,0" under de-DE.
        /// </summary>
        public string StdDev_
        {
            get
            {
                if (_stdDev != null)
                {
                    return String.Format("{0:N1}; {1:N1}", _stdDev.X, _stdDev.Y);
                }

                return String.Format("{0:N1}; {0:N1}", 0);
            }
        }

        /// <summary>
        /// Same format and fallback as StdDev_, applied to the center.
        /// </summary>
        public string Mean
        {
            get
            {
                if (_center != null)
                {
                    return String.Format("{0:N1}; {1:N1}", _center.X, _center.Y);
                }

                return String.Format("{0:N1}; {0:N1}", 0);
            }
        }



        public Vector Center
        {
            get { return _center; }
            set { _center = value; }
        }

        public Vector StdDev
        {
            get { return _stdDev; }
            set { _stdDev = value; }
        }

        public Vector Radius95
        {
            get { return _radius95; }
            set { _radius95 = value; }
        }

        public Vector Radius75
        {
            get { return _radius75; }
            set { _radius75 = value; }
        }

        public Vector Radius50
        {
            get { return _radius50; }
            set { _radius50 = value; }
        }

        public double Alpha
        {
            get { return _alpha; }
            set { _alpha = value; }
        }

        /// <summary>
        /// Means and StdDevs are set by no constructor, and neither Clone nor ToAnalysisGroupInfo
        /// copies them.
        /// </summary>
        public NomogramMean Means { get; set; }

        public StdDevInfo StdDevs { get; set; }



		public NomogramInfo()
		{
		}


		public NomogramInfo(
            Vector center,
            Vector stdDev,
            Vector radius95,
            Vector radius75,
            Vector radius50,
            double alpha
            )
        {
            _center = center;
            _stdDev = stdDev;
            _radius95 = radius95;
            _radius75 = radius75;
            _radius50 = radius50;
            _alpha = alpha;
        }


        /// <summary>
        /// Each value has its own try, so an ArgumentException, which the DataRow indexer throws
        /// for an unknown column, resets only that value to new Vector() or 0. X and Y share one
        /// try, so one missing column of a pair drops the whole vector. The standard deviation
        /// columns alone lack the crde prefix.
        /// </summary>
        public NomogramInfo(DataRow row)
        {
            try
            {
                double x = Converter.ToDouble(row["crdeMeanX"]);
                double y = Converter.ToDouble(row["crdeMeanY"]);

                _center = new Vector(x, y);
            }
            catch (ArgumentException)
            {
                _center = new Vector();
            }


            try
            {
                double x = Converter.ToDouble(row["StdDevX"]);
                double y = Converter.ToDouble(row["StdDevY"]);

                _stdDev = new Vector(x, y);
            }
            catch (ArgumentException)
            {
                _stdDev = new Vector();
            }


            try
            {
                double x = Converter.ToDouble(row["crdeRadius95X"]);
                double y = Converter.ToDouble(row["crdeRadius95Y"]);

                _radius95 = new Vector(x, y);
            }
            catch (ArgumentException)
            {
                _radius95 = new Vector();
            }


            try
            {
                double x = Converter.ToDouble(row["crdeRadius75X"]);
                double y = Converter.ToDouble(row["crdeRadius75Y"]);

                _radius75 = new Vector(x, y);
            }
            catch (ArgumentException)
            {
                _radius75 = new Vector();
            }


            try
            {
                double x = Converter.ToDouble(row["crdeRadius50X"]);
                double y = Converter.ToDouble(row["crdeRadius50Y"]);

                _radius50 = new Vector(x, y);
            }
            catch (ArgumentException)
            {
                _radius50 = new Vector();
            }


            try
            {
                _alpha = Converter.ToDouble(row["crdeAlpha"]);
            }
            catch (ArgumentException)
            {
                _alpha = 0;
            }


            try
            {
                _n = Converter.ToInt32(row["crdeCount"]);
            }
            catch (ArgumentException)
            {
                _n = 0;
            }
        }

        /// <summary>
        /// Copies alpha and N directly and passes each vector through its own Clone with an as
        /// cast. The result is always a plain NomogramInfo, even when called on a subclass that
        /// does not override this.
        /// </summary>
        public virtual object Clone()
		{
            return new NomogramInfo(
                _center.Clone() as Vector,
                _stdDev.Clone() as Vector,
                _radius95.Clone() as Vector,
                _radius75.Clone() as Vector,
                _radius50.Clone() as Vector,
                _alpha) { N = _n };
        }


        /// <summary>
        /// Copies the same seven values into an AnalysisGroupInfo, cloning the vectors as Clone
        /// does.
        /// </summary>
        public virtual AnalysisGroupInfo ToAnalysisGroupInfo()
        {
            return new AnalysisGroupInfo
            {
                Center = _center.Clone() as Vector,
                StdDev = _stdDev.Clone() as Vector,
                Radius95 = _radius95.Clone() as Vector,
                Radius75 = _radius75.Clone() as Vector,
                Radius50 = _radius50.Clone() as Vector,
                Alpha = _alpha,
                N = _n
            };
        }
    }
}
