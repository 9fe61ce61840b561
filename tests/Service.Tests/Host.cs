/*
 * Drives the manufacturing dialog end to end. The constructor starts a SQL Server process from the
 * stubs directory on a new database built from schema.sql plus Data, points the connection string
 * at the port that process reports, and sets the session globals. Open, Type, Choose, Perform and
 * Menu act on the dialog as a user would. Before acting, each of them queues the answers for the
 * modal forms the action will raise, and a timer polls for those forms and presses their buttons.
 * Shown records every modal met, and Query reads the database back so a test can check what was
 * written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cobra.Base;
using Cobra.Conto.Login;
using Service.Manufacturing;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Service.Tests
{
    // Starts the SQL Server stand-in on a fresh database (schema.sql and the test's data), sets the host session and
    // opens the dialog as the handler does; modal forms are answered as a user would, by pressing their buttons.
    public sealed class Host : IDisposable
    {
        /// <summary>
        /// Seed rows run after the schema, and the expected ids and prices in the tests trace back
        /// to them. For example, stock 1 has voucher files 11 and 12, one per tax year, and
        /// operation 100 takes 2 of product 101 and 8 of product 102 per unit.
        /// </summary>
        public const string Data = @"
INSERT INTO SystemProfile VALUES ('Data.Language.Default', 'hu');
INSERT INTO Stock VALUES (1, 'Alkatrész'), (2, 'Késztermék'), (3, 'Melléktermék'), (4, 'Egyéb');
INSERT INTO TaxYear VALUES (1, '2025', 1, 1), (2, '2026', 1, 1);
INSERT INTO StockVoucherFile VALUES (11, 1, 1), (12, 1, 2), (22, 2, 2), (32, 3, 2), (2, 4, 1), (3, 4, 2);
INSERT INTO StockVoucherFileUser VALUES (11, 1), (12, 1), (22, 1), (32, 1), (2, 1), (3, 1);
INSERT INTO StockMoveBookingType VALUES (1, 'Bevét', 1), (2, 'Kiadás', -1);
INSERT INTO Measure VALUES (1, 'db'), (2, 'kg');
INSERT INTO Product VALUES (100, 1, NULL, 1), (101, 2, 1200, 1), (102, 1, 2.5, 2), (103, 2, 0, 1);
INSERT INTO ProductName VALUES (100, 'hu', 'Asztal'), (101, 'hu', 'Faanyag'), (102, 'hu', 'Csavar'), (103, 'hu', 'Fűrészpor');
INSERT INTO ProductOperation VALUES (100, 1, 5000);
INSERT INTO ProductOperationInputProduct VALUES (100, 101, 2), (100, 102, 8);
INSERT INTO ProductOperationByProduct VALUES (100, 103, 0.5);
INSERT INTO ExchangeRate VALUES ('2026-01-01', 1, 2, 1, 400), ('2026-12-14', 1, 2, 1, 999);
";
        private readonly Process server;
        private readonly Queue<string> answers = new Queue<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread's message loop, so it keeps firing inside a
        /// modal form's own loop while the call that showed that form is still blocked.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 20 };

        public Host()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the output folder to the solution root, so the tests must run from
            // somewhere under the folder that holds Service.slnx.
            while (!File.Exists(Path.Combine(root, "Service.slnx")))
            {
                root = Path.GetDirectoryName(root);
            }
            string stubs = Path.Combine(root, "stubs", "SqlServer");
            // GetTempFileName creates the data file, and its path with .db added also names the
            // database file.
            string data = Path.GetTempFileName();
            File.WriteAllText(data, Data);
            server = Process.Start(new ProcessStartInfo("dotnet", string.Format("\"{0}\" 0 \"{1}.db\" \"{2}\" \"{1}\"", Path.Combine(stubs, "bin", "Debug", "net10.0", "SqlServer.dll"), data, Path.Combine(stubs, "schema.sql")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            Globals.ConnectionString = "Data Source=127.0.0.1," + server.StandardOutput.ReadLine().Split(':').Last() + ";User ID=sa;Password=sa";
            // User 1 is linked to every voucher file in Data, and tax year 2 is the year the
            // tax-year combos are expected to pick.
            ContoUser.Id = 1;
            Globals.CurrentTaxYearId = 2;
            Globals.CurrentBookingDate.NativeValue = new DateTime(2026, 12, 13);
            timer.Tick += delegate { AnswerModal(); };
            timer.Start();
        }

        public ActionBase Dialog { get; private set; }

        // The texts of the modal forms answered, in order: caption and labels.
        public List<string> Shown { get; } = new List<string>();

        public void Open(params string[] modalAnswers)
        {
            // Answers are queued before Show, since Show can raise modal forms before it returns.
            Answer(modalAnswers);
            new ProductManufacturingDialogHandler().Show();
            Dialog = Application.OpenForms.OfType<ActionBase>().Last();
        }

        public void Reopen(params string[] modalAnswers)
        {
            // Closing first makes the next Open build a new dialog, which starts from what is
            // stored, such as saved presets.
            Dialog.Close();
            Open(modalAnswers);
        }

        public T Get<T>(string name) where T : Control
        {
            // Searches nested containers too, and Single throws when the name matches no control
            // or several.
            return (T)Dialog.Controls.Find(name, true).Single();
        }

        // Picks an entry and commits it, as with the mouse.
        public void Choose(string comboName, object value)
        {
            ComboBox combo = Get<ComboBox>(comboName);
            combo.SelectedValue = value;
            // Setting SelectedValue from code does not raise SelectionChangeCommitted, so the
            // protected handler is invoked directly to run the dialog's reaction.
            Raise(combo, "OnSelectionChangeCommitted");
        }

        // Types into a field and leaves it.
        public void Type(string name, string text)
        {
            Control control = Get<Control>(name);
            control.Text = text;
            // Setting Text alone would not fire Leave, and Leave is what makes the dialog react,
            // for example loading the operation typed by FillRun.
            Raise(control, "OnLeave");
        }

        public void Perform(params string[] modalAnswers)
        {
            Answer(modalAnswers);
            // The run button is found by its text among all nested controls, not by its name.
            Descendants(Dialog).OfType<Button>().Single(b => b.Text == "Végrehajtás").PerformClick();
        }

        public void Menu(string item, params string[] modalAnswers)
        {
            Answer(modalAnswers);
            // Menu items are looked up by their Name in the split button's strip.
            Get<Cobra.Custom.SplitButton>("SaveBtn").SplitMenuStrip.Items[item].PerformClick();
        }

        // A run of 5 of operation 100: components from stock 1, product to stock 2, by-products to stock 3.
        public void FillRun()
        {
            Type("productOperationEdit", "100");
            Get<TextBox>("QuantityDecimalEdit").Text = "5";
            Choose("inputProductStockCombo", 1);
            Choose("mainProductStockCombo", 2);
            Choose("ByProductStockCombo", 3);
        }

        public DataTable Query(string sql)
        {
            DataTable table = new DataTable();
            // Each query opens its own connection, and the adapter opens and closes it around
            // Fill.
            using (SqlDataAdapter adapter = new SqlDataAdapter(sql, Globals.ConnectionString))
            {
                adapter.Fill(table);
            }
            return table;
        }

        public void Dispose()
        {
            // Stopping the timer first keeps ticks from answering forms while the dialog closes.
            timer.Dispose();
            Dialog?.Close();
            server.Kill();
        }

        private void Answer(string[] modalAnswers)
        {
            foreach (string answer in modalAnswers)
            {
                // The queue outlives the call, so unused answers stay for later modals, first in,
                // first out.
                answers.Enqueue(answer);
            }
        }

        // An answer is a button's text, or "Button:text" to type the text first; an unexpected form is noted and closed.
        private void AnswerModal()
        {
            // The last visible modal form in the open-forms list is taken as the one currently
            // waiting.
            Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (modal == null)
            {
                return;
            }
            // The form is recorded before it is answered, so Shown also lists every form that was
            // answered as planned.
            Shown.Add(modal.Text + ": " + string.Join(" ", Descendants(modal).OfType<Label>().Select(l => l.Text)));
            if (answers.Count == 0)
            {
                // When no answer is queued, the form is closed unanswered, and an extra
                // "unexpected" entry follows its text in Shown.
                Shown.Add("unexpected");
                modal.Close();
                return;
            }
            // Splitting into at most two parts keeps later colons in the text. "OK:a:b" types
            // "a:b" and presses OK, and "OK:" types an empty text.
            string[] answer = answers.Dequeue().Split(new[] { ':' }, 2);
            if (answer.Length > 1)
            {
                Descendants(modal).OfType<TextBox>().First().Text = answer[1];
            }
            Descendants(modal).OfType<Button>().Single(b => b.Text == answer[0]).PerformClick();
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            // Depth-first, with each control listed before its children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        private static void Raise(Control control, string method)
        {
            // GetMethod with NonPublic also finds the protected On... methods that the control
            // inherits from Control, which take EventArgs here.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
