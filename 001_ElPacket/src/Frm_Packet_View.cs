using System.Windows.Forms;

namespace ElPacket
{
    public class Frm_Packet_View : Form
    {
        public Frm_Packet_View(Packet PPacket)
        {
        }
    }
}
