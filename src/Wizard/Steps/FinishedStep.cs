/*
 * The final page; its empty NextStep makes Next show Finish and close.
 */
namespace EPiServer.Install.Wizard.Steps
{
	public class FinishedStep : BaseStep
	{
		public FinishedStep()
		{
			Text = "The installation has finished.";
		}
	}
}
