using System;

namespace RenbeVel.DataProviders.Watchlist
{
	// A symbol picked for a watchlist, with the data set it comes from.
	public class SelectedSymbol
	{
		public string DataSetName;
		public string Symbol;

		public SelectedSymbol(string dataSetName, string symbol)
		{
			DataSetName = dataSetName;
			Symbol = symbol;
		}

		public override bool Equals(object obj)
		{
			SelectedSymbol other = obj as SelectedSymbol;
			return other != null && other.DataSetName == DataSetName && other.Symbol == Symbol;
		}

		public override int GetHashCode()
		{
			return (DataSetName + "|" + Symbol).GetHashCode();
		}

		public override string ToString()
		{
			return Symbol + " (" + DataSetName + ")";
		}
	}
}
