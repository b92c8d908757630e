using ElPacketAnswer;

namespace ElPacket
{
    /// <summary>
    /// Пакеты папки и справочники типов документов и пакетов (списки ElPacketAnswer).
    /// </summary>
    public static class cltData
    {
        public static CollectionPackets Packets = new CollectionPackets();
        public static CollectionFormDoc FormDocs = new CollectionFormDoc();
        public static CollectionFormPack FormPacks = new CollectionFormPack();
    }
}
