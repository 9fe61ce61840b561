/*
 * Runs the manufacturing dialog through Host against its seed data and checks what the dialog
 * shows and what a run or a preset writes to the database. Each test gets its own Host, and with
 * it a fresh server and database, so generated ids start from the first one. Modal answers are
 * passed in the order the forms appear, and Shown tells which forms actually came.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Service.Tests
{
    public class ProductManufacturingDialogTests
    {
        [Fact]
        public void OpeningShowsStocksAndBookingTypesModeless()
        {
            using (Host host = new Host())
            {
                host.Open();
                Assert.False(host.Dialog.Modal);
                // Four entries, one for each Stock row in the seed data.
                Assert.Equal(4, host.Get<ComboBox>("inputProductStockCombo").Items.Count);
                // The issue combo starts with the booking type of direction -1, and the receipt
                // combo with the one of direction 1.
                Assert.Equal("Kiadás", ((DataRowView)host.Get<ComboBox>("FromBookingCombo").Items[0])["Name"]);
                Assert.Equal("Bevét", ((DataRowView)host.Get<ComboBox>("ToStockBookingCombo").Items[0])["Name"]);
                Assert.Empty(host.Shown);
            }
        }

        [Fact]
        public void OperationShowsItsUnitAndDefaultNames()
        {
            using (Host host = new Host())
            {
                host.Open();
                host.Type("productOperationEdit", "100");
                Assert.Equal("[db]", host.Get<Label>("measureLabel").Text);
                Assert.Equal("Összetett termék összetevőinek kiadása", host.Get<TextBox>("FromReferTextBox").Text);
                Assert.Equal("Összetett termék bevételezése", host.Get<TextBox>("ToReferTextBox").Text);
                Assert.Equal("Gyártási melléktermék bevételezése", host.Get<TextBox>("ByProductTextBox").Text);
            }
        }

        [Fact]
        public void StockPicksTheOnlyTaxYearTheCurrentOneOrTheOneOfTheCurrentTaxYear()
        {
            using (Host host = new Host())
            {
                host.Open();
                host.Choose("mainProductStockCombo", 2);
                // Stock 2 has only voucher file 22. Stocks 4 and 1 each have one file per tax
                // year, and the expected files, 3 and 12, are the ones on tax year 2, the current
                // year.
                Assert.Equal(22, host.Get<ComboBox>("ToStockTaxyearCombo").SelectedValue);
                host.Choose("inputProductStockCombo", 4);
                Assert.Equal(3, host.Get<ComboBox>("FromStockTaxyearCombo").SelectedValue);
                host.Choose("inputProductStockCombo", 1);
                Assert.Equal(12, host.Get<ComboBox>("FromStockTaxyearCombo").SelectedValue);
            }
        }

        [Fact]
        public void PerformIssuesComponentsAndReceivesProductAtCostAndByProductsAtZero()
        {
            using (Host host = new Host())
            {
                host.Open();
                host.FillRun();
                // The first answer confirms the run, and the next four are pressed on the forms
                // that follow, so the last form met must be an information form.
                host.Perform("Igen", "OK", "OK", "OK", "OK");
                Assert.StartsWith("Információ", host.Shown.Last());
                DataTable moves = host.Query("SELECT s.Direction, s.StockId, m.ProductId, m.Quantity, m.UnitPrice, m.BillPrice, m.Rate, a.TypeId FROM Move m JOIN StockMove s ON s.Id = m.StockMoveId JOIN Avatar a ON a.Id = s.AvatarId ORDER BY m.Id");
                // 10 = 2 per unit × 5 of product 101 at 1200 and rate 1. The next row issues 8 × 5
                // = 40 of product 102 at 2.5 with rate 400, the earlier ExchangeRate row, since
                // the later one lies after the booking date. The receipt's bill price is 77000 / 5
                // = 15400.
                Assert.Equal(new object[] { -1, 1, 101, 10m, 1200m, DBNull.Value, 1m, 1 }, moves.Rows[0].ItemArray);
                Assert.Equal(new object[] { -1, 1, 102, 40m, 2.5m, DBNull.Value, 400m, 1 }, moves.Rows[1].ItemArray);
                // (5000 × 1 × 5 + 10 × 1200 + 40 × 2.5 × 400) / 5
                Assert.Equal(new object[] { 1, 2, 100, 5m, DBNull.Value, 15400m, DBNull.Value, 1 }, moves.Rows[2].ItemArray);
                // 2.5 = 0.5 by-product per unit × 5, received into stock 3 with unit and bill
                // price 0.
                Assert.Equal(new object[] { 1, 3, 103, 2.5m, 0m, 0m, DBNull.Value, 1 }, moves.Rows[3].ItemArray);
                DataTable relations = host.Query("SELECT FromAvatarId, ToAvatarId FROM AvatarRelation WHERE TypeId = 101 ORDER BY Id");
                // The issue, avatar 1, is linked to both receipts, avatars 2 and 3, with relation
                // type 101.
                Assert.Equal(new[] { "1 2", "1 3" }, relations.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]));
            }
        }

        [Fact]
        public void RequiredFieldLeftEmptyWarnsAndWritesNothing()
        {
            using (Host host = new Host())
            {
                host.Open();
                host.FillRun();
                // Clearing the quantity after FillRun leaves just that required field empty.
                host.Get<TextBox>("QuantityDecimalEdit").Text = string.Empty;
                host.Perform("OK");
                // The warning is the only form met, so no confirmation was asked.
                Assert.Equal(new[] { "Figyelmeztetés: Kötelező mező nincs kitöltve!" }, host.Shown);
                Assert.Equal(0, host.Query("SELECT COUNT(*) FROM Avatar").Rows[0][0]);
            }
        }

        [Fact]
        public void PlannedIssueIsDeletedAndTheRunStops()
        {
            using (Host host = new Host())
            {
                host.Open();
                host.FillRun();
                // The second form is cancelled, and the run must end with the warning and leave no
                // Avatar or Move row behind.
                host.Perform("Igen", "Mégse", "OK");
                Assert.Equal("Figyelmeztetés: Nem keletkezett kiadás, művelet megszakítva!", host.Shown.Last());
                Assert.Equal(0, host.Query("SELECT COUNT(*) FROM Avatar").Rows[0][0]);
                Assert.Equal(0, host.Query("SELECT COUNT(*) FROM Move").Rows[0][0]);
            }
        }

        [Fact]
        public void PlannedReceiptIsDeletedOnRequestAndTheIssueStays()
        {
            using (Host host = new Host())
            {
                host.Open();
                host.FillRun();
                // Cancelling the third form and confirming the last one keeps only the issue: one
                // avatar of type 1 whose stock move has direction -1.
                host.Perform("Igen", "OK", "Mégse", "OK", "Igen");
                Assert.Equal(new object[] { 1, -1 }, host.Query("SELECT a.TypeId, s.Direction FROM Avatar a JOIN StockMove s ON s.AvatarId = a.Id").Rows.Cast<DataRow>().Single().ItemArray);
            }
        }

        [Fact]
        public void PresetsAreSavedRestoredOverwrittenAndDeleted()
        {
            using (Host host = new Host())
            {
                host.Open();
                host.FillRun();
                // "OK:Asztal" types the preset name into the name form and presses OK, and the
                // second answer closes the form that follows.
                host.Menu("SaveNewToolStripMenuItem", "OK:Asztal", "OK");
                Assert.Contains("f22180fd-b5a7-415c-89a5-623c19f035cf", host.Query("SELECT Id FROM PluginParam").Rows[0][0].ToString());

                // The single stored preset is applied when the dialog opens again.
                host.Reopen();
                Assert.Equal("100", host.Get<Control>("productOperationEdit").Text);
                // 12 and 32 are the tax-year-2 voucher files of stocks 1 and 3, restored from the
                // preset.
                Assert.Equal(12, host.Get<ComboBox>("FromStockTaxyearCombo").SelectedValue);
                Assert.Equal(32, host.Get<ComboBox>("ByProductStockTaxyearCombo").SelectedValue);

                host.Choose("mainProductStockCombo", 4);
                // Save overwrites the preset in use with stock 4, and choosing preset 1 after
                // adding a second one shows that the change was kept.
                host.Menu("SaveToolStripMenuItem", "OK");
                host.Menu("SaveNewToolStripMenuItem", "OK:Egyéb", "OK");
                host.Choose("paramCombo", 1);
                Assert.Equal(4, host.Get<ComboBox>("mainProductStockCombo").SelectedValue);
                Assert.Equal("Asztal", host.Get<ComboBox>("paramCombo").Text);

                // Deleting the chosen preset leaves only Egyéb, which the reopened dialog shows.
                host.Menu("DeleteToolStripMenuItem", "Igen", "OK");
                host.Reopen();
                Assert.Equal("Egyéb", host.Get<ComboBox>("paramCombo").Text);
            }
        }

        [Fact]
        public void PresetWithoutNameWarnsAndSavesNothing()
        {
            using (Host host = new Host())
            {
                host.Open();
                // "OK:" presses OK with an empty name.
                host.Menu("SaveNewToolStripMenuItem", "OK:", "OK");
                Assert.Equal("Figyelmeztetés: Név nincs megadva", host.Shown.Last());
                Assert.Equal(0, host.Query("SELECT COUNT(*) FROM PluginParam").Rows[0][0]);
            }
        }

        [Fact]
        public void RunFromTheRestoredPresetReceivesTheByProducts()
        {
            using (Host host = new Host())
            {
                host.Open();
                host.FillRun();
                host.Menu("SaveNewToolStripMenuItem", "OK:Asztal", "OK");
                host.Reopen();
                // The unit label shows the operation was loaded from the preset without its code
                // being typed.
                Assert.Equal("[db]", host.Get<Label>("measureLabel").Text);
                host.Get<TextBox>("QuantityDecimalEdit").Text = "5";
                host.Perform("Igen", "OK", "OK", "OK", "OK");
                // 2.5 = 0.5 per unit × 5, received into stock 3, the preset's by-product stock.
                Assert.Equal(2.5m, host.Query("SELECT m.Quantity FROM Move m JOIN StockMove s ON s.Id = m.StockMoveId WHERE s.StockId = 3 AND m.ProductId = 103").Rows[0][0]);
            }
        }
    }
}
