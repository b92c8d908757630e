/*
 * Windows Forms dialog for keeping a list of four-part code combinations. On load, each field's
 * lookup list is filled from a CollectionSpr list, and Dop_BK fills the list view. Selecting a row
 * copies its four codes into the fields. Every text change re-runs a length check that turns Add
 * and Update on or off. Add and Update change the list view only when Dop_BK returns true, while
 * Delete removes the selected row in every case. Enter moves focus from field to field and then to
 * Add.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using RR;
namespace CYVANO
{
    public class Frm_DopBK : Form
    {

        private System.Windows.Forms.GroupBox gB_BK;
        private System.Windows.Forms.ListView lV_BK;
        private System.Windows.Forms.Button btn_Add;
        private System.Windows.Forms.Button btn_Update;
        private System.Windows.Forms.Button btn_Delete;
        /// <summary>
        /// The four code fields, in the list's column order: cB_RdPodr, cB_CS, cB_VR, cB_KOSGU.
        /// They use the Simple style, so they are typed into rather than picked from a closed
        /// drop-down.
        /// </summary>
        private System.Windows.Forms.ComboBox cB_RdPodr;
        private System.Windows.Forms.ComboBox cB_VR;
        private System.Windows.Forms.ComboBox cB_CS;
        private System.Windows.Forms.ComboBox cB_KOSGU;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// The column order gives SubItems indices 0 to 3, which the selection and update handlers
        /// read in the same order as the fields.
        /// </summary>
        private System.Windows.Forms.ColumnHeader cH_RdPrd;
        private System.Windows.Forms.ColumnHeader cH_CS;
        private System.Windows.Forms.ColumnHeader cH_VR;
        private System.Windows.Forms.ColumnHeader cH_KOSGU;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gB_BK = new System.Windows.Forms.GroupBox();
            this.lV_BK = new System.Windows.Forms.ListView();
            this.cH_RdPrd = new System.Windows.Forms.ColumnHeader();
            this.cH_CS = new System.Windows.Forms.ColumnHeader();
            this.cH_VR = new System.Windows.Forms.ColumnHeader();
            this.cH_KOSGU = new System.Windows.Forms.ColumnHeader();
            this.btn_Add = new System.Windows.Forms.Button();
            this.btn_Update = new System.Windows.Forms.Button();
            this.btn_Delete = new System.Windows.Forms.Button();
            this.cB_RdPodr = new System.Windows.Forms.ComboBox();
            this.cB_VR = new System.Windows.Forms.ComboBox();
            this.cB_CS = new System.Windows.Forms.ComboBox();
            this.cB_KOSGU = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.gB_BK.SuspendLayout();
            this.SuspendLayout();
            // 
            // gB_BK
            // 
            this.gB_BK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gB_BK.Controls.Add(this.lV_BK);
            this.gB_BK.Location = new System.Drawing.Point(12, 2);
            this.gB_BK.Name = "gB_BK";
            this.gB_BK.Size = new System.Drawing.Size(370, 235);
            this.gB_BK.TabIndex = 1;
            this.gB_BK.TabStop = false;
            // 
            // lV_BK
            // 
            this.lV_BK.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lV_BK.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cH_RdPrd,
            this.cH_CS,
            this.cH_VR,
            this.cH_KOSGU});
            this.lV_BK.FullRowSelect = true;
            this.lV_BK.GridLines = true;
            this.lV_BK.HideSelection = false;
            this.lV_BK.Location = new System.Drawing.Point(6, 19);
            this.lV_BK.MultiSelect = false;
            this.lV_BK.Name = "lV_BK";
            this.lV_BK.Size = new System.Drawing.Size(358, 212);
            this.lV_BK.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lV_BK.TabIndex = 1;
            this.lV_BK.UseCompatibleStateImageBehavior = false;
            this.lV_BK.View = System.Windows.Forms.View.Details;
            this.lV_BK.SelectedIndexChanged += new System.EventHandler(this.lV_BK_SelectedIndexChanged);
            // 
            // cH_RdPrd
            // 
            this.cH_RdPrd.Text = "Рд/Прд";
            this.cH_RdPrd.Width = 76;
            // 
            // cH_CS
            // 
            this.cH_CS.Text = "ЦС";
            this.cH_CS.Width = 147;
            // 
            // cH_VR
            // 
            this.cH_VR.Text = "ВР";
            this.cH_VR.Width = 57;
            // 
            // cH_KOSGU
            // 
            this.cH_KOSGU.Text = "КОСГУ";
            this.cH_KOSGU.Width = 57;
            // 
            // btn_Add
            // 
            this.btn_Add.Enabled = false;
            this.btn_Add.Location = new System.Drawing.Point(12, 286);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new System.Drawing.Size(113, 23);
            this.btn_Add.TabIndex = 2;
            this.btn_Add.Text = "Добавить";
            this.btn_Add.UseVisualStyleBackColor = true;
            this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
            // 
            // btn_Update
            // 
            this.btn_Update.Enabled = false;
            this.btn_Update.Location = new System.Drawing.Point(141, 286);
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.Size = new System.Drawing.Size(113, 23);
            this.btn_Update.TabIndex = 3;
            this.btn_Update.Text = "Обновить";
            this.btn_Update.UseVisualStyleBackColor = true;
            this.btn_Update.Click += new System.EventHandler(this.btn_Update_Click);
            // 
            // btn_Delete
            // 
            this.btn_Delete.Enabled = false;
            this.btn_Delete.Location = new System.Drawing.Point(269, 286);
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.Size = new System.Drawing.Size(113, 23);
            this.btn_Delete.TabIndex = 4;
            this.btn_Delete.Text = "Удалить";
            this.btn_Delete.UseVisualStyleBackColor = true;
            this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
            // 
            // cB_RdPodr
            // 
            this.cB_RdPodr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cB_RdPodr.FormattingEnabled = true;
            this.cB_RdPodr.Location = new System.Drawing.Point(12, 259);
            this.cB_RdPodr.Name = "cB_RdPodr";
            this.cB_RdPodr.Size = new System.Drawing.Size(75, 21);
            this.cB_RdPodr.TabIndex = 5;
            this.cB_RdPodr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cB_RdPodr_KeyPress);
            this.cB_RdPodr.TextChanged += new System.EventHandler(this.cB_RdPodr_TextChanged);
            // 
            // cB_VR
            // 
            this.cB_VR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cB_VR.FormattingEnabled = true;
            this.cB_VR.Location = new System.Drawing.Point(247, 259);
            this.cB_VR.Name = "cB_VR";
            this.cB_VR.Size = new System.Drawing.Size(57, 21);
            this.cB_VR.TabIndex = 7;
            this.cB_VR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cB_VR_KeyPress);
            this.cB_VR.TextChanged += new System.EventHandler(this.cB_VR_TextChanged);
            // 
            // cB_CS
            // 
            this.cB_CS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cB_CS.FormattingEnabled = true;
            this.cB_CS.Location = new System.Drawing.Point(109, 259);
            this.cB_CS.Name = "cB_CS";
            this.cB_CS.Size = new System.Drawing.Size(116, 21);
            this.cB_CS.TabIndex = 6;
            this.cB_CS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cB_CS_KeyPress);
            this.cB_CS.TextChanged += new System.EventHandler(this.cB_CS_TextChanged);
            // 
            // cB_KOSGU
            // 
            this.cB_KOSGU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cB_KOSGU.FormattingEnabled = true;
            this.cB_KOSGU.Location = new System.Drawing.Point(323, 259);
            this.cB_KOSGU.Name = "cB_KOSGU";
            this.cB_KOSGU.Size = new System.Drawing.Size(57, 21);
            this.cB_KOSGU.TabIndex = 8;
            this.cB_KOSGU.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cB_KOSGU_KeyPress);
            this.cB_KOSGU.TextChanged += new System.EventHandler(this.cB_KOSGU_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 243);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Рд/Прд";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(108, 243);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(22, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "ЦС";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(246, 243);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "ВР";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(322, 243);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "КОСГУ";
            // 
            // Frm_DopBK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 313);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cB_KOSGU);
            this.Controls.Add(this.cB_RdPodr);
            this.Controls.Add(this.cB_VR);
            this.Controls.Add(this.cB_CS);
            this.Controls.Add(this.btn_Delete);
            this.Controls.Add(this.btn_Update);
            this.Controls.Add(this.btn_Add);
            this.Controls.Add(this.gB_BK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Frm_DopBK";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Дополнительные сочетания БК";
            this.Load += new System.EventHandler(this.Frm_DopBK_Load);
            this.gB_BK.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        
        public Frm_DopBK()
        {
            InitializeComponent();
        }

        private void Frm_DopBK_Load(object sender, EventArgs e)
        {
            foreach (Class_Razdel cr in CollectionSpr.ListRazdel)
                cB_RdPodr.Items.Add(cr.CODE_RAZDEL);
            foreach (Class_VR vr in CollectionSpr.ListVR)
                cB_VR.Items.Add(vr.CODE_VID);
            foreach (Class_KOSGU kosgu in CollectionSpr.ListKOSGU)
                cB_KOSGU.Items.Add(kosgu.CODE_KOSGU);
            // The cB_CS lookup list comes from ListCS_All, while the other three fields use their
            // own CollectionSpr lists.
            foreach (Class_CS cs in CollectionSpr.ListCS_All)
                cB_CS.Items.Add(cs.CODE_STATIA);

            Dop_BK.Load_To_ListView(lV_BK);
        }

        private void btn_Add_Click(object sender, EventArgs e)
        {
            // A new row is added only when Add_BK returns true; false brings up the warning. A new
            // ListViewItem already holds SubItems[0] as its own text, so the first code is written
            // there and the other three are appended in column order.
            if (Dop_BK.Add_BK(cB_RdPodr.Text, cB_CS.Text, cB_VR.Text, cB_KOSGU.Text))
            {
                ListViewItem tmp = new ListViewItem();
                tmp.SubItems[0].Text = cB_RdPodr.Text;
                tmp.SubItems.Add(cB_CS.Text);
                tmp.SubItems.Add(cB_VR.Text);
                tmp.SubItems.Add(cB_KOSGU.Text);
                lV_BK.Items.Add(tmp);
                // The list sorts ascending, so the new row may not be last; tmp.Index gives its
                // real position. Selecting it raises SelectedIndexChanged, which reloads the same
                // codes into the fields.
                lV_BK.Items[tmp.Index].Selected = true;
            }
            else
                MessageBox.Show("Такой набор дополнительной БК уже существует",
                    "Добавление БК не произведено", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // Add is disabled whatever the outcome, so the same combination cannot be sent again
            // until a field changes.
            btn_Add.Enabled = false;
            lV_BK.Focus();
        }

        private void cB_RdPodr_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace returns early and is left to the control. Enter moves to the next field.
            // Every other key goes to Help_For_ComboBox.
            switch (e.KeyChar.ToString())
            {
                case "\b":
                    return;
                case "\r":
                    cB_CS.Focus();
                    return;
            }

            CollectionSpr.Help_For_ComboBox(cB_RdPodr, e);
        }

        private void cB_CS_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar.ToString())
            {
                case "\b":
                    return;
                case "\r":
                    cB_VR.Focus();
                    return;
            }

            CollectionSpr.Help_For_ComboBox(cB_CS, e);
        }

        private void cB_VR_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar.ToString())
            {
                case "\b":
                    return;
                case "\r":
                    cB_KOSGU.Focus();
                    return;
            }

            CollectionSpr.Help_For_ComboBox(cB_VR, e);
        }

        private void cB_KOSGU_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar.ToString())
            {
                case "\b":
                    return;
                case "\r":
                    // Enter in the last field moves focus to Add, which only acts if Control_Add
                    // enabled it.
                    btn_Add.Focus();
                    return;
            }

            CollectionSpr.Help_For_ComboBox(cB_KOSGU, e);
        }

        private void lV_BK_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected. Setting the field texts fires
            // TextChanged and Control_Add, which may enable Add and Update.
            if (lV_BK.SelectedItems.Count > 0)
            {
                btn_Delete.Enabled = true;
                cB_RdPodr.Text = lV_BK.SelectedItems[0].SubItems[0].Text;
                cB_CS.Text = lV_BK.SelectedItems[0].SubItems[1].Text;
                cB_VR.Text = lV_BK.SelectedItems[0].SubItems[2].Text;
                cB_KOSGU.Text = lV_BK.SelectedItems[0].SubItems[3].Text;
            }
            else
            {
                cB_RdPodr.Text = "";
                cB_CS.Text = "";
                cB_VR.Text = "";
                cB_KOSGU.Text = "";
                btn_Delete.Enabled = false;
            }
            // These two lines run after the field texts are set, so a row that has just been shown
            // cannot be resubmitted until the user edits it.
            btn_Update.Enabled = false;
            btn_Add.Enabled = false;
        }

        private void Control_Add()
        {
            // Every length must match exactly. For example, codes of 4, 7, 3 and 3 characters
            // enable Add, while a 6-character cB_CS disables both buttons.
            if (cB_RdPodr.Text.Length == 4 && cB_CS.Text.Length == 7 &&
                cB_VR.Text.Length == 3 && cB_KOSGU.Text.Length == 3)
            {
                btn_Add.Enabled = true;

                // Update also needs a selected row, because it overwrites that row's codes.
                if (lV_BK.SelectedItems.Count > 0)
                    btn_Update.Enabled = true;
                else
                    btn_Update.Enabled = false;
            }
            else
            {
                btn_Add.Enabled = false;
                btn_Update.Enabled = false;
            }
        }

        private void btn_Delete_Click(object sender, EventArgs e)
        {
            // Delete is enabled only while a row is selected, so SelectedItems[0] exists here.
            // Removing the row raises SelectedIndexChanged with nothing selected, which clears the
            // fields and disables Delete.
            Dop_BK.Delete_BK(lV_BK.SelectedItems[0].SubItems[0].Text, lV_BK.SelectedItems[0].SubItems[1].Text,
                lV_BK.SelectedItems[0].SubItems[2].Text, lV_BK.SelectedItems[0].SubItems[3].Text);
            lV_BK.SelectedItems[0].Remove();
            lV_BK.Focus();
        }

        private void cB_RdPodr_TextChanged(object sender, EventArgs e)
        {
            // All four TextChanged handlers re-run the same check.
            Control_Add();
        }

        private void cB_CS_TextChanged(object sender, EventArgs e)
        {
            Control_Add();
        }

        private void cB_VR_TextChanged(object sender, EventArgs e)
        {
            Control_Add();
        }

        private void cB_KOSGU_TextChanged(object sender, EventArgs e)
        {
            Control_Add();
        }

        private void btn_Update_Click(object sender, EventArgs e)
        {
            // Update receives the new codes from the fields first and then the selected row's
            // current codes.
            if (Dop_BK.Update(cB_RdPodr.Text, cB_CS.Text, cB_VR.Text, cB_KOSGU.Text,
                lV_BK.SelectedItems[0].SubItems[0].Text,
                lV_BK.SelectedItems[0].SubItems[1].Text,
                lV_BK.SelectedItems[0].SubItems[2].Text,
                lV_BK.SelectedItems[0].SubItems[3].Text))
            {
                lV_BK.SelectedItems[0].SubItems[0].Text = cB_RdPodr.Text;
                lV_BK.SelectedItems[0].SubItems[1].Text = cB_CS.Text;
                lV_BK.SelectedItems[0].SubItems[2].Text = cB_VR.Text;
                lV_BK.SelectedItems[0].SubItems[3].Text = cB_KOSGU.Text;
                // Editing sub-item text does not move the row, so Sort re-applies the ascending
                // order.
                lV_BK.Sort();
            }
            else
                MessageBox.Show("Такой набор дополнительной БК уже существует",
                    "Обновление БК не произведено", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            btn_Update.Enabled = false;
            lV_BK.Focus();
        }
    }
}
