/*
 * Runs an install wizard as a Windows Forms application. When steps load, it reads settings and
 * adds the opening steps. When Next is pressed on the package selection step, it creates each
 * selected package's setup steps by reflection. It links them in order between the licensing (or
 * packages) step and an overview step, then adds the closing steps. Unhandled exceptions on any
 * thread are logged and shown, and the wizard tries to move to the "failure" step. On finish it
 * deletes the "Setup Data" directory.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using log4net;
using EPiServer.Install.Wizard;
using EPiServer.Install.Wizard.Steps;
using EPiServer.Install.Wizard.SettingsData;

namespace EPiServer.Install
{
	public class InstallWizard : BaseWizard
	{
		#region Logging

		/// <summary>
		/// The logger is named after the declaring type, found by reflection on the running method.
		/// </summary>
		private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		#region Constructors

		public InstallWizard()
		{
            log.Info("Loading...");

            InitializeComponent();

            // Both handlers are registered so that exceptions on the UI thread and on other
            // threads reach OnUnhandledException.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
		}

        #endregion

        #region Disposal

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// cancel
			// 
			this.cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			// 
			// panelStep
			// 
			this.panelStep.BackColor = System.Drawing.SystemColors.Control;
			this.panelStep.Location = new System.Drawing.Point(0, 66);
			this.panelStep.Size = new System.Drawing.Size(488, 262);
			// 
			// InstallWizard
			// 
			this.AllowClose = AllowClose.Ask;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(488, 368);
			this.FirstStepName = "packages";
			this.MaximizeBox = false;
			this.Name = "InstallWizard";
			this.Text = "EPiServer Install Wizard";
			this.FinishClicked += new EventHandler(InstallWizard_FinishClicked);
			this.LoadSteps += new EventHandler(InstallWizard_LoadSteps);
			this.NextClicked += new EventHandler(InstallWizard_NextClicked);
			this.ResumeLayout(false);
		}
		#endregion

		[STAThread]
		static void Main() 
		{
			Application.Run(new InstallWizard());
		}

		#region Events

		/// <summary>
		/// Settings are loaded before any step is added, because SkipDefaultSteps and
		/// SkipLicenseStep decide how the opening chain is built.
		/// </summary>
		private void InstallWizard_LoadSteps(object sender, EventArgs e)
		{
			// Load settings file.
			Settings.LoadSettings();

			if (!Settings.SkipDefaultSteps)
			{
                AddStep("sqlserver", new SelectSQLAndIISStep());
				// This replaces the "packages" start set in InitializeComponent, so the SQL/IIS
				// step comes first.
				FirstStepName = "sqlserver";
			}

			// Adjust the package selection step so that it points at the correct step.
            BaseStep packages = new SelectPackagesStep();
			// An empty PreviousStep marks packages as the first step, with nothing to go back to.
			if (Settings.SkipDefaultSteps)
				packages.PreviousStep = "";
            AddStep("packages", packages);

            // Add the licensing step.
            BaseStep licensingAgreementPage = new LicenseStep();
            // The licensing step is always added but may be flagged to be skipped, which the Next
            // handler checks.
            licensingAgreementPage.SkipStep = Settings.SkipLicenseStep;
            AddStep("licensing", licensingAgreementPage);

			Focus();
		}

		private void InstallWizard_NextClicked(object sender, EventArgs e)
		{
			if (CurrentStep is SelectPackagesStep)
			{
				// Set some defaults for the loop.
				BaseStep back = null;
				// The chain starts at "licensing" unless that step exists and is skipped, in which
				// case it starts at "packages".
				string name = "licensing";
				back = GetStep(name);
				if (back != null && back.SkipStep)
					name = "packages";
				back = GetStep(name);

				try
				{
					// Loop through the selected packages adding a step for each setup step
					// to the wizard.
					foreach (InstallerPackageRow package in ((SelectPackagesStep) CurrentStep).SelectedPackages)
						foreach (StepRow step in package.GetStepsRows()[0].GetStepRows())
						{
							// Only the first Steps row of each package supplies its setup steps.
							Debug.LogInfoFormat("Initializing step '{0}, {1}'.", step.ClassName, step.AssemblyName);

							// The assembly is loaded by name and the type resolved with
							// throwOnError true, so a missing class goes to the catch below.
							BaseStep current = (BaseStep) Activator.CreateInstance(Assembly.Load(step.AssemblyName).GetType(step.ClassName, true));

							current.PreviousStep = name;

							// Example with steps A then B: the start step's NextStep becomes A,
							// A.PreviousStep is the start step, A.NextStep is B, and
							// B.PreviousStep is A.
							AddStep(step.Name, current);
							back.NextStep = step.Name;

							back = current;
							name = step.Name;
						}

					// Set pages for the objects not added by the loop.
					back.NextStep = "overview";
					BaseStep overview = new OverviewStep();
					overview.PreviousStep = name;
					AddStep("overview", overview);
					AddStep("closer", new CloserStep());
					AddStep("finished", new FinishedStep());
					AddStep("failure", new FailureStep());
				}
				catch (Exception ex)
				{
					// After a failure the later steps, including "failure", may not have been
					// added.
					Debug.LogError("Step creation failed.", ex);
					MessageBox.Show(ex.Message, "Step Creation Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
        
        private void InstallWizard_FinishClicked(object sender, EventArgs e)
        {
            // Remove the installation files if they're still here.
            if (Directory.Exists("Setup Data"))
                try
                {
                    // The directory is deleted recursively, and any error is ignored.
                    Directory.Delete("Setup Data", true);
                }
                catch
                {
                }
        }

        void OnUnhandledException(Exception ex)
        {
            Debug.LogError("An unhandled exception occured in the installer.", ex);
            MessageBox.Show("An unhandled exception occured in the installer, see the log for more details.", "Unhandled Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Make an attempt to move to the failure step.
            try
            {
                // The "failure" step exists only after the package step's Next has run, so MoveTo
                // can throw; that error is logged.
                MoveTo("failure");
            }
            catch (Exception err)
            {
                Debug.LogError("Could not move to failure step.", err);
            }
        }

        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is cast to Exception before it is handled.
            OnUnhandledException((Exception)e.ExceptionObject);
        }
        void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            OnUnhandledException(e.Exception);
        }
        #endregion
    }
}
