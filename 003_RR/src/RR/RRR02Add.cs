namespace RR
{
    /// <summary>
    /// Новый реестр расходных расписаний (ClReestr.RRR_Info_Add): вид секретности, дата и
    /// сформированные расписания этого вида секретности; RRR01LookRu.GlReestr._ID_RRR - новый реестр.
    /// </summary>
    public partial class RRR02Add : RRR03Edit
    {
        public RRR02Add() : base(true)
        {
            InitializeComponent();
        }
    }
}
