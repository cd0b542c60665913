/*
 * Checks that a generated hardware key survives ToString and FromString and still suits this
 * machine, and that changing one character near the end makes FromString throw.
 */
using System;
using SolroFen.Common.Services.Licensing;
using Xunit;

namespace SolroFen.Tests
{
    public class LicensingKeysTests
    {
        [Fact]
        public void HardwareKeyRoundTripsAndRefusesAlteredText()
        {
            var key = HardwareKey2015.Generate();
            var text = key.ToString();

            Assert.True(HardwareKey2015.FromString(text).IsMachineSuitable(HardwareKey2015.GetMachineName()));

            var altered = text.ToCharArray();
            // The replacement always differs from the original character.
            altered[text.Length - 3] = altered[text.Length - 3] == 'A' ? 'B' : 'A';
            Assert.ThrowsAny<Exception>(() => HardwareKey2015.FromString(new string(altered)));
        }
    }
}
