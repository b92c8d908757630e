using System;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Тип информации базы данных: «Открытый» (1) или «Закрытый» (2), записывается
    /// TypeServer.WriteTypeServer.
    /// </summary>
    public class Frm_TypeServer : Form
    {
        private RadioButton rbOpen = new RadioButton { Text = "Открытый", Bounds = new System.Drawing.Rectangle(20, 15, 200, 20) };
        private RadioButton rbClose = new RadioButton { Text = "Закрытый", Bounds = new System.Drawing.Rectangle(20, 40, 200, 20) };

        public Frm_TypeServer()
        {
            Text = "Тип информации";
            Width = 280;
            Height = 150;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            rbOpen.Checked = TypeServer.TYPE_SERVER != "2";
            rbClose.Checked = TypeServer.TYPE_SERVER == "2";
            Button btnOk = new Button { Text = "Сохранить", Bounds = new System.Drawing.Rectangle(20, 75, 100, 25) };
            btnOk.Click += btnOk_Click;
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Bounds = new System.Drawing.Rectangle(140, 75, 100, 25) };
            Controls.AddRange(new Control[] { rbOpen, rbClose, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            TypeServer.WriteTypeServer(rbOpen.Checked ? "1" : "2");
            DialogResult = DialogResult.OK;
        }
    }
}
