/*
 * cInfo holds result and question flags with department, server, message and state-code strings;
 * the constructor makes every string empty instead of null.
 */
namespace ElPacket
{
    public class cInfo
    {
        public bool bResult;
        public bool bDopInf;
        public bool bQuestion;
        public string sDepartment;
        public string sServer;
        public string sMessage;
        /// <summary>
        /// Not set in the constructor, so both start false.
        /// </summary>
        public bool bStateChange100, bStateChange101;
        public string CodeState;
        public cInfo()
        {
            bResult = false;
            bDopInf = false;
            bQuestion = false;
            sDepartment = "";
            sServer = "";
            sMessage = "";
            CodeState = "";
        }
    }
}
