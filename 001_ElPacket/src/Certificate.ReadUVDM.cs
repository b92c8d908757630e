/*
 * Reads one certificate whose number comes from a NUM_UVDM element into the static fields and
 * lists of Certificate. Clear runs first, then header values are found by local name among the
 * root's child elements. The GRBS, DEP and IZM codes are given display names through
 * Cls_Fun.GetNameItem. Up to three RAZDEL sections, chosen by IDRAZDEL, fill DataPart1, DataPart2
 * and DataPart3 with Data rows. Any exception is caught once, shown in a message box, and reported
 * as false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ElPacket
{
	/// <summary>
	/// Сертификат лимитной выписки
	/// </summary>
	public static partial class Certificate
	{
		public static bool ReadUVDM(XElement _XElementRoot)
		{
			// Resets every field and replaces the lists, so rows from an earlier read are not
			// mixed in.
			Clear();

			Data d;
			IEnumerable<XElement> r;
			XElement element;
			string str;

			try
			{
				// LocalName.Equals is an exact, case-sensitive match, so "code_grbs" would not be
				// found and First() would throw.
				GRBSCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("CODE_GRBS")).First().Value;
				GRBSName = Cls_Fun.GetNameItem(Cls_Fun.Codes.GRBS, GRBSCode);

				str = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("DATE_FORM")).First().Value;
				// Fixed offsets give the year from characters 0–3, the month from 5–6 and the day
				// from 8–9. Shorter or non-numeric text throws, as does a month or day out of
				// range.
				DateForm = new DateTime(int.Parse(str.Substring(0, 4)), int.Parse(str.Substring(5, 2)), int.Parse(str.Substring(8, 2)));
				FinYear = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("FIN_YEAR")).First().Value;
				Number = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("NUM_UVDM")).First().Value;
				DepCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("CODE_DEP")).First().Value;

				DepName = Cls_Fun.GetNameItem(Cls_Fun.Codes.DEP, DepCode);

				ChangeCode = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("CODE_IZM")).First().Value;
				ChangeName = Cls_Fun.GetNameItem(Cls_Fun.Codes.IZM, ChangeCode);
				ReasonText = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("OSNOV_IZM")).First().Value;
				// The control sum is stored as text and is not compared with the row amounts.
				CtrlSum = _XElementRoot.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("KONTR_SUM")).First().Value;

				// стриктура - коды расходов 
				r = _XElementRoot.Elements().Where(t => t.Name.LocalName.Equals("RAZDEL")).Where(t => t.Attribute("IDRAZDEL").Value.Equals("1"));
				// The attribute filter runs lazily here. Any RAZDEL element without IDRAZDEL
				// throws, and a missing section 1 leaves DataPart1 empty.
				if (r.Count() > 0)
				{
					element = r.First();
					r = element.Elements().Where(t => t.Name.LocalName.Equals("STR"));
					foreach (XElement nodes in r)
					{
						d = new Data();
						d.GRBSCode = GRBSCode;
						// CODE_RD and CODE_PRD are concatenated in that order, so "01" and "04"
						// give "0104".
						d.RAZDELCode = nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("CODE_RD")).First().Value + nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("CODE_PRD")).First().Value;
						d.STATIACode = nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("CODE_CS")).First().Value;
						d.VIDCode = nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("CODE_VR")).First().Value;
						// Each amount goes through Cls_Fun.RpSep and decimal.Parse and is then
						// divided by 10, so a parsed 500 becomes 50.
						d.SUM_YEAR1 = decimal.Parse(Cls_Fun.RpSep(nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("SUM_GOD")).First().Value)) / 10;
						d.SUM_YEAR2 = decimal.Parse(Cls_Fun.RpSep(nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("SUM_GOD1")).First().Value)) / 10;
						d.SUM_YEAR3 = decimal.Parse(Cls_Fun.RpSep(nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("SUM_GOD2")).First().Value)) / 10;
						DataPart1.Add(d);
					}
				}

				r = _XElementRoot.Elements().Where(t => t.Name.LocalName.Equals("RAZDEL")).Where(t => t.Attribute("IDRAZDEL").Value.Equals("2"));
				if (r.Count() > 0)
				{
					element = r.First();
					r = element.Elements().Where(t => t.Name.LocalName.Equals("STR"));
					foreach (XElement nodes in r)
					{
						d = new Data();
						d.GRBSCode = GRBSCode;
						d.RAZDELCode = nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("CODE_RD")).First().Value + nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("CODE_PRD")).First().Value;
						d.STATIACode = nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("CODE_CS")).First().Value;
						d.VIDCode = nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("CODE_VR")).First().Value;
						// Section 2 rows add CODE_KOSGU to the section 1 fields.
						d.KOSGUCode = nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("CODE_KOSGU")).First().Value;
						d.SUM_YEAR1 = decimal.Parse(Cls_Fun.RpSep(nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("SUM_GOD")).First().Value)) / 10;
						d.SUM_YEAR2 = decimal.Parse(Cls_Fun.RpSep(nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("SUM_GOD1")).First().Value)) / 10;
						d.SUM_YEAR3 = decimal.Parse(Cls_Fun.RpSep(nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("SUM_GOD2")).First().Value)) / 10;
						DataPart2.Add(d);
					}
				}

				r = _XElementRoot.Elements().Where(t => t.Name.LocalName.Equals("RAZDEL")).Where(t => t.Attribute("IDRAZDEL").Value.Equals("3"));
				if (r.Count() > 0)
				{
					element = r.First();
					r = element.Elements().Where(t => t.Name.LocalName.Equals("STR"));
					foreach (XElement nodes in r)
					{
						d = new Data();
						d.GRBSCode = GRBSCode;
						// Section 3 rows keep CODE_IST in RAZDELCode and read no CS, VR or KOSGU
						// codes.
						d.RAZDELCode = nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("CODE_IST")).First().Value;
						d.SUM_YEAR1 = decimal.Parse(Cls_Fun.RpSep(nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("SUM_GOD")).First().Value)) / 10;
						d.SUM_YEAR2 = decimal.Parse(Cls_Fun.RpSep(nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("SUM_GOD1")).First().Value)) / 10;
						d.SUM_YEAR3 = decimal.Parse(Cls_Fun.RpSep(nodes.Nodes().Cast<XElement>().Where(t => t.Name.LocalName.Equals("SUM_GOD2")).First().Value)) / 10;
						DataPart3.Add(d);
					}
				}
			}
			catch
			{
				// All failures give this one message. The caller sees only false, with fields up
				// to the failing step already replaced.
				MessageBox.Show("Невозможно отобразить документ.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}

			return true;
		}
	}
}
