/*
 * Hosts named pages in one panel and moves between them by the names each page holds. Pages are
 * registered with AddStep, typically from the LoadSteps event, which OnLoad raises just before
 * showing FirstStepName. Next validates the current page, then either raises NextClicked and moves
 * on, or, on a page whose NextStep is empty, raises FinishClicked, marks the run finished and
 * closes. Closing asks the user for confirmation unless the run finished or AllowClose is Always.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace EPiServer.Install.Wizard
{
	public enum AllowClose
	{
		Ask,
		Always
	}

	public class BaseWizard : Form
	{
		protected Button back = new Button(), next = new Button(), cancel = new Button();
		protected Panel panelStep = new Panel();
		private Label caption = new Label();
		private Hashtable steps = new Hashtable();
		private BaseStep current;
		private bool finished;

		public AllowClose AllowClose;
		public string FirstStepName;

		public event EventHandler LoadSteps, NextClicked, FinishClicked;

		public BaseWizard()
		{
			ClientSize = new System.Drawing.Size(488, 368);
			caption.Dock = DockStyle.Top;
			caption.Height = 60;
			cancel.SetBounds(8, 337, 75, 23);
			back.SetBounds(324, 337, 75, 23);
			next.SetBounds(405, 337, 75, 23);
			cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			back.Anchor = next.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancel.Text = "Cancel";
			back.Text = "< Back";
			back.Click += new EventHandler(back_Click);
			next.Click += new EventHandler(next_Click);
			cancel.Click += new EventHandler(cancel_Click);
			Controls.AddRange(new Control[] { caption, panelStep, back, next, cancel });
		}

		public BaseStep CurrentStep
		{
			get { return current; }
		}

		public void AddStep(string name, BaseStep step)
		{
			// Adding under an existing name replaces the earlier page.
			steps[name] = step;
		}

		public BaseStep GetStep(string name)
		{
			// Hashtable returns null for an unknown name.
			return (BaseStep) steps[name];
		}

		public void MoveTo(string name)
		{
			// The name must be registered; otherwise step is null and the next line throws.
			BaseStep step = GetStep(name);
			step.Dock = DockStyle.Fill;
			panelStep.Controls.Clear();
			panelStep.Controls.Add(step);
			current = step;
			caption.Text = step.Text;
			// An empty PreviousStep disables Back, and an empty NextStep turns Next into Finish,
			// which next_Click treats as the last page.
			back.Enabled = step.PreviousStep != "";
			next.Text = step.NextStep == "" ? "Finish" : "Next >";
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Handlers run after the form loads but before the first MoveTo, so the pages they
			// register can be found by FirstStepName.
			if (LoadSteps != null)
				LoadSteps(this, e);
			MoveTo(FirstStepName);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// finished is set just before Close in next_Click, so finishing skips the prompt.
			if (!finished && AllowClose == AllowClose.Ask && MessageBox.Show("Leave the installation?", Text, MessageBoxButtons.YesNo) == DialogResult.No)
				e.Cancel = true;
			base.OnClosing(e);
		}

		private void next_Click(object sender, EventArgs e)
		{
			// This runs the page's Validating handlers, such as the license checkbox; a failed one
			// keeps the page.
			if (!current.ValidateChildren())
				return;
			if (current.NextStep != "")
			{
				// The move reads current.NextStep after the event, so a handler can still change
				// it to redirect.
				if (NextClicked != null)
					NextClicked(this, e);
				MoveTo(current.NextStep);
				return;
			}
			if (FinishClicked != null)
				FinishClicked(this, e);
			finished = true;
			Close();
		}

		private void back_Click(object sender, EventArgs e)
		{
			MoveTo(current.PreviousStep);
		}

		private void cancel_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
