/*
 * Reads a pipe-separated reference file from _PUTH and checks every record before writing
 * anything, so a file with one bad line changes nothing in the database. Each public Read method
 * runs ReadFile, then its own checks through Err, then a pass of lookups by code followed by
 * INSERT or UPDATE through Scalar and Exec, with Start and Step driving the progress bar. ReadFile
 * resets _ERROR, _KolRec and _KolRecLoad on every load, while _Ierr and _MacError keep growing
 * across loads in the same instance. ReadCH looks up BP and TOFK codes in the database, so those
 * files must be loaded before it.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Загрузка справочников, полученных через СЭД (файлы 00&lt;глава&gt;*.BB, .VE, .TF, .CH).
    /// Строки разделены "|"; строки заголовка (FK, FROM, TO и прочие) пропускаются, читаются строки
    /// с меткой, равной расширению файла:
    /// BB|код БП|краткое наим.|полное наим.|W или D|дд.мм.гггг|  - сводный реестр БП (полный: БП, которых
    ///     нет в файле, становятся недействующими); VE - те же строки, только изменения;
    /// TF|код ТОФК|краткое наим.|полное наим.|
    /// CH|номер л/с|код БП|код ТОФК|W или D|дд.мм.гггг|
    /// Файл с ошибками не загружается: ошибки в _MacError, _ERROR = -1.
    /// </summary>
    public class ClSpravCED
    {
        public short _ERROR;
        public int _Ierr;
        /// <summary>
        /// Error lines for the text box; slot 0 stays empty because Err increments _Ierr before
        /// writing, and only 95 messages fit.
        /// </summary>
        public string[] _MacError = Enumerable.Repeat("", 100).ToArray();
        public string _PUTH = "";
        /// <summary>
        /// _KolRec counts the tagged lines read; _KolRecLoad counts the records written and is
        /// raised by Step.
        /// </summary>
        public int _KolRec, _KolRecLoad;

        public void ReadBP(ProgressBar PPb, TextBox PTb)
        {
            // BB is a full register, so BPs whose codes are absent from it are marked 'D'.
            LoadBP("BB", true, PPb, PTb);
        }

        public void ReadVE(ProgressBar PPb, TextBox PTb)
        {
            // VE carries changes only, so BPs absent from it are left as they are.
            LoadBP("VE", false, PPb, PTb);
        }

        public void ReadTF(ProgressBar PPb, TextBox PTb)
        {
            List<string[]> Rec = ReadFile("TF", 4, PTb);
            // All codes are checked before anything is written; a code must be 1 to 4 characters
            // long after trimming.
            foreach (string[] s in Rec)
                if (s[1].Trim().Length == 0 || s[1].Trim().Length > 4) Err("Неверный код ТОФК - " + s[1], PTb);
            if (_ERROR == -1) return;
            Start(PPb, Rec.Count);
            foreach (string[] s in Rec)
            {
                // Upsert keyed by the trimmed code: an existing TOFK keeps its ID_TOFK and gets
                // new names, and a code repeated in the file ends with the names from its last
                // line.
                object id = Scalar("SELECT ID_TOFK FROM SPR_TOFK WHERE CODE_TOFK = ?", s[1].Trim());
                if (id == null)
                    Exec("INSERT INTO SPR_TOFK (S_NAME_TOFK, F_NAME_TOFK, CODE_TOFK) VALUES (?,?,?)", s[2].Trim(), s[3].Trim(), s[1].Trim());
                else
                    Exec("UPDATE SPR_TOFK SET S_NAME_TOFK = ?, F_NAME_TOFK = ? WHERE CODE_TOFK = ?", s[2].Trim(), s[3].Trim(), s[1].Trim());
                Step(PPb);
            }
        }

        public void ReadCH(ProgressBar PPb, TextBox PTb)
        {
            List<string[]> Rec = ReadFile("CH", 6, PTb);
            // Val holds each valid line as bp, tofk, date, sign, account, which is the parameter
            // order of both the INSERT and the UPDATE below, so one array serves either.
            List<object[]> Val = new List<object[]>();
            foreach (string[] s in Rec)
            {
                // Lookups run against the current SPR_BP and SPR_TOFK, and only the first failing
                // check of each line is reported.
                object bp = Scalar("SELECT ID_BP FROM SPR_BP WHERE CODE_BP = ?", s[2].Trim());
                object tofk = Scalar("SELECT ID_TOFK FROM SPR_TOFK WHERE CODE_TOFK = ?", s[3].Trim());
                if (s[1].Trim().Length == 0 || s[1].Trim().Length > 20) Err("Неверный номер лицевого счета - " + s[1], PTb);
                else if (bp == null) Err("Л/с " + s[1] + ": в справочнике нет БП с кодом " + s[2], PTb);
                else if (tofk == null) Err("Л/с " + s[1] + ": в справочнике нет ТОФК с кодом " + s[3], PTb);
                else if (CheckSign(s, PTb))
                    Val.Add(new object[] { bp, tofk, Dat(s[5]), s[4].Trim(), s[1].Trim() });
            }
            if (_ERROR == -1) return;
            Start(PPb, Val.Count);
            foreach (object[] v in Val)
            {
                // Accounts are matched by trimmed number; a number repeated in the file is
                // inserted once and then updated by its later lines.
                if (Scalar("SELECT ID_ACCOUNT FROM SPR_ACCOUNT WHERE NUM_ACCOUNT = ?", v[4]) == null)
                    Exec("INSERT INTO SPR_ACCOUNT (ID_BP, ID_TOFK, DATE_LOAD, SIGN_DELETE, NUM_ACCOUNT) VALUES (?,?,?,?,?)", v);
                else
                    Exec("UPDATE SPR_ACCOUNT SET ID_BP = ?, ID_TOFK = ?, DATE_LOAD = ?, SIGN_DELETE = ? WHERE NUM_ACCOUNT = ?", v);
                Step(PPb);
            }
        }

        /// <summary>
        /// Строки файла в SPR_BP_TMP (ID_BP найденного БП, PRIZN = '1' у новых), затем в SPR_BP
        /// (по коду БП; при повторе кода действует строка с более поздней датой).
        /// </summary>
        private void LoadBP(string PTag, bool PFull, ProgressBar PPb, TextBox PTb)
        {
            List<string[]> Rec = ReadFile(PTag, 6, PTb);
            foreach (string[] s in Rec)
                if (s[1].Trim().Length == 0 || s[1].Trim().Length > 5) Err("Неверный код БП - " + s[1], PTb);
                else CheckSign(s, PTb);
            if (_ERROR == -1) return;
            // The temporary table is cleared only after every line has passed its checks, so its
            // rows belong to the file being loaded.
            Exec("DELETE FROM SPR_BP_TMP");
            foreach (string[] s in Rec)
            {
                // ID_BP is stored as 0 and PRIZN as '1' for codes not yet in SPR_BP.
                object id = Scalar("SELECT ID_BP FROM SPR_BP WHERE CODE_BP = ?", s[1].Trim());
                Exec("INSERT INTO SPR_BP_TMP (ID_BP, CODE_BP, S_NAME_BP, F_NAME_BP, SIGN_DELETE, DATE_T, PRIZN) VALUES (?,?,?,?,?,?,?)",
                    id ?? 0, s[1].Trim(), s[2].Trim(), s[3].Trim(), s[4].Trim(), Dat(s[5]), id == null ? "1" : "0");
            }
            // The bar counts the file records, which equal the temporary rows about to be applied.
            Start(PPb, Rec.Count);
            // For a full BB file, every SPR_BP code missing from the temporary table gets 'D'
            // before the upserts, so a code present in the file is then reset by its own row.
            if (PFull)
                Exec("UPDATE SPR_BP SET SIGN_DELETE = 'D' WHERE CODE_BP NOT IN (SELECT CODE_BP FROM SPR_BP_TMP)");
            // Rows come ordered by DATE_T, so when a code repeats, its later-dated row is applied
            // last and wins; lines with an empty date were stored with today's date by Dat.
            using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM SPR_BP_TMP ORDER BY DATE_T", FStart.Gds._OleCon2007))
            {
                // The reader is drained into Tmp and closed before any Exec, so no other command
                // runs on the shared connection while the reader is open.
                List<object[]> Tmp = new List<object[]>();
                OleDbDataReader rd = cmd.ExecuteReader();
                while (rd.Read())
                    Tmp.Add(new object[] { rd["S_NAME_BP"], rd["F_NAME_BP"], rd["SIGN_DELETE"], rd["CODE_BP"] });
                rd.Close();
                foreach (object[] t in Tmp)
                {
                    if (Scalar("SELECT ID_BP FROM SPR_BP WHERE CODE_BP = ?", t[3]) == null)
                        Exec("INSERT INTO SPR_BP (S_NAME_BP, F_NAME_BP, SIGN_DELETE, CODE_BP) VALUES (?,?,?,?)", t[0], t[1], t[2], t[3]);
                    else
                        Exec("UPDATE SPR_BP SET S_NAME_BP = ?, F_NAME_BP = ?, SIGN_DELETE = ? WHERE CODE_BP = ?", t[0], t[1], t[2], t[3]);
                    Step(PPb);
                }
            }
        }

        /// <summary>
        /// Строки файла с меткой PTag, дополненные до PCount полей; _KolRec - их число.
        /// </summary>
        private List<string[]> ReadFile(string PTag, int PCount, TextBox PTb)
        {
            // Counters and the error flag are reset here, so every Read method starts clean.
            _ERROR = 0;
            _KolRec = 0;
            _KolRecLoad = 0;
            List<string[]> Rec = new List<string[]>();
            using (StreamReader sr = new StreamReader(_PUTH, Encoding.Default))
            {
                while (!sr.EndOfStream)
                {
                    // Header lines such as FK, FROM and TO fail the tag test and are skipped; the
                    // first field is compared in upper case.
                    string[] s = sr.ReadLine().Split('|');
                    if (s[0].Trim().ToUpper() != PTag) continue;
                    // Short lines are padded so later code can index every field: "TF|0100|"
                    // splits into 3 items and ends as TF, 0100, "", "".
                    if (s.Length < PCount) Array.Resize(ref s, PCount);
                    for (int i = 0; i < s.Length; i++) s[i] = s[i] ?? "";
                    Rec.Add(s);
                }
            }
            _KolRec = Rec.Count;
            // An empty result is an error, so each Read method stops before writing.
            if (_KolRec == 0) Err("В файле нет записей справочника", PTb);
            return Rec;
        }

        private bool CheckSign(string[] s, TextBox PTb)
        {
            DateTime d;
            // The sign must be exactly W or D after trimming, and the date must be empty or in
            // dd.MM.yyyy form; the method returns true only when both checks pass.
            if (s[4].Trim() != "W" && s[4].Trim() != "D")
                Err("Код " + s[1] + ": признак должен быть W или D", PTb);
            else if (s[5].Trim() != "" && !DateTime.TryParseExact(s[5].Trim(), "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                Err("Код " + s[1] + ": неверная дата - " + s[5], PTb);
            else return true;
            return false;
        }

        private static object Dat(string PDate)
        {
            // Parsing does not fail here because Dat runs only after CheckSign has accepted the
            // same text; an empty date becomes today.
            return PDate.Trim() == "" ? DateTime.Today : DateTime.ParseExact(PDate.Trim(), "dd.MM.yyyy", CultureInfo.InvariantCulture);
        }

        private void Err(string PText, TextBox PTb)
        {
            _ERROR = -1;
            // Once 95 messages are listed, new errors still set _ERROR but are not shown.
            if (_Ierr >= _MacError.Length - 5) return;
            _Ierr += 1;
            _MacError[_Ierr] = PText;
            // The whole array is shown, trailing empty slots included.
            PTb.Lines = _MacError;
        }

        private void Start(ProgressBar PPb, int PMax)
        {
            PPb.Minimum = 0;
            PPb.Value = 0;
            PPb.Maximum = PMax;
        }

        private void Step(ProgressBar PPb)
        {
            _KolRecLoad += 1;
            // Value is capped at Maximum in case more steps come than Start announced.
            if (PPb.Value < PPb.Maximum) PPb.Value += 1;
        }

        private static object Scalar(string PSql, object PPrm)
        {
            using (OleDbCommand cmd = new OleDbCommand(PSql, FStart.Gds._OleCon2007))
            {
                cmd.Parameters.AddWithValue("?", PPrm);
                object r = cmd.ExecuteScalar();
                // Null stands for both "no row" and a DBNull value, and the callers read it as
                // "code not found".
                return r == DBNull.Value ? null : r;
            }
        }

        private static void Exec(string PSql, params object[] PPrm)
        {
            using (OleDbCommand cmd = new OleDbCommand(PSql, FStart.Gds._OleCon2007))
            {
                // Parameters bind by position, so values must be passed in the order of the "?"
                // marks.
                foreach (object p in PPrm) cmd.Parameters.AddWithValue("?", p);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
