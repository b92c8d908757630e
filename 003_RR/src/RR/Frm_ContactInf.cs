using System.Windows.Forms;

namespace RR
{
    public class Frm_ContactInf : Form
    {

    }
}
