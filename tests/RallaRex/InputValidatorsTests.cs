/*
 * Checks the name validators: printable ASCII allows spaces and punctuation such as "~" and "!"
 * but refuses an accented letter or a tab, the alphanumeric check refuses "-" and ",", and empty
 * or null input fails rather than throwing.
 */
using RallaRex.Helpers;
using Xunit;

namespace Tests.RallaRex
{
    /// <summary>
    /// The checks a typed name passes before it is sent to the device.
    /// </summary>
    public class InputValidatorsTests
    {
        [Fact]
        public void PrintableAsciiNameIsAcceptedAndControlOrAccentedCharactersAreNot()
        {
            Assert.True(Helper_InputValidators.ValidateString_IsAsciiPrintable("Zone 1 ~ Hall!"));
            Assert.False(Helper_InputValidators.ValidateString_IsAsciiPrintable("Café"));
            Assert.False(Helper_InputValidators.ValidateString_IsAsciiPrintable("Tab\tName"));
        }

        [Fact]
        public void AlphanumericNameTakesLettersDigitsAndSpacesOnly()
        {
            Assert.True(Helper_InputValidators.ValidateString_IsAlphanumericOnly("Lobby 2"));
            Assert.False(Helper_InputValidators.ValidateString_IsAlphanumericOnly("Lobby-2"));
            Assert.False(Helper_InputValidators.ValidateString_IsAlphanumericOnly("a,b"));
        }

        [Fact]
        public void EmptyOrMissingNameIsInvalid()
        {
            Assert.False(Helper_InputValidators.ValidateString_IsAsciiPrintable(""));
            // Null goes to the alphanumeric check and the empty string to the printable one, so
            // each validator covers one of the two.
            Assert.False(Helper_InputValidators.ValidateString_IsAlphanumericOnly(null));
        }
    }
}
