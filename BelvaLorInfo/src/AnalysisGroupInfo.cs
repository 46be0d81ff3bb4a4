using System;
using System.Data;
using BelvaLor.Utils;

namespace BelvaLor.Info
{
	/// <summary>
	/// Stellt häufig verwendete, statistische Informationen einer Patientengruppe dar.
	/// </summary>
	public class AnalysisGroupInfo : INomogramInfo
	{	

		#region Membervariablen
		protected string _name = string.Empty;
		protected string _description = string.Empty;
		/// <summary>
		/// Both constructors create every vector, so they are non-null after construction unless a
		/// property setter assigns null.
		/// </summary>
		protected Vector _center;
		protected Vector _stdDev;
		protected Vector _radius95;
		protected Vector _radius75;
		protected Vector _radius50;
		protected double _alpha;
		protected int _n;
		protected bool _isActive = true;
		#endregion


		#region Properties
	
		/// <summary>
		/// Name der Gruppe
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		/// <summary>
		/// Beschreibung
		/// </summary>
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// Stichprobenumfang der Gruppe
		/// </summary>
		public int N
		{
			get { return _n; }
			set { _n = value; }
		}


		/// <summary>
		/// Gruppenzentrum
		/// </summary>
		public Vector Center
		{
			get { return _center; }
			set { _center = value; }
		}

		/// <summary>
		/// Standardabweichung von Xc und Rz von diesem Zentrum
		/// </summary>
		public Vector StdDev
		{
			get { return _stdDev; }
			set { _stdDev = value; }
		}

		/// <summary>
		/// 95%-Radien zu einer Kreiszeichnung innerhalb des Referenz-Nomogramms
		/// </summary>	
		public Vector Radius95
		{
			get { return _radius95; }
			set { _radius95 = value; }
		}

		/// <summary>
		/// 75%-Radien zu einer Kreiszeichnung innerhalb des Referenz-Nomogramms
		/// </summary>	
		public Vector Radius75
		{
			get { return _radius75; }
			set { _radius75 = value; }
		}

		/// <summary>
		/// 50%-Radien zu einer Kreiszeichnung innerhalb des Referenz-Nomogramms
		/// </summary>	
		public Vector Radius50
		{
			get { return _radius50; }
			set { _radius50 = value; }
		}
	
		/// <summary>
		/// Winkel zu einer Kreiszeichnung im Referenz-Nomogramm
		/// </summary>		
		public double Alpha
		{
			get { return _alpha; }
			set { _alpha = value; }
		}

		/// <summary>
		/// Means and StdDevs are set by neither constructor, and ToNomogramInfo passes them on as
		/// they are.
		/// </summary>
		public Classes.NomogramMean Means
		{
			get;
			set;
		}

		public Classes.StdDevInfo StdDevs
		{
			get;
			set;
		}

		public bool IsActive
		{
			get { return _isActive; }
			set { _isActive = value; }
		}
		#endregion


		#region Konstruktoren

		/// <summary>
		/// Initialisiert die AnalysisGroupInfo, so dass die Daten als ungültig und die Vectoren als new Vector() intialisiert werden.
		/// </summary>
		public AnalysisGroupInfo()
		{
			_name = string.Empty;
			_description = string.Empty;
			_center = new Vector();
			_radius95 = new Vector();
			_radius75 = new Vector();
			_radius50 = new Vector();
			_alpha = 0;
			_n = 0;
			_isActive = true;
			_stdDev = new Vector();
		}
	
		
		/// <summary>
		/// Initialisiert ein AnalysisGroupInfo Objekt aus einem gegebenen DataRow Objekt.
		/// </summary>
		/// <param name="row">Das DataRow, welches zur Initialisierung dienen soll.</param>
		public AnalysisGroupInfo(DataRow row)
		{
			_name = Converter.ToString(row["name"]);
			_description = Converter.ToString(row["description"]);
			_center = new Vector();
			_center.X = Converter.ToDouble(row["centerX"]);
			_center.Y = Converter.ToDouble(row["centerY"]);
			
			_radius95 = new Vector();
			_radius95.X = Converter.ToDouble(row["radius95X"]);
			_radius95.Y = Converter.ToDouble(row["radius95Y"]);
			
			_radius75 = new Vector();
			_radius75.X = Converter.ToDouble(row["radius75X"]);
			_radius75.Y = Converter.ToDouble(row["radius75Y"]);
			
			_radius50 = new Vector();
			_radius50.X = Converter.ToDouble(row["radius50X"]);
			_radius50.Y = Converter.ToDouble(row["radius50Y"]);

			_alpha = Converter.ToDouble(row["alpha"]);
			_n = Converter.ToInt32(row["n"]);
			_isActive = Converter.ToBool(row["isactive"]);

			_stdDev = new Vector();
			_stdDev.X = Converter.ToDouble(row["stdDevX"]);
			_stdDev.Y = Converter.ToDouble(row["stdDevY"]);
		}

		#endregion

		/// <summary>
		/// The vectors are cloned, so later changes to the result do not reach this group. Means
		/// and StdDevs are assigned without cloning. Name, Description and IsActive are not carried
		/// over.
		/// </summary>
		public virtual NomogramInfo ToNomogramInfo()
		{
			NomogramInfo nomogramInfo = 
				new NomogramInfo
					{
						Center = _center.Clone() as Vector,
						StdDev = _stdDev.Clone() as Vector, 
						Radius95 = _radius95.Clone() as Vector, 
						Radius75 = _radius75.Clone() as Vector, 
						Radius50 = _radius50.Clone() as Vector, 
						Alpha = _alpha,
						N = _n, 
						Means=Means, 
						StdDevs = StdDevs
					};

			return nomogramInfo;
		}
	}
}
