/*
 * Reads a delimited text file line by line and hands each parsed line to a caller-supplied
 * ImportCallback, together with a running line number and a category id. All callbacks of one Read
 * run inside a database transaction. The transaction is opened before the first line and committed
 * after the last, or rolled back if anything throws, including the callback. CancelImport only
 * sets a flag that Read checks after each line, so it can be called from within the callback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Security;

using BelvaLor.Exchange;
using BelvaLor.Exchange.DataAccess;
using BelvaLor.Info;
using BelvaLor.BusinessLogic;
using BelvaLor.Utils;

namespace BelvaLor.Exchange
{
    /// <summary>
    /// Receives one line's unquoted fields. The line number counts every line read after the
    /// header, including lines that never reach the callback.
    /// </summary>
    public delegate void ImportCallback(Int32 line, Guid categoryId, params String[] fields);
    
    public class CsvImporter
    {
        private int _lines;
        private ImportCallback _callback;
        private String[] _fieldDescription;
        private Boolean _doCancel;

        public CsvImporter(ImportCallback callback, String[] columnDescription)
        {
            _callback = callback;            
            _fieldDescription = columnDescription;            
        }

        public void CancelImport()
        {
            _doCancel = true;
        }

        /// <summary>
        /// Counts lines for progress reporting. With header set it discards exactly one line, while
        /// Read skips up to the "NP Nr." line, so the two counts can differ.
        /// </summary>
        public Int32 GetLinesCount(String fileName, Boolean header)
        {
            StreamReader sr = new StreamReader(fileName,Encoding.Default);
            
            if (header)
            {
                sr.ReadLine();
            }            
            int lines = 0;
            String readLine;
            while (null != (readLine = sr.ReadLine()))
            {
                ++lines;
            }
            sr.Close();
            sr.Dispose();
            return lines;
        }

        public void Read(String fileName, Boolean header, Guid categoryId)
        {
            Debug.WriteLine("Begin Reading");
            StreamReader sr = new StreamReader(fileName, Encoding.Default);

            if (header) ReadCSVHeader(sr);
            int lines = 0;

            // Reset here so that a cancel from an earlier run does not stop this one.
            _doCancel = false;
            String readLine;
            
            DbTransaction trans = DbTransaction.FactoryGettransaction();
            trans.Open();
            trans.BeginTransaction();

            try
            {
                while (null != (readLine = sr.ReadLine()))
                {
                    ++lines;

                    String[] fields = Csv.ParseLine(readLine);

                    String[] fieldValues = new String[fields.Length];

                    int const_fieldDescription = fields.Length;
                    // Lines that yield fewer than two fields never reach the callback, but they
                    // still advance the line number.
                    if (null != fields && fields.Length > 1)
                    {
                        for (int i = 0; const_fieldDescription > i; ++i)
                        {
                            String text = fields[i];
                            // Doubled quotes are checked before single ones: `""abc""` becomes
                            // abc, and `"abc"` also becomes abc.
                            if (text.Length >= 4 && text.StartsWith("\"\"") && text.EndsWith("\"\""))
                            {
                                text = text.Remove(text.Length - 2, 2);
                                text = text.Remove(0, 2);
                            }
                            else if (text.StartsWith("\"") && text.EndsWith("\""))
                            {
                                text = text.Remove(text.Length - 1, 1);
                                text = text.Remove(0, 1);
                            }
                            fieldValues[i] = text;
                        }
                        if (null != _callback)
                        {
                            _callback(lines, categoryId, fieldValues);
                        }
                    }
                    // Checked after the callback, so the line that requested the cancel is still
                    // processed. Breaking out leads to the commit, so lines handled before the
                    // cancel are kept.
                    if (_doCancel)
                    {
                        break;
                    }
                }
                trans.CommitTransaction();
            }
            catch (Exception e)
            {
                // Any failure, including one thrown by the callback, undoes every line of this
                // file, not only the current one.
                trans.RollbackTransaction();
                throw e;
            }
            finally
            {
                sr.Close();
                sr.Dispose();
            }
           
            Debug.WriteLine("End Reading");
        }

        /// <summary>
        /// Consumes lines up to and including the first one containing "NP Nr.", so the next
        /// ReadLine in Read returns the line after it. Reaching the end of the file without a match
        /// throws FileFormatException.
        /// </summary>
        private void ReadCSVHeader(StreamReader sr)
        {
            String line = null;
            while (true)
            {
                line = sr.ReadLine();
                if (null == line)
                {
                    throw new FileFormatException("Empty File");
                }

                if (line.IndexOf("NP Nr.") >= 0)
                {
                    break;
                }
            }
        }
    }
}
