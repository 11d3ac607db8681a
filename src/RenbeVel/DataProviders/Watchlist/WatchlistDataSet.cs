/*
 * Keeps a watchlist as a one-table typed DataSet, with a row per symbol and the data set it came
 * from. It converts that table to and from the XML string stored as a data source's DSString.
 * Symbols and sources are escaped on writing and read back as InnerText, so &, < and quotes
 * survive the round trip, as a test checks.
 */
using System;
using System.Data;
using System.Text;
using System.Xml;

namespace RenbeVel.DataProviders.Watchlist
{
	// The watchlist's typed data set: one row a symbol, with the data set (SOURCE) it comes from.
	public class WatchlistDataSet : DataSet
	{
		public class DATASETDataTable : TypedTableBase<DATASETRow>
		{
			/// <summary>
			/// This is not a column, so it travels only through TableToString and StringToTable, as
			/// the root's CACHEDATA attribute.
			/// </summary>
			public bool CACHEDATA;

			public DATASETDataTable()
			{
				this.TableName = "DATASET";
				this.Columns.Add("SYMBOL", typeof(string));
				this.Columns.Add("SOURCE", typeof(string));
				// SYMBOL is the primary key, so a symbol fits only once whatever its SOURCE. A
				// second row with it throws ConstraintException, and FindBySYMBOL gives null when
				// nothing matches.
				this.PrimaryKey = new DataColumn[] { this.Columns["SYMBOL"] };
			}

			public DATASETRow NewDATASETRow()
			{
				return (DATASETRow)this.NewRow();
			}

			public void AddDATASETRow(DATASETRow row)
			{
				this.Rows.Add(row);
			}

			public DATASETRow FindBySYMBOL(string SYMBOL)
			{
				return (DATASETRow)this.Rows.Find(SYMBOL);
			}

			/// <summary>
			/// This override makes NewRow build DATASETRow objects, which the casts in
			/// NewDATASETRow and FindBySYMBOL depend on.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new DATASETRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(DATASETRow);
			}
		}

		public class DATASETRow : DataRow
		{
			internal DATASETRow(DataRowBuilder rb) : base(rb)
			{
			}

			public string SYMBOL
			{
				get { return (string)this["SYMBOL"]; }
				set { this["SYMBOL"] = value; }
			}

			public string SOURCE
			{
				get { return (string)this["SOURCE"]; }
				set { this["SOURCE"] = value; }
			}
		}

		// The DSString: <WATCHLIST CACHEDATA="..."><DATASET><SYMBOL/><SOURCE/></DATASET>...</WATCHLIST>
		public static string TableToString(DATASETDataTable t)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<WATCHLIST CACHEDATA=\"").Append(t.CACHEDATA).Append("\">");
			foreach (DATASETRow row in t)
			{
				sb.Append("<DATASET><SYMBOL>").Append(Wizard1.EscapeXml(row.SYMBOL)).Append("</SYMBOL>");
				sb.Append("<SOURCE>").Append(Wizard1.EscapeXml(row.SOURCE)).Append("</SOURCE></DATASET>");
			}
			sb.Append("</WATCHLIST>");
			return sb.ToString();
		}

		public static DATASETDataTable StringToTable(string s)
		{
			DATASETDataTable t = new DATASETDataTable();
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(s);
			// The attribute must read True or False, the form a bool takes when appended in
			// TableToString. Any other text makes bool.Parse throw FormatException.
			t.CACHEDATA = bool.Parse(doc.DocumentElement.GetAttribute("CACHEDATA"));
			// Each DATASET element needs SYMBOL and SOURCE children, or e[...] is null and reading
			// InnerText throws. A repeated symbol throws at AddDATASETRow.
			foreach (XmlElement e in doc.DocumentElement.SelectNodes("DATASET"))
			{
				DATASETRow row = t.NewDATASETRow();
				row.SYMBOL = e["SYMBOL"].InnerText;
				row.SOURCE = e["SOURCE"].InnerText;
				t.AddDATASETRow(row);
			}
			return t;
		}

		// Reads a DSString into a table; the form that TableToString writes is the only one known.
		public static DATASETDataTable Translate(string s)
		{
			return StringToTable(s);
		}
	}
}
