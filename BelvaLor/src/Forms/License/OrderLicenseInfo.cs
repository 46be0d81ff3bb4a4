/*
 * Holds the details a user enters when ordering a license and turns them, with machine and runtime
 * facts read at call time, into one line of "Label: value" pairs joined by "; ". The system ID is
 * not stored; it is recomputed on every read.
 */
using System;
using System.Text;
using System. Xml.Serialization;

using BelvaLor.Kernel;
using BelvaLor.Utils;
using BelvaLor.Core;
using BelvaLor.Info;

namespace BelvaLor.Forms.License
{
    public class OrderLicenseInfo
    {
        public string SystemID 
        { 
            get {
                // Sets a static flag on SystemInfo before the lookup, so each read of SystemID
                // also changes that shared setting for later callers.
                SystemInfo.UseProcessorID = true;
                return SystemInfo.GetSystemInfo("");
            }
        }

        private string _version = string.Empty;
        public string Version { 
            get { return _version; }
            set { _version = value; }
        }        
        private bool _isHL = false;
        public bool IsHL { 
            get { return _isHL; }
            set { _isHL = value; }
        }

        private string _contact = string.Empty;
        public string Contact { 
            get { return _contact; }
            set { _contact = value; }
        }
        private string _notice = string.Empty;
        public string Notice { 
            get { return _notice; } set { _notice = value; } }

        public OrderLicenseInfo()
        {

        }

        public override string ToString()
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("BelvaLorosition: {0}", _version);
            SB.Append("; ");
            // Reading SystemID here repeats the lookup each time the string is built.
            SB.AppendFormat("System-ID: {0}", SystemID);
            SB.Append("; ");
            SB.AppendFormat(".NET Framework: {0}", Environment.Version);
            SB.Append("; ");
            SB.AppendFormat("OS-Version: {0}", Environment.OSVersion);
            SB.Append("; ");
            SB.AppendFormat("Platform: {0}", Environment.OSVersion.Platform);
            SB.Append("; ");
            // If NUMBER_OF_PROCESSORS is unset, the variable reads as null and this field prints
            // empty.
            SB.AppendFormat("Core: {0}", Environment.GetEnvironmentVariable("NUMBER_OF_PROCESSORS"));
            SB.Append("; ");
            SB.AppendFormat("HL-Correction: {0}", _isHL ? "yes" : "no");
            SB.Append("; ");
            SB.AppendFormat("Contact: {0}", _contact);
            SB.Append("; ");
            SB.AppendFormat("Notice: {0}", _notice);
            // Every pair, the last one included, ends with "; ", so the result has a trailing
            // separator.
            SB.Append("; ");

            return SB.ToString();
        }
    }
}
