/*
 * Holds one certificate's codes, names, dates, executor details and three data lists as
 * process-wide static fields, so all code that fills or reads it shares a single copy.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FastReport;
using FastReport.Data;

namespace ElPacket
{
    public static partial class Certificate
    {
        public static string SBPCode, SBPSName,
            GRBSCode, GRBSName;
        public static DateTime DateForm;
        /// <summary>
        /// ReasonDate, declared at the end of this line, is nullable, so an absent reason date
        /// stays null.
        /// </summary>
        public static string FinYear, Number, DepCode, DepName,
            ChangeCode, ChangeName,
            ReasonText; public static DateTime? ReasonDate;
        public static string ReasonNumber,
            GPRGCode, GPRGSName,
            QuestionCode, QuestionName,
            InfCode, InfName,
            CtrlNumber,
            CtrlSum,
            RDCode, RDName,
            PRCode, PRName,
            CSCode, CSName,
            VRCode, VRName,
            ExecutorPost, ExecutorName, ExecutorPhone;
        /// <summary>
        /// These lists start out null, so they must be assigned before rows are added.
        /// </summary>
        public static List<ElPacket.Data> DataPart1, DataPart2, DataPart3;
    }
}
