/*
 * Loads the line pairs from the text file RelationTxt in the application start folder into the
 * static list _Relation, which other code reads after Load has run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace RR
{
    public static class Realationship
    {

        // Неизменяемый справочник соотношений 'Основания для внесения изменений' и 'Вид изменения'
        public static List<string[]> _Relation = new List<string[]>();

        public static void Load()
        {
            if (File.Exists(Application.StartupPath + @"\RelationTxt"))
            {
                string[] all = File.ReadAllLines(Application.StartupPath + @"\RelationTxt", Encoding.Default);
                if (all.Length > 0)
                {
                    string[] item;
                    foreach (string s in all)
                    {
                        item = s.Split('|');
                        // Lines with no '|' or with more than one are skipped without notice. The
                        // list is never cleared, so a second Load appends every pair again.
                        if (item.Length == 2)
                            _Relation.Add(item); 
                    }
                }
            }
            else
            {
                // When the file is missing, only this message appears, and _Relation stays as it
                // was.
                MessageBox.Show("Отсутсвует справочник соотношений 'Вид изменения' и 'Основания для внесения изменений'.", "Внмание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


       


    }
}
