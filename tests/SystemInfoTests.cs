/*
 * Checks that SystemInfo reports the operating system's name with its bitness, and that IsJapanese
 * follows the current culture. The assembly attribute here turns off parallel runs across the
 * whole test assembly, so shared static views, environment variables and culture changes in one
 * test don't meet those of another.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Quavavan.CoreServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Suitcase.Tests
{
    public class SystemInfoTests
    {
        [Fact]
        public void WindowsVersionNameIsTheMachinesSystemAndBitness()
        {
            // The expected name is PRETTY_NAME from /etc/os-release with its quotes trimmed, so
            // this test needs a system that has that file.
            string prettyName = File.ReadAllLines("/etc/os-release")
                .First(line => line.StartsWith("PRETTY_NAME=")).Substring("PRETTY_NAME=".Length).Trim('"');
            string bitness = Environment.Is64BitOperatingSystem ? "x64" : "x86";

            // A name X on a 64-bit system must come back as "X (x64)".
            Assert.Equal(prettyName + " (" + bitness + ")", SystemInfo.GetWindowsVersionName());
        }

        [Fact]
        public void IsJapaneseFollowsTheCurrentCulture()
        {
            // Restored in finally, so a failed assertion doesn't leave later tests on this thread
            // in another culture.
            CultureInfo original = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
                Assert.True(SystemInfo.IsJapanese());
                CultureInfo.CurrentCulture = new CultureInfo("en-US");
                Assert.False(SystemInfo.IsJapanese());
            }
            finally
            {
                CultureInfo.CurrentCulture = original;
            }
        }
    }
}
