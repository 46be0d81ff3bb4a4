/*
 * Resets the device behind a serial port by querying WMI for each Plug and Play entity whose name
 * contains the port in parentheses, then disabling and re-enabling each match one second apart.
 * Admin rights are checked first; without them nothing is queried.
 */
using System;
using System.Linq;
using System.Management;

using BelvaLor.Utils;
using BelvaLor.Core.Logging;
using System.Threading;

namespace BelvaLor.Galleria
{
    internal class CommSystemHelper
    {
        /// <summary>
        /// Returns false only when admin rights are missing or no device matched. Every other path
        /// returns true, including one where an exception was caught and logged. A null port is
        /// treated as an empty string.
        /// </summary>
        public static bool ResetCommPort(string comPort)
        {
            if (false == SystemHelper.HasUserAdminRights())
            {
                return false;
            }

            try
            {
                // Backslashes and single quotes are escaped so the name stays inside the quoted
                // WQL LIKE literal; for example a'b becomes a\'b.
                string safePort = (comPort ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");

                // The port name is matched inside parentheses, as it appears in the device name,
                // so COM1 does not also match COM10; each match is reset.
                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity WHERE Name LIKE '%(" + safePort + ")%'"))
                {
                    var result = searcher.Get();

                    if (0 == result.Count)
                    {
                        Logger.Instance.DebugWrite("Kein Gerät für " + comPort + " gefunden.");

                        return false;
                    }

                    foreach (ManagementObject device in result)
                    {
                        object busInfo  = device["Name"];
                        object id       = device.GetPropertyValue("PNPDeviceID");

                        Logger.Instance.DebugWrite(string.Format("Deaktiviere {0}...", busInfo));
                        Logger.Instance.DebugWrite(id.ToString());

                        disable(device);
                        // Each device stays disabled for one second before it is enabled, blocking
                        // the calling thread for that time per match.
                        Thread.Sleep(1000);

                        Logger.Instance.DebugWrite(string.Format("Aktiviere {0}...", busInfo));
                        enable(device);
                    }
                }
            }
            catch (ManagementException ex)
            {
                Logger.Instance.Write("WMI-Fehler: " + ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Instance.DebugWrite("Fehler beim Zurücksetzen von " + comPort + ": " + ex.Message);
            }

            return true;
        }

        /// <summary>
        /// Disable and enable catch and log their own errors, so one failing device does not stop
        /// the loop from reaching the rest.
        /// </summary>
        private static void disable(ManagementObject device)
        {
            try
            {
                device.InvokeMethod("Disable", null);
            }
            catch (Exception ex)
            {
                Logger.Instance.DebugWrite("Fehler beim Deaktivieren: " + ex.Message);
            }
        }

        private static void enable(ManagementObject device)
        {
            try
            {
                device.InvokeMethod("Enable", null);
            }
            catch (Exception ex)
            {
                Logger.Instance.DebugWrite("Fehler beim Aktivieren: " + ex.Message);
            }
        }
    }
}
