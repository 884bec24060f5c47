/*
 * Shows or hides the row of eight enable buttons that belongs to one of thirteen numbered buttons
 * on the pager tab. A zero-based index selects the row. The single helper maps index 0 to 12 onto
 * the fixed named fields button_btnN_enable1 to enable8 of this partial UserControl, where N is
 * the index plus one. Hiding sets all eight buttons to Hidden and then puts each into the Grey
 * state. Showing makes the first four visible, and the last four only when the main window's
 * ZONEMIXMODEL equals ZONEMIX8. Apart from the controls themselves, the only state read is that
 * main-window setting, fetched anew on every show call, so it must be set before a row is shown
 * for buttons five to eight to appear.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RallaRex.Repository;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaktionslogik für PagerWindow_TabItem.xaml
    /// </summary>
    public partial class PagerWindow_TabItem : UserControl
    {
        /// <summary>
        /// Changes the eight enable buttons of exactly one row, picked by btnIndex, and no other
        /// row. With hide true the row is hidden and greyed; with hide false it is made visible,
        /// fully or partly depending on the zone mix model. The bool returned is the local failed,
        /// which is assigned only where it is declared, so as written every call returns false
        /// whatever the input. The method sets Visibility on WPF controls directly, so it has to be
        /// called on the thread that owns this control.
        /// </summary>
        private bool Helper_ButtonX_buttonStateY_hide(int btnIndex, bool hide)
        {
            // Result value, initialised to false and handed back unchanged by the return at the
            // end of the method.
            bool failed = false;

            // The bound 13 matches the thirteen cases below. An index such as -1 or 13 skips the
            // whole block: no control changes, nothing is logged because the Console line sits
            // inside this guard, and the method still returns false.
            if (btnIndex >= 0 && btnIndex < 13)
            {
                // Every case repeats the same pattern for its own row, and the row number in the
                // field names is the index plus one. A change to the hide or show behaviour must
                // be copied into all thirteen cases, or rows will start to behave differently from
                // one another.
                switch (btnIndex) //only 0 to 12
                {
                    // Index 0 drives the button_btn1_enable1 to enable8 fields, the first row.
                    case 0:
                        //stub button no. 1

                        if (hide == true)
                        {
                            // Hidden rather than Collapsed, so in WPF the buttons keep their
                            // layout space and the rows do not shift when one is hidden. All eight
                            // buttons are hidden whatever the zone mix model is, unlike the show
                            // branch, which may leave the last four alone.
                            button_btn1_enable1.Visibility = Visibility.Hidden;
                            button_btn1_enable2.Visibility = Visibility.Hidden;
                            button_btn1_enable3.Visibility = Visibility.Hidden;
                            button_btn1_enable4.Visibility = Visibility.Hidden;
                            button_btn1_enable5.Visibility = Visibility.Hidden;
                            button_btn1_enable6.Visibility = Visibility.Hidden;
                            button_btn1_enable7.Visibility = Visibility.Hidden;
                            button_btn1_enable8.Visibility = Visibility.Hidden;

                            // After hiding, each button is put into the Grey state. The show
                            // branch never calls SetButtonState, so as far as this method goes, a
                            // row hidden here and later shown again comes back in Grey rather than
                            // in the state it had before hiding.
                            button_btn1_enable1.SetButtonState(Button_TristateEnum.Grey);
                            button_btn1_enable2.SetButtonState(Button_TristateEnum.Grey);
                            button_btn1_enable3.SetButtonState(Button_TristateEnum.Grey);
                            button_btn1_enable4.SetButtonState(Button_TristateEnum.Grey);
                            button_btn1_enable5.SetButtonState(Button_TristateEnum.Grey);
                            button_btn1_enable6.SetButtonState(Button_TristateEnum.Grey);
                            button_btn1_enable7.SetButtonState(Button_TristateEnum.Grey);
                            button_btn1_enable8.SetButtonState(Button_TristateEnum.Grey);
                        }
                        else
                        {
                            // The show branch touches only Visibility. The first four buttons
                            // become visible unconditionally; button state is left as it is.
                            button_btn1_enable1.Visibility = Visibility.Visible;
                            button_btn1_enable2.Visibility = Visibility.Visible;
                            button_btn1_enable3.Visibility = Visibility.Visible;
                            button_btn1_enable4.Visibility = Visibility.Visible;

                            // The main window is fetched and cast to MainWindow on each show call,
                            // so a change of ZONEMIXMODEL takes effect the next time a row is
                            // shown. If Application.Current.MainWindow is not a MainWindow the
                            // cast throws InvalidCastException; if it is null, reading
                            // ZONEMIXMODEL throws NullReferenceException.
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                // Buttons five to eight are made visible only under ZONEMIX8.
                                // Under any other model these lines are skipped and the four
                                // buttons keep their current Visibility. For example, index 0 with
                                // hide false and a non-ZONEMIX8 model leaves button_btn1_enable1
                                // to enable4 Visible, while enable5 to enable8 stay Hidden if an
                                // earlier hide call hid them.
                                button_btn1_enable5.Visibility = Visibility.Visible;
                                button_btn1_enable6.Visibility = Visibility.Visible;
                                button_btn1_enable7.Visibility = Visibility.Visible;
                                button_btn1_enable8.Visibility = Visibility.Visible;
                            }
                        }

                        break;
                    // Index 1 maps to row 2, the button_btn2_enable fields, and follows the same
                    // rules as index 0.
                    case 1:
                        //stub button no. 2

                        if (hide == true)
                        {
                            // Same hide sequence as row 1: Visibility first, then Grey state, for
                            // all eight buttons regardless of ZONEMIXMODEL.
                            button_btn2_enable1.Visibility = Visibility.Hidden;
                            button_btn2_enable2.Visibility = Visibility.Hidden;
                            button_btn2_enable3.Visibility = Visibility.Hidden;
                            button_btn2_enable4.Visibility = Visibility.Hidden;
                            button_btn2_enable5.Visibility = Visibility.Hidden;
                            button_btn2_enable6.Visibility = Visibility.Hidden;
                            button_btn2_enable7.Visibility = Visibility.Hidden;
                            button_btn2_enable8.Visibility = Visibility.Hidden;

                            button_btn2_enable1.SetButtonState(Button_TristateEnum.Grey);
                            button_btn2_enable2.SetButtonState(Button_TristateEnum.Grey);
                            button_btn2_enable3.SetButtonState(Button_TristateEnum.Grey);
                            button_btn2_enable4.SetButtonState(Button_TristateEnum.Grey);
                            button_btn2_enable5.SetButtonState(Button_TristateEnum.Grey);
                            button_btn2_enable6.SetButtonState(Button_TristateEnum.Grey);
                            button_btn2_enable7.SetButtonState(Button_TristateEnum.Grey);
                            button_btn2_enable8.SetButtonState(Button_TristateEnum.Grey);
                        }
                        else
                        {
                            button_btn2_enable1.Visibility = Visibility.Visible;
                            button_btn2_enable2.Visibility = Visibility.Visible;
                            button_btn2_enable3.Visibility = Visibility.Visible;
                            button_btn2_enable4.Visibility = Visibility.Visible;

                            // Example: index 1, hide false, model ZONEMIX8. All eight
                            // button_btn2_enable buttons end up Visible; their button state is not
                            // changed.
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_btn2_enable5.Visibility = Visibility.Visible;
                                button_btn2_enable6.Visibility = Visibility.Visible;
                                button_btn2_enable7.Visibility = Visibility.Visible;
                                button_btn2_enable8.Visibility = Visibility.Visible;
                            }
                        }
                        break;
                    // Index 2 maps to row 3, the button_btn3_enable fields. Example: hide true
                    // makes sixteen calls on this row, eight Visibility assignments and then eight
                    // SetButtonState(Grey) calls, and never reads the main window.
                    case 2:
                        //stub button no. 3

                        if (hide == true)
                        {
                            button_btn3_enable1.Visibility = Visibility.Hidden;
                            button_btn3_enable2.Visibility = Visibility.Hidden;
                            button_btn3_enable3.Visibility = Visibility.Hidden;
                            button_btn3_enable4.Visibility = Visibility.Hidden;
                            button_btn3_enable5.Visibility = Visibility.Hidden;
                            button_btn3_enable6.Visibility = Visibility.Hidden;
                            button_btn3_enable7.Visibility = Visibility.Hidden;
                            button_btn3_enable8.Visibility = Visibility.Hidden;

                            button_btn3_enable1.SetButtonState(Button_TristateEnum.Grey);
                            button_btn3_enable2.SetButtonState(Button_TristateEnum.Grey);
                            button_btn3_enable3.SetButtonState(Button_TristateEnum.Grey);
                            button_btn3_enable4.SetButtonState(Button_TristateEnum.Grey);
                            button_btn3_enable5.SetButtonState(Button_TristateEnum.Grey);
                            button_btn3_enable6.SetButtonState(Button_TristateEnum.Grey);
                            button_btn3_enable7.SetButtonState(Button_TristateEnum.Grey);
                            button_btn3_enable8.SetButtonState(Button_TristateEnum.Grey);
                        }
                        else
                        {
                            button_btn3_enable1.Visibility = Visibility.Visible;
                            button_btn3_enable2.Visibility = Visibility.Visible;
                            button_btn3_enable3.Visibility = Visibility.Visible;
                            button_btn3_enable4.Visibility = Visibility.Visible;

                            // For index 2 with a model other than ZONEMIX8, only
                            // button_btn3_enable1 to enable4 are touched; enable5 to enable8 keep
                            // whatever Visibility they had.
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_btn3_enable5.Visibility = Visibility.Visible;
                                button_btn3_enable6.Visibility = Visibility.Visible;
                                button_btn3_enable7.Visibility = Visibility.Visible;
                                button_btn3_enable8.Visibility = Visibility.Visible;
                            }
                        }
                        break;
                    // Index 3 maps to row 4, the button_btn4_enable fields. The same two-branch
                    // pattern applies.
                    case 3:
                        //stub button no. 4

                        if (hide == true)
                        {
                            button_btn4_enable1.Visibility = Visibility.Hidden;
                            button_btn4_enable2.Visibility = Visibility.Hidden;
                            button_btn4_enable3.Visibility = Visibility.Hidden;
                            button_btn4_enable4.Visibility = Visibility.Hidden;
                            button_btn4_enable5.Visibility = Visibility.Hidden;
                            button_btn4_enable6.Visibility = Visibility.Hidden;
                            button_btn4_enable7.Visibility = Visibility.Hidden;
                            button_btn4_enable8.Visibility = Visibility.Hidden;

                            button_btn4_enable1.SetButtonState(Button_TristateEnum.Grey);
                            button_btn4_enable2.SetButtonState(Button_TristateEnum.Grey);
                            button_btn4_enable3.SetButtonState(Button_TristateEnum.Grey);
                            button_btn4_enable4.SetButtonState(Button_TristateEnum.Grey);
                            button_btn4_enable5.SetButtonState(Button_TristateEnum.Grey);
                            button_btn4_enable6.SetButtonState(Button_TristateEnum.Grey);
                            button_btn4_enable7.SetButtonState(Button_TristateEnum.Grey);
                            button_btn4_enable8.SetButtonState(Button_TristateEnum.Grey);
                        }
                        else
                        {
                            button_btn4_enable1.Visibility = Visibility.Visible;
                            button_btn4_enable2.Visibility = Visibility.Visible;
                            button_btn4_enable3.Visibility = Visibility.Visible;
                            button_btn4_enable4.Visibility = Visibility.Visible;

                            // With ZONEMIX8, index 3 and hide false ends with all eight
                            // button_btn4_enable buttons visible. Without ZONEMIX8 it ends with
                            // four of them visible.
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_btn4_enable5.Visibility = Visibility.Visible;
                                button_btn4_enable6.Visibility = Visibility.Visible;
                                button_btn4_enable7.Visibility = Visibility.Visible;
                                button_btn4_enable8.Visibility = Visibility.Visible;
                            }
                        }
                        break;
                    // Index 4 maps to row 5, the button_btn5_enable fields.
                    case 4:
                        //stub button no. 5

                        if (hide == true)
                        {
                            // Hiding row 5 leaves rows 1 to 4 and 6 to 13 as they are; each call
                            // affects only the row its index selects.
                            button_btn5_enable1.Visibility = Visibility.Hidden;
                            button_btn5_enable2.Visibility = Visibility.Hidden;
                            button_btn5_enable3.Visibility = Visibility.Hidden;
                            button_btn5_enable4.Visibility = Visibility.Hidden;
                            button_btn5_enable5.Visibility = Visibility.Hidden;
                            button_btn5_enable6.Visibility = Visibility.Hidden;
                            button_btn5_enable7.Visibility = Visibility.Hidden;
                            button_btn5_enable8.Visibility = Visibility.Hidden;

                            button_btn5_enable1.SetButtonState(Button_TristateEnum.Grey);
                            button_btn5_enable2.SetButtonState(Button_TristateEnum.Grey);
                            button_btn5_enable3.SetButtonState(Button_TristateEnum.Grey);
                            button_btn5_enable4.SetButtonState(Button_TristateEnum.Grey);
                            button_btn5_enable5.SetButtonState(Button_TristateEnum.Grey);
                            button_btn5_enable6.SetButtonState(Button_TristateEnum.Grey);
                            button_btn5_enable7.SetButtonState(Button_TristateEnum.Grey);
                            button_btn5_enable8.SetButtonState(Button_TristateEnum.Grey);
                        }
                        else
                        {
                            button_btn5_enable1.Visibility = Visibility.Visible;
                            button_btn5_enable2.Visibility = Visibility.Visible;
                            button_btn5_enable3.Visibility = Visibility.Visible;
                            button_btn5_enable4.Visibility = Visibility.Visible;

                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_btn5_enable5.Visibility = Visibility.Visible;
                                button_btn5_enable6.Visibility = Visibility.Visible;
                                button_btn5_enable7.Visibility = Visibility.Visible;
                                button_btn5_enable8.Visibility = Visibility.Visible;
                            }
                        }
                        break;
                    // Index 5 maps to row 6, the button_btn6_enable fields.
                    case 5:
                        //stub button no. 6

                        if (hide == true)
                        {
                            button_btn6_enable1.Visibility = Visibility.Hidden;
                            button_btn6_enable2.Visibility = Visibility.Hidden;
                            button_btn6_enable3.Visibility = Visibility.Hidden;
                            button_btn6_enable4.Visibility = Visibility.Hidden;
                            button_btn6_enable5.Visibility = Visibility.Hidden;
                            button_btn6_enable6.Visibility = Visibility.Hidden;
                            button_btn6_enable7.Visibility = Visibility.Hidden;
                            button_btn6_enable8.Visibility = Visibility.Hidden;

                            button_btn6_enable1.SetButtonState(Button_TristateEnum.Grey);
                            button_btn6_enable2.SetButtonState(Button_TristateEnum.Grey);
                            button_btn6_enable3.SetButtonState(Button_TristateEnum.Grey);
                            button_btn6_enable4.SetButtonState(Button_TristateEnum.Grey);
                            button_btn6_enable5.SetButtonState(Button_TristateEnum.Grey);
                            button_btn6_enable6.SetButtonState(Button_TristateEnum.Grey);
                            button_btn6_enable7.SetButtonState(Button_TristateEnum.Grey);
                            button_btn6_enable8.SetButtonState(Button_TristateEnum.Grey);
                        }
                        else
                        {
                            button_btn6_enable1.Visibility = Visibility.Visible;
                            button_btn6_enable2.Visibility = Visibility.Visible;
                            button_btn6_enable3.Visibility = Visibility.Visible;
                            button_btn6_enable4.Visibility = Visibility.Visible;

                            // The model is read again here rather than cached, so showing row 6
                            // after a change of ZONEMIXMODEL uses the new value.
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_btn6_enable5.Visibility = Visibility.Visible;
                                button_btn6_enable6.Visibility = Visibility.Visible;
                                button_btn6_enable7.Visibility = Visibility.Visible;
                                button_btn6_enable8.Visibility = Visibility.Visible;
                            }
                        }
                        break;
                    // Index 6 maps to row 7, the button_btn7_enable fields.
                    case 6:
                        //stub button no. 7

                        if (hide == true)
                        {
                            button_btn7_enable1.Visibility = Visibility.Hidden;
                            button_btn7_enable2.Visibility = Visibility.Hidden;
                            button_btn7_enable3.Visibility = Visibility.Hidden;
                            button_btn7_enable4.Visibility = Visibility.Hidden;
                            button_btn7_enable5.Visibility = Visibility.Hidden;
                            button_btn7_enable6.Visibility = Visibility.Hidden;
                            button_btn7_enable7.Visibility = Visibility.Hidden;
                            button_btn7_enable8.Visibility = Visibility.Hidden;

                            button_btn7_enable1.SetButtonState(Button_TristateEnum.Grey);
                            button_btn7_enable2.SetButtonState(Button_TristateEnum.Grey);
                            button_btn7_enable3.SetButtonState(Button_TristateEnum.Grey);
                            button_btn7_enable4.SetButtonState(Button_TristateEnum.Grey);
                            button_btn7_enable5.SetButtonState(Button_TristateEnum.Grey);
                            button_btn7_enable6.SetButtonState(Button_TristateEnum.Grey);
                            button_btn7_enable7.SetButtonState(Button_TristateEnum.Grey);
                            button_btn7_enable8.SetButtonState(Button_TristateEnum.Grey);
                        }
                        else
                        {
                            button_btn7_enable1.Visibility = Visibility.Visible;
                            button_btn7_enable2.Visibility = Visibility.Visible;
                            button_btn7_enable3.Visibility = Visibility.Visible;
                            button_btn7_enable4.Visibility = Visibility.Visible;

                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_btn7_enable5.Visibility = Visibility.Visible;
                                button_btn7_enable6.Visibility = Visibility.Visible;
                                button_btn7_enable7.Visibility = Visibility.Visible;
                                button_btn7_enable8.Visibility = Visibility.Visible;
                            }
                        }
                        break;
                    // Index 7 maps to row 8, the button_btn8_enable fields.
                    case 7:
                        //stub button no. 8

                        if (hide == true)
                        {
                            button_btn8_enable1.Visibility = Visibility.Hidden;
                            button_btn8_enable2.Visibility = Visibility.Hidden;
                            button_btn8_enable3.Visibility = Visibility.Hidden;
                            button_btn8_enable4.Visibility = Visibility.Hidden;
                            button_btn8_enable5.Visibility = Visibility.Hidden;
                            button_btn8_enable6.Visibility = Visibility.Hidden;
                            button_btn8_enable7.Visibility = Visibility.Hidden;
                            button_btn8_enable8.Visibility = Visibility.Hidden;

                            button_btn8_enable1.SetButtonState(Button_TristateEnum.Grey);
                            button_btn8_enable2.SetButtonState(Button_TristateEnum.Grey);
                            button_btn8_enable3.SetButtonState(Button_TristateEnum.Grey);
                            button_btn8_enable4.SetButtonState(Button_TristateEnum.Grey);
                            button_btn8_enable5.SetButtonState(Button_TristateEnum.Grey);
                            button_btn8_enable6.SetButtonState(Button_TristateEnum.Grey);
                            button_btn8_enable7.SetButtonState(Button_TristateEnum.Grey);
                            button_btn8_enable8.SetButtonState(Button_TristateEnum.Grey);
                        }
                        else
                        {
                            button_btn8_enable1.Visibility = Visibility.Visible;
                            button_btn8_enable2.Visibility = Visibility.Visible;
                            button_btn8_enable3.Visibility = Visibility.Visible;
                            button_btn8_enable4.Visibility = Visibility.Visible;

                            // Under ZONEMIX8 the full set of eight becomes visible. For example,
                            // if row 8 was shown earlier under another model and is now shown
                            // under ZONEMIX8, enable5 to enable8 appear at this point.
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_btn8_enable5.Visibility = Visibility.Visible;
                                button_btn8_enable6.Visibility = Visibility.Visible;
                                button_btn8_enable7.Visibility = Visibility.Visible;
                                button_btn8_enable8.Visibility = Visibility.Visible;
                            }
                        }
                        break;
                    // Index 8 maps to row 9, the button_btn9_enable fields.
                    case 8:
                        //stub button no. 9

                        if (hide == true)
                        {
                            button_btn9_enable1.Visibility = Visibility.Hidden;
                            button_btn9_enable2.Visibility = Visibility.Hidden;
                            button_btn9_enable3.Visibility = Visibility.Hidden;
                            button_btn9_enable4.Visibility = Visibility.Hidden;
                            button_btn9_enable5.Visibility = Visibility.Hidden;
                            button_btn9_enable6.Visibility = Visibility.Hidden;
                            button_btn9_enable7.Visibility = Visibility.Hidden;
                            button_btn9_enable8.Visibility = Visibility.Hidden;

                            button_btn9_enable1.SetButtonState(Button_TristateEnum.Grey);
                            button_btn9_enable2.SetButtonState(Button_TristateEnum.Grey);
                            button_btn9_enable3.SetButtonState(Button_TristateEnum.Grey);
                            button_btn9_enable4.SetButtonState(Button_TristateEnum.Grey);
                            button_btn9_enable5.SetButtonState(Button_TristateEnum.Grey);
                            button_btn9_enable6.SetButtonState(Button_TristateEnum.Grey);
                            button_btn9_enable7.SetButtonState(Button_TristateEnum.Grey);
                            button_btn9_enable8.SetButtonState(Button_TristateEnum.Grey);
                        }
                        else
                        {
                            button_btn9_enable1.Visibility = Visibility.Visible;
                            button_btn9_enable2.Visibility = Visibility.Visible;
                            button_btn9_enable3.Visibility = Visibility.Visible;
                            button_btn9_enable4.Visibility = Visibility.Visible;

                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_btn9_enable5.Visibility = Visibility.Visible;
                                button_btn9_enable6.Visibility = Visibility.Visible;
                                button_btn9_enable7.Visibility = Visibility.Visible;
                                button_btn9_enable8.Visibility = Visibility.Visible;
                            }
                        }
                        break;
                    // Index 9 maps to row 10, the button_btn10_enable fields. From here on the row
                    // number has two digits, but the index is still the row number minus one.
                    case 9:
                        //stub button no. 10

                        if (hide == true)
                        {
                            button_btn10_enable1.Visibility = Visibility.Hidden;
                            button_btn10_enable2.Visibility = Visibility.Hidden;
                            button_btn10_enable3.Visibility = Visibility.Hidden;
                            button_btn10_enable4.Visibility = Visibility.Hidden;
                            button_btn10_enable5.Visibility = Visibility.Hidden;
                            button_btn10_enable6.Visibility = Visibility.Hidden;
                            button_btn10_enable7.Visibility = Visibility.Hidden;
                            button_btn10_enable8.Visibility = Visibility.Hidden;

                            button_btn10_enable1.SetButtonState(Button_TristateEnum.Grey);
                            button_btn10_enable2.SetButtonState(Button_TristateEnum.Grey);
                            button_btn10_enable3.SetButtonState(Button_TristateEnum.Grey);
                            button_btn10_enable4.SetButtonState(Button_TristateEnum.Grey);
                            button_btn10_enable5.SetButtonState(Button_TristateEnum.Grey);
                            button_btn10_enable6.SetButtonState(Button_TristateEnum.Grey);
                            button_btn10_enable7.SetButtonState(Button_TristateEnum.Grey);
                            button_btn10_enable8.SetButtonState(Button_TristateEnum.Grey);
                        }
                        else
                        {
                            button_btn10_enable1.Visibility = Visibility.Visible;
                            button_btn10_enable2.Visibility = Visibility.Visible;
                            button_btn10_enable3.Visibility = Visibility.Visible;
                            button_btn10_enable4.Visibility = Visibility.Visible;

                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_btn10_enable5.Visibility = Visibility.Visible;
                                button_btn10_enable6.Visibility = Visibility.Visible;
                                button_btn10_enable7.Visibility = Visibility.Visible;
                                button_btn10_enable8.Visibility = Visibility.Visible;
                            }
                        }
                        break;
                    // Index 10 maps to row 11, the button_btn11_enable fields.
                    case 10:
                        //stub button no. 11

                        if (hide == true)
                        {
                            button_btn11_enable1.Visibility = Visibility.Hidden;
                            button_btn11_enable2.Visibility = Visibility.Hidden;
                            button_btn11_enable3.Visibility = Visibility.Hidden;
                            button_btn11_enable4.Visibility = Visibility.Hidden;
                            button_btn11_enable5.Visibility = Visibility.Hidden;
                            button_btn11_enable6.Visibility = Visibility.Hidden;
                            button_btn11_enable7.Visibility = Visibility.Hidden;
                            button_btn11_enable8.Visibility = Visibility.Hidden;

                            button_btn11_enable1.SetButtonState(Button_TristateEnum.Grey);
                            button_btn11_enable2.SetButtonState(Button_TristateEnum.Grey);
                            button_btn11_enable3.SetButtonState(Button_TristateEnum.Grey);
                            button_btn11_enable4.SetButtonState(Button_TristateEnum.Grey);
                            button_btn11_enable5.SetButtonState(Button_TristateEnum.Grey);
                            button_btn11_enable6.SetButtonState(Button_TristateEnum.Grey);
                            button_btn11_enable7.SetButtonState(Button_TristateEnum.Grey);
                            button_btn11_enable8.SetButtonState(Button_TristateEnum.Grey);
                        }
                        else
                        {
                            button_btn11_enable1.Visibility = Visibility.Visible;
                            button_btn11_enable2.Visibility = Visibility.Visible;
                            button_btn11_enable3.Visibility = Visibility.Visible;
                            button_btn11_enable4.Visibility = Visibility.Visible;

                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_btn11_enable5.Visibility = Visibility.Visible;
                                button_btn11_enable6.Visibility = Visibility.Visible;
                                button_btn11_enable7.Visibility = Visibility.Visible;
                                button_btn11_enable8.Visibility = Visibility.Visible;
                            }
                        }
                        break;
                    // Index 11 maps to row 12, the button_btn12_enable fields.
                    case 11:
                        //stub button no. 12

                        if (hide == true)
                        {
                            button_btn12_enable1.Visibility = Visibility.Hidden;
                            button_btn12_enable2.Visibility = Visibility.Hidden;
                            button_btn12_enable3.Visibility = Visibility.Hidden;
                            button_btn12_enable4.Visibility = Visibility.Hidden;
                            button_btn12_enable5.Visibility = Visibility.Hidden;
                            button_btn12_enable6.Visibility = Visibility.Hidden;
                            button_btn12_enable7.Visibility = Visibility.Hidden;
                            button_btn12_enable8.Visibility = Visibility.Hidden;

                            button_btn12_enable1.SetButtonState(Button_TristateEnum.Grey);
                            button_btn12_enable2.SetButtonState(Button_TristateEnum.Grey);
                            button_btn12_enable3.SetButtonState(Button_TristateEnum.Grey);
                            button_btn12_enable4.SetButtonState(Button_TristateEnum.Grey);
                            button_btn12_enable5.SetButtonState(Button_TristateEnum.Grey);
                            button_btn12_enable6.SetButtonState(Button_TristateEnum.Grey);
                            button_btn12_enable7.SetButtonState(Button_TristateEnum.Grey);
                            button_btn12_enable8.SetButtonState(Button_TristateEnum.Grey);
                        }
                        else
                        {
                            button_btn12_enable1.Visibility = Visibility.Visible;
                            button_btn12_enable2.Visibility = Visibility.Visible;
                            button_btn12_enable3.Visibility = Visibility.Visible;
                            button_btn12_enable4.Visibility = Visibility.Visible;

                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_btn12_enable5.Visibility = Visibility.Visible;
                                button_btn12_enable6.Visibility = Visibility.Visible;
                                button_btn12_enable7.Visibility = Visibility.Visible;
                                button_btn12_enable8.Visibility = Visibility.Visible;
                            }
                        }
                        break;
                    // Index 12 maps to row 13, the button_btn13_enable fields. This is the highest
                    // index the range guard lets through; 13 never reaches the switch.
                    case 12:
                        //stub button no. 13

                        if (hide == true)
                        {
                            button_btn13_enable1.Visibility = Visibility.Hidden;
                            button_btn13_enable2.Visibility = Visibility.Hidden;
                            button_btn13_enable3.Visibility = Visibility.Hidden;
                            button_btn13_enable4.Visibility = Visibility.Hidden;
                            button_btn13_enable5.Visibility = Visibility.Hidden;
                            button_btn13_enable6.Visibility = Visibility.Hidden;
                            button_btn13_enable7.Visibility = Visibility.Hidden;
                            button_btn13_enable8.Visibility = Visibility.Hidden;

                            button_btn13_enable1.SetButtonState(Button_TristateEnum.Grey);
                            button_btn13_enable2.SetButtonState(Button_TristateEnum.Grey);
                            button_btn13_enable3.SetButtonState(Button_TristateEnum.Grey);
                            button_btn13_enable4.SetButtonState(Button_TristateEnum.Grey);
                            button_btn13_enable5.SetButtonState(Button_TristateEnum.Grey);
                            button_btn13_enable6.SetButtonState(Button_TristateEnum.Grey);
                            button_btn13_enable7.SetButtonState(Button_TristateEnum.Grey);
                            button_btn13_enable8.SetButtonState(Button_TristateEnum.Grey);
                        }
                        else
                        {
                            button_btn13_enable1.Visibility = Visibility.Visible;
                            button_btn13_enable2.Visibility = Visibility.Visible;
                            button_btn13_enable3.Visibility = Visibility.Visible;
                            button_btn13_enable4.Visibility = Visibility.Visible;

                            // Under a model other than ZONEMIX8, showing row 13 makes only
                            // button_btn13_enable1 to enable4 visible, the same as for every other
                            // row.
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_btn13_enable5.Visibility = Visibility.Visible;
                                button_btn13_enable6.Visibility = Visibility.Visible;
                                button_btn13_enable7.Visibility = Visibility.Visible;
                                button_btn13_enable8.Visibility = Visibility.Visible;
                            }
                        }
                        break;
                    // Writes the received index to standard output and changes no control; failed
                    // stays false on this path as well.
                    default:
                        //inform about wrong params
                        Console.WriteLine("Helper_ButtonX_buttonEnableY_hide switch param not found. Param was " + btnIndex);
                        break;
                }
            }

            // The caller receives false whether a row was changed or the index fell outside 0 to
            // 12, so the return value alone cannot tell those cases apart.
            return failed;
        }
    }
}
