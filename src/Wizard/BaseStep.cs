/*
 * A wizard page naming its neighbour pages by key, plus a skip flag.
 */
using System.Windows.Forms;

namespace EPiServer.Install.Wizard
{
	public class BaseStep : UserControl
	{
		public string PreviousStep = "", NextStep = "";
		public bool SkipStep;
	}
}
