// Stand-in of the host's API (namespace WealthLab): the host program is not here.
using System;
using System.Collections.Generic;

namespace WealthLab
{
    public enum BarScale
    {
        Tick,
        Second,
        Minute,
        Daily,
        Weekly,
        Monthly,
        Quarterly,
        Yearly
    }

    public class Bars
    {
        public string Symbol;
        public BarScale Scale;
        public int BarInterval;
        public List<DateTime> Date = new List<DateTime>();
        public List<double> Open = new List<double>();
        public List<double> High = new List<double>();
        public List<double> Low = new List<double>();
        public List<double> Close = new List<double>();
        public List<double> Volume = new List<double>();

        public Bars(string symbol, BarScale scale, int barInterval)
        {
            Symbol = symbol;
            Scale = scale;
            BarInterval = barInterval;
        }

        public int Count
        {
            get { return Date.Count; }
        }

        public void Add(DateTime date, double open, double high, double low, double close, double volume)
        {
            Date.Add(date);
            Open.Add(open);
            High.Add(high);
            Low.Add(low);
            Close.Add(close);
            Volume.Add(volume);
        }
    }
}
