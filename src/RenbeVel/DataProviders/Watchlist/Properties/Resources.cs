/*
 * Loads the embedded Icon1.ico resource as a new Icon each time the property is read.
 */
using System;
using System.Drawing;

namespace RenbeVel.DataProviders.Watchlist.Properties
{
	internal class Resources
	{
		// Icon1.ico is a blank placeholder.
		internal static Icon Icon1
		{
			get
			{
				return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("Icon1.ico"));
			}
		}
	}
}
