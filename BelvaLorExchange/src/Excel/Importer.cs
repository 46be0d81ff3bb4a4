/*
 * Base class for spreadsheet importers. It holds the segmental-calculation option, the default
 * print language, a cancel flag and an error list that subclasses fill, and it shares the target
 * weight and BMI helpers. Cancel only sets the flag; subclasses poll it between rows.
 */
using System;
using System.Collections;

using BelvaLor.Info;
using BelvaLor.BusinessLogic;

namespace BelvaLor.Exchange.Excel
{
	public abstract partial class Importer : IDisposable
	{
		public static readonly Guid ROOT_PK = Category.ROOT_PK;
		protected bool _cancelImport = false;
		protected bool _calculateSegmentalMeasureWithSun;
		/// <summary>
		/// Collects XlsError entries for rows that could not be imported; nothing here clears it.
		/// </summary>
		protected ArrayList _errorList = new ArrayList();
		
		public Importer(bool useSun, string defaultPrintLanguage)
		{
			_calculateSegmentalMeasureWithSun = useSun;
			DefaultPrintLanguage = defaultPrintLanguage;
		}
		
		#region Propetries
		public abstract int RecordsToImport{get;}

		public string DefaultPrintLanguage
		{
			get;
			private set;
		}

		public bool UseSun
		{
			get
			{
				return _calculateSegmentalMeasureWithSun;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Dispose
		/// </summary>
		virtual public void Dispose(){}

		/// <summary>
		/// Execute
		/// </summary>
		abstract public void Execute();

		#endregion
		
		#region Cancel
		public void Cancel()
		{
			_cancelImport = true;
		}

		#endregion

		#region Events
		abstract public event EventHandler OnPatientImportedEvent;
		abstract public event EventHandler OnMeasurementImportedEvent;
		#endregion
		
		/// <summary>
		/// Packs height, weight, age, sex, the Rz value into Z8K50 and the Xc value into Xc5, then
		/// lets Formula compute the result.
		/// </summary>
		protected double getTargetWeight(
			double age,
			double weight, 
			int height,
			int rza, 
			int xca, 
			SexEnum sex)
		{	
			// calculate targetweight
			FormulaInfo formulaInfo = new FormulaInfo();
			formulaInfo.Z8K50 = rza;
			formulaInfo.Xc5 = xca;
			formulaInfo.Groesse = height;
			formulaInfo.Gewicht = weight;
			formulaInfo.Alter = age;
			formulaInfo.Geschlecht = sex;
			double targetWeight = Formula.CalcTargetWeight(formulaInfo);

			return targetWeight;
		}

		protected double getTargetBMI(double height, double targetWeight)
		{
			return Formula.CalcBMI(height, targetWeight);
		}		
	}
}
