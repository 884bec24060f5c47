/*
 * Puts every zone enable button on the remote tab back to one shared inactive look. It does this
 * by assigning the Style stored under the key ButtonZoneEnableInactiveStyle to 272 named controls,
 * one assignment each. The controls fall into seven blocks, one per field suffix group. Six blocks
 * hold button1 to button4 with enable1 to enable8 each, and the 10Buttons block holds button1 to
 * button10 with eight each. The method takes no input and returns nothing. It reads only the
 * control's resources and writes only the Style property of the listed controls, so running it
 * twice ends in the same styles as running it once, provided every assignment succeeds.
 */
using System.Windows;
using System.Windows.Controls;
using System.Resources;
using System.Media;
using System.IO.Ports;
using System.Timers;
using Microsoft.Win32;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using System.Reflection.Emit;
using static System.Net.Mime.MediaTypeNames;
using System.Net.NetworkInformation;
using static System.Net.WebRequestMethods;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {
        /// <summary>
        /// Runs its 272 assignments strictly in source order, with no loop, condition or try block.
        /// If any field access, lookup or cast throws, every assignment after that point is skipped
        /// and the tab is left partly reset. For example, a failure at button3_enable5_WP4S comes
        /// after 144 + 16 + 4 = 164 finished assignments and leaves 108 controls untouched. WPF
        /// elements may only be changed on the thread that owns them, so callers must run this on
        /// the UI thread or the first assignment throws InvalidOperationException.
        /// </summary>
        private void Helper_ResetAllZoneSelector()
        {
            // Reset button enable style for 4 Buttons with Volume Remote
            this.button_remote_4ButtonsWithVol_button1_enable1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // Resources is this control's own ResourceDictionary. Its indexer searches that
            // dictionary and the dictionaries merged into it, but not parent elements or the
            // application, unlike FindResource or TryFindResource. The key must therefore be
            // defined on this UserControl or in a dictionary merged into it. A missing key yields
            // null, and assigning a null Style leaves the button without this explicit style
            // rather than with the inactive one.
            this.button_remote_4ButtonsWithVol_button1_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // The (Style) cast is explicit. If the key ever holds an object that is not a Style,
            // each of these lines throws InvalidCastException instead of skipping the button, and
            // the first such throw ends the whole reset.
            this.button_remote_4ButtonsWithVol_button1_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // Every line reads the same dictionary entry, so all 272 controls end up sharing one
            // Style instance. WPF seals a Style once it is in use, so later code that tries to
            // change the setters of this shared object throws. A different look for some buttons
            // needs its own keyed Style rather than edits to this one.
            this.button_remote_4ButtonsWithVol_button1_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // Assigning Style sets the local value of the Style property. That replaces whatever
            // explicit style the control had before, including an active style assigned elsewhere
            // in this class. Setters and triggers from the old style stop applying and those of
            // the inactive style take over.
            this.button_remote_4ButtonsWithVol_button1_enable5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // Values set directly on a control, such as a Background assigned in code, outrank
            // style setters in WPF's property precedence. This reset therefore does not undo them,
            // and such values must be cleared separately if the inactive style is to show in full.
            this.button_remote_4ButtonsWithVol_button1_enable6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // On assignment WPF checks the style's TargetType against the element's type. If the
            // style targets a type the element is not derived from, this line throws
            // InvalidOperationException, so the TargetType of the keyed style must fit every
            // control named in the method.
            this.button_remote_4ButtonsWithVol_button1_enable7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // enable8 closes the eight-control row for button1. The same eight enable numbers
            // repeat below for button2, button3 and button4, giving 4 × 8 = 32 assignments for
            // this block.
            this.button_remote_4ButtonsWithVol_button1_enable8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button2 row begins at the ninth assignment of the block, so by the end of this
            // row 16 of the block's 32 controls are reset.
            this.button_remote_4ButtonsWithVol_button2_enable1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button2_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button2_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button2_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // Within a row the enable numbers only order the lines. No assignment depends on an
            // earlier one, so rows could be reordered without changing the end result, as long as
            // nothing between them throws.
            this.button_remote_4ButtonsWithVol_button2_enable5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button2_enable6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button2_enable7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button2_enable8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button3 row covers assignments 17 to 24 of this block.
            this.button_remote_4ButtonsWithVol_button3_enable1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button3_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button3_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button3_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // Each of these lines repeats the key lookup instead of reusing a local variable.
            // Because the dictionary is not changed in between, every lookup returns the same
            // object as the one made for button1_enable1.
            this.button_remote_4ButtonsWithVol_button3_enable5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button3_enable6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button3_enable7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button3_enable8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button4 row finishes the block at 32. Nothing here checks that every enable
            // control of a remote layout is listed, so a control added to the layout but not to
            // this method keeps whatever style it had when the reset runs.
            this.button_remote_4ButtonsWithVol_button4_enable1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button4_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button4_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button4_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button4_enable5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button4_enable6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button4_enable7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // After this line the first 32 of the method's 272 assignments are done.
            this.button_remote_4ButtonsWithVol_button4_enable8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];



            // Reset button enable style for 4 Buttons with Volume Remote -WP4.R EU
            this.button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // This block repeats the first block's button and enable numbering, with _WP4R_EU
            // after every field name. These are separate controls from the unsuffixed ones, so
            // both sets are reset here, independent of which one is visible.
            this.button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button1_enable5_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // The suffix sits at the very end of the field name, after the enable number. A line
            // copied from the first block without adding _WP4R_EU would reset the unsuffixed
            // control a second time and leave this one unchanged.
            this.button_remote_4ButtonsWithVol_button1_enable6_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button1_enable7_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button1_enable8_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button2 row of the _WP4R_EU block, assignments 41 to 48 of the method overall
            // (32 from the first block plus 8 from button1 here).
            this.button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button2_enable5_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button2_enable6_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button2_enable7_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button2_enable8_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button3 row of this block, assignments 49 to 56 overall.
            this.button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button3_enable5_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button3_enable6_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button3_enable7_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button3_enable8_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button4 row of this block, assignments 57 to 64 overall.
            this.button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button4_enable5_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button4_enable6_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4ButtonsWithVol_button4_enable7_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // The running total after the second block is 32 + 32 = 64.
            this.button_remote_4ButtonsWithVol_button4_enable8_WP4R_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];




            // Reset button enable style for 10 Buttons Remote
            this.button_remote_10Buttons_button1_enable1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // This block is the largest. It lists button1 to button10, each with enable1 to
            // enable8, as 10 × 8 = 80 consecutive lines with no blank lines between rows. Row
            // boundaries can be found only by the button number in each field name.
            this.button_remote_10Buttons_button1_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button1_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button1_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button1_enable5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button1_enable6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button1_enable7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button1_enable8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // The button2 row starts at the ninth line of this block, which is assignment 64 + 9 =
            // 73 of the method.
            this.button_remote_10Buttons_button2_enable1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button2_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button2_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button2_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button2_enable5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button2_enable6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button2_enable7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button2_enable8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button3_enable1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button3_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button3_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button3_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button3_enable5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button3_enable6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button3_enable7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button3_enable8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // The button4 row follows 64 + 24 = 88 earlier assignments in the method.
            this.button_remote_10Buttons_button4_enable1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button4_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button4_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button4_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button4_enable5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button4_enable6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button4_enable7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button4_enable8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // The button5 row ends halfway through the block, at its 40th line.
            this.button_remote_10Buttons_button5_enable1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button5_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button5_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button5_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button5_enable5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button5_enable6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button5_enable7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button5_enable8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // The button6 row starts the second half of the block, at its 41st line and the
            // method's 105th assignment.
            this.button_remote_10Buttons_button6_enable1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button6_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button6_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button6_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button6_enable5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button6_enable6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button6_enable7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button6_enable8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button7_enable1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button7_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button7_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button7_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button7_enable5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button7_enable6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button7_enable7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button7_enable8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button8_enable1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button8_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button8_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button8_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button8_enable5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button8_enable6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button8_enable7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button8_enable8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button9_enable1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button9_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button9_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button9_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button9_enable5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button9_enable6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button9_enable7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button9_enable8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // The button10 row is the only one with a two-digit button number in the field name.
            // Its enable numbers still run 1 to 8, like every other row in the method.
            this.button_remote_10Buttons_button10_enable1.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button10_enable2.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button10_enable3.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button10_enable4.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button10_enable5.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button10_enable6.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_10Buttons_button10_enable7.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // The running total after this block is 64 + 80 = 144.
            this.button_remote_10Buttons_button10_enable8.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];




            // Reset button enable style for 4 Buttons Remote - 4 Zone Player
            this.button_remote_4Buttons_button1_enable1_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // The next four blocks go back to the 4 × 8 shape, with the suffixes _WP4S, _WP4M,
            // _WP4S_EU and _WP4M_EU after the enable number. Their fields use the prefix
            // button_remote_4Buttons, without the WithVol part used by the first two blocks.
            this.button_remote_4Buttons_button1_enable2_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable3_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable4_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable5_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable6_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable7_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // After the button1 row of this block, the method has done 144 + 8 = 152 assignments.
            this.button_remote_4Buttons_button1_enable8_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button2 row of the _WP4S block, assignments 153 to 160 overall.
            this.button_remote_4Buttons_button2_enable1_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable2_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable3_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable4_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable5_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable6_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable7_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable8_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button3 row of the _WP4S block, assignments 161 to 168 overall. The failure
            // example in the method comment falls at the fifth line of this row.
            this.button_remote_4Buttons_button3_enable1_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable2_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable3_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable4_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable5_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable6_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable7_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable8_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button4 row of the _WP4S block, assignments 169 to 176 overall.
            this.button_remote_4Buttons_button4_enable1_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable2_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable3_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable4_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable5_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable6_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable7_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // The running total after the _WP4S block is 144 + 32 = 176.
            this.button_remote_4Buttons_button4_enable8_WP4S.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];



            // Reset button enable style for 4 Buttons Remote - 4 Zone Mixer
            this.button_remote_4Buttons_button1_enable1_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // The _WP4M fields share the prefix button_remote_4Buttons with the _WP4S fields just
            // above, and only the suffix tells them apart. A copied line that keeps the wrong
            // suffix resets the other block's control twice and leaves its own unchanged.
            this.button_remote_4Buttons_button1_enable2_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable3_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable4_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable5_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable6_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable7_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable8_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button2 row of the _WP4M block, assignments 185 to 192 overall.
            this.button_remote_4Buttons_button2_enable1_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable2_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable3_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable4_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable5_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable6_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable7_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable8_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button3 row of the _WP4M block, assignments 193 to 200 overall.
            this.button_remote_4Buttons_button3_enable1_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable2_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable3_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable4_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable5_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable6_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable7_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable8_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button4 row of the _WP4M block, assignments 201 to 208 overall.
            this.button_remote_4Buttons_button4_enable1_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable2_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable3_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable4_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable5_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable6_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable7_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // The running total after the _WP4M block is 176 + 32 = 208.
            this.button_remote_4Buttons_button4_enable8_WP4M.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];



            // Reset button enable style for 4 Buttons Remote - 4 Zone Player EU
            this.button_remote_4Buttons_button1_enable1_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // The _WP4S_EU fields differ from the _WP4S ones only by the trailing _EU. They are
            // distinct controls, so both blocks must stay in the method for either set to be
            // reset.
            this.button_remote_4Buttons_button1_enable2_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable3_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable4_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable5_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable6_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable7_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable8_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button2 row of the _WP4S_EU block, assignments 217 to 224 overall.
            this.button_remote_4Buttons_button2_enable1_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable2_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable3_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable4_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable5_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable6_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable7_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable8_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button3 row of the _WP4S_EU block, assignments 225 to 232 overall.
            this.button_remote_4Buttons_button3_enable1_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable2_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable3_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable4_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable5_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable6_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable7_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable8_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button4 row of the _WP4S_EU block, assignments 233 to 240 overall.
            this.button_remote_4Buttons_button4_enable1_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable2_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable3_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable4_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable5_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable6_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable7_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // The running total after the _WP4S_EU block is 208 + 32 = 240.
            this.button_remote_4Buttons_button4_enable8_WP4S_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];



            // Reset button enable style for 4 Buttons Remote - 4 Zone Mixer EU
            this.button_remote_4Buttons_button1_enable1_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // The last block, _WP4M_EU, pairs with the _WP4M block the same way _WP4S_EU pairs
            // with _WP4S. It adds the final 32 assignments, numbers 241 to 272.
            this.button_remote_4Buttons_button1_enable2_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable3_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable4_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable5_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable6_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable7_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button1_enable8_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button2 row of the _WP4M_EU block, assignments 249 to 256 overall.
            this.button_remote_4Buttons_button2_enable1_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable2_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable3_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable4_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable5_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable6_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable7_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button2_enable8_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button3 row of the _WP4M_EU block, assignments 257 to 264 overall.
            this.button_remote_4Buttons_button3_enable1_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable2_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable3_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable4_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable5_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable6_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable7_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button3_enable8_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

            // The button4 row of the _WP4M_EU block, assignments 265 to 272 overall.
            this.button_remote_4Buttons_button4_enable1_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable2_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable3_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable4_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable5_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable6_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            this.button_remote_4Buttons_button4_enable7_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];
            // This is the final assignment, number 272. Only once execution passes this line are
            // all listed controls in the inactive style, since the method has no earlier exit and
            // no rollback.
            this.button_remote_4Buttons_button4_enable8_WP4M_EU.Style = (Style)Resources["ButtonZoneEnableInactiveStyle"];

        }




    }
}
