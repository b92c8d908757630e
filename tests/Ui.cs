using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives the windows that the code under test shows modally: a timer, which runs inside the
    /// modal loop, finds the window and acts on it as a user would.
    /// </summary>
    public static class Ui
    {
        /// <summary>Texts of the message boxes closed since Reset.</summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>The answer given to a message box with more than an OK button.</summary>
        public static DialogResult Answer = DialogResult.Yes;
        static readonly List<Func<bool>> pending = new List<Func<bool>>();
        static Timer boxes, actions;

        public static void Reset()
        {
            // Mono's file dialogs start in the last folder they used, else on the desktop, and stop
            // with a message when that folder is gone.
            System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            Messages.Clear();
            pending.Clear();
            Answer = DialogResult.Yes;
            // Two timers: a message box that an action brings up (inside the actions' tick) is
            // closed by the other one.
            if (boxes == null)
            {
                boxes = new Timer { Interval = 50 };
                boxes.Tick += CloseBoxes;
                boxes.Start();
                actions = new Timer { Interval = 50 };
                actions.Tick += (s, e) => { if (!Boxes().Any() && pending.Count > 0 && pending[0]()) pending.RemoveAt(0); };
                actions.Start();
            }
        }

        /// <summary>Runs act once on the next visible window of type T that was not open before.</summary>
        public static void When<T>(Action<T> act) where T : Form
        {
            When<T>(f => { act(f); return true; });
        }

        /// <summary>As When, but done is tried on each tick until it returns true.</summary>
        public static void When<T>(Func<T, bool> done) where T : Form
        {
            List<Form> before = Application.OpenForms.Cast<Form>().Where(x => x.Visible).ToList();
            pending.Add(() =>
            {
                T f = Application.OpenForms.Cast<Form>().OfType<T>().Except(Boxes().OfType<T>()).FirstOrDefault(x => x.Visible && !before.Contains(x));
                return f != null && done(f);
            });
        }

        static IEnumerable<Form> Boxes()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm").ToList();
        }

        static void CloseBoxes(object sender, EventArgs e)
        {
            foreach (Form f in Boxes())
            {
                if (f.DialogResult != DialogResult.None) continue;
                Messages.Add(Field(f, "msgbox_text").ToString());
                f.DialogResult = (MessageBoxButtons)Field(f, "msgbox_buttons") == MessageBoxButtons.OK ? DialogResult.OK : Answer;
            }
        }

        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>A control of a form by name, found through the fields of the form's class and its bases.</summary>
        public static T Get<T>(Form f, string name) where T : class
        {
            for (Type t = f.GetType(); ; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (fi != null) return fi.GetValue(f) as T;
            }
        }

        /// <summary>Runs act and returns what the report preview that it opens shows (its title, a line
        /// break, its text); the preview is closed. A timer of its own finds it, so that act may run
        /// inside another window's modal loop.</summary>
        public static string Preview(Action act)
        {
            string text = null;
            Timer closer = new Timer { Interval = 50 };
            closer.Tick += (s, e) =>
            {
                foreach (Form p in Application.OpenForms.Cast<Form>().Where(p => p.Visible && p.Controls.ContainsKey("txtReport")).ToList())
                {
                    text = p.Text + "\n" + p.Controls["txtReport"].Text;
                    p.Close();
                }
            };
            closer.Start();
            try { act(); }
            finally { closer.Dispose(); }
            return text;
        }

        /// <summary>Answers the next file dialog (Mono's dialog window) with the given file: types its
        /// name and clicks «Open»/«Save».</summary>
        public static void FileDialog(string path)
        {
            When<Form>(f =>
            {
                Form d = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.GetType().Name == "DialogForm");
                if (d == null) return false;
                object dlg = Field(d, "owner");
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg)).PerformClick();
                return true;
            });
        }

        /// <summary>Presses a button of a shown form as a user would; a hidden or disabled button fails the test.</summary>
        public static void Press(Form f, string button)
        {
            Button b = Get<Button>(f, button);
            Assert.True(b.Visible && b.Enabled, button + " can't be pressed");
            b.PerformClick();
        }

        /// <summary>Chooses a menu item of a form as a user would; a disabled item fails the test.</summary>
        public static void Menu(Form f, string item)
        {
            ToolStripMenuItem m = Get<ToolStripMenuItem>(f, item);
            Assert.True(m.Enabled, item + " can't be chosen");
            m.PerformClick();
        }

        /// <summary>Selects a list row alone and double-clicks it (the control raises its DoubleClick event).</summary>
        public static void DoubleClick(ListView lv, int row)
        {
            foreach (ListViewItem it in lv.Items) it.Selected = it.Index == row;
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lv, new object[] { EventArgs.Empty });
        }

        /// <summary>Selects a grid row and double-clicks its first cell (the grid raises CellDoubleClick).</summary>
        public static void DoubleClick(DataGridView grid, int row)
        {
            grid.CurrentCell = grid.Rows[row].Cells[0];
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row) });
        }
    }
}
