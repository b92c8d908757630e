/*
 * Copies documents from another database file of the same layout into the current one. For each
 * Docs entry, in order, every source header row is inserted into the current base without its code
 * and lock columns. Its new code is then read back, and the rows of its child tables are inserted
 * under that code. The newRRR map carries codes from RRR_INFO to the RR_INFO rows handled after
 * it, so RRR_INFO must stay before RR_INFO in Docs. All writes use the shared connection
 * FStart.Gds._OleCon2007, which must already be open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Объединение баз данных: документы другой базы той же структуры (справки приложений 5, 9, 14,
    /// казначейские уведомления, реестры и расходные расписания со своими строками) дописываются в
    /// текущую базу под новыми кодами. Номера справок продолжают нумерацию текущей базы, РР ссылаются
    /// на новые коды своих реестров, блокировки не переносятся. Документ, таблицы которого нет в одной
    /// из баз, пропускается; справочники не переносятся.
    /// </summary>
    public partial class FrmUnionBD : Form
    {
        // Таблица документа, его код, таблицы строк документа (связаны по тому же коду)
        private static readonly string[][] Docs =
        {
            new[] { "SPRAVKA_5_INFO", "ID_SPRAVKA", "SPRAVKA_5_ROW_BA", "SPRAVKA_5_ROW_LBO", "SPRAVKA_5_ROW_IST" },
            new[] { "SPRAVKA_9_INFO", "ID_SPRAVKA", "SPRAVKA_9_ROW_BA", "SPRAVKA_9_ROW_LBO", "SPRAVKA_9_ROW_IST" },
            new[] { "SPRAVKA_14_INFO", "ID_SPRAVKA", "SPRAVKA_14_ROW_BA", "SPRAVKA_14_ROW_IST" },
            new[] { "KU_INFO", "ID_KU", "KU_ROW_BA", "KU_ROW_LBO", "KU_ROW_OF", "KU_FILE" },
            new[] { "RRR_INFO", "ID_RRR" },
            new[] { "RR_INFO", "ID_RR", "RR_ROW_BA", "RR_ROW_LBO", "RR_ROW_OF" }
        };

        public FrmUnionBD()
        {
            InitializeComponent();
        }

        private void btnPath_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "База данных (*.mdb)|*.mdb|Все файлы|*.*" })
                if (dlg.ShowDialog() == DialogResult.OK) txtPath.Text = dlg.FileName;
        }

        private void btnUnion_Click(object sender, EventArgs e)
        {
            string path = txtPath.Text.Trim();
            string msg = "";
            // Both paths go through Path.GetFullPath before the comparison, so picking the file
            // behind the current connection is refused.
            if (!File.Exists(path)) msg = "Не выбран файл базы данных!";
            else if (Path.GetFullPath(path) == Path.GetFullPath(FStart.Gds._OleCon2007.DataSource.Replace('\\', '/')))
                msg = "Выбрана текущая база данных!";
            if (msg != "")
            {
                MessageBox.Show(msg, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            int count = 0;
            Dictionary<int, int> newRRR = new Dictionary<int, int>();
            using (OleDbConnection src = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source = " + path))
            {
                src.Open();
                foreach (string[] doc in Docs)
                {
                    DataTable head = Read(src, doc[0]);
                    // A document type is skipped when its header table cannot be read from either
                    // base.
                    if (head == null || Read(FStart.Gds._OleCon2007, doc[0]) == null) continue;
                    foreach (DataRow r in head.Rows)
                    {
                        // The code column must hold an int, because the source child rows are
                        // looked up by it.
                        int oldId = (int)r[doc[1]];
                        if (head.Columns.Contains("NUM_SPRAVKA"))
                        {
                            // Numbering continues from the current base: with a maximum of 17 the
                            // row gets 18. An empty table gives DBNull, so the first copied row
                            // gets 1.
                            object max = Scalar("SELECT MAX(NUM_SPRAVKA) FROM " + doc[0]);
                            r["NUM_SPRAVKA"] = (max is int ? (int)max : 0) + 1;
                        }
                        // Only RR rows whose register was copied in this run get a new register
                        // code; the others keep their source value.
                        if (doc[0] == "RR_INFO" && r["ID_RRR"] is int && newRRR.ContainsKey((int)r["ID_RRR"]))
                            r["ID_RRR"] = newRRR[(int)r["ID_RRR"]];
                        Insert(doc[0], r, doc[1]);
                        // The new code is read as the largest code in the table after the insert;
                        // for example, a maximum of 41 before and 42 after gives 42.
                        int newId = Convert.ToInt32(Scalar("SELECT MAX(" + doc[1] + ") FROM " + doc[0]));
                        if (doc[0] == "RRR_INFO")
                        {
                            newRRR[oldId] = newId;
                            // The register number is set to the text of its new code, so code 42
                            // gets NUM_RRR "42".
                            OleDbCommand cmd = new OleDbCommand("UPDATE RRR_INFO SET NUM_RRR = ? WHERE ID_RRR = ?", FStart.Gds._OleCon2007);
                            cmd.Parameters.AddWithValue("?", newId.ToString());
                            cmd.Parameters.AddWithValue("?", newId);
                            cmd.ExecuteNonQuery();
                        }
                        // Entries from index 2 on are child tables. Their rows are read by the old
                        // code, relinked to the new code and inserted without ID_ROW.
                        for (int i = 2; i < doc.Length; i++)
                        {
                            DataTable rows = Read(src, doc[i], doc[1], oldId);
                            if (rows == null || Read(FStart.Gds._OleCon2007, doc[i]) == null) continue;
                            foreach (DataRow row in rows.Rows)
                            {
                                row[doc[1]] = newId;
                                Insert(doc[i], row, "ID_ROW");
                            }
                        }
                        // Only header rows are counted; child rows are not.
                        count++;
                    }
                }
                src.Close();
            }
            MessageBox.Show("Объединение баз данных завершено.\nПеренесено документов: " + count, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // Строки таблицы (все или с кодом документа id); null, если таблицы нет в базе
        private static DataTable Read(OleDbConnection con, string table, string idColumn = null, int id = 0)
        {
            DataTable t = new DataTable();
            try
            {
                OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM " + table + (idColumn == null ? "" : " WHERE " + idColumn + " = ?"), con);
                da.SelectCommand.Parameters.AddWithValue("?", id);
                da.Fill(t);
            }
            catch
            {
                // Any exception, not only a missing table, returns null.
                return null;
            }
            return t;
        }

        private static object Scalar(string sql)
        {
            // Runs against the current base. MAX over an empty table returns DBNull.
            return new OleDbCommand(sql, FStart.Gds._OleCon2007).ExecuteScalar();
        }

        // Строка в текущую базу: столбцы, которые есть в ее таблице, кроме кода и блокировки
        private static void Insert(string table, DataRow r, string skip)
        {
            DataTable target = new DataTable();
            // The always-false condition returns no rows but fills the target's column schema.
            new OleDbDataAdapter("SELECT * FROM " + table + " WHERE 1 = 0", FStart.Gds._OleCon2007).Fill(target);
            OleDbCommand cmd = new OleDbCommand("", FStart.Gds._OleCon2007);
            string cols = "", marks = "";
            foreach (DataColumn c in r.Table.Columns)
            {
                // Columns the current table lacks are dropped, so a source with extra columns
                // still inserts.
                if (c.ColumnName == skip || c.ColumnName == "ID_USER_LOCK" || c.ColumnName == "DATE_LOCK" || !target.Columns.Contains(c.ColumnName)) continue;
                cols += (cols == "" ? "" : ", ") + c.ColumnName;
                marks += (marks == "" ? "?" : ", ?");
                // Parameters are positional and are added in column-list order. With columns ID_X,
                // NUM and NAME and skip ID_X, the command becomes INSERT INTO T (NUM, NAME) VALUES
                // (?, ?).
                cmd.Parameters.AddWithValue("?", r[c]);
            }
            cmd.CommandText = "INSERT INTO " + table + " (" + cols + ") VALUES (" + marks + ")";
            cmd.ExecuteNonQuery();
        }
    }
}
