using System.Windows.Forms;

namespace RR
{
    public class RRR04Formir : Form
    {
        public RRR04Formir(ListView PLv)
        {
        }
    }
}
