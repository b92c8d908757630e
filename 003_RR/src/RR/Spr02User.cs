using System.Windows.Forms;

namespace RR
{
    public class Spr02User : Form
    {

    }
}
