/*
 * Shows the certificates of one XML document of an answer packet in a grid and prints the one the
 * user double-clicks, with the packet's state and decision. The element name picks the Certificate
 * read and print pair: SPR (appendix 5), UVDM (appendix 9), STATEMENT (appendix 14). Each grid row
 * keeps its XElement in Tag.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace ElPacketAnswer
{
    /// <summary>
    /// The file is read when the form is first shown, not in the constructor, so a file that fails
    /// to load still opens this window with an empty grid, after the message.
    /// </summary>
    public class Frm_Certificate_Xml_List : Form
    {
        /// <summary>
        /// Path of the XML document that LoadXml reads in the Shown handler.
        /// </summary>
        private string _Path;
        /// <summary>
        /// Handed unchanged to whichever Print method a double-click selects.
        /// </summary>
        private objPacket _Packet;
        private DataGridView GridView;
        private Label lbl_Executor;
        private Label lbl_Phone;

        public Frm_Certificate_Xml_List(string FilePath, objPacket Packet)
        {
            InitializeComponent();
            _Path = FilePath;
            _Packet = Packet;
        }

        private void InitializeComponent()
        {
            GroupBox groupBox2 = new GroupBox();
            GroupBox groupBox1 = new GroupBox();
            GroupBox grp_Box = new GroupBox();
            GridView = new DataGridView();
            lbl_Executor = new Label();
            lbl_Phone = new Label();

            groupBox2.Controls.Add(GridView);
            groupBox2.Location = new Point(2, 3);
            groupBox2.Size = new Size(336, 361);
            groupBox2.Text = "Список справок входящих в Xml документ";

            GridView.AllowUserToAddRows = false;
            GridView.AllowUserToDeleteRows = false;
            GridView.BackgroundColor = SystemColors.GradientInactiveCaption;
            GridView.Dock = DockStyle.Fill;
            GridView.MultiSelect = false;
            GridView.Name = "GridView";
            GridView.ReadOnly = true;
            GridView.RowHeadersWidth = 25;
            GridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridView.Columns.Add("сSerialNumber", "Номер п/п");
            GridView.Columns.Add("cNumber", "Номер справки");
            GridView.Columns[1].Width = 150;
            GridView.CellDoubleClick += new DataGridViewCellEventHandler(GridView_CellDoubleClick);

            lbl_Executor.Dock = DockStyle.Fill;
            lbl_Executor.TextAlign = ContentAlignment.MiddleLeft;
            groupBox1.Controls.Add(lbl_Executor);
            groupBox1.Location = new Point(2, 370);
            groupBox1.Size = new Size(183, 37);
            groupBox1.Text = "Исполнитель";

            lbl_Phone.Dock = DockStyle.Fill;
            lbl_Phone.TextAlign = ContentAlignment.MiddleLeft;
            grp_Box.Controls.Add(lbl_Phone);
            grp_Box.Location = new Point(191, 370);
            grp_Box.Size = new Size(147, 37);
            grp_Box.Text = "Телефон";

            ClientSize = new Size(342, 416);
            Controls.Add(grp_Box);
            Controls.Add(groupBox1);
            Controls.Add(groupBox2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Список справок";
            Shown += new EventHandler(Frm_Certificate_List_Shown);
        }

        /// <summary>
        /// DTDs are parsed, but with no resolver no external DTD or entity is fetched. The line
        /// breaks between elements are dropped: Certificate reads every child node as an element.
        /// </summary>
        private static XDocument LoadXml(string path)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            settings.IgnoreWhitespace = true;
            // XDocument.Load reads the whole document into memory before the using blocks close
            // the reader and the file.
            using (FileStream stream = File.OpenRead(path))
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                return XDocument.Load(reader);
            }
        }

        /// <summary>
        /// Elements are matched by LocalName, so namespaces are ignored. STATEMENT has no number.
        /// A missing EXECUTOR, FIO or PHONE shows the message; rows already added stay.
        /// </summary>
        private void Frm_Certificate_List_Shown(object sender, EventArgs e)
        {
            try
            {
                XDocument lDoc = LoadXml(_Path);
                // Counts only the matched certificate elements, so the third one gets the row
                // number "3.".
                int i = 0;
                foreach (XElement q in lDoc.Root.Elements().Where(t => t.Name.LocalName == "SPR" || t.Name.LocalName == "UVDM" || t.Name.LocalName == "STATEMENT"))
                {
                    i++;
                    // Takes the first NUM_SPR or NUM_UVDM child; if there is neither, the number
                    // cell is left empty.
                    XElement nm = q.Elements().FirstOrDefault(t => t.Name.LocalName == "NUM_SPR" || t.Name.LocalName == "NUM_UVDM");
                    // Rows.Add returns the new row's index, which is used to attach the element
                    // that the double-click handler reads back.
                    GridView.Rows[GridView.Rows.Add(i + ".", nm == null ? "" : nm.Value)].Tag = q;
                }

                // First() throws when no match exists, and the catch below handles it.
                XElement po = lDoc.Root.Elements().Where(t => t.Name.LocalName == "EXECUTOR").First();
                lbl_Executor.Text = po.Elements().Where(t => t.Name.LocalName == "FIO").First().Value;
                lbl_Phone.Text = po.Elements().Where(t => t.Name.LocalName == "PHONE").First().Value;
            }
            catch
            {
                // Also reached when the file cannot be opened or is not well-formed XML.
                MessageBox.Show("Данный Xml файл поврежден или не является файлом содержащим Справки.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void GridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // CurrentRow is null when the grid has no rows, for example after a load that failed.
            if (GridView.CurrentRow == null) return;
            this.Cursor = Cursors.WaitCursor;
            XElement el = (XElement)GridView.CurrentRow.Tag;
            // The cases use the same three names as the filter in the Shown handler, so every row
            // matches one of them.
            switch (el.Name.LocalName)
            {
                case "SPR":
                    // Print runs only when Read returns true; on false nothing is printed and the
                    // cursor is still reset.
                    if (Certificate.Read(el)) Certificate.Print(_Packet);
                    break;
                case "UVDM":
                    if (Certificate.ReadUVDM(el)) Certificate.PrintUVDM(_Packet);
                    break;
                case "STATEMENT":
                    if (Certificate.ReadPril14(el)) Certificate.PrintPril14(_Packet);
                    break;
            }
            this.Cursor = Cursors.Default;
        }
    }
}
