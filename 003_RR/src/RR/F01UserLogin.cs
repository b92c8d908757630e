using System;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Вход в программу: имя и пароль проверяет FStart.GUser.Login (SPR_LOGIN); при успехе
    /// DialogResult.OK, Отмена - DialogResult.Cancel (FStart завершает программу).
    /// </summary>
    public partial class F01UserLogin : Form
    {
        public F01UserLogin()
        {
            InitializeComponent();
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
