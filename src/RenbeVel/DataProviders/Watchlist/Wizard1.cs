/*
 * A WinForms user control for picking symbols from the data sources of a WealthLab IDataHost into
 * a selected list. LoadDataSets must be called first: it stores the host and fills the combo box,
 * and a change of selection there refills the symbol list. The select buttons add entries to the
 * selected list, each tagged with the data set name, and record the finest bar scale among the
 * sources used; the deselect buttons remove entries. GetSymbolDT, GetSymbols and InvalidSymbols
 * read the selected list to build a table, a string that includes the cache flag, or a list of
 * repeated symbols.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using WealthLab;

namespace RenbeVel.DataProviders.Watchlist
{
    public class Wizard1 : UserControl
    {
        private IContainer components;
        private ListBox lstSymbols;
        private ComboBox cboDataSets;
        private Label label1;
        private ListBox lstSelected;
        private Label label2;
        private Label label3;

        /// <summary>
        /// Null until LoadDataSets runs; every event handler that reads a data source dereferences
        /// it.
        /// </summary>
        IDataHost dh;

        /// <summary>
        /// Holds the finest scale among the sources whose select buttons were clicked, with
        /// BarInterval taken from the same source; barscaleSet stays false until the first click,
        /// so that click's source is taken as is.
        /// </summary>
        public BarScale smallestScale;
        bool barscaleSet = false;
        public int BarInterval;
        private Button btnDeSelect;
        private Button btnSelectAll;
        private Button btnSelect;
        private Button btnDeSelectAll;
        private CheckBox chkCache;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstSymbols = new System.Windows.Forms.ListBox();
            this.cboDataSets = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lstSelected = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnDeSelect = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnDeSelectAll = new System.Windows.Forms.Button();
            this.chkCache = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lstSymbols
            // 
            this.lstSymbols.FormattingEnabled = true;
            this.lstSymbols.Location = new System.Drawing.Point(3, 59);
            this.lstSymbols.Name = "lstSymbols";
            this.lstSymbols.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSymbols.Size = new System.Drawing.Size(239, 264);
            this.lstSymbols.TabIndex = 1;
            // 
            // cboDataSets
            // 
            this.cboDataSets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataSets.FormattingEnabled = true;
            this.cboDataSets.Location = new System.Drawing.Point(3, 19);
            this.cboDataSets.Name = "cboDataSets";
            this.cboDataSets.Size = new System.Drawing.Size(242, 21);
            this.cboDataSets.TabIndex = 2;
            this.cboDataSets.SelectedIndexChanged += new System.EventHandler(this.cboDataSets_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Lo&cal data sets:";
            // 
            // lstSelected
            // 
            this.lstSelected.FormattingEnabled = true;
            this.lstSelected.Location = new System.Drawing.Point(281, 20);
            this.lstSelected.Name = "lstSelected";
            this.lstSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSelected.Size = new System.Drawing.Size(260, 303);
            this.lstSelected.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "&Symbols:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(280, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "S&elected symbols:";
            // 
            // btnDeSelect
            // 
            this.btnDeSelect.Location = new System.Drawing.Point(248, 172);
            this.btnDeSelect.Name = "btnDeSelect";
            this.btnDeSelect.Size = new System.Drawing.Size(28, 23);
            this.btnDeSelect.TabIndex = 9;
            this.btnDeSelect.Text = "=";
            this.btnDeSelect.UseVisualStyleBackColor = true;
            this.btnDeSelect.Click += new System.EventHandler(this.btnDeSelect_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(248, 143);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(28, 23);
            this.btnSelectAll.TabIndex = 8;
            this.btnSelectAll.Text = "<<";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(248, 114);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(28, 23);
            this.btnSelect.TabIndex = 7;
            this.btnSelect.Text = "<";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnDeSelectAll
            // 
            this.btnDeSelectAll.Location = new System.Drawing.Point(248, 201);
            this.btnDeSelectAll.Name = "btnDeSelectAll";
            this.btnDeSelectAll.Size = new System.Drawing.Size(28, 23);
            this.btnDeSelectAll.TabIndex = 10;
            this.btnDeSelectAll.Text = ">>";
            this.btnDeSelectAll.UseVisualStyleBackColor = true;
            this.btnDeSelectAll.Click += new System.EventHandler(this.btnDeSelectAll_Click);
            // 
            // chkCache
            // 
            this.chkCache.AutoSize = true;
            this.chkCache.Location = new System.Drawing.Point(8, 328);
            this.chkCache.Name = "chkCache";
            this.chkCache.Size = new System.Drawing.Size(83, 17);
            this.chkCache.TabIndex = 11;
            this.chkCache.Text = "Cache &Data";
            this.chkCache.UseVisualStyleBackColor = true;
            // 
            // Wizard1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkCache);
            this.Controls.Add(this.btnDeSelectAll);
            this.Controls.Add(this.btnDeSelect);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstSelected);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboDataSets);
            this.Controls.Add(this.lstSymbols);
            this.Name = "Wizard1";
            this.Size = new System.Drawing.Size(548, 348);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public Wizard1()
        {
            InitializeComponent();
        }

        public void LoadDataSets(IDataHost dh)
        {
            // The host must be stored before the items are added, because setting SelectedIndex
            // below raises SelectedIndexChanged, which reads dh.
            this.dh = dh;
            foreach (DataSource ds in dh.DataSources)
                cboDataSets.Items.Add(ds.Name);

            // With no data sources, nothing is selected and the symbol list stays empty.
            if (cboDataSets.Items.Count > 0)
                cboDataSets.SelectedIndex = 0;
        }

        private void cboDataSets_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo items were added in the order of dh.DataSources, so the combo index picks
            // the matching source.
            DataSource ds = dh.DataSources[cboDataSets.SelectedIndex];
            lstSymbols.Items.Clear();
            foreach (string s in ds.Symbols)
                lstSymbols.Items.Add(s);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            List<int> l = new List<int>();
            foreach (int i in lstSymbols.SelectedIndices)
                l.Add(i);
            foreach (int s in l)
            {
                SelectedSymbol ss = new SelectedSymbol(cboDataSets.Text,
                        lstSymbols.Items[s].ToString());
                // Duplicate entries are skipped only as far as SelectedSymbol's equality treats
                // two instances with the same name and symbol as equal.
                if (lstSelected.Items.Contains(ss))
                    continue;
                lstSelected.Items.Add(ss);
            }

            DataSource ds = dh.DataSources[cboDataSets.SelectedIndex];
            // Example: a first click on a Daily source records Daily; a later click on a Minute
            // source (rank 2 < 3) replaces it; a Weekly source (rank 4) does not. Equal ranks
            // never replace, so the first source's interval is kept.
            if (!barscaleSet)
            {
                barscaleSet = true;
                smallestScale = ds.Scale;
                BarInterval = ds.BarInterval;
            }
            else
                if (this.BarScaleToInt(ds.Scale) < this.BarScaleToInt(smallestScale))
            {
                smallestScale = ds.Scale;
                BarInterval = ds.BarInterval;
            }
            
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstSymbols.Items.Count; i++)
            {
                SelectedSymbol ss = new SelectedSymbol(cboDataSets.Text,
                        lstSymbols.Items[i].ToString());
                if (lstSelected.Items.Contains(ss))
                    continue;
                lstSelected.Items.Add(ss);
            }

            DataSource ds = dh.DataSources[cboDataSets.SelectedIndex];

            if (!barscaleSet)
            {
                barscaleSet = true;
                smallestScale = ds.Scale;
                BarInterval = ds.BarInterval;
            }
            else
                if (this.BarScaleToInt(ds.Scale) < this.BarScaleToInt(smallestScale))
            {
                smallestScale = ds.Scale;
                BarInterval = ds.BarInterval;
            }
        }


        private void btnDeSelect_Click(object sender, EventArgs e)
        {
            List<int> l = new List<int>();
            // The indices are copied first because removing items changes SelectedIndices;
            // removing from the last index back keeps the earlier indices valid.
            foreach (int i in lstSelected.SelectedIndices)
                l.Add(i);
            for (int i = l.Count - 1; i >= 0 ; i--)
                lstSelected.Items.RemoveAt(l[i]);
        }

        private void btnDeSelectAll_Click(object sender, EventArgs e)
        {
            // Clearing leaves smallestScale, BarInterval and barscaleSet as they were.
            lstSelected.Items.Clear();
        }


        /// <summary>
        /// Ranks scales from finest to coarsest; any scale not listed ranks 8 and so never replaces
        /// a listed one.
        /// </summary>
        private int BarScaleToInt(BarScale b)
        {
            switch (b)
            {
                case BarScale.Tick:
                    return 0;
                case BarScale.Second:
                    return 1;
                case BarScale.Minute:
                    return 2;
                case BarScale.Daily:
                    return 3;
                case BarScale.Weekly:
                    return 4;
                case BarScale.Monthly:
                    return 5;
                case BarScale.Quarterly:
                    return 6;
                case BarScale.Yearly:
                    return 7;
                default:
                    return 8;
            }
        }

        public WatchlistDataSet.DATASETDataTable GetSymbolDT()
        {
            WatchlistDataSet.DATASETDataTable dt = new WatchlistDataSet.DATASETDataTable();
            foreach (object o in lstSelected.Items)
            {
                // The cast holds because only the select handlers add items, and each adds a
                // SelectedSymbol.
                SelectedSymbol ss = (SelectedSymbol)o;
                WatchlistDataSet.DATASETRow dr = dt.NewDATASETRow();
                dr.SYMBOL = ss.Symbol;
                dr.SOURCE = ss.DataSetName;
                dt.AddDATASETRow(dr);
            }
            return dt;
        }

        public bool Cache()
        {
            return chkCache.Checked;
        }

        public string GetSymbols()
        {
            WatchlistDataSet.DATASETDataTable dt = GetSymbolDT();
            // The cache flag is stored on the table so that it is included in the serialized
            // string.
            dt.CACHEDATA = chkCache.Checked;
            return WatchlistDataSet.TableToString(dt);
        }

        /// <summary>
        /// One static element is shared by every call; assigning InnerText and reading InnerXml
        /// returns the text with XML special characters escaped, e.g. "a&amp;b" becomes
        /// "a&amp;amp;b".
        /// </summary>
        static XmlDocument doc = new XmlDocument();
        static XmlElement element = doc.CreateElement("sym");
        public static string EscapeXml(string s)
        {
            element.InnerText = s;
            return element.InnerXml;
        }

        /// <summary>
        /// Returns each symbol picked from more than one data set, listed once. Example: MSFT from
        /// A, B and C yields [MSFT]; an empty selection yields an empty list.
        /// </summary>
        public List<string> InvalidSymbols()
        {
            List<string> valids = new List<string>();
            List<string> invalids = new List<string>();
            foreach (object o in lstSelected.Items)
            {
                SelectedSymbol ss = (SelectedSymbol)o;
                if (valids.Contains(ss.Symbol))
                {
                    if (!invalids.Contains(ss.Symbol))
                        invalids.Add(ss.Symbol);
                }
                else
                    valids.Add(ss.Symbol);
            }
            return invalids;
        }
    }
}
