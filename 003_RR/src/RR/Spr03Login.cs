using System.Windows.Forms;

namespace RR
{
    public class Spr03Login : Form
    {

    }
}
