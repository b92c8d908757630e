using System.Windows.Forms;

namespace RR
{
    public class U01LoadKUtext : Form
    {

    }
}
