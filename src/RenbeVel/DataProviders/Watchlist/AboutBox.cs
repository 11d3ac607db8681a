/*
 * A fixed-size dialog that shows the executing assembly's name and version and closes with OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace RenbeVel.DataProviders.Watchlist
{
	// Shows the assembly's name and version.
	public class AboutBox : Form
	{
		private Label lblProduct;
		private Button btnOK;

		public AboutBox()
		{
			// GetExecutingAssembly is the assembly holding this class, so the box names the
			// provider's library, not the host program.
			AssemblyName name = Assembly.GetExecutingAssembly().GetName();

			this.lblProduct = new Label();
			this.lblProduct.AutoSize = true;
			this.lblProduct.Location = new System.Drawing.Point(12, 12);
			this.lblProduct.Text = name.Name + " " + name.Version;

			this.btnOK = new Button();
			this.btnOK.Location = new System.Drawing.Point(12, 40);
			this.btnOK.Text = "OK";
			// Together with AcceptButton, this lets a click or Enter close the box with OK when it
			// is shown by ShowDialog.
			this.btnOK.DialogResult = DialogResult.OK;

			this.Text = "About";
			this.AcceptButton = this.btnOK;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ClientSize = new System.Drawing.Size(320, 75);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.btnOK);
		}
	}
}
