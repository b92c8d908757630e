using System.Windows.Forms;

namespace RR
{
    public class Rep_List_RR : Form
    {

    }
}
