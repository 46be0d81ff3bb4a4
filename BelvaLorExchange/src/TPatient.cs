/*
 * Holds one patient row read from a DataTable. Text columns are trimmed or cut to a length, and
 * the birth date is built from three separate number columns.
 */
using System;
using System.Data;
using BelvaLor.Info;
using BelvaLor.Utils;

namespace BelvaLor.Exchange
{
	public class TPatient : BelvaLor.Info.Model
	{
		/// <summary>
		/// Not assigned by the constructor.
		/// </summary>
		[Obsolete("Wird noch nicht benutzt! Vorerst wird in eine statische Gruppe importiert.", false)]
		public int		GroupID;
		public int		PatientID;
		public string	FirstName;
		public string	LastName;
		public SexEnum		Sex;
		public double		Height;
		public string	Address;
		public string	PhoneHome;
		public string	PhoneWork;
		public string	PhoneMobile;
		public string	Fax;
		public string	Email;
		public string	SSN;
		public string	Notice;
		public DateTime	Birthdate;

		#region ctor
		public TPatient(DataRow row)
		{
			PatientID	= int.Parse(row["IDPaziente"].ToString());
			FirstName	= trim(Converter.ToString(row["Nome"]), 20);    
			LastName	= trim(Converter.ToString(row["Cognome"]), 20); 
			// Only M, in any case, gives Male; anything else, including an empty column, gives
			// Female.
			Sex			= ("M" == Converter.ToString(row["Sesso"]).ToUpper() ? 
				SexEnum.Male : SexEnum.Female);
			Height		= Converter.ToDouble(row["Altezza"]);
			Address		= Converter.ToString(row["IndirizzoCompleto"]).Trim();
			PhoneHome	= trim(Converter.ToString(row["TelefonoCASA"]), 30);     
			PhoneWork	= trim(Converter.ToString(row["TelefonoUFFICIO"]), 30);  
			PhoneMobile	= trim(Converter.ToString(row["TelefonoCELLULARE"]), 30);
			Fax			= trim(Converter.ToString(row["TelefonoFAX"]), 30);      
			Email		= trim(Converter.ToString(row["PostaElettronica"]), 60); 
			SSN			= Converter.ToString(row["SSN"]).Trim();
			Notice		= Converter.ToString(row["Note"]).Trim();
			
			// A non-empty SSN is also appended to the notice after a blank line, so it survives in
			// the note text.
			if (SSN != null && 0 < SSN.Length)
				Notice += "\n\nSNN: " + SSN;
			
			// The day comes from GiornoMeseNascita and the month from MeseGiornoNascita; new
			// DateTime throws on an impossible combination such as month 0, so a row with missing
			// parts fails here.
			int day		= Converter.ToInt(row["GiornoMeseNascita"]);
			int month	= Converter.ToInt(row["MeseGiornoNascita"]);
			int year	= Converter.ToInt(row["AnnoNascita"]);
			Birthdate = new DateTime(year, month, day);
		}
		#endregion
	}
}
