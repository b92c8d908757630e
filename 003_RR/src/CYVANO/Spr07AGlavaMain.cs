/*
 * Lets the user pick a chapter and two TOFK entries from lists read from the database, type an
 * account number, and add one SPR_GLAVA_MAIN row stamped with the current time. The constructor
 * fills all three combo boxes through Fill before the form is shown. Saving reads their selected
 * values, inserts the row, reloads FStart.GGlava and closes the dialog with OK.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using RR;
namespace CYVANO
{
    /// <summary>
    /// Основная запись (SPR_GLAVA_MAIN): глава, ТОФК ГРБС, ТОФК БП и лицевой счет.
    /// После записи сведения о главе перечитываются (FStart.GGlava), заголовок главного окна их показывает.
    /// </summary>
    public partial class Spr07AGlavaMain : Form
    {
        public Spr07AGlavaMain()
        {
            InitializeComponent();

            // The chapter list takes only rows with SIGN_DELETE = 'W' and gets no placeholder row,
            // so it can be empty and leave SelectedValue null, which btnSave_Click checks.
            Fill(cbGlava, "SELECT CODE_GLAVA, CODE_GLAVA + ' ' + S_NAME_GLAVA AS NAME FROM KLK_GLAVA WHERE SIGN_DELETE = 'W' ORDER BY CODE_GLAVA", false);
            Fill(cbTofkGrbs, "SELECT ID_TOFK, CODE_TOFK + ' ' + S_NAME_TOFK AS NAME FROM SPR_TOFK ORDER BY CODE_TOFK", true);
            Fill(cbTofkBp, "SELECT ID_TOFK, CODE_TOFK + ' ' + S_NAME_TOFK AS NAME FROM SPR_TOFK ORDER BY CODE_TOFK", true);
        }

        /// <summary>
        /// Список "код наименование" (значение - первый столбец); у ТОФК первая строка "нет" с кодом 0
        /// (SPR_TOFK заполняется только загрузкой через СЭД).
        /// </summary>
        private static void Fill(ComboBox cb, string PSql, bool PTofk)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter(PSql, FStart.Gds._OleCon2007))
            {
                da.Fill(dt);
            }
            // For the TOFK lists a row with id 0 and text "нет" goes first, so the box still
            // offers a choice when SPR_TOFK is empty, and saving then writes 0.
            if (PTofk)
            {
                DataRow row = dt.NewRow();
                row[0] = 0; row[1] = "нет";
                dt.Rows.InsertAt(row, 0);
            }
            cb.DisplayMember = "NAME";
            // The value column is taken by position, so each query must put its key first and name
            // its display column NAME.
            cb.ValueMember = dt.Columns[0].ColumnName;
            cb.DataSource = dt;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (cbGlava.SelectedValue == null)
            {
                MessageBox.Show("Не выбрана глава!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string sql = "INSERT INTO SPR_GLAVA_MAIN (DATE_LOAD, CODE_GLAVA, ID_TOFK_GRBS, ID_TOFK_BP_VAL, NUM_ACCOUNT_R) VALUES (?, ?, ?, ?, ?)";
            using (OleDbCommand comm = new OleDbCommand(sql, FStart.Gds._OleCon2007))
            {
                // OleDb binds "?" parameters by position, so the order of these Add calls must
                // follow the column list of the INSERT.
                comm.Parameters.Add("?", OleDbType.Date).Value = DateTime.Now;
                comm.Parameters.AddWithValue("?", cbGlava.SelectedValue.ToString());
                comm.Parameters.AddWithValue("?", Convert.ToInt32(cbTofkGrbs.SelectedValue));
                comm.Parameters.AddWithValue("?", Convert.ToInt32(cbTofkBp.SelectedValue));
                comm.Parameters.AddWithValue("?", tbAccount.Text.Trim());
                comm.ExecuteNonQuery();
            }
            // If ExecuteNonQuery throws, this reload and the OK result are skipped and the dialog
            // stays open.
            FStart.GGlava.ZagrGlava();
            DialogResult = DialogResult.OK;
        }
    }
}
