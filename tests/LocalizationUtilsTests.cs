/*
 * Checks that StripEscapeCharacters drops a lone ampersand and turns a doubled one into a single
 * literal ampersand.
 */
using Suitcase.Utils;
using Xunit;

namespace Suitcase.Tests
{
    public class LocalizationUtilsTests
    {
        [Fact]
        public void StripEscapeCharactersDropsMnemonicMarksAndKeepsLiteralAmpersands()
        {
            Assert.Equal("Your account ID: 42", LocalizationUtils.StripEscapeCharacters("&Your account ID: 42"));
            Assert.Equal("Save & Exit", LocalizationUtils.StripEscapeCharacters("Save && E&xit"));
            // A&&&B: the pair gives one literal &, and the lone one before B is dropped.
            Assert.Equal("A&B", LocalizationUtils.StripEscapeCharacters("A&&&B"));
        }
    }
}
