/*
 * Looks up display names and lists for budget classification codes in the local database, and
 * keeps an in-memory copy of the GUID-to-department relations. Every query runs on the shared
 * connection Cls_Access.OleDbConnect, which must already be open. Each method closes its reader
 * before returning, so the next command can use the connection. CollRelation.Load fills the static
 * Relations list, after which FindRel answers lookups from memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Globalization;

using ElPacketAnswer;
namespace ElPacket
{
    public static class Cls_Fun
    {
        /// <summary>
        /// Selects which reference table GetNameItem queries; RD and PR both read KLK_RAZDEL, VID and VR
        /// both read KLK_VID.
        /// </summary>
        public enum Codes { GRBS, DEP, VID, IZM, QUEST, INF, SBP, GPRG, RD, PR, CS, VR }

        /// <summary>
        /// Shared by the whole program and empty until Relations.Load() is called.
        /// </summary>
        public static CollRelation Relations = new CollRelation();
        /// <summary>
        /// Turns both commas and dots into the current culture's decimal separator so the string
        /// parses there; with a comma separator, "1234.50" becomes "1234,50" and "1234,50" stays as
        /// is.
        /// </summary>
        public static string RpSep(string strSum)
        {
            return strSum.Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }

        /// <summary>
        /// Returns the first column of the first matching row in the table chosen by _type, or an
        /// empty string when no row matches; only rows whose SIGN_DELETE is 'W' are found.
        /// </summary>
        public static string GetNameItem(Codes _type, string Code)
        {
            string strSql = "";
            if (_type == Codes.GRBS) strSql = @"Select F_NAME_GLAVA From KLK_GLAVA Where CODE_GLAVA = ? AND SIGN_DELETE = 'W'";
            else if (_type == Codes.DEP) strSql = @"Select F_NAME_DEP From KLK_DEP Where CODE_DEP = ? AND SIGN_DELETE = 'W'";
            else if (_type == Codes.IZM) strSql = @"Select F_NAME_VIDIZM From KLK_VIDIZM Where CODE_VIDIZM = ? AND SIGN_DELETE = 'W'";
            else if (_type == Codes.QUEST) strSql = @"Select F_NAME_QUESTION From KLK_QUESTION Where CODE_QUESTION = ? AND SIGN_DELETE = 'W'";
            else if (_type == Codes.INF) strSql = @"Select F_NAME_DOP_INFO From KLK_DOP_INFO Where CODE_DOP_INFO = ? AND SIGN_DELETE = 'W'";
            else if (_type == Codes.SBP) strSql = @"Select F_NAME_SBP From KLK_SBP Where CODE_SBP = ? AND SIGN_DELETE = 'W'";
            else if (_type == Codes.GPRG) strSql = @"Select F_NAME_GPRG From KLK_GPRG Where CODE_GPRG = ? AND SIGN_DELETE = 'W'";
            else if (_type == Codes.RD || _type == Codes.PR) strSql = @"Select F_NAME_Razdel From KLK_RAZDEL Where CODE_RAZDEL = ? AND SIGN_DELETE = 'W'";
            else if (_type == Codes.CS) strSql = @"Select F_NAME_STATIA From KLK_STATIA Where CODE_STATIA = ? AND SIGN_DELETE = 'W'";
            else if (_type == Codes.VID || _type == Codes.VR) strSql = @"Select F_NAME_VID From KLK_VID Where CODE_VID = ? AND SIGN_DELETE = 'W'";
            OleDbCommand lCommand = new OleDbCommand(strSql, Cls_Access.OleDbConnect);
            // OleDb binds parameters by position, so the "?" name is only a label; a null Code is
            // sent as an empty string.
            lCommand.Parameters.AddWithValue("?", Code ?? "");
            OleDbDataReader lReader = lCommand.ExecuteReader();
            if (lReader.Read()) strSql = lReader[0].ToString();
            else strSql = "";
            lReader.Close();
            return strSql;
        }

        /// <summary>
        /// Returns column index 1 of the first row of SPR_GLAVA_MAIN, or an empty string if the
        /// table is empty; because of Select *, which value that is depends on the table's column
        /// order.
        /// </summary>
        public static string GetCodeGRBS()
        {
            string strSql = @"Select * From SPR_GLAVA_MAIN";
            OleDbCommand lCommand = new OleDbCommand(strSql, Cls_Access.OleDbConnect);
            OleDbDataReader lReader = lCommand.ExecuteReader();
            if (lReader.Read()) strSql = lReader[1].ToString();
            else strSql = "";
            lReader.Close();
            return strSql;
        }

        /// <summary>
        /// Lists distinct GUID_PED and DATE_PED pairs from the named table, skipping null or empty
        /// GUIDs, with the date as dd.MM.yyyy text; a null DATE_PED makes the DateTime cast throw.
        /// </summary>
        public static List<string[]> GetPEDs(string nameTable)
        {
            List<string[]> _col = new List<string[]>();
            // Doubling any ']' keeps the name inside the brackets, since a table name cannot be
            // passed as a parameter.
            string strSql = @"Select Distinct GUID_PED, DATE_PED From [" + (nameTable ?? "").Replace("]", "]]") + "] Where GUID_PED IS NOT NULL AND GUID_PED <> ''";
            OleDbCommand lCommand = new OleDbCommand(strSql, Cls_Access.OleDbConnect);
            OleDbDataReader lReader = lCommand.ExecuteReader();
            try
            {
                if (lReader.HasRows) while (lReader.Read()) _col.Add(new string[] { lReader[0].ToString(), ((DateTime)lReader[1]).ToString("dd.MM.yyyy") });
            }
            finally
            {
                lReader.Close();
            }
            return _col;
        }

        /// <summary>
        /// Each entry holds ID_SPRAVKA, NUM_SPRAVKA, CODE_DEP, CODE_VIDIZM and DATE_FORPRINT as
        /// text, in that order; an unknown GUID yields an empty list.
        /// </summary>
        public static List<string[]> GetSpr(string _Guid)
        {
            List<string[]> _col = new List<string[]>();
            string strSql = @"Select * From SPRAVKA_5_INFO Where GUID_PED = ?";
            OleDbCommand lCommand = new OleDbCommand(strSql, Cls_Access.OleDbConnect);
            lCommand.Parameters.AddWithValue("?", _Guid ?? "");
            OleDbDataReader lReader = lCommand.ExecuteReader();
            if (lReader.HasRows)
                while (lReader.Read()) _col.Add(new string[] { lReader["ID_SPRAVKA"].ToString(), lReader["NUM_SPRAVKA"].ToString(), lReader["CODE_DEP"].ToString(), lReader["CODE_VIDIZM"].ToString(), lReader["DATE_FORPRINT"].ToString() });
            lReader.Close();
            return _col;
        }

        public static List<string[]> GetDep()
        {
            List<string[]> _col = new List<string[]>();
            string strSql = @"Select Code_DEP, S_NAME_DEP From KLK_DEP Where SIGN_DELETE = 'W' Order by Code_DEP";
            OleDbCommand lCommand = new OleDbCommand(strSql, Cls_Access.OleDbConnect);
            OleDbDataReader lReader = lCommand.ExecuteReader();
            if (lReader.HasRows) while (lReader.Read()) _col.Add(new string[] { lReader[0].ToString(), lReader[1].ToString() });
            lReader.Close();
            return _col;
        }

        /// <summary>
        /// Queries the database directly and returns CODE_DEP of the first row for the GUID, or an
        /// empty string.
        /// </summary>
        public static string GetRelationDep(string _GUID)
        {
            string _Dep = "";
            string strSql = @"Select * From RELATION_DEP Where CODE_GUID = ?";
            OleDbCommand lCommand = new OleDbCommand(strSql, Cls_Access.OleDbConnect);
            lCommand.Parameters.AddWithValue("?", _GUID ?? "");
            OleDbDataReader lReader = lCommand.ExecuteReader();
            if (lReader.Read()) _Dep = lReader["CODE_DEP"].ToString();
            lReader.Close();
            return _Dep;
        }
    }

    public class CollRelation : List<cls_Rel>
    {
        /// <summary>
        /// Appends every RELATION_DEP row without clearing first, so a second call duplicates
        /// entries; columns are read by position, skipping index 0 and taking 1 to 3 as GUID, Dep
        /// and Server.
        /// </summary>
        public void Load()
        {            
            string strSql = @"Select * From RELATION_DEP";
            OleDbCommand lCommand = new OleDbCommand(strSql, Cls_Access.OleDbConnect);
            OleDbDataReader lReader = lCommand.ExecuteReader();
            if (lReader.HasRows)
            {
                while (lReader.Read())
                {
                    cls_Rel _a = new cls_Rel();
                    _a.GUID = lReader[1].ToString();
                    _a.Dep = lReader[2].ToString();
                    _a.Server = lReader[3].ToString();
                    this.Add(_a);
                }                   
            }
            lReader.Close();
        }

        /// <summary>
        /// Returns the first relation whose GUID equals _Guid exactly, or a new empty cls_Rel, so
        /// it never returns null and a miss shows as an empty GUID.
        /// </summary>
        public cls_Rel FindRel(string _Guid)
        {
            cls_Rel rel = new cls_Rel();
            IEnumerable<cls_Rel> seq = this.Where(rl => rl.GUID == _Guid);
            if (seq.Count() > 0) rel = seq.First<cls_Rel>();         
            return rel;
        }      
    }

    public class cls_Rel
    {
        public string GUID;
        public string Dep;
        public string Server;

        /// <summary>
        /// Empty strings rather than nulls let callers compare fields of an unmatched FindRel
        /// result without null checks.
        /// </summary>
        public cls_Rel()
        {
            GUID = "";
            Dep = "";
            Server = "";
        }
    }

}
