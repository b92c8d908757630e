/*
 * Defines message states as combinable bit flags, and storage formats whose values are also bits.
 */
using System;

namespace WFA_TestLibDocPack
{
    /// <summary>
    /// Состояния сообщения
    /// </summary>
    [Flags]
    public enum enMsgsStatuses
    {
        enMsgStatusUndefined = 0x00,
        enMsgStatusSend = 0x01,
        enMsgStatusRecieving = 0x02,
        enMsgStatusRecieved = 0x04,
        enMsgStatusDeleted = 0x08
    }

    public enum enStoreFormat
    {
        enStoreFormatUndefined = 0x00,
        enStoreFormatText = 0x01,
        enStoreFormatHex = 0x02,
        enStoreFormatB64 = 0x04,
        /// <summary>
        /// The value is 0x0C, so it also carries the B64 bit.
        /// </summary>
        enStoreFormatXZip = 0X08 | enStoreFormatB64
    }
}
