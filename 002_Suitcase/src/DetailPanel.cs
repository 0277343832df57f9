using System.Windows.Forms;
using System.Windows;
using Suitcase.Fonts;
using Suitcase.Print;
using Suitcase.PreviewPlugins;
using Suitcase.UICoreInterface;
using Suitcase.UserInterface;
using Suitcase.UserInterface.CustomComponents;
using Suitcase.Setup;
using Suitcase.Setup.LeftPane;
using Suitcase.Helper;
using Suitcase.Interface;
using System.Drawing.Printing;
using Points2Pixels;
using Newtonsoft.Json;
using Suitcase.DataObjects;


#pragma warning disable 0168

namespace Suitcase
{
    public enum DetailPanel
    {
        /// <summary>
        /// Unknown is -1 so Info can start at 0; the later members number upward from it.
        /// </summary>
        Unknown = -1,
        Info = 0,
        /// <summary>
        /// Explicit values are set only on the first two, so inserting a member shifts the numbers
        /// after it.
        /// </summary>
        Preview,
        QuickMatch,
        GlyphView
    };
}
