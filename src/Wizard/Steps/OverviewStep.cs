/*
 * Lists the chosen SQL Server, web site and packages, rebuilding the list each time the page gets
 * a new parent. It reads the other pages through the wizard by name, so the packages page must be
 * registered.
 */
using System;
using System.Windows.Forms;
using EPiServer.Install.Wizard.SettingsData;

namespace EPiServer.Install.Wizard.Steps
{
	public class OverviewStep : BaseStep
	{
		private ListBox overview = new ListBox();

		public OverviewStep()
		{
			Text = "Overview of the installation";
			NextStep = "closer";
			overview.Dock = DockStyle.Fill;
			Controls.Add(overview);
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// FindForm is null while the page is detached, for example after
			// panelStep.Controls.Clear removes it.
			BaseWizard wizard = (BaseWizard) FindForm();
			if (wizard == null)
				return;
			overview.Items.Clear();
			// The sqlserver page is optional; when it is absent the cast gives null and its two
			// lines are left out.
			SelectSQLAndIISStep sql = (SelectSQLAndIISStep) wizard.GetStep("sqlserver");
			if (sql != null)
			{
				overview.Items.Add("SQL Server: " + sql.SqlServer);
				overview.Items.Add("Web site: " + sql.WebSite);
			}
			foreach (InstallerPackageRow package in ((SelectPackagesStep) wizard.GetStep("packages")).SelectedPackages)
				overview.Items.Add("Package: " + package.Name);
		}
	}
}
