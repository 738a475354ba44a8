/*
 * Shows License.txt read-only and keeps Next from leaving the page until the accept box is ticked.
 * The check runs in the box's Validating event, which the ValidateChildren call in next_Click
 * triggers.
 */
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace EPiServer.Install.Wizard.Steps
{
	public class LicenseStep : BaseStep
	{
		private CheckBox accept = new CheckBox();

		public LicenseStep()
		{
			Text = "License agreement";
			PreviousStep = "packages";
			NextStep = "overview";
			TextBox license = new TextBox();
			license.Multiline = true;
			license.ReadOnly = true;
			license.ScrollBars = ScrollBars.Vertical;
			// Read relative to the working directory while the page is built, so a missing file
			// makes construction throw.
			license.Text = File.ReadAllText("License.txt");
			license.Dock = DockStyle.Fill;
			accept.Text = "I accept the license agreement";
			accept.Dock = DockStyle.Bottom;
			accept.Validating += new CancelEventHandler(accept_Validating);
			Controls.Add(license);
			Controls.Add(accept);
		}

		private void accept_Validating(object sender, CancelEventArgs e)
		{
			e.Cancel = !accept.Checked;
		}
	}
}
