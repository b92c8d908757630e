/*
 * Lets the user pick one object from a list of Class_Dep, Class_VidIzm, Class_QUESTION,
 * Class_DOP_INFO or Class_SBP items. Each InitForm overload adds rows through AddItem and then
 * calls ShowList, which blocks in ShowDialog. btnOk_Click, reached by the Выбрать button, Enter or
 * a double-click on the list, copies the chosen row's object into Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVANO;

namespace RR
{
    /// <summary>
    /// Выбор элемента справочника: InitForm показывает список (код - наименование) модально;
    /// выбранный элемент остается в Tag, при отмене Tag = null.
    /// </summary>
    public partial class Frm_Spr : Form
    {
        public Frm_Spr()
        {
            InitializeComponent();
        }

        public void InitForm(List<Class_Dep> PList)
        {
            foreach (Class_Dep el in PList) AddItem(el.CODE_DEP, el.F_NAME_DEP, el);
            ShowList();
        }

        public void InitForm(List<Class_VidIzm> PList, bool PFlag, string PSpr)
        {
            foreach (Class_VidIzm el in PList) AddItem(el.CODE_VIDIZM, el.F_NAME_VIDIZM, el);
            ShowList();
        }

        public void InitForm(List<Class_QUESTION> PList, bool PEn501)
        {
            // With PEn501 false, entries with code "501" are left out; for codes "500", "501" and
            // "502" only 500 and 502 are listed.
            foreach (Class_QUESTION el in PList)
                if (PEn501 || el.CODE_QUESTION != "501") AddItem(el.CODE_QUESTION, el.F_NAME_QUESTION, el);
            ShowList();
        }

        public void InitForm(List<Class_DOP_INFO> PList)
        {
            foreach (Class_DOP_INFO el in PList) AddItem(el.CODE_DOP_INFO, el.F_NAME_DOP_INFO, el);
            ShowList();
        }

        public void InitForm(List<Class_SBP> PList)
        {
            foreach (Class_SBP el in PList) AddItem(el.CODE_SBP, el.F_NAME_SBP, el);
            ShowList();
        }

        private void AddItem(string PCode, string PName, object PEl)
        {
            // Subitems follow the column order, code then name, and the Tag keeps the source
            // object for btnOk_Click to hand back.
            ListViewItem it = new ListViewItem(new string[] { PCode, PName });
            it.Tag = PEl;
            lvSpr.Items.Add(it);
        }

        private void ShowList()
        {
            Tag = null;
            // Preselecting the first row lets Enter return it at once; on an empty list nothing is
            // selected, so OK does nothing.
            if (lvSpr.Items.Count > 0) lvSpr.Items[0].Selected = true;
            if (ShowDialog() != DialogResult.OK) Tag = null;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no row selected the dialog stays open; MultiSelect is off, so index 0 is the
            // only selected row.
            if (lvSpr.SelectedItems.Count == 0) return;
            Tag = lvSpr.SelectedItems[0].Tag;
            DialogResult = DialogResult.OK;
        }
    }
}
