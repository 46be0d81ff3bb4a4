/*
 * Loads analysis measurements from an Access database file through OleDb and writes changes back
 * to its analysis_measure table. The constructor checks the file, passes it through
 * TALManager.CAes to get the path it actually opens, and reads the whole table plus the distinct
 * country and meter type values once into cached DataTables. Create, Update and Delete each open
 * their own connection and run all their statements in one transaction, committing on success or
 * rolling back. On failure they log and report through their return value instead of throwing.
 * Insert parameters come from GetParametersByEntity, whose order follows the INSERT column list.
 */
using System;
using System.Data;
using System.Data.OleDb;

using BelvaLor.Info;
using BelvaLor.Core.Logging;

namespace BelvaLor.DataAccess
{
	/// <summary>
	/// Untersuchungsdaten Access-Datenbank.
	/// </summary> 
	public class AnalysisMeasureDataProvider
	{
		/// <summary>
		/// Placeholder {0} takes the database file path and {1} the password value; the constructor
		/// fills both with string.Format.
		/// </summary>
		private const string C_CONNECTIONSTRING = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}; Jet OLEDB:Database Password={1};";

		/// <summary>
		/// Set only inside the constructor's try block, so every query method relies on a
		/// constructor that completed without throwing.
		/// </summary>
		private OleDbHelper _dbHelper;
		/// <summary>
		/// Filled once by the constructor and handed out by ListAsTable; a failed load leaves it
		/// null without an exception.
		/// </summary>
		private DataTable _analysisMeasureDataTable;
		private DataTable _countries;
		private DataTable _meterTypes;

		/// <summary>
		/// May be null when listCountries failed, because that method logs the error and returns
		/// null.
		/// </summary>
		public DataTable Countries
		{
			get { return _countries; }
		}

		public DataTable MeterTypes
		{
			get { return _meterTypes; }
		}


		/// <summary>
		/// Konsturtor 
		/// </summary>
		/// <exception cref="ArgumentException">
		/// Falls der Dateiname null ist oder '' enthaelt.
		/// </exception>
		public AnalysisMeasureDataProvider( string fileName )
		{
			// Null and empty names are rejected before any file access, so File.Exists below only
			// sees a real string.
			if( fileName == null || fileName.Length == 0 )
			{
				throw new ArgumentException( "CRDE-Filename expected." );
			}

			if( !System.IO.File.Exists( fileName ) )
			{
				throw new System.IO.FileNotFoundException( "CRDE-DB not found.", fileName );
			}

            Logger.Instance.Write("Init Analysis-DB: " + fileName);

			_analysisMeasureDataTable = null;
			_countries = null;
			_meterTypes = null;

			// This string still points at the original file; it is replaced before any connection
			// is made.
			string connectionString = string.Format( C_CONNECTIONSTRING, fileName, "" );

			TALManager.CAes aes = new TALManager.CAes( fileName );
			bool deleteOnExit = true;
			// Case-insensitive match on the name, e.g. "C:\Data\Analysis.DAT" keeps deleteOnExit
			// true while "other.mdb" sets it false.
			if( -1 == fileName.ToLower().IndexOf( "analysis.dat" ) )
			{
				deleteOnExit = false;
			}

			try
			{
				// A file without that name is still cleaned up when CAes reports it as crypted, so
				// only uncrypted files with other names skip DeleteEncrypted.
				if( !deleteOnExit && aes.IsCrypted() )
				{
					deleteOnExit = true;
				}
				// The path returned here, not the caller's file name, becomes the data source of
				// every later connection.
				string decryptedFile = aes.Entschlüsseln();
				connectionString = string.Format( C_CONNECTIONSTRING, decryptedFile, "" );
				_dbHelper = new OleDbHelper();
				_dbHelper.ConnectionString = connectionString;

				// These loads need _dbHelper, so they must follow its setup; each one opens and
				// closes its own connection.
				_analysisMeasureDataTable = listAsTable();
				_countries = listCountries();
				_meterTypes = listMeterTypes();

                Logger.Instance.Write("Ok");

            }
			catch( Exception e )
			{
				// Any failure, including one from CAes, reaches the caller wrapped in this
				// exception, with the cause kept as inner exception.
				throw new Exception( "Error on init analysis-db." , e );
			}
			finally
			{
				// Runs after success and after failure alike, so DeleteEncrypted is called even
				// when loading threw.
				if( deleteOnExit )
				{
					aes.DeleteEncrypted();
				}
			}
		}

		/// <summary>
		/// Analyse anlegen.
		/// </summary>
		public bool Create( AnalysisMeasureCollection analysisMeasureList )
		{
			// Returns false for a null or empty collection as well as for a failed insert, so
			// callers cannot tell these cases apart.
			return create( analysisMeasureList );
		}

		/// <summary>
		/// Alle Analysen
		/// </summary>
		public DataTable ListAsTable()
		{
			// Returns the table cached by the constructor; rows written later through Create,
			// Update or Delete do not appear in it.
			return _analysisMeasureDataTable;
		}

		/// <summary>
		/// Kollektion von Analysedaten
		/// </summary>
		/// <returns>Anzahl der geänderten</returns>
		public int Update( AnalysisMeasureCollection list )
		{
			return update( list );
		}

		/// <summary>
		/// Analyse loeschen
		/// </summary> 
		/// <param name="item">Zu löschendes AnalysisMeasureInfo-Objekt</param>
		public int Delete( AnalysisMeasureInfo item )
		{
			return delete( item );
		}

		private bool create( AnalysisMeasureCollection analysisMeasureList )
		{
			bool success = false;

			// Leere collection werden akzeptiert.
			if( null == analysisMeasureList || analysisMeasureList.Count == 0 )
			{
				return success;
			}

			using( OleDbConnection connection = _dbHelper.GetConnection() )
			{
				if( System.Data.ConnectionState.Open != connection.State )
				{
					connection.Open();
				}

				// One transaction covers all rows, so either every item is inserted or none is.
				OleDbTransaction transaction = connection.BeginTransaction();

				try
				{
					foreach( AnalysisMeasureInfo analysisMeasure in analysisMeasureList )
					{
						using( OleDbCommand cmd = new OleDbCommand( insertAnalysisMeasureCommandText ) )
						{
							// A new command is built per item while the transaction is shared; the
							// helper receives the transaction and the entity's parameters.
							_dbHelper.ExecuteNonQuery( transaction, cmd, GetParametersByEntity( analysisMeasure ) );
						}
					}

					transaction.Commit();
					success = true;
				}
				catch( Exception e )
				{
					// Errors are not rethrown; the log entry and the false result are all the
					// caller gets.
					success = false;
					Logger.Instance.Write( "Error on creating analyismeasure.", e );
					try
					{
						// Only OleDbException from Rollback is caught here; any other exception
						// type would leave the method.
						transaction.Rollback();
					}
					catch( OleDbException )
					{
                        Logger.Instance.Write("Error on Rollback() transaction.");
                    }
				}
				finally
				{
					// Closing here is followed by the using block disposing the same connection.
					connection.Close();
				}
			}
			return success;
		}

		private int update( AnalysisMeasureCollection list )
		{
			int affectedRows = 0;
			// Leere collection werden akzeptiert.
			if( null == list || list.Count == 0 )
			{
				return affectedRows;
			}

			using( OleDbConnection connection = _dbHelper.GetConnection() )
			{
				if( System.Data.ConnectionState.Open != connection.State )
				{
					connection.Open();
				}

				OleDbTransaction transaction = connection.BeginTransaction();

				try
				{
					foreach( AnalysisMeasureInfo analysisMeasure in list )
					{
						using( OleDbCommand cmd = new OleDbCommand( updateAnalysisMeasureCommandText ) )
						{
							// Counts are summed over all items, e.g. three updates each touching
							// one row give 3.
							affectedRows += _dbHelper.ExecuteNonQuery( transaction, cmd, GetParametersByEntity( analysisMeasure ) );
						}
					}

					transaction.Commit();
				}
				catch( Exception e )
				{
					// Reset because the rollback undoes rows already counted, so a failed batch
					// reports 0 rather than a partial count.
					affectedRows = 0;
                    Logger.Instance.Write( "Error on updating analyismeasure.", e );
                    try
					{
						transaction.Rollback();
					}
					catch( OleDbException )
					{
                        Logger.Instance.Write("Error on Rollback() transaction.");
                    }
				}
				finally
				{
					connection.Close();
				}
			}
			return affectedRows;
		}

		private DataTable listAsTable()
		{
			// Stays null when the query fails, which the constructor then stores without noticing.
			DataTable returnValue = null;
			using( OleDbConnection connection = _dbHelper.GetConnection() )
			{
				if( System.Data.ConnectionState.Open != connection.State )
				{
					connection.Open();
				}

				OleDbTransaction transaction = connection.BeginTransaction();

				try
				{
					using( OleDbCommand cmd = new OleDbCommand( selectCommandText ) )
					{
						returnValue = _dbHelper.GetData( transaction, cmd );
					}

					transaction.Commit();
				}
				catch( Exception e )
				{
                    Logger.Instance.Write( "Error on transaction - listAsTable.", e );
					try
					{
						transaction.Rollback();
					}
					catch( OleDbException )
					{
                        Logger.Instance.Write("Error on Rollback() transaction.");
                    }
				}
				finally
				{
					connection.Close();
				}
			}
			return returnValue;
		}

		private DataTable listMeterTypes()
		{
			DataTable returnValue = null;
			using( OleDbConnection connection = _dbHelper.GetConnection() )
			{
				// Here the transaction is requested before the open check.
				OleDbTransaction transaction = connection.BeginTransaction();

				if( System.Data.ConnectionState.Open != connection.State )
				{
					connection.Open();
				}

				try
				{
					using( OleDbCommand cmd = new OleDbCommand( selectMeterTypesCommandText ) )
					{
						returnValue = _dbHelper.GetData( transaction, cmd );
					}

					transaction.Commit();
				}
				catch( Exception e )
				{
                    Logger.Instance.Write( "Error on transaction - listMeterTypes", e );
					try
					{
						transaction.Rollback();
					}
					catch( OleDbException )
					{
                        Logger.Instance.Write("Error on Rollback() transaction.");
                    }
				}
				finally
				{
					connection.Close();
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Same pattern as listMeterTypes, but it reads the sorted distinct Country values.
		/// </summary>
		private DataTable listCountries()
		{
			DataTable returnValue = null;
			using( OleDbConnection connection = _dbHelper.GetConnection() )
			{ 
				OleDbTransaction transaction = connection.BeginTransaction();
				if( System.Data.ConnectionState.Open != connection.State )
				{
					connection.Open();
				}

				try
				{
					using( OleDbCommand cmd = new OleDbCommand( selectCountriesCommandText ) )
					{
						returnValue = _dbHelper.GetData( transaction, cmd );
					}

					transaction.Commit();
				}
				catch( Exception e )
				{
                    Logger.Instance.Write( "Error on transaction - listCountries", e );
					try
					{
						transaction.Rollback();
					}
					catch( OleDbException )
					{
                        Logger.Instance.Write("Error on Rollback() transaction.");
                    }
				}
				finally
				{
					connection.Close();
				}
			}
			return returnValue;
		}

		private int delete( AnalysisMeasureInfo item )
		{
			int affectedRows = 0;
			// Null items and null or empty Measure_Guid values return 0 without touching the
			// database.
			if( null == item || null == item.Measure_Guid || 0 == item.Measure_Guid.Length )
			{
				return affectedRows;
			}

			using( OleDbConnection connection = _dbHelper.GetConnection() )
			{
				if( System.Data.ConnectionState.Open != connection.State )
				{
					connection.Open();
				}

				OleDbTransaction transaction = connection.BeginTransaction();

				try
				{
					using( OleDbCommand cmd = new OleDbCommand( deleteAnalysisMeasureCommandText ) )
					{
						// The delete statement has a single placeholder, so this one parameter is
						// the whole binding.
						cmd.Parameters.Add( "@measure_guid", item.Measure_Guid );
						affectedRows = _dbHelper.ExecuteNonQuery( transaction, cmd );
					}

					transaction.Commit();
				}
				catch( Exception e )
				{
					affectedRows = 0;
                    Logger.Instance.Write( "Error on deleting analyismeasure.", e );
                    try
					{
						transaction.Rollback();
					}
					catch( OleDbException )
					{
                        Logger.Instance.Write("Error on Rollback() transaction.");
                    }
				}
				finally
				{
					connection.Close();
				}
			}
			return affectedRows;
		}

		/// <summary>
		/// Virtual so a subclass can supply other parameters; the array order matches the INSERT
		/// placeholders because OleDb binds parameters by position.
		/// </summary>
		protected virtual OleDbParameter[] GetParametersByEntity( AnalysisMeasureInfo item )
		{
			OleDbParameter param_measure_guid = new OleDbParameter( "@measure_guid", item.Measure_Guid );
			// Declared with OleDbType.Date before the value is set, so the type does not depend on
			// inference from item.Datum.
			OleDbParameter param_datum = new OleDbParameter( "@datum", System.Data.OleDb.OleDbType.Date );
			param_datum.Value = item.Datum;
			// Any value other than SexEnum.Male is stored as "F".
			OleDbParameter param_sex = new OleDbParameter( "@sex", item.Sex == SexEnum.Male ? "M" : "F" );
			OleDbParameter param_age = new OleDbParameter( "@age", item.Age );
			OleDbParameter param_height = new OleDbParameter( "@height", item.Height );
			OleDbParameter param_weight = new OleDbParameter( "@weight", item.Weight );
			OleDbParameter param_rz = new OleDbParameter( "@rz", item.Rz );
			OleDbParameter param_xc = new OleDbParameter( "@xc", item.Xc );
			OleDbParameter param_pa = new OleDbParameter( "@pa", item.Pa );
			OleDbParameter param_rz_h = new OleDbParameter( "@rz_h", item.Rz_h );
			OleDbParameter param_xc_h = new OleDbParameter( "@xc_h", item.Xc_h );
			OleDbParameter param_ffm = new OleDbParameter( "@ffm", item.Ffm );
			OleDbParameter param_fm = new OleDbParameter( "@fm", item.Fm );
			OleDbParameter param_bcm = new OleDbParameter( "@bcm", item.Bcm );
			OleDbParameter param_ecw_percent = new OleDbParameter( "@ecw_percent", item.Ecw_percent );
			OleDbParameter param_tbw = new OleDbParameter( "@tbw", item.Tbw );
			OleDbParameter param_bmi = new OleDbParameter( "@bmi", item.Bmi );
			// Country and MeterType are stored upper-cased; a null value in either throws
			// NullReferenceException from ToUpper.
			OleDbParameter param_Country = new OleDbParameter( "@Country", item.Country.ToUpper() );
			OleDbParameter param_MeterType = new OleDbParameter( "@MeterType", item.MeterType.ToUpper() );

			return new OleDbParameter[] {
				param_measure_guid,
				param_datum,
				param_sex,
				param_age,
				param_height,
				param_weight,
				param_rz,
				param_xc,
				param_pa,
				param_rz_h,
				param_xc_h,
				param_ffm,
				param_fm,
				param_bcm,
				param_ecw_percent,
				param_tbw,
				param_bmi,
				param_Country,
				param_MeterType
			}; 
		}

		private static readonly string selectCommandText = "SELECT * FROM analysis_measure";
		/// <summary>
		/// Feeds the Countries table: each country once, sorted ascending.
		/// </summary>
		private static readonly string selectCountriesCommandText = "SELECT DISTINCT analysis_measure.Country FROM analysis_measure ORDER BY analysis_measure.Country";
		private static readonly string selectMeterTypesCommandText = "SELECT DISTINCT analysis_measure.MeterType FROM analysis_measure ORDER BY analysis_measure.MeterType";
		private static readonly string selectByIdCommandText = "SELECT * FROM analysis_measure WHERE  datum = @datum";
		/// <summary>
		/// Column order here must stay aligned with the array built in GetParametersByEntity.
		/// </summary>
		private static readonly string insertAnalysisMeasureCommandText = "INSERT INTO analysis_measure ( measure_guid, datum, sex, age, height, weight, rz, xc, pa, rz_h, xc_h, ffm, fm, bcm, ecw_percent, tbw, bmi, Country, MeterType ) " +
			"VALUES( @measure_guid, @datum, @sex, @age, @height, @weight, @rz, @xc, @pa, @rz_h, @xc_h, @ffm, @fm, @bcm, @ecw_percent, @tbw, @bmi, @Country, @MeterType )";
		private static readonly string updateAnalysisMeasureCommandText = "UPDATE analysis_measure SET measure_guid = @measure_guid, datum = @datum, sex = @sex, age = @age, height = @height, weight = @weight, rz = @rz, xc = @xc, pa = @pa, rz_h = @rz_h, xc_h = @xc_h, ffm = @ffm, fm = @fm, bcm = @bcm, ecw_percent = @ecw_percent, tbw = @tbw, bmi = @bmi, Country = @Country, MeterType = @MeterType " +
			"WHERE measure_guid = @measure_guid";
		/// <summary>
		/// Removes every row whose measure_guid equals the given value.
		/// </summary>
		private static readonly string deleteAnalysisMeasureCommandText = "DELETE FROM analysis_measure WHERE measure_guid = @measure_guid";
	}
}
