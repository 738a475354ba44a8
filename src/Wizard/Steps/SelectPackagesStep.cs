/*
 * Offers every configured package in a list, all ticked by default, and exposes the ticked ones.
 * Settings.LoadSettings must run first, because the constructor reads Settings.Packages.
 */
using System.Collections;
using System.Windows.Forms;
using EPiServer.Install.Wizard.SettingsData;

namespace EPiServer.Install.Wizard.Steps
{
	public class SelectPackagesStep : BaseStep
	{
		private CheckedListBox packages = new CheckedListBox();

		public SelectPackagesStep()
		{
			Text = "Select the packages to install";
			PreviousStep = "sqlserver";
			NextStep = "licensing";
			packages.Dock = DockStyle.Fill;
			// The items are InstallerPackageRow objects, and DisplayMember shows each one's Name
			// property.
			packages.DisplayMember = "Name";
			foreach (InstallerPackageRow package in Settings.Packages)
				packages.Items.Add(package, true);
			Controls.Add(packages);
		}

		public IEnumerable SelectedPackages
		{
			// This is a live view, so it reflects the current ticks whenever it is read.
			get { return packages.CheckedItems; }
		}
	}
}
