using BelvaLor.Core;
using BelvaLor.Core.Logging;
using BelvaLor.Licensing;
using System;
using System.ServiceModel.Description;
using System.Windows.Forms;

namespace BelvaLor.Helpers
{
    public class LicenseHelper
    {
        /// <summary>
        /// Returns 1 once the key is written, even if Init then throws BelvaLorException. Returns
        /// -1 on any other exception, and the key file may already have been written by then.
        /// </summary>
        private int import(string key, string productVersion)
        {
            int result = 0;
            try
            {
                LicenseController.WriteKeyToFile(BelvaLor.Controler.ApplicationControler.ApplicationSettings.LicenceFile, key);
                // on error nothing has to be done
                try
                {
                    // Only BelvaLorException is swallowed here. Any other exception from Init
                    // reaches the outer catch.
                    LicenseController.Init(BelvaLor.Controler.ApplicationControler.ApplicationSettings.LicenceFile, productVersion);
                }
                catch (BelvaLorException)
                {
                }
                result = 1;
            }
            catch (Exception exp)
            {
                Logger.Instance.Write("LicenseHelper.Import", exp);
                result = -1;
            }
            return result;
        }

        public int Import(string key, string productVersion)
        {
            return this.import(key, productVersion);
        }
    }
}
