using System;
using System.Windows.Forms;
using System.ComponentModel;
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
using Cobra.Config;
using System.Collections.Generic;

namespace Service.Manufacturing
{
    partial class ProductManufacturingDialog
    {
        private BindingSource productNameBindingSource;
        private ProductManufacturingDataSet productManufacturingDataSet;
        private ProductManufacturingDataSetTableAdapters.ProductNameTableAdapter productNameTableAdapter;
        private TextLabel ProductLabel;
        private DecimalEdit QuantityDecimalEdit;
        private TextLabel QuantityLabel;
        private CComboBox inputProductStockCombo;
        private TextLabel ToStockLabel;
        private TextLabel FromStockLabel;
        private System.Windows.Forms.Label measureLabel;
        private BindingSource inputProductStockBindingSource;
        private ProductManufacturingDataSetTableAdapters.StockTableAdapter stockTableAdapter;
        private CComboBox mainProductStockCombo;
        private BindingSource mainProductStockBindingSource;
        private CComboBox FromStockTaxyearCombo;
        private CLabel taxYearFilter;
        private CComboBox ToStockTaxyearCombo;
        private CLabel cLabel1;
        private BindingSource fromStockVoucherFileBindingSource;
        private ProductManufacturingDataSetTableAdapters.FromStockVoucherFileTableAdapter fromStockVoucherFileTableAdapter;
        private BindingSource toStockVoucherFileBindingSource;
        private ProductManufacturingDataSetTableAdapters.ToStockVoucherFileTableAdapter toStockVoucherFileTableAdapter;
        private System.Windows.Forms.Label NameLabel;
        private SplitButton SaveBtn;
        private ContextMenuStrip ImportMenuStrip;
        private ToolStripMenuItem SaveToolStripMenuItem;
        private ToolStripMenuItem SaveNewToolStripMenuItem;
        private ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.GroupBox outStockGroup;
        private CComboBox FromBookingCombo;
        private CLabel FromStockBookingLabel;
        private System.Windows.Forms.GroupBox inStockGroup;
        private CComboBox ToStockBookingCombo;
        private CLabel cLabel2;
        private System.Windows.Forms.TextBox FromReferTextBox;
        private System.Windows.Forms.GroupBox mainProductGroup;
        private System.Windows.Forms.TextBox ToReferTextBox;
        private BindingSource stockMoveBookingTypeOutBindingSource;
        private ProductManufacturingDataSetTableAdapters.StockMoveBookingTypeOutTableAdapter stockMoveBookingTypeOutTableAdapter;
        private BindingSource stockMoveBookingTypeInBindingSource;
        private ProductManufacturingDataSetTableAdapters.StockMoveBookingTypeInTableAdapter stockMoveBookingTypeInTableAdapter;
        private ProductManufacturingParamDataSet productManufacturingParamDataSet;
        private System.Windows.Forms.Label OutNameLabel;
        private System.Windows.Forms.Label InNameLabel;
        private System.Windows.Forms.GroupBox byProductGroup;
        private CComboBox ByProductStockCombo;
        private TextLabel byProductStockLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ByProductTextBox;
        private CComboBox ByProductStockTaxyearCombo;
        private CLabel cLabel3;
        private CComboBox ByProductBookingComboBox;
        private CLabel ByProductStockBookingLabel;
        private BindingSource byProductStockVoucherFileBindingSource;
        private ProductManufacturingDataSetTableAdapters.ByProductStockVoucherFileTableAdapter byProductStockVoucherFileTableAdapter;
        private BindingSource stockMoveBookingTypeInBindingSource1;
        private BindingSource byProductStockBindingSource;
        private ProductManufacturingDataSetTableAdapters.ProductOperationInputProductTableAdapter productOperationInputProductTableAdapter = new ProductManufacturingDataSetTableAdapters.ProductOperationInputProductTableAdapter();
        private ProductManufacturingDataSetTableAdapters.GetSumOutAmountTableAdapter getSumOutAmountTableAdapter = new ProductManufacturingDataSetTableAdapters.GetSumOutAmountTableAdapter();
        private ProductManufacturingDataSetTableAdapters.PluginParamTableAdapter pluginParamTableAdapter = new ProductManufacturingDataSetTableAdapters.PluginParamTableAdapter();
        private ProductManufacturingDataSetTableAdapters.CheckStockMoveTableAdapter checkStockMoveTableAdapter = new ProductManufacturingDataSetTableAdapters.CheckStockMoveTableAdapter();
        private ProductOperationEdit productOperationEdit;
        private ProductManufacturingDataSetTableAdapters.ProductOperationByProductTableAdapter productOperationByProductTableAdapter = new ProductManufacturingDataSetTableAdapters.ProductOperationByProductTableAdapter();
        private System.Windows.Forms.CheckBox ProductInCheckBox;
        private System.Windows.Forms.CheckBox ByProductInCheckBox;
        private ProductManufacturingDataSetTableAdapters.CheckByProductTableAdapter checkByProductTableAdapter = new ProductManufacturingDataSetTableAdapters.CheckByProductTableAdapter();
        private ProductManufacturingDataSetTableAdapters.ProductMeasureTableAdapter productMeasureTableAdapter = new ProductManufacturingDataSetTableAdapters.ProductMeasureTableAdapter();
        private Guid mGuid = new Guid("f22180fd-b5a7-415c-89a5-623c19f035cf");
        private String mDefDataLanguage = SystemProfile.GetValueAsString("Data.Language.Default");
        private int stockMoveOutId = 0;
        private int stockMoveInId = 0;
        private int stockMoveOutAvatarId = 0;
        private int stockMoveInAvatarId = 0;
        private CComboBox paramCombo;
        private BindingSource paramBindingSource;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.productNameBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.productManufacturingDataSet = new Service.Manufacturing.ProductManufacturingDataSet();
            this.productNameTableAdapter = new Service.Manufacturing.ProductManufacturingDataSetTableAdapters.ProductNameTableAdapter();
            this.ProductLabel = new Cobra.Custom.TextLabel();
            this.QuantityLabel = new Cobra.Custom.TextLabel();
            this.QuantityDecimalEdit = new Cobra.Custom.DecimalEdit();
            this.measureLabel = new System.Windows.Forms.Label();
            this.FromStockLabel = new Cobra.Custom.TextLabel();
            this.ToStockLabel = new Cobra.Custom.TextLabel();
            this.inputProductStockCombo = new Cobra.Custom.CComboBox();
            this.inputProductStockBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.stockTableAdapter = new Service.Manufacturing.ProductManufacturingDataSetTableAdapters.StockTableAdapter();
            this.mainProductStockCombo = new Cobra.Custom.CComboBox();
            this.mainProductStockBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.FromStockTaxyearCombo = new Cobra.Custom.CComboBox();
            this.fromStockVoucherFileBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.taxYearFilter = new Cobra.Custom.CLabel();
            this.ToStockTaxyearCombo = new Cobra.Custom.CComboBox();
            this.toStockVoucherFileBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cLabel1 = new Cobra.Custom.CLabel();
            this.fromStockVoucherFileTableAdapter = new Service.Manufacturing.ProductManufacturingDataSetTableAdapters.FromStockVoucherFileTableAdapter();
            this.toStockVoucherFileTableAdapter = new Service.Manufacturing.ProductManufacturingDataSetTableAdapters.ToStockVoucherFileTableAdapter();
            this.NameLabel = new System.Windows.Forms.Label();
            this.SaveBtn = new Cobra.Custom.SplitButton();
            this.ImportMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outStockGroup = new System.Windows.Forms.GroupBox();
            this.OutNameLabel = new System.Windows.Forms.Label();
            this.FromReferTextBox = new System.Windows.Forms.TextBox();
            this.FromBookingCombo = new Cobra.Custom.CComboBox();
            this.stockMoveBookingTypeOutBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.FromStockBookingLabel = new Cobra.Custom.CLabel();
            this.inStockGroup = new System.Windows.Forms.GroupBox();
            this.InNameLabel = new System.Windows.Forms.Label();
            this.ToReferTextBox = new System.Windows.Forms.TextBox();
            this.ToStockBookingCombo = new Cobra.Custom.CComboBox();
            this.stockMoveBookingTypeInBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cLabel2 = new Cobra.Custom.CLabel();
            this.mainProductGroup = new System.Windows.Forms.GroupBox();
            this.ProductInCheckBox = new System.Windows.Forms.CheckBox();
            this.ByProductInCheckBox = new System.Windows.Forms.CheckBox();
            this.productOperationEdit = new Cobra.Conto.Product.ProductOperationEdit();
            this.stockMoveBookingTypeOutTableAdapter = new Service.Manufacturing.ProductManufacturingDataSetTableAdapters.StockMoveBookingTypeOutTableAdapter();
            this.stockMoveBookingTypeInTableAdapter = new Service.Manufacturing.ProductManufacturingDataSetTableAdapters.StockMoveBookingTypeInTableAdapter();
            this.productManufacturingParamDataSet = new Service.Manufacturing.ProductManufacturingParamDataSet();
            this.byProductGroup = new System.Windows.Forms.GroupBox();
            this.ByProductBookingComboBox = new Cobra.Custom.CComboBox();
            this.stockMoveBookingTypeInBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.ByProductStockBookingLabel = new Cobra.Custom.CLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.ByProductTextBox = new System.Windows.Forms.TextBox();
            this.ByProductStockTaxyearCombo = new Cobra.Custom.CComboBox();
            this.byProductStockVoucherFileBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cLabel3 = new Cobra.Custom.CLabel();
            this.ByProductStockCombo = new Cobra.Custom.CComboBox();
            this.byProductStockBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.byProductStockLabel = new Cobra.Custom.TextLabel();
            this.byProductStockVoucherFileTableAdapter = new Service.Manufacturing.ProductManufacturingDataSetTableAdapters.ByProductStockVoucherFileTableAdapter();
            this.paramCombo = new Cobra.Custom.CComboBox();
            this.paramBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.FunctionPanel.SuspendLayout();
            this.DataPanel.SuspendLayout();
            this.ButtonsPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.productNameBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productManufacturingDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputProductStockBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainProductStockBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromStockVoucherFileBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toStockVoucherFileBindingSource)).BeginInit();
            this.ImportMenuStrip.SuspendLayout();
            this.outStockGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stockMoveBookingTypeOutBindingSource)).BeginInit();
            this.inStockGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stockMoveBookingTypeInBindingSource)).BeginInit();
            this.mainProductGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.productManufacturingParamDataSet)).BeginInit();
            this.byProductGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stockMoveBookingTypeInBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byProductStockVoucherFileBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byProductStockBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // FunctionPanel
            // 
            this.FunctionPanel.Controls.Add(this.paramCombo);
            this.FunctionPanel.Controls.Add(this.NameLabel);
            this.FunctionPanel.Controls.Add(this.SaveBtn);
            this.FunctionPanel.Location = new System.Drawing.Point(0, 323);
            this.FunctionPanel.Size = new System.Drawing.Size(643, 39);
            this.FunctionPanel.Controls.SetChildIndex(this.SaveBtn, 0);
            this.FunctionPanel.Controls.SetChildIndex(this.NameLabel, 0);
            this.FunctionPanel.Controls.SetChildIndex(this.FunctionSeparatorPanel, 0);
            this.FunctionPanel.Controls.SetChildIndex(this.ButtonsPanel, 0);
            this.FunctionPanel.Controls.SetChildIndex(this.paramCombo, 0);
            // 
            // DataPanel
            // 
            this.DataPanel.Controls.Add(this.outStockGroup);
            this.DataPanel.Controls.Add(this.mainProductGroup);
            this.DataPanel.Controls.Add(this.inStockGroup);
            this.DataPanel.Controls.Add(this.byProductGroup);
            this.DataPanel.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.DataPanel.Size = new System.Drawing.Size(643, 323);
            // 
            // ButtonsPanel
            // 
            this.ButtonsPanel.Location = new System.Drawing.Point(550, 1);
            // 
            // FunctionSeparatorPanel
            // 
            this.FunctionSeparatorPanel.Size = new System.Drawing.Size(643, 1);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(643, 362);
            // 
            // productNameBindingSource
            // 
            this.productNameBindingSource.DataMember = "ProductName";
            this.productNameBindingSource.DataSource = this.productManufacturingDataSet;
            // 
            // productManufacturingDataSet
            // 
            this.productManufacturingDataSet.DataSetName = "ProductManufacturingDataSet";
            this.productManufacturingDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // productNameTableAdapter
            // 
            this.productNameTableAdapter.ClearBeforeFill = true;
            // 
            // ProductLabel
            // 
            this.ProductLabel.Location = new System.Drawing.Point(8, 19);
            this.ProductLabel.Name = "ProductLabel";
            this.ProductLabel.Size = new System.Drawing.Size(98, 13);
            this.ProductLabel.TabIndex = 0;
            this.ProductLabel.Text = "Gyártási művelet:*";
            // 
            // QuantityLabel
            // 
            this.QuantityLabel.Location = new System.Drawing.Point(8, 47);
            this.QuantityLabel.Name = "QuantityLabel";
            this.QuantityLabel.Size = new System.Drawing.Size(68, 13);
            this.QuantityLabel.TabIndex = 2;
            this.QuantityLabel.Text = "Mennyiség:*";
            // 
            // QuantityDecimalEdit
            // 
            this.QuantityDecimalEdit.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.QuantityDecimalEdit.Location = new System.Drawing.Point(112, 45);
            this.QuantityDecimalEdit.Name = "QuantityDecimalEdit";
            this.QuantityDecimalEdit.Size = new System.Drawing.Size(74, 21);
            this.QuantityDecimalEdit.TabIndex = 3;
            // 
            // measureLabel
            // 
            this.measureLabel.AutoSize = true;
            this.measureLabel.Location = new System.Drawing.Point(192, 49);
            this.measureLabel.Name = "measureLabel";
            this.measureLabel.Size = new System.Drawing.Size(11, 13);
            this.measureLabel.TabIndex = 4;
            this.measureLabel.Text = "-";
            // 
            // FromStockLabel
            // 
            this.FromStockLabel.Location = new System.Drawing.Point(6, 17);
            this.FromStockLabel.Name = "FromStockLabel";
            this.FromStockLabel.Size = new System.Drawing.Size(49, 13);
            this.FromStockLabel.TabIndex = 0;
            this.FromStockLabel.Text = "Raktár:*";
            // 
            // ToStockLabel
            // 
            this.ToStockLabel.Location = new System.Drawing.Point(6, 20);
            this.ToStockLabel.Name = "ToStockLabel";
            this.ToStockLabel.Size = new System.Drawing.Size(49, 13);
            this.ToStockLabel.TabIndex = 0;
            this.ToStockLabel.Text = "Raktár:*";
            // 
            // inputProductStockCombo
            // 
            this.inputProductStockCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.inputProductStockCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.inputProductStockCombo.DataSource = this.inputProductStockBindingSource;
            this.inputProductStockCombo.DisplayMember = "Name";
            this.inputProductStockCombo.FormattingEnabled = true;
            this.inputProductStockCombo.Location = new System.Drawing.Point(79, 16);
            this.inputProductStockCombo.Name = "inputProductStockCombo";
            this.inputProductStockCombo.Size = new System.Drawing.Size(167, 21);
            this.inputProductStockCombo.TabIndex = 1;
            this.inputProductStockCombo.ValueMember = "Id";
            this.inputProductStockCombo.SelectionChangeCommitted += new System.EventHandler(this.FromStockCombo_SelectionChangeCommitted);
            // 
            // inputProductStockBindingSource
            // 
            this.inputProductStockBindingSource.DataMember = "Stock";
            this.inputProductStockBindingSource.DataSource = this.productManufacturingDataSet;
            // 
            // stockTableAdapter
            // 
            this.stockTableAdapter.ClearBeforeFill = true;
            // 
            // mainProductStockCombo
            // 
            this.mainProductStockCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.mainProductStockCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.mainProductStockCombo.DataSource = this.mainProductStockBindingSource;
            this.mainProductStockCombo.DisplayMember = "Name";
            this.mainProductStockCombo.FormattingEnabled = true;
            this.mainProductStockCombo.Location = new System.Drawing.Point(79, 16);
            this.mainProductStockCombo.Name = "mainProductStockCombo";
            this.mainProductStockCombo.Size = new System.Drawing.Size(167, 21);
            this.mainProductStockCombo.TabIndex = 1;
            this.mainProductStockCombo.ValueMember = "Id";
            this.mainProductStockCombo.SelectionChangeCommitted += new System.EventHandler(this.ToStockCombo_SelectionChangeCommitted);
            // 
            // mainProductStockBindingSource
            // 
            this.mainProductStockBindingSource.DataMember = "Stock";
            this.mainProductStockBindingSource.DataSource = this.productManufacturingDataSet;
            // 
            // FromStockTaxyearCombo
            // 
            this.FromStockTaxyearCombo.DataSource = this.fromStockVoucherFileBindingSource;
            this.FromStockTaxyearCombo.DisplayMember = "TaxYearName";
            this.FromStockTaxyearCombo.FormattingEnabled = true;
            this.FromStockTaxyearCombo.Location = new System.Drawing.Point(386, 16);
            this.FromStockTaxyearCombo.Name = "FromStockTaxyearCombo";
            this.FromStockTaxyearCombo.Size = new System.Drawing.Size(167, 21);
            this.FromStockTaxyearCombo.TabIndex = 5;
            this.FromStockTaxyearCombo.ValueMember = "Id";
            // 
            // fromStockVoucherFileBindingSource
            // 
            this.fromStockVoucherFileBindingSource.DataMember = "FromStockVoucherFile";
            this.fromStockVoucherFileBindingSource.DataSource = this.productManufacturingDataSet;
            // 
            // taxYearFilter
            // 
            this.taxYearFilter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.taxYearFilter.Location = new System.Drawing.Point(270, 21);
            this.taxYearFilter.Name = "taxYearFilter";
            this.taxYearFilter.Size = new System.Drawing.Size(48, 13);
            this.taxYearFilter.TabIndex = 4;
            this.taxYearFilter.Text = "Adóév:*";
            // 
            // ToStockTaxyearCombo
            // 
            this.ToStockTaxyearCombo.DataSource = this.toStockVoucherFileBindingSource;
            this.ToStockTaxyearCombo.DisplayMember = "TaxYearName";
            this.ToStockTaxyearCombo.FormattingEnabled = true;
            this.ToStockTaxyearCombo.Location = new System.Drawing.Point(386, 16);
            this.ToStockTaxyearCombo.Name = "ToStockTaxyearCombo";
            this.ToStockTaxyearCombo.Size = new System.Drawing.Size(167, 21);
            this.ToStockTaxyearCombo.TabIndex = 4;
            this.ToStockTaxyearCombo.ValueMember = "Id";
            // 
            // toStockVoucherFileBindingSource
            // 
            this.toStockVoucherFileBindingSource.DataMember = "ToStockVoucherFile";
            this.toStockVoucherFileBindingSource.DataSource = this.productManufacturingDataSet;
            // 
            // cLabel1
            // 
            this.cLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel1.Location = new System.Drawing.Point(270, 20);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(48, 13);
            this.cLabel1.TabIndex = 3;
            this.cLabel1.Text = "Adóév:*";
            // 
            // fromStockVoucherFileTableAdapter
            // 
            this.fromStockVoucherFileTableAdapter.ClearBeforeFill = true;
            // 
            // toStockVoucherFileTableAdapter
            // 
            this.toStockVoucherFileTableAdapter.ClearBeforeFill = true;
            // 
            // NameLabel
            // 
            this.NameLabel.AutoSize = true;
            this.NameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.NameLabel.Location = new System.Drawing.Point(9, 13);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(50, 13);
            this.NameLabel.TabIndex = 0;
            this.NameLabel.Text = "Beállítás:";
            // 
            // SaveBtn
            // 
            this.SaveBtn.ContextMenuStrip = this.ImportMenuStrip;
            this.SaveBtn.Image = global::Service.Properties.Resources.save;
            this.SaveBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SaveBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.SaveBtn.Location = new System.Drawing.Point(258, 7);
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.Size = new System.Drawing.Size(145, 25);
            this.SaveBtn.SplitMenuStrip = this.ImportMenuStrip;
            this.SaveBtn.TabIndex = 2;
            this.SaveBtn.Text = "Beállítások mentése";
            this.SaveBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.SaveBtn.UseVisualStyleBackColor = true;
            // 
            // ImportMenuStrip
            // 
            this.ImportMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveToolStripMenuItem,
            this.SaveNewToolStripMenuItem,
            this.DeleteToolStripMenuItem});
            this.ImportMenuStrip.Name = "ImportMenuStrip";
            this.ImportMenuStrip.Size = new System.Drawing.Size(150, 70);
            // 
            // SaveToolStripMenuItem
            // 
            this.SaveToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SaveToolStripMenuItem.Name = "SaveToolStripMenuItem";
            this.SaveToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.SaveToolStripMenuItem.Text = "Mentés";
            this.SaveToolStripMenuItem.Click += new System.EventHandler(this.SaveToolStripMenuItem_Click);
            // 
            // SaveNewToolStripMenuItem
            // 
            this.SaveNewToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SaveNewToolStripMenuItem.Name = "SaveNewToolStripMenuItem";
            this.SaveNewToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.SaveNewToolStripMenuItem.Text = "Mentés újként";
            this.SaveNewToolStripMenuItem.Click += new System.EventHandler(this.SaveNewToolStripMenuItem_Click);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.DeleteToolStripMenuItem.Text = "Törlés";
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // outStockGroup
            // 
            this.outStockGroup.Controls.Add(this.OutNameLabel);
            this.outStockGroup.Controls.Add(this.FromReferTextBox);
            this.outStockGroup.Controls.Add(this.FromBookingCombo);
            this.outStockGroup.Controls.Add(this.FromStockBookingLabel);
            this.outStockGroup.Controls.Add(this.FromStockLabel);
            this.outStockGroup.Controls.Add(this.inputProductStockCombo);
            this.outStockGroup.Controls.Add(this.FromStockTaxyearCombo);
            this.outStockGroup.Controls.Add(this.taxYearFilter);
            this.outStockGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outStockGroup.Location = new System.Drawing.Point(6, 97);
            this.outStockGroup.Name = "outStockGroup";
            this.outStockGroup.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.outStockGroup.Size = new System.Drawing.Size(631, 71);
            this.outStockGroup.TabIndex = 2;
            this.outStockGroup.TabStop = false;
            this.outStockGroup.Text = "Alkatrészek (beépülők) kiadása";
            // 
            // OutNameLabel
            // 
            this.OutNameLabel.AutoSize = true;
            this.OutNameLabel.Location = new System.Drawing.Point(268, 46);
            this.OutNameLabel.Name = "OutNameLabel";
            this.OutNameLabel.Size = new System.Drawing.Size(77, 13);
            this.OutNameLabel.TabIndex = 6;
            this.OutNameLabel.Text = "Megnevezés:*";
            // 
            // FromReferTextBox
            // 
            this.FromReferTextBox.Location = new System.Drawing.Point(386, 43);
            this.FromReferTextBox.MaxLength = 50;
            this.FromReferTextBox.Name = "FromReferTextBox";
            this.FromReferTextBox.Size = new System.Drawing.Size(238, 21);
            this.FromReferTextBox.TabIndex = 7;
            // 
            // FromBookingCombo
            // 
            this.FromBookingCombo.DataSource = this.stockMoveBookingTypeOutBindingSource;
            this.FromBookingCombo.DisplayMember = "Name";
            this.FromBookingCombo.FormattingEnabled = true;
            this.FromBookingCombo.Location = new System.Drawing.Point(79, 43);
            this.FromBookingCombo.Name = "FromBookingCombo";
            this.FromBookingCombo.Size = new System.Drawing.Size(167, 21);
            this.FromBookingCombo.TabIndex = 3;
            this.FromBookingCombo.ValueMember = "Id";
            // 
            // stockMoveBookingTypeOutBindingSource
            // 
            this.stockMoveBookingTypeOutBindingSource.DataMember = "StockMoveBookingTypeOut";
            this.stockMoveBookingTypeOutBindingSource.DataSource = this.productManufacturingDataSet;
            // 
            // FromStockBookingLabel
            // 
            this.FromStockBookingLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.FromStockBookingLabel.Location = new System.Drawing.Point(6, 44);
            this.FromStockBookingLabel.Name = "FromStockBookingLabel";
            this.FromStockBookingLabel.Size = new System.Drawing.Size(67, 13);
            this.FromStockBookingLabel.TabIndex = 2;
            this.FromStockBookingLabel.Text = "Mozgásnem:";
            // 
            // inStockGroup
            // 
            this.inStockGroup.Controls.Add(this.InNameLabel);
            this.inStockGroup.Controls.Add(this.ToReferTextBox);
            this.inStockGroup.Controls.Add(this.ToStockBookingCombo);
            this.inStockGroup.Controls.Add(this.cLabel2);
            this.inStockGroup.Controls.Add(this.mainProductStockCombo);
            this.inStockGroup.Controls.Add(this.ToStockLabel);
            this.inStockGroup.Controls.Add(this.ToStockTaxyearCombo);
            this.inStockGroup.Controls.Add(this.cLabel1);
            this.inStockGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.inStockGroup.Location = new System.Drawing.Point(6, 168);
            this.inStockGroup.Name = "inStockGroup";
            this.inStockGroup.Size = new System.Drawing.Size(631, 72);
            this.inStockGroup.TabIndex = 1;
            this.inStockGroup.TabStop = false;
            this.inStockGroup.Text = "Kész termék bevételezése";
            // 
            // InNameLabel
            // 
            this.InNameLabel.AutoSize = true;
            this.InNameLabel.Location = new System.Drawing.Point(268, 46);
            this.InNameLabel.Name = "InNameLabel";
            this.InNameLabel.Size = new System.Drawing.Size(77, 13);
            this.InNameLabel.TabIndex = 5;
            this.InNameLabel.Text = "Megnevezés:*";
            // 
            // ToReferTextBox
            // 
            this.ToReferTextBox.Location = new System.Drawing.Point(386, 43);
            this.ToReferTextBox.MaxLength = 50;
            this.ToReferTextBox.Name = "ToReferTextBox";
            this.ToReferTextBox.Size = new System.Drawing.Size(239, 21);
            this.ToReferTextBox.TabIndex = 6;
            // 
            // ToStockBookingCombo
            // 
            this.ToStockBookingCombo.DataSource = this.stockMoveBookingTypeInBindingSource;
            this.ToStockBookingCombo.DisplayMember = "Name";
            this.ToStockBookingCombo.FormattingEnabled = true;
            this.ToStockBookingCombo.Location = new System.Drawing.Point(79, 43);
            this.ToStockBookingCombo.Name = "ToStockBookingCombo";
            this.ToStockBookingCombo.Size = new System.Drawing.Size(167, 21);
            this.ToStockBookingCombo.TabIndex = 19;
            this.ToStockBookingCombo.ValueMember = "Id";
            // 
            // stockMoveBookingTypeInBindingSource
            // 
            this.stockMoveBookingTypeInBindingSource.DataMember = "StockMoveBookingTypeIn";
            this.stockMoveBookingTypeInBindingSource.DataSource = this.productManufacturingDataSet;
            // 
            // cLabel2
            // 
            this.cLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel2.Location = new System.Drawing.Point(6, 44);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(67, 13);
            this.cLabel2.TabIndex = 2;
            this.cLabel2.Text = "Mozgásnem:";
            // 
            // mainProductGroup
            // 
            this.mainProductGroup.Controls.Add(this.ProductInCheckBox);
            this.mainProductGroup.Controls.Add(this.ByProductInCheckBox);
            this.mainProductGroup.Controls.Add(this.productOperationEdit);
            this.mainProductGroup.Controls.Add(this.ProductLabel);
            this.mainProductGroup.Controls.Add(this.QuantityLabel);
            this.mainProductGroup.Controls.Add(this.measureLabel);
            this.mainProductGroup.Controls.Add(this.QuantityDecimalEdit);
            this.mainProductGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainProductGroup.Location = new System.Drawing.Point(6, 3);
            this.mainProductGroup.Name = "mainProductGroup";
            this.mainProductGroup.Size = new System.Drawing.Size(631, 94);
            this.mainProductGroup.TabIndex = 0;
            this.mainProductGroup.TabStop = false;
            // 
            // ProductInCheckBox
            // 
            this.ProductInCheckBox.AutoSize = true;
            this.ProductInCheckBox.Checked = true;
            this.ProductInCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ProductInCheckBox.Location = new System.Drawing.Point(112, 72);
            this.ProductInCheckBox.Name = "ProductInCheckBox";
            this.ProductInCheckBox.Size = new System.Drawing.Size(135, 17);
            this.ProductInCheckBox.TabIndex = 5;
            this.ProductInCheckBox.Text = "Termék bevételezéssel";
            this.ProductInCheckBox.UseVisualStyleBackColor = true;
            // 
            // ByProductInCheckBox
            // 
            this.ByProductInCheckBox.AutoSize = true;
            this.ByProductInCheckBox.Checked = true;
            this.ByProductInCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ByProductInCheckBox.Location = new System.Drawing.Point(270, 72);
            this.ByProductInCheckBox.Name = "ByProductInCheckBox";
            this.ByProductInCheckBox.Size = new System.Drawing.Size(205, 17);
            this.ByProductInCheckBox.TabIndex = 6;
            this.ByProductInCheckBox.Text = "Gyártási melléktermék bevételezéssel";
            this.ByProductInCheckBox.UseVisualStyleBackColor = true;
            // 
            // productOperationEdit
            // 
            this.productOperationEdit.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.productOperationEdit.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.productOperationEdit.Location = new System.Drawing.Point(112, 18);
            this.productOperationEdit.Name = "productOperationEdit";
            this.productOperationEdit.Size = new System.Drawing.Size(276, 21);
            this.productOperationEdit.TabIndex = 1;
            this.productOperationEdit.DataChangeCommitted += new System.EventHandler(this.productOperationEdit_DataChangeCommitted);
            // 
            // stockMoveBookingTypeOutTableAdapter
            // 
            this.stockMoveBookingTypeOutTableAdapter.ClearBeforeFill = true;
            // 
            // stockMoveBookingTypeInTableAdapter
            // 
            this.stockMoveBookingTypeInTableAdapter.ClearBeforeFill = true;
            // 
            // productManufacturingParamDataSet
            // 
            this.productManufacturingParamDataSet.DataSetName = "ProductManufacturingParamDataSet";
            this.productManufacturingParamDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // byProductGroup
            // 
            this.byProductGroup.Controls.Add(this.ByProductBookingComboBox);
            this.byProductGroup.Controls.Add(this.ByProductStockBookingLabel);
            this.byProductGroup.Controls.Add(this.label1);
            this.byProductGroup.Controls.Add(this.ByProductTextBox);
            this.byProductGroup.Controls.Add(this.ByProductStockTaxyearCombo);
            this.byProductGroup.Controls.Add(this.cLabel3);
            this.byProductGroup.Controls.Add(this.ByProductStockCombo);
            this.byProductGroup.Controls.Add(this.byProductStockLabel);
            this.byProductGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.byProductGroup.Location = new System.Drawing.Point(6, 240);
            this.byProductGroup.Name = "byProductGroup";
            this.byProductGroup.Size = new System.Drawing.Size(631, 77);
            this.byProductGroup.TabIndex = 3;
            this.byProductGroup.TabStop = false;
            this.byProductGroup.Text = "Gyártási melléktermékek bevételezése";
            // 
            // ByProductBookingComboBox
            // 
            this.ByProductBookingComboBox.DataSource = this.stockMoveBookingTypeInBindingSource1;
            this.ByProductBookingComboBox.DisplayMember = "Name";
            this.ByProductBookingComboBox.FormattingEnabled = true;
            this.ByProductBookingComboBox.Location = new System.Drawing.Point(79, 47);
            this.ByProductBookingComboBox.Name = "ByProductBookingComboBox";
            this.ByProductBookingComboBox.Size = new System.Drawing.Size(167, 21);
            this.ByProductBookingComboBox.TabIndex = 28;
            this.ByProductBookingComboBox.ValueMember = "Id";
            // 
            // stockMoveBookingTypeInBindingSource1
            // 
            this.stockMoveBookingTypeInBindingSource1.DataMember = "StockMoveBookingTypeIn";
            this.stockMoveBookingTypeInBindingSource1.DataSource = this.productManufacturingDataSet;
            // 
            // ByProductStockBookingLabel
            // 
            this.ByProductStockBookingLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ByProductStockBookingLabel.Location = new System.Drawing.Point(6, 48);
            this.ByProductStockBookingLabel.Name = "ByProductStockBookingLabel";
            this.ByProductStockBookingLabel.Size = new System.Drawing.Size(67, 13);
            this.ByProductStockBookingLabel.TabIndex = 3;
            this.ByProductStockBookingLabel.Text = "Mozgásnem:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(268, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Megnevezés:*";
            // 
            // ByProductTextBox
            // 
            this.ByProductTextBox.Location = new System.Drawing.Point(386, 47);
            this.ByProductTextBox.MaxLength = 50;
            this.ByProductTextBox.Name = "ByProductTextBox";
            this.ByProductTextBox.Size = new System.Drawing.Size(239, 21);
            this.ByProductTextBox.TabIndex = 7;
            // 
            // ByProductStockTaxyearCombo
            // 
            this.ByProductStockTaxyearCombo.DataSource = this.byProductStockVoucherFileBindingSource;
            this.ByProductStockTaxyearCombo.DisplayMember = "TaxYearName";
            this.ByProductStockTaxyearCombo.FormattingEnabled = true;
            this.ByProductStockTaxyearCombo.Location = new System.Drawing.Point(386, 20);
            this.ByProductStockTaxyearCombo.Name = "ByProductStockTaxyearCombo";
            this.ByProductStockTaxyearCombo.Size = new System.Drawing.Size(167, 21);
            this.ByProductStockTaxyearCombo.TabIndex = 5;
            this.ByProductStockTaxyearCombo.ValueMember = "Id";
            // 
            // byProductStockVoucherFileBindingSource
            // 
            this.byProductStockVoucherFileBindingSource.DataMember = "ByProductStockVoucherFile";
            this.byProductStockVoucherFileBindingSource.DataSource = this.productManufacturingDataSet;
            // 
            // cLabel3
            // 
            this.cLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel3.Location = new System.Drawing.Point(270, 25);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new System.Drawing.Size(42, 13);
            this.cLabel3.TabIndex = 4;
            this.cLabel3.Text = "Adóév:";
            // 
            // ByProductStockCombo
            // 
            this.ByProductStockCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.ByProductStockCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ByProductStockCombo.DataSource = this.byProductStockBindingSource;
            this.ByProductStockCombo.DisplayMember = "Name";
            this.ByProductStockCombo.FormattingEnabled = true;
            this.ByProductStockCombo.Location = new System.Drawing.Point(79, 20);
            this.ByProductStockCombo.Name = "ByProductStockCombo";
            this.ByProductStockCombo.Size = new System.Drawing.Size(167, 21);
            this.ByProductStockCombo.TabIndex = 1;
            this.ByProductStockCombo.ValueMember = "Id";
            this.ByProductStockCombo.SelectionChangeCommitted += new System.EventHandler(this.ByProductStockCombo_SelectionChangeCommitted);
            // 
            // byProductStockBindingSource
            // 
            this.byProductStockBindingSource.DataMember = "Stock";
            this.byProductStockBindingSource.DataSource = this.productManufacturingDataSet;
            // 
            // byProductStockLabel
            // 
            this.byProductStockLabel.Location = new System.Drawing.Point(6, 24);
            this.byProductStockLabel.Name = "byProductStockLabel";
            this.byProductStockLabel.Size = new System.Drawing.Size(43, 13);
            this.byProductStockLabel.TabIndex = 0;
            this.byProductStockLabel.Text = "Raktár:";
            // 
            // byProductStockVoucherFileTableAdapter
            // 
            this.byProductStockVoucherFileTableAdapter.ClearBeforeFill = true;
            // 
            // paramCombo
            // 
            this.paramCombo.DataSource = this.paramBindingSource;
            this.paramCombo.DisplayMember = "Name";
            this.paramCombo.FormattingEnabled = true;
            this.paramCombo.Location = new System.Drawing.Point(65, 9);
            this.paramCombo.Name = "paramCombo";
            this.paramCombo.Size = new System.Drawing.Size(187, 21);
            this.paramCombo.TabIndex = 29;
            this.paramCombo.ValueMember = "Id";
            this.paramCombo.SelectionChangeCommitted += new System.EventHandler(this.paramCombo_SelectionChangeCommitted);
            // 
            // paramBindingSource
            // 
            this.paramBindingSource.DataMember = "Param";
            this.paramBindingSource.DataSource = this.productManufacturingParamDataSet;
            // 
            // ProductManufacturingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(643, 417);
            this.MinimumSize = new System.Drawing.Size(263, 133);
            this.Name = "ProductManufacturingDialog";
            this.Text = "Gyártási művelet";
            this.Controls.SetChildIndex(this.MainPanel, 0);
            this.FunctionPanel.ResumeLayout(false);
            this.FunctionPanel.PerformLayout();
            this.DataPanel.ResumeLayout(false);
            this.ButtonsPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.productNameBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productManufacturingDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputProductStockBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainProductStockBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromStockVoucherFileBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toStockVoucherFileBindingSource)).EndInit();
            this.ImportMenuStrip.ResumeLayout(false);
            this.outStockGroup.ResumeLayout(false);
            this.outStockGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stockMoveBookingTypeOutBindingSource)).EndInit();
            this.inStockGroup.ResumeLayout(false);
            this.inStockGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stockMoveBookingTypeInBindingSource)).EndInit();
            this.mainProductGroup.ResumeLayout(false);
            this.mainProductGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.productManufacturingParamDataSet)).EndInit();
            this.byProductGroup.ResumeLayout(false);
            this.byProductGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stockMoveBookingTypeInBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byProductStockVoucherFileBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byProductStockBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramBindingSource)).EndInit();
            // Mono applies a sort only once the binding source is initialized.
            this.paramBindingSource.Sort = "Name";
            this.ResumeLayout(false);

        }

        #endregion

    }
}
