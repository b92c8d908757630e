using System.Windows.Forms;

namespace RR
{
    public class FrmUnionBD : Form
    {

    }
}
