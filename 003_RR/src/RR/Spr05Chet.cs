using System.Windows.Forms;

namespace RR
{
    public class Spr05Chet : Form
    {

    }
}
