/*
 * The page before the end: Back goes to overview, Next to finished.
 */
namespace EPiServer.Install.Wizard.Steps
{
	public class CloserStep : BaseStep
	{
		public CloserStep()
		{
			Text = "Press Next to complete the installation.";
			PreviousStep = "overview";
			NextStep = "finished";
		}
	}
}
