/*
 * Drives InstallWizard through its Next button to check the page order with and without the skip
 * flags, and checks that finishing deletes the Setup Data folder. TestWizard rewrites every true
 * or false in Settings.xml to one value, turns off the close prompt and shows the form, which
 * raises OnLoad and the first MoveTo.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EPiServer.Install;
using EPiServer.Install.Wizard;
using EPiServer.Install.Wizard.Steps;
using Xunit;

public class InstallWizardTests
{
	private class TestWizard : InstallWizard
	{
		public TestWizard(bool skip)
		{
			// The rewrite stays on disk, so each test sets the flags it needs itself.
			File.WriteAllText("Settings.xml", Regex.Replace(File.ReadAllText("Settings.xml"), "true|false", skip.ToString().ToLower()));
			AllowClose = AllowClose.Always;
			Show();
		}

		public void Next()
		{
			next.PerformClick();
		}
	}

	[Fact]
	public void DefaultPathLeadsThroughLicenseToPackageSteps()
	{
		using (TestWizard wizard = new TestWizard(false))
		{
			Assert.IsType<SelectSQLAndIISStep>(wizard.CurrentStep);
			wizard.Next();
			Assert.IsType<SelectPackagesStep>(wizard.CurrentStep);
			wizard.Next();
			wizard.Next();
			Assert.IsType<LicenseStep>(wizard.CurrentStep);
			((CheckBox) wizard.CurrentStep.Controls[1]).Checked = true;
			wizard.Next();
			// The package pages site and database sit between the license page and overview.
			Assert.Same(wizard.GetStep("site"), wizard.CurrentStep);
			Assert.Equal("database", wizard.CurrentStep.NextStep);
			Assert.Equal("database", wizard.GetStep("overview").PreviousStep);
		}
	}

	[Fact]
	public void SkippedStepsStartOnPackagesAndLeadToPackageSteps()
	{
		using (TestWizard wizard = new TestWizard(true))
		{
			Assert.IsType<SelectPackagesStep>(wizard.CurrentStep);
			Assert.Equal("", wizard.CurrentStep.PreviousStep);
			wizard.Next();
			Assert.Same(wizard.GetStep("site"), wizard.CurrentStep);
			Assert.Equal("packages", wizard.CurrentStep.PreviousStep);
		}
	}

	[Fact]
	public void FinishRemovesSetupData()
	{
		Directory.CreateDirectory("Setup Data");
		using (TestWizard wizard = new TestWizard(true))
		{
			wizard.Next();
			// Jumping to finished, whose NextStep is empty, makes the next press the Finish press,
			// which raises FinishClicked and closes the wizard.
			wizard.MoveTo("finished");
			wizard.Next();
		}
		Assert.False(Directory.Exists("Setup Data"));
	}
}
