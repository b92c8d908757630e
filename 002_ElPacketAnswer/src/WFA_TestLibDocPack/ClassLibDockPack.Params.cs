/*
 * Wraps the parameter-string functions of LibDocPack.dll, which work on strings holding entries
 * such as !name=value. ParamsCount is a direct import. ParamSet and ParamGet pass strings through
 * unmanaged pointers, copy the native result into a managed string, and release the block with
 * Marshal.FreeHGlobal, so no raw memory reaches the caller.
 */
using System.Runtime.InteropServices;
using System;

namespace WFA_TestLibDocPack
{
    public partial class ClassLibDockPack
    {
        /* ========================================
         * Основные функции для работы со строковыми параметрами
         * ======================================== */

        /* ===================================================================
         * Функция получения количества параметров в строке
         * 
         * Параметры записываются в формате !имяпараметра=значение.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_ParamsCount", ExactSpelling = true)]
        public extern static Int32 ParamsCount(string strSource, string strParamName);

        /* ===================================================================
         * Функция установки параметра в строку. В случае ошибки возвращает false.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_ParamSet", ExactSpelling = true)]
        private extern static bool DLL_ParamSet(ref System.IntPtr pstrSource, [MarshalAs(UnmanagedType.LPWStr)] string strParamName, [MarshalAs(UnmanagedType.LPWStr)] string strParamValue);
        /// <summary>
        /// Copies strSource into an unmanaged block and lets the native side edit it through the
        /// pointer reference. On success the pointer is read back into strSource. On failure
        /// strSource keeps the caller's value.
        /// </summary>
        public static bool ParamSet(ref string strSource, string strParamName, string strParamValue)
        {
            IntPtr ptrTemp = IntPtr.Zero; ;
            bool bResult = false;

            // A null or empty source is not copied, so the native call receives a zero pointer and
            // has to build the string itself.
            if (!string.IsNullOrEmpty(strSource))
                ptrTemp = Marshal.StringToHGlobalAuto(strSource);

            // The assignment inside the condition keeps the native verdict as the return value. A
            // success that leaves the pointer at zero still returns true, with strSource
            // unchanged.
            if (bResult = DLL_ParamSet(ref ptrTemp, strParamName, strParamValue))
            {
                if (ptrTemp != IntPtr.Zero)
                    strSource = Marshal.PtrToStringAuto(ptrTemp);
            }

            // This frees whatever address ptrTemp holds after the call, original or replaced, on
            // both paths. The string must therefore be copied out before this point.
            if (ptrTemp != IntPtr.Zero) Marshal.FreeHGlobal(ptrTemp);

            return bResult;
        }

        /* ===================================================================
         * Функция получения параметра из строки
         *
         * В случае неудачи функция возвращает false.
         * ===================================================================  */
        [DllImport("LibDocPack.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, BestFitMapping = true, EntryPoint = "DLL_ParamGet", ExactSpelling = true)]
        private extern static bool DLL_ParamGet(string strSource, string strParamName, ref System.IntPtr pstrParamValue);
        /// <summary>
        /// The native side returns a newly filled pointer for the value. The wrapper takes
        /// ownership of it and frees it right after copying it into strParamValue.
        /// </summary>
        public static bool ParamGet(string strSource, string strParamName, ref string strParamValue)
        {
            IntPtr ptrTemp = IntPtr.Zero;
            bool bResult = false;

            // If the call fails, or the pointer comes back zero, strParamValue keeps what the
            // caller passed in, so check the result before trusting it.
            if (bResult = DLL_ParamGet(strSource, strParamName, ref ptrTemp))
            {
                if (ptrTemp != IntPtr.Zero)
                {
                    strParamValue = Marshal.PtrToStringAuto(ptrTemp);
                    Marshal.FreeHGlobal(ptrTemp);
                }
            }

            return bResult;
        }
    }
}
