using System.Windows.Forms;

namespace ElPacketAnswer
{
    public class Frm_Certificate_Xml_List : Form
    {
        public Frm_Certificate_Xml_List(string path, objPacket packet)
        {
        }
    }
}
