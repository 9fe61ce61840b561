/*
 * Stores the dialog's named presets: Param rows, keyed on Id with a Name, and ParamItem rows, each
 * holding one choice of product, stocks, tax years, booking types, texts and two check flags under
 * a ParamId. The Param_ParamItem relation links ParamItem.ParamId to Param.Id. With the default
 * constraints it creates a foreign key, so deleting or re-keying a Param carries over to its
 * items. It also refuses an item whose non-null ParamId has no Param. Both tables reuse
 * ProductManufacturingDataSet.TypedTable, so rows are created as ParamRow and ParamItemRow.
 */
using System.Data;

namespace Service.Manufacturing
{
    // The dialog's named presets: Param (Id, Name) and its ParamItem rows, deleted with their Param.
    public class ProductManufacturingParamDataSet : DataSet
    {
        public ProductManufacturingParamDataSet()
        {
            Tables.Add(Param = new ParamDataTable());
            Tables.Add(ParamItem = new ParamItemDataTable());
            // Both tables must already be in Tables, and Param.Id must be unique, which its
            // primary key ensures, before the relation can be added.
            Relations.Add("Param_ParamItem", Param.Columns["Id"], ParamItem.ParamIdColumn);
        }

        public ParamDataTable Param { get; private set; }
        public ParamItemDataTable ParamItem { get; private set; }

        public class ParamDataTable : ProductManufacturingDataSet.TypedTable<ParamRow>
        {
            public ParamDataTable() : base("Param", "Id", typeof(int), "Name", typeof(string))
            {
                // The key makes Id unique and non-null, which both the relation and FindById rely
                // on.
                PrimaryKey = new[] { Columns["Id"] };
            }

            public ParamRow NewParamRow()
            {
                // Returns a detached ParamRow; it joins the table only through AddParamRow.
                return (ParamRow)NewRow();
            }

            public void AddParamRow(ParamRow row)
            {
                Rows.Add(row);
            }

            public ParamRow FindById(int id)
            {
                // Rows.Find searches the primary key and gives null when no row has the id, so
                // FindById returns null rather than throwing.
                return (ParamRow)Rows.Find(id);
            }
        }

        public class ParamRow : DataRow
        {
            public ParamRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Id { get { return (int)this["Id"]; } set { this["Id"] = value; } }
            /// <summary>
            /// Name is write-only, so it is read back through the indexer.
            /// </summary>
            public string Name { set { this["Name"] = value; } }
        }

        public class ParamItemDataTable : ProductManufacturingDataSet.TypedTable<ParamItemRow>
        {
            /// <summary>
            /// The table has no primary key, and every column starts as DBNull in a new row until
            /// it is set.
            /// </summary>
            public ParamItemDataTable() : base("ParamItem", "ParamId", typeof(int), "ProductId", typeof(int),
                "FromStockId", typeof(int), "FromTaxYearId", typeof(int), "ToStockId", typeof(int), "ToTaxYearId", typeof(int),
                "FromBookingId", typeof(int), "ToBookingId", typeof(int), "ByProductBookingId", typeof(int),
                "ByProductStockId", typeof(int), "ByProductTaxYearId", typeof(int),
                "ToBookingText", typeof(string), "FromBookingText", typeof(string), "ByBookingText", typeof(string),
                "ProductInCheckbox", typeof(bool), "ByProductCheckbox", typeof(bool))
            {
            }

            /// <summary>
            /// The relation's child column; it looks the column up by name on each call.
            /// </summary>
            public DataColumn ParamIdColumn { get { return Columns["ParamId"]; } }

            public ParamItemRow NewParamItemRow()
            {
                // Returns a detached ParamItemRow, which is checked against the relation only when
                // AddParamItemRow adds it.
                return (ParamItemRow)NewRow();
            }

            public void AddParamItemRow(ParamItemRow row)
            {
                Rows.Add(row);
            }
        }

        public class ParamItemRow : DataRow
        {
            public ParamItemRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// ParamId is write-only. Once the row is in the table, setting an id with no matching
            /// Param throws.
            /// </summary>
            public int ParamId { set { this["ParamId"] = value; } }
            /// <summary>
            /// Every getter casts directly and throws on DBNull; call the matching Is...Null method
            /// first.
            /// </summary>
            public int ProductId { get { return (int)this["ProductId"]; } set { this["ProductId"] = value; } }
            public int FromStockId { get { return (int)this["FromStockId"]; } set { this["FromStockId"] = value; } }
            public int FromTaxYearId { get { return (int)this["FromTaxYearId"]; } set { this["FromTaxYearId"] = value; } }
            public int ToStockId { get { return (int)this["ToStockId"]; } set { this["ToStockId"] = value; } }
            public int ToTaxYearId { get { return (int)this["ToTaxYearId"]; } set { this["ToTaxYearId"] = value; } }
            public int FromBookingId { get { return (int)this["FromBookingId"]; } set { this["FromBookingId"] = value; } }
            public int ToBookingId { get { return (int)this["ToBookingId"]; } set { this["ToBookingId"] = value; } }
            public int ByProductBookingId { get { return (int)this["ByProductBookingId"]; } set { this["ByProductBookingId"] = value; } }
            public int ByProductStockId { get { return (int)this["ByProductStockId"]; } set { this["ByProductStockId"] = value; } }
            public int ByProductTaxYearId { get { return (int)this["ByProductTaxYearId"]; } set { this["ByProductTaxYearId"] = value; } }
            public string ToBookingText { get { return (string)this["ToBookingText"]; } set { this["ToBookingText"] = value; } }
            public string FromBookingText { get { return (string)this["FromBookingText"]; } set { this["FromBookingText"] = value; } }
            public string ByBookingText { get { return (string)this["ByBookingText"]; } set { this["ByBookingText"] = value; } }
            public bool ProductInCheckbox { get { return (bool)this["ProductInCheckbox"]; } set { this["ProductInCheckbox"] = value; } }
            public bool ByProductCheckbox { get { return (bool)this["ByProductCheckbox"]; } set { this["ByProductCheckbox"] = value; } }
            /// <summary>
            /// There is one null check for each readable column; ParamId has none, since it has no
            /// getter.
            /// </summary>
            public bool IsProductIdNull() { return IsNull("ProductId"); }
            public bool IsFromStockIdNull() { return IsNull("FromStockId"); }
            public bool IsFromTaxYearIdNull() { return IsNull("FromTaxYearId"); }
            public bool IsToStockIdNull() { return IsNull("ToStockId"); }
            public bool IsToTaxYearIdNull() { return IsNull("ToTaxYearId"); }
            public bool IsFromBookingIdNull() { return IsNull("FromBookingId"); }
            public bool IsToBookingIdNull() { return IsNull("ToBookingId"); }
            public bool IsByProductBookingIdNull() { return IsNull("ByProductBookingId"); }
            public bool IsByProductStockIdNull() { return IsNull("ByProductStockId"); }
            public bool IsByProductTaxYearIdNull() { return IsNull("ByProductTaxYearId"); }
            public bool IsToBookingTextNull() { return IsNull("ToBookingText"); }
            public bool IsFromBookingTextNull() { return IsNull("FromBookingText"); }
            public bool IsByBookingTextNull() { return IsNull("ByBookingText"); }
            public bool IsProductInCheckboxNull() { return IsNull("ProductInCheckbox"); }
            public bool IsByProductCheckboxNull() { return IsNull("ByProductCheckbox"); }
        }
    }
}
