using System;
using System.Data;
using System.Data.SqlClient;

namespace Service.Manufacturing
{
    // Typed DataSet of the manufacturing dialog, in the designer's naming.
    public class ProductManufacturingDataSet : DataSet
    {
        public ProductManufacturingDataSet()
        {
            Tables.Add(ProductName = new ProductNameDataTable());
            Tables.Add(Stock = new TypedTable<DataRow>("Stock", "Id", typeof(int), "Name", typeof(string)));
            Tables.Add(FromStockVoucherFile = new StockVoucherFileDataTable<FromStockVoucherFileRow>("FromStockVoucherFile"));
            Tables.Add(ToStockVoucherFile = new StockVoucherFileDataTable<ToStockVoucherFileRow>("ToStockVoucherFile"));
            Tables.Add(ByProductStockVoucherFile = new StockVoucherFileDataTable<ByProductStockVoucherFileRow>("ByProductStockVoucherFile"));
            Tables.Add(StockMoveBookingTypeIn = new TypedTable<DataRow>("StockMoveBookingTypeIn", "Id", typeof(int), "Name", typeof(string)));
            Tables.Add(StockMoveBookingTypeOut = new TypedTable<DataRow>("StockMoveBookingTypeOut", "Id", typeof(int), "Name", typeof(string)));
            Tables.Add(PluginParam = new PluginParamDataTable());
            Tables.Add(CheckStockMove = new CheckStockMoveDataTable());
            Tables.Add(GetSumOutAmount = new TypedTable<GetSumOutAmountRow>("GetSumOutAmount", "Value", typeof(decimal), "Rate", typeof(decimal)));
            Tables.Add(ProductOperationInputProduct = new TypedTable<ProductOperationInputProductRow>("ProductOperationInputProduct", "InputProductId", typeof(int), "Quantity", typeof(decimal), "StockCurrencyId", typeof(int)));
            Tables.Add(ProductMeasure = new ProductMeasureDataTable());
            Tables.Add(CheckByProduct = new TypedTable<CheckByProductRow>("CheckByProduct", "ByProductId", typeof(int), "Quantity", typeof(decimal)));
        }

        public ProductNameDataTable ProductName { get; private set; }
        public TypedTable<DataRow> Stock { get; private set; }
        public StockVoucherFileDataTable<FromStockVoucherFileRow> FromStockVoucherFile { get; private set; }
        public StockVoucherFileDataTable<ToStockVoucherFileRow> ToStockVoucherFile { get; private set; }
        public StockVoucherFileDataTable<ByProductStockVoucherFileRow> ByProductStockVoucherFile { get; private set; }
        public TypedTable<DataRow> StockMoveBookingTypeIn { get; private set; }
        public TypedTable<DataRow> StockMoveBookingTypeOut { get; private set; }
        public PluginParamDataTable PluginParam { get; private set; }
        public CheckStockMoveDataTable CheckStockMove { get; private set; }
        public TypedTable<GetSumOutAmountRow> GetSumOutAmount { get; private set; }
        public TypedTable<ProductOperationInputProductRow> ProductOperationInputProduct { get; private set; }
        public ProductMeasureDataTable ProductMeasure { get; private set; }
        public TypedTable<CheckByProductRow> CheckByProduct { get; private set; }

        // A table of named columns whose rows are TRow.
        public class TypedTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            public TypedTable(string tableName, params object[] columns)
            {
                TableName = tableName;
                for (int i = 0; i < columns.Length; i += 2)
                {
                    Columns.Add((string)columns[i], (Type)columns[i + 1]);
                }
            }

            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return typeof(TRow) == typeof(DataRow) ? base.NewRowFromBuilder(builder) : (TRow)Activator.CreateInstance(typeof(TRow), builder);
            }
        }

        public class ProductNameDataTable : TypedTable<ProductNameRow>
        {
            public ProductNameDataTable() : base("ProductName", "Name", typeof(string), "Sign", typeof(string), "ProductOperationCurrencyId", typeof(int), "Wage", typeof(decimal))
            {
            }
        }

        public class ProductNameRow : DataRow
        {
            public ProductNameRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Sign { get { return (string)this["Sign"]; } }
            public int ProductOperationCurrencyId { get { return (int)this["ProductOperationCurrencyId"]; } }
            public decimal Wage { get { return (decimal)this["Wage"]; } }
            public bool IsSignNull() { return IsNull("Sign"); }
            public bool IsWageNull() { return IsNull("Wage"); }
        }

        public class StockVoucherFileDataTable<TRow> : TypedTable<TRow> where TRow : StockVoucherFileRow
        {
            public StockVoucherFileDataTable(string tableName) : base(tableName, "Id", typeof(int), "TaxYearId", typeof(int), "TaxYearName", typeof(string))
            {
            }
        }

        public class StockVoucherFileRow : DataRow
        {
            public StockVoucherFileRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Id { get { return (int)this["Id"]; } }
            public int TaxYearId { get { return (int)this["TaxYearId"]; } }
        }

        public class FromStockVoucherFileRow : StockVoucherFileRow
        {
            public FromStockVoucherFileRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        public class ToStockVoucherFileRow : StockVoucherFileRow
        {
            public ToStockVoucherFileRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        public class ByProductStockVoucherFileRow : StockVoucherFileRow
        {
            public ByProductStockVoucherFileRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        public class PluginParamDataTable : TypedTable<PluginParamRow>
        {
            public PluginParamDataTable() : base("PluginParam", "Id", typeof(Guid), "Value", typeof(string))
            {
                PrimaryKey = new[] { Columns["Id"] };
            }

            public PluginParamRow NewPluginParamRow()
            {
                return (PluginParamRow)NewRow();
            }

            public void AddPluginParamRow(PluginParamRow row)
            {
                Rows.Add(row);
            }
        }

        public class PluginParamRow : DataRow
        {
            public PluginParamRow(DataRowBuilder builder) : base(builder)
            {
            }

            public Guid Id { set { this["Id"] = value; } }
            public string Value { set { this["Value"] = value; } }
        }

        public class CheckStockMoveDataTable : TypedTable<DataRow>
        {
            public CheckStockMoveDataTable() : base("CheckStockMove", "TypeId", typeof(int))
            {
            }

            public DataColumn TypeIdColumn { get { return Columns["TypeId"]; } }
        }

        public class GetSumOutAmountRow : DataRow
        {
            public GetSumOutAmountRow(DataRowBuilder builder) : base(builder)
            {
            }

            public decimal Value { get { return (decimal)this["Value"]; } }
            public decimal Rate { get { return (decimal)this["Rate"]; } }
        }

        public class ProductOperationInputProductRow : DataRow
        {
            public ProductOperationInputProductRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int InputProductId { get { return (int)this["InputProductId"]; } }
            public decimal Quantity { get { return (decimal)this["Quantity"]; } }
            public int StockCurrencyId { get { return (int)this["StockCurrencyId"]; } }
        }

        public class ProductMeasureDataTable : TypedTable<DataRow>
        {
            public ProductMeasureDataTable() : base("ProductMeasure", "CostPrice", typeof(decimal), "MeasureUnit", typeof(string))
            {
            }

            public DataColumn CostPriceColumn { get { return Columns["CostPrice"]; } }
            public DataColumn MeasureUnitColumn { get { return Columns["MeasureUnit"]; } }
        }

        public class CheckByProductRow : DataRow
        {
            public CheckByProductRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ByProductId { get { return (int)this["ByProductId"]; } }
            public decimal Quantity { get { return (decimal)this["Quantity"]; } }
        }
    }
}

namespace Service.Manufacturing.ProductManufacturingDataSetTableAdapters
{
    // What the dialog's TableAdapters share: the connection, the transaction and filling a table from a query.
    public class TableAdapterBase : System.ComponentModel.Component
    {
        public TableAdapterBase()
        {
            ClearBeforeFill = true;
        }

        public SqlConnection Connection { get; set; }
        public SqlTransaction Transaction { get; set; }
        public bool ClearBeforeFill { get; set; }

        protected SqlCommand Command(string commandText, params SqlParameter[] parameters)
        {
            SqlCommand command = new SqlCommand(commandText, Connection, Transaction);
            command.Parameters.AddRange(parameters);
            return command;
        }

        protected int Fill(DataTable dataTable, string commandText, params SqlParameter[] parameters)
        {
            if (ClearBeforeFill)
            {
                dataTable.Clear();
            }
            using (SqlDataAdapter adapter = new SqlDataAdapter(Command(commandText, parameters)))
            {
                return adapter.Fill(dataTable);
            }
        }
    }

    public class StockTableAdapter : TableAdapterBase
    {
        public int Fill(DataTable dataTable)
        {
            return Fill(dataTable, "SELECT [Id], [Name] FROM [dbo].[Stock] ORDER BY [Name]");
        }
    }

    public class StockMoveBookingTypeInTableAdapter : TableAdapterBase
    {
        public int Fill(DataTable dataTable)
        {
            return Fill(dataTable, "SELECT [Id], [Name] FROM [dbo].[StockMoveBookingType] WHERE [Direction] = 1 ORDER BY [Name]");
        }
    }

    public class StockMoveBookingTypeOutTableAdapter : TableAdapterBase
    {
        public int Fill(DataTable dataTable)
        {
            return Fill(dataTable, "SELECT [Id], [Name] FROM [dbo].[StockMoveBookingType] WHERE [Direction] = -1 ORDER BY [Name]");
        }
    }

    // The stock's voucher files that the user may use, with their tax years.
    public class StockVoucherFileTableAdapter : TableAdapterBase
    {
        public int Fill(DataTable dataTable, int stockId, int userId)
        {
            return Fill(dataTable, "SELECT f.[Id], f.[TaxYearId], t.[Name] AS [TaxYearName] FROM [dbo].[StockVoucherFile] f INNER JOIN [dbo].[TaxYear] t ON t.[Id] = f.[TaxYearId] INNER JOIN [dbo].[StockVoucherFileUser] u ON u.[StockVoucherFileId] = f.[Id] WHERE f.[StockId] = @StockId AND u.[UserId] = @UserId ORDER BY t.[Name]",
                new SqlParameter("@StockId", stockId), new SqlParameter("@UserId", userId));
        }
    }

    public class FromStockVoucherFileTableAdapter : StockVoucherFileTableAdapter
    {
    }

    public class ToStockVoucherFileTableAdapter : StockVoucherFileTableAdapter
    {
    }

    public class ByProductStockVoucherFileTableAdapter : StockVoucherFileTableAdapter
    {
    }

    public class ProductNameTableAdapter : TableAdapterBase
    {
        public int Fill(DataTable dataTable, string language, int productId)
        {
            return Fill(dataTable, "SELECT n.[Name], m.[Sign], o.[CurrencyId] AS [ProductOperationCurrencyId], o.[Wage] FROM [dbo].[ProductOperation] o INNER JOIN [dbo].[Product] p ON p.[Id] = o.[ProductId] LEFT JOIN [dbo].[ProductName] n ON n.[ProductId] = p.[Id] AND n.[Language] = @Language LEFT JOIN [dbo].[Measure] m ON m.[Id] = p.[MeasureId] WHERE o.[ProductId] = @ProductId",
                new SqlParameter("@Language", (object)language ?? DBNull.Value), new SqlParameter("@ProductId", productId));
        }
    }

    public class ProductOperationInputProductTableAdapter : TableAdapterBase
    {
        public int Fill(DataTable dataTable, int productId)
        {
            return Fill(dataTable, "SELECT i.[InputProductId], i.[Quantity], p.[StockCurrencyId] FROM [dbo].[ProductOperationInputProduct] i INNER JOIN [dbo].[Product] p ON p.[Id] = i.[InputProductId] WHERE i.[ProductId] = @ProductId",
                new SqlParameter("@ProductId", productId));
        }
    }

    public class ProductMeasureTableAdapter : TableAdapterBase
    {
        public int Fill(DataTable dataTable, int productId)
        {
            return Fill(dataTable, "SELECT p.[CostPrice], m.[Sign] AS [MeasureUnit] FROM [dbo].[Product] p LEFT JOIN [dbo].[Measure] m ON m.[Id] = p.[MeasureId] WHERE p.[Id] = @ProductId",
                new SqlParameter("@ProductId", productId));
        }
    }

    public class CheckByProductTableAdapter : TableAdapterBase
    {
        public int Fill(DataTable dataTable, int productId)
        {
            return Fill(dataTable, "SELECT [ByProductId], [Quantity] FROM [dbo].[ProductOperationByProduct] WHERE [ProductId] = @ProductId",
                new SqlParameter("@ProductId", productId));
        }
    }

    // The value (quantity × unit price) and rate of the lines.
    public class GetSumOutAmountTableAdapter : TableAdapterBase
    {
        public int Fill(DataTable dataTable, int avatarId)
        {
            return Fill(dataTable, "SELECT mv.[Quantity] * mv.[UnitPrice] AS [Value], mv.[Rate] FROM [dbo].[Move] mv INNER JOIN [dbo].[StockMove] s ON s.[Id] = mv.[StockMoveId] WHERE s.[AvatarId] = @AvatarId",
                new SqlParameter("@AvatarId", avatarId));
        }
    }

    public class CheckStockMoveTableAdapter : TableAdapterBase
    {
        public int Fill(DataTable dataTable, int stockMoveId)
        {
            return Fill(dataTable, "SELECT a.[TypeId] FROM [dbo].[StockMove] s INNER JOIN [dbo].[Avatar] a ON a.[Id] = s.[AvatarId] WHERE s.[Id] = @StockMoveId",
                new SqlParameter("@StockMoveId", stockMoveId));
        }
    }

    public class PluginParamTableAdapter : TableAdapterBase
    {
        public int Fill(DataTable dataTable, Guid id)
        {
            return Fill(dataTable, "SELECT [Id], [Value] FROM [dbo].[PluginParam] WHERE [Id] = @Id", new SqlParameter("@Id", id));
        }

        // Writes new and changed rows.
        public int Update(DataTable dataTable)
        {
            using (SqlDataAdapter adapter = new SqlDataAdapter())
            {
                adapter.InsertCommand = Command("INSERT INTO [dbo].[PluginParam] ([Id], [Value]) VALUES (@Id, @Value)",
                    new SqlParameter("@Id", SqlDbType.UniqueIdentifier, 0, "Id"), new SqlParameter("@Value", SqlDbType.NVarChar, -1, "Value"));
                adapter.UpdateCommand = Command("UPDATE [dbo].[PluginParam] SET [Value] = @Value WHERE [Id] = @Id",
                    new SqlParameter("@Id", SqlDbType.UniqueIdentifier, 0, "Id"), new SqlParameter("@Value", SqlDbType.NVarChar, -1, "Value"));
                return adapter.Update(dataTable);
            }
        }
    }

    // Created by the designer; the dialog never fills it.
    public class ProductOperationByProductTableAdapter : TableAdapterBase
    {
    }
}
