namespace RR
{
    /// <summary>
    /// Коды глав, доступные пользователю. Пустой массив ничего не ограничивает.
    /// </summary>
    public class ClDostup
    {
        public string[] _USERMIN = new string[0];

        public void LoadMin()
        {
            _USERMIN = new string[0];
        }
    }
}
