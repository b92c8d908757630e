using System.Windows.Forms;

namespace RR
{
    public class ClSpravCED
    {
        public short _ERROR;
        public int _Ierr;
        public string[] _MacError = new string[100];
        public string _PUTH = "";
        public int _KolRec, _KolRecLoad;

        public void ReadBP(ProgressBar PPb, TextBox PTb)
        {
        }
        public void ReadVE(ProgressBar PPb, TextBox PTb)
        {
        }
        public void ReadTF(ProgressBar PPb, TextBox PTb)
        {
        }
        public void ReadCH(ProgressBar PPb, TextBox PTb)
        {
        }
    }
}
