/*
 * A fixed-border dialog without a control box, showing a title, a progress bar, details text and a
 * cancel button. Callers drive it through write-only properties and subscribe to OnCancelClicked.
 * The cancel button is disabled after a click and re-enabled each time the dialog becomes visible,
 * so it raises the event once per showing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Quavavan.CoreServices;

namespace Suitcase.MainView
{
    public class ProgressDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label detailsLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button cancelButton;

        public ProgressDialog()
        {
            InitializeComponent();
        }

        public string TitleText { set { titleLabel.Text = value; } }
        public string DetailsText { set { detailsLabel.Text = value; } }
        /// <summary>
        /// These forward to the ProgressBar, which rejects a Value outside Minimum..Maximum, so set
        /// the range before the value.
        /// </summary>
        public int ProgressMinValue { set { progressBar.Minimum = value; } }
        public int ProgressMaxValue { set { progressBar.Maximum = value; } }
        public int ProgressValue { set { progressBar.Value = value; } }
        /// <summary>
        /// True switches to a marquee with animation speed 10 and hides cancel; false returns to
        /// block style and shows cancel again.
        /// </summary>
        public bool Indeterminate
        {
            set
            {
                cancelButton.Visible = !value;
                if (value)
                {
                    progressBar.MarqueeAnimationSpeed = 10;
                    progressBar.Style = ProgressBarStyle.Marquee;
                }
                else
                {
                    progressBar.Style = ProgressBarStyle.Blocks;
                }
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible) {
                cancelButton.Enabled = true;
            }
        }

        /// <summary>
        /// Subscribers run before the button is disabled, so a repeat click is blocked only after
        /// they return.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            OnCancelClicked();
            cancelButton.Enabled = false;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.detailsLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.titleLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.progressBar, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.detailsLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Step = 1;
            // 
            // detailsLabel
            // 
            resources.ApplyResources(this.detailsLabel, "detailsLabel");
            this.detailsLabel.Name = "detailsLabel";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cancelButton, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // ProgressDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressDialog";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initialized with an empty delegate so cancelButton_Click can invoke it without a null
        /// check when nobody has subscribed.
        /// </summary>
        public delegate void OnCancelClickedEvent();
        public event OnCancelClickedEvent OnCancelClicked = delegate { };
    }

}
