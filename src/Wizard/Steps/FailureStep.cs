/*
 * A page with no neighbours, so Back is disabled and Next reads Finish.
 */
namespace EPiServer.Install.Wizard.Steps
{
	public class FailureStep : BaseStep
	{
		public FailureStep()
		{
			Text = "The installation failed. See install.log for the details.";
		}
	}
}
