namespace RR
{
    partial class Frm_ListSpravki
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripStatusLabel Lprg;
        private System.Windows.Forms.ColumnHeader NUM_SPRAVKA;
        private System.Windows.Forms.ColumnHeader DATE_FORPRINT;
        private System.Windows.Forms.ColumnHeader STATUS;
        private System.Windows.Forms.ColumnHeader CODE_DEP;
        private System.Windows.Forms.ColumnHeader FIO_EXECUTOR;
        private System.Windows.Forms.ColumnHeader CODE_VIDIZM;
        private System.Windows.Forms.ColumnHeader BA_ITOGO_YEAR1;
        private System.Windows.Forms.ColumnHeader BA_ITOGO_YEAR2;
        private System.Windows.Forms.ColumnHeader BA_ITOGO_YEAR3;
        private System.Windows.Forms.ToolStripContainer toolStripContainer2;
        private System.Windows.Forms.GroupBox grpBoxViewStatus;
        private System.Windows.Forms.CheckBox checkConform;
        private System.Windows.Forms.CheckBox checkDraft;
        private System.Windows.Forms.GroupBox grpBoxChangeStatus;
        private System.Windows.Forms.Button btnUnload;
        private System.Windows.Forms.Button btnConform;
        private System.Windows.Forms.GroupBox grpBoxOperation;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRespond;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.CheckBox checkАnnual;
        private System.Windows.Forms.CheckBox checkConfirm;
        private System.Windows.Forms.CheckBox checkUnload;
        private System.Windows.Forms.ColumnHeader IST_ITOGO_YEAR1;
        private System.Windows.Forms.ColumnHeader IST_ITOGO_YEAR2;
        private System.Windows.Forms.ColumnHeader IST_ITOGO_YEAR3;
        private System.Windows.Forms.ColumnHeader LBO_ITOGO_YEAR1;
        private System.Windows.Forms.ColumnHeader LBO_ITOGO_YEAR2;
        private System.Windows.Forms.ColumnHeader LBO_ITOGO_YEAR3;
        private System.Windows.Forms.Button btnAnnual;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.ListView lvSpr;
        private System.Windows.Forms.ColumnHeader SERVER;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvSpr = new System.Windows.Forms.ListView();
            this.NUM_SPRAVKA = new System.Windows.Forms.ColumnHeader();
            this.DATE_FORPRINT = new System.Windows.Forms.ColumnHeader();
            this.SERVER = new System.Windows.Forms.ColumnHeader();
            this.STATUS = new System.Windows.Forms.ColumnHeader();
            this.CODE_DEP = new System.Windows.Forms.ColumnHeader();
            this.FIO_EXECUTOR = new System.Windows.Forms.ColumnHeader();
            this.CODE_VIDIZM = new System.Windows.Forms.ColumnHeader();
            this.BA_ITOGO_YEAR1 = new System.Windows.Forms.ColumnHeader();
            this.BA_ITOGO_YEAR2 = new System.Windows.Forms.ColumnHeader();
            this.BA_ITOGO_YEAR3 = new System.Windows.Forms.ColumnHeader();
            this.LBO_ITOGO_YEAR1 = new System.Windows.Forms.ColumnHeader();
            this.LBO_ITOGO_YEAR2 = new System.Windows.Forms.ColumnHeader();
            this.LBO_ITOGO_YEAR3 = new System.Windows.Forms.ColumnHeader();
            this.IST_ITOGO_YEAR1 = new System.Windows.Forms.ColumnHeader();
            this.IST_ITOGO_YEAR2 = new System.Windows.Forms.ColumnHeader();
            this.IST_ITOGO_YEAR3 = new System.Windows.Forms.ColumnHeader();
            this.toolStripContainer2 = new System.Windows.Forms.ToolStripContainer();
            this.grpBoxViewStatus = new System.Windows.Forms.GroupBox();
            this.checkUnload = new System.Windows.Forms.CheckBox();
            this.checkАnnual = new System.Windows.Forms.CheckBox();
            this.checkConfirm = new System.Windows.Forms.CheckBox();
            this.checkConform = new System.Windows.Forms.CheckBox();
            this.checkDraft = new System.Windows.Forms.CheckBox();
            this.grpBoxChangeStatus = new System.Windows.Forms.GroupBox();
            this.btnAnnual = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnRespond = new System.Windows.Forms.Button();
            this.btnUnload = new System.Windows.Forms.Button();
            this.btnConform = new System.Windows.Forms.Button();
            this.grpBoxOperation = new System.Windows.Forms.GroupBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.toolStripContainer2.SuspendLayout();
            this.grpBoxViewStatus.SuspendLayout();
            this.grpBoxChangeStatus.SuspendLayout();
            this.grpBoxOperation.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvSpr
            // 
            this.lvSpr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvSpr.BackColor = System.Drawing.Color.Gainsboro;
            this.lvSpr.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NUM_SPRAVKA,
            this.DATE_FORPRINT,
            this.SERVER,
            this.STATUS,
            this.CODE_DEP,
            this.FIO_EXECUTOR,
            this.CODE_VIDIZM,
            this.BA_ITOGO_YEAR1,
            this.BA_ITOGO_YEAR2,
            this.BA_ITOGO_YEAR3,
            this.LBO_ITOGO_YEAR1,
            this.LBO_ITOGO_YEAR2,
            this.LBO_ITOGO_YEAR3,
            this.IST_ITOGO_YEAR1,
            this.IST_ITOGO_YEAR2,
            this.IST_ITOGO_YEAR3});
            this.lvSpr.FullRowSelect = true;
            this.lvSpr.GridLines = true;
            this.lvSpr.HideSelection = false;
            this.lvSpr.Location = new System.Drawing.Point(12, 11);
            this.lvSpr.MultiSelect = false;
            this.lvSpr.Name = "lvSpr";
            this.lvSpr.Size = new System.Drawing.Size(699, 549);
            this.lvSpr.TabIndex = 0;
            this.lvSpr.UseCompatibleStateImageBehavior = false;
            this.lvSpr.View = System.Windows.Forms.View.Details;
            this.lvSpr.SelectedIndexChanged += new System.EventHandler(this.lvSpBA_SelectedIndexChanged);
            this.lvSpr.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvSpR_ColumnClick);
            // 
            // NUM_SPRAVKA
            // 
            this.NUM_SPRAVKA.Tag = "NUM_SPRAVKA";
            this.NUM_SPRAVKA.Text = "№";
            this.NUM_SPRAVKA.Width = 29;
            // 
            // DATE_FORPRINT
            // 
            this.DATE_FORPRINT.Tag = "DATE_FORPRINT";
            this.DATE_FORPRINT.Text = "Дата";
            // 
            // SERVER
            // 
            this.SERVER.Tag = "SERVER";
            this.SERVER.Text = "Тип информации";
            this.SERVER.Width = 100;
            // 
            // STATUS
            // 
            this.STATUS.Tag = "STATUS";
            this.STATUS.Text = "Статус/Дата изменения";
            this.STATUS.Width = 152;
            // 
            // CODE_DEP
            // 
            this.CODE_DEP.Tag = "CODE_DEP";
            this.CODE_DEP.Text = "Код деп.";
            this.CODE_DEP.Width = 92;
            // 
            // FIO_EXECUTOR
            // 
            this.FIO_EXECUTOR.Tag = "FIO_EXECUTOR";
            this.FIO_EXECUTOR.Text = "Ф.И.О. исполнителя";
            this.FIO_EXECUTOR.Width = 139;
            // 
            // CODE_VIDIZM
            // 
            this.CODE_VIDIZM.Tag = "CODE_VIDIZM";
            this.CODE_VIDIZM.Text = "Код вида изменения";
            this.CODE_VIDIZM.Width = 125;
            // 
            // BA_ITOGO_YEAR1
            // 
            this.BA_ITOGO_YEAR1.Tag = "BA_ITOGO_YEAR1";
            this.BA_ITOGO_YEAR1.Text = "БА тек. фин. год";
            this.BA_ITOGO_YEAR1.Width = 86;
            // 
            // BA_ITOGO_YEAR2
            // 
            this.BA_ITOGO_YEAR2.Tag = "BA_ITOGO_YEAR2";
            this.BA_ITOGO_YEAR2.Text = "БА на I год";
            this.BA_ITOGO_YEAR2.Width = 84;
            // 
            // BA_ITOGO_YEAR3
            // 
            this.BA_ITOGO_YEAR3.Tag = "BA_ITOGO_YEAR3";
            this.BA_ITOGO_YEAR3.Text = "БА на II год";
            this.BA_ITOGO_YEAR3.Width = 84;
            // 
            // LBO_ITOGO_YEAR1
            // 
            this.LBO_ITOGO_YEAR1.Tag = "LBO_ITOGO_YEAR1";
            this.LBO_ITOGO_YEAR1.Text = "ЛБО тек. фин. год";
            // 
            // LBO_ITOGO_YEAR2
            // 
            this.LBO_ITOGO_YEAR2.Tag = "LBO_ITOGO_YEAR2";
            this.LBO_ITOGO_YEAR2.Text = "ЛБО на I год";
            // 
            // LBO_ITOGO_YEAR3
            // 
            this.LBO_ITOGO_YEAR3.Tag = "LBO_ITOGO_YEAR3";
            this.LBO_ITOGO_YEAR3.Text = "ЛБО на II год";
            // 
            // IST_ITOGO_YEAR1
            // 
            this.IST_ITOGO_YEAR1.Tag = "IST_ITOGO_YEAR1";
            this.IST_ITOGO_YEAR1.Text = "Источники тек. фин. год";
            // 
            // IST_ITOGO_YEAR2
            // 
            this.IST_ITOGO_YEAR2.Tag = "IST_ITOGO_YEAR2";
            this.IST_ITOGO_YEAR2.Text = "Источники на I год";
            // 
            // IST_ITOGO_YEAR3
            // 
            this.IST_ITOGO_YEAR3.Tag = "IST_ITOGO_YEAR3";
            this.IST_ITOGO_YEAR3.Text = "Источники на II год";
            // 
            // toolStripContainer2
            // 
            this.toolStripContainer2.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer2.ContentPanel
            // 
            this.toolStripContainer2.ContentPanel.Size = new System.Drawing.Size(0, 483);
            this.toolStripContainer2.LeftToolStripPanelVisible = false;
            this.toolStripContainer2.Location = new System.Drawing.Point(754, 24);
            this.toolStripContainer2.Name = "toolStripContainer2";
            this.toolStripContainer2.RightToolStripPanelVisible = false;
            this.toolStripContainer2.Size = new System.Drawing.Size(0, 483);
            this.toolStripContainer2.TabIndex = 4;
            this.toolStripContainer2.Text = "toolStripContainer2";
            this.toolStripContainer2.TopToolStripPanelVisible = false;
            // 
            // grpBoxViewStatus
            // 
            this.grpBoxViewStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBoxViewStatus.Controls.Add(this.checkUnload);
            this.grpBoxViewStatus.Controls.Add(this.checkАnnual);
            this.grpBoxViewStatus.Controls.Add(this.checkConfirm);
            this.grpBoxViewStatus.Controls.Add(this.checkConform);
            this.grpBoxViewStatus.Controls.Add(this.checkDraft);
            this.grpBoxViewStatus.Location = new System.Drawing.Point(726, 391);
            this.grpBoxViewStatus.Name = "grpBoxViewStatus";
            this.grpBoxViewStatus.Size = new System.Drawing.Size(176, 116);
            this.grpBoxViewStatus.TabIndex = 7;
            this.grpBoxViewStatus.TabStop = false;
            this.grpBoxViewStatus.Text = "Отбор по статусам";
            // 
            // checkUnload
            // 
            this.checkUnload.AutoSize = true;
            this.checkUnload.Location = new System.Drawing.Point(6, 56);
            this.checkUnload.Name = "checkUnload";
            this.checkUnload.Size = new System.Drawing.Size(83, 17);
            this.checkUnload.TabIndex = 7;
            this.checkUnload.Text = "Выгружено";
            this.checkUnload.UseVisualStyleBackColor = true;
            this.checkUnload.CheckedChanged += new System.EventHandler(this.checkUnload_CheckedChanged);
            // 
            // checkАnnual
            // 
            this.checkАnnual.AutoSize = true;
            this.checkАnnual.Location = new System.Drawing.Point(6, 92);
            this.checkАnnual.Name = "checkАnnual";
            this.checkАnnual.Size = new System.Drawing.Size(98, 17);
            this.checkАnnual.TabIndex = 4;
            this.checkАnnual.Text = "Аннулировано";
            this.checkАnnual.UseVisualStyleBackColor = true;
            this.checkАnnual.CheckedChanged += new System.EventHandler(this.checkАnnual_CheckedChanged);
            // 
            // checkConfirm
            // 
            this.checkConfirm.AutoSize = true;
            this.checkConfirm.Location = new System.Drawing.Point(6, 74);
            this.checkConfirm.Name = "checkConfirm";
            this.checkConfirm.Size = new System.Drawing.Size(89, 17);
            this.checkConfirm.TabIndex = 3;
            this.checkConfirm.Text = "Утверждено";
            this.checkConfirm.UseVisualStyleBackColor = true;
            this.checkConfirm.CheckedChanged += new System.EventHandler(this.checkConfirm_CheckedChanged);
            // 
            // checkConform
            // 
            this.checkConform.AutoSize = true;
            this.checkConform.Location = new System.Drawing.Point(6, 37);
            this.checkConform.Name = "checkConform";
            this.checkConform.Size = new System.Drawing.Size(92, 17);
            this.checkConform.TabIndex = 1;
            this.checkConform.Text = "Согласовано";
            this.checkConform.UseVisualStyleBackColor = true;
            this.checkConform.CheckedChanged += new System.EventHandler(this.checkConform_CheckedChanged);
            // 
            // checkDraft
            // 
            this.checkDraft.AutoSize = true;
            this.checkDraft.Checked = true;
            this.checkDraft.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDraft.Location = new System.Drawing.Point(6, 19);
            this.checkDraft.Name = "checkDraft";
            this.checkDraft.Size = new System.Drawing.Size(76, 17);
            this.checkDraft.TabIndex = 0;
            this.checkDraft.Text = "Черновик";
            this.checkDraft.UseVisualStyleBackColor = true;
            this.checkDraft.CheckedChanged += new System.EventHandler(this.checkDraft_CheckedChanged);
            // 
            // grpBoxChangeStatus
            // 
            this.grpBoxChangeStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBoxChangeStatus.Controls.Add(this.btnAnnual);
            this.grpBoxChangeStatus.Controls.Add(this.btnConfirm);
            this.grpBoxChangeStatus.Controls.Add(this.btnRespond);
            this.grpBoxChangeStatus.Controls.Add(this.btnUnload);
            this.grpBoxChangeStatus.Controls.Add(this.btnConform);
            this.grpBoxChangeStatus.Location = new System.Drawing.Point(726, 200);
            this.grpBoxChangeStatus.Name = "grpBoxChangeStatus";
            this.grpBoxChangeStatus.Size = new System.Drawing.Size(176, 185);
            this.grpBoxChangeStatus.TabIndex = 6;
            this.grpBoxChangeStatus.TabStop = false;
            this.grpBoxChangeStatus.Text = "Изменение статуса";
            // 
            // btnAnnual
            // 
            this.btnAnnual.Location = new System.Drawing.Point(6, 115);
            this.btnAnnual.Name = "btnAnnual";
            this.btnAnnual.Size = new System.Drawing.Size(164, 26);
            this.btnAnnual.TabIndex = 9;
            this.btnAnnual.Text = "Аннулировать";
            this.btnAnnual.UseVisualStyleBackColor = true;
            this.btnAnnual.Click += new System.EventHandler(this.btnAnnual_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(6, 83);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(164, 26);
            this.btnConfirm.TabIndex = 8;
            this.btnConfirm.Text = "Утвердить";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnRespond
            // 
            this.btnRespond.Location = new System.Drawing.Point(6, 146);
            this.btnRespond.Name = "btnRespond";
            this.btnRespond.Size = new System.Drawing.Size(164, 26);
            this.btnRespond.TabIndex = 7;
            this.btnRespond.Text = "Вернуть в черновик";
            this.btnRespond.UseVisualStyleBackColor = true;
            this.btnRespond.Click += new System.EventHandler(this.btnRespond_Click);
            // 
            // btnUnload
            // 
            this.btnUnload.Location = new System.Drawing.Point(6, 51);
            this.btnUnload.Name = "btnUnload";
            this.btnUnload.Size = new System.Drawing.Size(164, 26);
            this.btnUnload.TabIndex = 4;
            this.btnUnload.Text = "Выгрузить";
            this.btnUnload.UseVisualStyleBackColor = true;
            this.btnUnload.Click += new System.EventHandler(this.btnUnload_Click);
            // 
            // btnConform
            // 
            this.btnConform.Location = new System.Drawing.Point(6, 19);
            this.btnConform.Name = "btnConform";
            this.btnConform.Size = new System.Drawing.Size(164, 26);
            this.btnConform.TabIndex = 3;
            this.btnConform.Text = "Согласовать";
            this.btnConform.UseVisualStyleBackColor = true;
            this.btnConform.Click += new System.EventHandler(this.btnConform_Click);
            // 
            // grpBoxOperation
            // 
            this.grpBoxOperation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBoxOperation.Controls.Add(this.btnEdit);
            this.grpBoxOperation.Controls.Add(this.btnPrint);
            this.grpBoxOperation.Controls.Add(this.btnDelete);
            this.grpBoxOperation.Controls.Add(this.btnView);
            this.grpBoxOperation.Controls.Add(this.btnAdd);
            this.grpBoxOperation.Location = new System.Drawing.Point(726, 11);
            this.grpBoxOperation.Name = "grpBoxOperation";
            this.grpBoxOperation.Size = new System.Drawing.Size(176, 183);
            this.grpBoxOperation.TabIndex = 5;
            this.grpBoxOperation.TabStop = false;
            this.grpBoxOperation.Text = "Операции";
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(6, 83);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(164, 26);
            this.btnEdit.TabIndex = 4;
            this.btnEdit.Text = "Редактирование";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(6, 147);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(164, 26);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "Печать";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(6, 115);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(164, 26);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Удалить";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(6, 51);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(164, 26);
            this.btnView.TabIndex = 1;
            this.btnView.Text = "Просмотр";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(6, 19);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(164, 26);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Создать";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(732, 533);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(164, 27);
            this.BtnCancel.TabIndex = 315;
            this.BtnCancel.Text = "Выход";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // Frm_ListSpravki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(914, 572);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.grpBoxViewStatus);
            this.Controls.Add(this.grpBoxChangeStatus);
            this.Controls.Add(this.grpBoxOperation);
            this.Controls.Add(this.toolStripContainer2);
            this.Controls.Add(this.lvSpr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size(914, 572);
            this.Name = "Frm_ListSpravki";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_ListSpravki_FormClosing);
            this.toolStripContainer2.ResumeLayout(false);
            this.toolStripContainer2.PerformLayout();
            this.grpBoxViewStatus.ResumeLayout(false);
            this.grpBoxViewStatus.PerformLayout();
            this.grpBoxChangeStatus.ResumeLayout(false);
            this.grpBoxOperation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
