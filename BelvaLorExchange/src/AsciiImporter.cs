using System;
using System.IO;
using BelvaLor.Kernel;
using BelvaLor.Core;
using BelvaLor.Info;
using BelvaLor.Utils;
using BelvaLor.DataAccess;
using BelvaLor.Exchange;
using BelvaLor.Licensing;
using BelvaLor.BusinessLogic;
using BCL = BelvaLor.BusinessLogic;

namespace BelvaLor.Exchange
{
	/// <summary>
	/// Base for line-based text imports; subclasses call DoCancel per line to stop on user cancel
	/// or the demo patient limit.
	/// </summary>
	public abstract class AsciiImporter
	{		
		protected bool	_cancelImport;

		#region ctor
		protected AsciiImporter() {}
		#endregion

		#region Implementation
		protected virtual bool DoCancel()
		{
			if (_cancelImport)
				return true;

			if (!canImportNewRecord())
				return true;

			return false;
		}

		/// <summary>
		/// Full licences always pass; in the demo, DemoController.CheckCreatePatient signals the
		/// patient limit by throwing DemoException.
		/// </summary>
		protected bool canImportNewRecord()
		{
			if (!LicenseController.Licenser.LicenseData.IsDemo)
				return true;

			//die Lizenz-Anzeige ist aktiv, also ist dies eine normale Demo-Version
			if (LicenseController.Licenser.LicenseData.IsDemo)
			{
				try
				{
					//hier auf das Limit an Patienten prüfen
					DemoController.CheckCreatePatient();
				}
				catch (DemoException)
				{
					return false;
				}
			}

			return true;
		}

		public abstract int Read(string textFile, bool readFirstLine, Guid categoryId);

		/// <summary>
		/// Reads characters from the stream up to the next '\n' or the end of the stream
		/// and returns them without any '\r'.
		/// </summary>
		protected static string ReadNextLine(StreamReader stream)
		{
			int ch = stream.Read();
			string s = "";
			// Stops at '\n' or end of stream and drops every '\r', so both CRLF and LF endings
			// work.
			while (-1 != ch && '\n' != ch)
			{
				if ('\r' != ch)
					s += ((char)ch).ToString();
				ch = stream.Read();
			}

			return s;
		}

		public virtual void CancelImport()
		{
			_cancelImport = true;
		}
		#endregion
	}
}
