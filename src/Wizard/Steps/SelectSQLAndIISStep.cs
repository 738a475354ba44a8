/*
 * Collects the SQL Server and web site names in two text boxes with defaults, and exposes their
 * current text for later pages.
 */
using System.Windows.Forms;

namespace EPiServer.Install.Wizard.Steps
{
	public class SelectSQLAndIISStep : BaseStep
	{
		private TextBox sqlServer = new TextBox(), webSite = new TextBox();

		public SelectSQLAndIISStep()
		{
			Text = "Select the SQL Server and the IIS web site";
			NextStep = "packages";
			sqlServer.Text = "(local)";
			webSite.Text = "Default Web Site";
			string[] captions = { "SQL Server:", "Web site:" };
			TextBox[] boxes = { sqlServer, webSite };
			for (int i = 0; i < boxes.Length; i++)
			{
				Label label = new Label();
				label.Text = captions[i];
				// Rows are 32 pixels apart, and each label sits 3 pixels below its box; for
				// example, on the second row the label is at y 51 and the box at y 48.
				label.SetBounds(16, 19 + 32 * i, 100, 20);
				boxes[i].SetBounds(120, 16 + 32 * i, 250, 20);
				Controls.Add(label);
				Controls.Add(boxes[i]);
			}
		}

		public string SqlServer
		{
			get { return sqlServer.Text; }
		}

		public string WebSite
		{
			get { return webSite.Text; }
		}
	}
}
