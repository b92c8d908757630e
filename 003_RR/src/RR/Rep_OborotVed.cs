using System.Windows.Forms;

namespace RR
{
    public class Rep_OborotVed : Form
    {

    }
}
