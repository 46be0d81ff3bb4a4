/*
 * Holds one patient's answers to questions 2 through 13 as integers, with the check's own key and
 * the patient key. The default constructor leaves every field at 0. The value constructor fills
 * the patient and the answers. The DataRow constructor reads all fourteen columns, so a loaded
 * object also carries RiskCheck_key. There is no field for a first question.
 */
using System;
using System.Data;
using BelvaLor.Utils;

namespace BelvaLor.Info
{
	public class AdipositasRisikoCheckInfo : Model
	{
		private int _riskCheck_key;
		public int RiskCheck_key
		{
			get { return _riskCheck_key; }
			set { _riskCheck_key = value; }
		}
		private int _patient_fkey;
		public int Patient_fkey
		{
			get { return _patient_fkey; }
			set { _patient_fkey = value; }
		}
		private int _question2;
		public int Question2
		{
			get { return _question2; }
			set { _question2 = value; }
		}
		private int _question3;
		public int Question3
		{
			get { return _question3; }
			set { _question3 = value; }
		}
		private int _question4;
		public int Question4
		{
			get { return _question4; }
			set { _question4 = value; }
		}
		private int _question5;
		public int Question5
		{
			get { return _question5; }
			set { _question5 = value; }
		}
		private int _question6;
		public int Question6
		{
			get { return _question6; }
			set { _question6 = value; }
		}
		private int _question7;
		public int Question7
		{
			get { return _question7; }
			set { _question7 = value; }
		}
		private int _question8;
		public int Question8
		{
			get { return _question8; }
			set { _question8 = value; }
		}
		private int _question9;
		public int Question9
		{
			get { return _question9; }
			set { _question9 = value; }
		}
		private int _question10;
		public int Question10
		{
			get { return _question10; }
			set { _question10 = value; }
		}
		private int _question11;
		public int Question11
		{
			get { return _question11; }
			set { _question11 = value; }
		}
		private int _question12;
		public int Question12
		{
			get { return _question12; }
			set { _question12 = value; }
		}
		private int _question13;
		public int Question13
		{
			get { return _question13; }
			set { _question13 = value; }
		}
		public AdipositasRisikoCheckInfo()
			: base ()
		{

		}
		/// <summary>
		/// RiskCheck_key is not a parameter here, so it keeps the int default of 0 until it is
		/// assigned through the property.
		/// </summary>
		public AdipositasRisikoCheckInfo(int patientId, int question2, 
			int question3, int question4, int question5, 
			int question6, int question7, int question8, 
			int question9, int question10, int question11, 
			int question12, int question13)
			: this()
		{
			_patient_fkey = patientId;
			_question2 = question2;
			_question3 = question3;
			_question4 = question4;
			_question5 = question5;
			_question6 = question6;
			_question7 = question7;
			_question8 = question8;
			_question9 = question9;
			_question10 = question10;
			_question11 = question11;
			_question12 = question12;
			_question13 = question13;
		}
		/// <summary>
		/// Every named column must exist in the row's table, because the DataRow string indexer
		/// throws ArgumentException for an unknown column name.
		/// </summary>
		public AdipositasRisikoCheckInfo(DataRow row)
			: this()
		{
			// The two key columns are unboxed with a direct (int) cast. DBNull or a value stored
			// as another numeric type, such as long, throws InvalidCastException. The question
			// columns go through Converter.ToInt32 instead.
			_riskCheck_key = (int) row["riskCheck_key"];
			_patient_fkey = (int) row["patient_fkey"];
			_question2 = Converter.ToInt32(row["question2"]);
			_question3 = Converter.ToInt32(row["question3"]);
			_question4 = Converter.ToInt32(row["question4"]);
			_question5 = Converter.ToInt32(row["question5"]);
			_question6 = Converter.ToInt32(row["question6"]);
			_question7 = Converter.ToInt32(row["question7"]);
			_question8 = Converter.ToInt32(row["question8"]);
			_question9 = Converter.ToInt32(row["question9"]);
			_question10 = Converter.ToInt32(row["question10"]);
			_question11 = Converter.ToInt32(row["question11"]);
			_question12 = Converter.ToInt32(row["question12"]);
			_question13 = Converter.ToInt32(row["question13"]);
		}
	}
}
