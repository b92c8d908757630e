/*
 * Starts the program. It loads settings and the form lists, connects to the Access database given
 * by the first command-line argument, shows the packet list form and deletes temp files once that
 * form closes. Without an argument or a working connection, it shows a message and exits before
 * any form opens.
 */
using System;
using System.Windows.Forms;

namespace ElPacketAnswer
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Settings and form lists load before the argument check, so they run even when
            // startup then stops.
            Cls_Settings.Read();
            cltData.FormDocs.Load();
            cltData.FormPacks.Load();

            if (args.Length == 0)
            {
                MessageBox.Show("Невозможно подключиться к БД.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The value _Debug is replaced with a Jet connection string pointing to dbSPR.mdb in
            // the program's folder; any other value is used as the connection string itself.
            if (args[0] == "_Debug")
            {
                args[0] = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + System.Windows.Forms.Application.StartupPath + @"\dbSPR.mdb";
                if (!Cls_Access.IsConnectToAccess(args[0]))
                {
                    MessageBox.Show("Невозможно подключиться к БД.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (!Cls_Access.IsConnectToAccess(args[0]))
                {
                    MessageBox.Show("Невозможно подключиться к БД.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            Application.Run(new ElPacketAnswer.Frm_Packet_List());
            // Runs only after the main form closes, because Application.Run blocks until then.
            Cls_Settings.DeleteTmpFile();
        }
    }
}
