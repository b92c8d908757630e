/*
 * Wait window that Frm_Packet_View shows while it makes an Excel form. ShowWait runs it with its
 * own message loop on the thread that calls it, until the caller ends that thread with
 * Thread.Abort.
 */
using System.Threading;
using System.Windows.Forms;

namespace ElPacketAnswer
{
    public partial class Frm_Muvik : Form
    {
        public Frm_Muvik()
        {
            InitializeComponent();
        }

        // The abort waits (see ShowWait); the window sees it asked for and closes itself.
        private void tmr_Tick(object sender, System.EventArgs e)
        {
            if ((Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) == 0) return;
            tmr.Dispose();
            Close();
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
