using System.Windows.Forms;

namespace ElPacketAnswer
{
    public class Frm_Muvik : Form
    {
        public static void ShowWait()
        {
        }
    }
}
