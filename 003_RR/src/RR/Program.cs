using System;
using System.Windows.Forms;

namespace RR
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения. Файл базы данных можно указать первым аргументом:
        /// ClDs.LoadConnect читает его из Environment.GetCommandLineArgs().
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FStart());
        }
    }
}
