using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using RallaRex;
using RallaRex.Usercontrols;


namespace RallaRex.Usercontrols {
    /// <summary>
    /// PagerWindow_TabItem
    /// </summary>
    public partial class PagerWindow_TabItem : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        /// <summary>
        /// Sets the selected button's state based off param. Button id is 1 indexed.
        /// </summary>
        /// <param name="btnIndex">Counts upwards from 0. Meaning the top left button is 1 or 0.</param>
        /// <param name="btnZoneStateIndex">Counts upwards from 0. Meaning the right most button will be 7.</param>
        private void Helper_ButtonX_buttonStateY_set(int btnIndex, int btnZoneStateIndex, Button_TristateEnum tristate_SelectedState)
        {
            if (btnIndex < 13 && btnIndex > -1 && btnZoneStateIndex < 8 && btnZoneStateIndex > -1)
            {
                switch (btnIndex)
                {
                    case 0:
                        if(btnZoneStateIndex == 0) { button_btn1_enable1.SetButtonState(tristate_SelectedState); break; }
                        else if(btnZoneStateIndex == 1) { button_btn1_enable2.SetButtonState(tristate_SelectedState); break; }
                        else if(btnZoneStateIndex == 2) { button_btn1_enable3.SetButtonState(tristate_SelectedState); break; }
                        else if(btnZoneStateIndex == 3) { button_btn1_enable4.SetButtonState(tristate_SelectedState); break; }
                        else if(btnZoneStateIndex == 4) { button_btn1_enable5.SetButtonState(tristate_SelectedState); break; }
                        else if(btnZoneStateIndex == 5) { button_btn1_enable6.SetButtonState(tristate_SelectedState); break; }
                        else if(btnZoneStateIndex == 6) { button_btn1_enable7.SetButtonState(tristate_SelectedState); break; }
                        else if(btnZoneStateIndex == 7) { button_btn1_enable8.SetButtonState(tristate_SelectedState); break; }
                        break;
                    case 1:
                        if (btnZoneStateIndex == 0) { button_btn2_enable1.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 1) { button_btn2_enable2.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 2) { button_btn2_enable3.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 3) { button_btn2_enable4.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 4) { button_btn2_enable5.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 5) { button_btn2_enable6.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 6) { button_btn2_enable7.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 7) { button_btn2_enable8.SetButtonState(tristate_SelectedState); break; }
                        break;
                    case 2:
                        if (btnZoneStateIndex == 0) { button_btn3_enable1.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 1) { button_btn3_enable2.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 2) { button_btn3_enable3.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 3) { button_btn3_enable4.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 4) { button_btn3_enable5.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 5) { button_btn3_enable6.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 6) { button_btn3_enable7.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 7) { button_btn3_enable8.SetButtonState(tristate_SelectedState); break; }
                        break;
                    case 3:
                        if (btnZoneStateIndex == 0) { button_btn4_enable1.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 1) { button_btn4_enable2.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 2) { button_btn4_enable3.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 3) { button_btn4_enable4.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 4) { button_btn4_enable5.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 5) { button_btn4_enable6.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 6) { button_btn4_enable7.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 7) { button_btn4_enable8.SetButtonState(tristate_SelectedState); break; }
                        break;
                    case 4:
                        if (btnZoneStateIndex == 0) { button_btn5_enable1.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 1) { button_btn5_enable2.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 2) { button_btn5_enable3.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 3) { button_btn5_enable4.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 4) { button_btn5_enable5.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 5) { button_btn5_enable6.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 6) { button_btn5_enable7.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 7) { button_btn5_enable8.SetButtonState(tristate_SelectedState); break; }
                        break;
                    case 5:
                        if (btnZoneStateIndex == 0) { button_btn6_enable1.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 1) { button_btn6_enable2.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 2) { button_btn6_enable3.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 3) { button_btn6_enable4.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 4) { button_btn6_enable5.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 5) { button_btn6_enable6.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 6) { button_btn6_enable7.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 7) { button_btn6_enable8.SetButtonState(tristate_SelectedState); break; }
                        break;
                    case 6:
                        if (btnZoneStateIndex == 0) { button_btn7_enable1.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 1) { button_btn7_enable2.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 2) { button_btn7_enable3.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 3) { button_btn7_enable4.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 4) { button_btn7_enable5.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 5) { button_btn7_enable6.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 6) { button_btn7_enable7.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 7) { button_btn7_enable8.SetButtonState(tristate_SelectedState); break; }
                        break;
                    case 7:
                        if (btnZoneStateIndex == 0) { button_btn8_enable1.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 1) { button_btn8_enable2.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 2) { button_btn8_enable3.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 3) { button_btn8_enable4.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 4) { button_btn8_enable5.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 5) { button_btn8_enable6.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 6) { button_btn8_enable7.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 7) { button_btn8_enable8.SetButtonState(tristate_SelectedState); break; }
                        break;
                    case 8:
                        if (btnZoneStateIndex == 0) { button_btn9_enable1.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 1) { button_btn9_enable2.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 2) { button_btn9_enable3.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 3) { button_btn9_enable4.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 4) { button_btn9_enable5.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 5) { button_btn9_enable6.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 6) { button_btn9_enable7.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 7) { button_btn9_enable8.SetButtonState(tristate_SelectedState); break; }
                        break;
                    case 9:
                        if (btnZoneStateIndex == 0) { button_btn10_enable1.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 1) { button_btn10_enable2.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 2) { button_btn10_enable3.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 3) { button_btn10_enable4.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 4) { button_btn10_enable5.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 5) { button_btn10_enable6.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 6) { button_btn10_enable7.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 7) { button_btn10_enable8.SetButtonState(tristate_SelectedState); break; }
                        break;
                    case 10:
                        if (btnZoneStateIndex == 0) { button_btn11_enable1.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 1) { button_btn11_enable2.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 2) { button_btn11_enable3.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 3) { button_btn11_enable4.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 4) { button_btn11_enable5.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 5) { button_btn11_enable6.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 6) { button_btn11_enable7.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 7) { button_btn11_enable8.SetButtonState(tristate_SelectedState); break; }
                        break;
                    case 11:
                        if (btnZoneStateIndex == 0) { button_btn12_enable1.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 1) { button_btn12_enable2.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 2) { button_btn12_enable3.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 3) { button_btn12_enable4.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 4) { button_btn12_enable5.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 5) { button_btn12_enable6.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 6) { button_btn12_enable7.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 7) { button_btn12_enable8.SetButtonState(tristate_SelectedState); break; }
                        break;
                    case 12:
                        if (btnZoneStateIndex == 0) { button_btn13_enable1.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 1) { button_btn13_enable2.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 2) { button_btn13_enable3.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 3) { button_btn13_enable4.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 4) { button_btn13_enable5.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 5) { button_btn13_enable6.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 6) { button_btn13_enable7.SetButtonState(tristate_SelectedState); break; }
                        else if (btnZoneStateIndex == 7) { button_btn13_enable8.SetButtonState(tristate_SelectedState); break; }
                        break;
                    default:
                        Console.WriteLine("Helper_ButtonX_buttonEnableY_set switch param not found. Param was " + btnIndex);
                        break;
                }
            }
        }
        
        /// <summary>
        /// Gets the selected button's state based off param. Button id is 1 indexed.
        /// </summary>
        /// <param name="btnIndex">Counts upwards from 0 being 1.</param>
        /// <param name="btnZoneEnableIndex">Counts upwards from 0. Meaning the right most button will be 7.</param>
        private Button_TristateEnum Helper_ButtonX_buttonStateY_get(int btnIndex, int btnZoneEnableIndex)
        {
            Button_TristateEnum tristate_SelectedState = Button_TristateEnum.Grey;

            if (btnIndex < 13 && btnIndex > -1 && btnZoneEnableIndex < 8 && btnZoneEnableIndex > -1)
            {
                switch (btnIndex)
                {
                    case 0:
                        if (btnZoneEnableIndex == 0) { tristate_SelectedState = button_btn1_enable1.GetButtonState(); break; }
                        else if(btnZoneEnableIndex == 1) { tristate_SelectedState = button_btn1_enable2.GetButtonState(); break; }
                        else if(btnZoneEnableIndex == 2) { tristate_SelectedState = button_btn1_enable3.GetButtonState(); break; }
                        else if(btnZoneEnableIndex == 3) { tristate_SelectedState = button_btn1_enable4.GetButtonState(); break; }
                        else if(btnZoneEnableIndex == 4) { tristate_SelectedState = button_btn1_enable5.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 5) { tristate_SelectedState = button_btn1_enable6.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 6) { tristate_SelectedState = button_btn1_enable7.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 7) { tristate_SelectedState = button_btn1_enable8.GetButtonState(); break; }
                        break;
                    case 1:
                        if (btnZoneEnableIndex == 0) { tristate_SelectedState = button_btn2_enable1.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 1) { tristate_SelectedState = button_btn2_enable2.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 2) { tristate_SelectedState = button_btn2_enable3.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 3) { tristate_SelectedState = button_btn2_enable4.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 4) { tristate_SelectedState = button_btn2_enable5.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 5) { tristate_SelectedState = button_btn2_enable6.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 6) { tristate_SelectedState = button_btn2_enable7.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 7) { tristate_SelectedState = button_btn2_enable8.GetButtonState(); break; }
                        break;
                    case 2:
                        if (btnZoneEnableIndex == 0) { tristate_SelectedState = button_btn3_enable1.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 1) { tristate_SelectedState = button_btn3_enable2.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 2) { tristate_SelectedState = button_btn3_enable3.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 3) { tristate_SelectedState = button_btn3_enable4.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 4) { tristate_SelectedState = button_btn3_enable5.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 5) { tristate_SelectedState = button_btn3_enable6.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 6) { tristate_SelectedState = button_btn3_enable7.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 7) { tristate_SelectedState = button_btn3_enable8.GetButtonState(); break; }
                        break;
                    case 3:
                        if (btnZoneEnableIndex == 0) { tristate_SelectedState = button_btn4_enable1.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 1) { tristate_SelectedState = button_btn4_enable2.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 2) { tristate_SelectedState = button_btn4_enable3.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 3) { tristate_SelectedState = button_btn4_enable4.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 4) { tristate_SelectedState = button_btn4_enable5.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 5) { tristate_SelectedState = button_btn4_enable6.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 6) { tristate_SelectedState = button_btn4_enable7.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 7) { tristate_SelectedState = button_btn4_enable8.GetButtonState(); break; }
                        break;
                    case 4:
                        if (btnZoneEnableIndex == 0) { tristate_SelectedState = button_btn5_enable1.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 1) { tristate_SelectedState = button_btn5_enable2.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 2) { tristate_SelectedState = button_btn5_enable3.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 3) { tristate_SelectedState = button_btn5_enable4.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 4) { tristate_SelectedState = button_btn5_enable5.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 5) { tristate_SelectedState = button_btn5_enable6.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 6) { tristate_SelectedState = button_btn5_enable7.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 7) { tristate_SelectedState = button_btn5_enable8.GetButtonState(); break; }
                        break;
                    case 5:
                        if (btnZoneEnableIndex == 0) { tristate_SelectedState = button_btn6_enable1.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 1) { tristate_SelectedState = button_btn6_enable2.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 2) { tristate_SelectedState = button_btn6_enable3.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 3) { tristate_SelectedState = button_btn6_enable4.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 4) { tristate_SelectedState = button_btn6_enable5.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 5) { tristate_SelectedState = button_btn6_enable6.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 6) { tristate_SelectedState = button_btn6_enable7.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 7) { tristate_SelectedState = button_btn6_enable8.GetButtonState(); break; }
                        break;
                    case 6:
                        if (btnZoneEnableIndex == 0) { tristate_SelectedState = button_btn7_enable1.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 1) { tristate_SelectedState = button_btn7_enable2.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 2) { tristate_SelectedState = button_btn7_enable3.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 3) { tristate_SelectedState = button_btn7_enable4.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 4) { tristate_SelectedState = button_btn7_enable5.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 5) { tristate_SelectedState = button_btn7_enable6.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 6) { tristate_SelectedState = button_btn7_enable7.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 7) { tristate_SelectedState = button_btn7_enable8.GetButtonState(); break; }
                        break;
                    case 7:
                        if (btnZoneEnableIndex == 0) { tristate_SelectedState = button_btn8_enable1.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 1) { tristate_SelectedState = button_btn8_enable2.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 2) { tristate_SelectedState = button_btn8_enable3.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 3) { tristate_SelectedState = button_btn8_enable4.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 4) { tristate_SelectedState = button_btn8_enable5.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 5) { tristate_SelectedState = button_btn8_enable6.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 6) { tristate_SelectedState = button_btn8_enable7.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 7) { tristate_SelectedState = button_btn8_enable8.GetButtonState(); break; }
                        break;
                    case 8:
                        if (btnZoneEnableIndex == 0) { tristate_SelectedState = button_btn9_enable1.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 1) { tristate_SelectedState = button_btn9_enable2.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 2) { tristate_SelectedState = button_btn9_enable3.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 3) { tristate_SelectedState = button_btn9_enable4.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 4) { tristate_SelectedState = button_btn9_enable5.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 5) { tristate_SelectedState = button_btn9_enable6.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 6) { tristate_SelectedState = button_btn9_enable7.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 7) { tristate_SelectedState = button_btn9_enable8.GetButtonState(); break; }
                        break;
                    case 9:
                        if (btnZoneEnableIndex == 0) { tristate_SelectedState = button_btn10_enable1.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 1) { tristate_SelectedState = button_btn10_enable2.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 2) { tristate_SelectedState = button_btn10_enable3.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 3) { tristate_SelectedState = button_btn10_enable4.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 4) { tristate_SelectedState = button_btn10_enable5.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 5) { tristate_SelectedState = button_btn10_enable6.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 6) { tristate_SelectedState = button_btn10_enable7.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 7) { tristate_SelectedState = button_btn10_enable8.GetButtonState(); break; }
                        break;
                    case 10:
                        if (btnZoneEnableIndex == 0) { tristate_SelectedState = button_btn11_enable1.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 1) { tristate_SelectedState = button_btn11_enable2.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 2) { tristate_SelectedState = button_btn11_enable3.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 3) { tristate_SelectedState = button_btn11_enable4.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 4) { tristate_SelectedState = button_btn11_enable5.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 5) { tristate_SelectedState = button_btn11_enable6.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 6) { tristate_SelectedState = button_btn11_enable7.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 7) { tristate_SelectedState = button_btn11_enable8.GetButtonState(); break; }
                        break;
                    case 11:
                        if (btnZoneEnableIndex == 0) { tristate_SelectedState = button_btn12_enable1.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 1) { tristate_SelectedState = button_btn12_enable2.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 2) { tristate_SelectedState = button_btn12_enable3.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 3) { tristate_SelectedState = button_btn12_enable4.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 4) { tristate_SelectedState = button_btn12_enable5.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 5) { tristate_SelectedState = button_btn12_enable6.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 6) { tristate_SelectedState = button_btn12_enable7.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 7) { tristate_SelectedState = button_btn12_enable8.GetButtonState(); break; }
                        break;
                    case 12:
                        if (btnZoneEnableIndex == 0) { tristate_SelectedState = button_btn13_enable1.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 1) { tristate_SelectedState = button_btn13_enable2.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 2) { tristate_SelectedState = button_btn13_enable3.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 3) { tristate_SelectedState = button_btn13_enable4.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 4) { tristate_SelectedState = button_btn13_enable5.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 5) { tristate_SelectedState = button_btn13_enable6.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 6) { tristate_SelectedState = button_btn13_enable7.GetButtonState(); break; }
                        else if (btnZoneEnableIndex == 7) { tristate_SelectedState = button_btn13_enable8.GetButtonState(); break; }
                        break;
                    default:
                        Console.WriteLine("Helper_ButtonX_buttonStateY_set switch param not found. Param was " + btnIndex);
                        break;
                }
            }

            return tristate_SelectedState;
        }
    }
}
