// Stand-in of the host's own file data: a data set is a folder (its DSString) of CSV files, one a
// symbol, each line "date,open,high,low,close,volume".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace WealthLab
{
    public class CsvStaticProvider : StaticDataProvider
    {
        public override void PopulateSymbols(DataSource ds, List<string> symbols)
        {
            foreach (string file in Directory.GetFiles(ds.DSString, "*.csv"))
                symbols.Add(Path.GetFileNameWithoutExtension(file));
            symbols.Sort();
        }

        public override Bars RequestData(DataSource ds, string symbol, DateTime startDate, DateTime endDate, int maxBars, bool includePartialBar)
        {
            List<string[]> rows = new List<string[]>();
            foreach (string line in File.ReadAllLines(Path.Combine(ds.DSString, symbol + ".csv")))
            {
                string[] f = line.Split(',');
                DateTime date = DateTime.Parse(f[0], CultureInfo.InvariantCulture);
                if (date >= startDate && date <= endDate)
                    rows.Add(f);
            }
            int first = (maxBars > 0 && rows.Count > maxBars) ? rows.Count - maxBars : 0;
            Bars bars = new Bars(symbol, ds.Scale, ds.BarInterval);
            for (int i = first; i < rows.Count; i++)
            {
                string[] f = rows[i];
                bars.Add(DateTime.Parse(f[0], CultureInfo.InvariantCulture), Parse(f[1]), Parse(f[2]), Parse(f[3]), Parse(f[4]), Parse(f[5]));
            }
            return bars;
        }

        private static double Parse(string s)
        {
            return double.Parse(s, CultureInfo.InvariantCulture);
        }
    }
}
