using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace SP3Gate
{
    static class Program
    {
        /// <summary>
        /// Sets the UI culture from "lang=N" in Settings.txt, read where frmMain_Load reads it.
        /// No file or a bad line leaves 0, the neutral (Chinese) texts.
        /// </summary>
        [STAThread]
        static void Main()
        {
            string[] cultures = { "", "en", "ru", "pt", "es" };
            int lang = 0;
            string str = Application.ExecutablePath;
            str = str.Substring(0, str.LastIndexOf(@"\") + 1);
            try
            {
                lang = int.Parse(File.ReadAllLines(str + "Settings.txt")[0].Split('=')[1]);
            }
            catch
            {
            }
            if (lang < 0 || lang >= cultures.Length)
                lang = 0;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultures[lang]);
            Application.Run(new frmMain());
        }
    }
}
