using System;
using System.Collections.Generic;
using System.Text;

using WealthLab;
using System.Windows.Forms;


namespace RenbeVel.DataProviders.Watchlist
{
    [Serializable]
    public class WatchlistStaticProvider : StaticDataProvider
    {
        private static SortedList<string, SymInfo> cachedData; 

        private IDataHost dh;
        private Wizard1 wizard;
        private bool useCache;

        public override IList<DataBehaviorUserControl> ExtendedBehaviors
        {
            get
            {
                List<DataBehaviorUserControl> l = new List<DataBehaviorUserControl>();

                Watchlists dc = new Watchlists();

                dc.host = dh;
                dc.Tag = StringCodec.DecodeString("");
                l.Add(dc);

                return l;
            }
        }

        public override void Initialize(IDataHost dataHost)
        {
            base.Initialize(dataHost);
            dh = dataHost;

            cachedData = new SortedList<string, SymInfo>(50);

        }

		public override DataSource CreateDataSource()
		{
			DataSource ds = new DataSource(this);

			ds.Scale = wizard.smallestScale;
			ds.BarInterval = wizard.BarInterval;
			ds.DSString = wizard.GetSymbols();

			return ds;
		}

		public override void PopulateSymbols(DataSource ds, List<string> symbols)
		{
			WatchlistDataSet.DATASETDataTable t = null;
			if (ds.DSString.StartsWith(StringCodec.DecodeString("")))
			{
				t = WatchlistDataSet.Translate(ds.DSString);

				ds.DSString = WatchlistDataSet.TableToString(t);
			}
			else
			{
				t = WatchlistDataSet.StringToTable(ds.DSString);
			}

			// Add all of the symbols first, but don't sort.
			foreach (WatchlistDataSet.DATASETRow row in t)
			{
				symbols.Add(row.SYMBOL);
			}

			// And then sort.
			symbols.Sort();
			this.useCache = t.CACHEDATA;
			
		}


		// RequestData does simple caching.
		// If we have pulled the symbol in before from the same data set
		// with the same dates and bar count, return the cached data instead.
		public override Bars RequestData(DataSource ds, string symbol, DateTime startDate, DateTime endDate, int maxBars, bool includePartialBar)
		{
			WatchlistDataSet.DATASETDataTable t = WatchlistDataSet.StringToTable(ds.DSString);

            this.useCache = t.CACHEDATA;
			WatchlistDataSet.DATASETRow r = t.FindBySYMBOL(symbol);

			if (r == null)
				throw new ApplicationException(StringCodec.DecodeString("") + symbol);

			string sourceDSName = r.SOURCE;

			for (int i = 0; i < dh.DataSources.Count; i++)
			{
				// Some magic here - likely to have problems with 
				// it if the particular data source has been renamed
				if (dh.DataSources[i].Name == sourceDSName)
				{
					if (useCache == false)
					{
						return dh.DataSources[i].Provider.RequestData(dh.DataSources[i], symbol, startDate, endDate, maxBars, includePartialBar);
					}
					else
					{
						// Okay, we want to use the cache.

						// Start shopping ...
						//   Do we have data cached for the symbol from its data set?
						string key = sourceDSName + "\n" + symbol;
						SymInfo s = null;
						if (cachedData.ContainsKey(key)) 
						{
							s = cachedData[key];
							// We have cached data, now check that the dates
							// and bar count match.
							if (s.StartDate == startDate && s.EndDate == endDate && s.MaxBars == maxBars)
							{
								// Everything matches!
								// give it to 'em.
								return s.theData;
							}
							else
							{
								// Nope, it does not match
								cachedData.Remove(key);
							}

						}

						// Create a new SymInfo entry
						SymInfo inf = new SymInfo();
						inf.Symbol = symbol;
						inf.StartDate = startDate;
                        inf.EndDate = endDate;
						inf.MaxBars = maxBars;
						inf.theData = dh.DataSources[i].Provider.RequestData(dh.DataSources[i], symbol, startDate, endDate, maxBars, includePartialBar);
						cachedData.Add(key, inf);

						// All done
						return inf.theData;
					}
				}
			}

			return new Bars(StringCodec.DecodeString(""), BarScale.Tick, 0);
		}

		public override bool SupportsDynamicUpdate(BarScale scale)
		{
			return false;
		}

		public override UserControl WizardFirstPage()
		{
			wizard = new Wizard1();

			wizard.LoadDataSets(dh);
			return wizard;
		}


		public override UserControl WizardNextPage(UserControl currentPage)
		{
			List<string> invalidSyms = wizard.InvalidSymbols();

			if (invalidSyms.Count > 0)
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendLine(StringCodec.DecodeString(""));
				foreach (string sym in invalidSyms)
					sb.AppendLine(sym);
				sb.Append(StringCodec.DecodeString(""));

				throw new WizardValidationException(sb.ToString());
			}

			return null;
			
		}

		public override UserControl WizardPreviousPage(UserControl currentPage)
		{
			return null;
		}

		public override string ModifySymbols(DataSource ds, List<string> symbols)
		{
			return ds.DSString;
		}

		public override string Description
		{
			get
			{
				return StringCodec.DecodeString("");
			}
		}

		public override string FriendlyName
		{
			get
			{
				return StringCodec.DecodeString("");
			}
		}

        public override System.Drawing.Bitmap Glyph
        {
            get
            {
                return System.Drawing.Bitmap.FromHicon(Properties.Resources.Icon1.Handle);
            }
        }

		public override string URL
		{
			get
			{
				return StringCodec.DecodeString("");
			}
		}

	}
}
