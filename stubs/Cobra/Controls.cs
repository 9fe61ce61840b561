// Stands in for the host program's library: its edit controls.
using System;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Cobra.Custom
{
    public class CComboBox : ComboBox
    {
        private IBindingList boundList;

        // Mono's combo box can show an item's text with nothing selected; no selection shows no text.
        public override int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                base.SelectedIndex = value;
                if (value == -1)
                {
                    Text = string.Empty;
                }
            }
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            if (boundList != null)
            {
                boundList.ListChanged -= BoundListChanged;
            }
            boundList = DataSource as IBindingList;
            if (boundList != null)
            {
                boundList.ListChanged += BoundListChanged;
            }
        }

        // Mono's combo box misses the rows of a binding source that was bound while initializing; binding it
        // again shows them.
        private void BoundListChanged(object sender, ListChangedEventArgs e)
        {
            if (Items.Count != boundList.Count)
            {
                object source = DataSource;
                string displayMember = DisplayMember;
                string valueMember = ValueMember;
                DataSource = null;
                DataSource = source;
                DisplayMember = displayMember;
                ValueMember = valueMember;
            }
        }
    }

    // Sizes itself to its text.
    public class CLabel : Label
    {
        public CLabel()
        {
            AutoSize = true;
        }
    }

    // Sizes itself to its text.
    public class TextLabel : Label
    {
        public TextLabel()
        {
            AutoSize = true;
        }
    }

    // A button whose click opens its menu under it.
    public class SplitButton : Button
    {
        public ContextMenuStrip SplitMenuStrip { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (SplitMenuStrip != null)
            {
                SplitMenuStrip.Show(this, new Point(0, Height));
            }
        }
    }

    public class DecimalEdit : TextBox
    {
        // The typed number, or DBNull when the field holds none.
        public object Value
        {
            get
            {
                decimal value;
                return decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value) ? (object)value : DBNull.Value;
            }
            set { Text = value is decimal ? ((decimal)value).ToString(CultureInfo.CurrentCulture) : string.Empty; }
        }

        public INullable DataField
        {
            get { return Value is decimal ? new SqlDecimal((decimal)Value) : SqlDecimal.Null; }
        }
    }
}

namespace Cobra.Conto.Product
{
    // The id of a product that has a manufacturing operation.
    public class ProductOperationEdit : TextBox
    {
        private string committedText = string.Empty;

        // Raised when the user leaves the field after changing it, not when code sets Value.
        public event EventHandler DataChangeCommitted;

        public object Value
        {
            get
            {
                int value;
                return int.TryParse(Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value) ? (object)value : DBNull.Value;
            }
            set
            {
                Text = value is int ? ((int)value).ToString(CultureInfo.CurrentCulture) : string.Empty;
                committedText = Text;
            }
        }

        public INullable DataField
        {
            get { return Value is int ? new SqlInt32((int)Value) : SqlInt32.Null; }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (Text != committedText)
            {
                committedText = Text;
                if (DataChangeCommitted != null)
                {
                    DataChangeCommitted(this, EventArgs.Empty);
                }
            }
        }
    }
}
