using System;

namespace ElPacket
{
    /// <summary>
    /// Пакет электронных документов (ПЭД) в списке: файл PathPacket\&lt;Guid&gt;.xml.
    /// </summary>
    public class Packet
    {
        public int id = -1; //! идентификатор объекта - присваивается при загрузке файла
        public string Guid = "";
        public string Type = "";
        public DateTime DateCreate;
        public string FileName = "";
        public string FilePath = "";
        public string FormatVersion = "";
        public string Department = "";
        public bool bNeedStateChange101;
        public bool CheckSign;
        public bool State;
    }
}
