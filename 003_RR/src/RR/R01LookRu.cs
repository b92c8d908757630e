using System.Windows.Forms;

namespace RR
{
    public class R01LookRu : Form
    {
        public static Cl_RRINFO GRRINFO = new Cl_RRINFO();

        public R01LookRu(ToolStripStatusLabel PStatus)
        {
        }
    }
}
