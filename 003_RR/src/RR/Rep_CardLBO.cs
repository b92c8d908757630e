using System.Windows.Forms;

namespace RR
{
    public class Rep_CardLBO : Form
    {

    }
}
