/*
 * Edits one watchlist at a time: every host data source is offered as a symbol source, and those
 * with an empty provider name are also offered as watchlists. Setting host runs LoadList, which
 * fills both combo boxes and, through the selection handlers, fills the available list and loads
 * the first watchlist's symbols. The select buttons copy symbols into lstSelected and also track
 * the finest bar scale among the sources used, exposed through smallestScale and BarInterval. Save
 * rejects duplicate symbols, then serializes lstSelected into the watchlist's DSString and writes
 * it back through DataSourceManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WealthLab;

namespace RenbeVel.DataProviders.Watchlist
{
    /// Since Watchlists acts like an optimized user control, you're limited to editing one and only one watchlist at a time
    public partial class Watchlists : DataBehaviorUserControl
    {
        private IDataHost _host = null;
        /// <summary>
        /// Assigning host reloads both combo boxes at once, so it must be set before any handler
        /// runs; every handler reads _host directly.
        /// </summary>
        public IDataHost host
        {
            get { return _host; }
            set
            {
                _host = value;
                LoadList();
            }
        }

        /// <summary>
        /// True only while LoadList refills the combo boxes, so the watchlist handler ignores the
        /// index changes caused by clearing and adding items.
        /// </summary>
        private bool loading = false;

        /// <summary>
        /// Only meaningful once barscaleSet is true, which happens on the first Select or Select
        /// All click.
        /// </summary>
        public BarScale smallestScale;
        private bool barscaleSet = false;
        public int BarInterval;

        public Watchlists()
        {
            InitializeComponent();
        }

        /// Fills the datasets and watchlists with the user's data sources; the data sources with a blank provider are treated as watchlists
        private void LoadList()
        {
            loading = true;
            cboDataSets.Items.Clear();
            cboWatchlist.Items.Clear();
            foreach (DataSource ds in _host.DataSources)
            {
                cboDataSets.Items.Add(ds.Name);
                if (ds.ProviderName == @"")
                    cboWatchlist.Items.Add(ds.Name);
            }
            // Clearing leaves SelectedIndex at -1, so setting 0 always raises SelectedIndexChanged
            // and fills lstSymbols from the first source.
            if (cboDataSets.Items.Count > 0)
                cboDataSets.SelectedIndex = 0;
            // loading is cleared before the watchlist selection so that this selection does run
            // the watchlist handler and fill lstSelected.
            loading = false;
            if (cboWatchlist.Items.Count > 0)
                cboWatchlist.SelectedIndex = 0;
        }

        /// Attempts to convert the DataSetString of the given watchlist into its selected symbols
        private void cboWatchlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading) return;
            string wlname = cboWatchlist.Text;
            lstSelected.Items.Clear();

            DataSource watchlist = null;

            // Find the watchlist
            foreach (DataSource ds in _host.DataSources)
                if (ds.Name == wlname)
                {
                    watchlist = ds;
                    break;
                }
            
            if (watchlist == null)
            {
                MessageBox.Show(this, @"Can't find watchlist " + wlname + @"!");
                return;
            }

            // Load it
            WatchlistDataSet.DATASETDataTable dt = WatchlistDataSet.StringToTable(watchlist.DSString);
            foreach (WatchlistDataSet.DATASETRow dsr in dt)
            {
                SelectedSymbol ss = new SelectedSymbol(dsr.SOURCE, dsr.SYMBOL);
                lstSelected.Items.Add(ss);
            }
            // The cache flag is stored once for the whole table, not per row, and travels inside
            // the same string as the symbols.
            chkCache.Checked = dt.CACHEDATA;
        }

        private void cboDataSets_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboDataSets.SelectedIndex < 0) return;
            // The combo index is used as an index into _host.DataSources, which holds only because
            // LoadList adds every data source in the same order; after the host's list changes,
            // Refresh must run to keep them aligned.
            DataSource ds = _host.DataSources[cboDataSets.SelectedIndex];
            
            lstSymbols.Items.Clear();
            foreach (string s in ds.Symbols)
                lstSymbols.Items.Add(s);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            List<int> selected = new List<int>();

            foreach (int i in lstSymbols.SelectedIndices)
            {
                selected.Add(i);
            }

            foreach (int i in selected)
            {
                SelectedSymbol ss = new SelectedSymbol(cboDataSets.Text, lstSymbols.Items[i].ToString());
                // Items.Contains uses SelectedSymbol's equality; entries it treats as different
                // but with the same symbol are caught later by InvalidSymbols at save time.
                if (!lstSelected.Items.Contains(ss))
                    lstSelected.Items.Add(ss);
            }

            // This scale update runs even when no symbol was selected, using whichever source is
            // shown in cboDataSets.
            DataSource ds = _host.DataSources[cboDataSets.SelectedIndex];

            if (barscaleSet)
            {
                // Keeps the finer scale by rank: with Daily (3) stored, adding from a Minute
                // source (2) replaces it and takes that source's BarInterval, while a Weekly
                // source (4) leaves it unchanged. With equal scales the first interval stays.
                if (BarScaleToInt(ds.Scale) < BarScaleToInt(smallestScale))
                {
                    smallestScale = ds.Scale;
                    BarInterval = ds.BarInterval;
                }
            }
            else
            {
                barscaleSet = true;
                smallestScale = ds.Scale;
                BarInterval = ds.BarInterval;
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstSymbols.Items.Count; i++)
            {
                SelectedSymbol ss = new SelectedSymbol(cboDataSets.Text, lstSymbols.Items[i].ToString());
                if (!lstSelected.Items.Contains(ss))
                    lstSelected.Items.Add(ss);
            }

            DataSource ds = _host.DataSources[cboDataSets.SelectedIndex];

            if (barscaleSet)
            {
                if (BarScaleToInt(ds.Scale) < BarScaleToInt(smallestScale))
                {
                    smallestScale = ds.Scale;
                    BarInterval = ds.BarInterval;
                }
            }
            else
            {
                barscaleSet = true;
                smallestScale = ds.Scale;
                BarInterval = ds.BarInterval;
            }
        }

        private void btnDeSelect_Click(object sender, EventArgs e)
        {
            List<int> selected = new List<int>();
            foreach (int i in lstSelected.SelectedIndices)
            {
                selected.Add(i);
            }
            // The indices are copied first because SelectedIndices changes as items are removed,
            // and they are removed from the highest down: for indices 1 and 3, removing 1 first
            // would shift the old item 3 to position 2.
            for (int i = selected.Count - 1; i >= 0; i--)
                lstSelected.Items.RemoveAt(selected[i]);
        }

        private void btnDeSelectAll_Click(object sender, EventArgs e)
        {
            lstSelected.Items.Clear();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadList();
        }
        
        /// <summary>
        /// Ranks scales from finest, Tick as 0, to coarsest, Yearly as 7; any other value ranks 8,
        /// so it never replaces a known scale as the smallest.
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

        /// Checks for any duplicate symbols within the watchlist
        private List<string> InvalidSymbols()
        {
            // symbols records each symbol the first time it is seen; any later sighting marks it
            // invalid, whatever its source.
            List<string> symbols = new List<string>();
            List<string> invalid = new List<string>();
            foreach (object o in lstSelected.Items)
            {
                SelectedSymbol ss = (SelectedSymbol)o;
                if (symbols.Contains(ss.Symbol))
                {
                    // Each duplicate is reported once: MSFT from three sources yields a single
                    // MSFT entry.
                    if (!invalid.Contains(ss.Symbol))
                        invalid.Add(ss.Symbol);
                    continue;
                }
                    
                symbols.Add(ss.Symbol);
            }
            return invalid;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The duplicate check returns before any data source is touched, so a rejected save
            // changes nothing.
            List<string> duplicates = InvalidSymbols();
            if (duplicates.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(@"Duplicate symbol(s) detected:");
                foreach (string s in duplicates)
                    sb.AppendLine(s);
                sb.Append(@"Symbols must be unique - please remove duplicates and try again");
                MessageBox.Show(this, sb.ToString());
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;
                WatchlistDataSet.DATASETDataTable dt = new WatchlistDataSet.DATASETDataTable();
                foreach (object o in lstSelected.Items)
                {
                    SelectedSymbol ss = (SelectedSymbol)o;
                    WatchlistDataSet.DATASETRow dr = dt.NewDATASETRow();
                    dr.SYMBOL = ss.Symbol;
                    dr.SOURCE = ss.DataSetName;
                    dt.AddDATASETRow(dr);
                }
                dt.CACHEDATA = this.chkCache.Checked;
                // Only the first data source whose name matches the watchlist combo is written,
                // and the method returns after it.
                foreach (DataSource dsrc in _host.DataSources)
                    if (dsrc.Name == cboWatchlist.Text)
                    {
                        dsrc.DSString = WatchlistDataSet.TableToString(dt);
                        // If the host is not a DataSourceManager, dsm is null and the next call
                        // throws, which the catch block reports in a message box.
                        DataSourceManager dsm = _host as DataSourceManager;
                        dsm.SaveDataSource(dsrc);

                        List<string> symbols = new List<string>();
                        foreach(WatchlistDataSet.DATASETRow row in dt)
                            symbols.Add(row.SYMBOL);
                        // The plain symbol list is saved separately from DSString, which also
                        // carries each symbol's source and the cache flag.
                        dsm.ModifyDataSourceSymbols(dsrc, symbols);

                        MessageBox.Show(this, @"Watchlist saved successfully!");
                        return;
                    }
                MessageBox.Show(this, @"Can't find watchlist " + cboWatchlist.Text + @"!");
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.ToString(), @"Error!",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every path, including the early returns inside the try block, so the
                // wait cursor is always cleared.
                this.Cursor = Cursors.Default;
            }
        }
        
        private void btnAbout_Click(object sender, EventArgs e)
        {
            AboutBox box = new AboutBox();
            box.ShowDialog(this);
        }
    }
}
