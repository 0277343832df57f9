/*
 * Checks that ProgressDialog and ProgressPanel show the texts and values set through their
 * properties. The dialog passes on only the first Cancel click and disables the button until it is
 * shown again. Indeterminate mode turns the bar into a marquee and hides Cancel. Each control is
 * found by name among all descendants.
 */
using System.Linq;
using System.Windows.Forms;
using Suitcase.MainView;
using Suitcase.MainView.Progress;
using Xunit;

namespace Suitcase.Tests
{
    public class ProgressTests
    {
        [Fact]
        public void ProgressDialogShowsWhatItIsGivenAndCancelsOnceUntilShownAgain()
        {
            using (ProgressDialog dialog = new ProgressDialog())
            {
                int cancels = 0;
                dialog.OnCancelClicked += () => cancels++;
                dialog.TitleText = "Copying fonts";
                dialog.DetailsText = "3 of 10";
                dialog.ProgressMaxValue = 10;
                dialog.ProgressValue = 3;
                // Properties are set before Show, so the test checks they carry through to the
                // shown controls.
                dialog.Show();
                Button cancelButton = Find<Button>(dialog, "cancelButton");

                Assert.Equal("Copying fonts", Find<Label>(dialog, "titleLabel").Text);
                Assert.Equal("3 of 10", Find<Label>(dialog, "detailsLabel").Text);
                Assert.Equal(3, Find<ProgressBar>(dialog, "progressBar").Value);

                // Two clicks: only the first reaches OnCancelClicked, and the button ends
                // disabled.
                cancelButton.PerformClick();
                cancelButton.PerformClick();
                Assert.Equal(1, cancels);
                Assert.False(cancelButton.Enabled);

                // Hiding and showing again re-enables Cancel for the next job.
                dialog.Hide();
                dialog.Show();
                Assert.True(cancelButton.Enabled);
            }
        }

        [Fact]
        public void IndeterminateProgressShowsAMarqueeAndHidesCancel()
        {
            using (ProgressDialog dialog = new ProgressDialog())
            {
                dialog.Show();
                // Set after Show, so the change must take effect on a dialog already visible.
                dialog.Indeterminate = true;

                Assert.Equal(ProgressBarStyle.Marquee, Find<ProgressBar>(dialog, "progressBar").Style);
                Assert.False(Find<Button>(dialog, "cancelButton").Visible);
            }
        }

        [Fact]
        public void ProgressPanelShowsTheTitleAndHidesTheDetailsWhenAsked()
        {
            // Disposing the form also disposes the panel added to it.
            using (Form form = new Form())
            {
                ProgressPanel panel = new ProgressPanel();
                form.Controls.Add(panel);
                panel.ProgressTitle = "Activating";
                panel.ProgressDetails = "Arial Bold";
                form.Show();
                Label detailsLabel = Find<Label>(panel, "detailsLabel");

                Assert.Equal("Activating", Find<Label>(panel, "titleLabel").Text);
                Assert.Equal("Arial Bold", detailsLabel.Text);
                Assert.True(detailsLabel.Visible);

                // Turning details off hides the label while its text stays set.
                panel.ShowDetails = false;
                Assert.False(detailsLabel.Visible);
            }
        }

        /// <summary>
        /// Controls.Find with true searches all descendants; Single throws unless the name is
        /// unique.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }
    }
}
