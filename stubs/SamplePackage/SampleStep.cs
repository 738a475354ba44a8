// Stands in for a package's own setup step: real packages bring their own step assemblies.
using EPiServer.Install.Wizard;

namespace SamplePackage
{
	public class SampleStep : BaseStep
	{
		public SampleStep()
		{
			Text = "Sample package setup";
		}
	}
}
