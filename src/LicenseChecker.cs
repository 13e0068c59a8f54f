/*
 * Checks a registration kept under HKEY_CURRENT_USER. It reads a serial and a verification string
 * from a registry key, recomputes the verification string from the serial and compares the two.
 * The key path and value names are stored as hex-encoded ASCII and decoded the same way in both
 * methods, so both methods read the same key and serial value. IsLicenseValid hashes the serial,
 * joined with a further decoded string, using SHA-1. It then Base64-encodes the hash and applies a
 * fixed chain of substring substitutions. GetStoredKey only reads the serial back. Any exception
 * is logged through log4net and treated as no registration.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Reflection;
using log4net;
using System.Windows.Forms;
using Microsoft.Win32;

static class LicenseChecker
{
    /// <summary>
    /// Returns true only when the key and both values exist and the transformed hash of the stored
    /// serial equals the stored verification string exactly; every other path, including any
    /// exception, returns false.
    /// </summary>
    public static bool IsLicenseValid()
    {
        try
        {
            // Each pair of hex digits becomes one byte, so a string of 2n characters yields n
            // bytes; with an odd length the integer division drops the last digit, and a non-hex
            // pair makes Convert.ToByte throw, which the catch turns into false.
            byte[] bytepath = new byte[LookupStrings.LookupText2.Length / 2];
            for (int b = 0; b < LookupStrings.LookupText2.Length / 2; b++)
            { bytepath[b] = Convert.ToByte(LookupStrings.LookupText2.Substring(2 * b, 2), 16); }
            string pathToVerify = Encoding.ASCII.GetString(bytepath);

            byte[] bytestamp = new byte[LookupStrings.LookupText3.Length / 2];
            for (int c = 0; c < LookupStrings.LookupText3.Length / 2; c++)
            { bytestamp[c] = Convert.ToByte(LookupStrings.LookupText3.Substring(2 * c, 2), 16); }
            string timestampToSerial = Encoding.ASCII.GetString(bytestamp);

            byte[] bytecomp = new byte[LookupStrings.LookupText5.Length / 2];
            for (int d = 0; d < LookupStrings.LookupText5.Length / 2; d++)
            { bytecomp[d] = Convert.ToByte(LookupStrings.LookupText5.Substring(2 * d, 2), 16); }
            string computerToSerial = Encoding.ASCII.GetString(bytecomp);

            RegistryKey rk = Registry.CurrentUser;
            // OpenSubKey returns null when the key does not exist, and that is treated as
            // unregistered rather than as an error.
            rk = rk.OpenSubKey(pathToVerify, true);
            if (rk == null)
            {
                //no registration found
                return false;
            }

            object serialToVerifyObj = rk.GetValue(timestampToSerial);
            object verificationDataObj = rk.GetValue(computerToSerial);
            // Both values must be present; if either one is missing, the check counts as
            // unregistered.
            if (serialToVerifyObj == null || verificationDataObj == null)
            {
                //no registration found
                return false;
            }

            // Trimming means whitespace around the stored values does not affect the comparison
            // below.
            string serialToVerify = serialToVerifyObj.ToString().Trim();
            string verificationData = verificationDataObj.ToString().Trim();
            rk.Close();

            byte[] bytegdid = new byte[LookupStrings.LookupText4.Length / 2];
            for (int g = 0; g < LookupStrings.LookupText4.Length / 2; g++)
            { bytegdid[g] = Convert.ToByte(LookupStrings.LookupText4.Substring(2 * g, 2), 16); }
            string gdIDToSerial = Encoding.ASCII.GetString(bytegdid);

            // The decoded suffix is appended to the serial before hashing, so the same serial
            // combined with a different suffix produces a different verification string.
            byte[] bytes = Encoding.ASCII.GetBytes(serialToVerify + gdIDToSerial);
            SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
            byte[] data = sha.ComputeHash(bytes);
            string validateString = Convert.ToBase64String(data);

            // Padding is stripped first, and each Replace then works on the previous result, so
            // reordering these lines can change the output; none of the patterns contain regex
            // metacharacters, so each one matches literally.
            validateString = Regex.Replace(validateString, "=", string.Empty);
            validateString = Regex.Replace(validateString, "FMD0", "UVI1");
            validateString = Regex.Replace(validateString, "Zmsb", "RID0");
            validateString = Regex.Replace(validateString, "9lYt2FL", "RLXI4JL");
            validateString = Regex.Replace(validateString, "Kov", "MSE");
            validateString = Regex.Replace(validateString, "dergk9lYtd", "dergt56b2");
            validateString = Regex.Replace(validateString, "tkB9onDR", "lIE9so3B");
            validateString = Regex.Replace(validateString, "8uCJLk", "NIR898LA");

            // The string comparison is ordinal and case-sensitive.
            if (validateString != verificationData)
            {
                return false;
            }
            //all validation is good
            return true;
        }
        catch (Exception e)
        {
            ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            log.Error("Error validating license", e);
            return false;
        }
    }

    /// <summary>
    /// Returns the trimmed stored serial, or an empty string when the key or value is missing or
    /// any step throws, so a caller cannot tell these cases apart.
    /// </summary>
    public static string GetStoredKey()
    {
        try
        {
            byte[] bytePath = new byte[LookupStrings.LookupText2.Length / 2];
            for (int b = 0; b < LookupStrings.LookupText2.Length / 2; b++)
            { bytePath[b] = Convert.ToByte(LookupStrings.LookupText2.Substring(2 * b, 2), 16); }
            string path = Encoding.ASCII.GetString(bytePath);

            byte[] bytestampserial = new byte[LookupStrings.LookupText3.Length / 2];
            for (int c = 0; c < LookupStrings.LookupText3.Length / 2; c++)
            { bytestampserial[c] = Convert.ToByte(LookupStrings.LookupText3.Substring(2 * c, 2), 16); }
            string timestamptoserial = Encoding.ASCII.GetString(bytestampserial);

            RegistryKey rk = Registry.CurrentUser;
            rk = rk.OpenSubKey(path, true);
            if (rk == null)
            {
                //no registration found
                return string.Empty;
            }

            object serialOBJ = rk.GetValue(timestamptoserial);
            if (serialOBJ == null)
            {
                //no registration found
                return string.Empty;
            }
            rk.Close();

            return serialOBJ.ToString().Trim();
        }
        catch (Exception e)
        {
            ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            log.Error("Error validating license", e);
            return string.Empty;
        }
    }
}
