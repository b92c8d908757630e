using System.Windows.Forms;

namespace RR
{
    public class F04Nastr : Form
    {

    }
}
