/*
 * Checks that PartnerIdentTypes gives a combo box a binding source, value member and display
 * member that yield exactly two entries. It also checks that its Name method returns the same text
 * the combo shows for each Value.
 */
using System.Windows.Forms;
using Xunit;

namespace Service.Tests
{
    public class PartnerIdentTypesTests
    {
        [Fact]
        public void ComboBoxBoundToTheListShowsBothTypesWithTheirIds()
        {
            using (Form form = new Form())
            using (ComboBox combo = new ComboBox { DataSource = PartnerIdentTypes.NamesBindingSource, ValueMember = PartnerIdentTypes.ValueMember, DisplayMember = PartnerIdentTypes.DisplayMember })
            {
                form.Controls.Add(combo);
                // Showing the form gives the combo a binding context, so the data source fills
                // Items.
                form.Show();
                Assert.Equal(2, combo.Items.Count);
                combo.SelectedIndex = 1;
                Assert.Equal((int)PartnerIdentTypes.Value.Name, combo.SelectedValue);
                Assert.Equal("partner neve", combo.Text);
                Assert.Equal("azonosító", PartnerIdentTypes.Name(PartnerIdentTypes.Value.PartNo));
                Assert.Equal("partner neve", PartnerIdentTypes.Name(PartnerIdentTypes.Value.Name));
            }
        }
    }
}
