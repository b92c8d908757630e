/*
 * Manages one kind of budget certificate record (Class_Spravka_14) in an OLE DB database reached
 * through the shared connection FStart.Gds._OleCon2007, which must already be open because no
 * method here opens it. Create builds a new draft in memory only. Read loads one header together
 * with its two ordered row sections. FillList loads header summaries into ListSpr, and Delete_Spr
 * removes a record from the database and then from that list, so FillList has to run first.
 * MakeXML calls Read for each requested id and writes one XML packet file whose name carries a
 * daily unload counter kept in T_UNLOAD_SPRAVKA.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Reflection;

namespace RR {
   public static class Spravka_14
    {
       /// <summary>
       /// Holds the record built by Create; Create replaces it on every call, and no other method
       /// shown here reads it.
       /// </summary>
       public static Class_Spravka_14 CurrentSpravka;
       /// <summary>
       /// Stays null until FillList runs, and Delete_Spr calls Remove on it, so that call needs
       /// FillList to have filled it first.
       /// </summary>
       public static List<Class_Spravka_14> ListSpr;

       //Замена символов при выгрузке в XML
       public static string ReplaceToXML(string buf)
       {
           // The ampersand has to be replaced first, or the entities added by the later
           // replacements would be escaped a second time; for example "A&B<C" becomes
           // "A&amp;B&lt;C", whereas replacing "<" first would end up as "A&amp;B&amp;lt;C".
           buf = buf.Replace("&", "&amp;");
           buf = buf.Replace(">", "&gt;");
           buf = buf.Replace("<", "&lt;");
           buf = buf.Replace("\"", "&quot;");
           buf = buf.Replace("'", "&apos;");
           return buf;
       }

       //создание новой справки бюджетополучателем
       public static bool Create(string _SBP)
       {
           // Builds the draft in memory only, writes nothing to the database and always returns
           // true; any earlier CurrentSpravka is dropped.
           CurrentSpravka = new Class_Spravka_14();
           
           CurrentSpravka.CURRENT_YEAR = DateTime.Now.Year;
           CurrentSpravka.DATE_FORPRINT = DateTime.Now; ;
           // Status 1 is the draft status, the only one Read leaves editable (flgOnlyView false).
           CurrentSpravka.ID_STATUS = 1;
           CurrentSpravka.NAME_STATUS = "Черновик";
           // The codes start as empty strings instead of null, so later string handling of these
           // fields does not hit a null.
           CurrentSpravka.CODE_DEP = "";
           CurrentSpravka.CODE_QUESTION = "";
           CurrentSpravka.CODE_VIDIZM = "";
           CurrentSpravka.CODE_DOP_INFO = "";
           CurrentSpravka.CODE_SBP = _SBP;

           return true;
       }

       //второй способ заполнения данных по номеру спраквки в базе
       public static Class_Spravka_14 Read(int ID_SPRAVKA)
       {

           // These locals are reused by all three queries; the command and reader are replaced
           // before each new query.
           Class_Spravka_Data_R _CLass;
           Class_Spravka_Data_IST _CLass_I;
           OleDbCommand Com;
           OleDbDataReader dr;

           //Поиск по шапке
           string Sql = "SELECT Head.NUM_SPRAVKA, Head.ID_STATUS, Head.CURRENT_YEAR, Head.CODE_GLAVA, Head.CODE_DEP, Head.CODE_SBP, Head.CODE_GPRG, Head.DATE_FORPRINT, Head.DATE_CHANGE_STATUS, Head.FIO_EXECUTOR_CREATE, Head.POST_EXECUTOR_CREATE, Head.FIO_CHIEF, Head.POST_CHIEF, Head.FIO_MAIN_CHIEF, Head.POST_MAIN_CHIEF, Head.FIO_EXECUTOR_CHANGE, Head.POST_EXECUTOR_CHANGE, Head.OSNOVANIE, Head.CODE_VIDIZM, Head.DATE_OSNOVANIE, Head.NUM_OSNOVANIE, Head.CODE_QUESTION, Head.CODE_DOP_INFO, Head.BA_ITOGO_YEAR1, Head.BA_ITOGO_YEAR2, Head.BA_ITOGO_YEAR3, Head.IST_ITOGO_YEAR1, Head.IST_ITOGO_YEAR2, Head.IST_ITOGO_YEAR3, SPR_STATUS_SPRAVKA.NAME_STATUS, KLK_DEP.F_NAME_DEP AS NAME_DEP, KLK_VIDIZM.F_NAME_VIDIZM AS NAME_VIDIZM, KLK_QUESTION.F_NAME_QUESTION AS NAME_QUESTION, KLK_DOP_INFO.F_NAME_DOP_INFO AS NAME_DOP_INFO FROM ((((SPRAVKA_14_INFO AS Head LEFT JOIN SPR_STATUS_SPRAVKA ON Head.ID_STATUS = SPR_STATUS_SPRAVKA.ID_STATUS) LEFT JOIN KLK_DEP ON Head.CODE_DEP = KLK_DEP.CODE_DEP) LEFT JOIN KLK_VIDIZM ON Head.CODE_VIDIZM = KLK_VIDIZM.CODE_VIDIZM) LEFT JOIN KLK_QUESTION ON Head.CODE_QUESTION = KLK_QUESTION.CODE_QUESTION) LEFT JOIN KLK_DOP_INFO ON Head.CODE_DOP_INFO = KLK_DOP_INFO.CODE_DOP_INFO WHERE Head.ID_SPRAVKA = " + ID_SPRAVKA;

           // Stays null when the header query returns no row, and then Read returns null without
           // querying the row sections.
           Class_Spravka_14 CS = null;

           // The using disposes the command, and the finally closes the reader even if a cast
           // inside the loop throws.
           using (Com = new OleDbCommand(Sql, FStart.Gds._OleCon2007))
           {
               dr = Com.ExecuteReader();
               try
               {
               if (dr.HasRows)
               {
                   CS = new Class_Spravka_14();
                   // If several header rows match, each one overwrites the fields, so the last row
                   // read wins.
                   while (dr.Read())
                   {
                       CS.ID_SPRAVKA = ID_SPRAVKA;
                       // Direct casts need a non-null column; a DBNull value throws
                       // InvalidCastException out of Read.
                       CS.NUM_SPRAVKA = (int)dr["NUM_SPRAVKA"];
                       CS.ID_STATUS = (int)dr["ID_STATUS"];
                       CS.NAME_STATUS = dr["NAME_STATUS"].ToString();
                       // Any status other than 1 marks the record as view-only.
                       if (CS.ID_STATUS != 1) CS.flgOnlyView = true;
                       else CS.flgOnlyView = false;

                       CS.CODE_GLAVA = dr["CODE_GLAVA"].ToString();
                       CS.CURRENT_YEAR = (int)dr["CURRENT_YEAR"];
                       CS.CODE_DEP = dr["CODE_DEP"].ToString();
                       CS.NAME_DEP = dr["NAME_DEP"].ToString();
                       CS.CODE_SBP = dr["CODE_SBP"].ToString();
                       CS.CODE_GPRG = dr["CODE_GPRG"].ToString();
                       CS.DATE_FORPRINT = (DateTime)dr["DATE_FORPRINT"];
                       CS.FIO_EXECUTOR_CREATE = dr["FIO_EXECUTOR_CREATE"].ToString();
                       CS.POST_EXECUTOR_CREATE = dr["POST_EXECUTOR_CREATE"].ToString();
                       CS.FIO_CHIEF = dr["FIO_CHIEF"].ToString();
                       CS.POST_CHIEF = dr["POST_CHIEF"].ToString();
                       CS.FIO_MAIN_CHIEF = dr["FIO_MAIN_CHIEF"].ToString();
                       CS.POST_MAIN_CHIEF = dr["POST_MAIN_CHIEF"].ToString();
                       CS.FIO_EXECUTOR_CHANGE = dr["FIO_EXECUTOR_CHANGE"].ToString();
                       CS.POST_EXECUTOR_CHANGE = dr["POST_EXECUTOR_CHANGE"].ToString();
                       CS.CODE_VIDIZM = dr["CODE_VIDIZM"].ToString();
                       CS.NAME_VIDIZM = dr["NAME_VIDIZM"].ToString();
                       CS.OSNOVANIE = dr["OSNOVANIE"].ToString();
                       // DBNull.ToString() returns an empty string, which is how a missing date is
                       // detected and stored as null instead of failing the cast.
                       if (dr["DATE_OSNOVANIE"].ToString() != "")
                           CS.DATE_OSNOVANIE = (DateTime)dr["DATE_OSNOVANIE"];
                       else CS.DATE_OSNOVANIE = null;
                       CS.NUM_OSNOVANIE = dr["NUM_OSNOVANIE"].ToString();
                       CS.CODE_QUESTION = dr["CODE_QUESTION"].ToString();
                       CS.NAME_QUESTION = dr["NAME_QUESTION"].ToString();
                       CS.CODE_DOP_INFO = dr["CODE_DOP_INFO"].ToString();
                       // Convert.ToDecimal throws on DBNull, so every total column must hold a
                       // value.
                       CS.BA_ITOGO_YEAR1 = Convert.ToDecimal(dr["BA_ITOGO_YEAR1"]);
                       CS.BA_ITOGO_YEAR2 = Convert.ToDecimal(dr["BA_ITOGO_YEAR2"]);
                       CS.BA_ITOGO_YEAR3 = Convert.ToDecimal(dr["BA_ITOGO_YEAR3"]);
                       CS.IST_ITOGO_YEAR1 = Convert.ToDecimal(dr["IST_ITOGO_YEAR1"]);
                       CS.IST_ITOGO_YEAR2 = Convert.ToDecimal(dr["IST_ITOGO_YEAR2"]);
                       CS.IST_ITOGO_YEAR3 = Convert.ToDecimal(dr["IST_ITOGO_YEAR3"]);
                   }
               }
               }
               finally
               {
                   dr.Close();
               }
           }

           // A missing header ends the load here; MakeXML treats the resulting null as "skip this
           // id".
           if (CS == null) return null;

           //Поиск по Первый раздел
           CS.ListDataPart_I = new List<Class_Spravka_Data_R>();
           CS.ListDataPart_I.Clear();
           // The ordering by classification codes makes ListDataPart_I[0] the row with the lowest
           // codes, and MakeXML reads the statement-level classification from that row.
           Sql = "SELECT * FROM SPRAVKA_14_ROW_BA WHERE ID_SPRAVKA = " + ID_SPRAVKA + " ORDER BY CODE_RAZDEL, CODE_PODRAZDEL, CODE_STATIA, CODE_VID, CODE_KOSGU";
           using (Com = new OleDbCommand(Sql, FStart.Gds._OleCon2007))
           {
               dr = Com.ExecuteReader();
               if (dr.HasRows)
               {
                   while (dr.Read())
                   {
                       _CLass = new Class_Spravka_Data_R();
                       _CLass.ID_ROW = (int)dr["ID_ROW"];
                       _CLass.ID_SPRAVKA = (int)dr["ID_SPRAVKA"];
                       _CLass.CODE_GLAVA = dr["CODE_GLAVA"].ToString();
                       _CLass.CODE_KOSGU = dr["CODE_KOSGU"].ToString();
                       // Section and subsection are joined into one code, for example "01" + "04"
                       // = "0104". MakeXML splits it back with Substring(0, 2) and Substring(2,
                       // 2), so it relies on at least four characters.
                       _CLass.CODE_RAZDEL = dr["CODE_RAZDEL"].ToString() + dr["CODE_PODRAZDEL"].ToString();
                       _CLass.CODE_STATIA = dr["CODE_STATIA"].ToString();
                       _CLass.CODE_VID = dr["CODE_VID"].ToString();
                       _CLass.CODE_KOSGU = dr["CODE_KOSGU"].ToString();
                       _CLass.COMMENT = dr["COMMENT"].ToString();
                       _CLass.SUM_YEAR1 = Convert.ToDecimal(dr["SUM_YEAR1"]);
                       _CLass.SUM_YEAR2 = Convert.ToDecimal(dr["SUM_YEAR2"]);
                       _CLass.SUM_YEAR3 = Convert.ToDecimal(dr["SUM_YEAR3"]);

                       CS.ListDataPart_I.Add(_CLass);
                   }
               }
               // The reader is closed before the next query reuses the connection.
               dr.Close();
           }


           //Поиск по Второй раздел
           CS.ListDataPart_II = new List<Class_Spravka_Data_IST>();
           CS.ListDataPart_II.Clear();
           // Ordering by CODE_IST fixes the sequence, and so the IDSTR numbers, of the section II
           // rows in the XML.
           Sql = "SELECT * FROM SPRAVKA_14_ROW_IST WHERE ID_SPRAVKA = " + ID_SPRAVKA + " ORDER BY CODE_IST";
           using (Com = new OleDbCommand(Sql, FStart.Gds._OleCon2007))
           {
               dr = Com.ExecuteReader();
               if (dr.HasRows)
               {
                   while (dr.Read())
                   {
                       _CLass_I = new Class_Spravka_Data_IST();
                       _CLass_I.ID_ROW = (int)dr["ID_ROW"];
                       _CLass_I.ID_SPRAVKA = (int)dr["ID_SPRAVKA"];
                       _CLass_I.CODE_GLAVA = dr["CODE_GLAVA"].ToString();
                       _CLass_I.CODE_IST = dr["CODE_IST"].ToString();
                       _CLass_I.COMMENT = dr["COMMENT"].ToString();
                       _CLass_I.SUM_YEAR1 = Convert.ToDecimal(dr["SUM_YEAR1"]);
                       _CLass_I.SUM_YEAR2 = Convert.ToDecimal(dr["SUM_YEAR2"]);
                       _CLass_I.SUM_YEAR3 = Convert.ToDecimal(dr["SUM_YEAR3"]);

                       CS.ListDataPart_II.Add(_CLass_I);
                   }
               }
               dr.Close();
           }


           // Returns a new object and does not change CurrentSpravka or ListSpr.
           return CS;

       }

       public static void FillList()
       {
           // Each call replaces ListSpr with a new list of every header row, with no filter.
           ListSpr = new List<Class_Spravka_14>();
           ListSpr.Clear();
           // Loads only header and status columns (including SERVER); row sections are not loaded
           // here, so use Read for full data.
           string Sql = "SELECT Head_Spr.ID_SPRAVKA,Head_Spr.NUM_SPRAVKA,Head_Spr.DATE_FORPRINT,Head_Spr.DATE_CHANGE_STATUS,Head_Spr.CODE_DEP,Head_Spr.FIO_EXECUTOR_CHANGE,Head_Spr.CODE_VIDIZM,Head_Spr.BA_ITOGO_YEAR1,Head_Spr.BA_ITOGO_YEAR2,Head_Spr.BA_ITOGO_YEAR3,Head_Spr.IST_ITOGO_YEAR1,Head_Spr.IST_ITOGO_YEAR2,Head_Spr.IST_ITOGO_YEAR3, Head_Spr.SERVER, Head_Spr.CODE_DOP_INFO,Head_Spr.CODE_QUESTION,SPR_STATUS_SPRAVKA.ID_STATUS,SPR_STATUS_SPRAVKA.NAME_STATUS FROM SPRAVKA_14_INFO as Head_Spr LEFT JOIN SPR_STATUS_SPRAVKA on SPR_STATUS_SPRAVKA.ID_STATUS = Head_Spr.ID_STATUS ";
           OleDbCommand Com = new OleDbCommand(Sql, FStart.Gds._OleCon2007);

           OleDbDataReader dr = Com.ExecuteReader();

           try
           {
           while (dr.Read()) {
               Class_Spravka_14 _Class = new Class_Spravka_14();		
                    _Class.ID_SPRAVKA = (int)dr["ID_SPRAVKA"];	
                    _Class.NUM_SPRAVKA = (int)dr["NUM_SPRAVKA"];	
                    _Class.DATE_FORPRINT = (DateTime)dr["DATE_FORPRINT"];
                    _Class.Server = dr["SERVER"].ToString();
                    // An empty ToString() means DBNull, which is stored as null instead of failing
                    // the DateTime cast.
                    if (dr["DATE_CHANGE_STATUS"].ToString() != "")
                       _Class.DATE_CHANGE_STATUS = (DateTime)dr["DATE_CHANGE_STATUS"];
                   else
                       _Class.DATE_CHANGE_STATUS = null;
                       _Class.CODE_DEP = dr["CODE_DEP"].ToString();
                       _Class.FIO_EXECUTOR_CHANGE = dr["FIO_EXECUTOR_CHANGE"].ToString();
                       _Class.CODE_VIDIZM = dr["CODE_VIDIZM"].ToString();
                    _Class.BA_ITOGO_YEAR1 = Convert.ToDecimal(dr["BA_ITOGO_YEAR1"]);
                    _Class.BA_ITOGO_YEAR2 = Convert.ToDecimal(dr["BA_ITOGO_YEAR2"]);
                    _Class.BA_ITOGO_YEAR3 = Convert.ToDecimal(dr["BA_ITOGO_YEAR3"]);
                    _Class.IST_ITOGO_YEAR1 = Convert.ToDecimal(dr["IST_ITOGO_YEAR1"]);
                    _Class.IST_ITOGO_YEAR2 = Convert.ToDecimal(dr["IST_ITOGO_YEAR2"]);
                    _Class.IST_ITOGO_YEAR3 = Convert.ToDecimal(dr["IST_ITOGO_YEAR3"]);
                    // ID_STATUS comes from the LEFT JOINed status table, so a header whose status
                    // has no match yields DBNull and this cast throws.
                    _Class.ID_STATUS = (int)dr["ID_STATUS"];
                    _Class.NAME_STATUS = dr["NAME_STATUS"].ToString();
                    _Class.CODE_DOP_INFO = dr["CODE_DOP_INFO"].ToString();
                    _Class.CODE_QUESTION = dr["CODE_QUESTION"].ToString();
                   
               ListSpr.Add(_Class);
           }
           }
           finally
           {
               // The finally closes the reader and disposes the command even when a cast throws
               // partway through the list.
               dr.Close();
               Com.Dispose();
           }

       }

               //function to complete delete spravkaions
               public static void Delete_Spr(Class_Spravka_14 _Class_Spr)
               {
                   // The header and both row tables are deleted by separate commands run in turn.
                   // If one throws, the earlier deletes stay applied and the list is left
                   // unchanged.
                   string Sql = "Delete From SPRAVKA_14_INFO Where ID_SPRAVKA = " + _Class_Spr.ID_SPRAVKA;
                   OleDbCommand Com = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
                   Com.ExecuteNonQuery();

                   Sql = "Delete From SPRAVKA_14_ROW_BA Where ID_SPRAVKA = " + _Class_Spr.ID_SPRAVKA;
                   Com = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
                   Com.ExecuteNonQuery();

                   Sql = "Delete From SPRAVKA_14_ROW_IST Where ID_SPRAVKA = " + _Class_Spr.ID_SPRAVKA;
                   Com = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
                   Com.ExecuteNonQuery();

                   // List.Remove returns false and changes nothing when the object is not in
                   // ListSpr.
                   ListSpr.Remove(_Class_Spr);
               }

               #region MakeXML
               
               //function MAKE XML
               public static bool MakeXML(List<int> ListNumSpr, string _CODE_DEP, string _SERVER)
               {
                   // Becomes true only after at least one statement is written, so a cancelled
                   // dialog, an empty id list or ids with no header all return false.
                   bool flgOk = false;
                   try
                   {
                       //---имя файла----------
                       string NameFile = "";
                       // The file name is built as Glava code + department code + two-digit year +
                       // two-digit month + two-digit day + unload counter + server flag + "14".
                       NameFile = FStart.GGlava._Code_Glava;
                       NameFile += _CODE_DEP;
                       // Takes the last two digits of the year, for example "2024".Substring(2, 2)
                       // = "24"; a month of 3 then adds "03".
                       NameFile += DateTime.Now.Year.ToString().Substring(2, 2);
                       NameFile += DateTime.Now.Month.ToString("00");
                       // Finds today's highest unload number for sign '14'. The date is written in
                       // invariant MM/dd/yyyy form inside # delimiters, the Access date literal
                       // syntax.
                       string Sql = "SELECT MAX(NUMBER_UNLOAD) AS NUM FROM T_UNLOAD_SPRAVKA WHERE SIGN_SPRAVKA = '14' AND DATE_UNLOAD = #" + DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#";
                       OleDbCommand Com = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
                       OleDbDataReader dr = Com.ExecuteReader();
                       // Despite its name this is the day's unload counter that goes into the file
                       // name, not the day of the month.
                       int day = 0;
                       // MAX returns one row even when nothing matches; NUM is then DBNull, and
                       // that is what sends control to the insert branch.
                       while (dr.Read())
                           if (dr["NUM"].ToString() != "")
                           {
                               // The next counter is the stored one plus one (stored 2 gives 3),
                               // and today's row is updated with it and the current user's name.
                               day = Convert.ToInt16(dr["NUM"]) + 1;
                               Sql = "UPDATE T_UNLOAD_SPRAVKA SET NUMBER_UNLOAD =  " + day + ", FIO_UNLOAD = ?" + " WHERE SIGN_SPRAVKA = '14' AND DATE_UNLOAD = #" + DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#";
                               Com = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
                               // OLE DB binds "?" placeholders by position, so the parameter name
                               // is not matched; a null user name is sent as an empty string.
                               Com.Parameters.AddWithValue("@FIO_UNLOAD", FStart.GUser._Fio ?? "");
                               Com.ExecuteNonQuery();

                           }
                           else
                           {
                               // The first unload of the day uses counter 0 and inserts the row
                               // for today.
                               day = 0;
                               Sql = "INSERT INTO T_UNLOAD_SPRAVKA(SIGN_SPRAVKA,DATE_UNLOAD,NUMBER_UNLOAD,FIO_UNLOAD) VALUES('14',#" + DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#, " + day + ", ?)";
                               Com = new OleDbCommand(Sql, FStart.Gds._OleCon2007);
                               Com.Parameters.AddWithValue("@FIO_UNLOAD", FStart.GUser._Fio ?? "");
                               Com.ExecuteNonQuery();
                           }
                       // The counter has already been saved at this point, before the save dialog
                       // opens, so cancelling still uses up a number.
                       dr.Close();

                       NameFile += DateTime.Now.Day.ToString("00");
                       // The counter is padded to two digits, for example 3 becomes "03"; 100 or
                       // more gives three digits.
                       NameFile += day.ToString("00");
                       //---------------------
                       //_SERVER == "2" если СЕРВЕР
                       NameFile += _SERVER;
                       NameFile += "14";
                       SaveFileDialog Fsave = new SaveFileDialog();
                       Fsave.FileName = NameFile;
                       Fsave.DefaultExt = "xml";
                       Fsave.Filter = "Файлы XML (*.xml)|*.xml";
                       // In server mode ("2") the user is warned and the dialog starts in a preset
                       // location.
                       if (_SERVER == "2")
                       {
                           MessageBox.Show("Информация должна быть выгружена на съемный флеш-накопитель.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                           Fsave.InitialDirectory = @"::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
                       }
                       if (Fsave.ShowDialog() == DialogResult.OK)
                       {
                           //---------Проверка на запись в каталог А----------
                           while (Fsave.FileName.Substring(0, 1) == "A" && _SERVER == "2")
                           {

                               MessageBox.Show("Запись на диск А запрещена! Воспользуйтесь съемным флеш-накопителем!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                               if (Fsave.ShowDialog() == DialogResult.Cancel) return flgOk;

                           }
                           //-------------------------------------------------				  
                           FileInfo _info = new FileInfo(Fsave.FileName);
                           // Only the chosen folder is kept; the file is always named NameFile
                           // plus ".xml", whatever name the user typed, and File.Create overwrites
                           // an existing file.
                           string FullNameFile = _info.Directory + @"\" + NameFile + @".xml";
                           FileStream fs = File.Create(FullNameFile);
                           // Writes in code page 1251 to match the encoding named in the XML
                           // declaration on the next line.
                           using (StreamWriter f = new StreamWriter(fs, Encoding.GetEncoding(1251)))
                           {
                               f.WriteLine(@"<?xml version=""1.0"" encoding=""WINDOWS-1251"" standalone=""yes""?>");
                               // The version attribute is taken from the executing assembly's
                               // version.
                               f.WriteLine(@"<PACKET_ED xmlns=""urn:mfrf-ru:ed:v2.0"" FORMAT_VERSION=""2012.01"" SOFTWARE_PRODUCT=""*ГРС_СПРАВКИ"" SOFTWARE_PRODUCT_VERSION=""" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Trim() + @""">");
                               Class_Spravka_14 CS = null;
                               // Ids are written in list order; an id whose header is not found is
                               // skipped without any message.
                               foreach (int I in ListNumSpr)
                               {
                                   CS = Read(I);
                                   if (CS != null)
                                   {
                                       f.WriteLine("<STATEMENT>");
                                       // Only the CodeName attributes and free-text fields go
                                       // through ReplaceToXML; the code values themselves are
                                       // written as they are.
                                       f.WriteLine("<CODE_SBP CodeName=\"" + ReplaceToXML(InfCode.infSBP(CS.CODE_SBP.ToString())) + "\">" + CS.CODE_SBP.ToString() + "</CODE_SBP>");
                                       f.WriteLine("<CODE_GRBS CodeName=\"" + ReplaceToXML(InfCode.infGRBS(CS.CODE_GLAVA.ToString())) + "\">" + CS.CODE_GLAVA.ToString() + "</CODE_GRBS>");
                                       f.WriteLine("<DATE_FORM>" + CS.DATE_FORPRINT.ToString("yyyy-MM-dd") + "</DATE_FORM>");
                                       f.WriteLine("<FIN_YEAR>" + CS.CURRENT_YEAR.ToString() + "</FIN_YEAR>");
                                       f.WriteLine("<CODE_DEP CodeName=\"" + ReplaceToXML(InfCode.infDep(CS.CODE_DEP.ToString())) + "\">" + CS.CODE_DEP.ToString() + "</CODE_DEP>");
                                       f.WriteLine("<CODE_IZM CodeName=\"" + ReplaceToXML(InfCode.infVIzm(CS.CODE_VIDIZM.ToString())) + "\">" + CS.CODE_VIDIZM.ToString() + "</CODE_IZM>");
                                       f.WriteLine("<CODE_GP CodeName=\"" + ReplaceToXML(InfCode.infGPRG(CS.CODE_GPRG.ToString())) + "\">" + CS.CODE_GPRG + "</CODE_GP>");
                                       if (CS.ListDataPart_I.Count > 0)
                                       {
                                           // The section name is looked up with subsection "00":
                                           // for CODE_RAZDEL "0104" the element holds "01" and the
                                           // lookup key is "0100", while CODE_PRD holds "04".
                                           f.WriteLine("<CODE_RD CodeName=\"" + ReplaceToXML(InfCode.infRD(CS.ListDataPart_I[0].CODE_RAZDEL.Substring(0, 2) + "00")) + "\">" + CS.ListDataPart_I[0].CODE_RAZDEL.Substring(0, 2) + "</CODE_RD>");
                                           f.WriteLine("<CODE_PRD CodeName=\"" + ReplaceToXML(InfCode.infRD(CS.ListDataPart_I[0].CODE_RAZDEL)) + "\">" + CS.ListDataPart_I[0].CODE_RAZDEL.Substring(2, 2) + "</CODE_PRD>");
                                           f.WriteLine("<CODE_CS CodeName=\"" + ReplaceToXML(InfCode.infStatia(CS.ListDataPart_I[0].CODE_STATIA)) + "\">" + CS.ListDataPart_I[0].CODE_STATIA + "</CODE_CS>");
                                           f.WriteLine("<CODE_VR CodeName=\"" + ReplaceToXML(InfCode.infVR(CS.ListDataPart_I[0].CODE_VID)) + "\">" + CS.ListDataPart_I[0].CODE_VID + "</CODE_VR>");
                                       }
                                       else
                                       {
                                           f.WriteLine("<CODE_RD CodeName=\"\">" + "</CODE_RD>");
                                           f.WriteLine("<CODE_PRD CodeName=\"\">" + "</CODE_PRD>");
                                           f.WriteLine("<CODE_CS CodeName=\"\">" + "</CODE_CS>");
                                           f.WriteLine("<CODE_VR CodeName=\"\">" + "</CODE_VR>");
                                       }
                                       // Replace("20", "") removes every occurrence of "20" from
                                       // the question code, for example "2005" becomes "05".
                                       f.WriteLine("<CODE_NP CodeName=\"" + ReplaceToXML(InfCode.infQuestion(CS.CODE_QUESTION.ToString())) + "\">" + CS.CODE_QUESTION.Replace("20", "") + "</CODE_NP>");
                                       //Добавлено в соответствии с новой XML 
                                       f.WriteLine("<OSNOV_IZM>" + ReplaceToXML(CS.OSNOVANIE.ToString()) + "</OSNOV_IZM>");
                                       if (CS.DATE_OSNOVANIE != null)
                                           f.WriteLine("<DATE_OSNOV_IZM>" + CS.DATE_OSNOVANIE.Value.ToString("yyyy-MM-dd") + "</DATE_OSNOV_IZM>");
                                       else
                                           f.WriteLine("<DATE_OSNOV_IZM>" + "</DATE_OSNOV_IZM>");
                                       f.WriteLine("<NUM_OSNOV_IZM>" + ReplaceToXML(CS.NUM_OSNOVANIE.ToString()) + "</NUM_OSNOV_IZM>");
                                       // The control sum is Cls_CRC16.CalcCRC16 applied to the
                                       // text of CS.MakeKsSpravka().
                                       f.WriteLine("<KONTR_SUM>" + ElPacketAnswer.Cls_CRC16.CalcCRC16(CS.MakeKsSpravka().ToString()) + "</KONTR_SUM>");

                                       //Первый раздел
                                       if (CS.ListDataPart_I != null && CS.ListDataPart_I.Count > 0)
                                       {
                                           f.WriteLine("<RAZDEL IDRAZDEL=\"1\">");
                                           for (int i = 0; i < CS.ListDataPart_I.Count; i++)
                                           {
                                               // IDSTR numbers rows from 1 in the order Read
                                               // returned them.
                                               f.WriteLine("<STR IDSTR=\"" + (i + 1) + "\">");
                                               Class_Spravka_Data_R _Class = CS.ListDataPart_I[i];
                                               f.WriteLine("<CODE_KOSGU CodeName=\"" + ReplaceToXML(InfCode.infKOSGU(_Class.CODE_KOSGU.ToString())) + "\">" + _Class.CODE_KOSGU + "</CODE_KOSGU>");
                                               // Sums are multiplied by 10 and formatted with
                                               // "##0", which gives a whole number: 12.345 gives
                                               // 123.45 and is written as "123", and 0 is written
                                               // as "0".
                                               f.WriteLine("<SUM_GOD>" + (_Class.SUM_YEAR1 * 10).ToString("##0") + "</SUM_GOD>");
                                               f.WriteLine("<SUM_GOD1>" + (_Class.SUM_YEAR2*10).ToString("##0") + "</SUM_GOD1>");
                                               f.WriteLine("<SUM_GOD2>" + (_Class.SUM_YEAR3*10).ToString("##0") + "</SUM_GOD2>");
                                                  f.WriteLine("</STR>");
                                           }
                                           f.WriteLine("</RAZDEL>");
                                       }

                                       //Второй раздел
                                       if (CS.ListDataPart_II != null && CS.ListDataPart_II.Count > 0)
                                       {
                                           f.WriteLine("<RAZDEL IDRAZDEL=\"2\">");
                                           for (int i = 0; i < CS.ListDataPart_II.Count; i++)
                                           {
                                               f.WriteLine("<STR IDSTR=\"" + (i + 1) + "\">");
                                               Class_Spravka_Data_IST _Class = CS.ListDataPart_II[i];
                                               f.WriteLine("<CODE_IST CodeName=\"" + ReplaceToXML(InfCode.infIst(_Class.CODE_IST.ToString())) + "\">" + _Class.CODE_IST + "</CODE_IST>");
                                               f.WriteLine("<SUM_GOD>" + (_Class.SUM_YEAR1*10).ToString("##0") + "</SUM_GOD>");
                                               f.WriteLine("<SUM_GOD1>" + (_Class.SUM_YEAR2*10).ToString("##0") + "</SUM_GOD1>");
                                               f.WriteLine("<SUM_GOD2>" + (_Class.SUM_YEAR3*10).ToString("##0") + "</SUM_GOD2>");
                                               f.WriteLine("</STR>");
                                           }
                                           f.WriteLine("</RAZDEL>");
                                       }

                                       f.WriteLine("</STATEMENT>");
                                       // Marks that at least one statement has been written, which
                                       // is what makes the method return true.
                                       if (!flgOk) flgOk = true;
                                   }
                               }
                               // The executor block is written once per file, after all
                               // statements, from the logged-in user. A null post, name or phone
                               // makes Trim throw, and the catch below then returns false.
                               f.WriteLine("<EXECUTOR>");
                               f.WriteLine("<POST>" + ReplaceToXML(FStart.GUser._Dolg.Trim()) + "</POST>");
                               f.WriteLine("<FIO>" + ReplaceToXML(FStart.GUser._Fio.Trim()) + "</FIO>");
                               f.WriteLine("<PHONE>" + ReplaceToXML(FStart.GUser._Num_Phone.Trim()) + "</PHONE>");
                               f.WriteLine("</EXECUTOR>");
                               f.WriteLine("</PACKET_ED>");
                               // Closing the writer flushes the buffered text before the stream is
                               // closed and the success message is shown.
                               f.Close();
                               fs.Close();
                               MessageBox.Show("Файл с именем <<" + NameFile + ".xml>> выгружен!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                           }
                       }
                   }
                   catch
                   {
                       // Any exception anywhere in the export, including database, dialog or file
                       // errors, gives false and a generic error message without the exception
                       // details.
                       flgOk = false;
                       MessageBox.Show("Произошла ошибка!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                   }
                   return flgOk;
               }
               #endregion
    }
}
