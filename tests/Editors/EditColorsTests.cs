/*
 * Checks EditColors.GetEffectiveStyle, which maps a visual style to a style family: Office2016 to
 * Office2013, Office2010Black to Office2010, and a value outside the enum, such as 99 cast in, to
 * an ArgumentException.
 */
using System;
using DevComponents.WpfEditors;
using Xunit;

namespace Tests.Editors
{
    /// <summary>
    /// The style families that EditColors reports for the visual styles.
    /// </summary>
    public class EditColorsTests
    {
        [Fact]
        public void Office2016ReportsTheOffice2013Family()
        {
            Assert.Equal(eEffectiveStyle.Office2013, EditColors.GetEffectiveStyle(eEditorsVisualStyle.Office2016));
            Assert.Equal(eEffectiveStyle.Office2010, EditColors.GetEffectiveStyle(eEditorsVisualStyle.Office2010Black));
        }

        [Fact]
        public void UnknownStyleIsRejected()
        {
            Assert.Throws<ArgumentException>(() => EditColors.GetEffectiveStyle((eEditorsVisualStyle)99));
        }
    }
}
