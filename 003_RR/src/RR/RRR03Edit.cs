using System.Windows.Forms;

namespace RR
{
    public class RRR03Edit : Form
    {

    }
}
