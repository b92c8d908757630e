using System.Windows.Forms;

namespace ElPacketAnswer
{
    public class Frm_Packet_List : Form
    {
    }
}
