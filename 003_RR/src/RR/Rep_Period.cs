using System;
using System.Windows.Forms;

namespace RR
{
    /// <summary>
    /// Диалог отчетов по расходным расписаниям за период (Список РР, Сводный отчет по доп.
    /// финансированию, Карточка учета ЛБО, Оборотная ведомость), как у Rep_BK и Rep_SVD: период дат
    /// ввода в действие и статусы РР. «Просмотр» загружает шаблон отчета из Rep\, подключает его
    /// к базе, ставит запрос отчета в первую таблицу шаблона и показывает отчет. Период входит в
    /// запрос параметрами D1, D2 (CommandParameter шаблона, в порядке знаков ? запроса).
    /// </summary>
    public abstract partial class Rep_Period : Form
    {
        private static readonly string[] StatusNames = { "Черновик", "Сформировано", "Отправлено в ФК", "Подтверждено в ФК", "Аннулировано ФК" };
        // check[i] - статус РР i + 1 (SPR_STATUS_RR)
        protected CheckBox[] check;
        private string template;

        protected Rep_Period(string caption, string template)
        {
            InitializeComponent();
            this.template = template;
            Text = caption;
            dt1.Value = new DateTime(DateTime.Now.Year, 1, 1);
            dt2.Value = DateTime.Now.Date;
            check = new CheckBox[] { check1, check2, check3, check4, check5 };
        }

        /// <summary>Запрос первой таблицы шаблона; status - выбранные статусы РР через запятую.</summary>
        protected abstract string Query(string status);

        /// <summary>Свои параметры отчета.</summary>
        protected virtual void SetParameters(FastReport.Report rep)
        {
        }

        // Выбранные статусы РР через запятую (для IN) и их названия
        private string Status(out string names)
        {
            string status = "";
            names = "";
            for (int i = 0; i < 5; i++)
                if (check[i].Checked)
                {
                    status += (status == "" ? "" : ",") + (i + 1);
                    names += (names == "" ? "" : ", ") + StatusNames[i];
                }
            return status;
        }

        protected void btnView_Click(object sender, EventArgs e)
        {
            string names;
            if (Status(out names) == "")
            {
                MessageBox.Show("Необходимо указать один или несколько статусов РР!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (dt1.Value.Date > dt2.Value.Date)
            {
                MessageBox.Show("Дата окончания периода не может быть меньше даты начала периода", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            using (FastReport.Report rep = new FastReport.Report())
            {
                rep.Load(Application.StartupPath + @"\Rep\" + template + ".frx");
                Fill(rep);
                rep.Show();
            }
        }

        /// <summary>Подключение загруженного шаблона к базе, запрос и параметры отчета.</summary>
        protected void Fill(FastReport.Report rep)
        {
            string names;
            rep.Dictionary.Connections[0].ConnectionString = FStart.Gds._ConnectStr;
            rep.Dictionary.Connections[0].Tables[0].SelectCommand = Query(Status(out names));
            rep.SetParameterValue("D1", dt1.Value.Date);
            rep.SetParameterValue("D2", dt2.Value.Date);
            rep.SetParameterValue("Date1", dt1.Value.ToString("dd.MM.yyyy"));
            rep.SetParameterValue("Date2", dt2.Value.ToString("dd.MM.yyyy"));
            rep.SetParameterValue("Name_Status", names);
            SetParameters(rep);
        }
    }
}
