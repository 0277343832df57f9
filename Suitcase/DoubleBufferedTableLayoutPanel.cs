using System.Windows.Forms;

namespace Suitcase
{
    /// <summary>
    /// A table that paints through a buffer, so it does not flicker while it is laid out.
    /// </summary>
    public class DoubleBufferedTableLayoutPanel : TableLayoutPanel
    {
        public DoubleBufferedTableLayoutPanel()
        {
            DoubleBuffered = true;
        }
    }
}
