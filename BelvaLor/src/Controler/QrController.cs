/*
 * Builds a newline-separated text record of a patient and, optionally, one measurement, encrypts
 * it with AES under a password taken from the application settings, and renders the ciphertext as
 * a QR code bitmap. Both GetBitmap overloads join the section texts and pass them to getQrCode,
 * which encrypts through GetEncryptedText; GetDecryptedText reverses that with the same settings
 * password. The layout is positional: each value sits on its own line in a fixed order, and only
 * the impedance lines carry labels, so adding, removing or reordering a line changes the format a
 * reader must parse.
 */
namespace BelvaLor.Controler
{
    using BelvaLor.Core.Logging;
    using BelvaLor.Core.Security;
    using BelvaLor.Definitions;
    using BelvaLor.Helpers;
    using BelvaLor.Info;
    using BelvaLor.Kernel.Settings;
    using BelvaLor.Licensing;
    using BelvaLor.Utils;
    using QRCoder;
    using System;
    using System.Drawing;

    public static class QrController
    {
        #region Public members

        public static Bitmap GetBitmap(PatientInfo patientInfo)
        {
            // With a null patient the text is empty, so getQrCode encodes its plain-text
            // placeholder instead of ciphertext.
            return getQrCode(getPatientTextV1_0(patientInfo));
        }

        public static Bitmap GetBitmap(PatientInfo patientInfo, MeasureInfo measureInfo)
        {
            // Measurement lines follow the patient lines directly; a null patient leaves only the
            // measurement text, and if both are null the placeholder is used.
            return getQrCode(getPatientTextV1_0(patientInfo) + getMeasureTextV1_0(measureInfo));
        }

        /// <summary>
        /// Datenformat V1.0
        /// </summary>
        private static string getPatientTextV1_0(PatientInfo patient)
        {
            // Stays empty for a null patient, which getQrCode treats as no data.
            string data = string.Empty;

            if (patient != null)
            {
                // The format version comes first; it and each of the 16 values below are followed
                // by a newline, including the last one.
                data = "1.0";                                                                       // Format Version
                data += Environment.NewLine;
                data += FormHelper.AppVer;                                                               // Software Version
                data += Environment.NewLine;
                // The license ID is read from the global licenser whenever a patient is present;
                // string.Format turns a null value into an empty line.
                data += string.Format("{0}", LicenseController.Licenser.LicenseData.LicenseID);    // License ID
                data += Environment.NewLine;
                data += string.Format("{0}", patient.PATIENT_ID);                                   // Patienten ID
                data += Environment.NewLine;
                string sex; // Gender
                // Only Male encodes as 0; every other SexEnum value encodes as 1.
                if (patient.GESCHLECHT == SexEnum.Male)
                {
                    sex = "0";
                }
                else
                {
                    sex = "1";
                }
                data += sex;
                data += Environment.NewLine;
                data += patient.TITEL;                                                              // Title
                data += Environment.NewLine;
                data += patient.VORNAME;                                                            // First name 
                data += Environment.NewLine;
                data += patient.NAME;                                                               // Last name
                data += Environment.NewLine;
                // Date-only form, whereas the measurement date below also carries the time.
                string birthDate = TimeHelper.ToShortDateTimeString(patient.GEB_DATUM, TimeFormatEnum.DateOnly);    // Birth date
                data += birthDate;
                data += Environment.NewLine;
                data += string.Format("{0}", patient.ST_GROESSE);                                   // Height
                data += Environment.NewLine;
                data += patient.ANSCHRIFT;                                                          // Address
                data += Environment.NewLine;
                data += patient.Country;                                                            // Country
                data += Environment.NewLine;
                data += patient.PLZ;                                                                // Zip code
                data += Environment.NewLine;
                data += patient.ORT;                                                                // Place
                data += Environment.NewLine;
                data += patient.VersicherungsNr;                                                    // Insurance number
                data += Environment.NewLine;
                data += string.Format("{0}", patient.HERZ_SCH);                                     // Pacemaker
                data += Environment.NewLine;
                data += string.Format("{0}", patient.DEFIBRILATOR);                                 // Defibrillator 
                data += Environment.NewLine;
            }

            return data;
        }

        private static string getMeasureTextV1_0(MeasureInfo measureInfo)
        {
            // Stays empty for a null measurement.
            string data = string.Empty;

            if (measureInfo != null)
            {
                data += string.Format("{0}", measureInfo.Messung_ID);                                   // Measurement ID
                data += Environment.NewLine;
                string measureDate = TimeHelper.ToShortDateTimeString(measureInfo.Datum, TimeFormatEnum.DateTime);   // Measure date
                data += measureDate;
                data += Environment.NewLine;
                data += string.Format("{0}", measureInfo.Groesse);                                      // Height
                data += Environment.NewLine;
                data += string.Format("{0}", measureInfo.Gewicht);                                      // Weight
                data += Environment.NewLine;
                // data is never null here, so these three pairs only append three empty lines;
                // with the four header lines above, the impedance lines start at the eighth line
                // of this section.
                data = data ?? "";
                data += Environment.NewLine;
                data = data ?? "";
                data += Environment.NewLine;
                data = data ?? "";
                data += Environment.NewLine;

                // One line at 50 per electrode pair, ordered RARB, RALA, RBLB, LALB, with Rz and
                // Xc cast to int; a null skin record makes both Rh values null, which drops the Rh
                // part of that line.
                data += getLineForRzXc(50, "RARB", (int)measureInfo.RzRARB, (int)measureInfo.XcRARB, (int?)measureInfo.SkinRARB?.Rh1, (int?)measureInfo.SkinRARB?.Rh2);
                data += getLineForRzXc(50, "RALA", (int)measureInfo.RzRALA, (int)measureInfo.XcRALA, (int?)measureInfo.SkinRALA?.Rh1, (int?)measureInfo.SkinRALA?.Rh2);
                data += getLineForRzXc(50, "RBLB", (int)measureInfo.RzRBLB, (int)measureInfo.XcRBLB, (int?)measureInfo.SkinRBLB?.Rh1, (int?)measureInfo.SkinRBLB?.Rh2);
                data += getLineForRzXc(50, "LALB", (int)measureInfo.RzLALB, (int)measureInfo.XcLALB, (int?)measureInfo.SkinLALB?.Rh1, (int?)measureInfo.SkinLALB?.Rh2);

                // Without MultiData only the four lines above are written; with it, 16 more
                // follow, grouped by pair and ordered 2, 5, 80, 100 within each pair, rounded by
                // CommericalRound and without an Rh part.
                if (measureInfo.MultiData != null)
                {
                    data += getLineForRzXc(2, "RARB", DoubleExtensions.CommericalRound(measureInfo.MultiData.RarbRz2), DoubleExtensions.CommericalRound(measureInfo.MultiData.RarbXc2));
                    data += getLineForRzXc(5, "RARB", DoubleExtensions.CommericalRound(measureInfo.MultiData.RarbRz5), DoubleExtensions.CommericalRound(measureInfo.MultiData.RarbXc5));
                    data += getLineForRzXc(80, "RARB", DoubleExtensions.CommericalRound(measureInfo.MultiData.RarbRz80), DoubleExtensions.CommericalRound(measureInfo.MultiData.RarbXc80));
                    data += getLineForRzXc(100, "RARB", DoubleExtensions.CommericalRound(measureInfo.MultiData.RarbRz100), DoubleExtensions.CommericalRound(measureInfo.MultiData.RarbXc100));

                    data += getLineForRzXc(2, "RALA", DoubleExtensions.CommericalRound(measureInfo.MultiData.RalaRz2), DoubleExtensions.CommericalRound(measureInfo.MultiData.RalaXc2));
                    data += getLineForRzXc(5, "RALA", DoubleExtensions.CommericalRound(measureInfo.MultiData.RalaRz5), DoubleExtensions.CommericalRound(measureInfo.MultiData.RalaXc5));
                    data += getLineForRzXc(80, "RALA", DoubleExtensions.CommericalRound(measureInfo.MultiData.RalaRz80), DoubleExtensions.CommericalRound(measureInfo.MultiData.RalaXc80));
                    data += getLineForRzXc(100, "RALA", DoubleExtensions.CommericalRound(measureInfo.MultiData.RalaRz100), DoubleExtensions.CommericalRound(measureInfo.MultiData.RalaXc100));

                    data += getLineForRzXc(2, "RBLB", DoubleExtensions.CommericalRound(measureInfo.MultiData.LbrbRz2), DoubleExtensions.CommericalRound(measureInfo.MultiData.LbrbXc2));
                    data += getLineForRzXc(5, "RBLB", DoubleExtensions.CommericalRound(measureInfo.MultiData.LbrbRz5), DoubleExtensions.CommericalRound(measureInfo.MultiData.LbrbXc5));
                    data += getLineForRzXc(80, "RBLB", DoubleExtensions.CommericalRound(measureInfo.MultiData.LbrbRz80), DoubleExtensions.CommericalRound(measureInfo.MultiData.LbrbXc80));
                    data += getLineForRzXc(100, "RBLB", DoubleExtensions.CommericalRound(measureInfo.MultiData.LbrbRz100), DoubleExtensions.CommericalRound(measureInfo.MultiData.LbrbXc100));

                    data += getLineForRzXc(2, "LALB", DoubleExtensions.CommericalRound(measureInfo.MultiData.LalbRz2), DoubleExtensions.CommericalRound(measureInfo.MultiData.LalbXc2));
                    data += getLineForRzXc(5, "LALB", DoubleExtensions.CommericalRound(measureInfo.MultiData.LalbRz5), DoubleExtensions.CommericalRound(measureInfo.MultiData.LalbXc5));
                    data += getLineForRzXc(80, "LALB", DoubleExtensions.CommericalRound(measureInfo.MultiData.LalbRz80), DoubleExtensions.CommericalRound(measureInfo.MultiData.LalbXc80));
                    data += getLineForRzXc(100, "LALB", DoubleExtensions.CommericalRound(measureInfo.MultiData.LalbRz100), DoubleExtensions.CommericalRound(measureInfo.MultiData.LalbXc100));
                }
            }

            return data;
        }

        /// <summary>
        /// Example: f=50, ch "rarb", rz=520, xc=60, rh1=3, rh2=null gives F0:50 RARB Rz:520 Xc:60
        /// plus a newline; Rh1 and Rh2 are appended only when both are non-null.
        /// </summary>
        private static string getLineForRzXc(int f, string ch, int rz, int xc, int? rh1 = null, int? rh2 = null)
        {
            string text = string.Format("F0:{0} {1} Rz:{2} Xc:{3}", f, ch.ToUpper(), rz, xc);
            if (rh1 != null && rh2 != null)
            {
                text += string.Format(" Rh1:{0} Rh2:{1}", rh1, rh2);
            }
            text += Environment.NewLine;

            return text;
        }

        private static Bitmap getQrCode(string data)
        {
            string toCoded;
            // Empty input skips encryption, so the code then holds a fixed two-line plain-text
            // message rather than ciphertext.
            if (string.IsNullOrEmpty(data))
            {
                toCoded = "BelvaLorosition" + Environment.NewLine + "No data to display";
            }
            else
            {
                toCoded = GetEncryptedText(data);
            }

            using (QRCodeGenerator qrGenerator = new QRCodeGenerator())
            {
                // ECC level L is the lowest QR error-correction level and leaves the most capacity
                // for the ciphertext, which grows with each added line.
                QRCodeData qrData = qrGenerator.CreateQrCode(toCoded, QRCodeGenerator.ECCLevel.L);
                using (QRCode qrCode = new QRCode(qrData))
                {
                    // Each QR module is drawn as 20 by 20 pixels; the returned Bitmap is the
                    // caller's to dispose.
                    Bitmap bitmap = qrCode.GetGraphic(20);

                    return bitmap;
                }
            }
        }

        public static string GetEncryptedText(string input)
        {
            // The password is decoded from the AppImportPwd setting on every call, so a changed
            // setting applies to the next code produced.
            string password = SettingsControler.Instance.DecodeSettingValue(SettingsControler.Instance.Settings.AppImportPwd);
            string encryptedText = EncryptionHelper.EncryptAES(input, password);

            return encryptedText;
        }

        public static string GetDecryptedText(string input)
        {
            // Must use the same setting as GetEncryptedText, otherwise codes made by the other
            // side no longer decrypt.
            string password = SettingsControler.Instance.DecodeSettingValue(SettingsControler.Instance.Settings.AppImportPwd);
            string encryptedText = EncryptionHelper.DecryptAES(input, password);

            return encryptedText;
        }

        #endregion Public members
    }
}
