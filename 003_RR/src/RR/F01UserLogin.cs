using System;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Вход в программу: имя и пароль проверяет FStart.GUser.Login (SPR_LOGIN); при успехе
    /// DialogResult.OK, Отмена - DialogResult.Cancel (FStart завершает программу).
    /// </summary>
    public class F01UserLogin : Form
    {
        private TextBox txtLogin = new TextBox();
        private TextBox txtPassword = new TextBox();

        public F01UserLogin()
        {
            Text = "Вход в программу";
            Width = 320;
            Height = 160;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            txtLogin.SetBounds(110, 12, 180, 20);
            txtPassword.SetBounds(110, 42, 180, 20);
            txtPassword.PasswordChar = '*';
            Button btnOk = new Button { Text = "Вход", Bounds = new System.Drawing.Rectangle(110, 80, 85, 25) };
            btnOk.Click += btnOk_Click;
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Bounds = new System.Drawing.Rectangle(205, 80, 85, 25) };
            Controls.AddRange(new Control[] {
                new Label { Text = "Пользователь:", Bounds = new System.Drawing.Rectangle(10, 15, 95, 18) }, txtLogin,
                new Label { Text = "Пароль:", Bounds = new System.Drawing.Rectangle(10, 45, 95, 18) }, txtPassword, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtLogin.Text.Trim() == "")
            {
                MessageBox.Show("Не указано имя пользователя!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!FStart.GUser.Login(txtLogin.Text.Trim(), txtPassword.Text))
            {
                MessageBox.Show("Неверное имя пользователя или пароль!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
