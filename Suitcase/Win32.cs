/*
 * Builds a modal dialog from plain Windows Forms controls. A two-column TableLayoutPanel holds an
 * optional error icon spanning the first two rows, a bold instruction, the content text, and a
 * right-anchored row with one button per TaskDialogButton across both columns. Each button's click
 * stores its id in a local captured by the click delegate and closes the form. Show returns that
 * id once ShowDialog returns.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Suitcase
{
    public static class Win32
    {
        /// <summary>
        /// Show checks only Error; any other value gets no icon.
        /// </summary>
        public enum TaskDialogIcon
        {
            Error = 65534
        }

        /// <summary>
        /// Pairs the text shown on a button with the id that Show returns when that button is
        /// clicked.
        /// </summary>
        public class TaskDialogButton
        {
            public TaskDialogButton(int id, string text)
            {
                Id = id;
                Text = text;
            }

            public int Id { get; private set; }
            public string Text { get; private set; }
        }

        /// <summary>
        /// A task dialog made with Windows Forms, since the Windows API does not run under Mono.
        /// </summary>
        public static class TaskDialog
        {
            /// <summary>
            /// Shows the texts and one button per TaskDialogButton, modally. Returns the id of the
            /// button clicked, or DialogResult.Cancel when the dialog is closed without one.
            /// </summary>
            public static int Show(IWin32Window owner, string title, string instruction, string content, TaskDialogButton[] buttons, TaskDialogIcon icon)
            {
                // Kept when the form closes without a button click; a button id equal to this
                // value can't be told apart from such a close.
                int result = (int)DialogResult.Cancel;
                // Disposing the form also disposes the table, labels and buttons it holds.
                using (Form dialog = new Form())
                {
                    dialog.Text = title;
                    dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                    dialog.MaximizeBox = false;
                    dialog.MinimizeBox = false;
                    dialog.ShowInTaskbar = false;
                    dialog.StartPosition = FormStartPosition.CenterParent;

                    TableLayoutPanel table = new TableLayoutPanel();
                    table.AutoSize = true;
                    table.ColumnCount = 2;
                    table.Padding = new Padding(12);
                    if (icon == TaskDialogIcon.Error)
                    {
                        PictureBox picture = new PictureBox();
                        picture.Image = SystemIcons.Error.ToBitmap();
                        picture.SizeMode = PictureBoxSizeMode.AutoSize;
                        table.Controls.Add(picture, 0, 0);
                        table.SetRowSpan(picture, 2);
                    }

                    Label instructionLabel = new Label();
                    instructionLabel.Text = instruction;
                    // A heading 1.25 times the dialog font, bold; an 8 pt font gives a 10 pt
                    // instruction.
                    instructionLabel.Font = new Font(dialog.Font.FontFamily, dialog.Font.Size * 1.25f, FontStyle.Bold);
                    Label contentLabel = new Label();
                    contentLabel.Text = content;
                    foreach (Label label in new Label[] { instructionLabel, contentLabel })
                    {
                        label.AutoSize = true;
                        // A height of 0 leaves height unlimited, so long text wraps at 400 pixels
                        // and grows downwards.
                        label.MaximumSize = new Size(400, 0);
                        label.Margin = new Padding(8, 4, 4, 8);
                    }
                    table.Controls.Add(instructionLabel, 1, 0);
                    table.Controls.Add(contentLabel, 1, 1);

                    FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
                    buttonPanel.AutoSize = true;
                    buttonPanel.Anchor = AnchorStyles.Right;
                    foreach (TaskDialogButton taskButton in buttons)
                    {
                        Button button = new Button();
                        button.Text = taskButton.Text;
                        button.AutoSize = true;
                        // Each click delegate captures its own copy of the id, so every button
                        // returns its own value.
                        int id = taskButton.Id;
                        button.Click += delegate
                        {
                            // The id is set before Close; ShowDialog then returns, and the using
                            // block ends before result is returned.
                            result = id;
                            dialog.Close();
                        };
                        buttonPanel.Controls.Add(button);
                    }
                    table.Controls.Add(buttonPanel, 0, 2);
                    table.SetColumnSpan(buttonPanel, 2);

                    dialog.Controls.Add(table);
                    // Taken after every control is added, so the preferred size covers the icon,
                    // texts and buttons; with no buttons, only closing the form ends the dialog.
                    dialog.ClientSize = table.PreferredSize;
                    dialog.ShowDialog(owner);
                }
                return result;
            }
        }
    }
}
