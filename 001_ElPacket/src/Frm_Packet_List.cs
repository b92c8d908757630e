/*
 * Main window that lists the electronic document packet files in a folder and runs the actions a
 * user picks for the selected grid row. refreshData loads cltData.Packets from the folder shown in
 * link_folder and writes one grid row per packet. ctrlButtons then enables buttons from the
 * settings and the grid's current row, so handlers that change files or settings call the two in
 * that order. Handlers read the file path, file name and GUID back from the grid's hidden columns
 * and pass them to ClassLibDockPack, whose integer handles must be freed after use. The transfer
 * mode in Cls_Settings decides whether a packet is sent electronically or exported to a file for
 * courier delivery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using WFA_TestLibDocPack;
using System.Diagnostics;

using ElPacketAnswer;
namespace ElPacket
{
    public partial class Frm_Packet_List : Form
    {
        public Frm_Packet_List()
        {
            InitializeComponent();
        }

        private void Frm_Packet_List_Shown(object sender, EventArgs e)
        {
            // The folder comes from settings first, because refreshData lists whatever folder
            // link_folder shows.
            link_folder.Text = Cls_Settings.PathPacket;
            refreshData();
            ctrlButtons();
            // These are the same conditions under which ctrlButtons disables the buttons. Archive,
            // document and packet paths must be set, a transfer mode must be chosen and DocGUID
            // must be exactly 32 characters long.
            if (string.IsNullOrEmpty(Cls_Settings.PathArchive) || string.IsNullOrEmpty(Cls_Settings.PathDocument) || string.IsNullOrEmpty(Cls_Settings.PathPacket) ||
                !Cls_Settings.DocTransfer.HasValue || Cls_Settings.DocGUID.Length != 32)
            {
                MessageBox.Show("Для работы программы необходимо выполнить предварительные настройки.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                if (Cls_Settings.DocTransfer.Value != transfer.Courier)
                    if (string.IsNullOrEmpty(Cls_Settings.DocGUID))
                        MessageBox.Show("Для работы программы необходимо выполнить предварительные настройки.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btn_Refresh_Click(object sender, EventArgs e)
        {
            refreshData();
            ctrlButtons();
        }
        
        /// <summary>
        /// ExistDirectory is checked before a new, empty Packet is handed to the modal view form.
        /// The list is reloaded after the form closes so that a packet file saved by the form shows
        /// up.
        /// </summary>
        private void btn_Add_Click(object sender, EventArgs e)
        {
            if (!Cls_Settings.ExistDirectory()) return;
            this.Cursor = Cursors.WaitCursor;
            Frm_Packet_View frm_PV = new Frm_Packet_View(new Packet())
            {
                Text = "Создание"
            };
            frm_PV.ShowDialog();
            this.Cursor = Cursors.Default;
            refreshData();
            ctrlButtons();
        }

        private void btn_View_Click(object sender, EventArgs e)
        {
            if (GridView.CurrentRow == null) return;
            this.Cursor = Cursors.WaitCursor;
            // The Packet object comes from the collection that refreshData loaded, matched by the
            // row's hidden GUID. First throws if no packet has that GUID.
            var packet = cltData.Packets.Where(p => p.Guid == GridView.CurrentRow.Cells["cGUID"].Value.ToString()).First();
            // State and the file location are set on the shared collection object before it goes
            // to the view form. The grid is not reloaded afterwards.
            packet.State = true;
            packet.FileName = GridView.CurrentRow.Cells["cFileName"].Value.ToString();
            packet.FilePath = GridView.CurrentRow.Cells["cFilePath"].Value.ToString();
            Frm_Packet_View frm_PV = new Frm_Packet_View(packet)
            {
                Text = "Просмотр"
            };
            frm_PV.ShowDialog();
            this.Cursor = Cursors.Default;
            ctrlButtons();
        }

        /// <summary>
        /// Dismantling undoes packet creation. Every file kept in the archive folder named after
        /// the packet GUID moves back into the document folder, the emptied folder is removed, and
        /// then the packet file and its grid row are deleted.
        /// </summary>
        private void btn_Rsf_Click(object sender, EventArgs e)
        {
            if (!Cls_Settings.ExistDirectory()) return;
            DialogResult drYesNo = MessageBox.Show("Вы действительно хотите расформировать данный документ?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (drYesNo != DialogResult.Yes) return;
            this.Cursor = Cursors.WaitCursor;
            string guid = GridView.CurrentRow.Cells["cGUID"].Value.ToString();
            if (Directory.Exists(Cls_Settings.PathArchive + "\\" + guid))
            {
                // The files must all be moved first, because Directory.Delete without the
                // recursive flag only removes an empty folder. File.Move throws if the document
                // folder already holds a file with the same name, and that stops the operation
                // before the folder or the packet file is removed.
                string[] fileDelete = Directory.GetFiles(Cls_Settings.PathArchive + "\\" + guid);
                foreach (string f in fileDelete)
                    File.Move(f, Cls_Settings.PathDocument + "\\" + Path.GetFileName(f));
                Directory.Delete(Cls_Settings.PathArchive + "\\" + guid);
            }
            else
            {
                // When the archive folder is missing, nothing is moved or deleted and the packet
                // stays in the list.
                MessageBox.Show("Не найден путь " + Cls_Settings.PathArchive + "\\" + guid, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Cursor = Cursors.Default;
                return;
            }
            string fleName = GridView.CurrentRow.Cells["cFilePath"].Value.ToString() + "\\" + GridView.CurrentRow.Cells["cFileName"].Value.ToString();
            // The row is removed only when the packet file existed and was deleted. Otherwise the
            // row stays, and it disappears on the next refresh only if the loader no longer finds
            // the packet.
            if (File.Exists(fleName))
            {
                File.Delete(fleName);
                GridView.Rows.Remove(GridView.CurrentRow);
                lblViewNon.Visible = (GridView.RowCount <= 0);
            }
            // After a row is removed, the grid's new current row is highlighted again so that
            // ctrlButtons and the next action act on the visible selection.
            if (GridView.CurrentRow != null) GridView.CurrentRow.Selected = true;
            this.Cursor = Cursors.Default;
            ctrlButtons();
        }

        /// <summary>
        /// Deletes only the packet file and its row. Unlike dismantling, it leaves the GUID folder
        /// in the archive untouched.
        /// </summary>
        private void btn_Delete_Click(object sender, EventArgs e)
        {
            if (!Cls_Settings.ExistDirectory()) return;
            DialogResult drYesNo = MessageBox.Show("Вы действительно хотите удалить данный документ?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (drYesNo != DialogResult.Yes) return;
            this.Cursor = Cursors.WaitCursor;
            string fleName = GridView.CurrentRow.Cells["cFilePath"].Value.ToString() + "\\" + GridView.CurrentRow.Cells["cFileName"].Value.ToString();
            if (File.Exists(fleName))
            {
                File.Delete(fleName);
                GridView.Rows.Remove(GridView.CurrentRow);
                lblViewNon.Visible = (GridView.RowCount <= 0);
            }
            if (GridView.CurrentRow != null) GridView.CurrentRow.Selected = true;
            this.Cursor = Cursors.Default;
            ctrlButtons();
        }

        private void btn_Signature_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Cells 0 and 1 are cFilePath and cFileName by position in the designer's column
            // order. Reordering the columns would change which file is signed.
            string fleName = GridView.SelectedRows[0].Cells[0].Value.ToString() + "\\" + GridView.SelectedRows[0].Cells[1].Value.ToString();
            string guid = GridView.SelectedRows[0].Cells["cGUID"].Value.ToString();
            string sBuf = "";
            string sValue = "";
            try
            {
                int iDocPack = -1;
                // Nothing happens when signing is switched off in settings.
                if (Cls_Settings.Signature)
                {
                    if (Cls_Settings.DocTransfer.Value == transfer.Courier)
                    {
                        DialogResult drYesNo = MessageBox.Show("Пакет подписанный ЭЦП и отправленный курьером не будет принят к обработке." +
                            "\nПосле подписания данный пакет необходимо отправить через СЭД или МЭДО.\nПродолжить?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (drYesNo == DialogResult.No)
                        {
                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }
                    // A handle of zero or more means the packet loaded. Each early exit after this
                    // point frees the handle before returning.
                    if ((iDocPack = ClassLibDockPack.DocPackLoadFromFile(fleName)) >= 0)
                    {
                        int iDocPropCount2 = ClassLibDockPack.DocPackPropertiesCount(iDocPack);
                        bool bFind = false;
                        // Looks for an AddressID_From property that already has a value. For
                        // example, a packet with properties Type and AddressID_From holding a GUID
                        // stops the scan at index 1 and keeps its sender address.
                        for (int i = 0; i < iDocPropCount2; i++)
                        {
                            ClassLibDockPack.DocPackPropertyGet(iDocPack, i, ref sBuf, ref sValue);
                            if (sBuf == "AddressID_From" && sValue != "")
                            {
                                bFind = true;
                                break;
                            }
                        }
                        if (!bFind)
                        {
                            if (Cls_Settings.DocGUID.Length != 32)
                            {
                                MessageBox.Show("Для подписания ПЭД необходимо указать в настройках программы \"Адрес ГРБС (GUID)\".\nДокумент не подписан.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                ClassLibDockPack.DocPackFree(iDocPack);
                                this.Cursor = Cursors.Default;
                                return;
                            }
                            // Without a sender address, the configured DocGUID is added. It is
                            // passed with the index count + 1, past the last existing property
                            // index.
                            ClassLibDockPack.DocPackPropertySet(iDocPack, iDocPropCount2 + 1, "AddressID_From", Cls_Settings.DocGUID.Trim());
                        }
                        // A negative result means signing failed. The reason is taken from the
                        // library's last-error text.
                        if (ClassLibDockPack.DocPackSign(iDocPack, 1) < 0)
                        {
                            string sError = ClassLibDockPack.LibraryGetLastError();
                            MessageBox.Show("Документ не подписан.\n" + sError, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            ClassLibDockPack.DocPackFree(iDocPack);
                            this.Cursor = Cursors.Default;
                            return;
                        }
                        // The signed packet overwrites the original file in place. The list is
                        // then reloaded so the cCheckSign column shows the new signature.
                        ClassLibDockPack.DocPackSaveToFile(iDocPack, fleName);
                        ClassLibDockPack.DocPackFree(iDocPack);
                        btn_Refresh_Click(sender, new EventArgs());
                        MessageBox.Show("Документ подписан.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        string sError = ClassLibDockPack.LibraryGetLastError();
                        MessageBox.Show("Невозможно открыть документ.\n" + sError, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    
                }
            }
            catch (Exception er)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Во время выполнения работы произошла ошибка.\n" + er.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// In electronic modes an unload folder must be configured before anything is read from the
        /// grid.
        /// </summary>
        private void btn_Send_Click(object sender, EventArgs e)
        {
            if (Cls_Settings.DocTransfer.Value != transfer.Courier)
            {
                if (string.IsNullOrEmpty(Cls_Settings.PathUnload))
                {
                    MessageBox.Show("Необходимо указать каталог выгрузки конверта документов.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            this.Cursor = Cursors.WaitCursor;
            string fleName = GridView.SelectedRows[0].Cells[0].Value.ToString() + "\\" + GridView.SelectedRows[0].Cells[1].Value.ToString();
            string guid = GridView.SelectedRows[0].Cells["cGUID"].Value.ToString();
            // cCheckSign was filled with the packet's CheckSign by refreshData (a bool: Mono's
            // check box cell shows only bool values), so "1" here means the packet was loaded as
            // signed.
            string hcekSign = (bool)GridView.SelectedRows[0].Cells["cCheckSign"].Value ? "1" : "0";
            try
            {
                int iDocCon = -1;
                // Only one of this branch and the electronic branch below runs, because both test
                // the same transfer mode in opposite ways.
                if (Cls_Settings.DocTransfer.Value == transfer.Courier)
                {
                    // A signed packet exported for courier is wrapped in an envelope, after a
                    // warning. An unsigned packet is copied out as the raw packet file.
                    if (hcekSign == "1")
                    {
                        DialogResult drYesNo = MessageBox.Show("Пакет подписанный ЭЦП и отправленный курьером не будет принят к обработке." +
                            "\nДанный пакет необходимо отправить через СЭД или МЭДО.\nПродолжить?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (drYesNo == DialogResult.No)
                        {
                            this.Cursor = Cursors.Default;
                            return;
                        }
                        if (Cls_Settings.DocGUID.Length != 32)
                        {
                            MessageBox.Show("Для выгрузки конверта документов необходимо указать в настройках программы \"Адрес ГРБС (GUID)\"", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.Cursor = Cursors.Default;
                            return;
                        }
                        SaveFileDialog fleSaveDialog = new SaveFileDialog();
                        fleSaveDialog.FileName = GridView.SelectedRows[0].Cells[1].Value.ToString();
                        DialogResult drOk = fleSaveDialog.ShowDialog();
                        if (drOk == DialogResult.OK)
                        {
                            // The envelope is built in the container folder under its own ID plus
                            // .xml. It then moves to the file the user chose, leaving the
                            // container folder empty.
                            if ((iDocCon = ClassLibDockPack.DocConvertCreate("B7AD77125B304473A467B17535981FB6", "1")) >= 0)
                            {
                                // Every file already in the container folder is deleted first, so
                                // the folder holds only the envelope built here.
                                string[] files_tmp = Directory.GetFiles(Cls_Settings.PathDocumentContainer + "\\");
                                foreach (string f in files_tmp) File.Delete(f);
                                string convert_id = ClassLibDockPack.DocConvertGetID(iDocCon);
                                var packet = cltData.Packets.Where(p => p.Guid == GridView.CurrentRow.Cells["cGUID"].Value.ToString()).First();
                                // The envelope carries a fixed recipient address and uses its own
                                // ID as the outgoing number. It takes the department from the
                                // packet record matched by GUID, and the packet file is embedded
                                // at index -1.
                                ClassLibDockPack.DocConvertPropertySet(iDocCon, -1, "AddressID_To", "ABA5726D116C4FA496C18584B9D657CC");
                                ClassLibDockPack.DocConvertPropertySet(iDocCon, -1, "Исходящий номер", convert_id);
                                ClassLibDockPack.DocConvertPropertySet(iDocCon, -1, "Департамент", packet.Department);
                                ClassLibDockPack.DocConvertDocPackSetFromFile(iDocCon, -1, fleName);
                                ClassLibDockPack.DocConvertSaveToFile(iDocCon, Cls_Settings.PathDocumentContainer + "\\" + convert_id + ".xml");
                                ClassLibDockPack.DocConvertFree(iDocCon);
                                File.Delete(fleSaveDialog.FileName);
                                File.Move(Cls_Settings.PathDocumentContainer + "\\" + convert_id + ".xml", fleSaveDialog.FileName);
                                MessageBox.Show("Конверт документов выгружен.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    else
                    {
                        SaveFileDialog fleSaveDialog = new SaveFileDialog();
                        fleSaveDialog.FileName = GridView.SelectedRows[0].Cells[1].Value.ToString();
                        DialogResult drOk = fleSaveDialog.ShowDialog();
                        // The dialog has already asked before overwriting an existing file.
                        if (drOk == DialogResult.OK) File.Copy(fleName, fleSaveDialog.FileName, true);
                    }
                }
                if (Cls_Settings.DocTransfer.Value != transfer.Courier)
                {
                    // Electronic exchange needs at least one signature. CheckSignPacket also
                    // returns false for a file the library cannot open, so such a packet is
                    // blocked here too.
                    if (!CheckSignPacket(fleName))
                    {
                        MessageBox.Show("Для отправки документов через системы \"СЭД\" и \"МЭДО\" необходимо подписать документ цифровой подписью.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    // The envelope is built as in the courier branch, but the temporary file is
                    // sent under DocGUID and then deleted whether or not sending succeeded.
                    if ((iDocCon = ClassLibDockPack.DocConvertCreate("B7AD77125B304473A467B17535981FB6", "1")) >= 0)
                    {
                        string[] files_tmp = Directory.GetFiles(Cls_Settings.PathDocumentContainer + "\\");
                        foreach (string f in files_tmp) File.Delete(f);
                        string convert_id = ClassLibDockPack.DocConvertGetID(iDocCon);
                        var packet = cltData.Packets.Where(p => p.Guid == GridView.CurrentRow.Cells["cGUID"].Value.ToString()).First();
                        ClassLibDockPack.DocConvertPropertySet(iDocCon, -1, "AddressID_To", "ABA5726D116C4FA496C18584B9D657CC");
                        ClassLibDockPack.DocConvertPropertySet(iDocCon, -1, "Исходящий номер", convert_id);
                        ClassLibDockPack.DocConvertPropertySet(iDocCon, -1, "Департамент", packet.Department);
                        ClassLibDockPack.DocConvertDocPackSetFromFile(iDocCon, -1, fleName);
                        ClassLibDockPack.DocConvertSaveToFile(iDocCon, Cls_Settings.PathDocumentContainer + "\\" + convert_id + ".xml");
                        ClassLibDockPack.DocConvertFree(iDocCon);
                        if (ClassLibDockPack.FileSend(Cls_Settings.DocGUID, Cls_Settings.PathDocumentContainer + "\\" + convert_id + ".xml", ""))
                            MessageBox.Show("Документ отправлен.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                        {
                            string sError = ClassLibDockPack.LibraryGetLastError();
                            MessageBox.Show("Документ не отправлен.\n" + sError, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        File.Delete(Cls_Settings.PathDocumentContainer + "\\" + convert_id + ".xml");
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("Во время выполнения работы произошла ошибка.\n" + er.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Starts the reply-processing executable from the application folder. The database
        /// connection string is passed in quotes as its single argument. The path is joined by
        /// Path.Combine: under Mono a backslash in it hides the folder from the started program,
        /// which then does not find its libraries.
        /// </summary>
        private void btn_Answer_Click(object sender, EventArgs e)
        {
            Process.Start(Path.Combine(Application.StartupPath, "ElPacketAnswer.exe"), "\"" + Cls_Access.OleDbConnect.ConnectionString + "\"");
        }

        private void btn_Answer_Click_Old(object sender, EventArgs e)
        {
            OpenFileDialog fldialog = new OpenFileDialog();
            DialogResult opendialog = fldialog.ShowDialog();
            if (opendialog == DialogResult.Cancel) return;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                int iDocPack = -1;
                string dirPackDoc = Cls_Settings.PathDocumentAnswer + "\\" + DateTime.Now.ToString("dd.MM.yyyy") + "\\" + Path.GetFileNameWithoutExtension(fldialog.FileName) + "\\Пакет документов";
                string dirDoc = Cls_Settings.PathDocumentAnswer + "\\" + DateTime.Now.ToString("dd.MM.yyyy") + "\\" + Path.GetFileNameWithoutExtension(fldialog.FileName) + "\\Документы";
                string pathPkgDoc = dirPackDoc + "\\" + Path.GetFileName(fldialog.FileName);
                Directory.CreateDirectory(dirPackDoc);
                Directory.CreateDirectory(dirDoc);
                File.Copy(fldialog.FileName, pathPkgDoc, true);
                if ((iDocPack = ClassLibDockPack.DocPackLoadFromFile(pathPkgDoc)) >= 0)
                {
                    int iCount = ClassLibDockPack.DocPackDocsCount(iDocPack);
                    string sName = "";
                    string sValue = "";
                    for (int i = 0; i < iCount; i++)
                    {
                        ClassLibDockPack.DocPackDocExtractToFile(iDocPack, i, Cls_Settings.PathDocumentContainer + "\\" + i.ToString());
                        int iDoc = ClassLibDockPack.DocLoadFromFile(Cls_Settings.PathDocumentContainer + "\\" + i.ToString());
                        sName = "";
                        sValue = "";
                        ClassLibDockPack.DocPropertyGet(iDoc, 0, ref sName, ref sValue);
                        if (sValue == "")
                        {
                            sName = "";
                            sValue = "";
                            ClassLibDockPack.DocBodyPropertyGet(iDoc, 0, ref sName, ref sValue);
                            if (sValue == "") sValue = ClassLibDockPack.DocGetID(iDoc) + ".xml";
                        }
                        string outPath = dirDoc + "\\" + sValue;
                        if (!IsInsideFolder(dirDoc, outPath)) outPath = dirDoc + "\\" + ClassLibDockPack.DocGetID(iDoc) + ".xml";
                        ClassLibDockPack.DocDataExtractToFile(iDoc, outPath);
                        ClassLibDockPack.DocFree(iDoc);
                        File.Delete(Cls_Settings.PathDocumentContainer + "\\" + i.ToString());
                    }
                    ClassLibDockPack.DocPackFree(iDocPack);
                }
                else
                {
                    MessageBox.Show("Невозможно открыть документ.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.Cursor = Cursors.Default;
                    return;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("во время работы произошла ошибка.\n" + er.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Cursor = Cursors.Default;
                return;
            }
            this.Cursor = Cursors.Default;
            MessageBox.Show("Пакет документов обработан.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btn_Filter_Click(object sender, EventArgs e)
        {

        }
        
        /// <summary>
        /// Cancelling the dialog clears the folder text but leaves the current rows in place.
        /// ctrlButtons then disables Add and Refresh, because both need a non-empty folder text.
        /// </summary>
        private void btn_SelecFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fldDialog = new System.Windows.Forms.FolderBrowserDialog();
            DialogResult drSelFlodr = fldDialog.ShowDialog();
            if (drSelFlodr == DialogResult.OK)
            {
                link_folder.Text = fldDialog.SelectedPath;
                refreshData();
            }
            else
                link_folder.Text = "";
            ctrlButtons();
        }

        /// <summary>
        /// Settings may change the packet folder, transfer mode or GUID. After the modal dialog
        /// closes, the folder is reread and both the list and the button states are rebuilt.
        /// </summary>
        private void btn_Settings_Click(object sender, EventArgs e)
        {
            Frm_Settings frm_Settings = new Frm_Settings();
            frm_Settings.ShowDialog();
            link_folder.Text = Cls_Settings.PathPacket;
            refreshData();
            ctrlButtons();
        }
        
        /// <summary>
        /// While the "no data" label is visible and the left button is held over the grid, the
        /// label is repainted and pending messages are processed so it stays drawn over the grid.
        /// </summary>
        private void GridView_MouseMove(object sender, MouseEventArgs e)
        {
            if (lblViewNon.Visible)
                if (e.Button == MouseButtons.Left)
                {
                    lblViewNon.Refresh();
                    Application.DoEvents();
                }
        }

        /// <summary>
        /// Scratch values reused by every SortCompare call. They hold only the last pair compared.
        /// </summary>
        DateTime _dt1 = new DateTime();
        DateTime _dt2 = new DateTime();
        /// <summary>
        /// Sorting by the creation date column compares full date-and-time values instead of the
        /// dd.MM.yyyy text. Text order would put day numbers first, and the time breaks ties
        /// between rows of the same day. Other columns use the grid's default comparison.
        /// </summary>
        private void GridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column.Name == "cDateCreate")
            {
                // The date cell and the cTimeCreate cell of the same row are joined with a space,
                // in the formats refreshData wrote, and parsed with the current culture.
                _dt1 = DateTime.Parse(e.CellValue1.ToString() + " " + GridView["cTimeCreate", e.RowIndex1].Value.ToString());
                _dt2 = DateTime.Parse(e.CellValue2.ToString() + " " + GridView["cTimeCreate", e.RowIndex2].Value.ToString());
                e.SortResult = DateTime.Compare(_dt1, _dt2);
                e.Handled = true;
            }
        }
        
        private void link_folder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opening a directory path through Process.Start shows it in the shell's file browser.
            if (Directory.Exists(link_folder.Text))
                Process.Start(link_folder.Text);
            else
                MessageBox.Show("Директория не найдена.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Rebuilds the grid from scratch. If the folder does not exist, the grid stays empty and
        /// the "no data" label is shown.
        /// </summary>
        private void refreshData()
        {
            this.Cursor = Cursors.WaitCursor;
            GridView.Rows.Clear();
            if (!Directory.Exists(link_folder.Text))
            {
                this.Cursor = Cursors.Default;
                lblViewNon.Visible = (GridView.RowCount <= 0);
                return;
            }
            cltData.Packets.Load(link_folder.Text);
            // The progress bar maximum equals the packet count and advances once per packet.
            // DoEvents lets it repaint while the loop runs on the UI thread.
            prgBar.Value = 0;
            prgBar.Visible = true;
            prgBar.Maximum = cltData.Packets.Count;
            cls_Rel dmlRel;
            string typated = "";
            foreach (Packet p in cltData.Packets)
            {
                prgBar.Value++;
                Application.DoEvents();
                dmlRel = Cls_Fun.Relations.FindRel(p.Guid);
                try
                {
                    // The packet's type code is matched against the FormPacks catalog. If no entry
                    // matches, First throws and the row shows a fixed "cannot determine" text.
                    typated = cltData.FormPacks.Where(tp => tp.Code == p.Type).First().fName;
                }
                catch { typated = "Невозможно определить."; }
                try
                {
                    // Values must follow the designer's column order: path, name, date, time,
                    // GUID, department, server kind, type, format version and signature flag. A
                    // server value of "1" or anything other than "0" shows "Открытая", and only
                    // "0" shows "Закрытая". If building the row throws, that packet is left out of
                    // the grid without notice.
                    GridView.Rows.Add(p.FilePath, p.FileName, p.DateCreate.ToString("dd.MM.yyyy"), p.DateCreate.ToString("HH:mm:ss"), p.Guid, p.Department,
                        dmlRel.Server == "1" ? "Открытая" : dmlRel.Server == "0" ? "Закрытая" : "Открытая",
                        typated, p.FormatVersion, p.CheckSign);
                }
                catch { }
            }
            prgBar.Visible = false;
            lblViewNon.Visible = (GridView.RowCount <= 0);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Reads GridView.CurrentRow, so it must run after the grid is filled or changed. It is
        /// also what switches the send button's caption between unloading and sending for the
        /// transfer mode.
        /// </summary>
        private void ctrlButtons()
        {
            btn_Signature.Visible = Cls_Settings.Signature;
            // With incomplete settings, every packet action is disabled, but Settings stays
            // available so the user can complete them.
            if (string.IsNullOrEmpty(Cls_Settings.PathArchive) || string.IsNullOrEmpty(Cls_Settings.PathDocument) || string.IsNullOrEmpty(Cls_Settings.PathPacket) || 
                !Cls_Settings.DocTransfer.HasValue || Cls_Settings.DocGUID.Length != 32)
            {
                btn_Add.Enabled = false;
                btn_Add.Enabled = false;
                btn_View.Enabled = false;
                btn_Rsf.Enabled = false;
                btn_Delete.Enabled = false;
                btn_Send.Enabled = false;
                btn_Refresh.Enabled = false;
                btn_Signature.Enabled = false;
            }
            else
            {
                if (Cls_Settings.DocTransfer.Value != transfer.Courier && string.IsNullOrEmpty(Cls_Settings.DocGUID))
                {
                    btn_Add.Enabled = false;
                    btn_Add.Enabled = false;
                    btn_View.Enabled = false;
                    btn_Delete.Enabled = false;
                    btn_Rsf.Enabled = false;
                    btn_Send.Enabled = false;
                    btn_Refresh.Enabled = false;
                    btn_Signature.Enabled = false;
                }
                else
                {
                    btn_Add.Enabled = true;
                    // Creating and viewing also need the FormDocs and FormPacks catalogs to be
                    // non-empty, besides a folder or a selected row.
                    btn_Add.Enabled = (link_folder.Text != "" && cltData.FormDocs.Count > 0 && cltData.FormPacks.Count > 0);
                    btn_View.Enabled = (GridView.CurrentRow != null && cltData.FormDocs.Count > 0 && cltData.FormPacks.Count > 0);
                    btn_Delete.Enabled = (GridView.CurrentRow != null);
                    btn_Rsf.Enabled = (GridView.CurrentRow != null);
                    btn_Send.Enabled = (GridView.CurrentRow != null);
                    btn_Refresh.Enabled = (link_folder.Text != "");
                    // Signing is offered only in electronic modes, with signing enabled and a row
                    // selected. The courier warning inside the signing handler is therefore a
                    // second guard.
                    btn_Signature.Enabled = (GridView.CurrentRow != null && Cls_Settings.DocTransfer.Value != transfer.Courier && Cls_Settings.Signature);
                }
            }
            btn_Answer.Enabled = !string.IsNullOrEmpty(Cls_Settings.PathDocumentAnswer);
            if (Cls_Settings.DocTransfer.HasValue)
            {
                if (Cls_Settings.DocTransfer.Value == transfer.Courier) btn_Send.Text = "Выгрузить";
                else btn_Send.Text = "Отправить";
            }
        }

        private static bool IsInsideFolder(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns true only when the packet loads and has at least one signature. The handle is
        /// freed before returning; a load failure returns false without one to free.
        /// </summary>
        private bool CheckSignPacket(string fileName)
        {
            bool bFind = true;
            int iDocPack = -1;
            if ((iDocPack = ClassLibDockPack.DocPackLoadFromFile(fileName)) > -1)
            {
                if (ClassLibDockPack.DocPackSignsCount(iDocPack) == 0) bFind = false;
                ClassLibDockPack.DocPackFree(iDocPack);
                return bFind;
            }
            else
            {
                return false;
            }
        }
    }
}
