/*
 * Declares the managed face of LibDocPack.dll: StdCall Unicode imports for library setup, GUID and
 * string helpers, signatures, CRC32, envelope containers, packs and documents addressed by integer
 * handles, an addressee table, a file storage, messages and RAR packing. Where a native function
 * hands back text, arrays or buffers through pointers, a private extern is paired with a public
 * wrapper. The wrapper copies the data into managed strings, arrays or DateTime values and
 * releases each unmanaged block with Marshal.FreeHGlobal. Dates cross the boundary as OLE
 * Automation doubles. The import comments ask for LibrarySetSettingsFileName before LibraryInit,
 * and LibraryFree after a successful LibraryInit.
 */
using System.Runtime.InteropServices;
using System;

namespace WFA_TestLibDocPack
{
    public partial class ClassLibDockPack
    {
        /* ========================================
         * Общие функции ЭП
         * ======================================== */

        /* ===================================================================
         * Функция получения версии библиотеки.  
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryGetVersion", ExactSpelling = true)]
        public extern static Int32 LibraryGetVersion();

        /* ===================================================================
         * Функция получения версии формата.  
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryGetFormatVersion", ExactSpelling = true)]
        public extern static Int32 LibraryGetFormatVersion();

        /* ===================================================================
         * Функция получения текущей кодовой страницы.  
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryGetCodePage", ExactSpelling = true)]
        public extern static Int32 LibraryGetCodePage();

        /* ===================================================================
         * Функция задания имени файла с настройками библиотеки.
         * При вызове функции DLL_LibraryInit() в первую очередь происходит чтение этого файла. 
         * Вызвать всегда перед функцией DLL_LibraryInit(), чтобы файл настроек заработал.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibrarySetSettingsFileName", ExactSpelling = true)]
        public extern static bool LibrarySetSettingsFileName([MarshalAs(UnmanagedType.LPWStr)]string strDllSettingsFileName);

        /* ===================================================================
         * Функция получения имени файла с настройками библиотеки.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryGetSettingsFileName", ExactSpelling = true)]
        private extern static System.IntPtr DLL_LibraryGetSettingsFileName();
        /// <summary>
        /// Returns the settings file name held by the native side, or an empty string when it hands
        /// back a zero pointer. A name that was never set and a failed call therefore look the same
        /// to the caller.
        /// </summary>
        public static string LibraryGetSettingsFileName()
        {
            IntPtr ptrTemp = IntPtr.Zero;
            // Starts empty so that a zero pointer yields "" rather than null. Callers can then use
            // the result without a null check.
            string strResult = "";

            // From here the returned block belongs to this wrapper. It is copied once and freed at
            // once, and no pointer is kept after the method returns.
            ptrTemp = DLL_LibraryGetSettingsFileName();
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            // The string is a managed copy, independent of the native memory that was just
            // released.
            return strResult;
        }

        /* ===================================================================
         * Функция получения настроек библиотеки (из файла).
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryGetSettings", ExactSpelling = true)]
        private extern static bool DLL_LibraryGetSettings(ref System.IntPtr ptrMode, ref System.IntPtr ptrInDir, ref System.IntPtr ptrOutDir,
            ref System.IntPtr ptrSignFlags, ref System.IntPtr ptrSignCheckFlags, ref System.IntPtr ptrAddresseesFileName);
        /// <summary>
        /// Fetches six settings strings in one native call, each through its own pointer reference.
        /// ptrTemp1 to ptrTemp6 map in order to mode, input directory, output directory, sign
        /// flags, sign-check flags and addressee file name. Only fields whose pointer came back
        /// non-zero are overwritten, and on a false result none are touched. Clear the variables
        /// before the call to tell "not returned" from a stale value.
        /// </summary>
        public static bool LibraryGetSettings(ref string strMode, ref string strInDir, ref string strOutDir, ref string strSignFlags, ref string strSignCheckFlags, ref string strAddresseesFileName)
        {
            // All six pointers start at zero, so a field the native side leaves alone is
            // recognisable afterwards and is neither read nor freed.
            IntPtr ptrTemp1 = IntPtr.Zero, ptrTemp2 = IntPtr.Zero, ptrTemp3 = IntPtr.Zero, ptrTemp4 = IntPtr.Zero, ptrTemp5 = IntPtr.Zero, ptrTemp6 = IntPtr.Zero;
            bool bTemp = false;

            // The imported bool is marshalled by default as a four-byte Win32 BOOL, where any
            // non-zero value means true. The assignment keeps that verdict for the return.
            if (bTemp = DLL_LibraryGetSettings(ref ptrTemp1, ref ptrTemp2, ref ptrTemp3, ref ptrTemp4, ref ptrTemp5, ref ptrTemp6))
            {
                // Each field is copied and then freed, in that order. Reading after FreeHGlobal
                // would touch released memory, so the two lines in every block must not be
                // swapped.
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strMode = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strInDir = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }

                if (ptrTemp3 != IntPtr.Zero)
                {
                    strOutDir = Marshal.PtrToStringAuto(ptrTemp3);
                    Marshal.FreeHGlobal(ptrTemp3);
                }

                if (ptrTemp4 != IntPtr.Zero)
                {
                    strSignFlags = Marshal.PtrToStringAuto(ptrTemp4);
                    Marshal.FreeHGlobal(ptrTemp4);
                }

                if (ptrTemp5 != IntPtr.Zero)
                {
                    strSignCheckFlags = Marshal.PtrToStringAuto(ptrTemp5);
                    Marshal.FreeHGlobal(ptrTemp5);
                }

                // The addressee file name is the last of the six. The same copy-then-free rule
                // applies, and if ptrTemp6 stays zero strAddresseesFileName keeps its old value.
                if (ptrTemp6 != IntPtr.Zero)
                {
                    strAddresseesFileName = Marshal.PtrToStringAuto(ptrTemp6);
                    Marshal.FreeHGlobal(ptrTemp6);
                }
            }

            // Only the overall verdict is returned. The result cannot tell which of the six fields
            // were actually filled.
            return bTemp;
        }

        /* ===================================================================
         * Функция задания настроек библиотеки для ЭП.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibrarySetSignSettings", ExactSpelling = true)]
        public extern static bool LibrarySetSignSettings([MarshalAs(UnmanagedType.LPWStr)]string strSignKeyID, [MarshalAs(UnmanagedType.LPWStr)]string strSignKeyPassword);

        /* ===================================================================
         * Функция генерации нового уникального идентификатора документа.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryGetNewGUID", ExactSpelling = true)]
        private extern static System.IntPtr DLL_LibraryGetNewGUID();
        /// <summary>
        /// Returns the text form of a new identifier produced by the native side. The wrapper does
        /// no parsing, so the format is the library's. An empty string means the call returned no
        /// pointer.
        /// </summary>
        public static string LibraryGetNewGUID()
        {
            IntPtr ptrTemp = IntPtr.Zero;
            // The empty-string default is what the caller sees when the native call yields no
            // pointer.
            string strResult = "";

            // Each call gets its own block, which this method frees after copying. Repeated calls
            // never share memory.
            ptrTemp = DLL_LibraryGetNewGUID();
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            // To get a System.Guid from this text, pass it to LibraryStringToGUID, which fills a
            // Guid through a reference.
            return strResult;
        }

        /* ===================================================================
         * Функция проверки: является ли строка Guid-ом
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryIsGUID", ExactSpelling = true)]
        public extern static bool LibraryIsGUID(string strGUID);

        /* ===================================================================
         * Функция сравнения GUID-ов
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryCompareGUIDs", ExactSpelling = true)]
        public extern static Int32 LibraryCompareGUIDs(string strGUID1, string strGUID2);

        /* ===================================================================
         * Функция преобразования строки в Guid
        * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryStringToGUID", ExactSpelling = true)]
        public extern static bool LibraryStringToGUID(string strSource, ref Guid guidDest);

        /* ===================================================================
         * Функция преобразования Guid в строку
        * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryGUIDToString", ExactSpelling = true)]
        private extern static bool DLL_LibraryGUIDToString(ref Guid guidSource, ref System.IntPtr ptrDest);
        /// <summary>
        /// Formats guidSource as text through the native side. Unlike most getters here, strDest is
        /// cleared first, so after a failed call the caller sees an empty string, not a stale
        /// value. guidSource goes by reference because the import takes it that way; the wrapper
        /// itself never writes to it.
        /// </summary>
        public static bool LibraryGUIDToString(ref Guid guidSource, ref string strDest)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            bool bResult = false;
            // Clearing up front is what makes the failure case predictable. Without it a false
            // result would leave the previous text in strDest.
            strDest = "";

            // With no braces, the following if belongs to this condition. The copy and free run
            // only when the call succeeded and also produced a non-zero pointer.
            if (bResult = DLL_LibraryGUIDToString(ref guidSource, ref ptrTemp))
                if (ptrTemp != IntPtr.Zero)
                {
                    strDest = Marshal.PtrToStringAuto(ptrTemp);
                    Marshal.FreeHGlobal(ptrTemp);
                }

            // A true result with an empty strDest is possible when the native side reports success
            // without a pointer.
            return bResult;
        }

        /* ===================================================================
         * Функция строковой криптографии.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryStringCrypt", ExactSpelling = true)]
        private extern static System.IntPtr DLL_LibraryStringCrypt(string strSource, Int32 iCryptType);
        /// <summary>
        /// Passes strSource and the iCryptType selector straight to the native routine and turns
        /// the returned pointer into a managed string. The wrapper does not interpret the selector.
        /// A zero pointer and an empty result both come back as "".
        /// </summary>
        public static string LibraryStringCrypt(string strSource, Int32 iCryptType)
        {
            string strResult = "";
            IntPtr ptrTemp = IntPtr.Zero;

            // The native side allocates the result block. Ownership passes to this wrapper, which
            // frees it after the copy below.
            ptrTemp = DLL_LibraryStringCrypt(strSource, iCryptType);
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            // An empty string here does not by itself show whether the native routine failed or
            // produced empty output.
            return strResult;
        }

        /* ===================================================================
         * Функция строкового декриптования.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryStringDecrypt", ExactSpelling = true)]
        private extern static System.IntPtr DLL_LibraryStringDecrypt(string strSource, Int32 iCryptType, uint iPassKey);
        /// <summary>
        /// Counterpart of LibraryStringCrypt that also forwards the unsigned iPassKey unchanged.
        /// Like it, the method returns an empty string when no pointer comes back, and nothing else
        /// signals failure.
        /// </summary>
        public static string LibraryStringDecrypt(string strSource, Int32 iCryptType, uint iPassKey)
        {
            string strResult = "";
            IntPtr ptrTemp = IntPtr.Zero;

            // The call and the zero test share one expression. The parentheses make the comparison
            // apply to the assigned pointer, not to a boolean.
            if ((ptrTemp = DLL_LibraryStringDecrypt(strSource, iCryptType, iPassKey)) != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            // The caller gets a managed copy. The unmanaged text was released inside the if block
            // and is not reachable any more.
            return strResult;
        }


        /* ========================================
         * Функции ЭП
         * ======================================== */

        /* ===================================================================
         * Функция аутентификации (данные о последней цифровой подписи). 
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryAuthentication", ExactSpelling = true)]
        private extern static bool DLL_LibraryAuthentication(string strFindKeyId, ref IntPtr ptrSignature);
        /// <summary>
        /// Searches by strFindKeyId and returns the signature text through strSignature, which is
        /// reset to an empty string first. The result is true whenever the native call reports
        /// success, even when it supplies no text, so true with an empty strSignature can happen.
        /// </summary>
        public static bool LibraryAuthentication(string strFindKeyId, ref string strSignature)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            bool bResult = false;
            // Resetting here means a failed call never leaves a previous signature in the caller's
            // variable.
            strSignature = "";

            // The native verdict is not stored directly; bResult stays false unless this branch
            // runs.
            if (DLL_LibraryAuthentication(strFindKeyId, ref ptrTemp))
            {
                if (ptrTemp != IntPtr.Zero)
                {
                    strSignature = Marshal.PtrToStringAuto(ptrTemp);
                    Marshal.FreeHGlobal(ptrTemp);
                }
                // Setting the flag inside the branch has the same effect as the
                // assignment-in-condition used elsewhere in this class.
                bResult = true;
            }

            // false means the native call failed. strSignature is then always the empty string set
            // above.
            return bResult;
        }

        /* ===================================================================
         * Функция ЭП данных.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibrarySign", ExactSpelling = true)]
        private extern static System.IntPtr DLL_LibrarySign(byte[] arrData, System.Int32 lSize);
        /// <summary>
        /// Signs the whole byte array and returns the signature as a string. The length is read
        /// from the array first, so arrData must not be null. A zero-length array is forwarded with
        /// length 0, and what that yields is up to the native side.
        /// </summary>
        public static string LibrarySign(byte[] arrData)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // The length goes separately because a byte[] reaches native code as a bare pointer
            // with no size. For a 10-byte array the call receives 10.
            ptrTemp = DLL_LibrarySign(arrData, arrData.GetLength(0));
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            // An empty string means the native side returned no signature block.
            return strResult;
        }

        /* ===================================================================
         * Функция проверки ЭП данных.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibrarySignCheck", ExactSpelling = true)]
        private extern static bool DLL_LibrarySignCheck(byte[] arrData, System.Int32 lSize, string strSignToCheck);
        /// <summary>
        /// Checks strSignToCheck against the full contents of arrData, passing the array and its
        /// element count. The same non-null rule as LibrarySign applies because GetLength is called
        /// on the array.
        /// </summary>
        public static bool LibrarySignCheck(byte[] arrData, string strSignToCheck)
        {
            System.Int32 iSize = 0;

            // GetLength(0) on a one-dimensional array equals Length, so a 256-byte buffer sends
            // 256.
            iSize = arrData.GetLength(0);
            // The native verdict is returned unchanged. Nothing is allocated here, so there is
            // nothing to free.
            return DLL_LibrarySignCheck(arrData, iSize, strSignToCheck);
        }


        /* ========================================
         * Функции для работы с CRC32
         * ======================================== */

        /* ===================================================================
        * Функция расчета CRC32 для полного буффера 
        * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryCRC32", ExactSpelling = true)]
        private extern static System.UInt32 DLL_LibraryCRC32(byte[] arrData, System.Int32 nLen);
        /// <summary>
        /// Computes a CRC32 over every byte of arrData in a single native call and returns it
        /// unsigned. The array must not be null, since its length is read first.
        /// </summary>
        public static uint LibraryCRC32(byte[] arrData)
        {
            // The native return is declared UInt32, so values at or above 0x80000000 arrive intact
            // without sign problems.
            return DLL_LibraryCRC32(arrData, arrData.GetLength(0));
        }

        /* ===================================================================
         * Функция расчета CRC32. Позволяет вычислить CRC32 кусочка основного буфера.  
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryCRC32C", ExactSpelling = true)]
        private extern static System.UInt32 DLL_LibraryCRC32C(byte[] arrData, System.Int32 nLen, ref UInt32 crc32Current);
        /// <summary>
        /// Piecewise form of the checksum. crc32Current goes by reference, so the native side can
        /// read the running value and write back the updated one. The whole of each passed array is
        /// processed, so to checksum a slice, copy that slice into its own array first.
        /// </summary>
        public static uint LibraryCRC32C(byte[] arrData, ref UInt32 crc32Current)
        {
            // Reuse the same variable across calls for successive slices; a fresh variable starts
            // a new checksum.
            return DLL_LibraryCRC32C(arrData, arrData.GetLength(0), ref crc32Current);
        }


        /* ========================================
         * Относительно новые процедуры библиотеки
         * ======================================== */

        /* ===================================================================
         * Функция отправки SMTP-сообщения
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibrarySendMsgViaSMTP", ExactSpelling = true)]
        public extern static bool LibrarySendMsgViaSMTP([MarshalAs(UnmanagedType.LPWStr)] string strHost, [MarshalAs(UnmanagedType.LPWStr)] string strFrom, [MarshalAs(UnmanagedType.LPWStr)] string strTo, [MarshalAs(UnmanagedType.LPWStr)] string strSubj, [MarshalAs(UnmanagedType.LPWStr)] string strBody);

        /* ===================================================================
         * Функция установки флага контроля ЭП
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryFlagControlSignsSet", ExactSpelling = true)]
        public extern static bool DLL_LibraryFlagControlSignsSet(bool bFlgControlSigns);

        /* ===================================================================
         * Функция первичной инициализации окружения библиотеки. 
         * DLL_LibraryFree() должна быть вызвана, если инициализация была успешной и 
         * библиотека больше не нужна.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryInit", ExactSpelling = true)]
        public extern static bool LibraryInit();

        /* ===================================================================
         * Функция очистки памяти от данных, распределяемых библиотекой.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryFree", ExactSpelling = true)]
        public extern static bool LibraryFree();

        /* ===================================================================
         * Функция получения сообщения о последней ошибке
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_LibraryGetLastError", ExactSpelling = true)]
        private extern static System.IntPtr DLL_LibraryGetLastError();
        /// <summary>
        /// Returns the message text the native side keeps for its most recent error. Each returned
        /// block is freed right after copying, so no pointer survives between calls. An empty
        /// string means no pointer came back.
        /// </summary>
        public static string LibraryGetLastError()
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // The assignment is in parentheses so the zero test applies to the pointer. An empty
            // message and a zero pointer both end as "".
            if ((ptrTemp = DLL_LibraryGetLastError()) != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            // Callers usually read this right after another wrapper returned false, 0 or an empty
            // string, so the text belongs to that call.
            return strResult;
        }

        /* ===================================================================
         * Функция получения количества распакованных контейнеров
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertsCount", ExactSpelling = true)]
        public extern static int DocConvertsCount();

        /* ===================================================================
         * Функция создания пустого контейнера конвертов
         * ID, созданный по этой процедуре, является временным ID для данного экземпляра контейнера, именно он является связующим звеном между
         * программой и библиотекой
         * По-умолчанию новому полю iSendFlags устанавливается флаг DOCCONVERT_SEND_NEEDSEND
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertCreate", ExactSpelling = true)]
        public extern static int DocConvertCreate([MarshalAs(UnmanagedType.LPWStr)] string strDocConvertType, [MarshalAs(UnmanagedType.LPWStr)] string strDocConvertSubType);

        /* ===================================================================
         * Функция распаковки контейнера конвертов из памяти.
         * ID, созданный по этой процедуре, является временным ID для данного экземпляра контейнера, именно он является связующим звеном между
         * программой и библиотекой
         * 
         * Возвращаемые значения:
         * 0, при любой ошибке,
         * >0, в случае успеха
         * 
         * При ошибке, полное описание ошибки запоминается в буфер ошибок (это ошибки, которые можно 
         * получить выше перечисленными функциями)
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertLoadFromMemory", ExactSpelling = true)]
        public extern static Int32 DocConvertLoadFromMemory([MarshalAs(UnmanagedType.LPWStr)] string strDocConvertData);

        /* ===================================================================
         * Функция распаковки контейнера конвертов из памяти (с использованием байтового буффера)
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertLoadFromMemoryB", ExactSpelling = true)]
        private extern static Int32 DLL_DocConvertLoadFromMemoryB(byte[] arrDocConvertData, Int32 iDocConvertDataLen);
        /// <summary>
        /// Loads an envelope container from raw bytes and returns the integer handle the native
        /// side assigns. A null array is forwarded as a null pointer with length 0 instead of
        /// failing on GetLength, so rejecting it is left to the library. Per the load functions'
        /// contract the result is 0 on error and positive on success.
        /// </summary>
        public static Int32 DocConvertLoadFromMemoryB(byte[] arrDocConvertData)
        {
            // The null test must come first: calling GetLength on a null array would throw before
            // the native call could report its own error.
            if (arrDocConvertData == null) return DLL_DocConvertLoadFromMemoryB(null, 0);
            else return DLL_DocConvertLoadFromMemoryB(arrDocConvertData, arrDocConvertData.GetLength(0));
        }

        /* ===================================================================
         * Функция распаковки контейнера конвертов из файла.
         * 
         * Возвращаемые значения и описание полей ошибки аналогичны описанным выше
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertLoadFromFile", ExactSpelling = true)]
        public extern static Int32 DocConvertLoadFromFile(string strDocConvertFileName);

        /* ===================================================================
         * Функция генерации нового уникального идентификатора контейнера конвертов.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertGenerateNewID", ExactSpelling = true)]
        private extern static System.IntPtr DLL_DocConvertGenerateNewID(int iDocConvertID);
        /// <summary>
        /// Asks the native side to give the container behind handle iDocConvertID a fresh
        /// identifier and returns its text. The integer handle is the session number from
        /// DocConvertCreate or a load call, and it stays the same; only the identifier text is new.
        /// </summary>
        public static string DocConvertGenerateNewID(int iDocConvertID)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // The returned block is owned here and freed after copying. An empty result means no
            // pointer was returned.
            ptrTemp = DLL_DocConvertGenerateNewID(iDocConvertID);
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            // No handle is released by this call; the container stays loaded and must still be
            // passed to DocConvertFree later.
            return strResult;
        }

        /* ===================================================================
         * Функция получения идентификатора контейнера конвертов.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertGetID", ExactSpelling = true)]
        private extern static System.IntPtr DLL_DocConvertGetID(int iDocConvertID);
        /// <summary>
        /// Reads the identifier text of the container behind the handle. The wrapper changes
        /// nothing and returns an empty string when the native side gives no pointer.
        /// </summary>
        public static string DocConvertGetID(int iDocConvertID)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // Same copy-then-free rule as the other string getters: the text is copied before
            // FreeHGlobal releases the block.
            ptrTemp = DLL_DocConvertGetID(iDocConvertID);
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            return strResult;
        }

        /* ===================================================================
         * Функция записи контейнера конвертов в файл.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertSaveToFile", ExactSpelling = true)]
        public extern static bool DocConvertSaveToFile(int iDocConvertID, string strDocConvertFileName);

        /* ===================================================================
         * Функция извлечения контейнера конвертов из памяти.
         * 
         * ID, созданный по этой процедуре, является временным ID для данного экземпляра контейнера, именно он является связующим звеном между
         * программой и библиотекой
         * 
         * Возвращаемое значение: строка, в случае ошибки - пустая строка. 
         * В случае ошибки, полное описание ошибки запоминается в буфер ошибок (это ошибки, которые можно получить выше перечисленными функциями)
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertGetSavingData", ExactSpelling = true)]
        private extern static System.IntPtr DLL_DocConvertGetSavingData(int iDocConvertID);
        /// <summary>
        /// Returns the container's saving data as a managed string. An empty string marks failure,
        /// and the cause can be read through LibraryGetLastError.
        /// </summary>
        public static string DocConvertGetSavingData(int iDocConvertID)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // The pointer is tested for zero in the same expression as the call. Any non-zero
            // block is copied and then freed exactly once.
            if ((ptrTemp = DLL_DocConvertGetSavingData(iDocConvertID)) != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            return strResult;
        }

        /* ===================================================================
         * Функция получения главных свойств контейнера конвертов.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertMainPropertiesGet", ExactSpelling = true)]
        private extern static bool DLL_DocConvertMainPropertiesGet(int iDocConvertID, ref System.IntPtr ptrType, ref System.IntPtr ptrSubType, ref Int32 iLibVersion, ref Int32 iFormatVersion,
            ref double dtDateOfCreation, ref System.IntPtr ptrCryptography);
        /// <summary>
        /// Reads the main properties of an envelope container. The pointer names do not follow
        /// argument order: ptrTemp2 carries the type, ptrTemp3 the subtype and ptrTemp1 the
        /// cryptography text. Keep this in mind when adding or moving fields. The two integers
        /// arrive directly through the caller's references; the creation time arrives as a double.
        /// </summary>
        public static bool DocConvertMainPropertiesGet(int iDocConvertID, ref string strType, ref string strSubType, ref Int32 iLibVersion, ref Int32 iFormatVersion, ref DateTime dtDateOfCreation, ref string strCryptography)
        {
            // Holds the creation time in OLE Automation form until it can be converted after a
            // successful call.
            double dblTemp = 0;
            IntPtr ptrTemp1 = IntPtr.Zero, ptrTemp2 = IntPtr.Zero, ptrTemp3 = IntPtr.Zero;
            bool bResult = false;

            // The fourth and fifth arguments are the caller's own references, so the native side
            // may write them even when it then reports failure.
            if (bResult = DLL_DocConvertMainPropertiesGet(iDocConvertID, ref ptrTemp2, ref ptrTemp3, ref iLibVersion, ref iFormatVersion, ref dblTemp, ref ptrTemp1))
            {
                // FromOADate reads the whole part as days and the fraction as time of day, so a
                // fraction of .25 gives 06:00 and .5 gives noon. A value outside the supported
                // range throws ArgumentException.
                dtDateOfCreation = DateTime.FromOADate(dblTemp);

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strType = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }

                if (ptrTemp3 != IntPtr.Zero)
                {
                    strSubType = Marshal.PtrToStringAuto(ptrTemp3);
                    Marshal.FreeHGlobal(ptrTemp3);
                }

                // The cryptography text travels in ptrTemp1 although it is the last argument,
                // which is why it is handled after type and subtype.
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strCryptography = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция установки ЭП.
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocConvertGetLastError()
         * 
         * Параметр iType используется в случае создания ЭП для данных контейнера
         * Используется значение DOCCONVERT_SIGNMASK
         * иначе используется значение DOCPACK_SIGNMASK
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertSign", ExactSpelling = true)]
        public extern static int DocConvertSign(int iDocConvertID, int iType);

        /* ===================================================================
         * Функция удаления последней ЭП
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertSignDeleteLast", ExactSpelling = true)]
        public extern static bool DocConvertSignDeleteLast(int iDocConvertID);

        /* ===================================================================
         * Функция проверки ЭП.
         * 
         * При проверении эцп происходит проверка контейнера конвертов со всеми встроенными ЭП,
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertSignCheck", ExactSpelling = true)]
        public extern static bool DocConvertSignCheck(int iDocConvertID, int iSignIndex);

        /* ===================================================================
         * Функция получения ЭП контейнера конвертов.
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertSignGet", ExactSpelling = true)]
        private extern static System.IntPtr DLL_DocConvertSignGet(int iDocConvertID, int iSignIndex, ref int iType);
        /// <summary>
        /// Returns the text of signature iSignIndex of the envelope container and writes its kind
        /// into iType. iType is the caller's own reference passed straight through, so anything the
        /// native side writes there reaches the caller even when the returned string is empty.
        /// </summary>
        public static string DocConvertSignGet(int iDocConvertID, int iSignIndex, ref int iType)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // Signature indexes are positions inside the container, counted alongside
            // DocConvertSignsCount.
            ptrTemp = DLL_DocConvertSignGet(iDocConvertID, iSignIndex, ref iType);
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            // The signature text is a copy; the native block was freed inside the if block.
            return strResult;
        }

        /* ===================================================================
         * Функция получения информации о подписчике.
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertSignGetInfo", ExactSpelling = true)]
        private extern static bool DLL_DocConvertSignGetInfo(int iDocConvertID, int iSignIndex, int iReadFrom, ref System.IntPtr ptrSurname, ref System.IntPtr ptrName, ref System.IntPtr ptrPatronymic, ref System.IntPtr ptrOrg, ref System.IntPtr ptrDepartment, ref System.IntPtr ptrPost);
        /// <summary>
        /// Fills six signer fields for signature iSignIndex: surname, name, patronymic,
        /// organisation, department and post, mapped in order from ptrTemp1 to ptrTemp6. iReadFrom
        /// is forwarded unchanged. Fields are overwritten only for non-zero pointers, so a caller
        /// that reuses variables across signatures should clear them first, or data of two signers
        /// can mix.
        /// </summary>
        public static bool DocConvertSignGetInfo(int iDocConvertID, int iSignIndex, int iReadFrom, ref string strSurname, ref string strName, ref string strPatronymic, ref string strOrg, ref string strDepartment, ref string strPost)
        {
            // Each pointer starts at zero so that a field the native side does not supply is
            // skipped instead of being read from garbage.
            IntPtr ptrTemp1 = IntPtr.Zero, ptrTemp2 = IntPtr.Zero, ptrTemp3 = IntPtr.Zero, ptrTemp4 = IntPtr.Zero, ptrTemp5 = IntPtr.Zero, ptrTemp6 = IntPtr.Zero;
            bool bResult = false;

            // On false no field is touched and nothing is freed, because the native side is not
            // expected to hand over blocks on failure.
            if (bResult = DLL_DocConvertSignGetInfo(iDocConvertID, iSignIndex, iReadFrom, ref ptrTemp1, ref ptrTemp2, ref ptrTemp3, ref ptrTemp4, ref ptrTemp5, ref ptrTemp6))
            {
                // The same read-then-free pair repeats for all six fields; each block is
                // independent and freed exactly once.
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strSurname = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strName = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }

                if (ptrTemp3 != IntPtr.Zero)
                {
                    strPatronymic = Marshal.PtrToStringAuto(ptrTemp3);
                    Marshal.FreeHGlobal(ptrTemp3);
                }

                if (ptrTemp4 != IntPtr.Zero)
                {
                    strOrg = Marshal.PtrToStringAuto(ptrTemp4);
                    Marshal.FreeHGlobal(ptrTemp4);
                }

                if (ptrTemp5 != IntPtr.Zero)
                {
                    strDepartment = Marshal.PtrToStringAuto(ptrTemp5);
                    Marshal.FreeHGlobal(ptrTemp5);
                }

                if (ptrTemp6 != IntPtr.Zero)
                {
                    strPost = Marshal.PtrToStringAuto(ptrTemp6);
                    Marshal.FreeHGlobal(ptrTemp6);
                }
            }

            // The return says nothing about which fields were filled; empty or unchanged strings
            // are both possible with true.
            return bResult;
        }

        /* ===================================================================
         * Функция получения информации о подписчике
         * 
         * Функция аналогична DLL_DocConvertSignGetInfo, но дополнительно возвращает дату подписи.
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertSignGetInfo2", ExactSpelling = true)]
        private extern static bool DLL_DocConvertSignGetInfo2(int iDocConvertID, int iSignIndex, int iReadFrom, ref System.IntPtr ptrSurname, ref System.IntPtr ptrName, ref System.IntPtr ptrPatronymic, ref System.IntPtr ptrOrg, ref System.IntPtr ptrDepartment, ref System.IntPtr ptrPost, ref double dblDateOfSign);
        /// <summary>
        /// Returns the same six signer fields as DocConvertSignGetInfo plus the signing time. The
        /// time arrives as an OLE Automation double and is converted at the end of the success
        /// branch. On failure dtDateOfSign keeps the caller's value.
        /// </summary>
        public static bool DocConvertSignGetInfo2(int iDocConvertID, int iSignIndex, int iReadFrom, ref string strSurname, ref string strName, ref string strPatronymic, ref string strOrg, ref string strDepartment, ref string strPost, ref DateTime dtDateOfSign)
        {
            IntPtr ptrTemp1 = IntPtr.Zero, ptrTemp2 = IntPtr.Zero, ptrTemp3 = IntPtr.Zero, ptrTemp4 = IntPtr.Zero, ptrTemp5 = IntPtr.Zero, ptrTemp6 = IntPtr.Zero;
            // The 0.0f literal is widened to double; the value matters only if the native side
            // leaves it unwritten on success.
            double dblDateOfSign = 0.0f;
            bool bResult = false;

            // Argument order matches the import exactly: six string pointers in field order, then
            // the date by reference.
            if (bResult = DLL_DocConvertSignGetInfo2(iDocConvertID, iSignIndex, iReadFrom, ref ptrTemp1, ref ptrTemp2, ref ptrTemp3, ref ptrTemp4, ref ptrTemp5, ref ptrTemp6, ref dblDateOfSign))
            {
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strSurname = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strName = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }

                if (ptrTemp3 != IntPtr.Zero)
                {
                    strPatronymic = Marshal.PtrToStringAuto(ptrTemp3);
                    Marshal.FreeHGlobal(ptrTemp3);
                }

                if (ptrTemp4 != IntPtr.Zero)
                {
                    strOrg = Marshal.PtrToStringAuto(ptrTemp4);
                    Marshal.FreeHGlobal(ptrTemp4);
                }

                if (ptrTemp5 != IntPtr.Zero)
                {
                    strDepartment = Marshal.PtrToStringAuto(ptrTemp5);
                    Marshal.FreeHGlobal(ptrTemp5);
                }

                if (ptrTemp6 != IntPtr.Zero)
                {
                    strPost = Marshal.PtrToStringAuto(ptrTemp6);
                    Marshal.FreeHGlobal(ptrTemp6);
                }

                // The date is converted last, after all strings are released. A native value of 0
                // becomes the OLE epoch, not DateTime.MinValue.
                dtDateOfSign = DateTime.FromOADate(dblDateOfSign);
            }

            // false leaves every ref argument as the caller passed it.
            return bResult;
        }

        /* ===================================================================
         * Функция проверки ЭП контейнера конвертов.
         * 
         * При проверении эцп происходит проверка контейнера конвертов со всеми встроенными ЭП,
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertSignsCheck", ExactSpelling = true)]
        public extern static bool DocConvertSignsCheck(int iDocConvertID);

        /* ===================================================================
         * Функция получения количество ЭП в контейнере конвертов
        * 
         * При ошибке возвращается 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertSignsCount", ExactSpelling = true)]
        public extern static Int32 DocConvertSignsCount(int iDocConvertID);

        /* ===================================================================
         * Функция установки свойства конверта.
         * 
         * Если пользователь хочет удалить свойство передайте в качестве его значения пустую строку
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertPropertySet", ExactSpelling = true)]
        public extern static int DocConvertPropertySet(int iDocConvertID, int iPropertyIndex, string strPropertyName, string strPropertyValue);

        /* ===================================================================
         * Функция получения свойства конверта
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertPropertyGet", ExactSpelling = true)]
        private extern static bool DLL_DocConvertPropertyGet(int iDocConvertID, int iPropertyIndex, ref System.IntPtr ptrPropertyName, ref System.IntPtr ptrPropertyValue);
        /// <summary>
        /// Reads the name and value of envelope property iPropertyIndex through two native
        /// pointers. Each string is overwritten only when its pointer is non-zero, so after a
        /// successful call with one pointer at zero that variable still holds an earlier value.
        /// </summary>
        public static bool DocConvertPropertyGet(int iDocConvertID, int iPropertyIndex, ref string strPropertyName, ref string strPropertyValue)
        {
            IntPtr ptrTemp1 = IntPtr.Zero;
            IntPtr ptrTemp2 = IntPtr.Zero;
            bool bResult = false;

            // Both pointers go in as zero and come back either zero or as blocks that this wrapper
            // now owns.
            if (bResult = DLL_DocConvertPropertyGet(iDocConvertID, iPropertyIndex, ref ptrTemp1, ref ptrTemp2))
            {
                // The name is copied first and its block freed before the value is handled. The
                // order between the two fields does not matter, only copy-before-free within each.
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strPropertyName = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                // The value may be an empty string. Setting an empty value through
                // DocConvertPropertySet removes the property, per its comment.
                if (ptrTemp2 != IntPtr.Zero)
                {
                    strPropertyValue = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }
            }

            // The native boolean is the only status, so an index past the end normally shows up
            // here as false.
            return bResult;
        }

        /* ===================================================================
         * Функция получения количества свойств конверта
         * 
         * При ошибке возвращается 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertPropertiesCount", ExactSpelling = true)]
        public extern static Int32 DocConvertPropertiesCount(int iDocConvertID);

        /* ===================================================================
         * Функции для работы со свойствами основных данных.
         * Можно сказать, что основная информация для основных данных это их документы, но основных данных может и не быть, тогда 
         * свойства служат для выборки информации из базы данных, при этом первоначальная "нагрузка" легкая, т.к. многие данные читаются из БД 
         * по требованию.
         * ===================================================================  */

        /* ===================================================================
         * Функция задания свойства основных данных
         * 
         * Если пользователь хочет удалить свойство передайте в качестве его значения пустую строку
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertBodyPropertySet", ExactSpelling = true)]
        public extern static int DocConvertBodyPropertySet(int iDocConvertID, int iPropertyIndex, string strPropertyName, string strPropertyValue);

        /* ===================================================================
         * Функция получения свойства основных данных
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertBodyPropertyGet", ExactSpelling = true)]
        private extern static bool DLL_DocConvertBodyPropertyGet(int iDocConvertID, int iPropertyIndex, ref System.IntPtr ptrPropertyName, ref System.IntPtr ptrPropertyValue);
        /// <summary>
        /// Reads a body-data property of the envelope by index, with the same two-pointer pattern
        /// as DocConvertPropertyGet: name and value are copied into the caller's strings, then
        /// freed. Fields with zero pointers keep their previous content.
        /// </summary>
        public static bool DocConvertBodyPropertyGet(int iDocConvertID, int iPropertyIndex, ref string strPropertyName, ref string strPropertyValue)
        {
            IntPtr ptrTemp1 = IntPtr.Zero;
            IntPtr ptrTemp2 = IntPtr.Zero;
            bool bResult = false;

            // The handle and index go straight through; on false neither output string is touched.
            if (bResult = DLL_DocConvertBodyPropertyGet(iDocConvertID, iPropertyIndex, ref ptrTemp1, ref ptrTemp2))
            {
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strPropertyName = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strPropertyValue = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция получения количества свойств основных данных
         * 
         * При ошибке возвращается 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertBodyPropertiesCount", ExactSpelling = true)]
        public extern static Int32 DocConvertBodyPropertiesCount(int iDocConvertID);

        /* ===================================================================
         * Функции для работы со свойствами групп ЭП
         * ===================================================================  */

        /* ===================================================================
         * Функция задания свойства группы ЭП
         * 
         * Если пользователь хочет удалить свойство передайте в качестве его значения пустую строку
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertSignsPropertySet", ExactSpelling = true)]
        public extern static int DocConvertSignsPropertySet(int iDocConvertID, int iPropertyIndex, string strPropertyName, string strPropertyValue);

        /* ===================================================================
         * Функция получения свойства группы ЭП
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertSignsPropertyGet", ExactSpelling = true)]
        private extern static bool DLL_DocConvertSignsPropertyGet(int iDocConvertID, int iPropertyIndex, ref System.IntPtr ptrPropertyName, ref System.IntPtr ptrPropertyValue);
        /// <summary>
        /// Reads one property of the signature group of the envelope by index. It uses the same
        /// two-pointer copy-and-free sequence as the other property getters, and unreturned fields
        /// stay unchanged.
        /// </summary>
        public static bool DocConvertSignsPropertyGet(int iDocConvertID, int iPropertyIndex, ref string strPropertyName, ref string strPropertyValue)
        {
            IntPtr ptrTemp1 = IntPtr.Zero;
            IntPtr ptrTemp2 = IntPtr.Zero;
            bool bResult = false;

            // Unlike DocConvertSignPropertyGet, there is no signature index here: the group
            // properties belong to the container as a whole.
            if (bResult = DLL_DocConvertSignsPropertyGet(iDocConvertID, iPropertyIndex, ref ptrTemp1, ref ptrTemp2))
            {
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strPropertyName = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strPropertyValue = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция получения количества свойств групп ЭП
         * 
         * При ошибке возвращается 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertSignsPropertiesCount", ExactSpelling = true)]
        public extern static Int32 DocConvertSignsPropertiesCount(int iDocConvertID);

        /* ===================================================================
         * Функции для работы со свойствами ЭП
         * ===================================================================  */

        /* ===================================================================
         * Функция задания свойства ЭП
         * 
         * Если пользователь хочет удалить свойство передайте в качестве его значения пустую строку
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertSignPropertySet", ExactSpelling = true)]
        public extern static int DocConvertSignPropertySet(int iDocConvertID, int iSignIndex, int iPropertyIndex, string strPropertyName, string strPropertyValue);

        /* ===================================================================
         * Функция получения свойства ЭП
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertSignPropertyGet", ExactSpelling = true)]
        private extern static bool DLL_DocConvertSignPropertyGet(int iDocConvertID, int iSignIndex, int iPropertyIndex, ref IntPtr ptrPropertyName, ref IntPtr ptrPropertyValue);
        /// <summary>
        /// Reads property iPropertyIndex of one signature, iSignIndex, of the envelope. The extra
        /// signature index is the only difference from the group-level getter, and the
        /// copy-then-free handling of name and value is the same.
        /// </summary>
        public static bool DocConvertSignPropertyGet(int iDocConvertID, int iSignIndex, int iPropertyIndex, ref string strPropertyName, ref string strPropertyValue)
        {
            IntPtr ptrTemp1 = IntPtr.Zero;
            IntPtr ptrTemp2 = IntPtr.Zero;
            bool bResult = false;

            // Both indexes are forwarded unchanged. Their valid ranges come from
            // DocConvertSignsCount and DocConvertSignPropertiesCount for that signature.
            if (bResult = DLL_DocConvertSignPropertyGet(iDocConvertID, iSignIndex, iPropertyIndex, ref ptrTemp1, ref ptrTemp2))
            {
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strPropertyName = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strPropertyValue = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция получения количества свойств ЭП
         * 
         * При ошибке возвращается 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertSignPropertiesCount", ExactSpelling = true)]
        public extern static Int32 DocConvertSignPropertiesCount(int iDocConvertID, int iSignIndex);

        /* ===================================================================
         * Функция освобождения контейнера конвертов
         * ID контейнера конвертов переходит в состояние демонстрации, т.е. не определен для работы 
         * 
         * В случае ошибки возвращает false, в случае успеха true
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertFree", ExactSpelling = true)]
        public extern static bool DocConvertFree(int iDocConvertID);

        /* ===================================================================
         * Функции для работы с пакетами данных.
         * ===================================================================  */

        /* ===================================================================
         * Функция добавления пакета данных в контейнер конвертов (добавление из памяти)
         * 
         * Если пользователь хочет добавить пакет в конец списка, то укажите iDocPackIndex = -1
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertDocPackSetFromMemory", ExactSpelling = true)]
        public extern static int DocConvertDocPackSetFromMemory(int iDocConvertID, int iDocPackIndex, string strDocPackData);

        /* ===================================================================
         * Функция добавления пакета данных в контейнер конвертов (добавление из DocPack-контейнера)
         * 
         * Если пользователь хочет добавить пакет в конец списка, то укажите iDocPackIndex = -1
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertDocPackSetFromDocPackMemory", ExactSpelling = true)]
        public extern static int DocConvertDocPackSetFromDocPackMemory(int iDocConvertID, int iDocPackIndex, int iDocPackID);

        /* ===================================================================
         * Функция добавления пакета данных в контейнер конвертов (добавления из файла)
         * 
         * Если пользователь хочет добавить пакет в конец списка, то укажите iDocPackIndex = -1
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertDocPackSetFromFile", ExactSpelling = true)]
        public extern static int DocConvertDocPackSetFromFile(int iDocConvertID, int iDocPackIndex, string strDocPackFileName);

        /* ===================================================================
         * Функция извлечения пакета данных из контейнера конвертов (извлечения в память)
         * 
         * Требуемый индекс пакета можно получить (в диапазоне от 0 до DLL_DocConvertDocPacksCount() - 1).
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertDocPackExtractToMemory", ExactSpelling = true)]
        private extern static System.IntPtr DLL_DocConvertDocPackExtractToMemory(int iDocConvertID, int iDocPackIndex);
        /// <summary>
        /// Extracts pack iDocPackIndex of the envelope as a string. Unlike the other wrappers it is
        /// an instance method, so it has to be called through a ClassLibDockPack object, although
        /// the body uses no instance state. An empty result means the native side returned no
        /// pointer.
        /// </summary>
        public string DocConvertDocPackExtractToMemory(int iDocConvertID, int iDocPackIndex)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // The pack data block is owned by this wrapper after the call and released once
            // copied.
            ptrTemp = DLL_DocConvertDocPackExtractToMemory(iDocConvertID, iDocPackIndex);
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            return strResult;
        }

        /* ===================================================================
         * Функция извлечения пакета данных из контейнера конвертов (извлечения в DocPack-контейнер)
         * 
         * Требуемый индекс пакета можно получить (в диапазоне от 0 до DLL_DocConvertDocPacksCount() - 1).
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertDocPackExtractToDocPackMemory", ExactSpelling = true)]
        public extern static int DocConvertDocPackExtractToDocPackMemory(int iDocConvertID, int iDocPackIndex);

        /* ===================================================================
         * Функция извлечения пакета данных из контейнера конвертов (извлечение во файл)
         * 
         * Требуемый индекс пакета можно получить (в диапазоне от 0 до DLL_DocConvertDocPacksCount() - 1).
         * 
         * В случае ошибки возвращает false, в случае успеха true
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertDocPackExtractToFile", ExactSpelling = true)]
        public extern static bool DocConvertDocPackExtractToFile(int iDocConvertID, int iDocPackIndex, string strDocPackFileName);

        /* ===================================================================
         * Функция удаления документального приложения
         * 
         * Требуемый индекс пакета можно получить (в диапазоне от 0 до DLL_DocConvertDocPacksCount() - 1).
         * 
         * В случае ошибки возвращает false, в случае успеха true
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocConvertGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertDocPackDelete", ExactSpelling = true)]
        public extern static bool DocConvertDocPackDelete(int iDocConvertID, int iDocPackIndex);

        /* ===================================================================
         * Функция получения количества пакетов данных в контейнере конвертов
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertDocPacksCount", ExactSpelling = true)]
        public extern static int DocConvertDocPacksCount(int iDocConvertID);

        /* ========================================
         * Общие функции
         * ======================================== */

        /* ===================================================================
         * Функция шифрования контейнера конвертов
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertEncrypt", ExactSpelling = true)]
        public extern static bool DocConvertEncrypt(int iDocConvertID, string strParams);

        /* ===================================================================
         * Функция расшифровки контейнера конвертов
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocConvertDecrypt", ExactSpelling = true)]
        public extern static bool DocConvertDecrypt(int iDocConvertID, string strParams);

        /* ========================================
         * Основные функции для работы с общими данными
         * ======================================== */

        /* ===================================================================
         * Функция получения количества распакованных пакетов
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPacksCount", ExactSpelling = true)]
        public extern static int DocPacksCount();

        /* ===================================================================
         * Функция создания пустого контейнера
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackCreate", ExactSpelling = true)]
        public extern static int DocPackCreate([MarshalAs(UnmanagedType.LPWStr)] string strDocPackType, [MarshalAs(UnmanagedType.LPWStr)] string strDocPackSubType);

        /* ===================================================================
         * Функция распаковки контейнера из памяти.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackLoadFromMemory", ExactSpelling = true)]
        public extern static Int32 DocPackLoadFromMemory([MarshalAs(UnmanagedType.LPWStr)] string strDocPackData);

        /* ===================================================================
         * Функция распаковки контейнера из файла.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackLoadFromFile", ExactSpelling = true)]
        public extern static Int32 DocPackLoadFromFile([MarshalAs(UnmanagedType.LPWStr)] string strDocPackFileName);

        /* ===================================================================
         * Функция генерации нового уникального идентификатора контейнера.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackGenerateNewID", ExactSpelling = true)]
        private extern static System.IntPtr DLL_DocPackGenerateNewID(int iDocPackID);
        /// <summary>
        /// Asks the native side to give the pack behind handle iDocPackID a fresh identifier and
        /// returns its text. The integer handle itself stays the same.
        /// </summary>
        public static string DocPackGenerateNewID(int iDocPackID)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // An empty result means no pointer came back. The native error text can then be read
            // with LibraryGetLastError.
            ptrTemp = DLL_DocPackGenerateNewID(iDocPackID);
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            return strResult;
        }

        /* ===================================================================
         * Функция получения идентификатора контейнера.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackGetID", ExactSpelling = true)]
        private extern static System.IntPtr DLL_DocPackGetID(int iDocPackID);
        /// <summary>
        /// Reads the identifier text of the pack behind the handle without changing it. Same
        /// copy-then-free pattern and empty-on-zero rule as DocConvertGetID.
        /// </summary>
        public static string DocPackGetID(int iDocPackID)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // The pointer is released right after copying, so calling this repeatedly does not
            // accumulate native memory.
            ptrTemp = DLL_DocPackGetID(iDocPackID);
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            return strResult;
        }

        /* ===================================================================
         * Функция записи контейнера в файл.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackSaveToFile", ExactSpelling = true)]
        public extern static bool DocPackSaveToFile(int iDocPackID, [MarshalAs(UnmanagedType.LPWStr)] string strDocPackFileName);

        /* ===================================================================
         * Функция извлечения контейнера из памяти.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackGetSavingData", ExactSpelling = true)]
        private extern static System.IntPtr DLL_DocPackGetSavingData(int iDocPackID);
        /// <summary>
        /// Returns the pack's saving data as a string. An empty result marks a zero pointer from
        /// the native side.
        /// </summary>
        public static string DocPackGetSavingData(int iDocPackID)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // The call and its zero test share one expression. A non-zero block is copied, then
            // freed.
            if ((ptrTemp = DLL_DocPackGetSavingData(iDocPackID)) != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            return strResult;
        }

        /* ===================================================================
         * Функция установки главных данных контейнера.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackMainPropertiesSet", ExactSpelling = true)]
        private extern static bool DLL_DocPackMainPropertiesSet(int iDocPackID, [MarshalAs(UnmanagedType.LPWStr)] string strInNumber, double dtInDateReg, [MarshalAs(UnmanagedType.LPWStr)] string strOutNumber, double dtOutDateReg);
        /// <summary>
        /// Sets the incoming and outgoing registration numbers and times of a pack. Both DateTime
        /// values are turned into OLE Automation doubles because the native side takes dates as
        /// plain doubles. For example, 18:00 contributes .75 to the fraction.
        /// </summary>
        public static bool DocPackMainPropertiesSet(int iDocPackID, string strInNumber, DateTime dtInDateReg, string strOutNumber, DateTime dtOutDateReg)
        {
            double dblTemp1 = 0.0f;
            double dblTemp2 = 0.0f;
            bool bResult = false;

            // ToOADate returns 0.0 for a DateTime with zero ticks, so a default or MinValue date
            // arrives as 0 rather than causing an error.
            dblTemp1 = dtInDateReg.ToOADate();
            dblTemp2 = dtOutDateReg.ToOADate();
            // The strings are marshalled as wide-character pointers for the duration of the call
            // only; nothing needs freeing here.
            bResult = DLL_DocPackMainPropertiesSet(iDocPackID, strInNumber, dblTemp1, strOutNumber, dblTemp2);

            return bResult;
        }

        /* ===================================================================
         * Функция получения главных данных контейнера.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackMainPropertiesGet", ExactSpelling = true)]
        private extern static bool DLL_DocPackMainPropertiesGet(int ptrDocPackID, ref System.IntPtr ptrType, ref System.IntPtr ptrSubType, ref Int32 iLibVersion, ref Int32 iFormatVersion,
            ref double dtDateOfCreation, ref System.IntPtr strInNumber, ref double dtInDateReg, ref System.IntPtr strOutNumber, ref double dtOutDateReg);
        /// <summary>
        /// Reads the main properties of a pack. The pointers do not follow argument order: ptrTemp3
        /// is type, ptrTemp4 subtype, ptrTemp1 incoming number, ptrTemp2 outgoing number. The
        /// doubles map as dblTemp1 creation, dblTemp2 incoming registration and dblTemp3 outgoing
        /// registration. The version integers go straight through the caller's references.
        /// </summary>
        public static bool DocPackMainPropertiesGet(int iDocPackID, ref string strType, ref string strSubType, ref Int32 iLibVersion, ref Int32 iFormatVersion, ref DateTime dtDateOfCreation, ref string strInNumber, ref DateTime dtInDateReg, ref string strOutNumber, ref DateTime dtOutDateReg)
        {
            // The three OLE doubles start at zero; only a successful call lets their values reach
            // the caller.
            double dblTemp1 = 0, dblTemp2 = 0, dblTemp3 = 0;
            IntPtr ptrTemp1 = IntPtr.Zero;
            IntPtr ptrTemp2 = IntPtr.Zero;
            IntPtr ptrTemp3 = IntPtr.Zero;
            IntPtr ptrTemp4 = IntPtr.Zero;
            bool bResult = false;


            // The argument order here is what ties each native output to its local; changing it
            // without updating the reads below would put values into the wrong caller fields.
            if (bResult = DLL_DocPackMainPropertiesGet(iDocPackID, ref ptrTemp3, ref ptrTemp4, ref iLibVersion, ref iFormatVersion, ref dblTemp1, ref ptrTemp1, ref dblTemp2, ref ptrTemp2, ref dblTemp3))
            {
                // All three dates are overwritten on success, even when a native double is 0,
                // which FromOADate turns into the OLE epoch rather than DateTime.MinValue.
                dtDateOfCreation = DateTime.FromOADate(dblTemp1);
                dtInDateReg = DateTime.FromOADate(dblTemp2);
                dtOutDateReg = DateTime.FromOADate(dblTemp3);

                // The string fields are handled one block at a time, each copied and then freed.
                // Fields whose pointer stayed zero keep the caller's values.
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strInNumber = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strOutNumber = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }

                if (ptrTemp3 != IntPtr.Zero)
                {
                    strType = Marshal.PtrToStringAuto(ptrTemp3);
                    Marshal.FreeHGlobal(ptrTemp3);
                }

                if (ptrTemp4 != IntPtr.Zero)
                {
                    strSubType = Marshal.PtrToStringAuto(ptrTemp4);
                    Marshal.FreeHGlobal(ptrTemp4);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция установки ЭП.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackSign", ExactSpelling = true)]
        public extern static int DocPackSign(int iDocPackID, int iType);

        /* ===================================================================
         * Функция удаления последней ЭП
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackSignDeleteLast", ExactSpelling = true)]
        public extern static bool DocPackSignDeleteLast(int iDocPackID);

        /* ===================================================================
         * Функция проверки ЭП.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackSignCheck", ExactSpelling = true)]
        public extern static bool DocPackSignCheck(int iDocPackID, int iSignIndex);

        /* ===================================================================
         * Функция получения ЭП контейнера.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackSignGet", ExactSpelling = true)]
        private extern static System.IntPtr DLL_DocPackSignGet(int iDocPackID, int iSignIndex, ref int iType);
        /// <summary>
        /// Returns the text of signature iSignIndex of the pack and passes iType through by
        /// reference. Same handling as DocConvertSignGet: empty on a zero pointer, and iType may
        /// change regardless.
        /// </summary>
        public static string DocPackSignGet(int iDocPackID, int iSignIndex, ref int iType)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // The returned block belongs to the wrapper and is freed right after copying.
            ptrTemp = DLL_DocPackSignGet(iDocPackID, iSignIndex, ref iType);
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            return strResult;
        }

        /* ===================================================================
         * Функция получения информации о подписчике.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackSignGetInfo", ExactSpelling = true)]
        private extern static bool DLL_DocPackSignGetInfo(int iDocPackID, int iSignIndex, int iReadFrom, ref System.IntPtr ptrSurname, ref System.IntPtr ptrName, ref System.IntPtr ptrPatronymic, ref System.IntPtr ptrOrg, ref System.IntPtr ptrDepartment, ref System.IntPtr ptrPost);
        /// <summary>
        /// Fills the six signer fields of signature iSignIndex of the pack, ptrTemp1 to ptrTemp6 in
        /// the order surname, name, patronymic, organisation, department, post. Only non-zero
        /// pointers overwrite the caller's strings, so reused variables should be cleared first.
        /// </summary>
        public static bool DocPackSignGetInfo(int iDocPackID, int iSignIndex, int iReadFrom, ref string strSurname, ref string strName, ref string strPatronymic, ref string strOrg, ref string strDepartment, ref string strPost)
        {
            IntPtr ptrTemp1 = IntPtr.Zero, ptrTemp2 = IntPtr.Zero, ptrTemp3 = IntPtr.Zero, ptrTemp4 = IntPtr.Zero, ptrTemp5 = IntPtr.Zero, ptrTemp6 = IntPtr.Zero;
            bool bResult = false;

            // On false nothing is read or freed and all six references keep their values.
            if (bResult = DLL_DocPackSignGetInfo(iDocPackID, iSignIndex, iReadFrom, ref ptrTemp1, ref ptrTemp2, ref ptrTemp3, ref ptrTemp4, ref ptrTemp5, ref ptrTemp6))
            {
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strSurname = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strName = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }

                if (ptrTemp3 != IntPtr.Zero)
                {
                    strPatronymic = Marshal.PtrToStringAuto(ptrTemp3);
                    Marshal.FreeHGlobal(ptrTemp3);
                }

                if (ptrTemp4 != IntPtr.Zero)
                {
                    strOrg = Marshal.PtrToStringAuto(ptrTemp4);
                    Marshal.FreeHGlobal(ptrTemp4);
                }

                if (ptrTemp5 != IntPtr.Zero)
                {
                    strDepartment = Marshal.PtrToStringAuto(ptrTemp5);
                    Marshal.FreeHGlobal(ptrTemp5);
                }

                if (ptrTemp6 != IntPtr.Zero)
                {
                    strPost = Marshal.PtrToStringAuto(ptrTemp6);
                    Marshal.FreeHGlobal(ptrTemp6);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция получения информации о подписчике
         * 
         * Функция аналогична DLL_DocPackSignGetInfo, но дополнительно возвращает дату подписи.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackSignGetInfo2", ExactSpelling = true)]
        private extern static bool DLL_DocPackSignGetInfo2(int iDocPackID, int iSignIndex, int iReadFrom, ref System.IntPtr ptrSurname, ref System.IntPtr ptrName, ref System.IntPtr ptrPatronymic, ref System.IntPtr ptrOrg, ref System.IntPtr ptrDepartment, ref System.IntPtr ptrPost, ref double dblDateOfSign);
        /// <summary>
        /// Pack version of the extended signer query: six text fields plus the signing time. The
        /// time is converted from its OLE double only on success; strings follow the usual
        /// non-zero-pointer rule.
        /// </summary>
        public static bool DocPackSignGetInfo2(int iDocPackID, int iSignIndex, int iReadFrom, ref string strSurname, ref string strName, ref string strPatronymic, ref string strOrg, ref string strDepartment, ref string strPost, ref DateTime dtDateOfSign)
        {
            IntPtr ptrTemp1 = IntPtr.Zero, ptrTemp2 = IntPtr.Zero, ptrTemp3 = IntPtr.Zero, ptrTemp4 = IntPtr.Zero, ptrTemp5 = IntPtr.Zero, ptrTemp6 = IntPtr.Zero;
            // The signing time stays in this double until the success branch converts it.
            double dblTemp = 0;
            bool bResult = false;

            if (bResult = DLL_DocPackSignGetInfo2(iDocPackID, iSignIndex, iReadFrom, ref ptrTemp1, ref ptrTemp2, ref ptrTemp3, ref ptrTemp4, ref ptrTemp5, ref ptrTemp6, ref dblTemp))
            {
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strSurname = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strName = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }

                if (ptrTemp3 != IntPtr.Zero)
                {
                    strPatronymic = Marshal.PtrToStringAuto(ptrTemp3);
                    Marshal.FreeHGlobal(ptrTemp3);
                }

                if (ptrTemp4 != IntPtr.Zero)
                {
                    strOrg = Marshal.PtrToStringAuto(ptrTemp4);
                    Marshal.FreeHGlobal(ptrTemp4);
                }

                if (ptrTemp5 != IntPtr.Zero)
                {
                    strDepartment = Marshal.PtrToStringAuto(ptrTemp5);
                    Marshal.FreeHGlobal(ptrTemp5);
                }

                if (ptrTemp6 != IntPtr.Zero)
                {
                    strPost = Marshal.PtrToStringAuto(ptrTemp6);
                    Marshal.FreeHGlobal(ptrTemp6);
                }

                // The conversion runs after all string blocks are released. A value outside the
                // OLE range throws ArgumentException here.
                dtDateOfSign = DateTime.FromOADate(dblTemp);
            }

            return bResult;
        }

        /* ===================================================================
         * Функция проверки ЭП контейнера.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackSignsCheck", ExactSpelling = true)]
        public extern static bool DocPackSignsCheck(int iDocPackID);

        /* ===================================================================
         * Функция получения количество ЭП в контейнере
        * 
         * При ошибке возвращается 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackSignsCount", ExactSpelling = true)]
        public extern static Int32 DocPackSignsCount(int iDocPackID);

        /* ===================================================================
         * Функция установки свойства контейнера.
         * 
         * Если пользователь хочет удалить свойство передайте в качестве его значения пустую строку
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackPropertySet", ExactSpelling = true)]
        public extern static int DocPackPropertySet(int iDocPackID, int iPropertyIndex, string strPropertyName, string strPropertyValue);

        /* ===================================================================
         * Функция получения свойства контейнера
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackPropertyGet", ExactSpelling = true)]
        private extern static bool DLL_DocPackPropertyGet(int iDocPackID, int iPropertyIndex, ref System.IntPtr pstrPropertyName, ref System.IntPtr pstrPropertyValue);
        /// <summary>
        /// Reads name and value of pack property iPropertyIndex through two native pointers. Each
        /// is copied and then freed, and each is left unchanged when its pointer is zero.
        /// </summary>
        public static bool DocPackPropertyGet(int iDocPackID, int iPropertyIndex, ref string strPropertyName, ref string strPropertyValue)
        {
            IntPtr ptrTemp1 = IntPtr.Zero;
            IntPtr ptrTemp2 = IntPtr.Zero;
            bool bResult = false;

            // The verdict is stored before the blocks are processed, so the return reflects the
            // native call alone.
            if (bResult = DLL_DocPackPropertyGet(iDocPackID, iPropertyIndex, ref ptrTemp1, ref ptrTemp2))
            {
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strPropertyName = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strPropertyValue = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция получения количества свойств контейнера
         * 
         * При ошибке возвращается 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackPropertiesCount", ExactSpelling = true)]
        public extern static Int32 DocPackPropertiesCount(int iDocPackID);

        /* ===================================================================
         * Функции для работы со свойствами основных данных.
         * Можно сказать, что основная информация для основных данных это их документы, но основных данных может и не быть, тогда 
         * свойства служат для выборки информации из базы данных, при этом первоначальная "нагрузка" легкая, т.к. многие данные читаются из БД 
         * по требованию.
         * ===================================================================  */

        /* ===================================================================
         * Функция задания свойства основных данных
         * 
         * Если пользователь хочет удалить свойство передайте в качестве его значения пустую строку
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackBodyPropertySet", ExactSpelling = true)]
        public extern static int DocPackBodyPropertySet(int iDocPackID, int iPropertyIndex, string strPropertyName, string strPropertyValue);

        /* ===================================================================
         * Функция получения свойства основных данных
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackBodyPropertyGet", ExactSpelling = true)]
        private extern static bool DLL_DocPackBodyPropertyGet(int iDocPackID, int iPropertyIndex, ref System.IntPtr pstrPropertyName, ref System.IntPtr pstrPropertyValue);
        /// <summary>
        /// Reads a body-data property of the pack by index. Same two-pointer handling as
        /// DocPackPropertyGet, including leaving unreturned fields as they were.
        /// </summary>
        public static bool DocPackBodyPropertyGet(int iDocPackID, int iPropertyIndex, ref string strPropertyName, ref string strPropertyValue)
        {
            IntPtr ptrTemp1 = IntPtr.Zero;
            IntPtr ptrTemp2 = IntPtr.Zero;
            bool bResult = false;

            // Property names and values both come back as newly owned blocks that this method
            // frees.
            if (bResult = DLL_DocPackBodyPropertyGet(iDocPackID, iPropertyIndex, ref ptrTemp1, ref ptrTemp2))
            {

                if (ptrTemp1 != IntPtr.Zero)
                {
                    strPropertyName = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strPropertyValue = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция получения количества свойств основных данных
         * 
         * При ошибке возвращается 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackBodyPropertiesCount", ExactSpelling = true)]
        public extern static Int32 DocPackBodyPropertiesCount(int iDocPackID);

        /* ===================================================================
         * Функции для работы со свойствами групп ЭП
         * ===================================================================  */

        /* ===================================================================
         * Функция задания свойства группы ЭП
         * 
         * Если пользователь хочет удалить свойство передайте в качестве его значения пустую строку
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackSignsPropertySet", ExactSpelling = true)]
        public extern static int DocPackSignsPropertySet(int iDocPackID, int iPropertyIndex, string strPropertyName, string strPropertyValue);

        /* ===================================================================
         * Функция получения свойства группы ЭП
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackSignsPropertyGet", ExactSpelling = true)]
        private extern static bool DLL_DocPackSignsPropertyGet(int iDocPackID, int iPropertyIndex, ref System.IntPtr pstrPropertyName, ref System.IntPtr pstrPropertyValue);
        /// <summary>
        /// Reads one signature-group property of the pack. No signature index is involved, and name
        /// and value follow the usual copy-then-free steps.
        /// </summary>
        public static bool DocPackSignsPropertyGet(int iDocPackID, int iPropertyIndex, ref string strPropertyName, ref string strPropertyValue)
        {
            IntPtr ptrTemp1 = IntPtr.Zero;
            IntPtr ptrTemp2 = IntPtr.Zero;
            bool bResult = false;

            // A false result leaves both output strings untouched.
            if (bResult = DLL_DocPackSignsPropertyGet(iDocPackID, iPropertyIndex, ref ptrTemp1, ref ptrTemp2))
            {
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strPropertyName = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strPropertyValue = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция получения количества свойств групп ЭП
         * 
         * При ошибке возвращается 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackSignsPropertiesCount", ExactSpelling = true)]
        public extern static Int32 DocPackSignsPropertiesCount(int iDocPackID);

        /* ===================================================================
         * Функции для работы со свойствами ЭП
         * ===================================================================  */

        /* ===================================================================
         * Функция задания свойства ЭП
         * 
         * Если пользователь хочет удалить свойство передайте в качестве его значения пустую строку
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackSignPropertySet", ExactSpelling = true)]
        public extern static int DocPackSignPropertySet(int iDocPackID, int iSignIndex, int iPropertyIndex, string strPropertyName, string strPropertyValue);

        /* ===================================================================
         * Функция получения свойства ЭП
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackSignPropertyGet", ExactSpelling = true)]
        private extern static bool DLL_DocPackSignPropertyGet(int iDocPackID, int iSignIndex, int iPropertyIndex, ref System.IntPtr pstrPropertyName, ref System.IntPtr pstrPropertyValue);
        /// <summary>
        /// Reads property iPropertyIndex of signature iSignIndex of the pack. Both indexes go to
        /// the native side unchanged, and the two returned strings are handled like every other
        /// property getter here.
        /// </summary>
        public static bool DocPackSignPropertyGet(int iDocPackID, int iSignIndex, int iPropertyIndex, ref string strPropertyName, ref string strPropertyValue)
        {
            IntPtr ptrTemp1 = IntPtr.Zero;
            IntPtr ptrTemp2 = IntPtr.Zero;
            bool bResult = false;

            // Index ranges come from DocPackSignsCount and DocPackSignPropertiesCount for that
            // signature.
            if (bResult = DLL_DocPackSignPropertyGet(iDocPackID, iSignIndex, iPropertyIndex, ref ptrTemp1, ref ptrTemp2))
            {
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strPropertyName = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strPropertyValue = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция получения количества свойств ЭП
         * 
         * При ошибке возвращается 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackSignPropertiesCount", ExactSpelling = true)]
        public extern static Int32 DocPackSignPropertiesCount(int iDocPackID, int iSignIndex);

        /* ===================================================================
         * Функция освобождения пакета данных. 
         * ID пакета переходит в состояние демонстрации, т.е. не определен для работы 
         * 
         * В случае ошибки возвращает false, в случае успеха true
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackFree", ExactSpelling = true)]
        public extern static bool DocPackFree(int iDocPackID);

        /* ===================================================================
         * Функции для работы с общими данными пакета
         * ===================================================================  */

        /* ===================================================================
         * Функция добавления общих данных в пакет (добавление из памяти)
         * 
         * Если пользователь хочет добавить документ в конец списка, то укажите iDocIndex = -1
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackDocSetFromMemory", ExactSpelling = true)]
        public extern static int DocPackDocSetFromMemory(int iDocPackID, int iDocIndex, string strDocData);

        /* ===================================================================
         * Функция добавления общих данных в пакет (добавление из Doc-контейнера)
         * 
         * Если пользователь хочет добавить документ в конец списка, то укажите iDocIndex = -1
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackDocSetFromDocMemory", ExactSpelling = true)]
        public extern static int DocPackDocSetFromDocMemory(int iDocPackID, int iDocIndex, int iDocID);

        /* ===================================================================
         * Функция добавления общих данных в пакет (добавления из файла)
         * 
         * Если пользователь хочет добавить документ в конец списка, то укажите iDocIndex = -1
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackDocSetFromFile", ExactSpelling = true)]
        public extern static int DocPackDocSetFromFile(int iDocPackID, int iDocIndex, string strDocFileName);

        /* ===================================================================
         * Функция извлечения общих данных из пакета (извлечения в память)
         * 
         * Требуемый индекс документа можно получить (в диапазоне от 0 до DLL_DocPackDocsCount() - 1).
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackDocExtractToMemory", ExactSpelling = true)]
        private extern static System.IntPtr DLL_DocPackDocExtractToMemory(int iDocPackID, int iDocIndex);
        /// <summary>
        /// Extracts document iDocIndex of a pack as a string. Unlike the envelope variant this one
        /// is static. An empty result means no pointer came back.
        /// </summary>
        public static string DocPackDocExtractToMemory(int iDocPackID, int iDocIndex)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // The per the import comment range for iDocIndex is 0 to DocPackDocsCount minus 1. The
            // wrapper does not check it and leaves any out-of-range error to the native side.
            ptrTemp = DLL_DocPackDocExtractToMemory(iDocPackID, iDocIndex);
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            return strResult;
        }

        /* ===================================================================
         * Функция извлечения общих данных из пакета (извлечения в Doc-контейнер)
         * 
         * Требуемый индекс документа можно получить (в диапазоне от 0 до DLL_DocPackDocsCount() - 1).
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackDocExtractToDocMemory", ExactSpelling = true)]
        public extern static int DocPackDocExtractToDocMemory(int iDocPackID, int iDocIndex);

        /* ===================================================================
         * Функция извлечения общих данных из пакета (извлечения в файл)
         * 
         * Требуемый индекс документа можно получить (в диапазоне от 0 до DLL_DocPackDocsCount() - 1).
         * 
         * В случае ошибки возвращает false, в случае успеха true
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackDocExtractToFile", ExactSpelling = true)]
        public extern static bool DocPackDocExtractToFile(int iDocPackID, int iDocIndex, string strDocFileName);

        /* ===================================================================
         * Функция удаления документа из пакета
         * 
         * Требуемый индекс документа можно получить (в диапазоне от 0 до DLL_DocPackDocsCount() - 1).
         * 
         * В случае ошибки возвращает false, в случае успеха true
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackDocDelete", ExactSpelling = true)]
        public extern static bool DocPackDocDelete(int iDocPackID, int iDocIndex);

        /* ===================================================================
         * Функция получения количества документов в пакете
         * 
         * При ошибке возвращается 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocPackGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackDocsCount", ExactSpelling = true)]
        public extern static Int32 DocPackDocsCount(int iDocPackID);

        /* ===================================================================
         * Функция получения количества распакованных документов
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocsCount", ExactSpelling = true)]
        public extern static int DocsCount();

        /* ===================================================================
         * Функция создания пустого контейнера
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocCreate", ExactSpelling = true)]
        public extern static int DocCreate([MarshalAs(UnmanagedType.LPWStr)] string strDocType, [MarshalAs(UnmanagedType.LPWStr)] string strDocSubType);

        /* ===================================================================
         * Функция распаковки контейнера из памяти.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocLoadFromMemory", ExactSpelling = true)]
        public extern static Int32 DocLoadFromMemory([MarshalAs(UnmanagedType.LPWStr)] string strDocData);

        /* ===================================================================
         * Функция распаковки контейнера из памяти (с использованием байтового буффера)
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocLoadFromMemoryB", ExactSpelling = true)]
        private extern static Int32 DLL_DocLoadFromMemoryB(byte[] arrDocData, Int32 iDocDataLen);
        /// <summary>
        /// Loads a document container from raw bytes and returns its handle, 0 on failure. A null
        /// array is forwarded as a null pointer with length 0 rather than raising
        /// NullReferenceException.
        /// </summary>
        public static Int32 DocLoadFromMemoryB(byte[] arrDocData)
        {
            // The explicit null branch is what keeps GetLength from being called on null; the
            // native side then decides how to treat an empty input.
            if (arrDocData == null) return DLL_DocLoadFromMemoryB(null, 0);
            else return DLL_DocLoadFromMemoryB(arrDocData, arrDocData.GetLength(0));
        }

        /* ===================================================================
         * Функция распаковки контейнера из памяти (с использованием байтового буффера)
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPackLoadFromMemoryB", ExactSpelling = true)]
        private extern static Int32 DLL_DocPackLoadFromMemoryB(byte[] arrDocPackData, Int32 iDocPackDataLen);
        /// <summary>
        /// Loads a pack from raw bytes and returns its handle. It handles a null array the same way
        /// as DocLoadFromMemoryB.
        /// </summary>
        public static Int32 DocPackLoadFromMemoryB(byte[] arrDocPackData)
        {
            // For a 512-byte array the native side receives the pointer and 512. For null it
            // receives a null pointer and 0.
            if (arrDocPackData == null) return DLL_DocPackLoadFromMemoryB(null, 0);
            else return DLL_DocPackLoadFromMemoryB(arrDocPackData, arrDocPackData.GetLength(0));
        }

        /* ===================================================================
         * Функция распаковки контейнера из файла.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocLoadFromFile", ExactSpelling = true)]
        public extern static Int32 DocLoadFromFile([MarshalAs(UnmanagedType.LPWStr)] string strDocFileName);

        /* ===================================================================
         * Функция генерации нового уникального идентификатора контейнера.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocGenerateNewID", ExactSpelling = true)]
        private extern static System.IntPtr DLL_DocGenerateNewID(int iDocID);
        /// <summary>
        /// Assigns a fresh identifier to the document behind handle iDocID and returns its text.
        /// The integer handle is not affected.
        /// </summary>
        public static string DocGenerateNewID(int iDocID)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // Copy-then-free as in the other identifier wrappers; an empty string means no pointer
            // came back.
            ptrTemp = DLL_DocGenerateNewID(iDocID);
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            return strResult;
        }

        /* ===================================================================
         * Функция получения идентификатора контейнера.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocGetID", ExactSpelling = true)]
        private extern static System.IntPtr DLL_DocGetID(int iDocID);
        /// <summary>
        /// Reads the identifier text of the document behind the handle without changing it.
        /// </summary>
        public static string DocGetID(int iDocID)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // A zero pointer leaves the empty default, which is also what an empty identifier
            // would give.
            ptrTemp = DLL_DocGetID(iDocID);
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            return strResult;
        }

        /* ===================================================================
         * Функция записи контейнера в файл.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocSaveToFile", ExactSpelling = true)]
        public extern static bool DocSaveToFile(int iDocID, [MarshalAs(UnmanagedType.LPWStr)] string strDocFileName);

        /* ===================================================================
         * Функция извлечения контейнера из памяти.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocGetSavingData", ExactSpelling = true)]
        private extern static System.IntPtr DLL_DocGetSavingData(int iDocID);
        /// <summary>
        /// Returns the document container's saving data as a string, or an empty string when the
        /// native side returns no pointer.
        /// </summary>
        public static string DocGetSavingData(int iDocID)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // The assignment sits in parentheses so the comparison tests the returned pointer.
            if ((ptrTemp = DLL_DocGetSavingData(iDocID)) != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            return strResult;
        }

        /* ===================================================================
         * Функция установки главных данных из памяти.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocMainPropertiesSet", ExactSpelling = true)]
        public extern static bool DocMainPropertiesSet(int iDocID, [MarshalAs(UnmanagedType.LPWStr)] string strFormatData);

        /* ===================================================================
         * Функция получения главных данных контейнера.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocMainPropertiesGet", ExactSpelling = true)]
        private extern static bool DLL_DocMainPropertiesGet(int iDocPackID, ref System.IntPtr ptrType, ref System.IntPtr ptrSubType, ref Int32 iLibVersion, ref Int32 iFormatVersion, ref double dtDateOfCreation,
            ref System.IntPtr strFormatData, ref Int32 iStoreFormat);
        /// <summary>
        /// Reads the main properties of a document container. ptrTemp2 is type, ptrTemp3 subtype
        /// and ptrTemp1 the format data, which is not the order they are declared in. iStoreFormat
        /// and the version integers are written directly through the caller's references by the
        /// native side.
        /// </summary>
        public static bool DocMainPropertiesGet(int iDocID, ref string strType, ref string strSubType, ref Int32 iLibVersion, ref Int32 iFormatVersion, ref DateTime dtDateOfCreation, ref string strFormatData, ref Int32 iStoreFormat)
        {
            double dblTemp = 0;
            IntPtr ptrTemp1 = IntPtr.Zero, ptrTemp2 = IntPtr.Zero, ptrTemp3 = IntPtr.Zero;
            bool bResult = false;

            // The handle is passed into an import parameter named iDocPackID; only its position
            // matters for marshalling.
            if (bResult = DLL_DocMainPropertiesGet(iDocID, ref ptrTemp2, ref ptrTemp3, ref iLibVersion, ref iFormatVersion, ref dblTemp, ref ptrTemp1, ref iStoreFormat))
            {
                // The creation time is converted before the strings, so an ArgumentException from
                // an out-of-range double would leave all string fields unset.
                dtDateOfCreation = DateTime.FromOADate(dblTemp);

                // Format data is the first string processed, although it is the seventh native
                // argument.
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strFormatData = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strType = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }

                if (ptrTemp3 != IntPtr.Zero)
                {
                    strSubType = Marshal.PtrToStringAuto(ptrTemp3);
                    Marshal.FreeHGlobal(ptrTemp3);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция установки ЭП. 
         * 
         * Параметр iType используется в случае множественной подписи.
         * Если же используется простая подпись, то iType всегда равен DOC_SIGNMASK
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocSign", ExactSpelling = true)]
        public extern static int DocSign(int iDocID, int iType);

        /* ===================================================================
         * Функция удаления последней ЭП
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocSignDeleteLast", ExactSpelling = true)]
        public extern static bool DocSignDeleteLast(int iDocID);

        /* ===================================================================
         * Функция проверки ЭП.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocSignCheck", ExactSpelling = true)]
        public extern static bool DocSignCheck(int iDocID, int iSignIndex);

        /* ===================================================================
         * Функция получения ЭП контейнера.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocSignGet", ExactSpelling = true)]
        private extern static System.IntPtr DLL_DocSignGet(int iDocID, int iSignIndex, ref int iType);
        /// <summary>
        /// Returns the text of signature iSignIndex of the document and forwards iType by
        /// reference. The behaviour matches DocConvertSignGet and DocPackSignGet.
        /// </summary>
        public static string DocSignGet(int iDocID, int iSignIndex, ref int iType)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // The signature text block is released right after it is copied into strResult.
            ptrTemp = DLL_DocSignGet(iDocID, iSignIndex, ref iType);
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            return strResult;
        }

        /* ===================================================================
         * Функция получения информации о подписчике.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocSignGetInfo", ExactSpelling = true)]
        private extern static bool DLL_DocSignGetInfo(int iDocID, int iSignIndex, int iReadFrom, ref System.IntPtr ptrSurname, ref System.IntPtr ptrName, ref System.IntPtr ptrPatronymic, ref System.IntPtr ptrOrg, ref System.IntPtr ptrDepartment, ref System.IntPtr ptrPost);
        /// <summary>
        /// Fills the six signer fields of document signature iSignIndex, mapped in order from
        /// ptrTemp1 to ptrTemp6. Only non-zero pointers replace the caller's strings.
        /// </summary>
        public static bool DocSignGetInfo(int iDocID, int iSignIndex, int iReadFrom, ref string strSurname, ref string strName, ref string strPatronymic, ref string strOrg, ref string strDepartment, ref string strPost)
        {
            IntPtr ptrTemp1 = IntPtr.Zero, ptrTemp2 = IntPtr.Zero, ptrTemp3 = IntPtr.Zero, ptrTemp4 = IntPtr.Zero, ptrTemp5 = IntPtr.Zero, ptrTemp6 = IntPtr.Zero;
            bool bResult = false;

            // On false no block is read or freed, and every ref argument keeps the caller's value.
            if (bResult = DLL_DocSignGetInfo(iDocID, iSignIndex, iReadFrom, ref ptrTemp1, ref ptrTemp2, ref ptrTemp3, ref ptrTemp4, ref ptrTemp5, ref ptrTemp6))
            {
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strSurname = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strName = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }

                if (ptrTemp3 != IntPtr.Zero)
                {
                    strPatronymic = Marshal.PtrToStringAuto(ptrTemp3);
                    Marshal.FreeHGlobal(ptrTemp3);
                }

                if (ptrTemp4 != IntPtr.Zero)
                {
                    strOrg = Marshal.PtrToStringAuto(ptrTemp4);
                    Marshal.FreeHGlobal(ptrTemp4);
                }

                if (ptrTemp5 != IntPtr.Zero)
                {
                    strDepartment = Marshal.PtrToStringAuto(ptrTemp5);
                    Marshal.FreeHGlobal(ptrTemp5);
                }

                if (ptrTemp6 != IntPtr.Zero)
                {
                    strPost = Marshal.PtrToStringAuto(ptrTemp6);
                    Marshal.FreeHGlobal(ptrTemp6);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция получения информации о подписчике
         * 
         * Функция аналогична DLL_DocSignGetInfo, но дополнительно возвращает дату подписи.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocSignGetInfo2", ExactSpelling = true)]
        private extern static bool DLL_DocSignGetInfo2(int iDocID, int iSignIndex, int iReadFrom, ref System.IntPtr ptrSurname, ref System.IntPtr ptrName, ref System.IntPtr ptrPatronymic, ref System.IntPtr ptrOrg, ref System.IntPtr ptrDepartment, ref System.IntPtr ptrPost, ref double dblDateOfSign);
        /// <summary>
        /// Document version of the extended signer query: six text fields plus the signing time,
        /// converted from its OLE double only when the call succeeds.
        /// </summary>
        public static bool DocSignGetInfo2(int iDocID, int iSignIndex, int iReadFrom, ref string strSurname, ref string strName, ref string strPatronymic, ref string strOrg, ref string strDepartment, ref string strPost, ref DateTime dtDateOfSign)
        {
            IntPtr ptrTemp1 = IntPtr.Zero, ptrTemp2 = IntPtr.Zero, ptrTemp3 = IntPtr.Zero, ptrTemp4 = IntPtr.Zero, ptrTemp5 = IntPtr.Zero, ptrTemp6 = IntPtr.Zero;
            double dblTemp = 0;
            bool bResult = false;

            if (bResult = DLL_DocSignGetInfo2(iDocID, iSignIndex, iReadFrom, ref ptrTemp1, ref ptrTemp2, ref ptrTemp3, ref ptrTemp4, ref ptrTemp5, ref ptrTemp6, ref dblTemp))
            {
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strSurname = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strName = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }

                if (ptrTemp3 != IntPtr.Zero)
                {
                    strPatronymic = Marshal.PtrToStringAuto(ptrTemp3);
                    Marshal.FreeHGlobal(ptrTemp3);
                }

                if (ptrTemp4 != IntPtr.Zero)
                {
                    strOrg = Marshal.PtrToStringAuto(ptrTemp4);
                    Marshal.FreeHGlobal(ptrTemp4);
                }

                if (ptrTemp5 != IntPtr.Zero)
                {
                    strDepartment = Marshal.PtrToStringAuto(ptrTemp5);
                    Marshal.FreeHGlobal(ptrTemp5);
                }

                if (ptrTemp6 != IntPtr.Zero)
                {
                    strPost = Marshal.PtrToStringAuto(ptrTemp6);
                    Marshal.FreeHGlobal(ptrTemp6);
                }

                // A zero double becomes the OLE epoch. Callers that need "no date" must check for
                // that value themselves.
                dtDateOfSign = DateTime.FromOADate(dblTemp);
            }

            return bResult;
        }

        /* ===================================================================
         * Функция проверки ЭП контейнера.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocSignsCheck", ExactSpelling = true)]
        public extern static bool DocSignsCheck(int iDocID);

        /* ===================================================================
         * Функция получения количество ЭП в контейнере
         * 
         * При ошибке возвращается 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocSignsCount", ExactSpelling = true)]
        public extern static Int32 DocSignsCount(int iDocID);

        /* ===================================================================
         * Функция установки свойства контейнера.
         * 
         * Если пользователь хочет удалить свойство передайте в качестве его значения пустую строку
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPropertySet", ExactSpelling = true)]
        public extern static int DocPropertySet(int iDocID, int iPropertyIndex, string strPropertyName, string strPropertyValue);

        /* ===================================================================
         * Функция получения свойства контейнера
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPropertyGet", ExactSpelling = true)]
        private extern static bool DLL_DocPropertyGet(int iDocID, int iPropertyIndex, ref System.IntPtr pstrPropertyName, ref System.IntPtr pstrPropertyValue);
        /// <summary>
        /// Reads name and value of document property iPropertyIndex. Each output is copied and
        /// freed only when its pointer is non-zero.
        /// </summary>
        public static bool DocPropertyGet(int iDocID, int iPropertyIndex, ref string strPropertyName, ref string strPropertyValue)
        {
            IntPtr ptrTemp1 = IntPtr.Zero;
            IntPtr ptrTemp2 = IntPtr.Zero;
            bool bResult = false;

            // The native verdict goes into bResult before any memory handling, so the return
            // reflects the call alone.
            if (bResult = DLL_DocPropertyGet(iDocID, iPropertyIndex, ref ptrTemp1, ref ptrTemp2))
            {
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strPropertyName = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strPropertyValue = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция получения количества свойств контейнера
         * 
         * При ошибке возвращается 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocPropertiesCount", ExactSpelling = true)]
        public extern static Int32 DocPropertiesCount(int iDocID);

        /* ===================================================================
         * Функции для работы со свойствами основных данных.
         * Можно сказать, что основная информация для основных данных это их документы, но основных данных может и не быть, тогда 
         * свойства служат для выборки информации из базы данных, при этом первоначальная "нагрузка" легкая, т.к. многие данные читаются из БД 
         * по требованию.
         * ===================================================================  */

        /* ===================================================================
         * Функция задания свойства основных данных
         * 
         * Если пользователь хочет удалить свойство передайте в качестве его значения пустую строку
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocBodyPropertySet", ExactSpelling = true)]
        public extern static int DocBodyPropertySet(int iDocID, int iPropertyIndex, string strPropertyName, string strPropertyValue);

        /* ===================================================================
         * Функция получения свойства основных данных
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocBodyPropertyGet", ExactSpelling = true)]
        private extern static bool DLL_DocBodyPropertyGet(int iDocID, int iPropertyIndex, ref System.IntPtr pstrPropertyName, ref System.IntPtr pstrPropertyValue);
        /// <summary>
        /// Reads a body-data property of the document by index with the two-pointer pattern used
        /// throughout this class.
        /// </summary>
        public static bool DocBodyPropertyGet(int iDocID, int iPropertyIndex, ref string strPropertyName, ref string strPropertyValue)
        {
            IntPtr ptrTemp1 = IntPtr.Zero;
            IntPtr ptrTemp2 = IntPtr.Zero;
            bool bResult = false;

            // Both strings stay unchanged on false.
            if (bResult = DLL_DocBodyPropertyGet(iDocID, iPropertyIndex, ref ptrTemp1, ref ptrTemp2))
            {
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strPropertyName = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strPropertyValue = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция получения количества свойств основных данных
         * 
         * При ошибке возвращается 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocBodyPropertiesCount", ExactSpelling = true)]
        public extern static Int32 DocBodyPropertiesCount(int iDocID);

        /* ===================================================================
         * Функции для работы со свойствами групп ЭП
         * ===================================================================  */

        /* ===================================================================
         * Функция задания свойства группы ЭП
         * 
         * Если пользователь хочет удалить свойство передайте в качестве его значения пустую строку
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocSignsPropertySet", ExactSpelling = true)]
        public extern static int DocSignsPropertySet(int iDocID, int iPropertyIndex, string strPropertyName, string strPropertyValue);

        /* ===================================================================
         * Функция получения свойства группы ЭП
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocSignsPropertyGet", ExactSpelling = true)]
        private extern static bool DLL_DocSignsPropertyGet(int iDocID, int iPropertyIndex, ref System.IntPtr pstrPropertyName, ref System.IntPtr pstrPropertyValue);
        /// <summary>
        /// Reads one signature-group property of the document by index. Name and value come back as
        /// blocks this wrapper frees.
        /// </summary>
        public static bool DocSignsPropertyGet(int iDocID, int iPropertyIndex, ref string strPropertyName, ref string strPropertyValue)
        {
            IntPtr ptrTemp1 = IntPtr.Zero;
            IntPtr ptrTemp2 = IntPtr.Zero;
            bool bResult = false;

            // There is no signature index here because group properties belong to the document as
            // a whole.
            if (bResult = DLL_DocSignsPropertyGet(iDocID, iPropertyIndex, ref ptrTemp1, ref ptrTemp2))
            {
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strPropertyName = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strPropertyValue = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция получения количества свойств групп ЭП
         * 
         * При ошибке возвращается 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocSignsPropertiesCount", ExactSpelling = true)]
        public extern static Int32 DocSignsPropertiesCount(int iDocID);

        /* ===================================================================
         * Функции для работы со свойствами ЭП
         * ===================================================================  */

        /* ===================================================================
         * Функция задания свойства ЭП
         * 
         * Если пользователь хочет удалить свойство передайте в качестве его значения пустую строку
         * 
         * В случае ошибки возвращает 0, в случае успеха >0
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocSignPropertySet", ExactSpelling = true)]
        public extern static int DocSignPropertySet(int iDocID, int iSignIndex, int iPropertyIndex, string strPropertyName, string strPropertyValue);

        /* ===================================================================
         * Функция получения свойства ЭП
         * 
         * Если произошла ошибка (Return == false), то детальную информацию об ошибке можно использовать 
         * функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocSignPropertyGet", ExactSpelling = true)]
        private extern static bool DLL_DocSignPropertyGet(int iDocID, int iSignIndex, int iPropertyIndex, ref System.IntPtr pstrPropertyName, ref System.IntPtr pstrPropertyValue);
        /// <summary>
        /// Reads property iPropertyIndex of signature iSignIndex of the document and copies name
        /// and value into the caller's strings.
        /// </summary>
        public static bool DocSignPropertyGet(int iDocID, int iSignIndex, int iPropertyIndex, ref string strPropertyName, ref string strPropertyValue)
        {
            IntPtr ptrTemp1 = IntPtr.Zero;
            IntPtr ptrTemp2 = IntPtr.Zero;
            bool bResult = false;

            // Both indexes are forwarded unchanged. Their ranges come from DocSignsCount and
            // DocSignPropertiesCount.
            if (bResult = DLL_DocSignPropertyGet(iDocID, iSignIndex, iPropertyIndex, ref ptrTemp1, ref ptrTemp2))
            {
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strPropertyName = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strPropertyValue = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция получения количества свойств ЭП
         * 
         * При ошибке возвращается 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocSignPropertiesCount", ExactSpelling = true)]
        public extern static Int32 DocSignPropertiesCount(int iDocID, int iSignIndex);

        /* ===================================================================
         * Функция освобождения пакета данных. 
         * ID пакета переходит в состояние демонстрации, т.е. не определен для работы 
         * 
         * В случае ошибки возвращает false, в случае успеха true
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocFree", ExactSpelling = true)]
        public extern static bool DocFree(int iDocID);

        /* ===================================================================
         * Функция установки формата хранения основных данных при создании бинарного файла
         * 
         * Функция необходима, чтобы можно было создавать файлы с данными в разных форматах
         * 
         * Возможные форматы для DLL_DocDataSetFromMemory задаются константами
         * DOC_DATAFORMAT_PART и DOC_DATAFORMAT_ALL
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocDataSetStoreFormatForBinary", ExactSpelling = true)]
        public extern static bool DocDataSetStoreFormatForBinary(int iStoreFormat);

        /* ===================================================================
         * Функция добавления основных данных в контейнер конвертов (добавление из памяти - строковая)
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocDataSetFromMemoryS", ExactSpelling = true)]
        public extern static bool DocDataSetFromMemory(int iDocID, string strFormatData, string strDocData);

        /* ===================================================================
         * Функция добавления основных данных в контейнер конвертов (добавление из памяти - бинарное)
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocDataSetFromMemoryB", ExactSpelling = true)]
        private extern static bool DLL_DocDataSetFromMemoryB(int iDocID, string strFormatData, byte[] arrDocData, Int32 iDocDataLen);
        /// <summary>
        /// Stores binary body data into a document together with the strFormatData description. A
        /// null array is sent as a null pointer with length 0, so clearing or rejecting is left to
        /// the native side.
        /// </summary>
        public static bool DocDataSetFromMemoryB(int iDocID, string strFormatData, byte[] arrDocData)
        {
            // The null test keeps GetLength from throwing; a 4096-byte buffer sends 4096 as
            // iDocDataLen.
            if (arrDocData == null) return DLL_DocDataSetFromMemoryB(iDocID, strFormatData, null, 0);
            else return DLL_DocDataSetFromMemoryB(iDocID, strFormatData, arrDocData, arrDocData.GetLength(0));
        }

        /* ===================================================================
         * Функция добавления основных данных в контейнер конвертов (добавления из файла)
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocDataSetFromFile", ExactSpelling = true)]
        public extern static bool DocDataSetFromFile(int iDocID, string strFormatData, string strDocFileName);

        /* ===================================================================
         * Функция извлечения основных данных из пакета (извлечения в память - строковое)
         * 
         * Если нет данных, вернется пустая строка.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocDataExtractToMemoryS", ExactSpelling = true)]
        private extern static System.IntPtr DLL_DocDataExtractToMemory(int iDocID);
        /// <summary>
        /// Extracts the document's body data in string form through the entry point
        /// DLL_DocDataExtractToMemoryS. A zero pointer gives an empty string, so no data and
        /// failure look alike.
        /// </summary>
        public static string DocDataExtractToMemory(int iDocID)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // The text block is owned and freed here once it has been copied.
            ptrTemp = DLL_DocDataExtractToMemory(iDocID);
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            return strResult;
        }

        /* ===================================================================
         * Функция извлечения основных данных из пакета (извлечения в память - бинарное)
         * 
         * Если нет данных, вернется iDocDataLen = 0.
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocDataExtractToMemoryB", ExactSpelling = true)]
        private extern static System.IntPtr DLL_DocDataExtractToMemoryB(int iDocID, ref Int32 iDocDataLen);
        /// <summary>
        /// Extracts the document's body data as bytes. The native side returns a pointer and writes
        /// the byte count into iDataLen. The result is null when no pointer comes back or the count
        /// is 0 or negative, so callers must handle null, not just an empty array.
        /// </summary>
        public static byte[] DocDataExtractToMemoryB(int iDocID)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            // Starts at zero, so if the native side never writes the length, the copy below is
            // skipped.
            Int32 iDataLen = 0;
            // null is the result unless a positive length and a pointer both arrive.
            byte[] arrResult = null;

            // The assignment and the zero test share one expression; a non-zero block is always
            // freed below, whatever the length.
            if ((ptrTemp = DLL_DocDataExtractToMemoryB(iDocID, ref iDataLen)) != IntPtr.Zero)
            {
                // A non-positive length skips allocation. Bytes are read only when there is
                // something to copy.
                if (iDataLen > 0)
                {
                    arrResult = new byte[iDataLen];
                    // Reads one byte at a time at offsets 0 to iDataLen minus 1, so a length of 3
                    // reads offsets 0, 1 and 2.
                    for (int i = 0; i < iDataLen; i++)
                        arrResult[i] = Marshal.ReadByte(ptrTemp, i);
                }

                // Freed after the loop, even when iDataLen was 0, so the native block never
                // outlives the call.
                Marshal.FreeHGlobal(ptrTemp);
            }

            // The managed array is independent of native memory and safe to keep after this method
            // returns.
            return arrResult;
        }

        /* ===================================================================
         * Функция извлечения основных данных из пакета (извлечения в файл)
         * 
         * В случае ошибки возвращает false, в случае успеха true
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocDataExtractToFile", ExactSpelling = true)]
        public extern static bool DocDataExtractToFile(int iDocID, string strDocFileName);

        /* ===================================================================
         * Функция удаления основных данных
         * 
         * В случае ошибки возвращает false, в случае успеха true
         * 
         * Если произошла ошибка, то детальную информацию об ошибке можно использовать функцией DLL_DocGetLastError()
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_DocDataDelete", ExactSpelling = true)]
        public extern static bool DocDataDelete(int iDocID);

        /* ===================================================================
         * Функции для работы с таблицей устройств (адресатов)
         * ===================================================================  */

        /* ===================================================================
         * Функция создания таблицы устройств (адресатов)
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_AddresseesEditCreate", ExactSpelling = true)]
        public extern static bool AddresseesEditCreate(string strID, string strName, string strType, string strSubType, string strParams, string strSendParams, string strSendFlags, string strRecieveParams, string strRecieveFlags);

        /* ===================================================================
         * Функция открытия таблицы устройств (адресатов) файла
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_AddresseesEditOpenFromFile", ExactSpelling = true)]
        public extern static bool AddresseesEditOpenFromFile(string strAddresseesFileName);

        /* ===================================================================
         * Функция открытия таблицы устройств (адресатов) из памяти
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_AddresseesEditOpenFromMemory", ExactSpelling = true)]
        public extern static bool AddresseesEditOpenFromMemory(string strAddresseesData);

        /* ===================================================================
         * Функция записи таблицы устройств (адресатов) в файл
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_AddresseesEditSaveToFile", ExactSpelling = true)]
        public extern static bool AddresseesEditSaveToFile(string strAddresseesFileName);

        /* ===================================================================
         * Функция извлечения таблицы устройств (адресатов) в память
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_AddresseesEditGetSavingData", ExactSpelling = true)]
        private extern static System.IntPtr DLL_AddresseesEditGetSavingData();
        /// <summary>
        /// Returns the currently opened addressee table as a string, copied from a native block
        /// that is then freed. An empty string means no pointer came back.
        /// </summary>
        public static string AddresseesEditGetSavingData()
        {
            IntPtr ptrTemp = IntPtr.Zero;
            string strResult = "";

            // The table must have been created or opened through one of the AddresseesEdit calls;
            // this wrapper passes no handle.
            ptrTemp = DLL_AddresseesEditGetSavingData();
            if (ptrTemp != IntPtr.Zero)
            {
                strResult = Marshal.PtrToStringAuto(ptrTemp);
                Marshal.FreeHGlobal(ptrTemp);
            }

            return strResult;
        }

        /* ===================================================================
         * Функция задания главных установок таблицы устройств (адресатов)
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_AddresseesEditPropertiesSet", ExactSpelling = true)]
        public extern static bool AddresseesEditPropertiesSet(string strID, string strName, string strType, string strSubType, string strParams, string strSendParams, string strSendFlags, string strRecieveParams, string strRecieveFlags);

        /* ===================================================================
         * Функция получения главных установок таблицы устройств (адресатов)
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_AddresseesEditPropertiesGet", ExactSpelling = true)]
        private extern static bool DLL_AddresseesEditPropertiesGet(ref System.IntPtr pstrID, ref System.IntPtr pstrName, ref System.IntPtr pstrType, ref System.IntPtr pstrSubType, ref Int32 iLibraryVersion, ref Int32 iFormatVersion,
            ref System.IntPtr pstrParams, ref System.IntPtr pstrSendParams, ref System.IntPtr pstrSendFlags, ref System.IntPtr pstrRecieveParams, ref System.IntPtr pstrRecieveFlags, ref double dtCreation);
        /// <summary>
        /// Reads the main settings of the addressee table: nine strings and two integers in one
        /// call, plus the creation time. ptrTemp1 to ptrTemp9 map in order to ID, name, type,
        /// subtype, params, send params, send flags, receive params and receive flags. Each string
        /// is replaced only when its pointer is non-zero.
        /// </summary>
        public static bool AddresseesEditPropertiesGet(ref string strID, ref string strName, ref string strType, ref string strSubType, ref Int32 iLibraryVersion, ref Int32 iFormatVersion, ref string strParams, ref string strSendParams, ref string strSendFlags, ref string strRecieveParams, ref string strRecieveFlags, ref DateTime dtDateOfCreation)
        {
            // All nine pointers start at zero, so fields the native side leaves alone are neither
            // read nor freed.
            IntPtr ptrTemp1 = IntPtr.Zero, ptrTemp2 = IntPtr.Zero, ptrTemp3 = IntPtr.Zero, ptrTemp4 = IntPtr.Zero, ptrTemp5 = IntPtr.Zero, ptrTemp6 = IntPtr.Zero, ptrTemp7 = IntPtr.Zero, ptrTemp8 = IntPtr.Zero, ptrTemp9 = IntPtr.Zero;
            double dblTemp = 0;
            bool bResult = false;

            // The two version integers go through the caller's references; the native side writes
            // them directly, so they may change even on failure.
            if (bResult = DLL_AddresseesEditPropertiesGet(ref ptrTemp1, ref ptrTemp2, ref ptrTemp3, ref ptrTemp4, ref iLibraryVersion, ref iFormatVersion, ref ptrTemp5, ref ptrTemp6, ref ptrTemp7, ref ptrTemp8, ref ptrTemp9, ref dblTemp))
            {
                // The creation time is converted before the strings; an out-of-range double would
                // throw before any string is copied or freed.
                dtDateOfCreation = DateTime.FromOADate(dblTemp);

                if (ptrTemp1 != IntPtr.Zero)
                {
                    strID = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strName = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }

                if (ptrTemp3 != IntPtr.Zero)
                {
                    strType = Marshal.PtrToStringAuto(ptrTemp3);
                    Marshal.FreeHGlobal(ptrTemp3);
                }

                if (ptrTemp4 != IntPtr.Zero)
                {
                    strSubType = Marshal.PtrToStringAuto(ptrTemp4);
                    Marshal.FreeHGlobal(ptrTemp4);
                }

                if (ptrTemp5 != IntPtr.Zero)
                {
                    strParams = Marshal.PtrToStringAuto(ptrTemp5);
                    Marshal.FreeHGlobal(ptrTemp5);
                }

                if (ptrTemp6 != IntPtr.Zero)
                {
                    strSendParams = Marshal.PtrToStringAuto(ptrTemp6);
                    Marshal.FreeHGlobal(ptrTemp6);
                }

                if (ptrTemp7 != IntPtr.Zero)
                {
                    strSendFlags = Marshal.PtrToStringAuto(ptrTemp7);
                    Marshal.FreeHGlobal(ptrTemp7);
                }

                if (ptrTemp8 != IntPtr.Zero)
                {
                    strRecieveParams = Marshal.PtrToStringAuto(ptrTemp8);
                    Marshal.FreeHGlobal(ptrTemp8);
                }

                if (ptrTemp9 != IntPtr.Zero)
                {
                    strRecieveFlags = Marshal.PtrToStringAuto(ptrTemp9);
                    Marshal.FreeHGlobal(ptrTemp9);
                }
            }

            // false leaves every string and the date as the caller passed them.
            return bResult;
        }

        /* ===================================================================
         * Функция получения индекса адресата в таблице, используя различные параметры
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_AddresseesEditAddresseeGetIndex", ExactSpelling = true)]
        public extern static int AddresseesEditAddresseeGetIndex(int iStartSearchIndex, string strID, string strID2, string strCode);

        /* ===================================================================
         * Функция добавления или редактирования адреса абонента
         * 
         * Если iAddresseeIndex = -1, значит указанный адресат добавляется в таблицу в конец
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_AddresseesEditAddresseeSet", ExactSpelling = true)]
        public extern static int AddresseesEditAddresseeSet(int iAddresseeIndex, string strID, string strID2, string strCode, string strSynonym, string strName, string strType, string strSubType, string strParams, string strSendParams, string strSendFlags, string strRecieveParams, string strRecieveFlags);

        /* ===================================================================
         * Функция получения информации об адресате таблицы устройств (адресатов)
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_AddresseesEditAddresseeGet", ExactSpelling = true)]
        private extern static bool DLL_AddresseesEditAddresseeGet(int iAddresseeIndex, ref System.IntPtr pstrID, ref System.IntPtr pstrID2, ref System.IntPtr pstrCode,
            ref System.IntPtr pstrSynonym, ref System.IntPtr pstrName, ref System.IntPtr pstrType, ref System.IntPtr pstrSubType, ref System.IntPtr pstrParams, ref System.IntPtr pstrSendParams, ref System.IntPtr pstrSendFlags,
            ref System.IntPtr pstrRecieveParams, ref System.IntPtr pstrRecieveFlags, ref double dtCreation);
        /// <summary>
        /// Reads one addressee at iAddresseeIndex: twelve strings plus the creation time. ptrTemp1
        /// to ptrTemp12 map in order to ID, ID2, code, synonym, name, type, subtype, params, send
        /// params, send flags, receive params and receive flags. The index range comes from
        /// AddresseesEditAddresseesCount.
        /// </summary>
        public static bool AddresseesEditAddresseeGet(int iAddresseeIndex, ref string strID, ref string strID2, ref string strCode, ref string strSynonym, ref string strName, ref string strType, ref string strSubType, ref string strParams, ref string strSendParams, ref string strSendFlags, ref string strRecieveParams, ref string strRecieveFlags, ref DateTime dtDateOfCreation)
        {
            // Twelve pointers, each owned by this method once filled. Each is freed at most once,
            // inside its own block.
            IntPtr ptrTemp1 = IntPtr.Zero, ptrTemp2 = IntPtr.Zero, ptrTemp3 = IntPtr.Zero, ptrTemp4 = IntPtr.Zero, ptrTemp5 = IntPtr.Zero, ptrTemp6 = IntPtr.Zero, ptrTemp7 = IntPtr.Zero, ptrTemp8 = IntPtr.Zero, ptrTemp9 = IntPtr.Zero, ptrTemp10 = IntPtr.Zero, ptrTemp11 = IntPtr.Zero, ptrTemp12 = IntPtr.Zero;
            double dblTemp = 0;
            bool bResult = false;

            // Argument order must match the import exactly; swapping two refs would put, for
            // example, the code into the synonym field without any error.
            if (bResult = DLL_AddresseesEditAddresseeGet(iAddresseeIndex, ref ptrTemp1, ref ptrTemp2, ref ptrTemp3, ref ptrTemp4, ref ptrTemp5, ref ptrTemp6, ref ptrTemp7, ref ptrTemp8, ref ptrTemp9, ref ptrTemp10, ref ptrTemp11, ref ptrTemp12, ref dblTemp))
            {
                // The date is converted first, so an ArgumentException here would skip all twelve
                // string blocks.
                dtDateOfCreation = DateTime.FromOADate(dblTemp);

                if (ptrTemp1 != IntPtr.Zero)
                {
                    strID = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strID2 = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }

                if (ptrTemp3 != IntPtr.Zero)
                {
                    strCode = Marshal.PtrToStringAuto(ptrTemp3);
                    Marshal.FreeHGlobal(ptrTemp3);
                }

                if (ptrTemp4 != IntPtr.Zero)
                {
                    strSynonym = Marshal.PtrToStringAuto(ptrTemp4);
                    Marshal.FreeHGlobal(ptrTemp4);
                }

                if (ptrTemp5 != IntPtr.Zero)
                {
                    strName = Marshal.PtrToStringAuto(ptrTemp5);
                    Marshal.FreeHGlobal(ptrTemp5);
                }

                if (ptrTemp6 != IntPtr.Zero)
                {
                    strType = Marshal.PtrToStringAuto(ptrTemp6);
                    Marshal.FreeHGlobal(ptrTemp6);
                }

                if (ptrTemp7 != IntPtr.Zero)
                {
                    strSubType = Marshal.PtrToStringAuto(ptrTemp7);
                    Marshal.FreeHGlobal(ptrTemp7);
                }

                if (ptrTemp8 != IntPtr.Zero)
                {
                    strParams = Marshal.PtrToStringAuto(ptrTemp8);
                    Marshal.FreeHGlobal(ptrTemp8);
                }

                if (ptrTemp9 != IntPtr.Zero)
                {
                    strSendParams = Marshal.PtrToStringAuto(ptrTemp9);
                    Marshal.FreeHGlobal(ptrTemp9);
                }

                if (ptrTemp10 != IntPtr.Zero)
                {
                    strSendFlags = Marshal.PtrToStringAuto(ptrTemp10);
                    Marshal.FreeHGlobal(ptrTemp10);
                }

                if (ptrTemp11 != IntPtr.Zero)
                {
                    strRecieveParams = Marshal.PtrToStringAuto(ptrTemp11);
                    Marshal.FreeHGlobal(ptrTemp11);
                }

                if (ptrTemp12 != IntPtr.Zero)
                {
                    strRecieveFlags = Marshal.PtrToStringAuto(ptrTemp12);
                    Marshal.FreeHGlobal(ptrTemp12);
                }
            }

            // As with the other getters, unreturned fields keep the caller's values, so clear them
            // when reading several addressees into the same variables.
            return bResult;
        }

        /* ===================================================================
         * Функция удаления адресата из таблицы устройств (адресатов)
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_AddresseesEditAddresseeDelete", ExactSpelling = true)]
        private extern static bool AddresseesEditAddresseeDelete(int iAddresseeIndex);

        /* ===================================================================
         * Функция получения количества адресатов
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_AddresseesEditAddresseesCount", ExactSpelling = true)]
        public extern static int AddresseesEditAddresseesCount();

        /* ===================================================================
         * Функция освобождения памяти, занимаемой таблицей устройств (адресатов)
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_AddresseesEditFree", ExactSpelling = true)]
        public extern static bool AddresseesEditFree();

        /* ===================================================================
         * Функции для работы с файлами и локальным хранилищем
         * ===================================================================  */

        /* ===================================================================
         * Функция отправки файла
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_FileSend", ExactSpelling = true)]
        public extern static bool FileSend(string strAddresseeID, string strFileName, string strParams);

        /* ===================================================================
         * Функция записи файла в локальное хранилище
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_FileStorageItemPut", ExactSpelling = true)]
        public extern static Int32 FileStorageItemPut(ref Guid guidKey, ref Guid guidType, string strInfo, string strFileName, string strParams);

        /* ===================================================================
         * Функция получения файла из локального хранилища
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_FileStorageItemGet", ExactSpelling = true)]
        public extern static bool FileStorageItemGet(ref Guid guidKey, string strFileName, string strParams);

        /* ===================================================================
         * Функция удаления файла из локального хранилища
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_FileStorageItemDelete", ExactSpelling = true)]
        public extern static bool FileStorageItemDelete(ref Guid guidKey, string strParams);

        /* ===================================================================
         * Функция получения количества элементов
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_FileStorageItemsCount", ExactSpelling = true)]
        public extern static Int32 FileStorageItemsCount(string strParams);

        /* ===================================================================
         * Функция получения информации об элементах хранилища (с заданными параметрами).
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_FileStorageItemsInfo", ExactSpelling = true)]
        private extern static Int32 DLL_FileStorageItemsInfo(string strParams, ref IntPtr ptrArrIDs, ref IntPtr ptrArrKeys, ref IntPtr ptrArrKeyPrevs, ref IntPtr ptrArrTypes, ref IntPtr ptrArrInfos, ref IntPtr ptrArrDataLensInBytes, ref IntPtr ptrArrDatesCreate, ref IntPtr ptrArrDatesDelete);
        /// <summary>
        /// Lists storage items that match strParams as parallel managed arrays, one element per
        /// item. The native side returns the count and eight pointers to packed arrays: 4-byte IDs,
        /// three 16-byte GUID arrays, an array of string pointers, 4-byte lengths and two arrays of
        /// OLE doubles. Every out array is reset to null first, so a result of 0 or less leaves all
        /// of them null.
        /// </summary>
        public static Int32 FileStorageItemsInfo(string strParams,
            ref Int32[] arrIDs, ref Guid[] arrKeys, ref Guid[] arrKeyPrevs, ref Guid[] arrTypes, ref string[] arrInfos,
            ref Int32[] arrDataLensInBytes, ref DateTime[] arrDatesCreate, ref DateTime[] arrDatesDelete)
        {
            // The initial -3 never reaches the caller, because the native count always replaces it
            // before the return.
            Int32 iResult = -3;
            IntPtr ptrTemp1 = IntPtr.Zero, ptrTemp2 = IntPtr.Zero, ptrTemp3 = IntPtr.Zero, ptrTemp4 = IntPtr.Zero, ptrTemp5 = IntPtr.Zero, ptrTemp6 = IntPtr.Zero, ptrTemp7 = IntPtr.Zero, ptrTemp8 = IntPtr.Zero, ptrTemp = IntPtr.Zero;
            double[] dblArrDates = null;
            byte[] arrTemp = null;


            // Resetting first guarantees that a failed or empty query never leaves arrays from an
            // earlier call in the caller's hands.
            arrIDs = null;
            arrKeys = null;
            arrKeyPrevs = null;
            arrTypes = null;
            arrInfos = null;
            arrDataLensInBytes = null;
            arrDatesCreate = null;
            arrDatesDelete = null;

            // Only a positive count leads to reading and freeing. With 0 or a negative value, the
            // native pointers are not touched by this wrapper.
            if ((iResult = DLL_FileStorageItemsInfo(strParams, ref ptrTemp1, ref ptrTemp2, ref ptrTemp3, ref ptrTemp4, ref ptrTemp5, ref ptrTemp6, ref ptrTemp7, ref ptrTemp8)) > 0)
            {

                // All eight arrays get the same length, so index i refers to the same item in each
                // of them.
                arrIDs = new Int32[iResult];
                arrKeys = new Guid[iResult];
                arrKeyPrevs = new Guid[iResult];
                arrTypes = new Guid[iResult];
                arrInfos = new string[iResult];
                arrDataLensInBytes = new Int32[iResult];
                arrDatesCreate = new DateTime[iResult];
                arrDatesDelete = new DateTime[iResult];

                // One pass per item reads ID, the three GUIDs, the info text and the data length
                // at that item's offset.
                for (int i = 0; i < iResult; i++)
                {
                    // SizeOf on an Int32 element is 4, so item 3 is read at byte offset 12.
                    arrIDs[i] = Marshal.ReadInt32(ptrTemp1, i * Marshal.SizeOf(arrIDs[i]));

                    // A 16-byte buffer, the size of a Guid. It is reused for all three GUIDs
                    // because each Guid is built as a value from the bytes.
                    arrTemp = new byte[Marshal.SizeOf(arrKeys[i])];
                    // The address is computed in 64-bit arithmetic. Item 2 of the key array starts
                    // 32 bytes after ptrTemp2.
                    ptrTemp = new IntPtr(ptrTemp2.ToInt64() + i * Marshal.SizeOf(arrKeys[i]));
                    Marshal.Copy(ptrTemp, arrTemp, 0, Marshal.SizeOf(arrKeys[i]));
                    arrKeys[i] = new Guid(arrTemp);

                    // The previous-key and type arrays use the same 16-byte stride as the key
                    // array, since all three hold Guid values.
                    ptrTemp = new IntPtr(ptrTemp3.ToInt64() + i * Marshal.SizeOf(arrKeys[i]));
                    Marshal.Copy(ptrTemp, arrTemp, 0, Marshal.SizeOf(arrKeyPrevs[i]));
                    arrKeyPrevs[i] = new Guid(arrTemp);

                    ptrTemp = new IntPtr(ptrTemp4.ToInt64() + i * Marshal.SizeOf(arrKeys[i]));
                    Marshal.Copy(ptrTemp, arrTemp, 0, Marshal.SizeOf(arrTypes[i]));
                    arrTypes[i] = new Guid(arrTemp);

                    // The info array holds one pointer per item, so the stride is IntPtr.Size: 8
                    // bytes on a 64-bit process, 4 on a 32-bit one.
                    ptrTemp = Marshal.ReadIntPtr(ptrTemp5, i * IntPtr.Size);
                    if (ptrTemp != IntPtr.Zero)
                    {
                        arrInfos[i] = Marshal.PtrToStringAuto(ptrTemp);
                        Marshal.FreeHGlobal(ptrTemp);
                    }

                    // Lengths are read with a fixed 4-byte stride, matching an array of 32-bit
                    // integers.
                    arrDataLensInBytes[i] = Marshal.ReadInt32(ptrTemp6, i * 4);
                }

                // One double buffer serves both date arrays; it is filled twice in turn.
                dblArrDates = new double[iResult];
                // Copies iResult doubles, 8 bytes each, so three items read 24 bytes from
                // ptrTemp7.
                Marshal.Copy(ptrTemp7, dblArrDates, 0, iResult);
                for (int i = 0; i < iResult; i++)
                    arrDatesCreate[i] = DateTime.FromOADate(dblArrDates[i]);

                // The second copy overwrites the creation values, which are already converted,
                // with the deletion times.
                Marshal.Copy(ptrTemp8, dblArrDates, 0, iResult);
                for (int i = 0; i < iResult; i++)
                    arrDatesDelete[i] = DateTime.FromOADate(dblArrDates[i]);

                // The eight array blocks are released only after every element has been copied,
                // and the per-item info strings were freed inside the loop. FreeHGlobal on a zero
                // pointer does nothing.
                Marshal.FreeHGlobal(ptrTemp1);
                Marshal.FreeHGlobal(ptrTemp2);
                Marshal.FreeHGlobal(ptrTemp3);
                Marshal.FreeHGlobal(ptrTemp4);
                Marshal.FreeHGlobal(ptrTemp5);
                Marshal.FreeHGlobal(ptrTemp6);
                Marshal.FreeHGlobal(ptrTemp7);
                Marshal.FreeHGlobal(ptrTemp8);
            }

            // The caller gets the item count. A positive value equals the length of every out
            // array.
            return iResult;
        }

        /* ===================================================================
         * Функция получения информации об одном элементе хранилища
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_FileStorageItemInfo", ExactSpelling = true)]
        private extern static bool DLL_FileStorageItemInfo(Int32 iIndex, string strParams, ref Int32 iID, ref Guid guidKey, ref Guid guidKeyPrev, ref Guid guidType, ref IntPtr ptrInfo, ref Int32 iDataLenInBytes, ref double dblCreate, ref double dblDelete);
        /// <summary>
        /// Reads one storage item, selected by iIndex and strParams. strInfo is both input and
        /// output: a non-empty value is copied to an unmanaged block and passed in, and the native
        /// side may replace the pointer. The dates are converted from OLE doubles on success, while
        /// the IDs and GUIDs are written directly through the caller's references.
        /// </summary>
        public static bool FileStorageItemInfo(Int32 iIndex, string strParams,
            ref Int32 iID, ref Guid guidKey, ref Guid guidKeyPrev, ref Guid guidType, ref string strInfo, ref Int32 iDataLenInBytes,
            ref DateTime dtCreate, ref DateTime dtDelete)
        {
            // ptrTemp1 is handed to the native side and may be replaced; ptrTemp2 keeps the
            // address this method allocated, so it can still be freed.
            IntPtr ptrTemp1 = IntPtr.Zero, ptrTemp2 = IntPtr.Zero;
            double dblTemp1 = 0, dblTemp2 = 0;
            bool bResult = false;

            // Both pointers start out as the same block. A null or empty strInfo sends a zero
            // pointer.
            if (!string.IsNullOrEmpty(strInfo))
                ptrTemp2 = ptrTemp1 = Marshal.StringToHGlobalAuto(strInfo);

            // After this call ptrTemp1 is either the original block, a new block from the native
            // side, or zero.
            if (bResult = DLL_FileStorageItemInfo(iIndex, strParams, ref iID, ref guidKey, ref guidKeyPrev, ref guidType, ref ptrTemp1, ref iDataLenInBytes, ref dblTemp1, ref dblTemp2))
            {
                // Whatever ptrTemp1 now holds is copied and freed. If it is still the original
                // block, that block is freed here, and the check below skips it.
                if (ptrTemp1 != IntPtr.Zero)
                {
                    strInfo = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                // Both dates come from OLE doubles; a 0 becomes the OLE epoch rather than
                // DateTime.MinValue.
                dtCreate = DateTime.FromOADate(dblTemp1);
                dtDelete = DateTime.FromOADate(dblTemp2);
            }

            // Frees the original block only if it was not already released. On success with the
            // pointer unchanged, ptrTemp2 equals ptrTemp1 and is skipped. On failure, or when the
            // native side replaced the pointer, the original is freed here.
            if (ptrTemp2 != IntPtr.Zero && (ptrTemp2 != ptrTemp1 || !bResult))
                Marshal.FreeHGlobal(ptrTemp2);

            // On false strInfo keeps the caller's text and the dates are unchanged.
            return bResult;
        }

        /* ===================================================================
         * Функция проверки блокировки объекта в хранилище
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_FileStorageItemIsLocked", ExactSpelling = true)]
        private extern static bool DLL_FileStorageItemIsLocked(Int32 iID, ref Guid pGuidKey, ref double dtLockInterval, ref IntPtr ptrInfo);
        /// <summary>
        /// Asks whether the storage object is locked. On success it returns the lock interval,
        /// converted from an OLE double, and optional info text. pGuidKey goes by reference to the
        /// native side, which may update it.
        /// </summary>
        public static bool FileStorageItemIsLocked(Int32 iID, ref Guid pGuidKey, ref DateTime dtLockInterval, ref string strInfo)
        {
            bool bResult = false;
            double dblLockInterval = 0;
            IntPtr ptrTemp = IntPtr.Zero;

            // The double and the info pointer are filled only by the native call. Nothing is
            // converted or freed unless it reports true.
            if (bResult = DLL_FileStorageItemIsLocked(iID, ref pGuidKey, ref dblLockInterval, ref ptrTemp))
            {
                // The interval is stored as a DateTime made from an OLE double; a value of .5
                // means twelve hours past the OLE epoch.
                dtLockInterval = DateTime.FromOADate(dblLockInterval);

                // The info text is optional. A zero pointer leaves strInfo as the caller passed
                // it, even when the call succeeds.
                if (ptrTemp != IntPtr.Zero)
                {
                    strInfo = Marshal.PtrToStringAuto(ptrTemp);
                    Marshal.FreeHGlobal(ptrTemp);
                }
            }

            return bResult;
        }

        /* ===================================================================
         * Функция блокировки объекта в хранилище
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_FileStorageItemLock", ExactSpelling = true)]
        private extern static bool DLL_FileStorageItemLock(Int32 iID, ref Guid pGuidKey, ref Guid pGuidLockKey, double dtLockInterval, [MarshalAs(UnmanagedType.LPWStr)] string strInfo);
        /// <summary>
        /// Locks a storage object for the given interval. The DateTime is converted with ToOADate
        /// to the double the import expects, and the other arguments go through unchanged.
        /// </summary>
        public static bool FileStorageItemLock(Int32 iID, ref Guid pGuidKey, ref Guid pGuidLockKey, DateTime dtLockInterval, string strInfo)
        {
            // A default DateTime converts to 0.0, so an unset interval reaches the native side as
            // zero.
            return DLL_FileStorageItemLock(iID, ref pGuidKey, ref pGuidLockKey, dtLockInterval.ToOADate(), strInfo);
        }

        /* ===================================================================
         * Функция разблокировки объекта в хранилище
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_FileStorageItemUnLock", ExactSpelling = true)]
        public extern static bool FileStorageItemUnLock(Int32 iID, ref Guid pGuidKey, ref Guid pGuidLockKey);

        /* ===================================================================
         * Функции для работы с системой сообщений
         * ===================================================================  */

        /* ===================================================================
         * Функция отправки сообщений.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_MessagesItemSend", ExactSpelling = true)]
        private extern static Int64 DLL_MessagesItemSend(string strUser, [MarshalAs(UnmanagedType.LPWStr)] string strTo, ref Guid guidType, string strSubject, string strTextBody, byte[] arrData, Int32 iDataLen, string[] arrFileNames, Int32 iFileNamesCount, Int32 iLevel, string strParams);
        /// <summary>
        /// Sends a message with optional binary data and attached file names. Null arrays become a
        /// count of 0, and the arrays themselves go to the native side as they are. The return is
        /// the native 64-bit result; the -1 default is always replaced by it.
        /// </summary>
        public static Int64 MessagesItemSend(string strUser, string strTo, ref Guid guidType, string strSubject, string strTextBody, byte[] arrData, string[] arrFileNames, Int32 iLevel, string strParams)
        {
            // This value is overwritten by the native call before it is returned.
            Int64 iResult = -1;
            Int32 iDataLen = 0, iFileNamesCount = 0;

            // A null data array keeps iDataLen at 0, so the native side gets a null pointer with
            // zero length.
            if (arrData != null) iDataLen = arrData.GetLength(0);
            // Three file names give iFileNamesCount 3. The string array is marshalled as an array
            // of wide-character pointers for the call.
            if (arrFileNames != null) iFileNamesCount = arrFileNames.GetLength(0);
            // strTo has an explicit LPWStr attribute and the other strings use the Unicode
            // default, so all reach native code as UTF-16.
            iResult = DLL_MessagesItemSend(strUser, strTo, ref guidType, strSubject, strTextBody, arrData, iDataLen, arrFileNames, iFileNamesCount, iLevel, strParams);

            return iResult;
        }

        /* ===================================================================
         * Функция получения сообщения.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_MessagesItemGet", ExactSpelling = true)]
        private extern static Int64 DLL_MessagesItemGet(ref Int64 iID, ref System.IntPtr ptrFrom, ref System.IntPtr ptrTo, ref Guid guidType, ref System.IntPtr ptrSubject, ref System.IntPtr ptrTextBody, ref double dtCreate,
            ref System.IntPtr ptrData, ref Int32 iDataLen, ref System.IntPtr ptrArrFileNames, ref Int32 iFileNamesCount, string strOutputDir, ref Int32 iLevel, ref Int32 iStatus, ref double dtStatus, string strParams);
        /// <summary>
        /// Fetches one message. The native side writes the ID, type GUID, level and status directly
        /// through the references, and returns sender, recipient, subject, body, data and file
        /// names through pointers. A result greater than 0 means a message was delivered; only then
        /// are strings, dates, data and names copied and their blocks freed.
        /// </summary>
        public static Int64 MessagesItemGet(ref Int64 iID, ref string strFrom, ref string strTo, ref Guid guidType, ref string strSubject, ref string strTextBody, ref DateTime dtCreate, ref byte[] arrData, ref string[] arrFileNames, string strOutputDir, ref Int32 iLevel, ref Int32 iStatus, ref DateTime dtStatus, string strParams)
        {
            // The -1 default is always replaced by the native result.
            Int64 iResult = -1;
            // Names do not follow field order: ptrTemp7 holds the data buffer, ptrTemp5 the array
            // of file-name pointers, and ptrTemp6 each single name in turn.
            IntPtr ptrTemp1 = IntPtr.Zero, ptrTemp2 = IntPtr.Zero, ptrTemp3 = IntPtr.Zero, ptrTemp4 = IntPtr.Zero, ptrTemp5 = IntPtr.Zero, ptrTemp6 = IntPtr.Zero, ptrTemp7 = IntPtr.Zero;
            double dblTemp1 = 0, dblTemp2 = 0;
            Int32 iDataLen = 0, iFilesCnt = 0;


            // strOutputDir and strParams go in as plain strings. Everything the native side fills
            // comes back through the references listed here.
            if ((iResult = DLL_MessagesItemGet(ref iID, ref ptrTemp1, ref ptrTemp2, ref guidType, ref ptrTemp3, ref ptrTemp4, ref dblTemp1, ref ptrTemp7, ref iDataLen, ref ptrTemp5, ref iFilesCnt, strOutputDir, ref iLevel, ref iStatus, ref dblTemp2, strParams)) > 0)
            {

                // Both times are converted only on a positive result. Otherwise the caller's
                // DateTime values stay as they were.
                dtCreate = DateTime.FromOADate(dblTemp1);
                dtStatus = DateTime.FromOADate(dblTemp2);

                if (ptrTemp1 != IntPtr.Zero)
                {
                    strFrom = Marshal.PtrToStringAuto(ptrTemp1);
                    Marshal.FreeHGlobal(ptrTemp1);
                }

                if (ptrTemp2 != IntPtr.Zero)
                {
                    strTo = Marshal.PtrToStringAuto(ptrTemp2);
                    Marshal.FreeHGlobal(ptrTemp2);
                }

                if (ptrTemp3 != IntPtr.Zero)
                {
                    strSubject = Marshal.PtrToStringAuto(ptrTemp3);
                    Marshal.FreeHGlobal(ptrTemp3);
                }

                if (ptrTemp4 != IntPtr.Zero)
                {
                    strTextBody = Marshal.PtrToStringAuto(ptrTemp4);
                    Marshal.FreeHGlobal(ptrTemp4);
                }

                // The data block is copied only when its length is positive. Otherwise arrData
                // keeps the caller's array, which may be null.
                if (ptrTemp7 != IntPtr.Zero)
                {
                    // For iDataLen 100, a new 100-byte array receives a single bulk copy.
                    if (iDataLen > 0)
                    {
                        arrData = new byte[iDataLen];
                        Marshal.Copy(ptrTemp7, arrData, 0, iDataLen);
                    }

                    // The block is freed whether or not anything was copied, so a zero-length
                    // buffer does not stay allocated.
                    Marshal.FreeHGlobal(ptrTemp7);
                }

                // File names arrive as an array of string pointers. Each name is copied and freed
                // first, then the array block itself.
                if (ptrTemp5 != IntPtr.Zero)
                {
                    if (iFilesCnt > 0)
                    {
                        arrFileNames = new string[iFilesCnt];
                        for (int i = 0; i < iFilesCnt; i++)
                        {
                            // Name i sits at i times IntPtr.Size, so on a 64-bit process the third
                            // name's pointer is at offset 16.
                            ptrTemp6 = Marshal.ReadIntPtr(ptrTemp5, i * IntPtr.Size);
                            if (ptrTemp6 != IntPtr.Zero)
                            {
                                arrFileNames[i] = Marshal.PtrToStringAuto(ptrTemp6);
                                Marshal.FreeHGlobal(ptrTemp6);
                            }
                        }
                    }

                    // The pointer array is released last. Freeing it before the loop would leave
                    // the name pointers unreadable.
                    Marshal.FreeHGlobal(ptrTemp5);
                }
            }

            // A result of 0 or less leaves every string, array and date argument as the caller
            // passed it.
            return iResult;
        }

        /* ===================================================================
         * Функция удаления сообщения.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_MessagesItemDelete", ExactSpelling = true)]
        public extern static Int64 MessagesItemDelete(string strParams);

        /* ===================================================================
         * Функция получения списков сообщений. Отбор сообщений задается через strParams.
         * 
         * Возвращает количество полученных сообщений.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_MessagesItemsView", ExactSpelling = true)]
        private extern static Int64 DLL_MessagesItemsView(ref IntPtr ptrArrIDs, ref IntPtr ptrArrFrom, ref IntPtr ptrArrTo, ref IntPtr ptrArrTypes,
            ref IntPtr ptrArrSubject, ref IntPtr ptrArrTextBody, ref IntPtr ptrArrCreatesDates, ref IntPtr ptrArrArrData, ref IntPtr ptrArrDataLen,
            ref IntPtr ptrArrArrFileNames, ref IntPtr ptrArrFileNamesCount, string strOutputDir,
            ref IntPtr ptrArrLevel, ref IntPtr ptrArrStatuses, ref IntPtr ptrArrStatusDates, string strParams);
        /// <summary>
        /// Lists the messages that match strParams as parallel managed arrays, one element per
        /// message. The native side returns the count and fourteen pointers: IDs, sender and
        /// recipient pointers, GUID types, subject and body pointers, creation dates, data pointers
        /// with their lengths, file-name arrays with their counts, levels, statuses and status
        /// dates. Each nested block is copied and freed, then each top-level array.
        /// </summary>
        public static Int64 MessagesItemsView(ref Int64[] arrIDs, ref string[] arrFrom, ref string[] arrTo, ref Guid[] arrTypes, ref string[] arrSubject, ref string[] arrTextBody,
            ref DateTime[] arrCreatesDates, ref byte[][] arrArrData, ref string[][] arrArrFileNames, string strOutputDir,
            ref Int32[] arrLevel, ref Int32[] arrStatuses, ref DateTime[] arrStatusDates, string strParams)
        {
            Int64 iResult = -1;
            // ptrTemp1 to ptrTemp14 follow the native argument order. ptrTemp reads one element
            // pointer at a time, and ptrTempName one file name inside a message.
            IntPtr ptrTemp1 = IntPtr.Zero, ptrTemp2 = IntPtr.Zero, ptrTemp3 = IntPtr.Zero, ptrTemp4 = IntPtr.Zero, ptrTemp5 = IntPtr.Zero, ptrTemp6 = IntPtr.Zero, ptrTemp7 = IntPtr.Zero, ptrTemp8 = IntPtr.Zero, ptrTemp9 = IntPtr.Zero, ptrTemp10 = IntPtr.Zero, ptrTemp11 = IntPtr.Zero, ptrTemp12 = IntPtr.Zero, ptrTemp13 = IntPtr.Zero, ptrTemp14 = IntPtr.Zero, ptrTemp = IntPtr.Zero, ptrTempName = IntPtr.Zero;
            byte[] arrTemp = null;
            double[] dblArrDates = null;
            Int32[] iArrDataLen = null;
            Int32[] iArrArrFileNamesCount = null;

            // Only a positive count leads to reading. A count of 0 or less leaves every out
            // argument as the caller passed it, and nothing is freed here.
            if ((iResult = DLL_MessagesItemsView(ref ptrTemp1, ref ptrTemp2, ref ptrTemp3, ref ptrTemp4, ref ptrTemp5, ref ptrTemp6, ref ptrTemp7, ref ptrTemp8, ref ptrTemp9, ref ptrTemp10, ref ptrTemp11, strOutputDir, ref ptrTemp12, ref ptrTemp13, ref ptrTemp14, strParams)) > 0)
            {

                // The twelve arrays share one length, so index i describes the same message in
                // each.
                arrIDs = new Int64[iResult];
                arrFrom = new string[iResult];
                arrTo = new string[iResult];
                arrTypes = new Guid[iResult];
                arrSubject = new string[iResult];
                arrTextBody = new string[iResult];
                arrCreatesDates = new DateTime[iResult];
                arrArrData = new byte[iResult][];
                arrArrFileNames = new string[iResult][];
                arrLevel = new Int32[iResult];
                arrStatuses = new Int32[iResult];
                arrStatusDates = new DateTime[iResult];

                // One double buffer is used for both date arrays, filled from ptrTemp7 and then
                // from ptrTemp14.
                dblArrDates = new double[iResult];
                // The code relies on the creation-date array being present whenever the count is
                // positive. The cast to int suits Marshal.Copy's count parameter.
                Marshal.Copy(ptrTemp7, dblArrDates, 0, (int)iResult);
                for (int i = 0; i < iResult; i++)
                    arrCreatesDates[i] = DateTime.FromOADate(dblArrDates[i]);

                // The status dates replace the creation values in the buffer; those were already
                // converted above.
                Marshal.Copy(ptrTemp14, dblArrDates, 0, (int)iResult);
                for (int i = 0; i < iResult; i++)
                    arrStatusDates[i] = DateTime.FromOADate(dblArrDates[i]);
                // Clearing the reference lets the buffer be collected; no later step uses it.
                dblArrDates = null;

                // Levels and statuses are copied in bulk as 32-bit integers straight into the
                // caller-facing arrays.
                Marshal.Copy(ptrTemp12, arrLevel, 0, (int)iResult);
                Marshal.Copy(ptrTemp13, arrStatuses, 0, (int)iResult);
                // Data lengths are optional. iArrDataLen stays null when the native side sends no
                // length array, and the loop checks the same pointer before indexing it.
                if (ptrTemp9 != IntPtr.Zero)
                {
                    iArrDataLen = new Int32[iResult];
                    Marshal.Copy(ptrTemp9, iArrDataLen, 0, (int)iResult);
                }

                // The file-name counts work the same way: present only when ptrTemp11 is non-zero,
                // and guarded by that test in the loop.
                if (ptrTemp11 != IntPtr.Zero)
                {
                    iArrArrFileNamesCount = new Int32[iResult];
                    Marshal.Copy(ptrTemp11, iArrArrFileNamesCount, 0, (int)iResult);
                }

                // Each pass handles one message: ID, sender, recipient, type, subject, body, data
                // and file names.
                for (int i = 0; i < iResult; i++)
                {
                    // SizeOf on an Int64 element is 8, so message 2's ID sits at byte offset 16.
                    arrIDs[i] = Marshal.ReadInt64(ptrTemp1, i * Marshal.SizeOf(arrIDs[i]));

                    // Sender, recipient, subject and body arrays each hold one pointer per
                    // message. A zero entry leaves that element null.
                    ptrTemp = Marshal.ReadIntPtr(ptrTemp2, i * IntPtr.Size);
                    if (ptrTemp != IntPtr.Zero)
                    {
                        arrFrom[i] = Marshal.PtrToStringAuto(ptrTemp);
                        Marshal.FreeHGlobal(ptrTemp);
                    }

                    ptrTemp = Marshal.ReadIntPtr(ptrTemp3, i * IntPtr.Size);
                    if (ptrTemp != IntPtr.Zero)
                    {
                        arrTo[i] = Marshal.PtrToStringAuto(ptrTemp);
                        Marshal.FreeHGlobal(ptrTemp);
                    }

                    // A new 16-byte buffer per message becomes the Guid for that message.
                    arrTemp = new byte[Marshal.SizeOf(arrTypes[i])];
                    // Message 2's type starts 32 bytes after ptrTemp4, since each Guid occupies 16
                    // bytes.
                    ptrTemp = new IntPtr(ptrTemp4.ToInt64() + i * Marshal.SizeOf(arrTypes[i]));
                    Marshal.Copy(ptrTemp, arrTemp, 0, Marshal.SizeOf(arrTypes[i]));
                    arrTypes[i] = new Guid(arrTemp);

                    ptrTemp = Marshal.ReadIntPtr(ptrTemp5, i * IntPtr.Size);
                    if (ptrTemp != IntPtr.Zero)
                    {
                        arrSubject[i] = Marshal.PtrToStringAuto(ptrTemp);
                        Marshal.FreeHGlobal(ptrTemp);
                    }

                    ptrTemp = Marshal.ReadIntPtr(ptrTemp6, i * IntPtr.Size);
                    if (ptrTemp != IntPtr.Zero)
                    {
                        arrTextBody[i] = Marshal.PtrToStringAuto(ptrTemp);
                        Marshal.FreeHGlobal(ptrTemp);
                    }

                    // Both the data-pointer array and the length array must be present before
                    // element i is read; otherwise arrArrData[i] stays null.
                    if (ptrTemp8 != IntPtr.Zero && ptrTemp9 != IntPtr.Zero)
                    {
                        ptrTemp = Marshal.ReadIntPtr(ptrTemp8, i * IntPtr.Size);
                        if (ptrTemp != IntPtr.Zero)
                        {
                            // A positive length gets its own byte array and bulk copy. A zero
                            // length leaves the element null, but the block is still freed.
                            if (iArrDataLen[i] > 0)
                            {
                                arrArrData[i] = new byte[iArrDataLen[i]];
                                Marshal.Copy(ptrTemp, arrArrData[i], 0, iArrDataLen[i]);
                            }

                            Marshal.FreeHGlobal(ptrTemp);
                        }
                    }

                    // File names are read only when the per-message pointer array and the count
                    // array both exist.
                    if (ptrTemp10 != IntPtr.Zero && ptrTemp11 != IntPtr.Zero)
                    {
                        ptrTemp = Marshal.ReadIntPtr(ptrTemp10, i * IntPtr.Size);
                        if (ptrTemp != IntPtr.Zero)
                        {
                            // For a count of 2, the names are read at offsets 0 and IntPtr.Size
                            // inside this message's pointer array.
                            if (iArrArrFileNamesCount[i] > 0)
                            {
                                arrArrFileNames[i] = new string[iArrArrFileNamesCount[i]];
                                for (int j = 0; j < iArrArrFileNamesCount[i]; j++)
                                {
                                    // Each name pointer is read, copied and freed before the next
                                    // one. A zero entry leaves that slot null.
                                    ptrTempName = Marshal.ReadIntPtr(ptrTemp, j * IntPtr.Size);
                                    if (ptrTempName != IntPtr.Zero)
                                    {
                                        arrArrFileNames[i][j] = Marshal.PtrToStringAuto(ptrTempName);
                                        Marshal.FreeHGlobal(ptrTempName);
                                    }
                                }
                            }

                            // The per-message pointer array is freed after its names, and before
                            // the top-level ptrTemp10 block is released below.
                            Marshal.FreeHGlobal(ptrTemp);
                        }
                    }
                }

                // The top-level blocks are released only after every nested pointer has been read
                // out of them. The zero tests skip arrays the native side did not supply.
                if (ptrTemp1 != IntPtr.Zero) Marshal.FreeHGlobal(ptrTemp1);
                if (ptrTemp2 != IntPtr.Zero) Marshal.FreeHGlobal(ptrTemp2);
                if (ptrTemp3 != IntPtr.Zero) Marshal.FreeHGlobal(ptrTemp3);
                if (ptrTemp4 != IntPtr.Zero) Marshal.FreeHGlobal(ptrTemp4);
                if (ptrTemp5 != IntPtr.Zero) Marshal.FreeHGlobal(ptrTemp5);
                if (ptrTemp6 != IntPtr.Zero) Marshal.FreeHGlobal(ptrTemp6);
                if (ptrTemp7 != IntPtr.Zero) Marshal.FreeHGlobal(ptrTemp7);
                if (ptrTemp8 != IntPtr.Zero) Marshal.FreeHGlobal(ptrTemp8);
                if (ptrTemp9 != IntPtr.Zero) Marshal.FreeHGlobal(ptrTemp9);
                if (ptrTemp10 != IntPtr.Zero) Marshal.FreeHGlobal(ptrTemp10);
                if (ptrTemp11 != IntPtr.Zero) Marshal.FreeHGlobal(ptrTemp11);
                if (ptrTemp12 != IntPtr.Zero) Marshal.FreeHGlobal(ptrTemp12);
                if (ptrTemp13 != IntPtr.Zero) Marshal.FreeHGlobal(ptrTemp13);
                if (ptrTemp14 != IntPtr.Zero) Marshal.FreeHGlobal(ptrTemp14);
            }

            // A positive value equals the length of every filled array.
            return iResult;
        }

        /* ===================================================================
         * Функция изменения статуса сообщения.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_MessagesItemStatusChange", ExactSpelling = true)]
        public extern static bool MessagesItemStatusChange(Int32 iStatusNew, string strParams);

        /* ===================================================================
         * Функция получения статуса сообщения.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_MessagesItemStatusGet", ExactSpelling = true)]
        private extern static bool DLL_MessagesItemStatusGet(ref Int32 iStatus, ref double dtStatus, string strParams);
        /// <summary>
        /// Reads a message status selected by strParams. The status integer comes back directly,
        /// and its time arrives as an OLE double that is converted only when the native call
        /// succeeds.
        /// </summary>
        public static bool MessagesItemStatusGet(ref Int32 iStatus, ref DateTime dtStatus, string strParams)
        {
            bool bResult = false;
            double dbStatus = 0;

            // Without braces the conversion is the body of the if, so on false dtStatus keeps the
            // caller's value.
            if (bResult = DLL_MessagesItemStatusGet(ref iStatus, ref dbStatus, strParams))
                dtStatus = DateTime.FromOADate(dbStatus);

            return bResult;
        }

        /* ===================================================================
         * Функции для работы с форматом RAR
         * ===================================================================  */

        /* ===================================================================
         * Функция запаковки файла в архив RAR
         * 
         * В случае неудачи возвращает false
         * 
         * iVolumeSize - размер одного тома архива.
         * 
         * Если arrDestDataRar == null, то данные архива в память не возвращаются.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_RARPackFile", ExactSpelling = true)]
        private extern static bool DLL_RARPackFile([MarshalAs(UnmanagedType.LPWStr)] string strSourceFileName, [MarshalAs(UnmanagedType.LPWStr)] string strDestFileNameRar, IntPtr pArrDestDataRar, ref Int32 iDestDataRarSize, Int32 iVolumeSize, string strParams);
        /// <summary>
        /// Packs a file into a RAR archive at strDestFileNameRar. Passing a non-null arrDestDataRar
        /// also asks for the archive bytes in memory; its contents and length are not sent, and it
        /// only works as a flag. On success with data, a new array replaces it. With a zero size,
        /// the caller's array is left as it was.
        /// </summary>
        public static bool RARPackFile(string strSourceFileName, string strDestFileNameRar, ref byte[] arrDestDataRar, Int32 iVolumeSize, string strParams)
        {
            bool bResult = false;
            IntPtr ptrTemp = IntPtr.Zero;
            IntPtr[] arrPtrTemp = null;
            Int32 iDataLen = 0;

            // A null destination sends a zero out-pointer, which tells the native side not to
            // return archive bytes.
            if (arrDestDataRar == null)
                bResult = DLL_RARPackFile(strSourceFileName, strDestFileNameRar, IntPtr.Zero, ref iDataLen, iVolumeSize, strParams);
            else
            {
                // Allocates room for one pointer, 8 bytes on a 64-bit process or 4 on a 32-bit
                // one, into which the native side writes the address of the archive buffer.
                ptrTemp = Marshal.AllocHGlobal(Marshal.SizeOf(ptrTemp.GetType()));
                // iDataLen comes back by reference with the number of archive bytes at that
                // address.
                bResult = DLL_RARPackFile(strSourceFileName, strDestFileNameRar, ptrTemp, ref iDataLen, iVolumeSize, strParams);
            }

            // Nothing is read on failure, but the pointer slot allocated above is still released
            // at the end.
            if (bResult)
            {
                // Both conditions are needed: no slot means no request was made, and a zero size
                // means there is nothing to copy.
                if (ptrTemp != IntPtr.Zero && iDataLen > 0)
                {
                    arrPtrTemp = new IntPtr[1];

                    // Reads the single address stored in the slot. That address, not the slot
                    // itself, points to the archive bytes.
                    Marshal.Copy(ptrTemp, arrPtrTemp, 0, 1);

                    // For iDataLen 2048, a new 2048-byte array is filled in one copy from the
                    // native buffer.
                    arrDestDataRar = new byte[iDataLen];
                    Marshal.Copy(arrPtrTemp[0], arrDestDataRar, 0, iDataLen);

                    // The buffer the native side handed over is freed here. The slot that held its
                    // address is freed separately below.
                    Marshal.FreeHGlobal(arrPtrTemp[0]);
                }
            }

            // Runs on both success and failure, so the slot from AllocHGlobal never outlives the
            // call.
            if (ptrTemp != IntPtr.Zero)
                Marshal.FreeHGlobal(ptrTemp);

            // The return is the native verdict. arrDestDataRar is replaced only in the
            // success-with-data case.
            return bResult;
        }

        /* ===================================================================
         * Функция запаковки данных из буфера в архив RAR
         * 
         * В случае неудачи возвращает false
         * 
         * Если arrDestDataRar == null, то данные архива в память не возвращаются.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_RARPackData", ExactSpelling = true)]
        private extern static bool DLL_RARPackData([MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] arrSourceData, System.Int32 lSourceDataSize, [MarshalAs(UnmanagedType.LPWStr)] string strDestFileNameInRarArch, [MarshalAs(UnmanagedType.LPWStr)] string strDestFileNameRar, IntPtr pArrDestDataRar, ref Int32 lDestDataRarSize, Int32 iVolumeSize, string strParams);
        /// <summary>
        /// Packs a byte buffer into a RAR archive under the entry name strDestFileNameInRarArch,
        /// using the same slot-and-flag scheme as RARPackFile for returning archive bytes.
        /// arrSourceData must not be null, since its length is read for the call.
        /// </summary>
        public static bool RARPackData(byte[] arrSourceData, string strDestFileNameInRarArch, string strDestFileNameRar, ref byte[] arrDestDataRar, Int32 iVolumeSize, string strParams)
        {
            bool bResult = false;
            IntPtr ptrTemp = IntPtr.Zero;
            IntPtr[] arrPtrTemp = null;
            Int32 iDataLen = 0;

            // A null destination skips the in-memory result. The source length still goes first,
            // as the SizeParamIndex on the import expects.
            if (arrDestDataRar == null)
                bResult = DLL_RARPackData(arrSourceData, arrSourceData.GetLength(0), strDestFileNameInRarArch, strDestFileNameRar, IntPtr.Zero, ref iDataLen, iVolumeSize, strParams);
            else
            {
                // A pointer-sized slot is allocated for the address of the returned archive
                // buffer.
                ptrTemp = Marshal.AllocHGlobal(Marshal.SizeOf(ptrTemp.GetType()));
                bResult = DLL_RARPackData(arrSourceData, arrSourceData.GetLength(0), strDestFileNameInRarArch, strDestFileNameRar, ptrTemp, ref iDataLen, iVolumeSize, strParams);
            }

            if (bResult)
            {

                // Copying needs both the slot and a positive size. Otherwise the caller's array
                // stays as passed.
                if (ptrTemp != IntPtr.Zero && iDataLen > 0)
                {
                    arrPtrTemp = new IntPtr[1];

                    Marshal.Copy(ptrTemp, arrPtrTemp, 0, 1);

                    arrDestDataRar = new byte[iDataLen];
                    Marshal.Copy(arrPtrTemp[0], arrDestDataRar, 0, iDataLen);

                    // The native archive buffer is released after its bytes are copied into the
                    // managed array.
                    Marshal.FreeHGlobal(arrPtrTemp[0]);
                }
            }

            // The slot itself is always released here, whatever the outcome.
            if (ptrTemp != IntPtr.Zero)
                Marshal.FreeHGlobal(ptrTemp);

            return bResult;
        }

        /* ===================================================================
         * Функция распаковки файла
         * 
         * В случае неудачи возвращает false
         * 
         * Если arrDestData == null, то распакованные данные в память не возвращаются.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_RARUnPackFile", ExactSpelling = true)]
        private extern static bool DLL_RARUnPackFile([MarshalAs(UnmanagedType.LPWStr)] string strSourceFileNameRar, [MarshalAs(UnmanagedType.LPWStr)] string strDestDir, IntPtr pArrDestData, ref Int32 lDestDataSize, string strParams);
        /// <summary>
        /// Unpacks a RAR archive file into strDestDir and can also return the unpacked bytes. A
        /// non-null arrDestData requests them and is replaced only when data actually comes back.
        /// </summary>
        public static bool RARUnPackFile(string strSourceFileNameRar, string strDestDir, ref byte[] arrDestData, string strParams)
        {
            bool bResult = false;
            IntPtr ptrTemp = IntPtr.Zero;
            IntPtr[] arrPtrTemp = null;
            Int32 iSize = 0;

            // In the null case ptrTemp is still zero, so the native side receives a zero slot and
            // returns no data.
            if (arrDestData == null)
                bResult = DLL_RARUnPackFile(strSourceFileNameRar, strDestDir, ptrTemp, ref iSize, strParams);
            else
            {
                // A pointer-sized slot receives the address of the unpacked buffer. iSize receives
                // its length.
                ptrTemp = Marshal.AllocHGlobal(Marshal.SizeOf(ptrTemp.GetType()));
                bResult = DLL_RARUnPackFile(strSourceFileNameRar, strDestDir, ptrTemp, ref iSize, strParams);
            }

            if (bResult)
            {
                // For iSize 1000, a 1000-byte array is filled from the address read out of the
                // slot, and that buffer is then freed.
                if (ptrTemp != IntPtr.Zero && iSize > 0)
                {
                    arrPtrTemp = new IntPtr[1];

                    Marshal.Copy(ptrTemp, arrPtrTemp, 0, 1);

                    arrDestData = new byte[iSize];
                    Marshal.Copy(arrPtrTemp[0], arrDestData, 0, iSize);

                    Marshal.FreeHGlobal(arrPtrTemp[0]);
                }
            }

            // Releases the slot allocated above, on both success and failure.
            if (ptrTemp != IntPtr.Zero)
                Marshal.FreeHGlobal(ptrTemp);

            return bResult;
        }

        /* ===================================================================
         * Функция распаковки буффера
         * 
         * Принцип действия - как выше
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_RARUnPackData", ExactSpelling = true)]
        private extern static bool DLL_RARUnPackData([MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] arrSourceDataRar, System.Int32 lSourceDataRarSize, [MarshalAs(UnmanagedType.LPWStr)] string strDestDir, IntPtr pArrDestData, ref Int32 lDestDataSize, string strParams);
        /// <summary>
        /// Unpacks a RAR archive held in memory into strDestDir and can also return the unpacked
        /// bytes, using the same slot scheme as RARUnPackFile. arrSourceDataRar must not be null,
        /// since its length is read for the call.
        /// </summary>
        public static bool RARUnPackData(byte[] arrSourceDataRar, string strDestDir, ref byte[] arrDestData, string strParams)
        {
            bool bResult = false;
            IntPtr ptrTemp = IntPtr.Zero;
            IntPtr[] arrPtrTemp = null;
            Int32 iSize = 0;

            // A null destination sends the zero ptrTemp as the slot, so no data is returned to
            // memory.
            if (arrDestData == null)
                bResult = DLL_RARUnPackData(arrSourceDataRar, arrSourceDataRar.GetLength(0), strDestDir, ptrTemp, ref iSize, strParams);
            else
            {
                // Room for one native pointer, sized from IntPtr: 8 bytes on a 64-bit process, 4
                // on a 32-bit one.
                ptrTemp = Marshal.AllocHGlobal(Marshal.SizeOf(ptrTemp.GetType()));
                bResult = DLL_RARUnPackData(arrSourceDataRar, arrSourceDataRar.GetLength(0), strDestDir, ptrTemp, ref iSize, strParams);
            }

            if (bResult)
            {
                // Data is copied only on success with both a slot and a positive size. The
                // caller's array is otherwise kept.
                if (ptrTemp != IntPtr.Zero && iSize > 0)
                {
                    arrPtrTemp = new IntPtr[1];

                    Marshal.Copy(ptrTemp, arrPtrTemp, 0, 1);

                    arrDestData = new byte[iSize];
                    Marshal.Copy(arrPtrTemp[0], arrDestData, 0, iSize);

                    Marshal.FreeHGlobal(arrPtrTemp[0]);
                }
            }

            // The slot is released last, after the native buffer whose address it held has already
            // been freed.
            if (ptrTemp != IntPtr.Zero)
                Marshal.FreeHGlobal(ptrTemp);

            return bResult;
        }
    }
}
