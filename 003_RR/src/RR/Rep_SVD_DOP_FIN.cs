using System.Windows.Forms;

namespace RR
{
    public class Rep_SVD_DOP_FIN : Form
    {

    }
}
