/*
 * Keeps three application-wide collections in static fields of cltData and fills the packet
 * collection from a folder of XML files. CollectionPackets.Load clears itself and initialises the
 * WFA_TestLibDocPack.ClassLibDockPack library. It then loads each file into a library handle,
 * copies the main properties and the state property into a new Packet, and frees the handle. It
 * frees the library after the last file. objPacket is an abstract base declaring a packet's fields
 * and its Read and Sign operations.
 */
using System.Collections.Generic;

namespace ElPacketAnswer
{
    public static class cltData
    {
        /// <summary>
        /// Created when cltData is first used and shared by every caller.
        /// </summary>
        public static CollectionPackets Packets = new CollectionPackets();
        public static CollectionFormDoc FormDocs = new CollectionFormDoc();
        public static CollectionFormPack FormPacks = new CollectionFormPack();
    }

    public class CollectionPackets : List<Packet>
    {
        public void Load(string FilePath)
        {
            // Clearing first means an empty folder or a failed library initialisation leaves the
            // collection empty instead of holding the previous folder's packets.
            Clear();

            //Получаем список файлов в папке
            string[] SourceFiles = System.IO.Directory.GetFiles(FilePath, "*.xml",
                                                                System.IO.SearchOption.TopDirectoryOnly);
            // Returning here skips LibraryInit when there are no XML files. Only the top level of
            // the folder is searched.
            if (SourceFiles.Length == 0) return;


            if (WFA_TestLibDocPack.ClassLibDockPack.LibraryInit())
            {
                // These ref buffers are declared once and shared by all files, so they are not
                // reset between files.
                int ErrorCode = 0;
                int iFormatVersion = 0;
                System.DateTime DateSend = new System.DateTime();
                System.DateTime DateProcess = new System.DateTime();
                System.DateTime DateState = new System.DateTime();
                string DelivCode = "";
                string Name = "";
                string Type = "0";
                string SendID = "0";
                string IDProperty = "";
                string Value = "";

                //Формируем коллекцию пакетов из файлов xml
                foreach (string SourceFile in SourceFiles)
                {
                    Packet Obj = new Packet();
                    Obj.id = WFA_TestLibDocPack.ClassLibDockPack.DocPackLoadFromFile(SourceFile);
                    // A negative handle means the file could not be loaded. Such files, and files
                    // whose main properties can't be read, are skipped without a message.
                    if (Obj.id >= 0)
                    {
                        if (
                            WFA_TestLibDocPack.ClassLibDockPack.DocPackMainPropertiesGet(Obj.id, ref Type, ref SendID,
                                                                                         ref ErrorCode, ref iFormatVersion,
                                                                                         ref DateSend, ref DelivCode,
                                                                                         ref DateProcess, ref Name,
                                                                                         ref DateState))
                        {
                            Obj.FilePath = FilePath;
                            Obj.FileName = System.IO.Path.GetFileName(SourceFile);
                            Obj.Type = Type;
                            Obj.DateCreate = DateSend;
                            Obj.Guid = WFA_TestLibDocPack.ClassLibDockPack.DocPackGetID(Obj.id);
                            Obj.State = true;
                            Obj.FormatVersion = iFormatVersion.ToString();
                            for (int i = 0; i < WFA_TestLibDocPack.ClassLibDockPack.DocPackPropertiesCount(Obj.id); i++)
                            {
                                WFA_TestLibDocPack.ClassLibDockPack.DocPackPropertyGet(Obj.id, i, ref IDProperty, ref Value);
                                // Only the first property named Состояние is taken as
                                // ResultMessage; the loop stops there.
                                if (IDProperty == "Состояние")
                                {
                                    Obj.ResultMessage = Value;
                                    break;
                                }
                            }
                            // The handle is released right after its data is copied, and id is set
                            // to -1 so the stored packet holds no released handle.
                            Add(Obj);
                            WFA_TestLibDocPack.ClassLibDockPack.DocPackFree(Obj.id);
                            Obj.id = -1;
                        }
                    }
                }
                // Reached only when LibraryInit succeeded, after every file has been processed.
                WFA_TestLibDocPack.ClassLibDockPack.LibraryFree();
            }
        }
    }

    public abstract class objPacket
    {
        public int id; //! идентификатор объекта - присваивается при загрузке файла

        public string FormName;
        public string Guid;
        public string AnnGuid;
        public string Type;
        public System.DateTime DateCreate;
        public List<PacketData> ListData;
        public string FileName;
        public string FilePath;
        public string FormatVersion;
        public bool State;
        /// <summary>
        /// Nullable, so a value that was never set stays null and can be told apart from false.
        /// </summary>
        public bool? bDopInf;
        public bool? bQuestion;
        public string NumberSpr;
        public List<string[]> Signatures;
        public string ResultMessage;
        public string NumberRS;
        public string DateRS;

        public abstract void Read();

        public abstract bool Sign();
    }
}
