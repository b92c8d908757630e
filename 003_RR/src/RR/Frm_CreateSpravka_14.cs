using System.Windows.Forms;

namespace RR
{
    public class Frm_CreateSpravka_14 : Form
    {

    }
}
