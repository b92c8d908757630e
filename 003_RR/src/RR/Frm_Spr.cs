using System.Windows.Forms;

namespace RR
{
    public class Frm_Spr : Form
    {
        public void InitForm(System.Collections.Generic.List<CYVANO.Class_Dep> PList)
        {
        }
        public void InitForm(System.Collections.Generic.List<CYVANO.Class_VidIzm> PList, bool PFlag, string PSpr)
        {
        }
        public void InitForm(System.Collections.Generic.List<CYVANO.Class_QUESTION> PList, bool PEn501)
        {
        }
        public void InitForm(System.Collections.Generic.List<CYVANO.Class_DOP_INFO> PList)
        {
        }
        public void InitForm(System.Collections.Generic.List<CYVANO.Class_SBP> PList)
        {
        }
    }
}
