/*
 * Lets the user tick special instruction codes read from the spr_spec_directive table, add an
 * optional note and, when code 02 is ticked, enter reorganization recipient, manager, treasury
 * office and negative-RR data. On Load the list is filled from the database, and LoadEdit then
 * restores the ticks and fields from the shared R01LookRu.GRRINFO object, which the dialog both
 * reads and writes. LvUkaz_ItemCheck and the two radio-button handlers enable, disable and clear
 * input groups as ticks and subordination change, tracking codes 02 and 08 in two string flags.
 * The accept handler validates fields and code combinations, writes the results into GRRINFO and
 * closes with OK; the exit handler closes with Cancel.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace RR
    {
    /// <summary>
    /// Modal form whose results are left in R01LookRu.GRRINFO and in DialogResult; nothing is
    /// returned directly.
    /// </summary>
    public class R03SpecUkaz : Form
        {
        private GroupBox groupBox1;
        private ListView LvUkaz;
        private ColumnHeader columnHeader1;
        private GroupBox groupBox3;
        private Button button1;
        private Button button2;
        /// <summary>
        /// Free-text note inside groupBox3, which is enabled only while code 02 or 08 is ticked;
        /// MaxLength is 700, matching the combined length limit checked on accept.
        /// </summary>
        private TextBox TbDop;
        private GroupBox gb3;
        private GroupBox gb2;
        private GroupBox gb1;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private Label label3;
        private Label label4;
        /// <summary>
        /// tbkod1 and tbnaim1 are the recipient code and name in gb3; tbkod0 and tbnaim0 below are
        /// the manager code and name in gb2.
        /// </summary>
        private TextBox tbnaim1;
        private TextBox tbkod1;
        private Label label2;
        private Label label1;
        private TextBox tbnaim0;
        private TextBox tbkod0;
        private ErrorProvider Er;
        private GroupBox gb4;
        private Label label8;
        private TextBox tbOtr;
        /// <summary>
        /// The date is saved on accept only when the picker's checkbox is ticked; an unticked box
        /// is saved as an empty string.
        /// </summary>
        private DateTimePicker DtpOtr;
        private Label label6;
        private Label label5;
        private TextBox tbtfk;
        /// <summary>
        /// "1" while code 02 (or 08 for the next field) is ticked, "0" otherwise; each lets the
        /// other's untick handler keep the note group enabled while the other code is still ticked.
        /// </summary>
        private string PriznakReorg02;
        private string PriznakReorg08;

        public R03SpecUkaz()
            {
            InitializeComponent();
            }

    #region ОТОБРАЖЕНИЕ ФОРМЫ И ЗАПОЛНЕНИЕ СПИСКА СПЕЦ.УКАЗАНИЙ
        /// <summary>
        /// Order matters: the list must be filled before LoadEdit, because LoadEdit ticks rows by
        /// matching stored codes against subitem 1, and each tick runs LvUkaz_ItemCheck.
        /// </summary>
        private void R07SpecUkaz_Load(object sender, EventArgs e)
            {
            TbDop.Text = "";
            String st = " ";
            
            // Reset before LoadEdit, since ticking rows there sets them again through
            // LvUkaz_ItemCheck.
            PriznakReorg02 = "0";
            PriznakReorg08 = "0";
            //перечень кодов спец указаний 
            st = " SELECT code_spec_directive,name_spec_directive FROM spr_spec_directive ";
            st += " Order by code_spec_directive";
            using (OleDbCommand ocom = new OleDbCommand(st, FStart.Gds._OleCon2007))
                {
                OleDbDataReader odr = ocom.ExecuteReader();
                // ListViewItem builds its subitems from the array's strings when constructed, so
                // reusing one array for every row leaves earlier rows unchanged.
                String[] sp = new String[3];
                while (odr.Read())
                    {
                    // Column 0 shows "code.name", e.g. "02.<name>"; subitem 1 holds the bare code
                    // used for matching and saving, and subitem 2 holds the bare name used for the
                    // print text. LvUkaz_ItemCheck reads the first two characters of this text as
                    // the code.
                    sp[0] = odr["code_spec_directive"].ToString() + "." + odr["name_spec_directive"].ToString();
                    sp[1] = odr["code_spec_directive"].ToString();
                    sp[2] = odr["name_spec_directive"].ToString();
                    ListViewItem lvi = new ListViewItem(sp);
                    LvUkaz.Items.Add(lvi);
                    }
                odr.Close();
                }
            // The note group starts disabled; ticking 02 or 08, by the user or by LoadEdit,
            // enables it.
            groupBox3.Enabled = false;
            //если ранее были внесены в базу данные спец указания
            //устанавливаем фокус на первый элемент из перечня спец указаний
            if (LvUkaz.Items.Count > 0)
                {
                // Only selects and focuses the first row; it does not tick it.
                LvUkaz.Select();
                LvUkaz.Items[0].Selected = true;
                }
            LoadEdit();
            }
    #endregion
        
    #region ЗАПИСЬ, ОТКАЗ, ВЫХОД, ОЧИСТКА
        //выхов формы
        private void button2_Click(object sender, EventArgs e)
            {
            // button2 is also the form's CancelButton and carries DialogResult.Cancel, so Esc
            // takes the same path; GRRINFO is not touched here.
            DialogResult = DialogResult.Cancel;
            Close();
            }
        //запись
        private void button1_Click(object sender, EventArgs e)
            {
            //переменные очиащем для занесения новых значений
            R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE_FOR_PRINT = "";//наименование спец.указания для печати
            // These are cleared before any check, so if a later check returns early, they stay
            // empty in GRRINFO until an accept succeeds.
            R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE = "";//дополнительное наименование спец.указания
            R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE = "";//код спец.указания 
            //если отсутствуют какие-либо внутриведомственное перераспеределение, то поля надо очистить
            if ((radioButton2.Checked == false) && (radioButton1.Checked == false))
                {
                // With no subordination chosen, which is also the state after code 02 is unticked,
                // all reorganization fields are cleared on the form and in GRRINFO.
                tbkod1.ResetText();
                tbkod0.ResetText();
                tbnaim1.ResetText();
                tbnaim0.ResetText();
                tbtfk.ResetText();
                tbOtr.ResetText();
                R01LookRu.GRRINFO._REORG_CODE_BP = "";
                R01LookRu.GRRINFO._REORG_CODE_RBS = "";
                R01LookRu.GRRINFO._REORG_NAME_BP = "";
                R01LookRu.GRRINFO._REORG_NAME_RBS = "";
                R01LookRu.GRRINFO._REORG_CODE_TOFK = "";
                R01LookRu.GRRINFO._REORG_NUM_OTR_RR = "";
                R01LookRu.GRRINFO._REORG_DATE_OTR_RR = "";
                }
            //если получатель находится в непосредственном ведении ГРБС
            if (radioButton1.Checked == true)
                {
                //код  Получателя средств
                if (tbkod1.Text.Trim().Length == 0)
                    {
                    // Code must be non-empty and, after trimming, at least 5 characters; with
                    // MaxLength 5 this means exactly 5, e.g. "1234" is rejected. Each failure
                    // marks the field, shows a message and leaves the dialog open.
                    Er.SetError(tbkod1, "Пустое поле");
                    MessageBox.Show("Необходимо заполнить поле <Код получателя средств>!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                if (tbkod1.Text.Trim().Length < 5)
                    {
                    Er.SetError(tbkod1, "Неправильно заполненное поле");
                    MessageBox.Show("Неверно заполнено поле <Код получателя средств>!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                //наименование Получателя средств
                if (tbnaim1.Text.Trim().Length == 0)
                    {
                    Er.SetError(tbnaim1, "Пустое поле");
                    MessageBox.Show("Необходимо заполнить поле <Наименование получателя средств>!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                // In the first subordination option only the recipient is stored; manager,
                // treasury office and negative-RR data are cleared on the form and in GRRINFO.
                R01LookRu.GRRINFO._REORG_CODE_BP = tbkod1.Text.Trim();
                R01LookRu.GRRINFO._REORG_NAME_BP = tbnaim1.Text.Trim();
                //в остальные элементы записываем пустые стоки
                tbkod0.ResetText();
                tbnaim0.ResetText();
                tbtfk.ResetText();
                tbOtr.ResetText();
                R01LookRu.GRRINFO._REORG_CODE_RBS = "";
                R01LookRu.GRRINFO._REORG_NAME_RBS = "";
                
                R01LookRu.GRRINFO._REORG_CODE_TOFK = "";
                                
                R01LookRu.GRRINFO._REORG_NUM_OTR_RR = "";
                R01LookRu.GRRINFO._REORG_DATE_OTR_RR = "";
                }
            //если получатель не находится в непосредственном ведении ГРБС
            if (radioButton2.Checked == true)
                {
                // Clears any earlier subordination error mark on gb1.
                Er.SetError(gb1, "");
                if ((radioButton2.Checked == false) && (radioButton1.Checked == false))
                    {
                    Er.SetError(gb1, "Не указана подчиненность");
                    MessageBox.Show("Необходимо указать подчиненность получателя средств по внутриведомственной реорганизации! ", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                //сбрасываем ошибки полей
                Er.SetError(tbkod0, "");
                // Clears error marks from a previous attempt so that only the field failing now is
                // marked.
                Er.SetError(tbkod1, "");
                Er.SetError(tbnaim0, "");
                Er.SetError(tbnaim1, "");
                Er.SetError(tbtfk, "");
                Er.SetError(tbOtr, "");
                //код  Распорядителя средств
                if (tbkod0.Text.Trim().Length == 0)
                    {
                    // Manager code follows the same rule as the recipient code: non-empty and 5
                    // characters.
                    Er.SetError(tbkod0, "Пустое поле");
                    MessageBox.Show("Необходимо заполнить поле <Код распорядителя средств>!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                if (tbkod0.Text.Trim().Length < 5)
                    {
                    Er.SetError(tbkod0, "Неверно заполненное поле");
                    MessageBox.Show("Неверно заполнено поле <Код распорядителя средств>!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                //код  Получателя средств
                if (tbkod1.Text.Trim().Length == 0)
                    {
                    Er.SetError(tbkod1, "Пустое поле");
                    MessageBox.Show("Необходимо заполнить поле <Код получателя средств>!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                if (tbkod1.Text.Trim().Length < 5)
                    {
                    Er.SetError(tbkod1, "Неверно заполненное поле");
                    MessageBox.Show("Неверно заполнено поле <Код получателя средств>!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                //наименование Распорядителя средств
                if (tbnaim0.Text.Trim().Length == 0)
                    {
                    Er.SetError(tbnaim0, "Пустое поле");
                    MessageBox.Show("Необходимо заполнить поле <Наименование распорядителя средств>!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                //наименование Получателя средств
                if (tbnaim1.Text.Trim().Length == 0)
                    {
                    Er.SetError(tbnaim1, "Пустое поле");
                    MessageBox.Show("Необходимо заполнить поле <Наименование получателя средств>!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                //проверка на ТОФК
                if (tbtfk.Text.Trim().Length == 0)
                    {
                    // Treasury office code must be non-empty and at least 4 characters, which with
                    // MaxLength 4 means exactly 4.
                    Er.SetError(tbtfk, "Пустое поле");
                    MessageBox.Show("Необходимо заполнить поле <Код ТОФК>!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                if (tbtfk.Text.Trim().Length < 4)
                    {
                    Er.SetError(tbtfk, "Неверно заполненное поле");
                    MessageBox.Show("Неверно заполнено поле <Код ТОФК>!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                R01LookRu.GRRINFO._REORG_CODE_BP = tbkod1.Text.Trim();
                R01LookRu.GRRINFO._REORG_CODE_RBS = tbkod0.Text.Trim();
                R01LookRu.GRRINFO._REORG_NAME_BP = tbnaim1.Text.Trim();
                R01LookRu.GRRINFO._REORG_NAME_RBS = tbnaim0.Text.Trim();
                R01LookRu.GRRINFO._REORG_CODE_TOFK = tbtfk.Text.Trim();
                // The negative-RR number is optional and is saved even when empty. The date is
                // written with DateTime.ToString in the current culture, which LoadEdit reads back
                // with Convert.ToDateTime.
                R01LookRu.GRRINFO._REORG_NUM_OTR_RR = tbOtr.Text.Trim();
                if (DtpOtr.Checked == true)
                    R01LookRu.GRRINFO._REORG_DATE_OTR_RR = DtpOtr.Value.ToString();
                else
                    R01LookRu.GRRINFO._REORG_DATE_OTR_RR = "";
                }
            //записываем данные о кодах спец.указаний
            foreach (ListViewItem lvi in LvUkaz.CheckedItems)
                R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE += "," + lvi.SubItems[1].Text.Trim();
            //если были выбраны сочетания группы 02 и подчиненности,
            //но подчиненность не была указана, то записывать не будем ничего
            if (R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE.IndexOf("02") != -1)
                {
                // The ticked codes have just been appended, each with a leading comma, e.g.
                // ",02,08"; while code 02 is present, a subordination choice is required before
                // anything else is checked.
                if ((radioButton1.Checked == false) && (radioButton2.Checked == false))
                    {
                    MessageBox.Show("Не указана подчиненность получателя средств по внутриведомственной реорганизации!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                }
            //выводим диалог, что не может быть выбора более двух спец указаний
            if (LvUkaz.CheckedItems.Count > 2)
                {
                // More than two ticks: codes and note are cleared and the dialog stays open,
                // because nothing follows this branch.
                R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE = "";
                R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE = "";
                MessageBox.Show("Невозможно указание более двух кодов специальных указаний!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            else
                {
                //проверка на выбор только определенных кодов спец указаний из одной группы
                // недопустимо сочетание 03 и 01
                if ((R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE.IndexOf("03") != -1) && (R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE.IndexOf("01") != -1))
                    {
                    // The rejected pairs are 01 with 03, 01 with 05, 03 with 05, and 02 with 08;
                    // each clears codes and note and leaves the dialog open.
                    R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE = "";
                    R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE = "";
                    MessageBox.Show("Выбранное сочетание кодов специальных указаний - недопустимо!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                else
                    //недопустимо сочетание 05 и 01
                    if ((R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE.IndexOf("05") != -1) && (R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE.IndexOf("01") != -1))
                        {
                        R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE = "";
                        R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE = "";
                        MessageBox.Show("Выбранное сочетание кодов специальных указаний - недопустимо!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    else
                        //недопустимо сочетание 03 и 05
                        if ((R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE.IndexOf("03") != -1) && (R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE.IndexOf("05") != -1))
                            {
                            R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE = "";
                            R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE = "";
                            MessageBox.Show("Выбранное сочетание кодов специальных указаний - недопустимо!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        else
                        //недопустимо сочетание 02 и 08
                        if ((R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE.IndexOf("02") != -1) && (R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE.IndexOf("08") != -1))
                            {
                            R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE = "";
                            R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE = "";
                            MessageBox.Show("Выбранное сочетание кодов специальных указаний - недопустимо!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        //все нормально
                        else
                            {
                            // Default "03" is replaced by "01", "04" or "05" when code 01, 03 or
                            // 05 is ticked. Because pairs of these three were rejected above, at
                            // most one replacement applies; e.g. ticks 01 and 02 give "01".
                            R01LookRu.GRRINFO._CODE_TYPE_RR = "03";//код спец.указания по умолчанию - спец.указания не применяются
                            if (R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE.IndexOf("01") != -1)
                                R01LookRu.GRRINFO._CODE_TYPE_RR = "01";
                            if (R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE.IndexOf("03") != -1)
                                R01LookRu.GRRINFO._CODE_TYPE_RR = "04";
                            if (R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE.IndexOf("05") != -1)
                                R01LookRu.GRRINFO._CODE_TYPE_RR = "05";
                            //получаем распечатку спец указаний 
                            R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE = "";
                            // Codes are rebuilt the same way, and each name is appended with ". ",
                            // e.g. names A and B give "A. B. ".
                            foreach (ListViewItem lvi in LvUkaz.CheckedItems)
                                {
                                R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE_FOR_PRINT += lvi.SubItems[2].Text.Trim() + ". ";
                                R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE += "," + lvi.SubItems[1].Text.Trim();
                                }
                            //получаем коды спец указаний
                            if (R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE.Trim().Length != 0)
                                R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE = R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE.Substring(1);

                                // The leading comma has been dropped, so ",01,02" became "01,02".
                                // The note is stored only if it is non-blank; otherwise
                                // _NAME_SPEC_DIRECTIVE stays empty from the start of the method.
                                if (TbDop.Text.Trim() != "")
                                    R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE = TbDop.Text.Trim();
                                // The 700 limit applies to the print text and the note together
                                // after trimming; e.g. 650 characters of names plus a 60-character
                                // note gives 710 and is rejected. The dialog stays open, but
                                // codes, type and print text are already written to GRRINFO.
                                String df = R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE_FOR_PRINT +R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE;
                            //проверка на количество введенных символов дополнительного комментария                                
                                if (df.Trim().Length > 700)
                                    {
                                    MessageBox.Show("Длина специальных указаний " + df.Trim().Length.ToString() + " символов!"
                                                                      + "\nДопустимое количество символов - 700!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                    }
                                // This is the only path that closes with OK.
                                DialogResult = DialogResult.OK;
                                Close();
                            }
                
                }
            }
    #endregion

        #region ДОПОЛНИТЕЛЬНЫЕ МЕТОДЫ
        //проверка варианта отметки спец.указаний (пункт 02-Распорядитель средств является Получателем средств )
        private void LvUkaz_ItemCheck(object sender, ItemCheckEventArgs e)
            {
            #region Распорядитель средств является Получателем средств
            //если отметка стоит в группе 02-Распорядитель средств является Получателем средств
            if (LvUkaz.Items[e.Index].Text.Substring(0, 2) == "02")
                {
                //*******************************************************************
                //в случае отметки пункта 02- распорядитель средств является 
                //получателем средств - сразу разблокируются radiobutton
                //для указания подчиненности ГРБС
                //************************
                //если состояние отметки - включена
                if (e.NewValue == CheckState.Checked)
                    {
                    // ItemCheck fires before the tick state changes, so e.NewValue gives the new
                    // state. Ticking 02 enables the subordination and note groups and clears both
                    // radio buttons, so a subordination must be chosen again.
                    gb1.Enabled = true;
                    groupBox3.Enabled = true;
                    radioButton1.Checked = false;
                    radioButton2.Checked = false;
                    PriznakReorg02 = "1";                    
                    }
                //если состояние отметки - выключена
                if (e.NewValue == CheckState.Unchecked)
                    {
                    //снимаем выбор подчиненности
                    //и очищаем поля для заполнения реорганизации между министерствами
                    radioButton1.Checked = false;
                    // Unticking 02 clears subordination and the recipient, manager and treasury
                    // fields, and disables gb1 to gb4. The note group stays enabled only while 08
                    // is ticked; otherwise it is disabled and the note is cleared.
                    radioButton2.Checked = false;
                    tbkod1.ResetText();
                    tbkod0.ResetText();
                    tbnaim1.ResetText();
                    tbnaim0.ResetText();
                    tbtfk.ResetText();
                    gb1.Enabled = false;
                    //блокируем элементы ввода информации для реорганизации между министерствами
                    gb2.Enabled = false;
                    gb3.Enabled = false;
                    gb4.Enabled = false;
                    PriznakReorg02 = "0";
                    //если отметка в группе 08-Распорядитель и получатель являются разными ГРБС не отмечена
                    //поле для дополнительной информации не активно
                    if (PriznakReorg08 == "0")
                        {
                        groupBox3.Enabled = false;
                        TbDop.Text = "";
                        }
                    else
                        groupBox3.Enabled = true;
                    }
                }
            #endregion

            #region Распорядитель и получатель являются разными ГРБС
            //если отметка стоит в группе 08-Распорядитель и получатель являются разными ГРБС
            if (LvUkaz.Items[e.Index].Text.Substring(0, 2) == "08")
                {
                //если состояние отметки - включена
                if (e.NewValue == CheckState.Checked)
                    {
                    // Code 08 only controls the note group; it enables no reorganization fields.
                    groupBox3.Enabled = true;
                    PriznakReorg08 = "1";
                    }
                //выключена
                else
                    {
                    // Mirrors the 02 untick: the note group is kept only while 02 is still ticked.
                    PriznakReorg08 = "0";
                    //если отметка в группе 02-Распорядитель средств является Получателем средств не отмечена,
                    //то поля для ввода дополнительной информации становятся неактивными
                    if (PriznakReorg02 == "0")
                        {
                        groupBox3.Enabled = false;
                        TbDop.Text = "";

                        }
                    else
                        groupBox3.Enabled = true;
                    }
                }
            #endregion
            }
        //разблокировка полей для заполнения информации о реорганизации между министерствами
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
            {
            // Runs whenever this button's state changes in either direction, because Checked is
            // not tested; it enables the manager and treasury group, the recipient group and the
            // negative-RR group.
            gb2.Enabled = true;
            gb3.Enabled = true;
            gb4.Enabled = true;
            }
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
            {
            // Also runs on any state change. It leaves only the recipient group enabled and clears
            // manager code and name, treasury code and the date tick, so accept stores only the
            // recipient.
            gb2.Enabled = false;
            gb3.Enabled = true;
            gb4.Enabled = false;
            tbkod0.ResetText();
            tbnaim0.ResetText();
            tbtfk.ResetText();
            DtpOtr.Checked = false;
            }
        //метод, заполняющий поля формы для редактирования значений
        private void LoadEdit()
            {
            // Fields are loaded before the tick loop because the subordination choice below
            // depends on whether tbkod0 is filled. Ticks and radio changes made afterward can then
            // clear or disable some of these fields through their handlers.
            tbkod1.Text = R01LookRu.GRRINFO._REORG_CODE_BP;
            tbkod0.Text = R01LookRu.GRRINFO._REORG_CODE_RBS;

            tbnaim1.Text = R01LookRu.GRRINFO._REORG_NAME_BP;
            tbnaim0.Text = R01LookRu.GRRINFO._REORG_NAME_RBS;
            tbtfk.Text = R01LookRu.GRRINFO._REORG_CODE_TOFK;

            // An empty string means no date; otherwise it is parsed with the current culture to
            // match the ToString used on accept.
            if (R01LookRu.GRRINFO._REORG_DATE_OTR_RR != "")
                DtpOtr.Value = Convert.ToDateTime(R01LookRu.GRRINFO._REORG_DATE_OTR_RR);
            tbOtr.Text = R01LookRu.GRRINFO._REORG_NUM_OTR_RR;            
            //анализ массива с кодами спец указаний 
            String[] p = R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE.Split(',');//получили массив с кодами спец.указаний
            //заполняем listview
            //выбираем нужные элементы списка    
            for (int k = 0; k < p.Length; k++)
                {
                // Each stored code is compared with subitem 1 of every row; e.g. "01,02" splits to
                // ["01","02"], and an empty stored string gives [""], which matches no row.
                // Ticking 02 runs ItemCheck, which clears both radio buttons, but the radio is set
                // again afterward in the same pass. Choosing radioButton1 runs its handler, which
                // clears tbkod0, tbnaim0 and tbtfk.
                foreach (ListViewItem lvi in LvUkaz.Items)
                    {
                    //если код из спец указаний соответсвует нужному
                    if (lvi.SubItems[1].Text == p[k])
                        lvi.Checked = true;
                    //если код = 02, то разблокируем группу для выбора подчиненности
                    if (p[k] == "02")
                        {
                        gb1.Enabled = true;
                        groupBox3.Enabled = true;

                        if (tbkod0.Text.Trim() == "")
                            {
                            radioButton1.Checked = true;
                            }
                        else
                            {
                            radioButton2.Checked = true;
                            }
                        }
                    }
                }
            // Restored last. The note group is enabled only if 02 or 08 was ticked above, so a
            // note stored with other codes is shown but cannot be edited.
            TbDop.Text = R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE;
            }
        //получаем наименования спец.указаний для загрузки в групповую форму
        private void Load_NAME_SPEC_DIRECTIVE_FOR_PRINT()
            {
            // Builds "code.name" entries joined by commas, one query per stored code, with a
            // single reused positional parameter. Results are appended to the existing print text.
            // E.g. codes "01,02" give ",01.A,02.B", and the leading comma is then dropped.
            String st = " SELECT CODE_SPEC_DIRECTIVE +'.'+ NAME_SPEC_DIRECTIVE as Naim  ";
            st += " FROM  SPR_SPEC_DIRECTIVE  ";
            st += " WHERE  CODE_SPEC_DIRECTIVE = ? ";
            using (OleDbCommand ocom = new OleDbCommand(st, FStart.Gds._OleCon2007))
                {
                // OleDb binds "?" by position, so the name "?a" is used only to look the parameter
                // up on each pass.
                ocom.Parameters.Add(new OleDbParameter("?a", OleDbType.VarChar, 10));
                String[] p = R01LookRu.GRRINFO._CODE_SPEC_DIRECTIVE.Split(',');                
                foreach (String s in p)
                    {
                    ocom.Parameters["?a"].Value = s;
                    // Each reader is closed before the next execution on the same connection.
                    OleDbDataReader odr = ocom.ExecuteReader();
                    while (odr.Read())
                        {
                        R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE_FOR_PRINT += "," + odr["Naim"].ToString().Trim();
                        }
                    odr.Close();
                    }
                // A print text that is empty after trimming becomes a single space instead of an
                // empty string.
                if (R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE_FOR_PRINT.Trim().Length != 0)
                    R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE_FOR_PRINT = R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE_FOR_PRINT.Substring(1).Trim();
                else
                    R01LookRu.GRRINFO._NAME_SPEC_DIRECTIVE_FOR_PRINT = " ";


                }
            }
        #endregion

        #region Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            // components holds the ErrorProvider Er created in InitializeComponent; the base Form
            // disposes the child controls.
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.LvUkaz = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.TbDop = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbnaim1 = new System.Windows.Forms.TextBox();
            this.tbkod1 = new System.Windows.Forms.TextBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbtfk = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbnaim0 = new System.Windows.Forms.TextBox();
            this.tbkod0 = new System.Windows.Forms.TextBox();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.Er = new System.Windows.Forms.ErrorProvider(this.components);
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.DtpOtr = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbOtr = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Er)).BeginInit();
            this.gb4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.LvUkaz);
            this.groupBox1.Location = new System.Drawing.Point(13, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(646, 144);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Специальное указание";
            // 
            // LvUkaz
            // 
            this.LvUkaz.CheckBoxes = true;
            this.LvUkaz.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.LvUkaz.FullRowSelect = true;
            this.LvUkaz.GridLines = true;
            this.LvUkaz.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.LvUkaz.HideSelection = false;
            this.LvUkaz.Location = new System.Drawing.Point(11, 22);
            this.LvUkaz.MultiSelect = false;
            this.LvUkaz.Name = "LvUkaz";
            this.LvUkaz.Size = new System.Drawing.Size(622, 113);
            this.LvUkaz.TabIndex = 0;
            this.LvUkaz.UseCompatibleStateImageBehavior = false;
            this.LvUkaz.View = System.Windows.Forms.View.Details;
            this.LvUkaz.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.LvUkaz_ItemCheck);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 490;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.TbDop);
            this.groupBox3.Location = new System.Drawing.Point(13, 161);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(646, 87);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Дополнительно";
            // 
            // TbDop
            // 
            this.TbDop.Location = new System.Drawing.Point(11, 17);
            this.TbDop.MaxLength = 700;
            this.TbDop.Multiline = true;
            this.TbDop.Name = "TbDop";
            this.TbDop.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TbDop.Size = new System.Drawing.Size(623, 63);
            this.TbDop.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(503, 461);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Принять";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(584, 461);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Выход";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.label3);
            this.gb3.Controls.Add(this.label4);
            this.gb3.Controls.Add(this.tbnaim1);
            this.gb3.Controls.Add(this.tbkod1);
            this.gb3.Enabled = false;
            this.gb3.Location = new System.Drawing.Point(12, 372);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(646, 42);
            this.gb3.TabIndex = 4;
            this.gb3.TabStop = false;
            this.gb3.Text = "Получатель средств по внутриведомственной реорганизации";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(97, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Наименование";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Код";
            // 
            // tbnaim1
            // 
            this.tbnaim1.Location = new System.Drawing.Point(182, 17);
            this.tbnaim1.MaxLength = 2000;
            this.tbnaim1.Name = "tbnaim1";
            this.tbnaim1.Size = new System.Drawing.Size(453, 20);
            this.tbnaim1.TabIndex = 5;
            // 
            // tbkod1
            // 
            this.tbkod1.Location = new System.Drawing.Point(33, 16);
            this.tbkod1.MaxLength = 5;
            this.tbkod1.Name = "tbkod1";
            this.tbkod1.Size = new System.Drawing.Size(59, 20);
            this.tbkod1.TabIndex = 4;
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.label5);
            this.gb2.Controls.Add(this.tbtfk);
            this.gb2.Controls.Add(this.label2);
            this.gb2.Controls.Add(this.label1);
            this.gb2.Controls.Add(this.tbnaim0);
            this.gb2.Controls.Add(this.tbkod0);
            this.gb2.Enabled = false;
            this.gb2.Location = new System.Drawing.Point(12, 321);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(646, 42);
            this.gb2.TabIndex = 5;
            this.gb2.TabStop = false;
            this.gb2.Text = "Распорядитель средств по внутриведомственной реорганизации";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(506, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Код ТОФКа";
            // 
            // tbtfk
            // 
            this.tbtfk.Location = new System.Drawing.Point(576, 13);
            this.tbtfk.MaxLength = 4;
            this.tbtfk.Name = "tbtfk";
            this.tbtfk.Size = new System.Drawing.Size(59, 20);
            this.tbtfk.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(97, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Наименование";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Код";
            // 
            // tbnaim0
            // 
            this.tbnaim0.Location = new System.Drawing.Point(182, 16);
            this.tbnaim0.MaxLength = 2000;
            this.tbnaim0.Name = "tbnaim0";
            this.tbnaim0.Size = new System.Drawing.Size(318, 20);
            this.tbnaim0.TabIndex = 1;
            // 
            // tbkod0
            // 
            this.tbkod0.Location = new System.Drawing.Point(33, 16);
            this.tbkod0.MaxLength = 5;
            this.tbkod0.Name = "tbkod0";
            this.tbkod0.Size = new System.Drawing.Size(59, 20);
            this.tbkod0.TabIndex = 0;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.radioButton2);
            this.gb1.Controls.Add(this.radioButton1);
            this.gb1.Enabled = false;
            this.gb1.Location = new System.Drawing.Point(12, 254);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(646, 59);
            this.gb1.TabIndex = 6;
            this.gb1.TabStop = false;
            this.gb1.Text = "Подчиненность получателя средств по внутриведомственной реорганизации";
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(11, 38);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(338, 17);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Получатель не находится в непосредственном ведении ГРБС";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(11, 19);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(326, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Получатель  находится в непосредственном ведении ГРБС";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // Er
            // 
            this.Er.ContainerControl = this;
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.DtpOtr);
            this.gb4.Controls.Add(this.label6);
            this.gb4.Controls.Add(this.label8);
            this.gb4.Controls.Add(this.tbOtr);
            this.gb4.Enabled = false;
            this.gb4.Location = new System.Drawing.Point(12, 415);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(646, 42);
            this.gb4.TabIndex = 7;
            this.gb4.TabStop = false;
            this.gb4.Text = "Отрицательные РР";
            // 
            // DtpOtr
            // 
            this.DtpOtr.Checked = false;
            this.DtpOtr.Location = new System.Drawing.Point(464, 15);
            this.DtpOtr.Name = "DtpOtr";
            this.DtpOtr.ShowCheckBox = true;
            this.DtpOtr.Size = new System.Drawing.Size(168, 20);
            this.DtpOtr.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(277, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(134, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "Дата отрицательного РР";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(27, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(142, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Номер отрицательного РР";
            // 
            // tbOtr
            // 
            this.tbOtr.Location = new System.Drawing.Point(179, 16);
            this.tbOtr.MaxLength = 13;
            this.tbOtr.Name = "tbOtr";
            this.tbOtr.Size = new System.Drawing.Size(76, 20);
            this.tbOtr.TabIndex = 4;
            // 
            // R03SpecUkaz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(671, 486);
            this.Controls.Add(this.gb4);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "R03SpecUkaz";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Специальные указания";
            this.Load += new System.EventHandler(this.R07SpecUkaz_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Er)).EndInit();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.ResumeLayout(false);

            }
        /// <summary>
        /// Created in InitializeComponent as the container for Er and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
        }
    }
