/*
 * Keeps settings and constant identifiers in static fields, and prepares working folders next to
 * the executable. Read must run first. It creates the Settings file if it is missing, takes the
 * packet path from the file's seventh line, creates two temp folders, empties them and fills the
 * month table. DeleteTmpFile later empties and removes the same two folders, using the paths that
 * Read stored.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ElPacketAnswer
{
    public static class Cls_Settings
    {
        /// <summary>
        /// The value already carries surrounding double quotes, so it stays one token on a command
        /// line even when the startup path contains spaces.
        /// </summary>
        public static string PathRar = "\"" + Application.StartupPath + "\\rar.exe" + "\"";
        /// <summary>
        /// Stays empty until Read finds a seventh line in the Settings file.
        /// </summary>
        public static string PathPacket = "";
        public static string TmpPathDoc = "";
        public static string subTmpPathDoc = "";
        public const string MfRfGUID = "ABA5726D116C4FA496C18584B9D657CC";
        public const string ConvertGUID = "B7AD77125B304473A467B17535981FB6";
        public const string Doc1 = "1D4D2E4E4EC74815A64F32BCC8E25627";
        public const string Doc2 = "7F575D0678F240C4B82FB8FA2009314D";
        public const string Doc3 = "95B7C989488E425E9A07A2C62FF0803C";
        public const string Doc4 = "ED93C0FDFB6B45D9BBBDBDFFAFCEFCB8";
        public const string Doc5 = "AE700A66A9EE4FF987930C1FB6C24C2F";
        public const string Doc6 = "1C4492188DF34F14BC2EBFE073D542C1";
        public const string Doc7 = "C3BFBE96A972429AB20C650071CD6E70";
        public const string Doc8 = "6303233524174CE3A3396D7274228BA3";
        public const string Doc9 = "8B6348E1A3D54629A48862AE19B8E6B2";
        public const string Doc10 = "A9BFD5407A7F443F86B1715B07138AB4";
        public const string Doc11 = "58FA75A819A94952A34D78C621A3F2A8";
        public const string Doc12 = "775CDAC76A934FE7BFBC1BFA6AE0B80F";
        public const string Doc13 = "A03B143ADB3647A6BCD9C6DE79150762";

        public const string Type1 = "8C26C251D4D04670A3D1E30651BFAA2D";
        public const string Type2 = "6C943B3189164E54AF2CEA6C3F55E2D2";
        public const string Type3 = "DCD869B675AC41239E2B41BFF74B2A30";
        public const string Type4 = "2E4B7036F67C4657A87D1697795D3C5C";
        public const string Type5 = "01871FFC878748E0B80ADE08435F6CA9";
        public const string Type6 = "21ED0ED440C94A4FA13D2979609FE2DD";
        public const string Type7 = "45E9699F42154D68B1A9758E012EDF71";
        public const string Type8 = "FE6DEF389A914EF1B6DC8C434BD5AABC";
        public const string Type9 = "1D4337637CD74B64BCAE5E4061E1E2C2";
        public const string Type10 = "6407F779F4AF46E0B0453ACBBB9642B0";
        public const string Type11 = "308B548E003D4663B1705A7D4D32D75B";
        public const string Type12 = "5A6C9AA2FCC54A7EBD3BB29F2977F72C";
        public const string Type13 = "B6141CDEFCF44C6D8F75AFF26181D5A1";

        /// <summary>
        /// Has thirteen slots so that a month number indexes it directly: slot 0 is empty and Read
        /// fills slots 1 to 12.
        /// </summary>
        public static string[] Month_RodPadeg = new string[13];

        /// <summary>
        /// Evaluated at type initialization. char.Parse throws if the culture's separator is not
        /// exactly one character, and that surfaces as a TypeInitializationException on first use
        /// of the class.
        /// </summary>
        public static char sist_razd = char.Parse(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

        public static void Read()
        {
            // Creating an empty file lets the read below succeed on a first run, where it yields
            // zero lines.
            if (!File.Exists(Application.StartupPath + "\\Settings"))
                File.Create(Application.StartupPath + "\\Settings").Close();

            string[] a = File.ReadAllLines(Application.StartupPath + "\\Settings");

            // Only index 6 is used. With six or fewer lines, PathPacket keeps its earlier value; a
            // seven-line file sets it to the trimmed seventh line.
            if (a.Length > 6)
                PathPacket = a[6].Trim();

            TmpPathDoc = Application.StartupPath + "\\TmpDcCntr";
            Directory.CreateDirectory(TmpPathDoc);

            // Only top-level files are deleted and subfolders survive. A locked file makes Read
            // throw, since nothing here catches the exception.
            string[] files = Directory.GetFiles(TmpPathDoc + "\\");
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                File.Delete(file);
            }
            subTmpPathDoc = Application.StartupPath + "\\subTmpDcCntr";
            Directory.CreateDirectory(subTmpPathDoc);

            files = Directory.GetFiles(subTmpPathDoc + "\\");
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                File.Delete(file);
            }
            Month_RodPadeg[0] =  "";
            Month_RodPadeg[1] =  "января";
            Month_RodPadeg[2] =  "февраля";
            Month_RodPadeg[3] =  "марта";
            Month_RodPadeg[4] =  "апреля";
            Month_RodPadeg[5] =  "мая";
            Month_RodPadeg[6] =  "июня";
            Month_RodPadeg[7] =  "июля";
            Month_RodPadeg[8] =  "августа";
            Month_RodPadeg[9] =  "сентября";
            Month_RodPadeg[10] = "октября";
            Month_RodPadeg[11] = "ноября";
            Month_RodPadeg[12] = "декабря";
        }

        /// <summary>
        /// Directory.Delete is non-recursive, so a leftover subfolder makes it throw. The empty
        /// catch swallows that and skips the remaining steps: a failure on TmpPathDoc leaves
        /// subTmpPathDoc untouched.
        /// </summary>
        public static void DeleteTmpFile()
        {
            try
            {
                string[] files = Directory.GetFiles(TmpPathDoc + "\\");
                for (int i = 0; i < files.Length; i++)
                {
                    string file = files[i];

                    File.Delete(file);
                }
                Directory.Delete(TmpPathDoc);

                files = Directory.GetFiles(subTmpPathDoc + "\\");
                for (int i = 0; i < files.Length; i++)
                {
                    string file = files[i];
                    File.Delete(file);
                }
                Directory.Delete(subTmpPathDoc);
            }
            catch{}
        }

    }
}
