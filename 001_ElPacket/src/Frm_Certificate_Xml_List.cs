/*
 * Shows the certificate entries of one XML file in a grid and prints the entry the user
 * double-clicks. The code type given to the constructor picks which element name is listed and
 * which Certificate read and print pair is used. Each grid row keeps its XElement in Tag, so the
 * double-click handler hands it straight to Certificate.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.IO;

namespace ElPacket
{
    public partial class Frm_Certificate_Xml_List : Form
    {
        /// <summary>
        /// Set only by the two-argument constructor; with the parameterless one both stay null, no
        /// branch matches and the grid stays empty.
        /// </summary>
        private string _Path, _CodeType;
        
        public Frm_Certificate_Xml_List()
        {
            InitializeComponent();
        }

        public Frm_Certificate_Xml_List(string FilePath, string CodeType)
        {
            InitializeComponent();
            _Path = FilePath;
            _CodeType = CodeType;
        }

        /// <summary>
        /// DTDs are parsed, but with no resolver no external DTD or entity is fetched; the file
        /// stream is closed once the document is loaded. Whitespace between elements is skipped,
        /// as XDocument.Load(path) does, because the lists cast child nodes to XElement.
        /// </summary>
        private static XDocument LoadXml(string path)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            using (FileStream stream = File.OpenRead(path))
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                return XDocument.Load(reader);
            }
        }

        /// <summary>
        /// Elements are matched by LocalName, so namespaces are ignored. A missing NUM_SPR,
        /// EXECUTOR, FIO or PHONE makes First() throw, and a non-element child makes the cast
        /// throw; either way the catch shows a message and rows already added stay.
        /// </summary>
        private void Frm_Certificate_List_Shown(object sender, EventArgs e)
        {
            try
            {
                if(_CodeType == "7F575D0678F240C4B82FB8FA2009314D")
                {
                    XDocument lDoc = LoadXml(_Path);
                    var qu = from t in lDoc.Root.Elements() where t.Name.LocalName == "SPR" select t;
                    int i = 0;
                    string _nm = "";
                    foreach (XElement q in qu)
                    {
                        // Keeps the form responsive while a long list is filled.
                        Application.DoEvents();
                        i++;
                        _nm = (from t in q.Nodes().Cast<XElement>() where t.Name.LocalName == "NUM_SPR" select t).First().Value.ToString();
                        GridView.Rows.Add(i + ".", _nm);
                        // The grid starts empty and allows no user-added rows, so row i - 1 is the
                        // one just added.
                        GridView.Rows[i - 1].Tag = q;
                    }

                    XElement po = (from t in lDoc.Root.Elements() where t.Name.LocalName == "EXECUTOR" select t).First();
                    lbl_Executor.Text = (from t in po.Nodes().Cast<XElement>() where t.Name.LocalName == "FIO" select t).First().Value;
                    lbl_Phone.Text = (from t in po.Nodes().Cast<XElement>() where t.Name.LocalName == "PHONE" select t).First().Value;
                }
                else if (_CodeType == "A9BFD5407A7F443F86B1715B07138AB4")
                {
                    XDocument lDoc = LoadXml(_Path);
                    var qu = from t in lDoc.Root.Elements() where t.Name.LocalName == "STATEMENT" select t;
                    int i = 0;
                    string _nm = "";
                    foreach (XElement q in qu)
                    {
                        Application.DoEvents();
                        i++;
                        // _nm is never set in this branch, so the number column stays blank and
                        // rows show only their position.
                        GridView.Rows.Add(i + ".", _nm);
                        GridView.Rows[i - 1].Tag = q;
                    }
                    XElement po = (from t in lDoc.Root.Elements() where t.Name.LocalName == "EXECUTOR" select t).First();
                    lbl_Executor.Text = (from t in po.Nodes().Cast<XElement>() where t.Name.LocalName == "FIO" select t).First().Value;
                    lbl_Phone.Text = (from t in po.Nodes().Cast<XElement>() where t.Name.LocalName == "PHONE" select t).First().Value;
                }
            }
            catch
            {
                MessageBox.Show("Данный Xml файл поврежден или не является файлом содержащим Справки.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void GridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The element stored in Tag when the list was filled is passed on; the code type
            // decides how it is read and printed.
            if (GridView.CurrentRow == null) return;
            this.Cursor = Cursors.WaitCursor;
            if(_CodeType == "7F575D0678F240C4B82FB8FA2009314D")
            {
                if (Certificate.Read((XElement)GridView.CurrentRow.Tag)) Certificate.Print();
            }
            else if(_CodeType == "A9BFD5407A7F443F86B1715B07138AB4") // Для приложения 14
            {
                if (Certificate.ReadPril14((XElement)GridView.CurrentRow.Tag)) Certificate.PrintPril14();
            }
            this.Cursor = Cursors.Default;
        }
    }
}
