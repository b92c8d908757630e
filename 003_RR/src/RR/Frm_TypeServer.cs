/*
 * Edits the server type through two radio buttons; only the Сохранить button writes, while Отмена
 * closes without saving.
 */
using System;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Тип информации базы данных: «Открытый» (1) или «Закрытый» (2), записывается
    /// TypeServer.WriteTypeServer.
    /// </summary>
    public partial class Frm_TypeServer : Form
    {
        public Frm_TypeServer()
        {
            InitializeComponent();
            // Any value other than "2", including null or empty, shows as Открытый.
            rbOpen.Checked = TypeServer.TYPE_SERVER != "2";
            rbClose.Checked = TypeServer.TYPE_SERVER == "2";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            TypeServer.WriteTypeServer(rbOpen.Checked ? "1" : "2");
            DialogResult = DialogResult.OK;
        }
    }
}
