using System;

namespace Suitcase
{
    /// <summary>
    /// Asks the listeners to show or hide the find panel, in the given mode.
    /// </summary>
    public class ShowFindPanelEventArgs : EventArgs
    {
        public bool Show { get; set; }
        public FindMode FindMode { get; set; }
    }
}
