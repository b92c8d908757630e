/*
 * Carries three flags and department, server and message strings as public fields; the constructor
 * sets every flag false and every string empty.
 */
using System.Windows.Forms;

namespace ElPacketAnswer
{
    public class cInfo
    {
        public cInfo()
        {
            bResult = false;
            bDopInf = false;
            bQuestion = false;
            sDepartment = "";
            sServer = "";
            sMessage = "";
        }
        public bool bResult;
        public bool bDopInf;
        public bool bQuestion;
        public string sDepartment;
        public string sServer;
        public string sMessage;
    }
}
