/*
 * Lists the detail panels: Unknown is -1, Info is 0, and the rest count up from there, so
 * GlyphView is 3.
 */
using System.Windows.Forms;
using System.Windows;
using Suitcase.UICoreInterface;
using System.Drawing.Printing;
using Newtonsoft.Json;
using Suitcase.DataObjects;


#pragma warning disable 0168

namespace Suitcase
{
    public enum DetailPanel
    {
        Unknown = -1,
        Info = 0,
        Preview,
        QuickMatch,
        GlyphView
    };
}
