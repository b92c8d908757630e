using System.Windows.Forms;

namespace RR
{
    public class Spr09TOFK : Form
    {

    }
}
