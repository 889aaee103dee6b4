using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Com.Server.AppCode.DAO;
using Com.TELMEBEX;

namespace TELMEBEX.Tests
{
    /// <summary>
    /// What the tests share: a fresh database, and answering the windows a job opens.
    /// </summary>
    public static class TestSupport
    {
        /// <summary>Deletes the data file and starts the program's data layer anew, as the first start does.</summary>
        public static void FreshDatabase()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            File.Delete(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "KHData.dat"));
            Program.Init();
        }

        /// <summary>
        /// Runs action; every form it opens (a MessageBox included) is handed to onForm once, from a
        /// timer, so that modal windows can be answered. Returns the texts of the MessageBoxes shown.
        /// </summary>
        public static List<string> WithForms(Action action, Action<Form> onForm)
        {
            List<string> messages = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            foreach (Form f in Application.OpenForms) seen.Add(f);
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(OpenForms()))
                {
                    if (!seen.Add(f)) continue;
                    if (f.GetType().Name == "MessageBoxForm")
                        messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    onForm(f);
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return messages;
        }

        /// <summary>Runs action, answering each MessageBox with the button of that text (OK, Yes, No, ...).</summary>
        public static List<string> AnswerMessageBoxes(string buttonText, Action action)
        {
            return WithForms(action, delegate (Form f) { if (f.GetType().Name == "MessageBoxForm") Click(f, buttonText); });
        }

        /// <summary>Clicks the button of that text on the form.</summary>
        public static void Click(Form form, string buttonText)
        {
            foreach (Control c in form.Controls)
            {
                Button b = c as Button;
                if (b != null && b.Text.Replace("&", "") == buttonText) { b.PerformClick(); return; }
            }
            throw new InvalidOperationException("no button " + buttonText + " on " + form.Text);
        }

        public static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }

        /// <summary>Reads the program's database directly, to see what a job saved.</summary>
        public static DataTable Query(string sql)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection conn = new SQLiteConnection(ExecuteData.dbconnect))
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(sql, conn))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>Writes the program's database directly, to set up a case.</summary>
        public static void Exec(string sql)
        {
            using (SQLiteConnection conn = new SQLiteConnection(ExecuteData.dbconnect))
            {
                conn.Open();
                new SQLiteCommand(sql, conn).ExecuteNonQuery();
            }
        }
    }
}
