// Stand-in of the host's API (namespace WealthLab): the host program is not here.
using System;
using System.Collections.Generic;
using System.IO;

namespace WealthLab
{
    public class DataSource
    {
        public string Name;
        // Blank unless the host sets it: the watchlist editor lists the data sources with a blank ProviderName.
        public string ProviderName = "";
        public string DSString = "";
        public BarScale Scale;
        public int BarInterval;
        public List<string> Symbols = new List<string>();
        public StaticDataProvider Provider;

        public DataSource(StaticDataProvider provider)
        {
            Provider = provider;
        }
    }

    public interface IDataHost
    {
        List<DataSource> DataSources { get; }
    }

    // The host's IDataHost: keeps the data sources and saves each to a file in its folder.
    public class DataSourceManager : IDataHost
    {
        private List<DataSource> dataSources = new List<DataSource>();
        public string Folder;

        public DataSourceManager(string folder)
        {
            Folder = folder;
            Directory.CreateDirectory(folder);
        }

        public List<DataSource> DataSources
        {
            get { return dataSources; }
        }

        // Adds a data set of the given provider, its symbols filled by that provider.
        public DataSource AddDataSet(StaticDataProvider provider, string name, string providerName, string dsString, BarScale scale, int barInterval)
        {
            DataSource ds = new DataSource(provider);
            ds.Name = name;
            ds.ProviderName = providerName;
            ds.DSString = dsString;
            ds.Scale = scale;
            ds.BarInterval = barInterval;
            provider.PopulateSymbols(ds, ds.Symbols);
            dataSources.Add(ds);
            return ds;
        }

        public void SaveDataSource(DataSource ds)
        {
            File.WriteAllLines(Path.Combine(Folder, ds.Name + ".txt"), new string[] {
                ds.Name, ds.ProviderName, ds.Scale.ToString(), ds.BarInterval.ToString(), ds.DSString });
        }

        public void ModifyDataSourceSymbols(DataSource ds, List<string> symbols)
        {
            ds.Symbols.Clear();
            ds.Symbols.AddRange(symbols);
        }
    }
}
