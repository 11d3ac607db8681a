/*
 * Acts as a small host for the watchlist provider. It registers two CSV data sets with a
 * DataSourceManager, runs the provider's wizard in a dialog, creates the watchlist data source,
 * prints each symbol's bar range, then shows the provider's editor. The data sets and the new
 * watchlist are shared through host.DataSources. The watchlist's symbols sit in its DSString until
 * PopulateSymbols copies them into ds.Symbols.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RenbeVel.DataProviders.Watchlist;
using WealthLab;

namespace Example
{
    // Does the host's part: two CSV data sets, then the watchlist provider's wizard, its data and its editor.
    class Program
    {
        [STAThread]
        static void Main()
        {
            // Each .csv file under data/Daily and data/Minute beside the executable becomes a
            // symbol of that set, named by its file name without the extension.
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            DataSourceManager host = new DataSourceManager(Path.Combine(Path.GetTempPath(), "WatchlistExample"));
            CsvStaticProvider csv = new CsvStaticProvider();
            csv.Initialize(host);
            host.AddDataSet(csv, "Daily", "CSV", Path.Combine(data, "Daily"), BarScale.Daily, 0);
            // Daily has interval 0 and Minute interval 1. A watchlist mixing both takes Minute
            // with interval 1, as the wizard test expects.
            host.AddDataSet(csv, "Minute", "CSV", Path.Combine(data, "Minute"), BarScale.Minute, 1);
            Console.WriteLine("SaveDataSource writes to " + host.Folder);

            WatchlistStaticProvider provider = new WatchlistStaticProvider();
            provider.Initialize(host);

            // The new-watchlist wizard
            Form wizard = new Form();
            wizard.Text = "New watchlist";
            UserControl page = provider.WizardFirstPage();
            page.Dock = DockStyle.Fill;
            Button next = new Button();
            next.Text = "Next";
            next.Dock = DockStyle.Bottom;
            // A null next page means the last page passed, so the dialog closes with OK. A
            // WizardValidationException, such as for a duplicate symbol, keeps the dialog open and
            // shows its message.
            next.Click += delegate(object sender, EventArgs e)
            {
                try
                {
                    if (provider.WizardNextPage(page) == null)
                        wizard.DialogResult = DialogResult.OK;
                }
                catch (WizardValidationException ex)
                {
                    MessageBox.Show(wizard, ex.Message);
                }
            };
            wizard.ClientSize = new System.Drawing.Size(page.Width, page.Height + next.Height);
            wizard.Controls.Add(page);
            wizard.Controls.Add(next);
            // Closing the wizard without OK ends the program with no watchlist made.
            if (wizard.ShowDialog() != DialogResult.OK)
                return;

            DataSource ds = provider.CreateDataSource();
            ds.Name = "My watchlist";
            host.DataSources.Add(ds);
            provider.PopulateSymbols(ds, ds.Symbols);
            Console.WriteLine(ds.Name + ": " + string.Join(", ", ds.Symbols) + "; scale " + ds.Scale + ", interval " + ds.BarInterval);

            foreach (string symbol in ds.Symbols)
            {
                // maxBars 0 with the full date range asks for every bar. The watchlist provider
                // reads each symbol from the data set it was picked in.
                Bars bars = ds.Provider.RequestData(ds, symbol, DateTime.MinValue, DateTime.MaxValue, 0, false);
                if (bars.Count > 0)
                    Console.WriteLine(symbol + ": " + bars.Count + " bars, " + bars.Date[0] + " to " + bars.Date[bars.Count - 1]);
                else
                    Console.WriteLine(symbol + ": no bars");
            }

            // The watchlist editor
            Form editor = new Form();
            editor.Text = "Watchlists";
            // Saving in the editor rewrites the watchlist's symbols, so the last line can print a
            // list that differs from the one printed above.
            Control watchlists = provider.ExtendedBehaviors[0];
            editor.ClientSize = watchlists.Size;
            watchlists.Dock = DockStyle.Fill;
            editor.Controls.Add(watchlists);
            editor.ShowDialog();
            Console.WriteLine(ds.Name + ": " + string.Join(", ", ds.Symbols));
        }
    }
}
