using System.Windows.Forms;

namespace RR
{
    public class F01UserLogin : Form
    {

    }
}
