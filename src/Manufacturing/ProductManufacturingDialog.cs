/*
 * Runs one manufacturing operation. For the chosen operation and quantity it issues the input
 * products from one stock, can receive the finished product into a second stock at a price built
 * from the issue cost, and can receive by-products into a third. AvatarRelation rows link the
 * issue to each receipt. OnPerformAction must call MakeStockMoveOut first, because the receipt
 * methods read the stockMoveOutAvatarId it stores. The stockMove*Id fields and the CheckByProduct
 * table carry state between these steps. Named presets are kept as one XML value in a single
 * PluginParam row, keyed by mGuid, and FillSettings copies them onto the controls.
 */
using System;
using System.Windows.Forms;
using Cobra.Util;
using Cobra.Base;
using Cobra.Conto.Product;
using Cobra.Conto.Service;
using Cobra.Conto.Stock;
using Cobra.Conto.Data;
using Cobra.Conto.Login;
using Cobra.Custom;
using System.Data.SqlClient;
using System.Data;

namespace Service.Manufacturing
{
    partial class ProductManufacturingDialog : ActionBase
    {
        /// <summary>
        /// Builds the controls first and then sets up the connection through the inherited
        /// SetConnection. The table adapters used later take that connection from base.Connection.
        /// </summary>
        public ProductManufacturingDialog()
        {
            InitializeComponent();
            SetConnection();
        }

        /// <summary>
        /// Fills the booking-type and stock lookup tables before anything else, so the bound combos
        /// have rows when presets are applied. ClearParams then empties every selection, because a
        /// bound combo would otherwise show its first row. If there is exactly one preset,
        /// paramCombo already points at it, so FillSettings applies it straight away. With zero
        /// presets, or with several, the combo is deselected and the user chooses.
        /// </summary>
        protected override void SafeLoad()
        {
            stockMoveBookingTypeInTableAdapter.Fill(productManufacturingDataSet.StockMoveBookingTypeIn);
            stockMoveBookingTypeOutTableAdapter.Fill(productManufacturingDataSet.StockMoveBookingTypeOut);
            stockTableAdapter.Fill(productManufacturingDataSet.Stock);
            LoadParam();
            ClearParams();
            if (paramCombo.Items.Count == 1)
            {
                FillSettings();
            }
            else
            {
                paramCombo.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Rebuilds the PluginParam table from the database for this dialog's key. Afterwards there
        /// is always exactly one row at Rows[0] for UpdateParam to write into.
        /// </summary>
        private void LoadParam()
        {
            productManufacturingDataSet.PluginParam.Rows.Clear();
            pluginParamTableAdapter.Fill(productManufacturingDataSet.PluginParam, mGuid);
            // If a row exists, its XML is read into the param dataset. A parse failure only shows
            // a warning, and the param dataset stays as it was.
            if (productManufacturingDataSet.PluginParam.Rows.Count > 0)
            {
                try
                {
                    Cobra.Util.PluginParam.ReadXml(productManufacturingParamDataSet, (String)productManufacturingDataSet.PluginParam.Rows[0]["Value"]);
                }
                catch (Exception ex)
                {
                    Cobra.Base.CMessageBox.Warning(this, ex);
                }
            }
            else
            {
                // No stored row yet, so an in-memory row with an empty Value is added. The first
                // UpdateParam call sends it to the database through the adapter's Update.
                ProductManufacturingDataSet.PluginParamRow newPluginParamRow = productManufacturingDataSet.PluginParam.NewPluginParamRow();
                newPluginParamRow.Id = mGuid;
                newPluginParamRow.Value = String.Empty;
                productManufacturingDataSet.PluginParam.AddPluginParamRow(newPluginParamRow);
            }
        }

        /// <summary>
        /// Runs the whole operation as separate steps, and each step commits its own transaction.
        /// If a later step fails, the moves already committed stay in the database. The catch below
        /// only reports the failure.
        /// </summary>
        protected override void OnPerformAction()
        {
            // Stock, tax year, a non-zero quantity and operation are required for the issue and main
            // receipt; the by-product fields are checked later and only when used.
            if (
                (inputProductStockCombo.SelectedValue == null) ||
                (mainProductStockCombo.SelectedValue == null) ||
                (QuantityDecimalEdit.DataField.IsNull) ||
                ((decimal)QuantityDecimalEdit.Value == 0) ||
                (productOperationEdit.DataField.IsNull) ||
                (FromStockTaxyearCombo.SelectedValue == null) ||
                (ToStockTaxyearCombo.SelectedValue == null)
                )
            {
                CMessageBox.Warning(this, CMessageBox.MsgErrNotNull);
                return;
            }

            // Asks for confirmation, with No as the default button. Any answer other than Yes
            // leaves without touching the database.
            if (CMessageBox.Show(this, "Művelet indulhat?", string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            // Resets the ids left by a previous run, so that a relation or delete never points at
            // an old move.
            stockMoveOutId = 0;
            stockMoveInId = 0;
            stockMoveOutAvatarId = 0;
            stockMoveInAvatarId = 0;

            // Opens the shared connection only if it is closed, and the finally block closes it
            // only in that case. A connection that was already open is left open.
            bool isDisconnectRequired = false;
            SqlConnection workConnection = base.Connection;
            try
            {
                if (workConnection.State == ConnectionState.Closed)
                {
                    workConnection.Open();
                    isDisconnectRequired = true;
                }

                SqlTransaction transaction = null;
                try
                {
                    // Saves the issue move and opens it in StockMoveDialog. Its bool result is
                    // ignored; only the move type read back below decides whether to go on.
                    MakeStockMoveOut(workConnection);

                    // GetStockMoveType returns 0 when no move row is found for the id. Both 0 and
                    // 2 stop the operation here, before any receipt is made.
                    switch (GetStockMoveType(stockMoveOutId, workConnection))
                    {
                        case 0:
                            CMessageBox.Warning(this, "Nem keletkezett kiadás, művelet megszakítva!");
                            return;
                        case 2:
                            // For type 2, the Avatar row of the issue just created is deleted in
                            // its own transaction before the operation is abandoned.
                            using (SqlCommand command = new SqlCommand())
                            {
                                transaction = workConnection.BeginTransaction();
                                command.Connection = workConnection;
                                command.Transaction = transaction;
                                command.Parameters.Clear();
                                command.CommandText = "DELETE FROM [dbo].[Avatar] WHERE ([Id] = @AvatarId)";
                                command.Parameters.Add(new SqlParameter("@AvatarId", stockMoveOutAvatarId));
                                command.ExecuteNonQuery();
                                transaction.Commit();
                            }
                            CMessageBox.Warning(this, "Nem keletkezett kiadás, művelet megszakítva!");
                            return;
                        default:
                            break;
                    }

                    // The finished-product receipt is made only when its checkbox is ticked. When
                    // it is not, the by-product step below can still run.
                    if (ProductInCheckBox.Checked)
                    {
                        MakeStockMoveIn(workConnection);
                        // A result of 0 only warns, and the relation is still written. For 2, Yes
                        // deletes the receipt's Avatar row and returns, which also skips the
                        // by-product step and the success message. No keeps the receipt and
                        // carries on.
                        switch (GetStockMoveType(stockMoveInId, workConnection))
                        {
                            case 0:
                                CMessageBox.Warning(this, "Nem keletkezett bevételezés (termék)!");
                                break;
                            case 2:
                                CMessageBox.Warning(this, "Véglegesített kiadás, és tervezett bevételezés mozgás rögzítésre került!");
                                if (CMessageBox.Show(this, "Tervezett bevételezés mozgást törölni?", string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    using (SqlCommand command = new SqlCommand())
                                    {
                                        transaction = workConnection.BeginTransaction();
                                        command.Connection = workConnection;
                                        command.Transaction = transaction;
                                        command.Parameters.Clear();
                                        command.CommandText = "DELETE FROM [dbo].[Avatar] WHERE ([Id] = @AvatarId)";
                                        command.Parameters.Add(new SqlParameter("@AvatarId", stockMoveInAvatarId));
                                        command.ExecuteNonQuery();
                                        transaction.Commit();
                                    }
                                    return;
                                }
                                break;
                            default:
                                break;
                        }

                        // Links the issue's avatar to the receipt's avatar with type 101 and
                        // today's date. This is the same relation row the by-product step writes.
                        using (SqlCommand command = new SqlCommand())
                        {
                            transaction = workConnection.BeginTransaction();
                            command.Connection = workConnection;
                            command.Transaction = transaction;
                            command.CommandText = @"INSERT INTO AvatarRelation (FromAvatarId, ToAvatarId, TypeId, Created, Name, IsDefault) VALUES (@FromAvatarId, @ToAvatarId, @TypeId, @Created, @Name, @IsDefault)";
                            command.Parameters.Clear();
                            command.Parameters.Add(new SqlParameter("@FromAvatarId", stockMoveOutAvatarId));
                            command.Parameters.Add(new SqlParameter("@ToAvatarId", stockMoveInAvatarId));
                            command.Parameters.Add(new SqlParameter("@TypeId", 101));
                            command.Parameters.Add(new SqlParameter("@Created", DateTime.Today));
                            command.Parameters.Add(new SqlParameter("@Name", "Összetett termék (egyszerűsített) gyártás"));
                            command.Parameters.Add(new SqlParameter("@IsDefault", false));
                            command.ExecuteNonQuery();
                            transaction.Commit();
                        }
                    }

                    // By-products are received only if the checkbox is ticked, a stock and tax
                    // year are chosen, and CheckByProduct has rows.
                    // productOperationEdit_DataChangeCommitted fills that table for the current
                    // operation.
                    if (ByProductInCheckBox.Checked && ByProductStockCombo.SelectedValue != null && ByProductStockTaxyearCombo.SelectedValue != null && productManufacturingDataSet.CheckByProduct.Rows.Count > 0)
                    {

                        // MakeByProductMoveIn overwrites stockMoveInId and stockMoveInAvatarId.
                        // The checks and the relation below therefore refer to the by-product
                        // receipt, not the finished-product one.
                        MakeByProductMoveIn(workConnection);
                        switch (GetStockMoveType(stockMoveInId, workConnection))
                        {
                            case 0:
                                CMessageBox.Warning(this, "Nem keletkezett bevételezés (gyártási melléktermék)!");
                                break;
                            case 2:
                                CMessageBox.Warning(this, "Tervezett bevételezés mozgás (gyártási melléktermék) rögzítésre került!");
                                if (CMessageBox.Show(this, "Tervezett bevételezés mozgást törölni?", string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    using (SqlCommand command = new SqlCommand())
                                    {
                                        transaction = workConnection.BeginTransaction();
                                        command.Connection = workConnection;
                                        command.Transaction = transaction;
                                        command.Parameters.Clear();
                                        command.CommandText = "DELETE FROM [dbo].[Avatar] WHERE ([Id] = @AvatarId)";
                                        command.Parameters.Add(new SqlParameter("@AvatarId", stockMoveInAvatarId));
                                        command.ExecuteNonQuery();
                                        transaction.Commit();
                                    }
                                    return;
                                }
                                break;
                            default:
                                break;
                        }

                        using (SqlCommand command = new SqlCommand())
                        {
                            transaction = workConnection.BeginTransaction();
                            command.Connection = workConnection;
                            command.Transaction = transaction;
                            command.CommandText = @"INSERT INTO AvatarRelation (FromAvatarId, ToAvatarId, TypeId, Created, Name, IsDefault) VALUES (@FromAvatarId, @ToAvatarId, @TypeId, @Created, @Name, @IsDefault)";
                            command.Parameters.Clear();
                            command.Parameters.Add(new SqlParameter("@FromAvatarId", stockMoveOutAvatarId));
                            command.Parameters.Add(new SqlParameter("@ToAvatarId", stockMoveInAvatarId));
                            command.Parameters.Add(new SqlParameter("@TypeId", 101));
                            command.Parameters.Add(new SqlParameter("@Created", DateTime.Today));
                            command.Parameters.Add(new SqlParameter("@Name", "Összetett termék (egyszerűsített) gyártás"));
                            command.Parameters.Add(new SqlParameter("@IsDefault", false));
                            command.ExecuteNonQuery();
                            transaction.Commit();
                        }
                    }

                    // Reached only when no branch above has returned early.
                    CMessageBox.Success();
                }
                catch (Exception ex)
                {
                    CMessageBox.Warning(this, ex);
                }
            }
            finally
            {
                if (isDisconnectRequired)
                {
                    workConnection.Close();
                }
            }
        }

        /// <summary>
        /// Reads the TypeId of the move with id AId through the CheckStockMove query on the given
        /// connection. Returns the first row's TypeId, or 0 when the query finds nothing. A move id
        /// of 0, such as one left by the reset above, therefore also yields whatever the query
        /// returns for 0.
        /// </summary>
        private int GetStockMoveType(int AId, SqlConnection workConnection)
        {
            int result = 0;
            checkStockMoveTableAdapter.Connection = workConnection;
            checkStockMoveTableAdapter.Fill(productManufacturingDataSet.CheckStockMove, AId);
            if (productManufacturingDataSet.CheckStockMove.Rows.Count > 0)
            {
                result = (int)productManufacturingDataSet.CheckStockMove.Rows[0][productManufacturingDataSet.CheckStockMove.TypeIdColumn];
            }
            return result;
        }

        /// <summary>
        /// Creates the finished-product receipt and prices it from the operation's wage plus the
        /// cost of the issue. Every read and the save run on one transaction, which is committed
        /// before the review dialog opens. Example: wage 500 at rate 1 and quantity 2 give 1000.
        /// Issued rows of 300×1 and 200×1 add 500, for a total of 1500. The bill price is then 1500
        /// / 2 = 750.
        /// </summary>
        private bool MakeStockMoveIn(SqlConnection workConnection)
        {
            bool result = false;
            // The issue side's tax year supplies the currency for the conversion rate and for the
            // receipt's CurrencyId, even though the receipt is booked in the To voucher file.
            TaxYear fromStockTaxYear = new TaxYear((int)FromStockTaxyearCombo.SelectedValue);
            fromStockTaxYear.Load(Globals.CurrentBookingDate.NativeValue);

            SqlTransaction transaction = workConnection.BeginTransaction();

            getSumOutAmountTableAdapter.Connection = workConnection;
            getSumOutAmountTableAdapter.Transaction = transaction;

            productNameTableAdapter.Connection = workConnection;
            productNameTableAdapter.Transaction = transaction;
            // GetSumOutAmount is filled with the avatar id that MakeStockMoveOut stored. Calling
            // this method before the issue exists would sum nothing.
            getSumOutAmountTableAdapter.Fill(productManufacturingDataSet.GetSumOutAmount, stockMoveOutAvatarId);
            productNameTableAdapter.Fill(productManufacturingDataSet.ProductName, mDefDataLanguage, (int)productOperationEdit.Value);
            // Takes the first ProductName row. An empty result throws here, and OnPerformAction's
            // catch reports it after the issue has already been committed.
            ProductManufacturingDataSet.ProductNameRow ProductName = (ProductManufacturingDataSet.ProductNameRow)productManufacturingDataSet.ProductName.Rows[0];
            // Rate is 1 when the operation's currency equals the tax year currency. Otherwise
            // ExchangeRate.Get supplies the rate for the current booking date, inside the same
            // transaction.
            decimal rate = (ProductName.ProductOperationCurrencyId.Equals(fromStockTaxYear.CurrencyId) ? 1 : ExchangeRate.Get(Globals.CurrentBookingDate.NativeValue, fromStockTaxYear.BookingExchangeType, ProductName.ProductOperationCurrencyId, fromStockTaxYear.CurrencyId, workConnection, transaction));
            decimal mOMCostValue = 0;
            // A null wage leaves the labour cost at 0, so the price then comes from the issued
            // amounts alone.
            if (!ProductName.IsWageNull())
            {
                mOMCostValue = ProductName.Wage * rate * (decimal)QuantityDecimalEdit.Value;
            }
            ProductName = null;
            // Each issued amount is converted with its own stored rate before it is added to the
            // total.
            foreach (ProductManufacturingDataSet.GetSumOutAmountRow actRow in productManufacturingDataSet.GetSumOutAmount.Rows)
            {
                mOMCostValue += (actRow.Value * actRow.Rate);
            }

            // Opens a new move for the main product's stock and voucher file. The receipt passes 1
            // where MakeStockMoveOut passes -1.
            StockMove inStockMove = new StockMove((int)mainProductStockCombo.SelectedValue, (int)ToStockTaxyearCombo.SelectedValue, 1, workConnection, transaction);
            inStockMove.StockMoveRow.TypeId = 3;
            inStockMove.StockMoveRow.IsGenerated = false;
            inStockMove.StockMoveRow.LayerId = 1;
            inStockMove.StockMoveRow.StockVoucherFileId = (int)ToStockTaxyearCombo.SelectedValue;
            inStockMove.StockMoveRow.MoveDate = Globals.CurrentBookingDate.NativeValue;
            inStockMove.StockMoveRow.CompletionDate = inStockMove.StockMoveRow.MoveDate;
            inStockMove.StockMoveRow.OrdinalNumber = 0;
            inStockMove.StockMoveRow.CurrencyId = fromStockTaxYear.CurrencyId;
            inStockMove.StockMoveRow.TransactionTypeId = 1;
            inStockMove.StockMoveRow.CancellationState = 0;
            inStockMove.StockMoveRow.Name = ToReferTextBox.Text;
            inStockMove.StockMoveRow.Reference = string.Empty;
            inStockMove.StockMoveRow.InputFormat = 1;
            if (ToStockBookingCombo.SelectedValue != null)
                inStockMove.StockMoveRow.StockMoveBookingTypeId = (int)ToStockBookingCombo.SelectedValue;

            inStockMove.StockMoveRow.Rate = 1;

            // The receipt holds one move row: the operation's product at the entered quantity.
            StockMoveDataSet.MoveRow moveRow = inStockMove.StockMoveDataSet.Move.NewMoveRow();
            moveRow.StockMoveId = inStockMove.StockMoveRow.Id;
            moveRow.ProductId = (int)productOperationEdit.Value;
            moveRow.Quantity = (decimal)QuantityDecimalEdit.Value;
            // Unit bill price is the total cost spread over the quantity, rounded to four decimals
            // away from zero, e.g. 1000 / 3 = 333.3333; OnPerformAction refuses a zero quantity.
            moveRow.BillPrice = decimal.Round(mOMCostValue / moveRow.Quantity, 4, MidpointRounding.AwayFromZero);
            moveRow.OrdinalNumber = 0;
            inStockMove.StockMoveDataSet.Move.AddMoveRow(moveRow);
            // Save runs inside the transaction. The new Id and AvatarId are read after Save and
            // before Commit, and OnPerformAction later uses them for checks, deletes and
            // relations.
            inStockMove.Save();

            stockMoveInId = inStockMove.StockMoveRow.Id;
            stockMoveInAvatarId = inStockMove.StockMoveRow.AvatarId;

            transaction.Commit();
            inStockMove = null;

            // After the commit, the saved move opens in StockMoveDialog. The method returns true
            // only when the dialog closes with OK. OnPerformAction ignores that value.
            StockMoveDialog stockMoveDialog = new StockMoveDialog(stockMoveInId);
            if (stockMoveDialog.ShowDialog() == DialogResult.OK)
            {
                result = true;
            }
            stockMoveDialog.Dispose();

            return result;
        }

        /// <summary>
        /// Creates the issue move, with one row per input product of the operation. The
        /// product-measure lookups, the exchange rates and the save all share one transaction,
        /// which is committed before the review dialog opens.
        /// </summary>
        private bool MakeStockMoveOut(SqlConnection workConnection)
        {
            bool result = false;
            TaxYear fromStockTaxYear = new TaxYear((int)FromStockTaxyearCombo.SelectedValue);
            fromStockTaxYear.Load(Globals.CurrentBookingDate.NativeValue);

            SqlTransaction transaction = workConnection.BeginTransaction();
            productMeasureTableAdapter.Connection = workConnection;
            productMeasureTableAdapter.Transaction = transaction;

            // The issue draws from the input-product stock and the From voucher file, with -1
            // where the receipt methods pass 1.
            StockMove outStockMove = new StockMove((int)inputProductStockCombo.SelectedValue, (int)FromStockTaxyearCombo.SelectedValue, -1, workConnection, transaction);

            outStockMove.StockMoveRow.TypeId = 2;
            outStockMove.StockMoveRow.IsGenerated = false;
            outStockMove.StockMoveRow.LayerId = 1;
            outStockMove.StockMoveRow.StockVoucherFileId = (int)FromStockTaxyearCombo.SelectedValue;
            outStockMove.StockMoveRow.MoveDate = Globals.CurrentBookingDate.NativeValue;
            outStockMove.StockMoveRow.CompletionDate = outStockMove.StockMoveRow.MoveDate;
            outStockMove.StockMoveRow.OrdinalNumber = 0;
            outStockMove.StockMoveRow.CurrencyId = fromStockTaxYear.CurrencyId;
            outStockMove.StockMoveRow.TransactionTypeId = 1;
            outStockMove.StockMoveRow.CancellationState = 0;
            outStockMove.StockMoveRow.Name = FromReferTextBox.Text;
            outStockMove.StockMoveRow.Reference = string.Empty;
            outStockMove.StockMoveRow.InputFormat = 1;

            // The booking type is optional. With nothing selected, the field keeps whatever the
            // StockMove constructor gave it.
            if (FromBookingCombo.SelectedValue != null)
                outStockMove.StockMoveRow.StockMoveBookingTypeId = (int)FromBookingCombo.SelectedValue;

            outStockMove.StockMoveRow.Rate = 1;


            productOperationInputProductTableAdapter.Connection = workConnection;
            productOperationInputProductTableAdapter.Transaction = transaction;

            // Loads the operation's component list, meaning each input product with its per-unit
            // quantity and stock currency.
            productOperationInputProductTableAdapter.Fill(productManufacturingDataSet.ProductOperationInputProduct, (int)productOperationEdit.Value);

            // Per-unit component quantities are scaled by the produced quantity. For example, 0.5
            // per unit × 4 gives 2.
            decimal multiplier = (decimal)QuantityDecimalEdit.Value;
            foreach (ProductManufacturingDataSet.ProductOperationInputProductRow actRow in productManufacturingDataSet.ProductOperationInputProduct.Rows)
            {
                // ProductMeasure is refilled for each component, inside the transaction, before
                // that component's row is built.
                productMeasureTableAdapter.Fill(productManufacturingDataSet.ProductMeasure, actRow.InputProductId);
                StockMoveDataSet.MoveRow moveRow = outStockMove.StockMoveDataSet.Move.NewMoveRow();
                moveRow.StockMoveId = outStockMove.StockMoveRow.Id;
                moveRow.ProductId = actRow.InputProductId;
                moveRow.Quantity = actRow.Quantity * multiplier;
                moveRow.OrdinalNumber = 0;
                // Each row has its own rate. It is 1 when the component's stock currency matches
                // the tax year currency, and otherwise comes from ExchangeRate.Get for the booking
                // date.
                moveRow.Rate = (actRow.StockCurrencyId.Equals(fromStockTaxYear.CurrencyId) ? 1 : ExchangeRate.Get(Globals.CurrentBookingDate.NativeValue, fromStockTaxYear.BookingExchangeType, actRow.StockCurrencyId, fromStockTaxYear.CurrencyId, workConnection, transaction));

                // Unit price and measure name are set only when the component has a measure row.
                // Otherwise the row keeps its defaults for those fields.
                if (productManufacturingDataSet.ProductMeasure.Rows.Count > 0)
                {
                    moveRow.UnitPrice = (decimal)productManufacturingDataSet.ProductMeasure.Rows[0][productManufacturingDataSet.ProductMeasure.CostPriceColumn];
                    moveRow.MeasureName = productManufacturingDataSet.ProductMeasure.Rows[0][productManufacturingDataSet.ProductMeasure.MeasureUnitColumn].ToString();
                }

                outStockMove.StockMoveDataSet.Move.AddMoveRow(moveRow);
            }

            // The issue's Id and AvatarId are stored before Commit. GetStockMoveType, the Avatar
            // delete and the receipt cost sum all depend on them.
            outStockMove.Save();

            stockMoveOutId = outStockMove.StockMoveRow.Id;
            stockMoveOutAvatarId = outStockMove.StockMoveRow.AvatarId;

            transaction.Commit();
            outStockMove = null;

            StockMoveDialog stockMoveDialog = new StockMoveDialog(stockMoveOutId);
            if (stockMoveDialog.ShowDialog() == DialogResult.OK)
            {
                result = true;
            }
            stockMoveDialog.Dispose();

            return result;
        }

        /// <summary>
        /// Creates the by-product receipt, with one zero-priced row per by-product of the
        /// operation. Its currency comes from the issue side's tax year, as in MakeStockMoveIn. It
        /// writes the same stockMoveInId and stockMoveInAvatarId fields as the finished-product
        /// receipt.
        /// </summary>
        private bool MakeByProductMoveIn(SqlConnection workConnection)
        {
            bool result = false;
            TaxYear fromStockTaxYear = new TaxYear((int)FromStockTaxyearCombo.SelectedValue);
            fromStockTaxYear.Load(Globals.CurrentBookingDate.NativeValue);
            SqlTransaction transaction = workConnection.BeginTransaction();

            getSumOutAmountTableAdapter.Connection = workConnection;
            getSumOutAmountTableAdapter.Transaction = transaction;

            productNameTableAdapter.Connection = workConnection;
            productNameTableAdapter.Transaction = transaction;
            getSumOutAmountTableAdapter.Fill(productManufacturingDataSet.GetSumOutAmount, stockMoveOutAvatarId);
            productNameTableAdapter.Fill(productManufacturingDataSet.ProductName, mDefDataLanguage, (int)productOperationEdit.Value);

            // Opens the move on the by-product stock and voucher file chosen in the by-product
            // group.
            StockMove inStockMove = new StockMove((int)ByProductStockCombo.SelectedValue, (int)ByProductStockTaxyearCombo.SelectedValue, 1, workConnection, transaction);
            inStockMove.StockMoveRow.TypeId = 3;
            inStockMove.StockMoveRow.IsGenerated = false;
            inStockMove.StockMoveRow.LayerId = 1;
            inStockMove.StockMoveRow.StockVoucherFileId = (int)ByProductStockTaxyearCombo.SelectedValue;
            inStockMove.StockMoveRow.MoveDate = Globals.CurrentBookingDate.NativeValue;
            inStockMove.StockMoveRow.CompletionDate = inStockMove.StockMoveRow.MoveDate;
            inStockMove.StockMoveRow.OrdinalNumber = 0;
            inStockMove.StockMoveRow.CurrencyId = fromStockTaxYear.CurrencyId;
            inStockMove.StockMoveRow.TransactionTypeId = 1;
            inStockMove.StockMoveRow.CancellationState = 0;
            inStockMove.StockMoveRow.Name = ByProductTextBox.Text;
            inStockMove.StockMoveRow.Reference = string.Empty;
            if (ByProductBookingComboBox.SelectedValue != null)
                inStockMove.StockMoveRow.StockMoveBookingTypeId = (int)ByProductBookingComboBox.SelectedValue;
            inStockMove.StockMoveRow.Rate = 1;

            // Iterates the CheckByProduct rows that the last operation change loaded. These are
            // the same rows OnPerformAction required to be non-empty.
            foreach (ProductManufacturingDataSet.CheckByProductRow actRow in productManufacturingDataSet.CheckByProduct)
            {
                StockMoveDataSet.MoveRow moveRow = inStockMove.StockMoveDataSet.Move.NewMoveRow();
                moveRow.StockMoveId = inStockMove.StockMoveRow.Id;
                moveRow.ProductId = actRow.ByProductId;
                // The by-product quantity per unit is scaled by the produced quantity. For
                // example, 0.1 × 10 gives 1.
                moveRow.Quantity = actRow.Quantity * (decimal)QuantityDecimalEdit.Value;
                moveRow.BillPrice = 0m;
                moveRow.UnitPrice = 0m;
                moveRow.OrdinalNumber = 0;
                inStockMove.StockMoveDataSet.Move.AddMoveRow(moveRow);
            }

            // Saves, stores the ids, commits, and then opens the review dialog, in the same order
            // as the other two move methods.
            inStockMove.Save();

            stockMoveInId = inStockMove.StockMoveRow.Id;
            stockMoveInAvatarId = inStockMove.StockMoveRow.AvatarId;

            transaction.Commit();
            inStockMove = null;

            StockMoveDialog stockMoveDialog = new StockMoveDialog(stockMoveInId);
            if (stockMoveDialog.ShowDialog() == DialogResult.OK)
            {
                result = true;
            }
            stockMoveDialog.Dispose();

            return result;
        }

        private void FromStockCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            FillFromStockCombo();
        }

        /// <summary>
        /// Loads the voucher files available to the current user for the chosen issue stock, and
        /// picks a tax year for them. With none, nothing is selected. With one, it is selected.
        /// With several, the selection moves to the file in the current tax year.
        /// </summary>
        private void FillFromStockCombo()
        {
            fromStockVoucherFileTableAdapter.Fill(productManufacturingDataSet.FromStockVoucherFile, (int)inputProductStockCombo.SelectedValue, ContoUser.Id);
            switch (FromStockTaxyearCombo.Items.Count)
            {
                case 0:
                    break;
                case 1:
                    FromStockTaxyearCombo.SelectedIndex = 0;
                    break;
                default:
                    // The combo's values are voucher file ids, so the row whose TaxYearId is the
                    // current tax year is searched for.
                    FromStockTaxyearCombo.SelectedIndex = -1;
                    if (FromStockTaxyearCombo.SelectedIndex < 0)
                    {
                        // If no voucher file is in the current tax year, 0 is assigned. That
                        // selects nothing unless some voucher file has id 0.
                        int foundTaxyearId = 0;
                        foreach (ProductManufacturingDataSet.FromStockVoucherFileRow actRow in productManufacturingDataSet.FromStockVoucherFile.Rows)
                        {
                            if (actRow.TaxYearId == Globals.CurrentTaxYearId)
                            {
                                foundTaxyearId = actRow.Id;
                                break;
                            }
                        }
                        FromStockTaxyearCombo.SelectedValue = foundTaxyearId;
                    }
                    break;
            }
        }

        private void ToStockCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            FillToStockCombo();
        }

        /// <summary>
        /// Does the same as FillFromStockCombo for the main product's receiving stock and its
        /// voucher files.
        /// </summary>
        private void FillToStockCombo()
        {
            toStockVoucherFileTableAdapter.Fill(productManufacturingDataSet.ToStockVoucherFile, (int)mainProductStockCombo.SelectedValue, ContoUser.Id);
            switch (ToStockTaxyearCombo.Items.Count)
            {
                case 0:
                    break;
                case 1:
                    ToStockTaxyearCombo.SelectedIndex = 0;
                    break;
                default:
                    ToStockTaxyearCombo.SelectedIndex = -1;
                    if (ToStockTaxyearCombo.SelectedIndex < 0)
                    {
                        int foundTaxyearId = 0;
                        foreach (ProductManufacturingDataSet.ToStockVoucherFileRow actRow in productManufacturingDataSet.ToStockVoucherFile.Rows)
                        {
                            if (actRow.TaxYearId == Globals.CurrentTaxYearId)
                            {
                                foundTaxyearId = actRow.Id;
                                break;
                            }
                        }
                        ToStockTaxyearCombo.SelectedValue = foundTaxyearId;
                    }
                    break;
            }
        }

        private void ByProductStockCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            FillByProductStockCombo();
        }

        /// <summary>
        /// Does the same as FillFromStockCombo for the by-product receiving stock and its voucher
        /// files.
        /// </summary>
        private void FillByProductStockCombo()
        {
            byProductStockVoucherFileTableAdapter.Fill(productManufacturingDataSet.ByProductStockVoucherFile, (int)ByProductStockCombo.SelectedValue, ContoUser.Id);
            switch (ByProductStockTaxyearCombo.Items.Count)
            {
                case 0:
                    break;
                case 1:
                    ByProductStockTaxyearCombo.SelectedIndex = 0;
                    break;
                default:
                    ByProductStockTaxyearCombo.SelectedIndex = -1;
                    if (ByProductStockTaxyearCombo.SelectedIndex < 0)
                    {
                        int foundTaxyearId = 0;
                        foreach (ProductManufacturingDataSet.ByProductStockVoucherFileRow actRow in productManufacturingDataSet.ByProductStockVoucherFile.Rows)
                        {
                            if (actRow.TaxYearId == Globals.CurrentTaxYearId)
                            {
                                foundTaxyearId = actRow.Id;
                                break;
                            }
                        }
                        ByProductStockTaxyearCombo.SelectedValue = foundTaxyearId;
                    }
                    break;
            }
        }

        /// <summary>
        /// Overwrites the selected preset by deleting it and saving the current controls under the
        /// same name. The preset gets a new id, max + 1. For example, with presets 1, 2 and 3,
        /// saving preset 2 leaves ids 1, 3 and 4. The name is read before the delete, because
        /// DeleteParam reloads the dataset that the combo is bound to.
        /// </summary>
        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (paramCombo.SelectedValue is int)
            {
                try
                {
                    int actId = (int)paramCombo.SelectedValue;
                    string paramName = paramCombo.Text;
                    // DeleteParam already writes and reloads the set. SaveParam then adds to that
                    // reloaded set, and the second UpdateParam stores the result.
                    DeleteParam(actId);
                    SaveParam(paramName);
                    UpdateParam();
                    CMessageBox.Success(this);
                }
                catch (Exception ex)
                {
                    CMessageBox.Warning(this, ex);
                }
            }
            else
            {
                CMessageBox.Warning(this, "Beállítás név nincs kiválasztva.");
            }
        }

        /// <summary>
        /// Saves the current controls as a new preset under a name the user enters. An empty name
        /// is turned into an exception and shown as a warning. Nothing rejects a name that is
        /// already in use.
        /// </summary>
        private void SaveNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string paramName = String.Empty;
            if (CInputBox.Show(this, "Beállítás", "Megnevezés:", ref paramName) == DialogResult.OK)
            {
                try
                {
                    if (string.IsNullOrEmpty(paramName))
                    {
                        throw new InvalidValueException("Név nincs megadva");
                    }
                    SaveParam(paramName);
                    UpdateParam();
                    CMessageBox.Success(this);
                }
                catch (Exception ex)
                {
                    CMessageBox.Warning(this, ex);
                }
            }

        }

        /// <summary>
        /// Needs a selected preset and a Yes to a confirmation whose default button is No. The row
        /// is deleted in the dataset, and DeleteParam then writes and reloads the whole set.
        /// </summary>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(paramCombo.SelectedValue is int)) return;
            if (CMessageBox.Show(this, string.Format("Valóban törölni szeretné a(z) \"{0}\" beállítást?", paramCombo.Text), CMessageBox.CapConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
            int id = (int)paramCombo.SelectedValue;
            ProductManufacturingParamDataSet.ParamRow paramRow = productManufacturingParamDataSet.Param.FindById(id);
            if (paramRow != null)
            {
                try
                {
                    paramRow.Delete();
                    DeleteParam(id);
                    UpdateParam();
                    CMessageBox.Success(this);
                }
                catch (Exception ex)
                {
                    CMessageBox.Warning(this, ex);
                }
            }
        }

        /// <summary>
        /// Adds a Param row and its single ParamItem row to the in-memory dataset. Writing them to
        /// the database is left to the caller's UpdateParam. The new id is one above the largest
        /// present. For example, ids 1 and 4 give 5, and an empty table gives 1.
        /// </summary>
        private void SaveParam(String paramName)
        {
            int maxId = 0;
            foreach (ProductManufacturingParamDataSet.ParamRow actRow in productManufacturingParamDataSet.Param.Rows)
            {
                if (actRow.Id > maxId) maxId = actRow.Id;
            }

            ProductManufacturingParamDataSet.ParamRow paramRow = productManufacturingParamDataSet.Param.NewParamRow();

            paramRow.Name = paramName;
            paramRow.Id = maxId + 1;
            productManufacturingParamDataSet.Param.AddParamRow(paramRow);

            ProductManufacturingParamDataSet.ParamItemRow newParamItemRow = productManufacturingParamDataSet.ParamItem.NewParamItemRow();
            newParamItemRow.ParamId = paramRow.Id;

            // The operation is stored only when it is an int, so a DBNull value leaves the column
            // null.
            if (productOperationEdit.Value is Int32)
            {
                newParamItemRow.ProductId = (int)productOperationEdit.Value;
            }

            // Ids are set only for selections that exist. Null columns then tell FillSettings to
            // leave those controls alone. The quantity is never stored.
            if (inputProductStockCombo.SelectedValue != null)
                newParamItemRow.FromStockId = (int)inputProductStockCombo.SelectedValue;

            if (FromStockTaxyearCombo.SelectedValue != null)
                newParamItemRow.FromTaxYearId = (int)FromStockTaxyearCombo.SelectedValue;

            if (mainProductStockCombo.SelectedValue != null)
                newParamItemRow.ToStockId = (int)mainProductStockCombo.SelectedValue;

            if (ToStockTaxyearCombo.SelectedValue != null)
                newParamItemRow.ToTaxYearId = (int)ToStockTaxyearCombo.SelectedValue;

            if (FromBookingCombo.SelectedValue != null)
                newParamItemRow.FromBookingId = (int)FromBookingCombo.SelectedValue;

            if (ToStockBookingCombo.SelectedValue != null)
                newParamItemRow.ToBookingId = (int)ToStockBookingCombo.SelectedValue;

            if (ByProductBookingComboBox.SelectedValue != null)
                newParamItemRow.ByProductBookingId = (int)ByProductBookingComboBox.SelectedValue;

            if (ByProductStockCombo.SelectedValue != null)
                newParamItemRow.ByProductStockId = (int)ByProductStockCombo.SelectedValue;

            if (ByProductStockTaxyearCombo.SelectedValue != null)
                newParamItemRow.ByProductTaxYearId = (int)ByProductStockTaxyearCombo.SelectedValue;

            // Texts and checkbox states are always stored, including empty text.
            newParamItemRow.ToBookingText = ToReferTextBox.Text;
            newParamItemRow.FromBookingText = FromReferTextBox.Text;
            newParamItemRow.ByBookingText = ByProductTextBox.Text;
            newParamItemRow.ProductInCheckbox = ProductInCheckBox.Checked;
            newParamItemRow.ByProductCheckbox = ByProductInCheckBox.Checked;

            productManufacturingParamDataSet.ParamItem.AddParamItemRow(newParamItemRow);

        }

        /// <summary>
        /// Applies the selected preset to the controls, using the first ParamItem whose ParamId
        /// matches. ClearParams runs first, but it leaves the texts and checkboxes alone. A preset
        /// whose text columns are null therefore keeps whatever text is showing.
        /// </summary>
        private void FillSettings()
        {
            if (!(paramCombo.SelectedValue is int)) return;
            ClearParams();
            int id = (int)paramCombo.SelectedValue;
            try
            {
                for (int i = 0; i < productManufacturingParamDataSet.ParamItem.Rows.Count; i++)
                {
                    if ((int)productManufacturingParamDataSet.ParamItem.Rows[i][productManufacturingParamDataSet.ParamItem.ParamIdColumn] == id)
                    {
                        ProductManufacturingParamDataSet.ParamItemRow actRow = (ProductManufacturingParamDataSet.ParamItemRow)productManufacturingParamDataSet.ParamItem.Rows[i];
                        if (!actRow.IsProductIdNull())
                        {
                            // The handler is called directly after setting the operation. This way
                            // the measure label, the default texts and CheckByProduct follow the
                            // preset's operation before its stored texts overwrite the defaults.
                            productOperationEdit.Value = actRow.ProductId;
                            productOperationEdit_DataChangeCommitted(productOperationEdit, EventArgs.Empty);
                        }

                        if (!actRow.IsFromStockIdNull())
                        {
                            // The stock is set before its tax year. FillFromStockCombo reloads the
                            // voucher files and makes its own choice, and the stored tax year then
                            // overrides that choice.
                            inputProductStockCombo.SelectedValue = actRow.FromStockId;
                            FillFromStockCombo();
                            if (!actRow.IsFromTaxYearIdNull()) FromStockTaxyearCombo.SelectedValue = actRow.FromTaxYearId;
                        }

                        if (!actRow.IsToStockIdNull())
                        {
                            mainProductStockCombo.SelectedValue = actRow.ToStockId;
                            FillToStockCombo();
                            if (!actRow.IsToTaxYearIdNull()) ToStockTaxyearCombo.SelectedValue = actRow.ToTaxYearId;
                        }

                        if (!actRow.IsByProductStockIdNull())
                        {
                            ByProductStockCombo.SelectedValue = actRow.ByProductStockId;
                            FillByProductStockCombo();
                            if (!actRow.IsByProductTaxYearIdNull()) ByProductStockTaxyearCombo.SelectedValue = actRow.ByProductTaxYearId;
                        }

                        if (!actRow.IsFromBookingIdNull()) FromBookingCombo.SelectedValue = actRow.FromBookingId;

                        if (!actRow.IsToBookingIdNull()) ToStockBookingCombo.SelectedValue = actRow.ToBookingId;

                        if (!actRow.IsByProductBookingIdNull()) ByProductBookingComboBox.SelectedValue = actRow.ByProductBookingId;

                        if (!actRow.IsByProductCheckboxNull()) ByProductInCheckBox.Checked = actRow.ByProductCheckbox;

                        if (!actRow.IsProductInCheckboxNull()) ProductInCheckBox.Checked = actRow.ProductInCheckbox;

                        if (!actRow.IsToBookingTextNull()) ToReferTextBox.Text = actRow.ToBookingText;

                        if (!actRow.IsFromBookingTextNull()) FromReferTextBox.Text = actRow.FromBookingText;

                        if (!actRow.IsByBookingTextNull()) ByProductTextBox.Text = actRow.ByBookingText;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Warning(this, ex);
            }

        }

        /// <summary>
        /// Removes the Param row if it exists, then always writes and reloads the set, even when
        /// nothing was removed.
        /// </summary>
        private void DeleteParam(int ParamId)
        {
            ProductManufacturingParamDataSet.ParamRow paramRow = productManufacturingParamDataSet.Param.FindById(ParamId);
            if (paramRow != null)
            {
                paramRow.Delete();
            }
            UpdateParam();
        }

        /// <summary>
        /// Serializes the whole param dataset, schema included, into the Value of the single
        /// PluginParam row, and saves it through the adapter. It then clears the dataset and
        /// rebuilds it from the database, so the bound paramCombo shows exactly what was stored. It
        /// relies on LoadParam having already created Rows[0].
        /// </summary>
        private void UpdateParam()
        {
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();
            productManufacturingParamDataSet.WriteXml(stringWriter, XmlWriteMode.WriteSchema);
            productManufacturingDataSet.PluginParam.Rows[0]["Value"] = stringWriter;
            pluginParamTableAdapter.Update(productManufacturingDataSet.PluginParam);
            productManufacturingParamDataSet.Clear();
            LoadParam();
        }

        /// <summary>
        /// Resets the operation, the quantity, every stock, tax-year and booking combo, and the
        /// measure label. Text boxes and checkboxes keep their values.
        /// </summary>
        private void ClearParams()
        {
            productOperationEdit.Value = DBNull.Value;
            inputProductStockCombo.SelectedIndex = -1;
            FromStockTaxyearCombo.SelectedIndex = -1;
            mainProductStockCombo.SelectedIndex = -1;
            ToStockTaxyearCombo.SelectedIndex = -1;
            FromBookingCombo.SelectedIndex = -1;
            ToStockBookingCombo.SelectedIndex = -1;
            ByProductStockCombo.SelectedIndex = -1;
            ByProductStockTaxyearCombo.SelectedIndex = -1;
            QuantityDecimalEdit.Value = DBNull.Value;
            measureLabel.Text = "-";
        }

        private void paramCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            FillSettings();
        }

        /// <summary>
        /// Reacts to a newly committed operation. A null value returns before the measure label is
        /// reset. Otherwise the measure sign is shown in brackets, for example "[kg]" for a sign of
        /// kg, and default move names are filled in only into text boxes that are empty.
        /// CheckByProduct is reloaded here, and OnPerformAction uses it to decide whether
        /// by-products are received.
        /// </summary>
        private void productOperationEdit_DataChangeCommitted(object sender, EventArgs e)
        {
            if (productOperationEdit.DataField.IsNull) return;
            measureLabel.Text = "-";
            productNameTableAdapter.Fill(productManufacturingDataSet.ProductName, mDefDataLanguage, (int)productOperationEdit.Value);

            // Takes the first ProductName row for the default data language. An empty result
            // throws here, outside any catch in this method.
            ProductManufacturingDataSet.ProductNameRow actRow = (ProductManufacturingDataSet.ProductNameRow)productManufacturingDataSet.ProductName.Rows[0];
            if (!actRow.IsSignNull())
            {
                measureLabel.Text = string.Format("[{0}]", actRow.Sign);
            }
            if (FromReferTextBox.Text.Length == 0)
            {
                FromReferTextBox.Text = "Összetett termék összetevőinek kiadása";
            }
            if (ToReferTextBox.Text.Length == 0)
            {
                ToReferTextBox.Text = "Összetett termék bevételezése";
            }

            // The default by-product name is set only when the operation has by-products and the
            // box is empty.
            checkByProductTableAdapter.Fill(productManufacturingDataSet.CheckByProduct, (int)productOperationEdit.Value);
            if (productManufacturingDataSet.CheckByProduct.Rows.Count > 0)
            {
                if (ByProductTextBox.Text.Length == 0)
                    ByProductTextBox.Text = "Gyártási melléktermék bevételezése";
            }

        }
    }
}
