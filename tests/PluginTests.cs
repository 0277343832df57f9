using System;
using System.Collections.Specialized;
using System.IO;
using Xunit;

namespace Suitcase.Tests
{
    public class PluginTests
    {
        [Fact]
        public void VersionIsTheFirstFilesPrivateBuildAndZerosWhenItCantBeRead()
        {
            string plugin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "VersionedPlugin.dll");

            // Only the first file counts; the missing second one changes nothing.
            Assert.Equal("1.2.3.4 test build", new Plugin(new StringCollection { plugin, "missing.dll" }).Version);
            Assert.Equal("0.0.0.0", new Plugin("missing.dll").Version);
        }
    }
}
