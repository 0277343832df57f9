/*
 * Names the host applications, with None as zero, the default value.
 */
using System.IO.Compression;
using System.Windows.Forms;

namespace Suitcase
{
    public enum HostAppType
    {
        None,
        AfterEffects,
        Illustrator,
        InCopy,
        InDesign,
        Photoshop,
        Quark
    }
}
