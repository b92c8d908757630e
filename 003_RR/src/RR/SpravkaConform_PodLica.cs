namespace RR
{
    /// <summary>
    /// Подписывающие лица, выбранные при согласовании справки.
    /// </summary>
    public class SpravkaConform_PodLica
    {
        public string FIO_CHIEF = "";
        public string POST_CHIEF = "";
        public string FIO_MAIN_CHIEF = "";
        public string POST_MAIN_CHIEF = "";
    }
}
