/*
 * Reads Settings.xml into a DataSet and exposes it through static flags and thin typed wrappers.
 * LoadSettings fills SkipDefaultSteps, SkipLicenseStep and Packages, and must run before anything
 * reads them, such as the SelectPackagesStep constructor. Each wrapper keeps its DataRow and reads
 * columns on demand, descending from package to Steps to Step through the relations ReadXml builds
 * for nested elements.
 */
using System;
using System.Data;

namespace EPiServer.Install.Wizard.SettingsData
{
	public static class Settings
	{
		public static bool SkipDefaultSteps, SkipLicenseStep;
		public static InstallerPackageRow[] Packages;

		public static void LoadSettings()
		{
			DataSet data = new DataSet();
			data.ReadXml("Settings.xml");
			// Only the first Settings row is read; the flags are stored as text, so bool.Parse
			// accepts only "true" or "false", in any case, and throws otherwise.
			DataRow settings = data.Tables["Settings"].Rows[0];
			SkipDefaultSteps = bool.Parse((string) settings["SkipDefaultSteps"]);
			SkipLicenseStep = bool.Parse((string) settings["SkipLicenseStep"]);
			// Select with no filter returns every row in table order.
			Packages = Array.ConvertAll<DataRow, InstallerPackageRow>(data.Tables["InstallerPackage"].Select(), delegate(DataRow row) { return new InstallerPackageRow(row); });
		}
	}

	public class InstallerPackageRow
	{
		private DataRow row;

		public InstallerPackageRow(DataRow row)
		{
			this.row = row;
		}

		public string Name
		{
			get { return (string) row["Name"]; }
		}

		public StepsRow[] GetStepsRows()
		{
			// ReadXml names a nested relation as parent table, underscore, child table.
			return Array.ConvertAll<DataRow, StepsRow>(row.GetChildRows("InstallerPackage_Steps"), delegate(DataRow steps) { return new StepsRow(steps); });
		}
	}

	public class StepsRow
	{
		private DataRow row;

		public StepsRow(DataRow row)
		{
			this.row = row;
		}

		public StepRow[] GetStepRows()
		{
			return Array.ConvertAll<DataRow, StepRow>(row.GetChildRows("Steps_Step"), delegate(DataRow step) { return new StepRow(step); });
		}
	}

	public class StepRow
	{
		private DataRow row;

		public StepRow(DataRow row)
		{
			this.row = row;
		}

		public string Name
		{
			get { return (string) row["Name"]; }
		}

		public string ClassName
		{
			get { return (string) row["ClassName"]; }
		}

		public string AssemblyName
		{
			get { return (string) row["AssemblyName"]; }
		}
	}
}
