/*
 * Окно пакета электронных документов (ПЭД).
 * «Создание» (new Packet()): список xml-файлов папки документов (Cls_Settings.PathDocument). Для
 * выделенных файлов «Вид документа...» выбирает вид (Frm_Select по виду ПЭД) и проверяет файл
 * (Certificate.Control); в пакет входят файлы с видом документа одного департамента и одного типа
 * информации. «Сформировать» сверяет цепочки БК справок с KLK_PUB_BA (Frm_DifferentBK), сохраняет
 * пакет в PathPacket\<GUID>.xml (GUID - имя файла), переносит документы в PathArchive\<GUID>\
 * (обратное делает «Расформировать») и записывает пакет в БД: RELATION_DEP и
 * SPRAVKA_5_INFO / SPRAVKA_9_INFO.GUID_PED, DATE_PED.
 * «Просмотр» (State = true, FilePath - папка, FileName - файл): документы пакета, извлеченные в
 * PathDocumentContainer, и подписи. Справка открывается в Frm_Certificate_Xml_List.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using WFA_TestLibDocPack;

using ElPacketAnswer;
namespace ElPacket
{
    public partial class Frm_Packet_View : Form
    {
        /// <summary>
        /// Документ строки списка: файл, вид документа (null - не включен в пакет), результат проверки.
        /// </summary>
        private class Doc { public string Path; public KLK Kind; public cInfo Info; }

        /// <summary>
        /// The packet the form was opened with. Its State picks view mode (true) or creation mode;
        /// in view mode, Type, FilePath and FileName name the pack kind and the file to open.
        /// </summary>
        private Packet _Packet;

        public Frm_Packet_View(Packet PPacket)
        {
            InitializeComponent();
            _Packet = PPacket;
        }

        private void cmb_Type_Format(object sender, ListControlConvertEventArgs e)
        {
            e.Value = ((KLK)e.ListItem).fName;
        }

        private void GridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btn_View_Click(sender, e);
        }

        private void Frm_Packet_View_Load(object sender, EventArgs e)
        {
            // Creation mode hides the signatures grid and shows the kind, exclude and save
            // buttons; view mode does the reverse and locks the pack kind.
            bool create = !_Packet.State;
            btn_Kind.Visible = btn_Exclude.Visible = btn_Save.Visible = create;
            GridSign.Visible = !create;
            cmb_Type.Enabled = create;
            // Виды ПЭД, для которых Frm_Select подбирает виды документов.
            string[] types = { Cls_Settings.Type1, Cls_Settings.Type2, Cls_Settings.Type3, Cls_Settings.Type4, Cls_Settings.Type5 };
            // Creation mode offers only pack kinds whose Code is one of the five configured types;
            // view mode offers only the kind equal to the packet's Type. The list can be empty,
            // and then nothing is selected.
            foreach (KLK k in cltData.FormPacks)
                if (create ? types.Contains(k.Code) : k.Code == _Packet.Type) cmb_Type.Items.Add(k);
            if (cmb_Type.Items.Count > 0) cmb_Type.SelectedIndex = 0;
            // The change handler is attached only after SelectedIndex = 0 and the first
            // ListDocuments, so the initial selection does not list the folder twice; in view mode
            // it is never attached.
            if (create)
            {
                ListDocuments();
                // Другой вид ПЭД допускает другие виды документов: выбор начинается заново.
                cmb_Type.SelectedIndexChanged += new System.EventHandler(this.cmb_Type_SelectedIndexChanged);
            }
            else ReadPacket();
        }

        private void cmb_Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListDocuments();
        }

        /// <summary>
        /// Rebuilds the grid from scratch: every *.xml file of PathDocument, sorted by full path,
        /// becomes a row with no kind, so earlier kind choices are lost.
        /// </summary>
        private void ListDocuments()
        {
            GridView.Rows.Clear();
            foreach (string f in Directory.GetFiles(Cls_Settings.PathDocument, "*.xml").OrderBy(f => f))
                AddRow(new Doc { Path = f });
        }

        /// <summary>
        /// The Doc is kept in the row's Tag, where every other method reads it back; ShowRow fills
        /// columns 1 to 3.
        /// </summary>
        private void AddRow(Doc d)
        {
            int i = GridView.Rows.Add(Path.GetFileName(d.Path), "", "", "");
            GridView.Rows[i].Tag = d;
            ShowRow(GridView.Rows[i]);
        }

        /// <summary>
        /// Column 1 shows the kind name, column 2 Certificate.Numbers for the file and kind code,
        /// and column 3 the department from the check result; missing values show as blanks.
        /// </summary>
        private static void ShowRow(DataGridViewRow r)
        {
            Doc d = (Doc)r.Tag;
            r.Cells[1].Value = d.Kind == null ? "" : d.Kind.fName;
            r.Cells[2].Value = d.Kind == null ? "" : Certificate.Numbers(d.Path, d.Kind.Code);
            r.Cells[3].Value = d.Info == null ? "" : d.Info.sDepartment;
        }

        /// <summary>
        /// Included documents in grid order, so docs[0] is the top-most included row; SavePacket
        /// and SaveToDb take the department and information type of the whole packet from it.
        /// </summary>
        private List<Doc> Docs()
        {
            return GridView.Rows.Cast<DataGridViewRow>().Select(r => (Doc)r.Tag).Where(d => d.Kind != null).ToList();
        }

        private void btn_Kind_Click(object sender, EventArgs e)
        {
            // Nothing happens without selected rows or a pack kind; a null Tag after Frm_Select
            // closes means no document kind was chosen.
            if (GridView.SelectedRows.Count == 0 || cmb_Type.SelectedItem == null) return;
            Frm_Select frm = new Frm_Select(((KLK)cmb_Type.SelectedItem).Code);
            frm.ShowDialog();
            KLK kind = frm.Tag as KLK;
            if (kind == null) return;
            // Rows are handled top to bottom, whatever order they were selected in. Rows accepted
            // earlier in this loop already count as included for the later ones.
            foreach (DataGridViewRow r in GridView.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index))
            {
                Doc d = (Doc)r.Tag;
                // A failed check leaves the row as it was, including any kind it had before, and
                // moves on to the next row.
                cInfo info = Certificate.Control(d.Path, kind.Code);
                if (!info.bResult)
                {
                    MessageBox.Show(Path.GetFileName(d.Path) + "\n" + info.sMessage, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    continue;
                }
                // A row is rejected when any other included document has a different sDepartment
                // or sServer; the row itself is left out, so re-assigning a kind only compares it
                // with the rest. Example: included rows from department A, server 1, and this file
                // from department B give a warning, and the row is skipped.
                if (Docs().Any(x => x != d && (x.Info.sDepartment != info.sDepartment || x.Info.sServer != info.sServer)))
                {
                    MessageBox.Show(Path.GetFileName(d.Path) + "\nВ ПЭД включаются документы одного департамента и одного типа информации.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    continue;
                }
                d.Kind = kind;
                d.Info = info;
                ShowRow(r);
            }
        }

        /// <summary>
        /// Only clears the kind and the check result; the file stays in the list and in
        /// PathDocument.
        /// </summary>
        private void btn_Exclude_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in GridView.SelectedRows)
            {
                ((Doc)r.Tag).Kind = null;
                ((Doc)r.Tag).Info = null;
                ShowRow(r);
            }
        }

        private void btn_View_Click(object sender, EventArgs e)
        {
            // Works on the current row, not the selection; Frm_Certificate_Xml_List needs the kind
            // code, hence the check.
            if (GridView.CurrentRow == null) return;
            Doc d = (Doc)GridView.CurrentRow.Tag;
            if (d.Kind == null)
            {
                MessageBox.Show("Необходимо указать вид документа.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            new Frm_Certificate_Xml_List(d.Path, d.Kind.Code).ShowDialog();
        }

        /// <summary>
        /// The steps run in a fixed order: BK check, packet file, move into the archive, database.
        /// SaveToDb loads the files from their new place, so it must come after the move.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            List<Doc> docs = Docs();
            if (docs.Count == 0)
            {
                MessageBox.Show("Не выбраны документы для включения в ПЭД.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Declining in CheckBK leaves by return; finally still restores the cursor, and
                // the form stays open.
                if (!CheckBK(docs)) return;
                string guid = SavePacket(((KLK)cmb_Type.SelectedItem).Code, docs);
                string archive = Cls_Settings.PathArchive + "\\" + guid;
                Directory.CreateDirectory(archive);
                foreach (Doc d in docs)
                {
                    File.Move(d.Path, archive + "\\" + Path.GetFileName(d.Path));
                    // Doc.Path is updated so SaveToDb loads each file from the archive folder,
                    // which is named after the same GUID as the packet file.
                    d.Path = archive + "\\" + Path.GetFileName(d.Path);
                }
                SaveToDb(guid, docs);
                MessageBox.Show("ПЭД сформирован.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Close();
            }
            catch (Exception er)
            {
                MessageBox.Show("Во время выполнения работы произошла ошибка.\n" + er.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Any exception is shown, and the grid is rebuilt from PathDocument, which drops
                // all kind choices.
                ListDocuments();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Создает пакет вида type из документов и сохраняет его в PathPacket\&lt;GUID&gt;.xml; возвращает GUID.
        /// </summary>
        private static string SavePacket(string type, List<Doc> docs)
        {
            // A negative handle means the library could not create the pack; its last error text
            // becomes the exception message.
            int iDocPack = ClassLibDockPack.DocPackCreate(type, "");
            if (iDocPack < 0) throw new Exception(ClassLibDockPack.LibraryGetLastError());
            try
            {
                string guid = ClassLibDockPack.DocPackGetID(iDocPack);
                // One temporary .doc path is reused for every document: it is written, added to
                // the pack and deleted before the next document.
                string tmp = Cls_Settings.PathDocumentContainer + "\\" + guid + ".doc";
                foreach (Doc d in docs)
                {
                    // Тип документа - в основных свойствах, имя файла - в свойстве 0 тела и документа.
                    int iDoc = ClassLibDockPack.DocCreate(d.Kind.Code, "");
                    // ok stays true only if the handle is valid, the data loaded from the file and
                    // the document was saved to tmp; ReadPacket reads the file-name properties
                    // back to name the extracted file.
                    bool ok = iDoc >= 0 && ClassLibDockPack.DocDataSetFromFile(iDoc, "", d.Path);
                    if (ok)
                    {
                        ClassLibDockPack.DocBodyPropertySet(iDoc, 0, "Имя файла", Path.GetFileName(d.Path));
                        ClassLibDockPack.DocPropertySet(iDoc, 0, "Имя файла", Path.GetFileName(d.Path));
                        ok = ClassLibDockPack.DocSaveToFile(iDoc, tmp);
                    }
                    if (ok) ClassLibDockPack.DocPackDocSetFromFile(iDocPack, -1, tmp);
                    // The document handle is freed and tmp is deleted before a failure is thrown,
                    // so each pass cleans up after itself.
                    if (iDoc >= 0) ClassLibDockPack.DocFree(iDoc);
                    File.Delete(tmp);
                    if (!ok) throw new Exception(ClassLibDockPack.LibraryGetLastError());
                }
                // The department comes from the first document, which btn_Kind_Click keeps equal
                // for all of them; «Изменения 101» is "1" when any document's check set
                // bStateChange101.
                ClassLibDockPack.DocPackPropertySet(iDocPack, -1, "Департамент", docs[0].Info.sDepartment);
                ClassLibDockPack.DocPackPropertySet(iDocPack, -1, "Изменения 101", docs.Any(d => d.Info.bStateChange101) ? "1" : "0");
                if (!ClassLibDockPack.DocPackSaveToFile(iDocPack, Cls_Settings.PathPacket + "\\" + guid + ".xml"))
                    throw new Exception(ClassLibDockPack.LibraryGetLastError());
                return guid;
            }
            finally
            {
                ClassLibDockPack.DocPackFree(iDocPack);
            }
        }

        /// <summary>
        /// Пакет в БД так, как его читает Cls_Fun: RELATION_DEP (тип информации: "1" - открытая,
        /// "0" - закрытая; в имени файла справки закрытая - "2") и GUID_PED, DATE_PED справок.
        /// </summary>
        private static void SaveToDb(string guid, List<Doc> docs)
        {
            // A check result with sServer "2" is stored as "0", any other value as "1".
            string server = docs[0].Info.sServer == "2" ? "0" : "1";
            OleDbCommand cmd = new OleDbCommand("INSERT INTO RELATION_DEP (CODE_GUID, CODE_DEP, TYPE_SERVER) VALUES (?, ?, ?)", Cls_Access.OleDbConnect);
            cmd.Parameters.AddWithValue("?", guid);
            cmd.Parameters.AddWithValue("?", docs[0].Info.sDepartment);
            cmd.Parameters.AddWithValue("?", server);
            cmd.ExecuteNonQuery();
            // The same relation goes into Cls_Fun.Relations, loaded at start-up, so that list
            // matches the table without a reload.
            Cls_Fun.Relations.Add(new cls_Rel { GUID = guid, Dep = docs[0].Info.sDepartment, Server = server });
            foreach (Doc d in docs)
                foreach (XElement x in XDocument.Load(d.Path).Root.Elements())
                {
                    // Only root children named SPR or UVDM with a non-empty number are linked: SPR
                    // updates SPRAVKA_5_INFO by NUM_SPR, UVDM updates SPRAVKA_9_INFO by NUM_UVDM.
                    string num = x.Name.LocalName == "SPR" ? Val(x, "NUM_SPR") : x.Name.LocalName == "UVDM" ? Val(x, "NUM_UVDM") : "";
                    if (num == "") continue;
                    cmd = new OleDbCommand("UPDATE " + (x.Name.LocalName == "SPR" ? "SPRAVKA_5_INFO" : "SPRAVKA_9_INFO") +
                        " SET GUID_PED = ?, DATE_PED = ? WHERE NUM_SPRAVKA = ? AND CURRENT_YEAR = ?", Cls_Access.OleDbConnect);
                    cmd.Parameters.AddWithValue("?", guid);
                    cmd.Parameters.AddWithValue("?", DateTime.Now);
                    // Int32.Parse throws on a number or FIN_YEAR that is empty or not an integer;
                    // the exception ends the method and btn_Save_Click reports it.
                    cmd.Parameters.AddWithValue("?", Int32.Parse(num));
                    cmd.Parameters.AddWithValue("?", Int32.Parse(Val(x, "FIN_YEAR")));
                    cmd.ExecuteNonQuery();
                }
        }

        /// <summary>
        /// Text of the first direct child with this local name, in any namespace, or "" if there is
        /// none; deeper descendants are not searched.
        /// </summary>
        private static string Val(XElement x, string name)
        {
            XElement v = x.Elements().FirstOrDefault(t => t.Name.LocalName == name);
            return v == null ? "" : v.Value;
        }

        /// <summary>
        /// Цепочки БК справок (глава, раздел и подраздел, целевая статья, вид расходов - 17 знаков),
        /// которых нет в цепочках ОБАС главы (KLK_PUB_BA), показывает Frm_DifferentBK и спрашивает,
        /// продолжать ли. Пока цепочек главы в KLK_PUB_BA нет, сверять не с чем.
        /// </summary>
        private static bool CheckBK(List<Doc> docs)
        {
            List<string[]> diff = new List<string[]>();
            foreach (Doc d in docs)
                foreach (XElement x in XDocument.Load(d.Path).Root.Elements())
                {
                    string glava = Val(x, "CODE_GRBS");
                    OleDbCommand cmd = new OleDbCommand("SELECT COUNT(*) FROM KLK_PUB_BA WHERE CODE_GLAVA = ?", Cls_Access.OleDbConnect);
                    cmd.Parameters.AddWithValue("?", glava);
                    // An element is skipped when it has no CODE_GRBS or KLK_PUB_BA has no rows for
                    // that chapter, so only chapters already present are compared.
                    if (glava == "" || Convert.ToInt32(cmd.ExecuteScalar()) == 0) continue;
                    foreach (XElement r in x.DescendantsAndSelf().Where(t => Val(t, "CODE_CS") != ""))
                    {
                        // Example: chapter 055, section 01, subsection 13, article 1234567 and
                        // type 244 give 05501131234567244; CODE_RAZDEL is compared with section
                        // and subsection joined, 0113.
                        string bk = glava + Val(r, "CODE_RD") + Val(r, "CODE_PRD") + Val(r, "CODE_CS") + Val(r, "CODE_VR");
                        cmd = new OleDbCommand("SELECT COUNT(*) FROM KLK_PUB_BA WHERE CODE_GLAVA = ? AND CODE_RAZDEL = ? AND CODE_STATIA = ? AND CODE_VID = ?", Cls_Access.OleDbConnect);
                        cmd.Parameters.AddWithValue("?", glava);
                        cmd.Parameters.AddWithValue("?", Val(r, "CODE_RD") + Val(r, "CODE_PRD"));
                        cmd.Parameters.AddWithValue("?", Val(r, "CODE_CS"));
                        cmd.Parameters.AddWithValue("?", Val(r, "CODE_VR"));
                        // A chain is listed once, even when several rows or documents repeat it;
                        // the empty second column is passed to Frm_DifferentBK as is.
                        if (Convert.ToInt32(cmd.ExecuteScalar()) == 0 && !diff.Any(s => s[0] == bk)) diff.Add(new string[] { bk, "" });
                    }
                }
            if (diff.Count == 0) return true;
            new Frm_DifferentBK(diff).ShowDialog();
            // After the list is shown, Yes continues forming the packet; any other answer makes
            // btn_Save_Click stop.
            return MessageBox.Show("Цепочки БК справок не найдены в ОБАС.\nПродолжить формирование ПЭД?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Документы пакета извлекаются в PathDocumentContainer под своими именами, подписи - в список подписей.
        /// </summary>
        private void ReadPacket()
        {
            // On a load failure only a message is shown, and the grid stays empty.
            int iDocPack = ClassLibDockPack.DocPackLoadFromFile(_Packet.FilePath + "\\" + _Packet.FileName);
            if (iDocPack < 0)
            {
                MessageBox.Show("Невозможно открыть документ.\n" + ClassLibDockPack.LibraryGetLastError(), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string sur = "", name = "", patr = "", org = "", dep = "", post = "";
            // Each signature whose info can be read adds a row: the post, then the surname with
            // initials. A surname with a first name and an empty patronymic gives «Surname N.»;
            // Trim drops the trailing space when both are empty.
            for (int i = 0; i < ClassLibDockPack.DocPackSignsCount(iDocPack); i++)
                if (ClassLibDockPack.DocPackSignGetInfo(iDocPack, i, 1, ref sur, ref name, ref patr, ref org, ref dep, ref post))
                    GridSign.Rows.Add(post, (sur + " " + (name == "" ? "" : name.Substring(0, 1) + ".") + (patr == "" ? "" : patr.Substring(0, 1) + ".")).Trim());
            for (int i = 0; i < ClassLibDockPack.DocPackDocsCount(iDocPack); i++)
            {
                // Each document is first extracted to a temporary file named by its index, which
                // is deleted once its data has been extracted.
                string tmp = Cls_Settings.PathDocumentContainer + "\\" + i;
                ClassLibDockPack.DocPackDocExtractToFile(iDocPack, i, tmp);
                int iDoc = ClassLibDockPack.DocLoadFromFile(tmp);
                string n = "", v = "", type = "", sub = "", fmt = "";
                int ver = 0, fver = 0, store = 0;
                DateTime dt = DateTime.Now;
                // The file name comes from body property 0, or from document property 0 when that
                // is empty, as SavePacket writes them. GetFileName keeps the file in
                // PathDocumentContainer, and without any name the document ID plus .xml is used.
                ClassLibDockPack.DocBodyPropertyGet(iDoc, 0, ref n, ref v);
                if (v == "") ClassLibDockPack.DocPropertyGet(iDoc, 0, ref n, ref v);
                v = Path.GetFileName(v);
                string file = Cls_Settings.PathDocumentContainer + "\\" + (v == "" ? ClassLibDockPack.DocGetID(iDoc) + ".xml" : v);
                ClassLibDockPack.DocMainPropertiesGet(iDoc, ref type, ref sub, ref ver, ref fver, ref dt, ref fmt, ref store);
                ClassLibDockPack.DocDataExtractToFile(iDoc, file);
                ClassLibDockPack.DocFree(iDoc);
                File.Delete(tmp);
                // A type not found in FormDocs gets a new KLK with that code and the name «Тип
                // документа не определен.», so the row can still be opened.
                KLK kind = cltData.FormDocs.Find(k => k.Code == type) ?? new KLK { Code = type, fName = "Тип документа не определен." };
                AddRow(new Doc { Path = file, Kind = kind, Info = Certificate.Control(file, type) });
            }
            ClassLibDockPack.DocPackFree(iDocPack);
        }
    }
}
