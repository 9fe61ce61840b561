// Stands in for the host program's library: tax years, exchange rates and stock movements on the host's tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using Cobra.Conto.Login;

namespace Cobra.Conto.Data
{
    // The tax year of a stock voucher file.
    public class TaxYear
    {
        private readonly int stockVoucherFileId;

        public TaxYear(int stockVoucherFileId)
        {
            this.stockVoucherFileId = stockVoucherFileId;
        }

        public int CurrencyId { get; private set; }
        public int BookingExchangeType { get; private set; }

        public void Load(DateTime date)
        {
            using (SqlConnection connection = Globals.OpenConnection())
            using (SqlCommand command = new SqlCommand("SELECT t.[CurrencyId], t.[BookingExchangeType] FROM [dbo].[StockVoucherFile] f INNER JOIN [dbo].[TaxYear] t ON t.[Id] = f.[TaxYearId] WHERE f.[Id] = @Id", connection))
            {
                command.Parameters.AddWithValue("@Id", stockVoucherFileId);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        throw new InvalidOperationException(string.Format("Nincs ilyen bizonylattömb: {0}", stockVoucherFileId));
                    }
                    CurrencyId = Convert.ToInt32(reader[0]);
                    BookingExchangeType = Convert.ToInt32(reader[1]);
                }
            }
        }
    }
}

namespace Cobra.Conto.Service
{
    public static class ExchangeRate
    {
        // The newest rate of the type on or before the date.
        public static decimal Get(DateTime date, int exchangeType, int fromCurrencyId, int toCurrencyId, SqlConnection connection, SqlTransaction transaction)
        {
            using (SqlCommand command = new SqlCommand("SELECT [Rate] FROM [dbo].[ExchangeRate] WHERE [TypeId] = @TypeId AND [FromCurrencyId] = @FromCurrencyId AND [ToCurrencyId] = @ToCurrencyId AND [Date] <= @Date ORDER BY [Date] DESC", connection, transaction))
            {
                command.Parameters.AddWithValue("@TypeId", exchangeType);
                command.Parameters.AddWithValue("@FromCurrencyId", fromCurrencyId);
                command.Parameters.AddWithValue("@ToCurrencyId", toCurrencyId);
                command.Parameters.AddWithValue("@Date", date);
                object rate = command.ExecuteScalar();
                if (rate == null)
                {
                    throw new InvalidOperationException(string.Format("Nincs árfolyam ({0} -> {1}, {2:yyyy.MM.dd.})", fromCurrencyId, toCurrencyId, date));
                }
                return Convert.ToDecimal(rate);
            }
        }
    }
}

namespace Cobra.Conto.Stock
{
    public class StockMoveDataSet
    {
        public StockMoveDataSet()
        {
            Move = new MoveDataTable();
        }

        public MoveDataTable Move { get; private set; }

        public class MoveDataTable : List<MoveRow>
        {
            public MoveRow NewMoveRow()
            {
                return new MoveRow();
            }

            public void AddMoveRow(MoveRow row)
            {
                Add(row);
            }
        }

        // The columns of the StockMove table; null is written as NULL.
        public class StockMoveRow
        {
            public int Id { get; set; }
            public int AvatarId { get; set; }
            public int StockId { get; set; }
            public int StockVoucherFileId { get; set; }
            public int Direction { get; set; }
            public int? TypeId { get; set; }
            public bool? IsGenerated { get; set; }
            public int? LayerId { get; set; }
            public DateTime? MoveDate { get; set; }
            public DateTime? CompletionDate { get; set; }
            public int? OrdinalNumber { get; set; }
            public int? CurrencyId { get; set; }
            public int? TransactionTypeId { get; set; }
            public int? CancellationState { get; set; }
            public string Name { get; set; }
            public string Reference { get; set; }
            public int? InputFormat { get; set; }
            public int? StockMoveBookingTypeId { get; set; }
            public decimal? Rate { get; set; }
        }

        // The columns of the Move table but its Id.
        public class MoveRow
        {
            public int StockMoveId { get; set; }
            public int ProductId { get; set; }
            public decimal Quantity { get; set; }
            public decimal? BillPrice { get; set; }
            public decimal? UnitPrice { get; set; }
            public int? OrdinalNumber { get; set; }
            public decimal? Rate { get; set; }
            public string MeasureName { get; set; }
        }
    }

    // A stock movement written as a planned Avatar with its StockMove and Move rows.
    public class StockMove
    {
        private readonly SqlConnection connection;
        private readonly SqlTransaction transaction;

        public StockMove(int stockId, int stockVoucherFileId, int direction, SqlConnection connection, SqlTransaction transaction)
        {
            this.connection = connection;
            this.transaction = transaction;
            StockMoveDataSet = new StockMoveDataSet();
            StockMoveRow = new StockMoveDataSet.StockMoveRow { StockId = stockId, StockVoucherFileId = stockVoucherFileId, Direction = direction };
            StockMoveRow.Id = Convert.ToInt32(Command("SELECT COALESCE(MAX([Id]), 0) + 1 FROM [dbo].[StockMove]").ExecuteScalar());
        }

        public StockMoveDataSet StockMoveDataSet { get; private set; }
        public StockMoveDataSet.StockMoveRow StockMoveRow { get; private set; }

        public void Save()
        {
            StockMoveRow.AvatarId = Convert.ToInt32(Command("INSERT INTO [dbo].[Avatar] ([TypeId]) VALUES (2); SELECT SCOPE_IDENTITY()").ExecuteScalar());
            Insert("StockMove", StockMoveRow);
            foreach (StockMoveDataSet.MoveRow row in StockMoveDataSet.Move)
            {
                Insert("Move", row);
            }
        }

        private SqlCommand Command(string commandText)
        {
            return new SqlCommand(commandText, connection, transaction);
        }

        // Writes every property by its name, a missing value as NULL.
        private void Insert(string table, object row)
        {
            List<string> columns = new List<string>();
            SqlCommand command = Command(null);
            foreach (PropertyInfo property in row.GetType().GetProperties())
            {
                columns.Add(property.Name);
                command.Parameters.AddWithValue("@" + property.Name, property.GetValue(row, null) ?? DBNull.Value);
            }
            command.CommandText = string.Format("INSERT INTO [dbo].[{0}] ([{1}]) VALUES (@{2})", table, string.Join("], [", columns), string.Join(", @", columns));
            command.ExecuteNonQuery();
        }
    }

    // Shows a saved movement; OK finalizes it, Cancel leaves it planned.
    public class StockMoveDialog : Form
    {
        private readonly int stockMoveId;

        public StockMoveDialog(int stockMoveId)
        {
            this.stockMoveId = stockMoveId;
            Text = "Készletmozgás";
            Size = new System.Drawing.Size(640, 320);
            StartPosition = FormStartPosition.CenterParent;
            DataTable header = Read("SELECT s.[Id], s.[Direction], s.[Name], s.[MoveDate], st.[Name] AS [Stock] FROM [dbo].[StockMove] s INNER JOIN [dbo].[Stock] st ON st.[Id] = s.[StockId] WHERE s.[Id] = @Id");
            DataTable lines = Read("SELECT [ProductId], [Quantity], [MeasureName], [UnitPrice], [BillPrice], [Rate] FROM [dbo].[Move] WHERE [StockMoveId] = @Id ORDER BY [Id]");
            Label headerLabel = new Label { Dock = DockStyle.Top, Height = 24 };
            if (header.Rows.Count > 0)
            {
                DataRow row = header.Rows[0];
                headerLabel.Text = string.Format("{0} {1}: {2} ({3}, {4:yyyy.MM.dd.})", (int)row["Direction"] > 0 ? "Bevételezés" : "Kiadás", row["Id"], row["Name"], row["Stock"], row["MoveDate"]);
            }
            DataGridView grid = new DataGridView { Dock = DockStyle.Fill, DataSource = lines, ReadOnly = true, AllowUserToAddRows = false };
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Text = "Mégse", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(grid);
            Controls.Add(headerLabel);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (DialogResult == DialogResult.OK)
            {
                using (SqlConnection connection = Globals.OpenConnection())
                using (SqlCommand command = new SqlCommand("UPDATE [dbo].[Avatar] SET [TypeId] = 1 WHERE [Id] = (SELECT [AvatarId] FROM [dbo].[StockMove] WHERE [Id] = @Id)", connection))
                {
                    command.Parameters.AddWithValue("@Id", stockMoveId);
                    command.ExecuteNonQuery();
                }
            }
        }

        private DataTable Read(string commandText)
        {
            DataTable table = new DataTable();
            using (SqlConnection connection = Globals.OpenConnection())
            using (SqlDataAdapter adapter = new SqlDataAdapter(commandText, connection))
            {
                adapter.SelectCommand.Parameters.AddWithValue("@Id", stockMoveId);
                adapter.Fill(table);
            }
            return table;
        }
    }
}
