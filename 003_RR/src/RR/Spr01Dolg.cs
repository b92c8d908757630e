using System.Windows.Forms;

namespace RR
{
    public class Spr01Dolg : Form
    {

    }
}
