using System.Data;
using System.IO;

namespace RR
{
    public class ClOutTextRRR
    {
        public string _FILE_NAME = "", _PUTHFILE = "", _FK = "", _FROM = "", _TO = "", _NUM_RRR = "", _DATE_RRR = "", _APREORG = "";

        public void LoadTbPustoRRR(DataTable PTb)
        {
        }
        public void LoadRR(int PId, DataTable PTb)
        {
        }
        public void MyDay(out char PDay)
        {
            PDay = ' ';
        }
        public void MyMonth(out char PMonth)
        {
            PMonth = ' ';
        }
        public void ProcSecret(string PSecret, out string PRes)
        {
            PRes = PSecret;
        }
        public void OutFileAP(StreamWriter PSw)
        {
        }
        public void OutFileAPRC(StreamWriter PSw)
        {
        }
    }
}
