/*
 * Reads one packet file into a list of document entries, as Packet.Read does, but works in the
 * subTmpPathDoc folder, reads no packet properties and names unnamed documents after a fresh
 * library GUID. Each entry records the folder and file name of the extracted data and its type,
 * with FormName looked up in cltData.FormDocs. Sign loads the packet, signs it and saves it over
 * the same file. Errors are reported through message boxes rather than exceptions, and LibraryInit
 * and LibraryFree wrap each method.
 */
using System;
using System.Collections.Generic;

namespace ElPacketAnswer
{
    public class PacketData : objPacket
    {
        /// <summary>
        /// Starts with id -1 and empty strings and lists; FilePath and FileName must be set before
        /// Read or Sign is called.
        /// </summary>
        public PacketData()
        {
            id = -1;
            FormName = "";
            Guid = "";
            Type = "";
            DateCreate = DateTime.Now;
            FileName = "";
            FilePath = "";
            Signatures = new List<string[]>();
            ListData = new List<PacketData>();
        }
        public override void Read()
        {
            ListData.Clear();
            Signatures.Clear();

            try
            {

                // Empties subTmpPathDoc rather than TmpPathDoc, so this read clears only its own
                // folder before extracting.
                foreach (string s in System.IO.Directory.GetFiles(Cls_Settings.subTmpPathDoc + @"\"))
                {
                    System.IO.File.Delete(s);
                }

                WFA_TestLibDocPack.ClassLibDockPack.LibraryInit();

                // A negative handle means the packet couldn't be loaded, and only the message is
                // shown.
                if ((id = WFA_TestLibDocPack.ClassLibDockPack.DocPackLoadFromFile(FilePath + @"\" + FileName)) >= 0)
                {

                    Int32 DocFlag = 0;
                    Int32 docState = 0;

                    string Fio = "";
                    string Post = "";
                    string INN = "";
                    string OGRN = "";
                    string NAMEORG = "";
                    string NameOtdel = "";

                    // Signers are stored in the same six-string order as in Packet, and only when
                    // the info call succeeds.
                    for (int i = 0; i < WFA_TestLibDocPack.ClassLibDockPack.DocPackSignsCount(id); i++)
                    {
                        Fio = "";
                        Post = "";
                        INN = "";
                        OGRN = "";
                        NAMEORG = "";
                        NameOtdel = "";
                        if (WFA_TestLibDocPack.ClassLibDockPack.DocPackSignGetInfo(id, i, 1, ref Fio, ref Post, ref INN, ref OGRN, ref NAMEORG, ref NameOtdel))
                        {
                            Signatures.Add(new string[] { Fio, Post, INN, OGRN, NAMEORG, NameOtdel });
                        }
                    }



                    Int32 countDOCS = WFA_TestLibDocPack.ClassLibDockPack.DocPackDocsCount(id);


                    string tmp = "";
                    string FileNameTmp = "";
                    string sType = "";
                    string dfNumber = "";
                    string Text = "";
                    DateTime Date = default(DateTime);
                    Int32 docStates = 0;




                    for (int dc = 0; dc < countDOCS; dc++)
                    {
                        PacketData packetData = new PacketData();
                        // Only the name is reset for each document; tmp is filled but never
                        // checked, so the fallback below depends on the name alone.
                        FileNameTmp = "";
                        // Each document goes through an intermediate file named by its index,
                        // which is deleted at the end of the iteration.
                        WFA_TestLibDocPack.ClassLibDockPack.DocPackDocExtractToFile(id, dc, Cls_Settings.subTmpPathDoc + @"\" + dc);
                        Int32 Doc = WFA_TestLibDocPack.ClassLibDockPack.DocLoadFromFile(Cls_Settings.subTmpPathDoc + @"\" + dc);
                        WFA_TestLibDocPack.ClassLibDockPack.DocBodyPropertyGet(Doc, 0, ref tmp, ref FileNameTmp);
                        WFA_TestLibDocPack.ClassLibDockPack.DocMainPropertiesGet(Doc, ref sType, ref dfNumber, ref DocFlag, ref docState, ref Date, ref Text, ref docStates);
                        // An empty body name gets a library GUID plus .xml; unlike Packet, there
                        // is no second lookup through DocPropertyGet.
                        if (FileNameTmp == "") FileNameTmp = Convert.ToString(WFA_TestLibDocPack.ClassLibDockPack.LibraryGetNewGUID()) + ".xml";
                        // Names that resolve outside subTmpPathDoc also get a fresh GUID name, so
                        // no extracted file lands elsewhere.
                        if (!IsInsideFolder(Cls_Settings.subTmpPathDoc, FileNameTmp)) FileNameTmp = Convert.ToString(WFA_TestLibDocPack.ClassLibDockPack.LibraryGetNewGUID()) + ".xml";
                        WFA_TestLibDocPack.ClassLibDockPack.DocDataExtractToFile(Doc, Cls_Settings.subTmpPathDoc + @"\" + FileNameTmp);
                        WFA_TestLibDocPack.ClassLibDockPack.DocFree(Doc);
                        packetData.id = dc;
                        packetData.FilePath = Cls_Settings.subTmpPathDoc;
                        packetData.FileName = FileNameTmp;
                        packetData.Type = sType;
                        // An unknown type code gets the fixed placeholder form name.
                        if (cltData.FormDocs.Find(kl => kl.Code == sType) == null)
                            packetData.FormName = "Тип документа не определен.";
                        else
                            packetData.FormName = cltData.FormDocs.Find(kl => kl.Code == sType).fName;
                        ListData.Add(packetData);


                        System.IO.File.Delete(Cls_Settings.subTmpPathDoc + @"\" + dc);
                    }

                    WFA_TestLibDocPack.ClassLibDockPack.DocPackFree(id);

                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Невозможно открыть документ.", "Внимание!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Невозможно открыть документ.\n" + ex.Message, "Внимание!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            // The library is released whether the load succeeded, failed or threw.
            WFA_TestLibDocPack.ClassLibDockPack.LibraryFree();
        }
        public override bool Sign()
        {
            bool ret = true;

            try
            {
                WFA_TestLibDocPack.ClassLibDockPack.LibraryInit();
                if ((id = WFA_TestLibDocPack.ClassLibDockPack.DocPackLoadFromFile(FilePath + @"\" + FileName)) >= 0)
                {                    
                        // A result of zero or more counts as a successful signature, and the
                        // packet is then saved back over the same file.
                        if (WFA_TestLibDocPack.ClassLibDockPack.DocPackSign(id, 0) > -1)
                        {
                            WFA_TestLibDocPack.ClassLibDockPack.DocPackSaveToFile(id, FilePath + @"\" + FileName);
                            WFA_TestLibDocPack.ClassLibDockPack.DocPackFree(id);
                            WFA_TestLibDocPack.ClassLibDockPack.LibraryFree();
                        }
                        else
                        {
                            ret = false;
                        }                    
                }
                else
                {
                    ret = false;
                }
            }
            catch (Exception ex)
            {
                ret = false;
                System.Windows.Forms.MessageBox.Show("Во время выполнения работы произошла ошибка.\n" + ex.Message, "Внимание!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            // All failures release the handle and library here and then show a single message.
            if (ret == false)
            {
                WFA_TestLibDocPack.ClassLibDockPack.DocPackFree(id);
                WFA_TestLibDocPack.ClassLibDockPack.LibraryFree();
                System.Windows.Forms.MessageBox.Show("Невозможно подписать документ.", "Внимание!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            return ret;
        }

        /// <summary>
        /// Resolves both paths fully and accepts the name only if it lands strictly inside the
        /// folder; case is ignored.
        /// </summary>
        private static bool IsInsideFolder(string folder, string fileName)
        {
            string root = System.IO.Path.GetFullPath(folder + @"\");
            string full = System.IO.Path.GetFullPath(folder + @"\" + fileName);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase) && full.Length > root.Length;
        }

    }

}
