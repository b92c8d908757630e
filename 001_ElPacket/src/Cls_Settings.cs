/*
 * Keeps the program's settings in static fields and moves them between two files. The first is a
 * plain file named Settings beside the executable, one value per line, handled by Read and Write.
 * The second is an XML file whose path comes from the companion library's
 * LibraryGetSettingsFileName; of it, only the MF_OutDir value is read and written, and it is held
 * in PathUnload. CutSettingsFileToAppData should run before the XML read and write methods, since
 * it creates that file when it is missing. Each XML method first tries LINQ to XML and, on any
 * exception, falls back to an _OldXml twin that addresses the node by position.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace ElPacket
{
    /// <summary>
    /// Every member is static, so all callers share one copy of the paths and document choices
    /// between calls to Read and Write.
    /// </summary>
    public static class Cls_Settings
    {
        // Идентификатор шаблона
        public const string MfRfGUID = "ABA5726D116C4FA496C18584B9D657CC";                  // Поручение МФ
        /// <summary>
        /// Each identifier is a 32-digit hex string without hyphens, kept as plain text rather than
        /// as a Guid value.
        /// </summary>
        public const string ConvertGUID = "B7AD77125B304473A467B17535981FB6";               // Образец формирования Электронного пакета

        // Распространенные отправляемые документы
        public const string Doc1 = "1D4D2E4E4EC74815A64F32BCC8E25627";                      // Справка о проделанной работе
        public const string Doc2 = "7F575D0678F240C4B82FB8FA2009314D";                      // Протокол-отчет (основные мероприятия)
        public const string Doc3 = "95B7C989488E425E9A07A2C62FF0803C";                      // Протокол-отчет (экономия средств)
        public const string Doc4 = "ED93C0FDFB6B45D9BBBDBDFFAFCEFCB8";                      // Протокол-отчет (межведомственный информационный обмен)
        public const string Doc5 = "8B6348E1A3D54629A48862AE19B8E6B2";                      // Строк главы 05 "Отчет об исполнении расходов" и графы 4-8 по формам 0503117-0503162 ф.веб
        public const string Doc6 = "16BEFCC76D13459993EEC06D7227D946";                      // 0503162-РЦП
        public const string Doc7 = "A9BFD5407A7F443F86B1715B07138AB4";                      // 0503316-НЦП_Мероприятия
        public const string Doc8 = "58FA75A819A94952A34D78C621A3F2A8";                      // 0503316-НЦП_Результаты
        public const string Doc9 = "775CDAC76A934FE7BFBC1BFA6AE0B80F";                      // Данные экономии
        public const string Doc10 = "8B6348E1A3D54629A48862AE19B8E6B2";                     // Данные ведомственных проектов
        public const string Doc11 = "A5C4CABCA08C4E909B7418A246DD0523";                     // Таблица контрольных мероприятий по результатам управленческого контроля по результатам выборочного управленческого контроля
        public const string Doc12 = "58DE0448331C4DF5BD313D8CC9EEF4A4";                     // Таблица контрольных мероприятий по результатам внутреннего финансового мониторинга

        // Трансферт
        public const string Type1 = "8C26C251D4D04670A3D1E30651BFAA2D";                     // Заявка
        public const string Type2 = "6C943B3189164E54AF2CEA6C3F55E2D2";                     // Подтверждение
        public const string Type3 = "DCD869B675AC41239E2B41BFF74B2A30";                     // Отказ
        public const string Type4 = "308B548E003D4663B1705A7D4D32D75B";                     // Квитанция
        public const string Type5 = "5A6C9AA2FCC54A7EBD3BB29F2977F72C";                     // Ответ

        // Трансферт тип
        public const string SubType1 = "F2A40D1201D84A1FB029E60D09066DBA";                  // Запрос о предоставлении информации
        public const string SubType2 = "229D19A2C7FA46ECA4B76967A7692D4E";                  // О предоставлении доступа к информации
        public const string SubType3 = "126D7158025E4D10B0865B278E6559B7";                  // Об изменении прав ЦИБ
        public const string SubType4 = "E69965DC0E714CEB910F01460BB44B4D";                  // О направлении триггера

        // Пути
        public static string PathUnload;
        public static string PathArchive = "";                                              // Расположение файла архива
        public static string PathPacket = "";                                               // Расположение файла 
        public static string PathDocument = "";                                             // Расположение файлов документов
        /// <summary>
        /// Not stored in Settings; Read always sets it to the TmpDocContainer folder under the
        /// startup path.
        /// </summary>
        public static string PathDocumentContainer = "";                                    // Расположение временных файлов из контейнера
        public static string PathDocumentAnswer = "";                                       // Расположение архива с документами, отвечающими на запрос

        // Доп. параметры
        public static string DocGUID = "";
        /// <summary>
        /// Stored at index 5 as the enum's integer value; null is written as an empty line and read
        /// back as null.
        /// </summary>
        public static transfer? DocTransfer = null;
        /// <summary>
        /// Stored at index 3 as the text True or False.
        /// </summary>
        public static bool Signature = false;                                               // Флаг согласования подписанта. False - подписанта, True - ответственного исполнителя

        /// <summary>
        /// Считывает настройки
        /// </summary>
        public static bool Read()
        {
            // Any failure shows a message box and returns false. Fields assigned in the loop
            // before the failing line keep their new values; for example, a bad Signature line
            // still leaves all three paths loaded.
            try
            {
                // проверяем существует ли файл настроек
                if (!File.Exists(Application.StartupPath + "\\Settings"))
                    File.Create(Application.StartupPath + "\\Settings").Close();
                // открываем настройки
                string[] txt = File.ReadAllLines(Application.StartupPath + "\\Settings");
                // Each pass updates only the field tied to index i and reassigns the others to
                // themselves. A short file therefore leaves later fields unchanged: a three-line
                // file sets the three paths and keeps Signature, DocGUID, DocTransfer and
                // PathDocumentAnswer as they were. Lines past index 6 are ignored, and a freshly
                // created empty file runs no passes.
                for (int i = 0; i <= txt.Length - 1; i++)
                {
                    PathArchive = i == 0 ? txt[i].Trim() : PathArchive;
                    PathPacket = i == 1 ? txt[i].Trim() : PathPacket;
                    PathDocument = i == 2 ? txt[i].Trim() : PathDocument;
                    // Boolean.Parse accepts True or False in any letter case. Any other text,
                    // including an empty line, throws and ends the whole read.
                    Signature = i == 3 ? Boolean.Parse(txt[i].Trim()) : Signature;
                    DocGUID = i == 4 ? txt[i].Trim() : DocGUID;
                    // An empty line maps to null. Otherwise int.Parse produces a number that is
                    // cast to transfer without checking that it names a defined member, so the
                    // text 2 becomes (transfer)2.
                    DocTransfer = i == 5 ? (string.IsNullOrEmpty(txt[i].Trim()) ? null : (transfer?)int.Parse(txt[i].Trim())) : DocTransfer;
                    PathDocumentAnswer = i == 6 ? txt[i].Trim() : PathDocumentAnswer;
                }
                // создаем папку временных файлов из контейнера
                PathDocumentContainer = Application.StartupPath + "\\TmpDocContainer";
                // CreateDirectory does nothing if the folder already exists, so the cleanup below
                // always has a folder to list.
                Directory.CreateDirectory(PathDocumentContainer);
                // удаляем все файлы из папки временных файлов из контейнера
                string[] files = Directory.GetFiles(PathDocumentContainer + "\\");
                foreach (String file in files)
                {
                    File.Delete(file);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Во время работы произошла ошибка.\n" + e.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Записывает настройки
        /// </summary>
        public static void Write()
        {
            try
            {
                // The order must match the indexes Read uses: archive, packet, document,
                // signature, DocGUID, transfer, answer path. A null DocTransfer becomes an empty
                // line, which Read turns back into null. PathUnload and PathDocumentContainer are
                // not saved here. A failure only shows a message, so callers cannot tell that the
                // write failed.
                string[] record = { PathArchive, PathPacket, PathDocument, Signature ? Boolean.TrueString : Boolean.FalseString, DocGUID, DocTransfer != null ? ((int)DocTransfer).ToString() : "", PathDocumentAnswer };
                File.WriteAllLines(Application.StartupPath + "\\Settings", record);
            }
            catch (Exception e)
            {
                MessageBox.Show("Во время работы произошла ошибка.\n" + e.Message, "Внимание!", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Проверка на наличие папки и существование директорий
        /// </summary>
        public static bool ExistDirectory()
        {
            // Checks stop at the first missing folder, so each call shows at most one message,
            // testing packet, then document, then archive. An empty path also fails, since
            // Directory.Exists returns false for it.
            if (!Directory.Exists(PathPacket))
            {
                MessageBox.Show("Директория \"" + PathPacket + "\" не найдена.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (!Directory.Exists(PathDocument))
            {
                MessageBox.Show("Директория \"" + PathDocument + "\" не найдена.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (!Directory.Exists(PathArchive))
            {
                MessageBox.Show("Директория \"" + PathArchive + "\" не найдена.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Makes sure the library's XML settings file exists in the layout createXml writes. A
        /// missing file is created and the method returns. An existing file is read as text. If it
        /// contains LibDockPackSettings, which has one letter more than the LibDocPackSettings root
        /// that createXml writes, the file is deleted and rebuilt, and any values it held,
        /// MF_OutDir included, are lost. A rebuilt file no longer contains that text, so later
        /// calls leave it alone. Errors only show a message.
        /// </summary>
        public static void CutSettingsFileToAppData()
        {
            try
            {
                string PathSettingsFile = WFA_TestLibDocPack.ClassLibDockPack.LibraryGetSettingsFileName();

                if (!File.Exists(PathSettingsFile))
                {
                    createXml(PathSettingsFile);
                    return;
                }

                Stream SettingsFile = File.Open(PathSettingsFile, FileMode.Open);
                StreamReader SettingsReader = new StreamReader(SettingsFile);
                string ListenerFileStr = SettingsReader.ReadToEnd();
                // The handle must be released here, or the File.Delete below would fail on the
                // open file.
                SettingsFile.Close();
                SettingsReader.Close();
                if (ListenerFileStr.IndexOf("LibDockPackSettings") >= 0)
                {
                    File.Delete(PathSettingsFile);
                    createXml(PathSettingsFile);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Во время работы произошла ошибка.\n" + e.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Метод для чтения файла настроек
        /// </summary>
        public static void ReadSettingsFile()
        {
            // A file that is not well-formed, or a root without an MF_OutDir child, where First
            // throws, passes the work to ReadSettingsFile_OldXml. That method retries by position
            // and reports its own errors.
            try
            {
                // Формирую путь к папке и файлу с настойками
                string SettingsFile = WFA_TestLibDocPack.ClassLibDockPack.LibraryGetSettingsFileName();

                //Если файл с настройками существует, то нужно открыть его и прочитать данные
                if (File.Exists(SettingsFile))
                {
                    //Загружаем настройки из файла
                    XDocument doc = XDocument.Load(SettingsFile);
                    //Загружаем путь к каталогу выгрузки
                    XElement PathElement = doc.Root.Elements().Where(t => t.Name.LocalName == "MF_OutDir").First();
                    PathUnload = PathElement.Value;
                }
                else
                {
                    // A missing file resets the export folder to empty instead of keeping a value
                    // from an earlier read.
                    PathUnload = "";
                }
            }
            catch (Exception)
            {
                ReadSettingsFile_OldXml();
            }
        }

        /// <summary>
        /// Метод для чтения файла настроек
        /// </summary>
        public static void ReadSettingsFile_OldXml()
        {
            try
            {
                // Формирую путь к папке и файлу с настойками
                string SettingsFile = WFA_TestLibDocPack.ClassLibDockPack.LibraryGetSettingsFileName();

                //Если файл с настройками существует, то нужно открыть его и прочитать данные
                if (File.Exists(SettingsFile))
                {
                    //Загружаем настройки из файла
                    XmlDocument SettingsXMLDoc = new XmlDocument();
                    // With no resolver, Load does not fetch external DTDs or entities.
                    SettingsXMLDoc.XmlResolver = null;
                    SettingsXMLDoc.Load(SettingsFile);
                    // ChildNodes[1] is the second top-level node, which is the root when an XML
                    // declaration comes first. ChildNodes[2] is the root's third child, MF_OutDir
                    // in the createXml layout, after MF_LibMode and MF_InDir. A top-level comment,
                    // or a file with no declaration, shifts these positions, so the code either
                    // reads another node or throws.
                    PathUnload = SettingsXMLDoc.ChildNodes[1].ChildNodes[2].InnerText;
                }
                else
                {
                    PathUnload = "";
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Во время работы произошла ошибка.\n" + e.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Метод для записи конфига в файл настроек
        /// </summary>
        public static void WriteSettingsFile()
        {
            // XElement.Load returns the root itself, so Element searches only the root's direct
            // children. A missing MF_OutDir returns null, and the resulting exception sends the
            // work to WriteSettingsFile_OldXml.
            try
            {
                // Формирую путь к папке и файлу с настойками
                string SettingsFile = WFA_TestLibDocPack.ClassLibDockPack.LibraryGetSettingsFileName();

                // Открываем настройки
                XElement PathElement = XElement.Load(SettingsFile);

                // Записываем путь выгрузки в файл настроек
                PathElement.Element("MF_OutDir").Value = PathUnload;

                // Сохраняем файл
                XmlWriterSettings settings = new XmlWriterSettings();
                // Code page 1251 matches the windows-1251 declaration that createXml writes, and
                // the writer records that encoding in the declaration it emits.
                settings.Encoding = Encoding.GetEncoding(1251);
                XmlWriter writer = XmlWriter.Create(SettingsFile, settings);

                // Сохраняем файл
                PathElement.Save(writer);
                // Closing the writer flushes the buffered text to the file.
                writer.Close();
            }
            catch (Exception)
            {
                WriteSettingsFile_OldXml();
            }
        }

        /// <summary>
        /// Метод для записи конфига в файл настроек
        /// </summary>
        public static void WriteSettingsFile_OldXml()
        {
            try
            {
                // Формирую путь к папке и файлу с настойками
                string SettingsFile = WFA_TestLibDocPack.ClassLibDockPack.LibraryGetSettingsFileName();

                // Открываем настройки
                XmlDocument SettingsXMLDoc = new XmlDocument();
                SettingsXMLDoc.XmlResolver = null;
                // Load throws on a missing file. Unlike the LINQ to XML route, the positional
                // write below replaces the text of whatever node is the root's third child,
                // whatever its name.
                SettingsXMLDoc.Load(SettingsFile);

                // Записываем путь выгрузки в файл настроек
                SettingsXMLDoc.ChildNodes[1].ChildNodes[2].InnerText = PathUnload;

                // Сохраняем файл
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.GetEncoding(1251);
                XmlWriter writer = XmlWriter.Create(SettingsFile, settings);
                // The document's own windows-1251 declaration and the writer's 1251 encoding
                // agree, so the saved bytes match what the declaration states.
                SettingsXMLDoc.Save(writer);

                writer.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Во время работы произошла ошибка.\n" + e.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Builds a new settings document: a windows-1251 declaration, then the LibDocPackSettings
        /// root with a fixed MF_FormType attribute, then six children in a fixed order. The order
        /// matters because the _OldXml methods find MF_OutDir as the root's third child.
        /// MF_LibMode, MF_InDir, MF_OutDir and AddresseesFileName start empty, so a new file gives
        /// an empty PathUnload. Only SignFlags and SignCheckFlags get values, which are written
        /// exactly as given.
        /// </summary>
        private static void createXml(string path)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode docNode = doc.CreateXmlDeclaration("1.0", "windows-1251", null);
            doc.AppendChild(docNode);

            //Теперь создадим корневой элемент и присоединим его к документу
            XmlNode bookNode = doc.CreateElement("LibDocPackSettings");
            XmlAttribute bookAttr = doc.CreateAttribute("MF_FormType");
            bookAttr.Value = "4DD1AF1A0FAB4429B62EF6A7BC0C264B";
            bookNode.Attributes.Append(bookAttr);
            // The declaration is appended first, so the root becomes ChildNodes[1], the position
            // the _OldXml methods rely on.
            doc.AppendChild(bookNode);

            //Создадим ещё много-много нужных элементов
            XmlNode titleNode = doc.CreateElement("MF_LibMode");
            bookNode.AppendChild(titleNode);

            XmlNode authorTitleNode = doc.CreateElement("MF_InDir");
            bookNode.AppendChild(authorTitleNode);

            XmlNode authorNode = doc.CreateElement("MF_OutDir");
            bookNode.AppendChild(authorNode);

            XmlNode publisherNode = doc.CreateElement("AddresseesFileName");
            bookNode.AppendChild(publisherNode);

            XmlNode pavepNod = doc.CreateElement("SignFlags");
            pavepNod.AppendChild(doc.CreateTextNode("16908292"));
            bookNode.AppendChild(pavepNod);

            XmlNode pavepNod2 = doc.CreateElement("SignCheckFlags");
            pavepNod2.AppendChild(doc.CreateTextNode("16909312"));
            bookNode.AppendChild(pavepNod2);

            //Сохраним наш документ в файл
            doc.Save(path);
        }
    }
}
