/*
 * Wait window that Frm_Packet_View shows while it makes an Excel form. ShowWait runs it with its
 * own message loop on the thread that calls it, until the caller ends that thread with
 * Thread.Abort.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ElPacketAnswer
{
    public class Frm_Muvik : Form
    {
        public Frm_Muvik()
        {
            Label lbl_Wait = new Label();
            lbl_Wait.Dock = DockStyle.Fill;
            lbl_Wait.TextAlign = ContentAlignment.MiddleCenter;
            lbl_Wait.Text = "Идет формирование документа.\nПодождите, пожалуйста...";
            Controls.Add(lbl_Wait);
            ClientSize = new Size(300, 70);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Text = "Внимание!";

            // The abort waits (see ShowWait); the window sees it asked for and closes itself.
            System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer();
            tmr.Interval = 100;
            tmr.Tick += delegate
            {
                if ((Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) == 0) return;
                tmr.Dispose();
                Close();
            };
            tmr.Start();
        }

        public static void ShowWait()
        {
            // The window lives in a finally block, where an abort is held back until the block
            // ends: an abort inside a window's message handling would reach
            // Application.OnThreadException, which under Mono ends the whole program.
            try { }
            finally
            {
                Application.Run(new Frm_Muvik());
            }
        }
    }
}
