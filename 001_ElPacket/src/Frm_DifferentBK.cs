/*
 * Shows pairs of budget classification chains side by side, each list entry holding a certificate
 * chain, a chain from the attached file and optionally a third chain. The constructor shows the
 * third column when the first entry has three chains. Load splits each 17-character chain into
 * groups and adds one grid row per entry, painting the row pink when any chain has another length.
 * The strings are rewritten inside the caller's arrays, so the caller sees the spaced form
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElPacket
{
    /// <summary>
    /// Контроль соответствия цепочек БК
    /// </summary>
    public partial class Frm_DifferentBK : Form
    {
        /// <summary>
        /// Replaced by the constructor argument, so the form shares the caller's list and arrays.
        /// </summary>
        List<string[]> List = new List<string[]>();
        /// <summary>
        /// Контроль соответствия цепочек БК
        /// </summary>
        /// <param name="_List"></param>
        public Frm_DifferentBK(List<string[]> _List)
        {
            List = _List;
            InitializeComponent();
            
            // Only the first entry decides; an empty list keeps the third column hidden. The
            // window grows by that column's width so it fits.
            if (List.Count > 0)
            {
                if (List[0].Length == 3)
                {
                    GridViewTo.Columns[2].Visible = true;
                    this.Width += GridViewTo.Columns[2].Width;
                }
            }
        }

        private void Frm_DifferentBK_Load(object sender, EventArgs e)
        {
            // Plain selection colours keep a selected row looking like the others; pink rows set
            // their own below.
            GridViewTo.DefaultCellStyle.SelectionBackColor = Color.White;
            GridViewTo.DefaultCellStyle.SelectionForeColor = Color.Black;
            
            bool bRes = true;
            for (int i = 0; i< List.Count; i++)
            {
                bRes = true;
                if (List[i][0].Length == 17)
                {
                    // Groups of 3, 4, 7 and 3 joined by three spaces: "12345678901234567" becomes
                    // "123   4567   8901234   567".
                    List[i][0] = List[i][0].Substring(0, 3) + "   " +
                        List[i][0].Substring(3, 4) + "   " + 
                        List[i][0].Substring(7, 7) + "   " + 
                        List[i][0].Substring(14, 3);
                }
                else bRes = false;
                if (List[i][1].Length == 17)
                {
                    List[i][1] = List[i][1].Substring(0, 3) + "   " +
                        List[i][1].Substring(3, 4) + "   " + 
                        List[i][1].Substring(7, 7) + "   " + 
                        List[i][1].Substring(14, 3);
                }
                else bRes = false;
                // A two-chain entry leaves the third cell empty even when that column is shown.
                if (List[i].Length > 2)
                {
                    if (List[i][2].Length == 17)
                    {
                        List[i][2] = List[i][2].Substring(0, 3) + "   " +
                            List[i][2].Substring(3, 4) + "   " + 
                            List[i][2].Substring(7, 7) + "   " + 
                            List[i][2].Substring(14, 3);
                    }
                    else bRes = false;
                }
                GridViewTo.Rows.Add(List[i]);
                // Rows are added in list order and users cannot add rows, so Rows[i] is the row
                // just added.
                if (bRes == false)
                {
                    GridViewTo.Rows[i].DefaultCellStyle.BackColor = Color.Pink;
                    GridViewTo.Rows[i].DefaultCellStyle.SelectionBackColor = Color.Pink;
                    GridViewTo.Rows[i].DefaultCellStyle.SelectionForeColor = Color.Black;
                }
            }
        }
    }
}
