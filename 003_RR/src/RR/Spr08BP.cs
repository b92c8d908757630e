using System.Windows.Forms;

namespace RR
{
    public class Spr08BP : Form
    {

    }
}
