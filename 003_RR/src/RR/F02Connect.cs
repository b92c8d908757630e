using System.Windows.Forms;

namespace RR
{
    public class F02Connect : Form
    {

    }
}
