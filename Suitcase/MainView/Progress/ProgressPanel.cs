/*
 * Shows a title label above a details label in a table. Callers set the text and the details
 * label's visibility through write-only properties.
 */
using System;
using System.Windows.Forms;

namespace Suitcase.MainView.Progress
{
    public class ProgressPanel : UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel table;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label detailsLabel;

		public ProgressPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Setter only. Both labels use AutoEllipsis, so long text is cut with an ellipsis instead
		/// of wrapping past the layout.
		/// </summary>
		public string ProgressTitle
		{
			set { titleLabel.Text = value; }
		}

		public string ProgressDetails
		{
			set { detailsLabel.Text = value; }
		}

		public bool ShowDetails
		{
			set { detailsLabel.Visible = value; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressPanel));
			this.table = new System.Windows.Forms.TableLayoutPanel();
			this.titleLabel = new System.Windows.Forms.Label();
			this.detailsLabel = new System.Windows.Forms.Label();
			this.table.SuspendLayout();
			this.SuspendLayout();
			// 
			// table
			// 
			resources.ApplyResources(this.table, "table");
			this.table.Controls.Add(this.titleLabel, 0, 0);
			this.table.Controls.Add(this.detailsLabel, 0, 1);
			this.table.Name = "table";
			// 
			// titleLabel
			// 
			this.titleLabel.AutoEllipsis = true;
			resources.ApplyResources(this.titleLabel, "titleLabel");
			this.titleLabel.Name = "titleLabel";
			// 
			// detailsLabel
			// 
			resources.ApplyResources(this.detailsLabel, "detailsLabel");
			this.detailsLabel.AutoEllipsis = true;
			this.detailsLabel.Name = "detailsLabel";
			// 
			// ProgressPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.table);
			this.Name = "ProgressPanel";
			this.table.ResumeLayout(false);
			this.table.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
