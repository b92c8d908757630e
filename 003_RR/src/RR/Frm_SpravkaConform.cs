using System.Windows.Forms;

namespace RR
{
    public class Frm_SpravkaConform : Form
    {
        public void FormLoad(bool PBoth)
        {
        }
    }
}
