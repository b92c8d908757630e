/*
 * Shows one packet in two grids: its documents on the left and its signers on the right, and lets
 * the user open a selected document. The constructor picks the folder the documents are read from.
 * Load then builds DataTables that mirror the grid columns, fills them from the packet, and sets
 * the view button. The view button, a double click and the row context menu all end in one
 * handler. That handler opens a nested packet in a new copy of this form, shows the certificate
 * list, turns one of four report types into an Excel book and prints it, or hands the file to the
 * shell.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace ElPacketAnswer
{
    public partial class Frm_Packet_View : Form
    {
        #region Объявление переменных
        /// <summary>
        /// Rows for GridViewTo. Its columns are copied from the grid in order (cID, cFName, cType,
        /// cGUID), so RefreshData's index 0 is the id, 1 the file name and 2 the form name, which
        /// shows under cType.
        /// </summary>
        private DataTable _DataTableTo = new DataTable();
        /// <summary>
        /// Rows for GridViewSignatures: index 0 is the post (cPost) and index 1 the short name
        /// (cFIO).
        /// </summary>
        private DataTable _DataTableSignatures = new DataTable();
        /// <summary>
        /// Either a top-level Packet or a nested PacketData; the view handler checks Type and
        /// ListData on it to choose the action.
        /// </summary>
        private objPacket _Packet;

        /// <summary>
        /// Folder that RefreshData lists and that the view handler joins with a row's file name
        /// when the packet's State is true.
        /// </summary>
        private string PathDoc = "";
        #endregion

        /// <summary>
        /// The folder is chosen before InitializeComponent. A Packet reads from
        /// Cls_Settings.TmpPathDoc, and any other objPacket, such as a nested PacketData, reads
        /// from subTmpPathDoc.
        /// </summary>
        public Frm_Packet_View(objPacket Pckt)
        {
            this._Packet = Pckt;

            if (Pckt is Packet)
                PathDoc = Cls_Settings.TmpPathDoc;
            else
                PathDoc = Cls_Settings.subTmpPathDoc;
            
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here. The table columns must exist before RefreshData adds rows by index,
        /// and ctrlButtons must run after filling so it sees whether a current row exists.
        /// </summary>
        private void Frm_Packet_View_Load(object sender, EventArgs e)
        {
            WorkWithDataTable();

            RefreshData();


            // Gives every document column the view menu, including cGUID, which the designer left
            // without one.
            foreach (DataGridViewTextBoxColumn c in GridViewTo.Columns)
                GridViewTo.Columns[c.Name].ContextMenuStrip = cntMnStripTo_View;

            //Название формы
            if (cltData.FormPacks.Where(tp => tp.Code == _Packet.Type).Count() > 0)
                this.Text = cltData.FormPacks.Where(tp => tp.Code == _Packet.Type).First().fName;

            //Формат пакета PacketData
            if (_Packet is PacketData) 
            {
                // For a PacketData the signatures column is collapsed to zero width and the
                // document grid takes the whole window.
                tableLayoutPanel1.ColumnStyles[1].Width = 0;
                GridViewTo.ColumnHeadersVisible = false;
            }

            ctrlButtons();
        }

        //Выделение строк в списке назначение
        private void GridViewTo_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
            // Makes the right-clicked row current, so the view handler, which reads CurrentRow,
            // acts on it. Cell 2 (cType) is used because cID and cFName are hidden, and a hidden
            // cell cannot become current.
            GridViewTo.Rows[e.RowIndex].Selected = true;
            GridViewTo.CurrentCell = GridViewTo.Rows[e.RowIndex].Cells[2];
        }
        
        //Отобразить документ которым  ТО
        private void mnItemTo_ViewDocument_Click(object sender, EventArgs e)
        {
            // Nothing is selected, for example when the grid is empty.
            if (GridViewTo.CurrentRow == null) return;

            this.Cursor = Cursors.WaitCursor;
            
            string sPath = "";
            // When State is false, the path comes from the objPacket in the row's Tag. Otherwise
            // the file name in cFName is joined to PathDoc, so "C:\d" and "a.xml" give
            // "C:\d\a.xml".
            if (!_Packet.State)
                sPath = ((objPacket)GridViewTo.CurrentRow.Tag).FilePath;
            else
                sPath = PathDoc + "\\" + GridViewTo.CurrentRow.Cells[1].Value.ToString();
 
            #region Просмотр МВДопридоставлений
                
            // XML files go to the nested-packet or certificate branch, except for the four report
            // types. Every other case goes to the else branch: any non-XML file, and any file at
            // all from the four report types.
            if (Path.GetExtension(sPath).ToUpper() == ".XML" &&
                _Packet.Type != "45E9699F42154D68B1A9758E012EDF71" && //Пакет МВДопридоставлений Excel XML
                _Packet.Type != "FE6DEF389A914EF1B6DC8C434BD5AABC" && //Пакет числ. соcтава зачисл. и выб Excel XML
                _Packet.Type != "1D4337637CD74B64BCAE5E4061E1E2C2" && //Пакет ответов по СМЭВ Excel XML
                _Packet.Type != "6407F779F4AF46E0B0453ACBBB9642B0") //Пакет по получателям снятым с уч Excel XML
            {
                // For these four packet types, the first nested PacketData of the first listed
                // type is opened; failing that, the first of the second type. If neither exists,
                // nothing is shown.
                if ((_Packet.Type == "2E4B7036F67C4657A87D1697795D3C5C" ||
                    _Packet.Type == "01871FFC878748E0B80ADE08435F6CA9" ||
                    _Packet.Type == "21ED0ED440C94A4FA13D2979609FE2DD" ||
                    _Packet.Type == "B6141CDEFCF44C6D8F75AFF26181D5A1"))
                {
                    if (_Packet.ListData.Count(p => p.Type == "C3BFBE96A972429AB20C650071CD6E70") > 0)
                    {
                        this.Cursor = Cursors.WaitCursor;

                        PacketData m = _Packet.ListData.Where(p => p.Type == "C3BFBE96A972429AB20C650071CD6E70").First();
                        // Setting State before the new form loads makes its RefreshData read the
                        // packet instead of returning early. Because m is a PacketData, that form
                        // reads from subTmpPathDoc.
                        m.State = true;

                        // The nested form is modal, so this handler waits here until it closes,
                        // then restores the cursor.
                        Frm_Packet_View f = new Frm_Packet_View(m);
                        f.Text = @"Просмотр пакета электронных документов";
                        f.ShowDialog();

                        this.Cursor = Cursors.Default;
                        return;
                    }

                    if (_Packet.ListData.Count(p => p.Type == "A03B143ADB3647A6BCD9C6DE79150762") > 0)
                    {
                        this.Cursor = Cursors.WaitCursor;

                        PacketData m = _Packet.ListData.Where(p => p.Type == "A03B143ADB3647A6BCD9C6DE79150762").First();
                        m.State = true;

                        Frm_Packet_View f = new Frm_Packet_View(m);
                        f.Text = @"Просмотр пакета электронных документов";
                        f.ShowDialog();

                        this.Cursor = Cursors.Default;
                        return;
                    }
                }
                else
                {
                    // Any other XML document opens the certificate list for its signatures.
                    ViewCertificate(sPath);
                }
            }
            else
            {
                //else Excel

                if(_Packet.Type == "45E9699F42154D68B1A9758E012EDF71" || //Пакет МВДопридоставлений Excel XML
                   _Packet.Type == "FE6DEF389A914EF1B6DC8C434BD5AABC" || //Пакет числ. соcтава зачисл. и выб Excel XML
                   _Packet.Type == "1D4337637CD74B64BCAE5E4061E1E2C2" || //Пакет ответов по СМЭВ Excel XML
                   _Packet.Type == "6407F779F4AF46E0B0453ACBBB9642B0")   //Пакет по получателям снятым с уч Excel XML
                {
                    // The wait window runs on its own thread while parsing and printing run on
                    // this one. Every exit below aborts the thread.
                    Thread wThread = new Thread(new ThreadStart(Frm_Muvik.ShowWait));
                    wThread.Start();
 
                    #region Форма1(Пакет МВДопридоставлений)
                    if (_Packet.Type == "45E9699F42154D68B1A9758E012EDF71")
                    {
                        Cls_Excel.Collection_Pril1 cBook = new Cls_Excel.Collection_Pril1();

                        // RazborXML and Print return an empty string on success and an error
                        // message otherwise. The same pattern repeats in each of the four report
                        // blocks, each with its own Collection class.
                        string xRes = cBook.RazborXML(sPath);
                        if (xRes != "")
                        {
                            // The wait thread is stopped before the error dialog appears. The
                            // cursor is reset here because the return skips the reset at the end.
                            wThread.Abort();
                            this.Cursor = Cursors.Default;

                            MessageBox.Show(xRes + ".", "Внимание! Произошла ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        string X = cBook.Print();
                        if (X != "")
                        {
                            wThread.Abort();

                            this.Cursor = Cursors.Default;
                            MessageBox.Show(X + ".", "Внимание! Произошла ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            return;
                        }
                    }
                    #endregion
                    
                    #region Форма2(Пакет числ состава зачислен и выбывших)
                    // Only one of these four blocks runs, since each tests a different Type value.
                    if (_Packet.Type == "FE6DEF389A914EF1B6DC8C434BD5AABC")
                    {
                        Cls_Excel.Collection_Pril2 cBook = new Cls_Excel.Collection_Pril2();

                        string xRes = cBook.RazborXML(sPath);
                        if (xRes != "")
                        {
                            wThread.Abort();
                            this.Cursor = Cursors.Default;

                            MessageBox.Show(xRes + ".", "Внимание! Произошла ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        string X = cBook.Print();
                        if (X != "")
                        {
                            wThread.Abort();

                            this.Cursor = Cursors.Default;
                            MessageBox.Show(X + ".", "Внимание! Произошла ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            return;
                        }
 
                    }
                    #endregion
                    
                    #region Пакет ответов по СМЭВ
                    if (_Packet.Type == "1D4337637CD74B64BCAE5E4061E1E2C2")
                    {
                        Cls_Excel.Collection_Pril4 cBook = new Cls_Excel.Collection_Pril4();

                        string xRes = cBook.RazborXML(sPath);
                        if (xRes != "")
                        {
                            wThread.Abort();
                            this.Cursor = Cursors.Default;

                            MessageBox.Show(xRes + ".", "Внимание! Произошла ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        string X = cBook.Print();
                        if (X != "")
                        {
                            wThread.Abort();

                            this.Cursor = Cursors.Default;
                            MessageBox.Show(X + ".", "Внимание! Произошла ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            return;
                        }

                    }
                    #endregion
                    
                    #region Форма3(Пакет по получателям снятым с учета)
                    if (_Packet.Type == "6407F779F4AF46E0B0453ACBBB9642B0")
                    {
                        Cls_Excel.Collection_Pril6 cBook = new Cls_Excel.Collection_Pril6();

                        string xRes = cBook.RazborXML(sPath);
                        if (xRes != "")
                        {
                            wThread.Abort();
                            this.Cursor = Cursors.Default;

                            MessageBox.Show(xRes + ".", "Внимание! Произошла ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        string X = cBook.Print();
                        if (X != "")
                        {
                            wThread.Abort();

                            this.Cursor = Cursors.Default;
                            MessageBox.Show(X + ".", "Внимание! Произошла ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            return;
                        }

                    }
	                #endregion

                    // Normal completion of parse and print. The four codes here are the same ones
                    // excluded at the start of the branch, so other packet types never start the
                    // thread.
                    wThread.Abort();
                }
                else
                {
                    //Открыть документ в связанном приложении
                    System.Diagnostics.Process.Start(sPath);
                }
            }
            #endregion 

            // Reached on every path except the early returns, which reset the cursor themselves.
            this.Cursor = Cursors.Default;
        }

        //Просмотр документа
        private void btn_View_Click(object sender, EventArgs e)
        {
            // The button reuses the menu handler, so both act on GridViewTo.CurrentRow.
            mnItemTo_ViewDocument_Click(sender, new EventArgs());
        }

        //Просмотр документов с сертификатом в подписи
        private void ViewCertificate(string Path)
        {
            // The certificate form gets both the file path and the whole packet.
            Frm_Certificate_Xml_List f = new Frm_Certificate_Xml_List(Path,_Packet);
            f.ShowDialog();
        }

        //Таблица данных и Сетка
        private void WorkWithDataTable()
        {
            // Column names are taken from the grid columns. Each grid column's DataPropertyName
            // equals its Name, so binding links them by name, and the order sets the indexes
            // RefreshData writes.
            foreach (DataGridViewTextBoxColumn c in GridViewTo.Columns)
                _DataTableTo.Columns.Add(c.Name.ToString());

            GridViewTo.DataSource = _DataTableTo;

            foreach (DataGridViewTextBoxColumn c in GridViewSignatures.Columns)
                _DataTableSignatures.Columns.Add(c.Name.ToString());

            GridViewSignatures.DataSource = _DataTableSignatures;
        }

        //Контроль кнопок
        private void ctrlButtons()
        {
            // In this form this is called only from Load, so the button keeps the state it had
            // after the first fill.
            btn_View.Enabled = GridViewTo.CurrentRow != null;
        }

        //Обновить данные
        private void RefreshData()
        {
            // An unread packet leaves both grids empty. Read must run before ListData and
            // Signatures are used.
            if (!_Packet.State) return;

            _Packet.Read();

            this.Cursor = Cursors.WaitCursor;

            _DataTableTo.Rows.Clear();

            // If the folder is missing, both tables stay empty: documents were just cleared, and
            // signatures are never filled.
            if (!Directory.Exists(PathDoc))
            {
                this.Cursor = Cursors.Default;
                return;
            }

            prgBarTo.Value = 0;
            prgBarTo.Visible = true;
            prgBarTo.Maximum = _Packet.ListData.Count;
            
            foreach (PacketData p in _Packet.ListData)
            {
                prgBarTo.Value += 1;

                // Lets the progress bar repaint during the loop.
                Application.DoEvents();

                DataRow dR = _DataTableTo.NewRow();
                dR[0] = p.id;                         //ID
                dR[1] = p.FileName;                   //FileName
                dR[2] = p.FormName;                   //FormName
                
                _DataTableTo.Rows.Add(dR);
            }

            prgBarTo.Visible = false;
            // Rows are sorted by file name (column 1), even though that column is hidden.
            GridViewTo.Sort(GridViewTo.Columns[1],ListSortDirection.Ascending);

            //Список подписей
            _DataTableSignatures.Rows.Clear();

            string s = "";
            // Each signature is a string array. Index 0 is the surname, the first letters of 1 and
            // 2 become initials, and 5 is the post. For example,
            // {"Surname","Name","Patronymic",…,"Post"} gives "Surname N.P.". An empty index 1 or 2
            // is skipped.
            foreach (string[] ss in _Packet.Signatures)
            {
                s = ss[0] + " ";
                if (!String.IsNullOrEmpty(ss[1]))
                {
                    s = s + ss[1].Trim().Substring(0, 1) + ".";
                }
                if (!String.IsNullOrEmpty(ss[2]))
                {
                    s = s + ss[2].Trim().Substring(0, 1) + ".";
                }
                            
                Application.DoEvents();

                DataRow dR = _DataTableSignatures.NewRow();
                dR[0] = ss[5];       //--cPost
                dR[1] = s;           //--cFIO

                _DataTableSignatures.Rows.Add(dR);
            }
            
            
            this.Cursor = Cursors.Default;
        }
        
        //Двойной клик по символу
        private void GridViewTo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click does nothing unless the view button is enabled.
            if (btn_View.Enabled) btn_View_Click(sender, new EventArgs());
        }
    }
}
