/*
 * Shows the document types from cltData.FormDocs that are allowed for one recipient code and lets
 * the user pick one by double-click. The constructor stores the code, and the Shown handler fills
 * the grid with a filtered subset, each row carrying its FormDocs entry in Tag. A double-click
 * copies that entry to the form's own Tag and closes the dialog, so the choice can be read from
 * Tag afterwards.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.ComponentModel;

using ElPacketAnswer;
namespace ElPacket
{
    class Frm_Select : Form
    {
        private GroupBox groupBox1;
        private DataGridView GridView;
        private DataGridViewTextBoxColumn cName;

        /// <summary>
        /// Recipient code compared against fixed codes in Frm_Select_Shown. A value that matches
        /// none of them shows every document type.
        /// </summary>
        private string _GUID = "";

        private IContainer components = null;

        public Frm_Select(string Item)
        {
            InitializeComponent();

            this._GUID = Item;
        }

        /// <summary>
        /// The empty branches mean skip. For the first recipient code the listed document codes are
        /// hidden; for the other four codes only the listed document codes are kept. ri counts only
        /// the rows actually added, so it indexes the row just appended even when earlier entries
        /// were skipped; for example, if entries 0 and 1 are skipped, entry 2 becomes row 0.
        /// </summary>
        private void Frm_Select_Shown(object sender, EventArgs e)
        {
            int i = 0; int ri = 0;
            while (i <= cltData.FormDocs.Count - 1)
            {
                if (_GUID == "8C26C251D4D04670A3D1E30651BFAA2D" &&
                    (cltData.FormDocs[i].Code == "1D4D2E4E4EC74815A64F32BCC8E25627" ||
                    cltData.FormDocs[i].Code == "ED93C0FDFB6B45D9BBBDBDFFAFCEFCB8" ||
                    cltData.FormDocs[i].Code == "A9BFD5407A7F443F86B1715B07138AB4" ||
                    cltData.FormDocs[i].Code == "58FA75A819A94952A34D78C621A3F2A8" ||
                    cltData.FormDocs[i].Code == "775CDAC76A934FE7BFBC1BFA6AE0B80F"))
                { }
                else if (_GUID == "6C943B3189164E54AF2CEA6C3F55E2D2" && cltData.FormDocs[i].Code != "ED93C0FDFB6B45D9BBBDBDFFAFCEFCB8") { }
                else if (_GUID == "DCD869B675AC41239E2B41BFF74B2A30" && cltData.FormDocs[i].Code != "1D4D2E4E4EC74815A64F32BCC8E25627" && cltData.FormDocs[i].Code != "8B6348E1A3D54629A48862AE19B8E6B2") { }
                else if (this._GUID == "308B548E003D4663B1705A7D4D32D75B" && cltData.FormDocs[i].Code != "A9BFD5407A7F443F86B1715B07138AB4" && cltData.FormDocs[i].Code != "58FA75A819A94952A34D78C621A3F2A8" && cltData.FormDocs[i].Code != "8B6348E1A3D54629A48862AE19B8E6B2") { }
                else if (_GUID == "5A6C9AA2FCC54A7EBD3BB29F2977F72C" && cltData.FormDocs[i].Code != "775CDAC76A934FE7BFBC1BFA6AE0B80F") { }
                else
                {
                    this.GridView.Rows.Add(cltData.FormDocs[i].fName);
                    this.GridView.Rows[ri++].Tag = cltData.FormDocs[i];
                }

                i++;
            }
        }

        /// <summary>
        /// The form's Tag keeps its default null when the dialog is closed without a double-click.
        /// </summary>
        private void GridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            this.Tag = GridView.Rows[e.RowIndex].Tag;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle nameStyle = new DataGridViewCellStyle();
            this.groupBox1 = new GroupBox();
            this.GridView = new DataGridView();
            this.cName = new DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.GridView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.GridView);
            this.groupBox1.Location = new Point(0, -4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(843, 336);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // GridView
            // 
            this.GridView.AllowUserToAddRows = false;
            this.GridView.AllowUserToDeleteRows = false;
            this.GridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.GridView.BorderStyle = BorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.GridView.ColumnHeadersDefaultCellStyle = headerStyle;
            this.GridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView.Columns.AddRange(new DataGridViewColumn[] { this.cName });
            this.GridView.Dock = DockStyle.Fill;
            this.GridView.Location = new Point(3, 16);
            this.GridView.MultiSelect = false;
            this.GridView.Name = "GridView";
            this.GridView.ReadOnly = true;
            this.GridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.GridView.Size = new Size(837, 317);
            this.GridView.TabIndex = 0;
            this.GridView.CellDoubleClick += new DataGridViewCellEventHandler(this.GridView_CellDoubleClick);
            // 
            // cName
            // 
            this.cName.DataPropertyName = "cName";
            nameStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            nameStyle.WrapMode = DataGridViewTriState.True;
            this.cName.DefaultCellStyle = nameStyle;
            this.cName.HeaderText = "Наименование документа";
            this.cName.Name = "cName";
            this.cName.ReadOnly = true;
            this.cName.Width = 795;
            // 
            // Frm_Select
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(846, 334);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Select";
            this.Padding = new Padding(9);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Перечень видов документов для включения в ПЭД";
            this.Shown += new EventHandler(this.Frm_Select_Shown);
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.GridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
