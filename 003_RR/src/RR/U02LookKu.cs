using System.Windows.Forms;

namespace RR
{
    public class U02LookKu : Form
    {
        public static Cl_KUINFO GKUINFO = new Cl_KUINFO();

        public U02LookKu(ToolStripStatusLabel PStatus)
        {
        }
    }
}
