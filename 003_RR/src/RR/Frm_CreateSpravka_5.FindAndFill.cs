/*
 * Drives the data-entry side of the Frm_CreateSpravka_5 form. AnalizeVidIzm reads the selected vid
 * izm, question and dop info codes and sets shared ClassControls flags. It then calls FillCmb_BK,
 * which fills the BA, LBO and IST code combos from those flags. CalcItogo writes the per-year
 * totals of the three list views into text boxes. ControlSave checks the inputs and enables or
 * disables the buttons. The FindAddedEl_* methods tell it whether the picked code already has a
 * row. FillClassSpravka copies the form into Spravka_5.CurrentSpravka and reparses the totals that
 * CalcItogo wrote, so CalcItogo has to run before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using CYVANO;
namespace RR
{

    public partial class Frm_CreateSpravka_5 : Form
    {
        /// <summary>
        /// Turns the selected vid izm, question and dop info codes into ClassControls flags that
        /// decide which sections (BA, LBO, IST) are open. It also fills the basis text from the
        /// Realationship._Relation template and finishes by refilling the combos for the open
        /// sections.
        /// </summary>
        public void AnalizeVidIzm()
        {
            //нужно для анализа, к какому кол-ву таблиц (информация/бк БА, информация/бк ЛСС, бк ИФ и т.д.) привязано основание для ВнИзм - для принятия решения, закрывать _или_ нет
            string CodeQst;
            string CodeDopInfo;
            string CodeVidIzm = "";
            CodeQst = "";
            CodeDopInfo = "";
            // Each Tag holds the selected lookup object. A missing selection leaves its code as
            // "", which is exactly what the empty-dop-info branch below tests for.
            if (txtQuestion.Tag != null)
                CodeQst = ((Class_QUESTION)(txtQuestion.Tag)).CODE_QUESTION;
            if (txtDopInfo.Tag != null)
                CodeDopInfo = ((Class_DOP_INFO)(txtDopInfo.Tag)).CODE_DOP_INFO;

            // Every flag is reset on each call, so a section only stays open if one of the
            // branches below opens it again.
            ClassControls.EnBA = false;
            ClassControls.EnLBO = false;
            ClassControls.EnIST = false;
            ClassControls.BaWithLbo = false;//поиск бк для бк БА без учета LBO
            ClassControls.BA = 0;

            if (txtVidIzm.Tag != null)
                CodeVidIzm = ((Class_VidIzm)(txtVidIzm.Tag)).CODE_VIDIZM;
            else
            {
                // Without a vid izm the method returns before FillCmb_BK. All section flags stay
                // false, but the combos keep whatever items they had.
                setParametr();
                txtOsn.Text = "";
                return;
            }


            // Worked case: vid izm "081", no question, no dop info. The first three branches fail,
            // and the fourth opens BA, LBO and IST with BA = 2 and BaWithLbo = true. Vid izm "111"
            // with question "501" matches no branch, so nothing opens. The same happens for a dop
            // info code other than "1" or "".
            if (CodeVidIzm == "111" && CodeQst != "501")
            {
                //- видИзм=111 и вопрос<>501 ,_ закроем lbo
                ClassControls.EnLBO = true;
            }
            else if (CodeVidIzm != "111" && CodeQst == "501")
            {
                //- видизм<>111 и вопрос=501 ,_ закроем ba
                ClassControls.EnBA = true;
                // BA selects the source list in FillCmb_BK: 1 reads CollectionSpr.ListBK_PUB and 2
                // reads CollectionSpr.ListBK_BA.
                ClassControls.BA = 1;

            }
            else if (CodeVidIzm != "111" && CodeQst != "501" && CodeDopInfo == "1")
            {
                //- видизм<>111 и вопрос<>501 ист=1 ,_ закроем и ba и lbo 
                ClassControls.EnBA = true;
                ClassControls.EnLBO = true;
                ClassControls.EnIST = true;
                ClassControls.BA = 2;
            }
            else if (CodeVidIzm != "111" && CodeQst != "501" && CodeDopInfo == "")
            {
                //- видизм<>111 и вопрос<>501 и ist пустой ,_ закроем ba и lbo 
                ClassControls.EnBA = true;
                ClassControls.EnLBO = true;
                ClassControls.EnIST = true;
                // FillCmb_BK does not read BaWithLbo; only the flag is recorded here.
                ClassControls.BaWithLbo = true;//поиск бк для бк БА с учетом LBO
                ClassControls.BA = 2;
            }

            //анализ количества дополнительных строк
            if (Realationship._Relation.Where(actList => actList[0] == CodeVidIzm).Count() > 0)
            {
                if (CodeVidIzm == "081")
                {
                    setParametr();
                    // For "081" the template loses its "часть ___ " placeholder. The word goes
                    // into txtPartOne, and txtPartChange is cleared for the user's number.
                    // ControlSave later demands txtPartChange for 081–083, and FillClassSpravka
                    // joins the three pieces back together.
                    txtPartOne.Text = "часть";
                    txtPartChange.Text = "";
                    txtOsn.Text = Realationship._Relation.Where(actList => actList[0] == CodeVidIzm).First()[1].Replace("часть ___ ", "");
                }
                else if (CodeVidIzm == "082" || CodeVidIzm == "083")
                {
                    setParametr();
                    // "082" and "083" follow the same pattern with the "пункт ___ " placeholder.
                    txtPartOne.Text = "пункт";
                    txtPartChange.Text = "";
                    txtOsn.Text = Realationship._Relation.Where(actList => actList[0] == CodeVidIzm).First()[1].Replace("пункт ___ ", "");
                }
                else
                {
                    setParametr();
                    txtPartOne.Text = "";
                    txtPartChange.Text = "";
                    // Any other listed code takes the template text unchanged, with no part
                    // fields.
                    txtOsn.Text = Realationship._Relation.Where(actList => actList[0] == CodeVidIzm).First()[1];
                }
            }
            else
            {
                // A code with no template clears the basis and both part fields.
                setParametr();
                txtPartOne.Text = "";
                txtPartChange.Text = "";
                txtOsn.Text = "";
            }

            // The combos are filled last because FillCmb_BK reads the flags set above.
            FillCmb_BK();
        }

        /// <summary>
        /// Refills the three code combos for whichever sections AnalizeVidIzm opened, and marks the
        /// row entry as usable through ClassControls.EnStrings.
        /// </summary>
        public void FillCmb_BK()
        {
            // All three combos are cleared first, so a section whose flag is false ends up with an
            // empty combo.
            cmbIST.Items.Clear();
            cmbBK_BA.Items.Clear();
            cmbBK_LBO.Items.Clear();
            if (txtVidIzm.Tag != null)
            {
                if (ClassControls.EnBA)
                {
                    cmbBK_BA.Items.Clear();
                    switch (ClassControls.BA)
                    {

                        case 1:
                            // Sorting and then grouping by the code string gives one group per
                            // distinct string, in sorted order. Only the Key is added, so
                            // duplicates collapse: rows "A", "B", "A" produce the items "A" and
                            // "B".
                            var bkBA1 = ((from rows in CollectionSpr.ListBK_PUB orderby rows.BK_STR_BA select rows).GroupBy(ActList => ActList.BK_STR_BA).ToList());
                            for (int i = 0; i < bkBA1.Count; i++)
                            {
                                cmbBK_BA.Items.Add(bkBA1[i].Key);
                            }
                            break;

                        case 2:
                            var bkBA2 = ((from rows in CollectionSpr.ListBK_BA orderby rows.BK_STR_BA select rows).GroupBy(ActList => ActList.BK_STR_BA).ToList());
                            for (int i = 0; i < bkBA2.Count; i++)
                            {
                                cmbBK_BA.Items.Add(bkBA2[i].Key);
                            }
                            break;

                    }
                    // When Dop_BK reports that its table exists, its entries are added after the
                    // sorted ones. The boolean passed differs between BA (true) and LBO (false).
                    if (Dop_BK.Existence_Table_KLK_DOP_BK()) Dop_BK.Add_BK_To_ComboBox(cmbBK_BA, true);
                    // No item is preselected, so the user has to pick one. Until then
                    // FindAddedEl_BA returns 666 and Add stays disabled.
                    cmbBK_BA.SelectedIndex = -1;


                }

                if (ClassControls.EnLBO)
                {
                    var bkLBO = ((from rows in CollectionSpr.ListBK_LBO orderby rows.BK_STR_LBO select rows).GroupBy(ActList => ActList.BK_STR_LBO).ToList());
                    for (int i = 0; i < bkLBO.Count; i++)
                    {
                        cmbBK_LBO.Items.Add(bkLBO[i].Key);
                    }
                    if (Dop_BK.Existence_Table_KLK_DOP_BK()) Dop_BK.Add_BK_To_ComboBox(cmbBK_LBO, false);
                    cmbBK_LBO.SelectedIndex = -1;
                }

                if (ClassControls.EnIST)
                {
                    var bkIST = ((from rows in CollectionSpr.ListIST orderby rows.CODE_IST select rows).GroupBy(ActList => ActList.CODE_IST).ToList());
                    for (int i = 0; i < bkIST.Count; i++)
                    {
                        cmbIST.Items.Add(bkIST[i].Key);
                    }
                    cmbIST.SelectedIndex = -1;
                }

                // EnStrings is only set when a vid izm is present. ControlSave combines it with
                // each section flag to enable the group boxes.
                ClassControls.EnStrings = true;
            }
        }

        /// <summary>
        /// Sums the three year columns of each list view into its total boxes. It also records in
        /// ClassControls.MakeR and MakeIST whether any rows exist: MakeR covers BA and LBO
        /// together, MakeIST covers IST.
        /// </summary>
        private void CalcItogo()
        {
            decimal sum1 = 0;
            decimal sum2 = 0;
            decimal sum3 = 0;

            // Both flags start false and are set only by a non-empty list below, so clearing every
            // list leaves both false.
            ClassControls.MakeR = false;
            ClassControls.MakeIST = false;

            if (listViewBA.Items.Count > 0)
            {
                foreach (ListViewItem rowList in listViewBA.Items)
                {
                    // Each BA and LBO row's Tag must be a Class_Spravka_Data_R, otherwise the cast
                    // throws InvalidCastException.
                    sum1 = sum1 + ((Class_Spravka_Data_R)rowList.Tag).SUM_YEAR1;
                    sum2 = sum2 + ((Class_Spravka_Data_R)rowList.Tag).SUM_YEAR2;
                    sum3 = sum3 + ((Class_Spravka_Data_R)rowList.Tag).SUM_YEAR3;
                }

                ClassControls.MakeR = true;
            }

            // "#,##0.0" rounds to one decimal and groups thousands by the current culture. For
            // example, 1234.56 shows as "1,234.6" under en-US. An empty list shows "0.0".
            txtSummBA1_itogo.Text = sum1.ToString("#,##0.0");
            txtSummBA2_itogo.Text = sum2.ToString("#,##0.0");
            txtSummBA3_itogo.Text = sum3.ToString("#,##0.0");

            // The same accumulators are reused, so they have to be zeroed before each list.
            sum1 = 0;
            sum2 = 0;
            sum3 = 0;

            if (listViewLBO.Items.Count > 0)
            {
                foreach (ListViewItem rowList in listViewLBO.Items)
                {
                    sum1 = sum1 + ((Class_Spravka_Data_R)rowList.Tag).SUM_YEAR1;
                    sum2 = sum2 + ((Class_Spravka_Data_R)rowList.Tag).SUM_YEAR2;
                    sum3 = sum3 + ((Class_Spravka_Data_R)rowList.Tag).SUM_YEAR3;
                }

                ClassControls.MakeR = true;
            }

            txtSummLBO1_itogo.Text = sum1.ToString("#,##0.0");
            txtSummLBO2_itogo.Text = sum2.ToString("#,##0.0");
            txtSummLBO3_itogo.Text = sum3.ToString("#,##0.0");

            sum1 = 0;
            sum2 = 0;
            sum3 = 0;

            if (listViewIST.Items.Count > 0)
            {
                foreach (ListViewItem rowList in listViewIST.Items)
                {
                    // IST rows carry Class_Spravka_Data_IST tags, not the R type used above.
                    sum1 = sum1 + ((Class_Spravka_Data_IST)rowList.Tag).SUM_YEAR1;
                    sum2 = sum2 + ((Class_Spravka_Data_IST)rowList.Tag).SUM_YEAR2;
                    sum3 = sum3 + ((Class_Spravka_Data_IST)rowList.Tag).SUM_YEAR3;
                }

                ClassControls.MakeIST = true;
            }

            txtSummIST1_itogo.Text = sum1.ToString("#,##0.0");
            txtSummIST2_itogo.Text = sum2.ToString("#,##0.0");
            txtSummIST3_itogo.Text = sum3.ToString("#,##0.0");

        }

        /// <summary>
        /// Returns the index of the first row in lv whose razdel, statia, vid and KOSGU codes all
        /// equal those of _data, or -1 if there is none.
        /// </summary>
        private int FindDataR(ref ListView lv, Class_Spravka_Data_R _data)
        {
            int ret = -1;

            for (int i = 0; i < lv.Items.Count; i++)
            {
                if (_data.CODE_RAZDEL == ((Class_Spravka_Data_R)lv.Items[i].Tag).CODE_RAZDEL &&
                   _data.CODE_STATIA == ((Class_Spravka_Data_R)lv.Items[i].Tag).CODE_STATIA &&
                   _data.CODE_VID == ((Class_Spravka_Data_R)lv.Items[i].Tag).CODE_VID &&
                   _data.CODE_KOSGU == ((Class_Spravka_Data_R)lv.Items[i].Tag).CODE_KOSGU
                    )
                {
                    ret = i;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Checks whether the BA code currently chosen already has a row in listViewBA. It returns
        /// that row's index, -1 if there is none, or 666 when picking from the list with nothing
        /// selected. ControlSave only tests for -1, so 666 keeps Add disabled.
        /// </summary>
        private int FindAddedEl_BA()
        {
            int ret = -1;

            // An empty list returns -1 straight away, even with nothing selected.
            if (listViewBA.Items.Count > 0)
            {
                string newRd_Pr = "";
                string newCS = "";
                string newVR = "";
                string newKOSGU = "";


                //проверка
                if (!(checkNewBK_BA.Checked))
                {
                    if (!(cmbBK_BA.SelectedIndex == -1))
                    {
                        // The combo text is cut at fixed positions: characters 0–3, 5–11 and
                        // 13–15, with a separator at 4 and 12. A text shorter than 16 characters
                        // makes Substring throw ArgumentOutOfRangeException. KOSGU is not read for
                        // BA.
                        newRd_Pr = cmbBK_BA.Text.Substring(0, 4);
                        newCS = cmbBK_BA.Text.Substring(5, 7);
                        newVR = cmbBK_BA.Text.Substring(13, 3);
                    }
                    else return 666;
                }
                else
                {

                    // With manual entry, any of the three code combos left unselected contributes
                    // "" to the match.
                    if (!(cmbNewRdPr_BA.SelectedIndex == -1))
                        newRd_Pr = cmbNewRdPr_BA.Text;
                    if (!(cmbNewCS_BA.SelectedIndex == -1))
                        newCS = cmbNewCS_BA.Text;
                    if (!(cmbNewVR_BA.SelectedIndex == -1))
                        newVR = cmbNewVR_BA.Text;
                }

                // The match uses only the three codes and skips rows whose CODE_KOSGU is "LBO".
                // Those rows therefore never block adding the same code again.
                for (int i = 0; i < listViewBA.Items.Count; i++)
                {
                    ///ident BA
                    if (newRd_Pr == ((Class_Spravka_Data_R)listViewBA.Items[i].Tag).CODE_RAZDEL &&
                       newCS == ((Class_Spravka_Data_R)listViewBA.Items[i].Tag).CODE_STATIA &&
                       newVR == ((Class_Spravka_Data_R)listViewBA.Items[i].Tag).CODE_VID &&
                        ((Class_Spravka_Data_R)listViewBA.Items[i].Tag).CODE_KOSGU != "LBO"
                        )
                    {
                        ret = i;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// The LBO counterpart matches on all four codes, with KOSGU included. When nothing is
        /// picked it does not return 666: the keys stay "", so only a row with all-empty codes
        /// would match.
        /// </summary>
        private int FindAddedEl_LBO()
        {
            int ret = -1;
            if (listViewLBO.Items.Count > 0)
            {

                string newRd_Pr = "";
                string newCS = "";
                string newVR = "";
                string newKOSGU = "";

                //проверка
                if (!(checkNewBK_LBO.Checked))
                {
                    if (!(cmbBK_LBO.SelectedIndex == -1))
                    {
                        newRd_Pr = cmbBK_LBO.Text.Substring(0, 4);
                        newCS = cmbBK_LBO.Text.Substring(5, 7);
                        newVR = cmbBK_LBO.Text.Substring(13, 3);
                        // KOSGU is read at characters 17–19, so LBO combo text must be at least 20
                        // characters long.
                        newKOSGU = cmbBK_LBO.Text.Substring(17, 3);
                    }
                }
                else
                {
                    if (!(cmbNewRdPr_LBO.SelectedIndex == -1))
                        newRd_Pr = cmbNewRdPr_LBO.Text;
                    if (!(cmbNewCS_LBO.SelectedIndex == -1))
                        newCS = cmbNewCS_LBO.Text;
                    if (!(cmbNewVR_LBO.SelectedIndex == -1))
                        newVR = cmbNewVR_LBO.Text;
                    if (!(cmbNewKOSGU_LBO.SelectedIndex == -1))
                        newKOSGU = cmbNewKOSGU_LBO.Text;
                }

                for (int i = 0; i < listViewLBO.Items.Count; i++)
                {
                    if (newRd_Pr == ((Class_Spravka_Data_R)listViewLBO.Items[i].Tag).CODE_RAZDEL &&
                       newCS == ((Class_Spravka_Data_R)listViewLBO.Items[i].Tag).CODE_STATIA &&
                       newVR == ((Class_Spravka_Data_R)listViewLBO.Items[i].Tag).CODE_VID &&
                       newKOSGU == ((Class_Spravka_Data_R)listViewLBO.Items[i].Tag).CODE_KOSGU
                        )
                    {
                        ret = i;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the index of the first IST row whose CODE_IST equals the cmbIST text. It returns
        /// -1 for an empty list or when nothing is selected.
        /// </summary>
        private int FindAddedEl_IST()
        {
            int ret = -1;
            if (listViewIST.Items.Count > 0)
            {
                string IST = "";

                if (!(cmbIST.SelectedIndex == -1))
                {
                    IST = cmbIST.Text;
                    //проверка
                    for (int i = 0; i < listViewIST.Items.Count; i++)
                    {
                        if (IST == ((Class_Spravka_Data_IST)listViewIST.Items[i].Tag).CODE_IST)
                        {
                            ret = i;
                            break;
                        }
                    }
                }
                else
                    ret = -1;
            }
            return ret;
        }

        private bool ControlSave()
        {
            //есть данные для сохранения?

            if (Spravka_5.CurrentSpravka.flgOnlyView)
            {
                // View-only mode and loading both return false without touching labelSost or any
                // button.
                return false;
            }
            else if (flgLoading)
            {
                return false;
            }
            else
            {
                #region "контроль"

                bool _CanSave = false;

                // labelSost doubles as the validation state: empty means valid. Nearly every check
                // is guarded by labelSost being empty, so the first failing check's message is the
                // one kept.
                labelSost.Text = "";

                //Год
                if (cmbYear.Text.Trim() == "") labelSost.Text = "Не введен финансовый год!";

                //департамент
                if (labelSost.Text == "" && txtDep.Tag == null) labelSost.Text = "Не введен Департамент!";

                //вид изменения
                if (labelSost.Text == "" && txtVidIzm.Tag == null) labelSost.Text = "Не введен Вид изменения!";

                //вид изменения = 081,082,и 083 то часть до изм, и после изм.должны быть введены
                if (txtVidIzm.Tag != null)
                {
                    // This basis check is not guarded by labelSost being empty, so its message
                    // replaces any earlier one.
                    string _vidIzm = ((Class_VidIzm)txtVidIzm.Tag).CODE_VIDIZM;
                    if ((_vidIzm == "081" || _vidIzm == "082" || _vidIzm == "083"))
                    {
                        // Codes 081–083 need both the part number and the basis text. For every
                        // other code the basis text alone is enough.
                        if (string.IsNullOrEmpty(txtPartChange.Text) || string.IsNullOrEmpty(txtOsn.Text.Trim()))
                            labelSost.Text = "Не корректно введено Основание для внесения изменений!";
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(txtOsn.Text.Trim()))
                            labelSost.Text = "Не корректно введено Основание для внесения изменений!";
                    }

                }



                //панел enabled полностью зависит  вида изменения!!!!!!!
                gbBA.Enabled = (ClassControls.EnBA && ClassControls.EnStrings);
                // The three group boxes open only when their ClassControls section flag and
                // EnStrings are both true.
                gbLBO.Enabled = (ClassControls.EnLBO && ClassControls.EnStrings);
                gbIst.Enabled = (ClassControls.EnIST && ClassControls.EnStrings);

                // The code-entry checks run only while all three lists are empty. Once any row
                // exists, only the header checks and the sum check below apply.
                if (listViewBA.Items.Count <= 0
                    && listViewLBO.Items.Count <= 0
                    && listViewIST.Items.Count <= 0)
                {
                    //Контроль кодов при вводе данных
                    switch (tabControl.SelectedIndex)
                    {

                        // The tab index selects the section: 0 is BA, 1 is LBO, 2 is IST.
                        case 0:
                            #region
                            if (checkNewBK_BA.Checked == false)
                            {
                                if (labelSost.Text == "" && cmbBK_BA.Text.Trim() == "")
                                    labelSost.Text = "Не введен код Рд./Пр. + ЦС + ВР + КОСГУ!";
                            }
                            else
                            {
                                if (labelSost.Text == "" && cmbNewRdPr_BA.Text.Trim() == "") labelSost.Text = "Не введен код Раздела/Подраздела!";
                                // Length is measured on the untrimmed text. " 0102" has 5
                                // characters and fails, and "01" fails too, each with the
                                // 4-character message.
                                if (labelSost.Text == "" && cmbNewRdPr_BA.Text.Length != 4) labelSost.Text = "Код Раздела/Подраздела должен состоять из 4 знаков!";
                                if (labelSost.Text == "" && cmbNewCS_BA.Text.Trim() == "") labelSost.Text = "Не введен код Целевой Статьи!";
                                if (labelSost.Text == "" && cmbNewCS_BA.Text.Length != 7) labelSost.Text = "Код Целевой статьи должен состоять из 7 знаков!";
                                if (labelSost.Text == "" && cmbNewVR_BA.Text.Trim() == "") labelSost.Text = "Не введен код Вида Расхода!";
                                if (labelSost.Text == "" && cmbNewVR_BA.Text.Length != 3) labelSost.Text = "Код Вида Расхода должен состоять из 3 знаков!";
                            }
                            #endregion
                            break;

                        case 1:
                            #region
                            if (checkNewBK_LBO.Checked == false)
                            {
                                if (labelSost.Text == "" && cmbBK_LBO.Text.Trim() == "") labelSost.Text = "Не введен код Рд./Пр. + ЦС + ВР + КОСГУ!";
                            }
                            else
                            {
                                if (labelSost.Text == "" && cmbNewRdPr_LBO.Text.Trim() == "") labelSost.Text = "Не введен код Раздела/Подраздела!";
                                if (labelSost.Text == "" && cmbNewRdPr_LBO.Text.Length != 4) labelSost.Text = "Код Раздела/Подраздела должен состоять из 4 знаков!";
                                if (labelSost.Text == "" && cmbNewCS_LBO.Text.Trim() == "") labelSost.Text = "Не введен код Целевой Статьи!";
                                if (labelSost.Text == "" && cmbNewCS_LBO.Text.Length != 7) labelSost.Text = "Код Целевой статьи должен состоять из 7 знаков!";
                                if (labelSost.Text == "" && cmbNewVR_LBO.Text.Trim() == "") labelSost.Text = "Не введен код Вида Расхода!";
                                if (labelSost.Text == "" && cmbNewVR_LBO.Text.Length != 3) labelSost.Text = "Код Вида Расхода должен состоять из 3 знаков!";
                                if (labelSost.Text == "" && cmbNewKOSGU_LBO.Text.Trim() == "") labelSost.Text = "Не введен код КОСГУ!";
                                if (labelSost.Text == "" && cmbNewKOSGU_LBO.Text.Length != 3) labelSost.Text = "Код КОСГУ должен состоять из 3 знаков!";
                            }
                            #endregion
                            break;

                        case 2:
                            #region
                            if (labelSost.Text == "" && cmbIST.Text.Trim() == "")
                                labelSost.Text = "Не введен код Источника!";
                            #endregion
                            break;

                    }
                }

                // _CanSave here only decides whether the button states below are worked out; it is
                // recomputed before being returned.
                if (labelSost.Text.Trim() == "") _CanSave = true;

                #endregion

                if (_CanSave)
                {
                    #region кнопок

                    decimal sum1;
                    decimal sum2;
                    decimal sum3;

                    switch (tabControl.SelectedIndex)
                    {
                        case 0:
                            // Add and Refresh depend on at least one of the three entered year
                            // sums being non-zero.
                            sum1 = StrToDec(txtSummBA1.Text);
                            sum2 = StrToDec(txtSummBA2.Text);
                            sum3 = StrToDec(txtSummBA3.Text);

                            if (sum1 != 0 || sum2 != 0 || sum3 != 0)
                            {
                                // Add is enabled only when the chosen code has no row yet; both a
                                // found index and 666 disable it.
                                if (FindAddedEl_BA() == -1) btnAddBA.Enabled = true; else btnAddBA.Enabled = false;
                                // Refresh needs ControlRefreshBA to agree and flgOnlyDelBA to be
                                // false.
                                if (ControlRefreshBA() && !flgOnlyDelBA) btnRefreshBA.Enabled = true; else btnRefreshBA.Enabled = false;
                            }
                            else
                            {
                                btnAddBA.Enabled = false;
                                btnRefreshBA.Enabled = false;
                            }

                            // BA Delete needs exactly one selected row, and that row's KOSGU must
                            // not be "LBO".
                            if (listViewBA.SelectedItems.Count == 1 && ((Class_Spravka_Data_R)listViewBA.SelectedItems[0].Tag).CODE_KOSGU != "LBO") btnDeleteBA.Enabled = true; else btnDeleteBA.Enabled = false;
                            break;

                        case 1:
                            sum1 = StrToDec(txtSummLBO1.Text);
                            sum2 = StrToDec(txtSummLBO2.Text);
                            sum3 = StrToDec(txtSummLBO3.Text);
                            if (sum1 != 0 || sum2 != 0 || sum3 != 0)
                            {
                                if (FindAddedEl_LBO() == -1) btnAddLBO.Enabled = true; else btnAddLBO.Enabled = false;
                                if (ControlRefreshLBO() && !flgOnlyDelLBO) btnRefreshLBO.Enabled = true; else btnRefreshLBO.Enabled = false;
                            }
                            else
                            {
                                btnAddLBO.Enabled = false;
                                btnRefreshLBO.Enabled = false;
                            }
                            if (listViewLBO.SelectedItems.Count == 1) btnDeleteLBO.Enabled = true; else btnDeleteLBO.Enabled = false;
                            break;

                        case 2:
                            sum1 = StrToDec(txtSummIST1.Text);
                            sum2 = StrToDec(txtSummIST2.Text);
                            sum3 = StrToDec(txtSummIST3.Text);
                            if (sum1 != 0 || sum2 != 0 || sum3 != 0)
                            {
                                if (FindAddedEl_IST() == -1) btnAddIST.Enabled = true; else btnAddIST.Enabled = false;
                                if (ControlRefreshIST() && !flgOnlyDelIST) btnRefreshIST.Enabled = true; else btnRefreshIST.Enabled = false;
                            }
                            else
                            {
                                btnAddIST.Enabled = false;
                                btnRefreshIST.Enabled = false;
                            }
                            if (listViewIST.SelectedItems.Count == 1) btnDeleteIST.Enabled = true; else btnDeleteIST.Enabled = false;
                            break;


                    }
                    #endregion
                }
                else
                {
                    #region конпки
                    // Any validation message disables every add, refresh and delete button across
                    // all three sections.
                    btnAddBA.Enabled = false;
                    btnRefreshBA.Enabled = false;
                    btnDeleteBA.Enabled = false;

                    btnAddLBO.Enabled = false;
                    btnRefreshLBO.Enabled = false;
                    btnDeleteLBO.Enabled = false;

                    btnAddIST.Enabled = false;
                    btnRefreshIST.Enabled = false;
                    btnDeleteIST.Enabled = false;

                    #endregion
                }


                ////////////////////
                //// Сохранение ////
                ////////////////////
                if (labelSost.Text == "" && (listViewBA.Items.Count == 0 && listViewLBO.Items.Count == 0 && listViewIST.Items.Count == 0))
                    labelSost.Text = "Ни введена ни одна сумма!";

                // The final verdict also requires at least one row in some list. Before that, an
                // otherwise valid form gets the no-sums message and Save stays disabled.
                if (labelSost.Text != "")
                    _CanSave = false;
                else
                    _CanSave = true;

                btnSave.Enabled = _CanSave;

                return _CanSave;
            }

        }

        /// <summary>
        /// Copies the header fields, the list rows and the displayed totals into
        /// Spravka_5.CurrentSpravka. It returns true on success; any exception during the copy
        /// shows an error box and returns false.
        /// </summary>
        private bool FillClassSpravka()//4 - spravka !!
        {
            try
            {
                Spravka_5.CurrentSpravka.CODE_GLAVA = FStart.GGlava._Code_Glava.ToString();
                Spravka_5.CurrentSpravka.DATE_FORPRINT = dtCreate.Value;

                if (cmbYear.Text.Trim() != "")
                    Spravka_5.CurrentSpravka.CURRENT_YEAR = int.Parse(cmbYear.Text);

                // The server code is the selected position plus one: the first entry gives "1",
                // and no selection (-1) gives "0".
                Spravka_5.CurrentSpravka.Server = (cmbBox_Server.SelectedIndex + 1).ToString();

                if (txtDep.Tag != null)
                    Spravka_5.CurrentSpravka.CODE_DEP = ((Class_Dep)txtDep.Tag).CODE_DEP;

                if (txtVidIzm.Tag != null)
                    Spravka_5.CurrentSpravka.CODE_VIDIZM = ((Class_VidIzm)txtVidIzm.Tag).CODE_VIDIZM;

                Spravka_5.CurrentSpravka.NUM_OSNOVANIE = txtNumOsn.Text.Trim();


                // For 081–083 the basis joins the pieces with single spaces. "часть" + "2" +
                // "text" + an empty dop gives "часть 2 text " with a trailing space, and the same
                // trailing space appears in the shorter form.
                if (Spravka_5.CurrentSpravka.CODE_VIDIZM == "081" || Spravka_5.CurrentSpravka.CODE_VIDIZM == "082" || Spravka_5.CurrentSpravka.CODE_VIDIZM == "083")
                    Spravka_5.CurrentSpravka.OSNOVANIE = txtPartOne.Text + " " + txtPartChange.Text + " " + txtOsn.Text.Trim() + " " + txtOsn_Dop.Text.Trim();
                else
                    Spravka_5.CurrentSpravka.OSNOVANIE = txtOsn.Text.Trim() + " " + txtOsn_Dop.Text.Trim();

                // An unchecked date picker stores null rather than the picker's current value.
                if (dtOsn.Checked)
                    Spravka_5.CurrentSpravka.DATE_OSNOVANIE = dtOsn.Value;
                else
                    Spravka_5.CurrentSpravka.DATE_OSNOVANIE = null;

                // A Tag whose text box holds only whitespace counts as no selection: the Tag is
                // cleared and the code is stored as "".
                if (txtQuestion.Tag != null && !string.IsNullOrEmpty(txtQuestion.Text.Trim()))
                {
                    Spravka_5.CurrentSpravka.CODE_QUESTION = ((Class_QUESTION)txtQuestion.Tag).CODE_QUESTION;
                }
                else
                {
                    txtQuestion.Tag = null;
                    Spravka_5.CurrentSpravka.CODE_QUESTION = "";
                }

                if (txtDopInfo.Tag != null && !string.IsNullOrEmpty(txtDopInfo.Text.Trim()))
                {
                    Spravka_5.CurrentSpravka.CODE_DOP_INFO = ((Class_DOP_INFO)txtDopInfo.Tag).CODE_DOP_INFO;
                }
                else
                {
                    txtDopInfo.Tag = null;
                    Spravka_5.CurrentSpravka.CODE_DOP_INFO = "";
                }
                ///Данные
                ///БА
                if (listViewBA.Items.Count > 0)
                {
                    //удаляем предыдущие данные по таблице
                    Spravka_5.CurrentSpravka.ListDataBA = new List<Class_Spravka_Data_R>();

                    // Each list is rebuilt from the list view's tags. An empty list view stores
                    // null rather than an empty list.
                    foreach (System.Windows.Forms.ListViewItem rowList in listViewBA.Items)
                        Spravka_5.CurrentSpravka.ListDataBA.Add((Class_Spravka_Data_R)rowList.Tag);
                }
                else
                    Spravka_5.CurrentSpravka.ListDataBA = null;

                ///ЛБО
                if (listViewLBO.Items.Count > 0)
                {
                    //удаляем предыдущие данные по таблице
                    Spravka_5.CurrentSpravka.ListDataLBO = new List<Class_Spravka_Data_R>();

                    foreach (ListViewItem rowList in listViewLBO.Items)
                        Spravka_5.CurrentSpravka.ListDataLBO.Add((Class_Spravka_Data_R)rowList.Tag);
                }
                else
                    Spravka_5.CurrentSpravka.ListDataLBO = null;

                ///ИСТ
                if (listViewIST.Items.Count > 0)
                {
                    //удаляем предыдущие данные по таблице
                    Spravka_5.CurrentSpravka.ListDataIST = new List<Class_Spravka_Data_IST>();

                    foreach (System.Windows.Forms.ListViewItem rowList in listViewIST.Items)
                        Spravka_5.CurrentSpravka.ListDataIST.Add((Class_Spravka_Data_IST)rowList.Tag);
                }
                else
                    Spravka_5.CurrentSpravka.ListDataIST = null;

                // The totals are parsed back from the text CalcItogo formatted, in the same
                // current culture. decimal.Parse accepts its thousands separators, so "1,234.6"
                // parses to 1234.6.
                Spravka_5.CurrentSpravka.BA_ITOGO_YEAR1 = decimal.Parse(txtSummBA1_itogo.Text);
                Spravka_5.CurrentSpravka.BA_ITOGO_YEAR2 = decimal.Parse(txtSummBA2_itogo.Text);
                Spravka_5.CurrentSpravka.BA_ITOGO_YEAR3 = decimal.Parse(txtSummBA3_itogo.Text);

                Spravka_5.CurrentSpravka.LBO_ITOGO_YEAR1 = decimal.Parse(txtSummLBO1_itogo.Text);
                Spravka_5.CurrentSpravka.LBO_ITOGO_YEAR2 = decimal.Parse(txtSummLBO2_itogo.Text);
                Spravka_5.CurrentSpravka.LBO_ITOGO_YEAR3 = decimal.Parse(txtSummLBO3_itogo.Text);

                Spravka_5.CurrentSpravka.IST_ITOGO_YEAR1 = decimal.Parse(txtSummIST1_itogo.Text);
                Spravka_5.CurrentSpravka.IST_ITOGO_YEAR2 = decimal.Parse(txtSummIST2_itogo.Text);
                Spravka_5.CurrentSpravka.IST_ITOGO_YEAR3 = decimal.Parse(txtSummIST3_itogo.Text);

                return true;
            }
            catch
            {
                // Any failure while copying, such as a bad year or an unparsable total, ends up
                // here. CurrentSpravka may then be only partly filled.
                MessageBox.Show("Невозможно сохранить справку!\nОбратитесь к разработчику!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

    }
}
