/*
 * Prepares the settings and the document and pack kind lists, connects to the database named by
 * the first argument, loads the packet relations and runs Frm_Packet_List.
 */
using System;
using System.Windows.Forms;
using ElPacketAnswer;

namespace ElPacket
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения. Первый аргумент - строка подключения к БД.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Cls_Settings.Read();
            Cls_Settings.CutSettingsFileToAppData();
            Cls_Settings.ReadSettingsFile();
            cltData.FormDocs.Load();
            cltData.FormPacks.Load();

            // A missing argument or a failed connection ends the program after a message, before
            // any form opens.
            if (args.Length == 0 || !Cls_Access.IsConnectToAccess(args[0]))
            {
                MessageBox.Show("Невозможно подключиться к БД.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Cls_Fun.Relations.Load();

            Application.Run(new Frm_Packet_List());
        }
    }
}
