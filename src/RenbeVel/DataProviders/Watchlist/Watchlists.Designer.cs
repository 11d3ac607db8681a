namespace RenbeVel.DataProviders.Watchlist {
    partial class Watchlists {
        /// Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// Clean up any resources being used.
        /// true if managed resources should be disposed; otherwise, false.
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.grpSymbols = new System.Windows.Forms.GroupBox();
            this.chkCache = new System.Windows.Forms.CheckBox();
            this.btnDeSelectAll = new System.Windows.Forms.Button();
            this.btnDeSelect = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lstSelected = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboDataSets = new System.Windows.Forms.ComboBox();
            this.lstSymbols = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboWatchlist = new System.Windows.Forms.ComboBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnSave = new System.Windows.Forms.Button();
            this.btnAbout = new System.Windows.Forms.Button();
            this.grpSymbols.SuspendLayout();
            this.SuspendLayout();
            // grpSymbols
            this.grpSymbols.Controls.Add(this.chkCache);
            this.grpSymbols.Controls.Add(this.btnDeSelectAll);
            this.grpSymbols.Controls.Add(this.btnDeSelect);
            this.grpSymbols.Controls.Add(this.btnSelectAll);
            this.grpSymbols.Controls.Add(this.btnSelect);
            this.grpSymbols.Controls.Add(this.label3);
            this.grpSymbols.Controls.Add(this.label2);
            this.grpSymbols.Controls.Add(this.lstSelected);
            this.grpSymbols.Controls.Add(this.label1);
            this.grpSymbols.Controls.Add(this.cboDataSets);
            this.grpSymbols.Controls.Add(this.lstSymbols);
            this.grpSymbols.Location = new System.Drawing.Point(3, 38);
            this.grpSymbols.Name = "grpSymbols";
            this.grpSymbols.Size = new System.Drawing.Size(573, 370);
            this.grpSymbols.TabIndex = 0;
            this.grpSymbols.TabStop = false;
            // chkCache
            this.chkCache.AutoSize = true;
            this.chkCache.Location = new System.Drawing.Point(22, 346);
            this.chkCache.Name = "chkCache";
            this.chkCache.Size = new System.Drawing.Size(83, 17);
            this.chkCache.TabIndex = 22;
            this.chkCache.Text = "Cache Data";
            this.toolTip1.SetToolTip(this.chkCache, "Whether the data within this watchlist is cached within the datafiles folder");
            this.chkCache.UseVisualStyleBackColor = true;
            // btnDeSelectAll
            this.btnDeSelectAll.Location = new System.Drawing.Point(262, 219);
            this.btnDeSelectAll.Name = "btnDeSelectAll";
            this.btnDeSelectAll.Size = new System.Drawing.Size(28, 23);
            this.btnDeSelectAll.TabIndex = 21;
            this.btnDeSelectAll.Text = "<<";
            this.toolTip1.SetToolTip(this.btnDeSelectAll, "Deselects all symbols");
            this.btnDeSelectAll.UseVisualStyleBackColor = true;
            this.btnDeSelectAll.Click += new System.EventHandler(this.btnDeSelectAll_Click);
            // btnDeSelect
            this.btnDeSelect.Location = new System.Drawing.Point(262, 190);
            this.btnDeSelect.Name = "btnDeSelect";
            this.btnDeSelect.Size = new System.Drawing.Size(28, 23);
            this.btnDeSelect.TabIndex = 20;
            this.btnDeSelect.Text = "<";
            this.toolTip1.SetToolTip(this.btnDeSelect, "Deselect");
            this.btnDeSelect.UseVisualStyleBackColor = true;
            this.btnDeSelect.Click += new System.EventHandler(this.btnDeSelect_Click);
            // btnSelectAll
            this.btnSelectAll.Location = new System.Drawing.Point(262, 161);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(28, 23);
            this.btnSelectAll.TabIndex = 19;
            this.btnSelectAll.Text = ">>";
            this.toolTip1.SetToolTip(this.btnSelectAll, "Select all symbols");
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // btnSelect
            this.btnSelect.Location = new System.Drawing.Point(262, 132);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(28, 23);
            this.btnSelect.TabIndex = 18;
            this.btnSelect.Text = ">";
            this.toolTip1.SetToolTip(this.btnSelect, "Select");
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(294, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "Selected Symbols";
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Available Symbols";
            // lstSelected
            this.lstSelected.FormattingEnabled = true;
            this.lstSelected.Location = new System.Drawing.Point(295, 38);
            this.lstSelected.Name = "lstSelected";
            this.lstSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSelected.Size = new System.Drawing.Size(260, 303);
            this.lstSelected.TabIndex = 15;
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Select Source";
            // cboDataSets
            this.cboDataSets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataSets.FormattingEnabled = true;
            this.cboDataSets.Location = new System.Drawing.Point(17, 37);
            this.cboDataSets.Name = "cboDataSets";
            this.cboDataSets.Size = new System.Drawing.Size(242, 21);
            this.cboDataSets.TabIndex = 13;
            this.cboDataSets.SelectedIndexChanged += new System.EventHandler(this.cboDataSets_SelectedIndexChanged);
            this.cboDataSets.Click += new System.EventHandler(this.cboDataSets_SelectedIndexChanged);
            // lstSymbols
            this.lstSymbols.FormattingEnabled = true;
            this.lstSymbols.Location = new System.Drawing.Point(17, 77);
            this.lstSymbols.Name = "lstSymbols";
            this.lstSymbols.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSymbols.Size = new System.Drawing.Size(239, 264);
            this.lstSymbols.TabIndex = 12;
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Select Watchlist:";
            // cboWatchlist
            this.cboWatchlist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWatchlist.FormattingEnabled = true;
            this.cboWatchlist.Location = new System.Drawing.Point(96, 9);
            this.cboWatchlist.Name = "cboWatchlist";
            this.cboWatchlist.Size = new System.Drawing.Size(236, 21);
            this.cboWatchlist.TabIndex = 15;
            this.cboWatchlist.SelectedIndexChanged += new System.EventHandler(this.cboWatchlist_SelectedIndexChanged);
            // btnRefresh
            this.btnRefresh.Location = new System.Drawing.Point(419, 9);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 17;
            this.btnRefresh.Text = "Re&fresh";
            this.toolTip1.SetToolTip(this.btnRefresh, "Refreshes the list of watchlists");
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // btnSave
            this.btnSave.Location = new System.Drawing.Point(500, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 18;
            this.btnSave.Text = "&Save";
            this.toolTip1.SetToolTip(this.btnSave, "Saves the watchlist");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // btnAbout
            this.btnAbout.Location = new System.Drawing.Point(338, 9);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(75, 23);
            this.btnAbout.TabIndex = 19;
            this.btnAbout.Text = "&About";
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // Watchlists
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAbout);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cboWatchlist);
            this.Controls.Add(this.grpSymbols);
            this.Name = "Watchlists";
            this.Size = new System.Drawing.Size(590, 420);
            this.grpSymbols.ResumeLayout(false);
            this.grpSymbols.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpSymbols;
        private System.Windows.Forms.CheckBox chkCache;
        private System.Windows.Forms.Button btnDeSelectAll;
        private System.Windows.Forms.Button btnDeSelect;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lstSelected;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboDataSets;
        private System.Windows.Forms.ListBox lstSymbols;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboWatchlist;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnAbout;
    }
}
