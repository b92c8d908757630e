using System.Windows.Forms;

namespace RR
{
    public class RRR02Add : Form
    {

    }
}
