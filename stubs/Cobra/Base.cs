// Stands in for the host program's library: the base form of actions and its message and input boxes.
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Cobra.Conto.Login;

namespace Cobra.Base
{
    public class ActionBase : Form
    {
        protected Panel MainPanel = new Panel { Dock = DockStyle.Fill };
        protected Panel DataPanel = new Panel { Dock = DockStyle.Fill };
        protected Panel FunctionPanel = new Panel { Dock = DockStyle.Bottom, Height = 39 };
        protected Panel FunctionSeparatorPanel = new Panel { Dock = DockStyle.Top, Height = 1, BackColor = SystemColors.ControlDark };
        protected Panel ButtonsPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false };
        protected SqlConnection Connection;

        public ActionBase()
        {
            Button performButton = new Button { Text = "Végrehajtás", Width = 85 };
            performButton.Click += delegate { OnPerformAction(); };
            Button closeButton = new Button { Text = "Bezárás", Width = 85, DialogResult = DialogResult.Cancel };
            closeButton.Click += delegate { Close(); };
            ButtonsPanel.Controls.Add(performButton);
            ButtonsPanel.Controls.Add(closeButton);
            FunctionPanel.Controls.Add(ButtonsPanel);
            FunctionPanel.Controls.Add(FunctionSeparatorPanel);
            MainPanel.Controls.Add(DataPanel);
            MainPanel.Controls.Add(FunctionPanel);
            Controls.Add(MainPanel);
            CancelButton = closeButton;
            StartPosition = FormStartPosition.CenterParent;
        }

        protected virtual void OnPerformAction()
        {
        }

        protected virtual void SafeLoad()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                SafeLoad();
            }
            catch (Exception ex)
            {
                CMessageBox.Warning(this, ex);
            }
        }

        // Opens the session's connection object and hands it to every field that takes one (the TableAdapters).
        protected void SetConnection()
        {
            Connection = new SqlConnection(Globals.ConnectionString);
            foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                object value = field.GetValue(this);
                PropertyInfo property = value == null ? null : value.GetType().GetProperty("Connection", typeof(SqlConnection));
                if (property != null && property.CanWrite)
                {
                    property.SetValue(value, Connection, null);
                }
            }
        }

        public void SafeShow(IWin32Window owner)
        {
            Show(owner);
        }

        public DialogResult SafeShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner);
        }
    }

    public class InvalidValueException : Exception
    {
        public InvalidValueException(string message) : base(message)
        {
        }
    }

    public static class CMessageBox
    {
        public const string MsgErrNotNull = "Kötelező mező nincs kitöltve!";
        public const string CapConfirmation = "Megerősítés";

        public static void Warning(IWin32Window owner, string text)
        {
            Show(owner, text, "Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        public static void Warning(IWin32Window owner, Exception exception)
        {
            Warning(owner, exception.Message);
        }

        public static void Success()
        {
            Success(null);
        }

        public static void Success(IWin32Window owner)
        {
            Show(owner, "A művelet sikeresen befejeződött.", "Információ", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            DialogResult[] results = buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No } : new[] { DialogResult.OK };
            return SmallDialog.Show(owner, caption, text, null, defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0, results);
        }
    }

    public static class CInputBox
    {
        public static DialogResult Show(IWin32Window owner, string caption, string prompt, ref string value)
        {
            TextBox input = new TextBox { Text = value, Width = 260 };
            DialogResult result = SmallDialog.Show(owner, caption, prompt, input, 0, DialogResult.OK, DialogResult.Cancel);
            if (result == DialogResult.OK)
            {
                value = input.Text;
            }
            return result;
        }
    }

    // A plain modal form: a text, an optional input field and a row of buttons.
    internal static class SmallDialog
    {
        internal static DialogResult Show(IWin32Window owner, string caption, string text, Control input, int defaultButton, params DialogResult[] results)
        {
            using (Form form = new Form { Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink })
            {
                FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(10) };
                panel.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(400, 0) });
                if (input != null)
                {
                    panel.Controls.Add(input);
                }
                FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
                foreach (DialogResult result in results)
                {
                    buttons.Controls.Add(new Button { Text = ButtonText(result), DialogResult = result });
                }
                panel.Controls.Add(buttons);
                form.Controls.Add(panel);
                form.AcceptButton = (Button)buttons.Controls[defaultButton];
                form.CancelButton = (Button)buttons.Controls[results.Length - 1];
                form.ActiveControl = input ?? buttons.Controls[defaultButton];
                return form.ShowDialog(owner);
            }
        }

        private static string ButtonText(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.Yes: return "Igen";
                case DialogResult.No: return "Nem";
                case DialogResult.Cancel: return "Mégse";
                default: return "OK";
            }
        }
    }
}
