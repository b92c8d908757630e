/*
 * Builds the packet list from the top-level *.xml files of one folder. Each file is opened through
 * ClassLibDockPack by handle, its main and extra properties are read, and the handle is then
 * freed. Only files that load and whose main properties are read end up in the list.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ElPacket
{
    public class CollectionPackets : List<Packet>
    {
        /// <summary>
        /// Метод загрузки 
        /// </summary>
        /// <param name="FilePath">Путь до файлов пакетов</param>
        public void Load(string FilePath)
        {
            // Clearing first makes each Load replace the list, also when the folder has no files.
            this.Clear();
            string[] fns = Directory.GetFiles(FilePath, "*.xml", System.IO.SearchOption.TopDirectoryOnly);
            // если отсутствуют файлы пакетов
            if (fns.Length == 0) return;
            // These locals are shared by all files and not reset between them, so each packet
            // takes whatever the properties call left in them.
            int nMajorVersion = 0;
            int nMinorVersion = 0;
            DateTime dtDateFormat = default(DateTime);
            DateTime dtDateClosingReports = default(DateTime);
            DateTime dtSignExpirationDate = default(DateTime);
            string strExecutorPhone = "";
            string strExecutorFullName="";

            string pszType = "0";
            string pszType2 = "0";

            string strProperterName="";
            string strProperterValue="";

            foreach (string fn in fns)
            {
                Packet p = new Packet();
                // A negative handle means the file could not be loaded, and the file is skipped.
                if ((p.id = WFA_TestLibDocPack.ClassLibDockPack.DocPackLoadFromFile(fn)) >= 0)
                {
                    try
                    {
                    if (WFA_TestLibDocPack.ClassLibDockPack.DocPackMainPropertiesGet(p.id, ref pszType, ref pszType2, ref nMajorVersion, ref nMinorVersion, ref dtDateFormat, ref strExecutorFullName, ref dtDateClosingReports, ref strExecutorPhone, ref dtSignExpirationDate))
                    {
                        // Получение нужных дополнительных параметров
                        for(int i=0;i<WFA_TestLibDocPack.ClassLibDockPack.DocPackPropertiesCount(p.id); i++)
                        {
                            strProperterName = "";
                            strProperterValue = "";
                            if (WFA_TestLibDocPack.ClassLibDockPack.DocPackPropertyGet(p.id, i, ref strProperterName, ref strProperterValue))
                            {
                                // Код подразделения
                                if (strProperterName == "Департамент")
                                {
                                    p.Department = strProperterValue;
                                }
                                else if (strProperterName == "Изменения 101")
                                {
                                    // Any value other than "0", including an empty one, sets the
                                    // flag.
                                    p.bNeedStateChange101 = (strProperterValue == "0" ? false : true);
                                }
                            }
                        }
                        // FilePath holds the folder, not the file; the file name without extension
                        // becomes the packet's Guid.
                        p.FilePath = FilePath;
                        p.FileName = Path.GetFileName(fn);
                        p.Type = pszType;
                        p.DateCreate = dtDateFormat;
                        p.Guid = Path.GetFileNameWithoutExtension(fn);
                        p.State = true;
                        p.FormatVersion = nMajorVersion.ToString();
                        // True when the packet carries at least one signature.
                        p.CheckSign = (WFA_TestLibDocPack.ClassLibDockPack.DocPackSignsCount(p.id) > 0 ? true : false);
                        this.Add(p);
                    }
                    }
                    finally
                    {
                        WFA_TestLibDocPack.ClassLibDockPack.DocPackFree(p.id);
                        // The handle is freed right after reading, so -1 marks that the packet
                        // holds no open handle.
                        p.id = -1;
                    }
                }
            }
        }
    }
}
