/*
 * Holds one cached bar series with the symbol, dates and bar count used to request it.
 */
using System;

using WealthLab;

namespace RenbeVel.DataProviders.Watchlist
{
	[Serializable]
	internal class SymInfo
	{
		public string Symbol;
		public DateTime StartDate;
        public DateTime EndDate;
        public int MaxBars;

        public Bars theData; 
	
		public override string ToString()
		{
			return Symbol;
		}
	}
}
