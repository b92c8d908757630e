using System.Windows.Forms;

namespace RR
{
    public class Frm_TypeServer : Form
    {

    }
}
