// Stand-in of the host's API (namespace WealthLab): the host program is not here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WealthLab
{
    public abstract class StaticDataProvider
    {
        protected IDataHost Host;

        public virtual void Initialize(IDataHost dataHost)
        {
            Host = dataHost;
        }

        public abstract void PopulateSymbols(DataSource ds, List<string> symbols);
        public abstract Bars RequestData(DataSource ds, string symbol, DateTime startDate, DateTime endDate, int maxBars, bool includePartialBar);

        public virtual DataSource CreateDataSource() { return null; }
        public virtual bool SupportsDynamicUpdate(BarScale scale) { return false; }
        public virtual UserControl WizardFirstPage() { return null; }
        public virtual UserControl WizardNextPage(UserControl currentPage) { return null; }
        public virtual UserControl WizardPreviousPage(UserControl currentPage) { return null; }
        public virtual string ModifySymbols(DataSource ds, List<string> symbols) { return ds.DSString; }
        public virtual string Description { get { return ""; } }
        public virtual string FriendlyName { get { return ""; } }
        public virtual Bitmap Glyph { get { return null; } }
        public virtual string URL { get { return ""; } }

        public virtual IList<DataBehaviorUserControl> ExtendedBehaviors
        {
            get { return new List<DataBehaviorUserControl>(); }
        }
    }

    public class DataBehaviorUserControl : UserControl
    {
    }

    public class WizardValidationException : Exception
    {
        public WizardValidationException(string message) : base(message)
        {
        }
    }
}
