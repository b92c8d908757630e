using System.Windows.Forms;

namespace CYVANO
{
    public class Spr07AGlavaMain : Form
    {
    }
}
