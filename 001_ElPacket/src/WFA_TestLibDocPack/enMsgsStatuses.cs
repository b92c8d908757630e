/*
 * Defines message statuses as combinable bit flags, so a stored value such as 12 reads as received
 * plus deleted.
 */
using System;

namespace WFA_TestLibDocPack
{
	/// состояния сообщения
	[FlagsAttribute]
	public enum enMsgsStatuses : int
	{
		/// <summary>
		/// Zero sets no bit, so check it by equality: HasFlag with zero is always true.
		/// </summary>
		enMsgStatusUndefined = 0,
		/// сообщение отправлено
		enMsgStatusSend = 1,
		/// перемещено в ОП ОФЭД
		enMsgStatusRecieving = 2,
		/// перемещено в ОП получателя
		enMsgStatusRecieved = 4,
		/// удалено
		enMsgStatusDeleted = 8,
		// FlagsAttribute используется 
		// из-за перепутанности в [Область получателя - файл паспорта]
		// от-же получаем некорректный тип (8,12, etc) из базы
	}
}
