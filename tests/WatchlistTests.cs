/*
 * xUnit tests that drive the watchlist provider through its host API and its WinForms controls,
 * against a DataSourceManager holding two CSV sets from the data folder. The constructor builds a
 * fresh host for each test. Watchlists are made either directly as a DSString by AddWatchlist, or
 * through the wizard and editor by finding child controls by name and setting them as a user
 * would. Parallel runs are off for the assembly, because the dialog-closing helper closes every
 * modal form in Application.OpenForms and would reach another test's dialogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using RenbeVel.DataProviders.Watchlist;
using WealthLab;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class WatchlistTests
    {
        private DataSourceManager host;
        /// <summary>
        /// xUnit makes a new class instance for each test, so the provider's cache and wizard state
        /// start fresh every time.
        /// </summary>
        private WatchlistStaticProvider provider = new WatchlistStaticProvider();

        // The host as the example joins it: a Daily (AAA, BBB, CCC) and a Minute (BBB, DDD) data set.
        public WatchlistTests()
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            // A random folder name keeps one test's saved data source files out of another's
            // folder.
            host = new DataSourceManager(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            CsvStaticProvider csv = new CsvStaticProvider();
            csv.Initialize(host);
            host.AddDataSet(csv, "Daily", "CSV", Path.Combine(data, "Daily"), BarScale.Daily, 0);
            host.AddDataSet(csv, "Minute", "CSV", Path.Combine(data, "Minute"), BarScale.Minute, 1);
            // The Pick indices below rely on this order: Daily is data set 0 and Minute is 1.
            provider.Initialize(host);
        }

        /// <summary>
        /// Builds a watchlist named List from symbol and source pairs; for example
        /// ("BBB","Minute","AAA","Daily") gives two rows. It then fills Symbols through the
        /// provider as a host would after loading it. Sources are not checked against the host, so
        /// "Gone" makes a watchlist of a set that does not exist.
        /// </summary>
        private DataSource AddWatchlist(bool cache, params string[] symbolAndSource)
        {
            WatchlistDataSet.DATASETDataTable t = new WatchlistDataSet.DATASETDataTable();
            for (int i = 0; i < symbolAndSource.Length; i += 2)
            {
                WatchlistDataSet.DATASETRow row = t.NewDATASETRow();
                row.SYMBOL = symbolAndSource[i];
                row.SOURCE = symbolAndSource[i + 1];
                t.AddDATASETRow(row);
            }
            t.CACHEDATA = cache;
            DataSource ds = new DataSource(provider);
            ds.Name = "List";
            ds.DSString = WatchlistDataSet.TableToString(t);
            provider.PopulateSymbols(ds, ds.Symbols);
            host.DataSources.Add(ds);
            return ds;
        }

        /// <summary>
        /// Searches all descendants. A missing name leaves the array empty, so [0] throws
        /// IndexOutOfRangeException and fails the test.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        // Picks symbols of a data set as the user does, in the wizard or the editor.
        private static void Pick(Control page, int dataSet, params int[] symbols)
        {
            // Choosing a data set is expected to refill lstSymbols with that set's symbols, so the
            // indices that follow refer to the set just chosen.
            Find<ComboBox>(page, "cboDataSets").SelectedIndex = dataSet;
            ListBox list = Find<ListBox>(page, "lstSymbols");
            // Clearing first makes btnSelect send only the given indices, not ones left from an
            // earlier pick.
            list.ClearSelected();
            foreach (int i in symbols)
                list.SetSelected(i, true);
            Find<Button>(page, "btnSelect").PerformClick();
        }

        // Clicks the button and closes each dialog that it opens; gives the dialogs closed.
        private static List<Form> ClickClosingDialogs(Control parent, string button)
        {
            List<Form> closed = new List<Form>();
            // A WinForms timer ticks on this thread's message loop, which a modal dialog's own
            // loop keeps running. So it can close a dialog that PerformClick is blocked on. A
            // button that opens no dialog returns at once with an empty list.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate(object sender, EventArgs e)
            {
                // OpenForms is copied first, because closing a form changes the collection being
                // enumerated.
                foreach (Form f in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                    if (f.Modal)
                    {
                        closed.Add(f);
                        f.Close();
                    }
            };
            timer.Start();
            Find<Button>(parent, button).PerformClick();
            timer.Stop();
            return closed;
        }

        /// <summary>
        /// Daily symbol 0 is AAA and Minute symbol 1 is DDD, since Minute holds BBB and DDD.
        /// Picking AAA twice must not count as a duplicate, because WizardNextPage still passes.
        /// Mixing Daily and Minute gives the watchlist Minute scale with interval 1.
        /// </summary>
        [Fact]
        public void WizardCreatesWatchlistOfPickedSymbolsAtSmallestScale()
        {
            UserControl page = provider.WizardFirstPage();
            Pick(page, 0, 0);
            Pick(page, 0, 0);
            Pick(page, 1, 1);
            Find<CheckBox>(page, "chkCache").Checked = true;

            Assert.Null(provider.WizardNextPage(page));
            DataSource ds = provider.CreateDataSource();
            Assert.Equal(BarScale.Minute, ds.Scale);
            Assert.Equal(1, ds.BarInterval);
            // The DSString is read back directly to check that each symbol kept the set it was
            // picked from and that the cache flag was stored.
            WatchlistDataSet.DATASETDataTable t = WatchlistDataSet.StringToTable(ds.DSString);
            Assert.Equal("Daily", t.FindBySYMBOL("AAA").SOURCE);
            Assert.Equal("Minute", t.FindBySYMBOL("DDD").SOURCE);
            Assert.True(t.CACHEDATA);
            provider.PopulateSymbols(ds, ds.Symbols);
            Assert.Equal(new string[] { "AAA", "DDD" }, ds.Symbols);
        }

        /// <summary>
        /// ZZZ is put before AAA so the returned list is seen to be sorted. DSString must come out
        /// unchanged.
        /// </summary>
        [Fact]
        public void PopulateSymbolsSortsAndRewritesDSString()
        {
            DataSource ds = AddWatchlist(true, "ZZZ", "Daily", "AAA", "Daily");
            string before = ds.DSString;
            List<string> symbols = new List<string>();
            provider.PopulateSymbols(ds, symbols);
            Assert.Equal(new string[] { "AAA", "ZZZ" }, symbols);
            Assert.Equal(before, ds.DSString);
        }

        /// <summary>
        /// With maxBars 5, BBB gives the last five Minute bars, and the fifth must have the time in
        /// the assert. AAA, read through the same watchlist, keeps the Daily scale of its own set.
        /// </summary>
        [Fact]
        public void RequestDataComesFromTheSymbolsOwnDataSet()
        {
            DataSource ds = AddWatchlist(false, "BBB", "Minute", "AAA", "Daily");
            Bars minute = ds.Provider.RequestData(ds, "BBB", DateTime.MinValue, DateTime.MaxValue, 5, false);
            Assert.Equal(5, minute.Count);
            Assert.Equal(new DateTime(2024, 1, 2, 9, 41, 0), minute.Date[4]);
            Assert.Equal(BarScale.Daily, ds.Provider.RequestData(ds, "AAA", DateTime.MinValue, DateTime.MaxValue, 0, false).Scale);
        }

        /// <summary>
        /// With CACHEDATA on, repeating identical arguments returns the same Bars object. A
        /// different maxBars, an uncached watchlist, or the same symbol from another data set each
        /// gives a new read.
        /// </summary>
        [Fact]
        public void CacheAnswersOnlyARepeatRequest()
        {
            DataSource cached = AddWatchlist(true, "AAA", "Daily");
            DateTime start = new DateTime(2024, 1, 3);
            Bars first = provider.RequestData(cached, "AAA", start, DateTime.MaxValue, 0, false);
            Assert.Same(first, provider.RequestData(cached, "AAA", start, DateTime.MaxValue, 0, false));
            Assert.NotSame(first, provider.RequestData(cached, "AAA", start, DateTime.MaxValue, 3, false));

            DataSource uncached = AddWatchlist(false, "AAA", "Daily");
            first = provider.RequestData(uncached, "AAA", start, DateTime.MaxValue, 0, false);
            Assert.NotSame(first, provider.RequestData(uncached, "AAA", start, DateTime.MaxValue, 0, false));

            // The same symbol from another data set is not the cached one.
            provider.RequestData(AddWatchlist(true, "BBB", "Minute"), "BBB", start, DateTime.MaxValue, 0, false);
            // If the cache were keyed by symbol alone, this would return the Minute BBB bars
            // requested just before.
            Assert.Equal(BarScale.Daily, provider.RequestData(AddWatchlist(true, "BBB", "Daily"), "BBB", start, DateTime.MaxValue, 0, false).Scale);
        }

        /// <summary>
        /// A symbol not in the watchlist throws ApplicationException. A listed symbol whose data
        /// set is not among the host's gives empty Bars instead.
        /// </summary>
        [Fact]
        public void RequestDataForMissingSymbolOrDataSet()
        {
            DataSource ds = AddWatchlist(false, "AAA", "Gone");
            Assert.Throws<ApplicationException>(delegate { provider.RequestData(ds, "XYZ", DateTime.MinValue, DateTime.MaxValue, 0, false); });
            Assert.Equal(0, provider.RequestData(ds, "AAA", DateTime.MinValue, DateTime.MaxValue, 0, false).Count);
        }

        /// <summary>
        /// Select All on both sets picks BBB twice, once from Daily and once from Minute. The error
        /// must name BBB exactly once and leave out AAA, which is picked only once.
        /// </summary>
        [Fact]
        public void WizardRefusesDuplicatesNamingEachOnce()
        {
            UserControl page = provider.WizardFirstPage();
            Find<ComboBox>(page, "cboDataSets").SelectedIndex = 0;
            Find<Button>(page, "btnSelectAll").PerformClick();
            Find<ComboBox>(page, "cboDataSets").SelectedIndex = 1;
            Find<Button>(page, "btnSelectAll").PerformClick();
            WizardValidationException ex = Assert.Throws<WizardValidationException>(delegate { provider.WizardNextPage(page); });
            // Splitting on BBB gives one more piece than there are occurrences, so Length - 1
            // counts them; one mention gives two pieces.
            Assert.Equal(1, ex.Message.Split(new string[] { "BBB" }, StringSplitOptions.None).Length - 1);
            Assert.DoesNotContain("AAA", ex.Message);
        }

        /// <summary>
        /// Symbol and source hold &amp;, &lt;, &gt; and double quotes. Coming back intact through
        /// TableToString then StringToTable shows they are escaped on writing, and CACHEDATA true
        /// survives too.
        /// </summary>
        [Fact]
        public void DSStringKeepsXmlSpecialCharactersAndCacheFlag()
        {
            WatchlistDataSet.DATASETDataTable t = new WatchlistDataSet.DATASETDataTable();
            WatchlistDataSet.DATASETRow row = t.NewDATASETRow();
            row.SYMBOL = "A&B<\"C\">";
            row.SOURCE = "S&P \"500\" <x>";
            t.AddDATASETRow(row);
            t.CACHEDATA = true;
            WatchlistDataSet.DATASETDataTable back = WatchlistDataSet.StringToTable(WatchlistDataSet.TableToString(t));
            Assert.Equal("S&P \"500\" <x>", back.FindBySYMBOL("A&B<\"C\">").SOURCE);
            Assert.True(back.CACHEDATA);
        }

        /// <summary>
        /// The Tick set reuses the Daily folder, so it holds AAA, BBB and CCC. The editor must open
        /// on List with its two symbols. Pick(3, 2) adds CCC from Tick and Pick(1, 1) adds DDD from
        /// Minute, which makes Tick the smallest scale. Removing the first selected entry, AAA,
        /// leaves BBB, CCC and DDD.
        /// </summary>
        [Fact]
        public void EditorSavesChosenWatchlist()
        {
            DataSource ds = AddWatchlist(false, "AAA", "Daily", "BBB", "Daily");
            host.AddDataSet(host.DataSources[0].Provider, "Tick", "CSV", host.DataSources[0].DSString, BarScale.Tick, 1);
            Watchlists editor = (Watchlists)provider.ExtendedBehaviors[0];
            ListBox selected = Find<ListBox>(editor, "lstSelected");
            Assert.Equal("List", Find<ComboBox>(editor, "cboWatchlist").Text);
            Assert.Equal(2, selected.Items.Count);

            Pick(editor, 3, 2);
            Pick(editor, 1, 1);
            Assert.Equal(BarScale.Tick, editor.smallestScale);
            selected.SetSelected(0, true);
            Find<Button>(editor, "btnDeSelect").PerformClick();
            Find<CheckBox>(editor, "chkCache").Checked = true;
            // Saving must open exactly one modal dialog, closed by the helper. The save then
            // updates ds.Symbols and DSString and writes List.txt into the host folder.
            Assert.Single(ClickClosingDialogs(editor, "btnSave"));

            Assert.Equal(new string[] { "BBB", "CCC", "DDD" }, ds.Symbols);
            WatchlistDataSet.DATASETDataTable t = WatchlistDataSet.StringToTable(ds.DSString);
            Assert.Equal("Minute", t.FindBySYMBOL("DDD").SOURCE);
            Assert.True(t.CACHEDATA);
            Assert.True(File.Exists(Path.Combine(host.Folder, "List.txt")));
        }

        [Fact]
        public void AboutOpensAboutBox()
        {
            Control editor = provider.ExtendedBehaviors[0];
            // The About button must open exactly one modal dialog, and it must be an AboutBox.
            Assert.IsType<AboutBox>(Assert.Single(ClickClosingDialogs(editor, "btnAbout")));
        }

        [Fact]
        public void GlyphIsABitmap()
        {
            // Glyph must give a bitmap 16 pixels wide.
            Assert.Equal(16, provider.Glyph.Width);
        }
    }
}
