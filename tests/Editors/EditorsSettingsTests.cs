/*
 * Checks that GetActiveCulture follows the thread culture on each call while
 * EditorsSettings.CurrentCulture is null, and returns the override once one is set.
 */
using System.Globalization;
using DevComponents.WpfEditors;
using Xunit;

namespace Tests.Editors
{
    /// <summary>
    /// The culture that the editors work in (it gives, for one, the days of a year).
    /// </summary>
    public class EditorsSettingsTests
    {
        [Fact]
        public void WithoutOverrideTheThreadCultureIsReadOnEachCall()
        {
            // Both the thread culture and the static override outlive this test, so finally
            // restores them even when an assert fails.
            CultureInfo saved = CultureInfo.CurrentCulture;
            try
            {
                // Cleared first so an override left by an earlier run cannot hide the thread
                // culture.
                EditorsSettings.CurrentCulture = null;
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal("de-DE", EditorsSettings.GetActiveCulture().Name);
                CultureInfo.CurrentCulture = new CultureInfo("en-AU");
                Assert.Equal("en-AU", EditorsSettings.GetActiveCulture().Name);

                EditorsSettings.CurrentCulture = new CultureInfo("fr-FR");
                Assert.Equal("fr-FR", EditorsSettings.GetActiveCulture().Name);
            }
            finally
            {
                EditorsSettings.CurrentCulture = null;
                CultureInfo.CurrentCulture = saved;
            }
        }
    }
}
