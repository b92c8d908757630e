/*
 * Lists the records of one report type (5, 9 or 14) in a ListView, filters them by five status
 * checkboxes, and drives creation, viewing, editing, deletion, printing and status changes for the
 * selected rows. LoadForm fixes the type, after which FillListView pulls that type's list, narrows
 * it with SelectData and stores each record object in its row's Tag. Selection changes outside a
 * rebuild run ControlButtons, which enables buttons from the statuses present and records the
 * selected numbers in SelNumSpr so the next rebuild can select the same rows again. Each action
 * re-checks the record's status on the server and its lock, calls the record's own method, and
 * rebuilds the list so the rows and buttons follow the new state.
 */
namespace RR
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Форма списка БС (спр. 9 и 5) на сервере
    /// </summary>
    public partial class Frm_ListSpravki : Form
    {
        /// <summary>
        /// Chooses which of the three parallel code paths runs in every method: 5, 9 or 14. It
        /// stays 0 until LoadForm assigns it. With 0 or any other value every type branch is
        /// skipped, so the list stays empty, and every handler that branches on the type does
        /// nothing.
        /// </summary>
        private int typeSpravka = 0;                                    // Тип формируемой справки (5 - БС; 9 - ПЛ)
        /// <summary>
        /// Holds NUM_SPRAVKA values, not ID_SPRAVKA, of the rows to highlight on the next rebuild.
        /// ControlButtons rewrites it from the current selection, btnAdd_Click seeds it with a new
        /// record's number, and each fill method consumes entries with Remove as it re-selects
        /// matching rows. This is how a selection survives a rebuild of the list.
        /// </summary>
        private List<int> SelNumSpr = new List<int>();                  // Список выбранных номеров справок
        /// <summary>
        /// True only while a fill method rebuilds the list. lvSpBA_SelectedIndexChanged returns
        /// early while it is set. Clearing and re-adding rows can raise selection events, and
        /// ControlButtons run at that moment would see a partial selection and overwrite SelNumSpr
        /// before the remaining rows were re-selected.
        /// </summary>
        private bool flgFillLV = false;                                 // Флаг заполнения listview
        /// <summary>
        /// Direction of the next column sort, shared by all columns: false means the next click
        /// sorts descending. lvSpR_ColumnClick flips it after every click, so successive clicks
        /// alternate the direction even when they land on different columns.
        /// </summary>
        private bool flgAsc = false;                                    // Флаг сортировки

        /// <summary>
        /// Конструктор формы
        /// </summary>
        public Frm_ListSpravki()
        {
            // Only builds the controls. The list stays empty and Lprg stays unassigned until
            // LoadForm is called, and Frm_ListSpravki_FormClosing writes to Lprg.Text, so LoadForm
            // is expected before the form can close.
            InitializeComponent();
        }

        /// <summary>
        /// Загрузка формы
        /// </summary>
        public void LoadForm(int _type, ToolStripStatusLabel _lPrg)
        {
            // The status label comes from the caller and is only kept here. The closing handler
            // clears its text, which ties the label's lifetime to this form.
            Lprg = _lPrg;
            typeSpravka = _type;
            // Builds the list for the chosen type before the form is shown, so the first paint
            // already holds the filtered rows. ControlButtons then runs on the finished list. With
            // nothing selected it leaves the row-dependent buttons disabled.
            FillListView();
            ControlButtons();

            this.Show();
            // The title is set after Show and only for the three known types; any other value
            // leaves the title from the designer, which is empty.
            if (typeSpravka == 9)
                this.Text = "Учет изменений ФБ. Приложение № 9";
            else if (typeSpravka == 5)
                this.Text = "Учет изменений ФБ. Приложение № 5";
            else if (typeSpravka == 14)
                this.Text = "Учет изменений ФБ. Приложение № 14";
        }

        #region Заполнить lvSpBA

        /// <summary>
        /// Rebuilds lvSpr from the list of the current type: FillList runs first, then SelectData
        /// keeps only rows whose status checkbox is ticked. Each row's Tag holds the record object
        /// itself, which ControlButtons and every button handler cast back to Class_Spravka_5, _9
        /// or _14 to read fields and call methods. Status changes, create, view, edit, delete and
        /// checkbox changes all end with a call here.
        /// </summary>
        private void FillListView()
        {
            // Set before Clear on purpose. Clearing a list that has a selected row raises
            // SelectedIndexChanged, and without the flag ControlButtons would see no selection and
            // empty SelNumSpr, losing the rows that are to be selected again.
            flgFillLV = true;
            // Every row is dropped and recreated, so selection state survives only through
            // SelNumSpr, not through the old ListViewItem objects.
            lvSpr.Items.Clear();

            if (typeSpravka == 5)
            {
                // Получить список БС, согласно выбранного фильтра
                Spravka_5.FillList();
                // SelectData reads Spravka_5.ListSpr only after FillList has run. It returns rows
                // grouped by status 1 to 5 in checkbox order, each group ordered by ID_SPRAVKA.
                var qrSelectData = SelectData(Spravka_5.ListSpr);

                // Заполнить lv
                ListViewItem item;
                // The loop assumes every element is a Class_Spravka_5, which the typed SelectData
                // overload guarantees.
                foreach (Class_Spravka_5 ActiveList in qrSelectData)
                {
                    item = new ListViewItem();
                    // Remove both tests and consumes the remembered number. It returns true only
                    // if NUM_SPRAVKA was in SelNumSpr, and it deletes one entry, so a number
                    // remembered once selects only the first row that carries it. The Count test
                    // skips the lookup when nothing is remembered.
                    if (SelNumSpr.Count != 0)
                    {
                        if (SelNumSpr.Remove(ActiveList.NUM_SPRAVKA))
                            item.Selected = true;
                    }
                    // The record itself is kept in Tag. Every later action works on this object
                    // rather than on the displayed text.
                    item.Tag = ActiveList;

                    // Sub-item 0 is the item's own text, so the number fills the first column.
                    // Each Add that follows fills the next column in the designer's order: date,
                    // Server, status, CODE_DEP, executor, CODE_VIDIZM, then BA, LBO and IST totals
                    // for three years, sixteen columns in all.
                    item.SubItems[0].Text = ActiveList.NUM_SPRAVKA.ToString();
                    // Only the date part is shown, as dd.MM.yyyy; the time of DATE_FORPRINT is
                    // dropped.
                    item.SubItems.Add(ActiveList.DATE_FORPRINT.Date.ToString("dd.MM.yyyy"));
                    // The Server code becomes text: "1" gives Открытый, "2" gives Закрытый and an
                    // empty string gives a dash. The three tests are separate ifs, each adding its
                    // own cell.
                    if (ActiveList.Server == "1")
                        item.SubItems.Add("Открытый");
                    if (ActiveList.Server == "2")
                        item.SubItems.Add("Закрытый");
                    if (ActiveList.Server == "")
                        item.SubItems.Add("-");
                    // DATE_CHANGE_STATUS is nullable. With a value the cell reads name/dd.MM.yyyy.
                    // Without one the cell still ends with the slash, so the status name always
                    // stands before it.
                    if (ActiveList.DATE_CHANGE_STATUS != null)
                        item.SubItems.Add(ActiveList.NAME_STATUS.ToString() + "/" + ActiveList.DATE_CHANGE_STATUS.Value.ToString("dd.MM.yyyy"));
                    else
                        item.SubItems.Add(ActiveList.NAME_STATUS.ToString() + "/");
                    item.SubItems.Add(ActiveList.CODE_DEP.ToString());
                    item.SubItems.Add(ActiveList.FIO_EXECUTOR_CHANGE.ToString());
                    item.SubItems.Add(ActiveList.CODE_VIDIZM.ToString());
                    // Totals are written with their type's ToString and no format string, so their
                    // look is whatever that default produces.
                    item.SubItems.Add(ActiveList.BA_ITOGO_YEAR1.ToString());
                    item.SubItems.Add(ActiveList.BA_ITOGO_YEAR2.ToString());
                    item.SubItems.Add(ActiveList.BA_ITOGO_YEAR3.ToString());
                    item.SubItems.Add(ActiveList.LBO_ITOGO_YEAR1.ToString());
                    item.SubItems.Add(ActiveList.LBO_ITOGO_YEAR2.ToString());
                    item.SubItems.Add(ActiveList.LBO_ITOGO_YEAR3.ToString());
                    item.SubItems.Add(ActiveList.IST_ITOGO_YEAR1.ToString());
                    item.SubItems.Add(ActiveList.IST_ITOGO_YEAR2.ToString());
                    item.SubItems.Add(ActiveList.IST_ITOGO_YEAR3.ToString());

                    // Adding an item whose Selected is already true selects it in the list, and
                    // flgFillLV keeps the resulting selection event from reaching ControlButtons.
                    lvSpr.Items.Add(item);
                }
            }
            else if (typeSpravka == 9)
            {
                // Получить список ЛС, согласно выбранного фильтра
                Spravka_9.FillList();
                // Type 9 takes the same steps as type 5 with Spravka_9 and Class_Spravka_9. Its
                // cells are built in the same way and the same order.
                var qrSelectData = SelectData(Spravka_9.ListSpr);

                // Заполнить lv
                ListViewItem item;
                // As above, the typed SelectData overload yields only Class_Spravka_9 records.
                foreach (Class_Spravka_9 ActiveList in qrSelectData)
                {
                    item = new ListViewItem();
                    if (SelNumSpr.Count != 0)
                    {
                        if (SelNumSpr.Remove(ActiveList.NUM_SPRAVKA))
                            item.Selected = true;
                    }
                    item.Tag = ActiveList;

                    item.SubItems[0].Text = ActiveList.NUM_SPRAVKA.ToString();
                    // Same date format as the type 5 branch, so the DATE_FORPRINT column reads the
                    // same whichever type is loaded.
                    item.SubItems.Add(ActiveList.DATE_FORPRINT.Date.ToString("dd.MM.yyyy"));
                    if (ActiveList.Server == "1")
                        item.SubItems.Add("Открытый");
                    if (ActiveList.Server == "2")
                        item.SubItems.Add("Закрытый");
                    if (ActiveList.Server == "")
                        item.SubItems.Add("-");
                    if (ActiveList.DATE_CHANGE_STATUS != null)
                        item.SubItems.Add(ActiveList.NAME_STATUS.ToString() + "/" + ActiveList.DATE_CHANGE_STATUS.Value.ToString("dd.MM.yyyy"));
                    else
                        item.SubItems.Add(ActiveList.NAME_STATUS.ToString() + "/");
                    item.SubItems.Add(ActiveList.CODE_DEP.ToString());
                    item.SubItems.Add(ActiveList.FIO_EXECUTOR_CHANGE.ToString());
                    item.SubItems.Add(ActiveList.CODE_VIDIZM.ToString());
                    item.SubItems.Add(ActiveList.BA_ITOGO_YEAR1.ToString());
                    item.SubItems.Add(ActiveList.BA_ITOGO_YEAR2.ToString());
                    item.SubItems.Add(ActiveList.BA_ITOGO_YEAR3.ToString());
                    item.SubItems.Add(ActiveList.LBO_ITOGO_YEAR1.ToString());
                    item.SubItems.Add(ActiveList.LBO_ITOGO_YEAR2.ToString());
                    item.SubItems.Add(ActiveList.LBO_ITOGO_YEAR3.ToString());
                    item.SubItems.Add(ActiveList.IST_ITOGO_YEAR1.ToString());
                    item.SubItems.Add(ActiveList.IST_ITOGO_YEAR2.ToString());
                    item.SubItems.Add(ActiveList.IST_ITOGO_YEAR3.ToString());

                    lvSpr.Items.Add(item);
                }
            }
            else if (typeSpravka == 14)
            {
                // Получить список БС, согласно выбранного фильтра
                Spravka_14.FillList();
                // Type 14 follows the same steps with Spravka_14. Its rows differ only in the LBO
                // columns.
                var qrSelectData = SelectData(Spravka_14.ListSpr);

                // Заполнить lv
                ListViewItem item;
                foreach (Class_Spravka_14 ActiveList in qrSelectData)
                {
                    item = new ListViewItem();
                    if (SelNumSpr.Count != 0)
                    {
                        if (SelNumSpr.Remove(ActiveList.NUM_SPRAVKA))
                            item.Selected = true;
                    }
                    item.Tag = ActiveList;

                    item.SubItems[0].Text = ActiveList.NUM_SPRAVKA.ToString();
                    item.SubItems.Add(ActiveList.DATE_FORPRINT.Date.ToString("dd.MM.yyyy"));
                    if (ActiveList.Server == "1")
                        item.SubItems.Add("Открытый");
                    if (ActiveList.Server == "2")
                        item.SubItems.Add("Закрытый");
                    if (ActiveList.Server == "")
                        item.SubItems.Add("-");
                    if (ActiveList.DATE_CHANGE_STATUS != null)
                        item.SubItems.Add(ActiveList.NAME_STATUS.ToString() + "/" + ActiveList.DATE_CHANGE_STATUS.Value.ToString("dd.MM.yyyy"));
                    else
                        item.SubItems.Add(ActiveList.NAME_STATUS.ToString() + "/");
                    item.SubItems.Add(ActiveList.CODE_DEP.ToString());
                    item.SubItems.Add(ActiveList.FIO_EXECUTOR_CHANGE.ToString());
                    item.SubItems.Add(ActiveList.CODE_VIDIZM.ToString());
                    item.SubItems.Add(ActiveList.BA_ITOGO_YEAR1.ToString());
                    item.SubItems.Add(ActiveList.BA_ITOGO_YEAR2.ToString());
                    item.SubItems.Add(ActiveList.BA_ITOGO_YEAR3.ToString());
                    // Class_Spravka_14 rows get three empty cells under the LBO headers. Without
                    // them the IST totals would move left into the LBO columns.
                    item.SubItems.Add("");
                    item.SubItems.Add("");
                    item.SubItems.Add("");
                    item.SubItems.Add(ActiveList.IST_ITOGO_YEAR1.ToString());
                    item.SubItems.Add(ActiveList.IST_ITOGO_YEAR2.ToString());
                    item.SubItems.Add(ActiveList.IST_ITOGO_YEAR3.ToString());

                    lvSpr.Items.Add(item);
                }
            }

            // Cleared before ControlButtons, so the final call sees the fully restored selection
            // and rewrites SelNumSpr from it. Any remembered number that matched no row is dropped
            // at that point.
            flgFillLV = false;
            ControlButtons();
        }

        /// <summary>
        /// Fills the list from a sequence that lvSpR_ColumnClick has already filtered and ordered.
        /// It does not call FillList, so it shows the records loaded by the last full rebuild, in
        /// the order given. Row building, selection restore and the final ControlButtons call match
        /// the parameterless FillListView.
        /// </summary>
        private void FillListView(IEnumerable<Class_Spravka_5> SprQuery)
        {
            flgFillLV = true;
            lvSpr.Items.Clear();

            // Заполнить lv
            ListViewItem item;
            // The orderby query from the column handler is deferred. It runs here, over the list
            // SelectData built, when the loop first enumerates it.
            foreach (Class_Spravka_5 ActiveList in SprQuery)
            {
                item = new ListViewItem();
                if (SelNumSpr.Count != 0)
                {
                    if (SelNumSpr.Remove(ActiveList.NUM_SPRAVKA))
                        item.Selected = true;
                }
                item.Tag = ActiveList;

                item.SubItems[0].Text = ActiveList.NUM_SPRAVKA.ToString();
                item.SubItems.Add(ActiveList.DATE_FORPRINT.Date.ToString("dd.MM.yyyy"));
                if (ActiveList.Server == "1")
                    item.SubItems.Add("Открытый");
                if (ActiveList.Server == "2")
                    item.SubItems.Add("Закрытый");
                if (ActiveList.Server == "")
                    item.SubItems.Add("-");
                if (ActiveList.DATE_CHANGE_STATUS != null)
                    item.SubItems.Add(ActiveList.NAME_STATUS.ToString() + "/" + ActiveList.DATE_CHANGE_STATUS.Value.ToString("dd.MM.yyyy"));
                else
                    item.SubItems.Add(ActiveList.NAME_STATUS.ToString() + "/");
                item.SubItems.Add(ActiveList.CODE_DEP.ToString());
                item.SubItems.Add(ActiveList.FIO_EXECUTOR_CHANGE.ToString());
                item.SubItems.Add(ActiveList.CODE_VIDIZM.ToString());
                item.SubItems.Add(ActiveList.BA_ITOGO_YEAR1.ToString());
                item.SubItems.Add(ActiveList.BA_ITOGO_YEAR2.ToString());
                item.SubItems.Add(ActiveList.BA_ITOGO_YEAR3.ToString());
                item.SubItems.Add(ActiveList.LBO_ITOGO_YEAR1.ToString());
                item.SubItems.Add(ActiveList.LBO_ITOGO_YEAR2.ToString());
                item.SubItems.Add(ActiveList.LBO_ITOGO_YEAR3.ToString());
                item.SubItems.Add(ActiveList.IST_ITOGO_YEAR1.ToString());
                item.SubItems.Add(ActiveList.IST_ITOGO_YEAR2.ToString());
                item.SubItems.Add(ActiveList.IST_ITOGO_YEAR3.ToString());

                lvSpr.Items.Add(item);
            }
            // As in the full rebuild, the flag drops before ControlButtons so the buttons reflect
            // the restored selection.
            flgFillLV = false;
            ControlButtons();
        }

        /// <summary>
        /// Counterpart for type 9 records, called only from the type 9 branch of the column-click
        /// handler.
        /// </summary>
        private void FillListView(IEnumerable<Class_Spravka_9> SprQuery)
        {
            flgFillLV = true;
            lvSpr.Items.Clear();

            // Заполнить lv
            ListViewItem item;
            // Enumerating the sorted query here is what applies the ordering to the rows.
            foreach (Class_Spravka_9 ActiveList in SprQuery)
            {
                item = new ListViewItem();
                if (SelNumSpr.Count != 0)
                {
                    if (SelNumSpr.Remove(ActiveList.NUM_SPRAVKA))
                        item.Selected = true;
                }
                item.Tag = ActiveList;

                item.SubItems[0].Text = ActiveList.NUM_SPRAVKA.ToString();
                item.SubItems.Add(ActiveList.DATE_FORPRINT.Date.ToString("dd.MM.yyyy"));
                if (ActiveList.Server == "1")
                    item.SubItems.Add("Открытый");
                if (ActiveList.Server == "2")
                    item.SubItems.Add("Закрытый");
                if (ActiveList.Server == "")
                    item.SubItems.Add("-");
                if (ActiveList.DATE_CHANGE_STATUS != null)
                    item.SubItems.Add(ActiveList.NAME_STATUS.ToString() + "/" + ActiveList.DATE_CHANGE_STATUS.Value.ToString("dd.MM.yyyy"));
                else
                    item.SubItems.Add(ActiveList.NAME_STATUS.ToString() + "/");
                item.SubItems.Add(ActiveList.CODE_DEP.ToString());
                item.SubItems.Add(ActiveList.FIO_EXECUTOR_CHANGE.ToString());
                item.SubItems.Add(ActiveList.CODE_VIDIZM.ToString());
                item.SubItems.Add(ActiveList.BA_ITOGO_YEAR1.ToString());
                item.SubItems.Add(ActiveList.BA_ITOGO_YEAR2.ToString());
                item.SubItems.Add(ActiveList.BA_ITOGO_YEAR3.ToString());
                item.SubItems.Add(ActiveList.LBO_ITOGO_YEAR1.ToString());
                item.SubItems.Add(ActiveList.LBO_ITOGO_YEAR2.ToString());
                item.SubItems.Add(ActiveList.LBO_ITOGO_YEAR3.ToString());
                item.SubItems.Add(ActiveList.IST_ITOGO_YEAR1.ToString());
                item.SubItems.Add(ActiveList.IST_ITOGO_YEAR2.ToString());
                item.SubItems.Add(ActiveList.IST_ITOGO_YEAR3.ToString());

                lvSpr.Items.Add(item);
            }
            flgFillLV = false;
            ControlButtons();
        }
        /// <summary>
        /// Counterpart for type 14 records. Like the full rebuild, it leaves the LBO cells empty.
        /// </summary>
        private void FillListView(IEnumerable<Class_Spravka_14> SprQuery)
        {
            flgFillLV = true;
            lvSpr.Items.Clear();

            // Заполнить lv
            ListViewItem item;
            foreach (Class_Spravka_14 ActiveList in SprQuery)
            {
                item = new ListViewItem();
                if (SelNumSpr.Count != 0)
                {
                    if (SelNumSpr.Remove(ActiveList.NUM_SPRAVKA))
                        item.Selected = true;
                }
                item.Tag = ActiveList;

                item.SubItems[0].Text = ActiveList.NUM_SPRAVKA.ToString();
                item.SubItems.Add(ActiveList.DATE_FORPRINT.Date.ToString("dd.MM.yyyy"));
                if (ActiveList.Server == "1")
                    item.SubItems.Add("Открытый");
                if (ActiveList.Server == "2")
                    item.SubItems.Add("Закрытый");
                if (ActiveList.Server == "")
                    item.SubItems.Add("-");
                if (ActiveList.DATE_CHANGE_STATUS != null)
                    item.SubItems.Add(ActiveList.NAME_STATUS.ToString() + "/" + ActiveList.DATE_CHANGE_STATUS.Value.ToString("dd.MM.yyyy"));
                else
                    item.SubItems.Add(ActiveList.NAME_STATUS.ToString() + "/");
                item.SubItems.Add(ActiveList.CODE_DEP.ToString());
                item.SubItems.Add(ActiveList.FIO_EXECUTOR_CHANGE.ToString());
                item.SubItems.Add(ActiveList.CODE_VIDIZM.ToString());
                item.SubItems.Add(ActiveList.BA_ITOGO_YEAR1.ToString());
                item.SubItems.Add(ActiveList.BA_ITOGO_YEAR2.ToString());
                item.SubItems.Add(ActiveList.BA_ITOGO_YEAR3.ToString());
                // Three blank cells hold the LBO positions so the IST totals stay under their own
                // headers.
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.SubItems.Add(ActiveList.IST_ITOGO_YEAR1.ToString());
                item.SubItems.Add(ActiveList.IST_ITOGO_YEAR2.ToString());
                item.SubItems.Add(ActiveList.IST_ITOGO_YEAR3.ToString());

                lvSpr.Items.Add(item);
            }
            flgFillLV = false;
            ControlButtons();
        }

        #endregion

        #region Обработка фильтра

        /// <summary>
        /// Turns the five status checkboxes into a filter. A checkbox's position in the list maps
        /// to a status: index 0 (Черновик) to ID_STATUS 1, up to index 4 (Аннулировано) to
        /// ID_STATUS 5. This is the same numbering ControlButtons and the CheckStatus lists in the
        /// button handlers use. Each ticked status is queried on its own and appended, so the
        /// result is grouped by status in that order and, within a group, ordered by ID_SPRAVKA.
        /// </summary>
        private IEnumerable<Class_Spravka_5> SelectData(List<Class_Spravka_5> ListSpr)
        {
            IEnumerable<Class_Spravka_5> qrSelectData = null;

            List<Class_Spravka_5> qrResult = new List<Class_Spravka_5>();

            // Reordering this list would change which status each checkbox selects, because the
            // position plus one is the status number.
            List<bool> _check = new List<bool>
            {
                this.checkDraft.Checked,
                this.checkConform.Checked,
                this.checkUnload.Checked,
                this.checkConfirm.Checked,
                this.checkАnnual.Checked,
            };

            // Example: with Черновик and Выгружено ticked, the loop uses i = 0 and i = 2, giving
            // the status 1 rows and then the status 3 rows. With nothing ticked nothing is added
            // and an empty sequence comes back. A record whose ID_STATUS lies outside 1 to 5 is
            // never shown.
            for (int i = 0; i <= _check.Count - 1; i++)
            {
                if (_check[i] == false) continue;

                qrSelectData = from ActiveList in ListSpr
                               where ActiveList.ID_STATUS == i + 1
                               orderby ActiveList.ID_SPRAVKA
                               select ActiveList;

                // The query is deferred. ToList materializes it on each pass, so qrResult holds
                // its own copy of the rows. A status with no rows adds nothing.
                if (qrSelectData.Count() > 0)
                {
                    qrResult = qrResult.Concat(qrSelectData).ToList();
                }
            }
            // The accumulated list is returned as a sequence. Callers only enumerate it or order
            // it further.
            return qrResult.Cast<Class_Spravka_5>();
        }

        /// <summary>
        /// Same status filter for Class_Spravka_9 records, with the same checkbox-to-status mapping
        /// and grouping.
        /// </summary>
        private IEnumerable<Class_Spravka_9> SelectData(List<Class_Spravka_9> ListSpr)
        {
            IEnumerable<Class_Spravka_9> qrSelectData = null;

            List<Class_Spravka_9> qrResult = new List<Class_Spravka_9>();

            List<bool> _check = new List<bool>
            {
                this.checkDraft.Checked,
                this.checkConform.Checked,
                this.checkUnload.Checked,
                this.checkConfirm.Checked,
                this.checkАnnual.Checked,
            };

            // Index i again selects ID_STATUS i + 1, in the checkbox order of the list above.
            for (int i = 0; i <= _check.Count - 1; i++)
            {
                if (_check[i] == false) continue;

                qrSelectData = from ActiveList in ListSpr
                               where ActiveList.ID_STATUS == i + 1
                               orderby ActiveList.ID_SPRAVKA
                               select ActiveList;

                if (qrSelectData.Count() > 0)
                {
                    qrResult = qrResult.Concat(qrSelectData).ToList();
                }
            }
            return qrResult.Cast<Class_Spravka_9>();
        }
        /// <summary>
        /// Same status filter for Class_Spravka_14 records.
        /// </summary>
        private IEnumerable<Class_Spravka_14> SelectData(List<Class_Spravka_14> ListSpr)
        {
            IEnumerable<Class_Spravka_14> qrSelectData = null;

            List<Class_Spravka_14> qrResult = new List<Class_Spravka_14>();

            List<bool> _check = new List<bool>
            {
                this.checkDraft.Checked,
                this.checkConform.Checked,
                this.checkUnload.Checked,
                this.checkConfirm.Checked,
                this.checkАnnual.Checked,
            };

            // Groups come out in status order 1 to 5 here as well, each ordered by ID_SPRAVKA.
            for (int i = 0; i <= _check.Count - 1; i++)
            {
                if (_check[i] == false) continue;

                qrSelectData = from ActiveList in ListSpr
                               where ActiveList.ID_STATUS == i + 1
                               orderby ActiveList.ID_SPRAVKA
                               select ActiveList;

                if (qrSelectData.Count() > 0)
                {
                    qrResult = qrResult.Concat(qrSelectData).ToList();
                }
            }
            return qrResult.Cast<Class_Spravka_14>();
        }

        #endregion Обработка фильтра

        #region Управление кнопками

        /// <summary>
        /// Enables the operation and status buttons from the selected rows, then remembers their
        /// numbers in SelNumSpr. It first disables everything, gathers which of the five statuses
        /// occur in the selection and, for types 5 and 14, whether the rows agree on department,
        /// Server, CODE_DOP_INFO and CODE_QUESTION, then applies one rule per button. The statuses
        /// each rule allows match the CheckStatus lists the click handlers check again before
        /// acting.
        /// </summary>
        private void ControlButtons()
        {
            // Everything starts disabled, so an empty selection leaves these off. btnAdd is not
            // touched here and is set true only further down.
            btnView.Enabled = false;
            btnEdit.Enabled = false;
            btnDelete.Enabled = false;
            btnPrint.Enabled = false;
            btnConform.Enabled = false;
            btnUnload.Enabled = false;
            btnConfirm.Enabled = false;
            btnAnnual.Enabled = false;
            btnRespond.Enabled = false;

            // One flag per status number 1 to 5. A flag is set when any selected row has that
            // status.
            bool flgDraft = false;          // Черновик
            bool flgConform = false;        // Согласовано
            bool flgPass = false;           // Выгружено
            bool flgAccept = false;         // Утверждено
            bool flgMould = false;          // Аннулировав

            // Определяем, можно ли печатать/вносить данные/удалять строку
            bool isMyDep = true;            // Отчет от текущего управления
            bool isMyOrg = true;            // Отчет от текущего Головного распорядителя
            bool isCorrectManageReport = true;   // Возможность удаления
            bool isInternetServerReportType = true;     // Отчеты для ОФС

            // With no selection there is nothing to remember, so SelNumSpr is emptied and the
            // method returns with all the buttons above disabled.
            if (lvSpr.SelectedItems.Count == 0)
            {
                SelNumSpr.Clear();
                return;
            }

            // The first selected row is the reference every selected row is compared with. It is
            // compared with itself too, which never clears a flag.
            if (typeSpravka == 5)
            {
                // Проверить, что выделенные строки идентичны
                string CODE_DEP = ((Class_Spravka_5)lvSpr.SelectedItems[0].Tag).CODE_DEP;
                // These reference values are read once from the first selected row and stay fixed
                // for the loop.
                string CODE_DOP_INFO = ((Class_Spravka_5)lvSpr.SelectedItems[0].Tag).CODE_DOP_INFO;
                string CODE_QUESTION = ((Class_Spravka_5)lvSpr.SelectedItems[0].Tag).CODE_QUESTION;
                string Server = ((Class_Spravka_5)lvSpr.SelectedItems[0].Tag).Server;
                foreach (var item in lvSpr.SelectedItems)
                {
                    // CODE_DEP and Server must match the reference in every row. CODE_DOP_INFO and
                    // CODE_QUESTION are compared only when the reference holds "1" or "401", so a
                    // selection led by another value never clears isMyOrg or
                    // isCorrectManageReport. Example: reference CODE_QUESTION "401" and a second
                    // row with another code clears isCorrectManageReport, while the same two rows
                    // in the opposite order leave it true.
                    ListViewItem lvItem = (ListViewItem)item;
                    // 1) КВСР
                    if ((CODE_DEP != ((Class_Spravka_5)lvItem.Tag).CODE_DEP) && (isMyDep == true))
                        isMyDep = false;
                    // 2) Возможность внесения изменений
                    if ((Server != ((Class_Spravka_5)lvItem.Tag).Server) && (isInternetServerReportType == true))
                        isInternetServerReportType = false;
                    // 3) Строка с доп. информацией
                    if (CODE_DOP_INFO == "1")
                        if ((CODE_DOP_INFO != ((Class_Spravka_5)lvItem.Tag).CODE_DOP_INFO) && (isMyOrg == true))
                            isMyOrg = false;
                    // 4) Код вопроса
                    if (CODE_QUESTION == "401")
                        if ((CODE_QUESTION != ((Class_Spravka_5)lvItem.Tag).CODE_QUESTION) && (isCorrectManageReport == true))
                            isCorrectManageReport = false;
                    // 5) Текущий статус
                    if (((Class_Spravka_5)lvItem.Tag).ID_STATUS == 1) flgDraft = true;      // Черновик
                    if (((Class_Spravka_5)lvItem.Tag).ID_STATUS == 2) flgConform = true;    // Согласовано
                    if (((Class_Spravka_5)lvItem.Tag).ID_STATUS == 3) flgPass = true;       // Выгружено
                    if (((Class_Spravka_5)lvItem.Tag).ID_STATUS == 4) flgAccept = true;     // Утверждено
                    if (((Class_Spravka_5)lvItem.Tag).ID_STATUS == 5) flgMould = true;      // Аннулировано

                    // Once all five statuses have been seen, flgDraft and flgConform are both
                    // true. That already makes every status and delete rule below false, so
                    // skipping the remaining rows cannot change any button.
                    if ((flgDraft == true) && (flgConform == true) && (flgPass == true) && (flgAccept == true) && (flgMould == true))
                    {
                        break;  // Мы прошли по всем возможным статусам
                    }
                }
            }
            else if (typeSpravka == 9)
            {
                // Проверить, что выделенные строки идентичны
                string CODE_DEP = ((Class_Spravka_9)lvSpr.SelectedItems[0].Tag).CODE_DEP;
                // Type 9 compares only CODE_DEP. isMyOrg, isCorrectManageReport and
                // isInternetServerReportType stay true, so btnUnload depends only on matching
                // departments and on the statuses.
                foreach (var item in lvSpr.SelectedItems)
                {
                    ListViewItem lvItem = (ListViewItem)item;
                    // 1) КВСР
                    if ((CODE_DEP != ((Class_Spravka_9)lvItem.Tag).CODE_DEP) && (isMyDep == true))
                        isMyDep = false;
                    // 2) Текущий статус
                    if (((Class_Spravka_9)lvItem.Tag).ID_STATUS == 1) flgDraft = true;      // Черновик
                    if (((Class_Spravka_9)lvItem.Tag).ID_STATUS == 2) flgConform = true;    // Согласовано
                    if (((Class_Spravka_9)lvItem.Tag).ID_STATUS == 3) flgPass = true;       // Выгружено
                    if (((Class_Spravka_9)lvItem.Tag).ID_STATUS == 4) flgAccept = true;     // Утверждено
                    if (((Class_Spravka_9)lvItem.Tag).ID_STATUS == 5) flgMould = true;      // Аннулировано

                    // Same early exit as for type 5. Once all statuses are present, no button
                    // outcome can change.
                    if ((flgDraft == true) && (flgConform == true) && (flgPass == true) && (flgAccept == true) && (flgMould == true))
                    {
                        break;  // Мы прошли по всем возможным статусам
                    }
                }
            }
            else if (typeSpravka == 14)
            {
                // Проверить, что выделенные строки идентичны
                string CODE_DEP = ((Class_Spravka_14)lvSpr.SelectedItems[0].Tag).CODE_DEP;
                string CODE_DOP_INFO = ((Class_Spravka_14)lvSpr.SelectedItems[0].Tag).CODE_DOP_INFO;
                string CODE_QUESTION = ((Class_Spravka_14)lvSpr.SelectedItems[0].Tag).CODE_QUESTION;
                string Server = ((Class_Spravka_14)lvSpr.SelectedItems[0].Tag).Server;
                // Type 14 runs the same four comparisons as type 5, including the conditional "1"
                // and "401" checks.
                foreach (var item in lvSpr.SelectedItems)
                {
                    ListViewItem lvItem = (ListViewItem)item;
                    // 1) КВСР
                    if ((CODE_DEP != ((Class_Spravka_14)lvItem.Tag).CODE_DEP) && (isMyDep == true))
                        isMyDep = false;
                    // 2) Возможность внесения изменений
                    if ((Server != ((Class_Spravka_14)lvItem.Tag).Server) && (isInternetServerReportType == true))
                        isInternetServerReportType = false;
                    // 3) Строка с доп. информацией
                    if (CODE_DOP_INFO == "1")
                        if ((CODE_DOP_INFO != ((Class_Spravka_14)lvItem.Tag).CODE_DOP_INFO) && (isMyOrg == true))
                            isMyOrg = false;
                    // 4) Код вопроса
                    if (CODE_QUESTION == "401")
                        if ((CODE_QUESTION != ((Class_Spravka_14)lvItem.Tag).CODE_QUESTION) && (isCorrectManageReport == true))
                            isCorrectManageReport = false;
                    // 5) Текущий статус
                    if (((Class_Spravka_14)lvItem.Tag).ID_STATUS == 1) flgDraft = true;      // Черновик
                    if (((Class_Spravka_14)lvItem.Tag).ID_STATUS == 2) flgConform = true;    // Согласовано
                    if (((Class_Spravka_14)lvItem.Tag).ID_STATUS == 3) flgPass = true;       // Выгружено
                    if (((Class_Spravka_14)lvItem.Tag).ID_STATUS == 4) flgAccept = true;     // Утверждено
                    if (((Class_Spravka_14)lvItem.Tag).ID_STATUS == 5) flgMould = true;      // Аннулировано

                    // Same early exit, with the same reasoning as for type 5.
                    if ((flgDraft == true) && (flgConform == true) && (flgPass == true) && (flgAccept == true) && (flgMould == true))
                    {
                        break;  // Мы прошли по всем возможным статусам
                    }
                }
            }

            // View, edit and print act on SelectedItems[0] alone, so they are allowed only with
            // exactly one selected row. Editing also needs that row to be a draft.
            if (lvSpr.SelectedItems.Count != 1)
            {
                btnView.Enabled = false;
                btnEdit.Enabled = false;
                btnPrint.Enabled = false;
            }
            else
            {
                btnView.Enabled = true;
                btnEdit.Enabled = flgDraft;
                btnPrint.Enabled = true;
            }

            // Creating does not depend on the selection. It is switched on only once something is
            // selected, because the empty-selection path returns before this point.
            btnAdd.Enabled = true;
            // Delete and Согласовать need a selection of drafts only: flgDraft true and every
            // other flag false. btnUnload needs no draft, at least one other status, and all four
            // match flags true. Example: two status 2 rows from different departments clear
            // isMyDep, which keeps btnUnload off.
            btnDelete.Enabled = (flgDraft == true && flgConform == false && flgPass == false && flgAccept == false && flgMould == false);
            btnConform.Enabled = (flgDraft == true && flgConform == false && flgPass == false && flgAccept == false && flgMould == false);
            // Кнопка "Выгрузить" работает со всеми статусами кроме "Черновика", зависит от полей: КВСР, ОФС(строка с доп.информацией), а также с учетом разрешения выгружать информацию (от Головного Рапорядителя)
            btnUnload.Enabled = ((flgDraft == false && (flgConform == true || flgPass == true || flgAccept == true || flgMould == true)) && isMyDep == true && isMyOrg == true && isCorrectManageReport == true && isInternetServerReportType == true);
            // Утвердить needs none of statuses 1, 2 or 4 and at least one of 3 or 5. Аннулировать
            // needs none of 1, 2 or 5 and at least one of 3 or 4. Example: statuses {3} enable
            // both, {4} only annulment, {5} only confirmation, {3,4} only annulment, {3,5} only
            // confirmation.
            btnConfirm.Enabled = (flgDraft == false && flgConform == false && flgAccept == false && (flgPass == true || flgMould == true));
            btnAnnual.Enabled = (flgDraft == false && flgConform == false && flgMould == false && (flgPass == true || flgAccept == true));
            // Returning to draft is open to any selection without drafts. A draft combined with
            // anything else turns it off.
            btnRespond.Enabled = (flgDraft == false && (flgConform == true || flgPass == true || flgAccept == true || flgMould == true));

            // Запомнить выделеные номера справок
            SelNumSpr.Clear();
            // SelNumSpr is rebuilt from the current selection, so after this call it lists the
            // rows highlighted now rather than those remembered earlier.
            if (lvSpr.SelectedItems.Count > 0)
            {
                if (typeSpravka == 5)
                {
                    foreach (var item in lvSpr.SelectedItems)
                    {
                        ListViewItem lvSelected = (ListViewItem)item;
                        // Each type has its own branch because Tag must be cast to the record
                        // class of the current type.
                        SelNumSpr.Add(((Class_Spravka_5)lvSelected.Tag).NUM_SPRAVKA);
                    }
                }
                else if (typeSpravka == 9)
                {
                    foreach (var item in lvSpr.SelectedItems)
                    {
                        ListViewItem lvSelected = (ListViewItem)item;
                        SelNumSpr.Add(((Class_Spravka_9)lvSelected.Tag).NUM_SPRAVKA);
                    }
                }
                else if (typeSpravka == 14)
                {
                    foreach (var item in lvSpr.SelectedItems)
                    {
                        ListViewItem lvSelected = (ListViewItem)item;
                        SelNumSpr.Add(((Class_Spravka_14)lvSelected.Tag).NUM_SPRAVKA);
                    }
                }
            }
        }


        #endregion Управление кнопками

        #region События для lvSpBA

        /// <summary>
        /// Selection changes caused by a rebuild are ignored while flgFillLV is set. The fill
        /// method calls ControlButtons itself once it finishes.
        /// </summary>
        private void lvSpBA_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (flgFillLV == true)
                return;

            ControlButtons();
        }

        #endregion События для lvSpBA

        #region Обработка кнопок

        #region Изменение статуса

        #region Согласовать
        /// <summary>
        /// Moves draft records to Согласовано. Types 5 and 14 open the approval dialog with
        /// FormLoad(true), type 9 with FormLoad(false). The dialog's Tag carries the chosen
        /// SpravkaConform_PodLica, and a null Tag leaves every record and the list unchanged.
        /// </summary>
        private void btnConform_Click(object sender, EventArgs e)
        {
            // Every branch reads the selected rows, so an empty selection ends the handler here.
            if (lvSpr.SelectedItems.Count == 0)
                return;
            if (typeSpravka == 5)
            {

                Frm_SpravkaConform FormConformSprBA = new Frm_SpravkaConform();
                FormConformSprBA.FormLoad(true);
                if (FormConformSprBA.Tag != null)
                {
                    // The single choice from the dialog is passed to Conform for every selected
                    // row.
                    SpravkaConform_PodLica RzCorrectSpravkaConform = (SpravkaConform_PodLica)FormConformSprBA.Tag;
                    foreach (var item in lvSpr.SelectedItems)
                    {
                        ListViewItem lvSelected = (ListViewItem)item;

                        // The status shown can be out of date, so each row is checked again with
                        // CheckStatus against status 1, and IsLock turns away a record being
                        // worked on by someone else. Either failure rebuilds the list and returns
                        // at once. Rows earlier in the loop have already gone through Conform and
                        // stay changed. The return is needed because the rebuild replaces the
                        // items the loop is walking.
                        if (((Class_Spravka_5)lvSelected.Tag).CheckStatus(new List<int> { 1 }) == true)     // Проверка корректности статуса на сервере
                        {
                            if (((Class_Spravka_5)lvSelected.Tag).IsLock() == true)                         // Проверка сотрудника, который работает с этим отчетом в данный момент 
                            {
                                FillListView();
                                return;
                            }
                        }
                        else
                        {
                            FillListView();
                            return;
                        }
                        ((Class_Spravka_5)lvSelected.Tag).Conform(RzCorrectSpravkaConform);
                    }
                    // If the Согласовано filter is off, ticking it raises
                    // checkConform_CheckedChanged, which rebuilds the list with the changed rows
                    // visible. If it is already on, the list is rebuilt directly. Either way the
                    // list is rebuilt once.
                    if (checkConform.Checked == false)
                        checkConform.Checked = true;
                    else
                        FillListView();
                }
            }
            else if (typeSpravka == 9)
            {
                Frm_SpravkaConform FormConformSprBA = new Frm_SpravkaConform();
                // Type 9 opens the dialog with false. Otherwise the flow matches type 5.
                FormConformSprBA.FormLoad(false);
                if (FormConformSprBA.Tag != null)
                {
                    SpravkaConform_PodLica RzCorrectSpravkaConform = (SpravkaConform_PodLica)FormConformSprBA.Tag;
                    foreach (var item in lvSpr.SelectedItems)
                    {
                        ListViewItem lvSelected = (ListViewItem)item;
                        // Same server status and lock checks as for type 5, with the same stop on
                        // the first failure.
                        if (((Class_Spravka_9)lvSelected.Tag).CheckStatus(new List<int> { 1 }) == true)     // Проверка корректности статуса на сервере
                        {
                            if (((Class_Spravka_9)lvSelected.Tag).IsLock() == true)                         // Проверка сотрудника, который работает с этим отчетом в данный момент 
                            {
                                FillListView();
                                return;
                            }
                        }
                        else
                        {
                            FillListView();
                            return;
                        }
                        ((Class_Spravka_9)lvSelected.Tag).Conform(RzCorrectSpravkaConform);
                    }
                    // Same single rebuild, either through the checkbox event or directly.
                    if (checkConform.Checked == false)
                        checkConform.Checked = true;
                    else
                        FillListView();
                }
            }
            else if (typeSpravka == 14)
            {

                Frm_SpravkaConform FormConformSprBA = new Frm_SpravkaConform();
                // Type 14 opens the dialog with true, as type 5 does.
                FormConformSprBA.FormLoad(true);
                if (FormConformSprBA.Tag != null)
                {
                    SpravkaConform_PodLica RzCorrectSpravkaConform = (SpravkaConform_PodLica)FormConformSprBA.Tag;
                    foreach (var item in lvSpr.SelectedItems)
                    {
                        ListViewItem lvSelected = (ListViewItem)item;

                        // Only status 1 records may be approved, as with the other types.
                        if (((Class_Spravka_14)lvSelected.Tag).CheckStatus(new List<int> { 1 }) == true)     // Проверка корректности статуса на сервере
                        {
                            if (((Class_Spravka_14)lvSelected.Tag).IsLock() == true)                         // Проверка сотрудника, который работает с этим отчетом в данный момент 
                            {
                                FillListView();
                                return;
                            }
                        }
                        else
                        {
                            FillListView();
                            return;
                        }
                        ((Class_Spravka_14)lvSelected.Tag).Conform(RzCorrectSpravkaConform);
                    }
                    // Same single rebuild as above.
                    if (checkConform.Checked == false)
                        checkConform.Checked = true;
                    else
                        FillListView();
                }
            }
        }

        #endregion

        #region Выгрузить
        /// <summary>
        /// Exports the selected records through MakeXML and marks them unloaded. The current user's
        /// name, position and phone must be non-blank after trimming. The first missing one shows a
        /// warning and nothing else happens, and this is checked before the selection is looked at.
        /// </summary>
        private void btnUnload_Click(object sender, EventArgs e)
        {
            if (FStart.GUser._Fio.Trim() == "")
            {
                MessageBox.Show("В справочнике сотрудников не указан исполнитель! Формирование невозможно!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (FStart.GUser._Dolg.Trim() == "")
            {
                MessageBox.Show("В справочнике сотрудников не указана должность исполнителя! Формирование невозможно!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (FStart.GUser._Num_Phone.Trim() == "")
            {
                MessageBox.Show("В справочнике сотрудников не указан номер телефона исполнителя! Формирование невозможно!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Reached only when all three user details are present.
                if (lvSpr.SelectedItems.Count == 0)
                    return;

                if (typeSpravka == 5)
                {
                    List<int> spr_id = new List<int>();
                    // The department code and Server are taken from the first selected row and
                    // used for the whole export. ControlButtons enables the button only when all
                    // selected rows share them; for type 9 only the department is compared.
                    string CODE_DEP = ((Class_Spravka_5)lvSpr.SelectedItems[0].Tag).CODE_DEP;
                    string Server = ((Class_Spravka_5)lvSpr.SelectedItems[0].Tag).Server;
                    foreach (var item in lvSpr.SelectedItems)
                    {
                        ListViewItem lvSelected = (ListViewItem)item;
                        // Statuses 2 to 5 are allowed, matching btnUnload's rule that excludes
                        // drafts. A failed check or a lock rebuilds the list and returns before
                        // MakeXML, so no record is exported or marked.
                        if (((Class_Spravka_5)lvSelected.Tag).CheckStatus(new List<int> { 2, 3, 4, 5 }) == true)     // Проверка корректности статуса на сервере
                        {
                            if (((Class_Spravka_5)lvSelected.Tag).IsLock() == true)                                  // Проверка сотрудника, который работает с этим отчетом в данный момент 
                            {
                                FillListView();
                                return;
                            }
                        }
                        else
                        {
                            FillListView();
                            return;
                        }
                        // Records are passed to MakeXML by ID_SPRAVKA, while the list remembers
                        // rows by NUM_SPRAVKA.
                        spr_id.Add(((Class_Spravka_5)lvSelected.Tag).ID_SPRAVKA);
                    }
                    // Unload is called on each record only when MakeXML returns true. On false no
                    // record changes and the list is not rebuilt.
                    if (Spravka_5.MakeXML(spr_id, CODE_DEP, Server) == true)
                    {
                        // No rebuild has happened since the checks, so SelectedItems still holds
                        // the same rows that were exported.
                        foreach (var item in lvSpr.SelectedItems)
                        {
                            ListViewItem lvSelected = (ListViewItem)item;
                            ((Class_Spravka_5)lvSelected.Tag).Unload();  
                        }
                        // Showing the Выгружено filter rebuilds through its CheckedChanged
                        // handler; if it is already on, the list is rebuilt directly.
                        if (checkUnload.Checked == false)
                            checkUnload.Checked = true;
                        else
                            FillListView();
                    }
                }
                else if (typeSpravka == 9)
                {
                    List<int> spr_id = new List<int>();
                    // Type 9 collects IDs and exports through Spravka_9 in the same way.
                    string CODE_DEP = ((Class_Spravka_9)lvSpr.SelectedItems[0].Tag).CODE_DEP;
                    string Server = ((Class_Spravka_9)lvSpr.SelectedItems[0].Tag).Server;
                    foreach (var item in lvSpr.SelectedItems)
                    {
                        ListViewItem lvSelected = (ListViewItem)item;
                        if (((Class_Spravka_9)lvSelected.Tag).CheckStatus(new List<int> { 2, 3, 4, 5 }) == true)     // Проверка корректности статуса на сервере
                        {
                            if (((Class_Spravka_9)lvSelected.Tag).IsLock() == true)                                  // Проверка сотрудника, который работает с этим отчетом в данный момент 
                            {
                                FillListView();
                                return;
                            }
                        }
                        else
                        {
                            FillListView();
                            return;
                        }
                        spr_id.Add(((Class_Spravka_9)lvSelected.Tag).ID_SPRAVKA);
                    }
                    // As for type 5, records are marked only after a successful export.
                    if (Spravka_9.MakeXML(spr_id, CODE_DEP, Server) == true)
                    {
                        foreach (var item in lvSpr.SelectedItems)
                        {
                            ListViewItem lvSelected = (ListViewItem)item;
                            ((Class_Spravka_9)lvSelected.Tag).Unload();
                        }
                        if (checkUnload.Checked == false)
                            checkUnload.Checked = true;
                        else
                            FillListView();
                    }
                }
                else if (typeSpravka == 14)
                {
                    List<int> spr_id = new List<int>();
                    // Type 14 collects IDs and exports through Spravka_14 in the same way.
                    string CODE_DEP = ((Class_Spravka_14)lvSpr.SelectedItems[0].Tag).CODE_DEP;
                    string Server = ((Class_Spravka_14)lvSpr.SelectedItems[0].Tag).Server;
                    foreach (var item in lvSpr.SelectedItems)
                    {
                        ListViewItem lvSelected = (ListViewItem)item;
                        if (((Class_Spravka_14)lvSelected.Tag).CheckStatus(new List<int> { 2, 3, 4, 5 }) == true)     // Проверка корректности статуса на сервере
                        {
                            if (((Class_Spravka_14)lvSelected.Tag).IsLock() == true)                                  // Проверка сотрудника, который работает с этим отчетом в данный момент 
                            {
                                FillListView();
                                return;
                            }
                        }
                        else
                        {
                            FillListView();
                            return;
                        }
                        spr_id.Add(((Class_Spravka_14)lvSelected.Tag).ID_SPRAVKA);
                    }
                    // Same condition: no Unload calls and no rebuild when the export returns
                    // false.
                    if (Spravka_14.MakeXML(spr_id, CODE_DEP, Server) == true)
                    {
                        foreach (var item in lvSpr.SelectedItems)
                        {
                            ListViewItem lvSelected = (ListViewItem)item;
                            ((Class_Spravka_14)lvSelected.Tag).Unload();
                        }
                        if (checkUnload.Checked == false)
                            checkUnload.Checked = true;
                        else
                            FillListView();
                    }
                }
            }
        }
        #endregion

        #region Утвердить
        /// <summary>
        /// Moves each selected record to Утверждено after the server confirms its status is 3 or 5
        /// and no lock is held, matching btnConfirm's enable rule. Here the type test sits inside
        /// the loop, so each row picks its branch separately.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (lvSpr.SelectedItems.Count == 0)
                return;

            foreach (var item in lvSpr.SelectedItems)
            {
                ListViewItem lvSelected = (ListViewItem)item;
                if (typeSpravka == 5)
                {
                    // A failed check or a lock rebuilds and returns. Rows confirmed earlier in the
                    // loop stay confirmed.
                    if (((Class_Spravka_5)lvSelected.Tag).CheckStatus(new List<int> { 3, 5 }) == true)  // Проверка корректности статуса на сервере
                    {
                        if (((Class_Spravka_5)lvSelected.Tag).IsLock() == true)                         // Проверка сотрудника, который работает с этим отчетом в данный момент 
                        {
                            FillListView();
                            return;
                        }
                    }
                    else
                    {
                        FillListView();
                        return;
                    }
                    ((Class_Spravka_5)lvSelected.Tag).Confirm();
                }
                else if (typeSpravka == 9)
                {
                    // Same allowed statuses 3 and 5 for type 9.
                    if (((Class_Spravka_9)lvSelected.Tag).CheckStatus(new List<int> { 3, 5 }) == true)  // Проверка корректности статуса на сервере
                    {
                        if (((Class_Spravka_9)lvSelected.Tag).IsLock() == true)                         // Проверка сотрудника, который работает с этим отчетом в данный момент 
                        {
                            FillListView();
                            return;
                        }
                    }
                    else
                    {
                        FillListView();
                        return;
                    }
                    ((Class_Spravka_9)lvSelected.Tag).Confirm();
                }
                else if (typeSpravka == 14)
                {
                    // Same allowed statuses 3 and 5 for type 14.
                    if (((Class_Spravka_14)lvSelected.Tag).CheckStatus(new List<int> { 3, 5 }) == true)  // Проверка корректности статуса на сервере
                    {
                        if (((Class_Spravka_14)lvSelected.Tag).IsLock() == true)                         // Проверка сотрудника, который работает с этим отчетом в данный момент 
                        {
                            FillListView();
                            return;
                        }
                    }
                    else
                    {
                        FillListView();
                        return;
                    }
                    ((Class_Spravka_14)lvSelected.Tag).Confirm();
                }
            }
            // Ticking Утверждено rebuilds through its handler; otherwise the list is rebuilt
            // directly, once either way.
            if (checkConfirm.Checked == false)
                checkConfirm.Checked = true;
            else
                FillListView();
        }
        #endregion

        #region Аннулировать
        /// <summary>
        /// Moves each selected record to Аннулировано after the server confirms its status is 3 or
        /// 4 and no lock is held, matching btnAnnual's enable rule.
        /// </summary>
        private void btnAnnual_Click(object sender, EventArgs e)
        {
            if (lvSpr.SelectedItems.Count == 0)
                return;

            foreach (var item in lvSpr.SelectedItems)
            {
                ListViewItem lvSelected = (ListViewItem)item;
                if (typeSpravka == 5)
                {
                    // A mismatch or a lock stops the loop after rebuilding. Rows annulled before
                    // it stay annulled.
                    if (((Class_Spravka_5)lvSelected.Tag).CheckStatus(new List<int> { 3, 4 }) == true)  // Проверка корректности статуса на сервере
                    {
                        if (((Class_Spravka_5)lvSelected.Tag).IsLock() == true)                         // Проверка сотрудника, который работает с этим отчетом в данный момент 
                        {
                            FillListView();
                            return;
                        }
                    }
                    else
                    {
                        FillListView();
                        return;
                    }
                    ((Class_Spravka_5)lvSelected.Tag).Annual();
                }
                else if (typeSpravka == 9)
                {
                    // Same statuses 3 and 4 for type 9.
                    if (((Class_Spravka_9)lvSelected.Tag).CheckStatus(new List<int> { 3, 4 }) == true)  // Проверка корректности статуса на сервере
                    {
                        if (((Class_Spravka_9)lvSelected.Tag).IsLock() == true)                         // Проверка сотрудника, который работает с этим отчетом в данный момент 
                        {
                            FillListView();
                            return;
                        }
                    }
                    else
                    {
                        FillListView();
                        return;
                    }
                    ((Class_Spravka_9)lvSelected.Tag).Annual();
                }
                else if (typeSpravka == 14)
                {
                    // Same statuses 3 and 4 for type 14.
                    if (((Class_Spravka_14)lvSelected.Tag).CheckStatus(new List<int> { 3, 4 }) == true)  // Проверка корректности статуса на сервере
                    {
                        if (((Class_Spravka_14)lvSelected.Tag).IsLock() == true)                         // Проверка сотрудника, который работает с этим отчетом в данный момент 
                        {
                            FillListView();
                            return;
                        }
                    }
                    else
                    {
                        FillListView();
                        return;
                    }
                    ((Class_Spravka_14)lvSelected.Tag).Annual();
                }
            }
            // Showing the Аннулировано filter puts the changed rows on screen; the list is rebuilt
            // once either way.
            if (checkАnnual.Checked == false)
                checkАnnual.Checked = true;
            else
                FillListView();
        }
        #endregion

        #region Вернуть в черновик
        /// <summary>
        /// Returns each selected record to Черновик after the server confirms its status is 2 to 5
        /// and no lock is held, matching btnRespond's enable rule.
        /// </summary>
        private void btnRespond_Click(object sender, EventArgs e)
        {
            if (lvSpr.SelectedItems.Count == 0)
                return;

            foreach (var item in lvSpr.SelectedItems)
            {
                ListViewItem lvSelected = (ListViewItem)item;
                if (typeSpravka == 5)
                {
                    // Any non-draft status passes. The first failure rebuilds and returns, and
                    // rows already returned stay drafts.
                    if (((Class_Spravka_5)lvSelected.Tag).CheckStatus(new List<int> { 2, 3, 4, 5 }) == true)     // Проверка корректности статуса на сервере
                    {
                        if (((Class_Spravka_5)lvSelected.Tag).IsLock() == true)                         // Проверка сотрудника, который работает с этим отчетом в данный момент 
                        {
                            FillListView();
                            return;
                        }
                    }
                    else
                    {
                        FillListView();
                        return;
                    }
                    ((Class_Spravka_5)lvSelected.Tag).Respond();
                }
                else if (typeSpravka == 9)
                {
                    // Same statuses 2 to 5 for type 9.
                    if (((Class_Spravka_9)lvSelected.Tag).CheckStatus(new List<int> { 2, 3, 4, 5 }) == true)     // Проверка корректности статуса на сервере
                    {
                        if (((Class_Spravka_9)lvSelected.Tag).IsLock() == true)                         // Проверка сотрудника, который работает с этим отчетом в данный момент 
                        {
                            FillListView();
                            return;
                        }
                    }
                    else
                    {
                        FillListView();
                        return;
                    }
                    ((Class_Spravka_9)lvSelected.Tag).Respond();
                }
                else if (typeSpravka == 14)
                {
                    // Same statuses 2 to 5 for type 14.
                    if (((Class_Spravka_14)lvSelected.Tag).CheckStatus(new List<int> { 2, 3, 4, 5 }) == true)     // Проверка корректности статуса на сервере
                    {
                        if (((Class_Spravka_14)lvSelected.Tag).IsLock() == true)                         // Проверка сотрудника, который работает с этим отчетом в данный момент 
                        {
                            FillListView();
                            return;
                        }
                    }
                    else
                    {
                        FillListView();
                        return;
                    }
                    ((Class_Spravka_14)lvSelected.Tag).Respond();
                }
            }
            // The Черновик filter is switched on so the returned rows appear; it starts ticked in
            // the designer.
            if (checkDraft.Checked == false)
                checkDraft.Checked = true;
            else
                FillListView();
        }
        #endregion

        #endregion Изменение статуса

        #region Фильтр по статусам

        /// <summary>
        /// Each status checkbox rebuilds the list through FillListView, which reads all five
        /// checkboxes again in SelectData. An order set by a column click is replaced by the
        /// status-grouped order. The handlers also fire when the button handlers tick a checkbox
        /// from code.
        /// </summary>
        private void checkDraft_CheckedChanged(object sender, EventArgs e) { FillListView(); }
        private void checkConform_CheckedChanged(object sender, EventArgs e) { FillListView(); }
        private void checkPass_CheckedChanged(object sender, EventArgs e) { FillListView(); }
        private void checkAccept_CheckedChanged(object sender, EventArgs e) { FillListView(); }
        private void checkMould_CheckedChanged(object sender, EventArgs e) { FillListView(); }
        private void checkUnload_CheckedChanged(object sender, EventArgs e) { FillListView(); }
        private void checkConfirm_CheckedChanged(object sender, EventArgs e) { FillListView(); }
        private void checkАnnual_CheckedChanged(object sender, EventArgs e) { FillListView(); }
        private void checkPass_AD_CheckedChanged(object sender, EventArgs e) { FillListView(); }
        private void checkConform_AD_CheckedChanged(object sender, EventArgs e) { FillListView(); }

        #endregion Фильтр по статусам

        #region Операции

        #region Создать
        /// <summary>
        /// Creates a record of the current type. The edit form is built first, Create on the static
        /// Spravka class decides whether it is shown, and the using statement disposes the form
        /// whether or not Create succeeds.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (typeSpravka == 5)
            {
                // The using statement has no braces; its body is the whole if that follows.
                using (Frm_CreateSpravka_5 FormCreateDocument = new Frm_CreateSpravka_5())
                if (Spravka_5.Create() == true)
                {
                    FormCreateDocument.ShowDialog();
                    // When CurrentSpravka.ID_SPRAVKA is anything other than -1 after the dialog,
                    // its number replaces any remembered selection so the rebuild selects that
                    // row.
                    if (Spravka_5.CurrentSpravka.ID_SPRAVKA != -1)
                    {
                        SelNumSpr.Clear();
                        SelNumSpr.Add(Spravka_5.CurrentSpravka.NUM_SPRAVKA);
                    }
                    // The list is rebuilt after the dialog whether or not a number was remembered.
                    FillListView();
                }
            }
            else if (typeSpravka == 9)
            {
                using (Frm_CreateSpravka_9 FormCreateDocument = new Frm_CreateSpravka_9())
                if (Spravka_9.Create() == true)
                {
                    FormCreateDocument.ShowDialog();
                    if (Spravka_9.CurrentSpravka.ID_SPRAVKA != -1)
                    {
                        SelNumSpr.Clear();
                        SelNumSpr.Add(Spravka_9.CurrentSpravka.NUM_SPRAVKA);
                    }
                    FillListView();
                }
            }
            else if (typeSpravka == 14)
            {
                // Type 14 passes FStart.GGlava._Code_SBP to Create. The rest matches types 5 and
                // 9.
                using (Frm_CreateSpravka_14 FormCreateDocument = new Frm_CreateSpravka_14())
                if (Spravka_14.Create(FStart.GGlava._Code_SBP) == true)
                {
                    FormCreateDocument.ShowDialog();
                    if (Spravka_14.CurrentSpravka.ID_SPRAVKA != -1)
                    {
                        SelNumSpr.Clear();
                        SelNumSpr.Add(Spravka_14.CurrentSpravka.NUM_SPRAVKA);
                    }
                    FillListView();
                }
            }
        }
        #endregion

        #region Просмотр
        /// <summary>
        /// Opens the single selected record in the same form used for creation, after loading it
        /// with Read(true). The button is enabled only with exactly one row selected, which
        /// SelectedItems[0] needs. The list is rebuilt after the dialog closes.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            if (typeSpravka == 5)
            {
                using (Frm_CreateSpravka_5 FormCreateDocument = new Frm_CreateSpravka_5())
                if (((Class_Spravka_5)lvSpr.SelectedItems[0].Tag).Read(true) == true)
                {
                    // The dialog works on the static CurrentSpravka, so it is assigned before
                    // ShowDialog and only after Read has succeeded.
                    Spravka_5.CurrentSpravka = (Class_Spravka_5)lvSpr.SelectedItems[0].Tag;
                    FormCreateDocument.ShowDialog();
                    FillListView();
                }
            }
            else if (typeSpravka == 9)
            {
                using (Frm_CreateSpravka_9 FormCreateDocument = new Frm_CreateSpravka_9())
                if (((Class_Spravka_9)lvSpr.SelectedItems[0].Tag).Read(true) == true)
                {
                    Spravka_9.CurrentSpravka = (Class_Spravka_9)lvSpr.SelectedItems[0].Tag;
                    FormCreateDocument.ShowDialog();
                    FillListView();
                }
            }
            else if (typeSpravka == 14)
            {
                using (Frm_CreateSpravka_14 FormCreateDocument = new Frm_CreateSpravka_14())
                if (((Class_Spravka_14)lvSpr.SelectedItems[0].Tag).Read(true) == true)
                {
                    // Same assignment before the dialog for type 14.
                    Spravka_14.CurrentSpravka = (Class_Spravka_14)lvSpr.SelectedItems[0].Tag;
                    FormCreateDocument.ShowDialog();
                    FillListView();
                }
            }
        }
        #endregion

        #region Редактирование
        /// <summary>
        /// Loads the single selected record with Read(false), then checks status 1 and the lock
        /// before the dialog opens. Read runs first, so a record rejected by either check has been
        /// read, but the form never opens and the list is rebuilt instead.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (typeSpravka == 5)
            {
                using (Frm_CreateSpravka_5 FormCreateDocument = new Frm_CreateSpravka_5())
                if (((Class_Spravka_5)lvSpr.SelectedItems[0].Tag).Read(false) == true)
                {
                    if (((Class_Spravka_5)lvSpr.SelectedItems[0].Tag).CheckStatus(new List<int> { 1 }) == true) // Проверка корректности статуса на сервере
                    {
                        if (((Class_Spravka_5)lvSpr.SelectedItems[0].Tag).IsLock() == true)                     // Проверка сотрудника, который работает с этим отчетом в данный момент 
                        {
                            FillListView();
                            return;
                        }
                    }
                    else
                    {
                        FillListView();
                        return;
                    }
                    // The record passes to the dialog through CurrentSpravka only once both checks
                    // have passed.
                    Spravka_5.CurrentSpravka = (Class_Spravka_5)lvSpr.SelectedItems[0].Tag;
                    FormCreateDocument.ShowDialog();
                    FillListView();
                }
            }
            else if (typeSpravka == 9)
            {
                using (Frm_CreateSpravka_9 FormCreateDocument = new Frm_CreateSpravka_9())
                if (((Class_Spravka_9)lvSpr.SelectedItems[0].Tag).Read(false) == true)
                {
                    if (((Class_Spravka_9)lvSpr.SelectedItems[0].Tag).CheckStatus(new List<int> { 1 }) == true) // Проверка корректности статуса на сервере
                    {
                        if (((Class_Spravka_9)lvSpr.SelectedItems[0].Tag).IsLock() == true)                     // Проверка сотрудника, который работает с этим отчетом в данный момент 
                        {
                            FillListView();
                            return;
                        }
                    }
                    else
                    {
                        FillListView();
                        return;
                    }
                    // Same order for type 9: read, check, assign, show, rebuild.
                    Spravka_9.CurrentSpravka = (Class_Spravka_9)lvSpr.SelectedItems[0].Tag;
                    FormCreateDocument.ShowDialog();
                    FillListView();
                }
            }
            else if (typeSpravka == 14)
            {
                using (Frm_CreateSpravka_14 FormCreateDocument = new Frm_CreateSpravka_14())
                if (((Class_Spravka_14)lvSpr.SelectedItems[0].Tag).Read(false) == true)
                {
                    if (((Class_Spravka_14)lvSpr.SelectedItems[0].Tag).CheckStatus(new List<int> { 1 }) == true) // Проверка корректности статуса на сервере
                    {
                        if (((Class_Spravka_14)lvSpr.SelectedItems[0].Tag).IsLock() == true)                     // Проверка сотрудника, который работает с этим отчетом в данный момент 
                        {
                            FillListView();
                            return;
                        }
                    }
                    else
                    {
                        FillListView();
                        return;
                    }
                    // Same order for type 14.
                    Spravka_14.CurrentSpravka = (Class_Spravka_14)lvSpr.SelectedItems[0].Tag;
                    FormCreateDocument.ShowDialog();
                    FillListView();
                }
            }
        }
        #endregion

        #region Удалить
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The confirmation text depends on the type; type 9 asks in its own wording. Only a
            // Yes answer continues.
            string TextWarning = "";
            if (typeSpravka == 5)
                TextWarning = "Удалить справку(/и)?";
            else if (typeSpravka == 9)
                TextWarning = "Удалить уведомление(/я)?";
            else if (typeSpravka == 14)
                TextWarning = "Удалить справку(/и)?";

            if (MessageBox.Show(TextWarning, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Each row is checked for status 1 and a lock. A failure rebuilds and returns, and
                // rows deleted earlier in the loop are gone.
                if (lvSpr.SelectedItems.Count > 0)
                {
                    foreach (var item in lvSpr.SelectedItems)
                    {
                        ListViewItem lvSelected = (ListViewItem)item;
                        if (typeSpravka == 5)
                        {
                            if (((Class_Spravka_5)lvSelected.Tag).CheckStatus(new List<int> { 1 }) == true)      // Проверка корректности статуса на сервере
                            {
                                if (((Class_Spravka_5)lvSelected.Tag).IsLock() == true)                          // Проверка сотрудника, который работает с этим отчетом в данный момент 
                                {
                                    FillListView();
                                    return;
                                }
                            }
                            else
                            {
                                FillListView();
                                return;
                            }
                            // A Delete that returns false shows the record's number and stops the
                            // loop. Rows already deleted stay deleted.
                            if (((Class_Spravka_5)lvSelected.Tag).Delete() == false)
                            {
                                MessageBox.Show("Невозможно удалить справку с номером <<" + ((Class_Spravka_5)lvSelected.Tag).NUM_SPRAVKA.ToString() + ">>\nОбратитесь к разработчику!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            }
                        }
                        else if (typeSpravka == 9)
                        {
                            if (((Class_Spravka_9)lvSelected.Tag).CheckStatus(new List<int> { 1 }) == true)      // Проверка корректности статуса на сервере
                            {
                                if (((Class_Spravka_9)lvSelected.Tag).IsLock() == true)                          // Проверка сотрудника, который работает с этим отчетом в данный момент 
                                {
                                    FillListView();
                                    return;
                                }
                            }
                            else
                            {
                                FillListView();
                                return;
                            }
                            if (((Class_Spravka_9)lvSelected.Tag).Delete() == false)
                            {
                                MessageBox.Show("Невозможно удалить справку с номером <<" + ((Class_Spravka_9)lvSelected.Tag).NUM_SPRAVKA.ToString() + ">>\nОбратитесь к разработчику!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            }
                        }
                        else if (typeSpravka == 14)
                        {
                            if (((Class_Spravka_14)lvSelected.Tag).CheckStatus(new List<int> { 1 }) == true)      // Проверка корректности статуса на сервере
                            {
                                if (((Class_Spravka_14)lvSelected.Tag).IsLock() == true)                          // Проверка сотрудника, который работает с этим отчетом в данный момент 
                                {
                                    FillListView();
                                    return;
                                }
                            }
                            else
                            {
                                FillListView();
                                return;
                            }
                            if (((Class_Spravka_14)lvSelected.Tag).Delete() == false)
                            {
                                MessageBox.Show("Невозможно удалить справку с номером <<" + ((Class_Spravka_14)lvSelected.Tag).NUM_SPRAVKA.ToString() + ">>\nОбратитесь к разработчику!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            }
                        }
                    }
                    // Reached whether the loop finished or stopped at a failed Delete, so the list
                    // shows what is left.
                    FillListView();
                }
            }
        }
        #endregion

        #endregion Операции

        #region Обработка сортировки

        /// <summary>
        /// Sorts the rows now passing the status filter by the clicked column. The column's Tag
        /// picks the case. SelectData rebuilds the filtered list from ListSpr as last loaded,
        /// without a new FillList, the chosen orderby is applied, flgAsc flips, and the
        /// FillListView overload for the type shows the result with the selection restored from
        /// SelNumSpr.
        /// </summary>
        private void lvSpR_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The designer sets a Tag on all sixteen headers, so the clicked column always has one
            // here.
            string SortColumn = lvSpr.Columns[e.Column].Tag.ToString();

            if (typeSpravka == 5)
            {
                var qrSortList = SelectData(Spravka_5.ListSpr);
                // Only the listed cases sort. DATE_FORPRINT has no case, so clicking the date
                // column shows the filter's order but still flips flgAsc. Tag STATUS orders by
                // NAME_STATUS, FIO_EXECUTOR by FIO_EXECUTOR_CHANGE, and SERVER by the raw Server
                // code rather than the words shown.
                switch (SortColumn)
                {
                    // flgAsc false gives descending order. Example: the first click after loading
                    // sorts descending and sets flgAsc true, so the next click, on this or any
                    // column, sorts ascending. LINQ orderby is stable, so ties keep the
                    // status-grouped, ID_SPRAVKA order from SelectData.
                    case "SERVER":          if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.Server
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.Server descending
                                                                             select ActiveList;
                                            break;
                    case "NUM_SPRAVKA":     if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.NUM_SPRAVKA
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.NUM_SPRAVKA descending
                                                                             select ActiveList;
                                            break;
                    case "STATUS":          if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.NAME_STATUS
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.NAME_STATUS descending
                                                                             select ActiveList;
                                            break;
                    case "CODE_DEP":        if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.CODE_DEP
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.CODE_DEP descending
                                                                             select ActiveList;
                                            break;
                    case "FIO_EXECUTOR":    if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.FIO_EXECUTOR_CHANGE
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.FIO_EXECUTOR_CHANGE descending
                                                                             select ActiveList;
                                            break;
                    case "CODE_VIDIZM":     if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.CODE_VIDIZM
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.CODE_VIDIZM descending
                                                                             select ActiveList;
                                            break;
                    case "BA_ITOGO_YEAR1":  if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.BA_ITOGO_YEAR1
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.BA_ITOGO_YEAR1 descending
                                                                             select ActiveList;
                                            break;
                    case "BA_ITOGO_YEAR2":  if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.BA_ITOGO_YEAR2
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.BA_ITOGO_YEAR2 descending
                                                                             select ActiveList;
                                            break;
                    case "BA_ITOGO_YEAR3":  if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.BA_ITOGO_YEAR3
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.BA_ITOGO_YEAR3 descending
                                                                             select ActiveList;
                                            break;
                    case "LBO_ITOGO_YEAR1":  if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.LBO_ITOGO_YEAR1
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.LBO_ITOGO_YEAR1 descending
                                                                             select ActiveList;
                                            break;
                    case "LBO_ITOGO_YEAR2":  if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.LBO_ITOGO_YEAR2
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.LBO_ITOGO_YEAR2 descending
                                                                             select ActiveList;
                                            break;
                    case "LBO_ITOGO_YEAR3":  if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.LBO_ITOGO_YEAR3
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.LBO_ITOGO_YEAR3 descending
                                                                             select ActiveList;
                                            break;
                    case "IST_ITOGO_YEAR1": if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.IST_ITOGO_YEAR1
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.IST_ITOGO_YEAR1 descending
                                                                             select ActiveList;
                                            break;
                    case "IST_ITOGO_YEAR2": if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.IST_ITOGO_YEAR2
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.IST_ITOGO_YEAR2 descending
                                                                             select ActiveList;
                                            break;
                    case "IST_ITOGO_YEAR3": if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.IST_ITOGO_YEAR3
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.IST_ITOGO_YEAR3 descending
                                                                            select ActiveList;
                                            break;
                }

                // Flipped after the switch whether or not a case matched.
                flgAsc = !flgAsc;

                // qrSortList is IEnumerable<Class_Spravka_5>, so this binds to the matching
                // FillListView overload, which does not reload the data.
                FillListView(qrSortList);
            }
            else if (typeSpravka == 9)
            {
                // Type 9 has the same cases in a different order; the order of cases has no
                // effect.
                var qrSortList = SelectData(Spravka_9.ListSpr);
                switch (SortColumn)
                {
                    case "NUM_SPRAVKA": if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.NUM_SPRAVKA
                                                                         select ActiveList;
                                        else                qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.NUM_SPRAVKA descending
                                                                         select ActiveList;
                                        break;
                    case "STATUS":      if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.NAME_STATUS
                                                                         select ActiveList;
                                        else                qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.NAME_STATUS descending
                                                                         select ActiveList;
                                        break;
                    case "CODE_DEP":    if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.CODE_DEP
                                                                         select ActiveList;
                                        else                qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.CODE_DEP descending
                                                                         select ActiveList;
                                        break;
                    case "FIO_EXECUTOR":if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.FIO_EXECUTOR_CHANGE
                                                                         select ActiveList;
                                        else                qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.FIO_EXECUTOR_CHANGE descending
                                                                         select ActiveList;
                                        break;
                    case "CODE_VIDIZM": if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.CODE_VIDIZM
                                                                         select ActiveList;
                                        else                qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.CODE_VIDIZM descending
                                                                         select ActiveList;
                                        break;
                    case "BA_ITOGO_YEAR1":if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                           orderby ActiveList.BA_ITOGO_YEAR1
                                                                           select ActiveList;
                                        else                qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.BA_ITOGO_YEAR1 descending
                                                                         select ActiveList;
                                        break;
                    case "BA_ITOGO_YEAR2":if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                           orderby ActiveList.BA_ITOGO_YEAR2
                                                                           select ActiveList;
                                        else                qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.BA_ITOGO_YEAR2 descending
                                                                         select ActiveList;
                                        break;
                    case "BA_ITOGO_YEAR3":if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                           orderby ActiveList.BA_ITOGO_YEAR3
                                                                           select ActiveList;
                                        else                qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.BA_ITOGO_YEAR3 descending
                                                                         select ActiveList;
                                        break;
                    case "LBO_ITOGO_YEAR1":if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                            orderby ActiveList.LBO_ITOGO_YEAR1
                                                                            select ActiveList;
                                        else                qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.LBO_ITOGO_YEAR1 descending
                                                                         select ActiveList;
                                        break;
                    case "LBO_ITOGO_YEAR2":if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                            orderby ActiveList.LBO_ITOGO_YEAR2
                                                                            select ActiveList;
                                        else                qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.LBO_ITOGO_YEAR2 descending
                                                                         select ActiveList;
                                        break;
                    case "LBO_ITOGO_YEAR3":if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                            orderby ActiveList.LBO_ITOGO_YEAR3
                                                                            select ActiveList;
                                        else                qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.LBO_ITOGO_YEAR3 descending
                                                                         select ActiveList;
                                        break;
                    case "SERVER":      if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.Server
                                                                         select ActiveList;
                                        else                qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.Server descending
                                                                         select ActiveList;
                                        break;
                    case "IST_ITOGO_YEAR1":if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                            orderby ActiveList.IST_ITOGO_YEAR1
                                                                            select ActiveList;
                                        else                qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.IST_ITOGO_YEAR1 descending
                                                                         select ActiveList;
                                        break;
                    case "IST_ITOGO_YEAR2":if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                            orderby ActiveList.IST_ITOGO_YEAR2
                                                                            select ActiveList;
                                        else                qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.IST_ITOGO_YEAR2 descending
                                                                         select ActiveList;
                                        break;
                    case "IST_ITOGO_YEAR3":if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                            orderby ActiveList.IST_ITOGO_YEAR3
                                                                            select ActiveList;
                                        else                qrSortList = from ActiveList in qrSortList
                                                                         orderby ActiveList.IST_ITOGO_YEAR3 descending
                                                                         select ActiveList;
                                        break;
                }
                // Same shared direction flag for type 9.
                flgAsc = !flgAsc;

                // Binds to the Class_Spravka_9 overload of FillListView.
                FillListView(qrSortList);
            }
            else if (typeSpravka == 14)
            {
                var qrSortList = SelectData(Spravka_14.ListSpr);
                // Type 14 has no LBO cases. Those columns are blank in its rows, and clicking them
                // behaves like the date column.
                switch (SortColumn)
                {
                    case "SERVER":          if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.Server
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.Server descending
                                                                             select ActiveList;
                                            break;
                    case "NUM_SPRAVKA":     if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.NUM_SPRAVKA
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.NUM_SPRAVKA descending
                                                                             select ActiveList;
                                            break;
                    case "STATUS":          if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.NAME_STATUS
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.NAME_STATUS descending
                                                                             select ActiveList;
                                            break;
                    case "CODE_DEP":        if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.CODE_DEP
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.CODE_DEP descending
                                                                             select ActiveList;
                                            break;
                    case "FIO_EXECUTOR":    if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.FIO_EXECUTOR_CHANGE
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.FIO_EXECUTOR_CHANGE descending
                                                                             select ActiveList;
                                            break;
                    case "CODE_VIDIZM":     if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.CODE_VIDIZM
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.CODE_VIDIZM descending
                                                                             select ActiveList;
                                            break;
                    case "BA_ITOGO_YEAR1":  if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.BA_ITOGO_YEAR1
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.BA_ITOGO_YEAR1 descending
                                                                             select ActiveList;
                                            break;
                    case "BA_ITOGO_YEAR2":  if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.BA_ITOGO_YEAR2
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.BA_ITOGO_YEAR2 descending
                                                                             select ActiveList;
                                            break;
                    case "BA_ITOGO_YEAR3":  if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.BA_ITOGO_YEAR3
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.BA_ITOGO_YEAR3 descending
                                                                             select ActiveList;
                                            break;
                    case "IST_ITOGO_YEAR1": if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.IST_ITOGO_YEAR1
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.IST_ITOGO_YEAR1 descending
                                                                             select ActiveList;
                                            break;
                    case "IST_ITOGO_YEAR2": if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.IST_ITOGO_YEAR2
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.IST_ITOGO_YEAR2 descending
                                                                             select ActiveList;
                                            break;
                    case "IST_ITOGO_YEAR3": if (flgAsc == true) qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.IST_ITOGO_YEAR3
                                                                             select ActiveList;
                                            else                qrSortList = from ActiveList in qrSortList
                                                                             orderby ActiveList.IST_ITOGO_YEAR3 descending
                                                                             select ActiveList;
                                            break;
                }

                // Flipped once per click, as for the other types.
                flgAsc = !flgAsc;

                // Binds to the Class_Spravka_14 overload of FillListView.
                FillListView(qrSortList);
            }
        }

        #endregion

        /// <summary>
        /// Closing raises FormClosing. The button is also the form's CancelButton, so Esc reaches
        /// this same handler.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e) { this.Close(); }
        /// <summary>
        /// On closing, the status label passed to LoadForm is cleared and FStart.ReadMenuSpravki is
        /// enabled. Lprg is assigned only in LoadForm.
        /// </summary>
        private void Frm_ListSpravki_FormClosing(object sender, FormClosingEventArgs e) { Lprg.Text = "";  FStart.ReadMenuSpravki.Enabled = true; }

        #endregion Обработка кнопок

        /// <summary>
        /// Prints the first selected record through its own Print method. The button is disabled
        /// while Print runs, and finally re-enables it even if Print throws. An empty selection or
        /// a type other than 5, 9 or 14 prints nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                btnPrint.Enabled = false;
                if (typeSpravka == 5)
                {
                    // Only SelectedItems[0] is printed; ControlButtons enables the button only for
                    // a single selected row.
                    if (lvSpr.SelectedItems.Count > 0)
                    {
                        ((Class_Spravka_5)lvSpr.SelectedItems[0].Tag).Print();
                    }
                }
                else if (typeSpravka == 9)
                {
                    if (lvSpr.SelectedItems.Count > 0)
                    {
                        ((Class_Spravka_9)lvSpr.SelectedItems[0].Tag).Print();
                    }
                }
                else if (typeSpravka == 14)
                {
                    if (lvSpr.SelectedItems.Count > 0)
                    {
                        ((Class_Spravka_14)lvSpr.SelectedItems[0].Tag).Print();
                    }
                }
            }
            finally
            {
                btnPrint.Enabled = true;
            }
        }
    }
}
