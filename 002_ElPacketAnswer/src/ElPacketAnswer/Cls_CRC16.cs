using System.Text;

namespace ElPacketAnswer
{
    /// <summary>
    /// Контрольное число документа: CRC-16 (полином 0xA001, начальное значение 0) по байтам строки
    /// в кодировке windows-1251. Одна реализация для RR, ElPacket и ElPacketAnswer: получатель
    /// пересчитывает то, что записал отправитель.
    /// </summary>
    public static class Cls_CRC16
    {
        public static int CalcCRC16(string str)
        {
            int crc = 0;
            foreach (byte b in Encoding.GetEncoding(1251).GetBytes(str ?? ""))
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }
    }
}
