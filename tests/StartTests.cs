extern alias sh;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void PacketProgramsConnectToANewDatabase()
        {
            string file = Db.NewFile();
            Assert.True(sh::ElPacketAnswer.Cls_Access.IsConnectToAccess(Db.ConnectStr(file)));
            sh::ElPacketAnswer.Cls_Access.OleDbConnect.Close();
        }
    }
}
