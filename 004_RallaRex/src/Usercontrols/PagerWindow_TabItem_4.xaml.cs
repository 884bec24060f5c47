/*
 * Drives one pager tab. The tab shows either a no-device panel or a device panel with thirteen
 * pager buttons, and each button gets a function (disabled, zone select or custom message) from a
 * drop-down plus four zone-enable toggles. Each button's setting is held as a six-character code
 * in controlStringCode: two letters for the function, then one character per toggle. Changes made
 * through the menus or toggles are written to the Repository for the pager at tabItemIndex. That
 * index is set by the Loaded handler from Tag, so UpdateFormValues depends on it having run. The
 * toggles' Styles are read back as the enable bits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for PagerWindow_TabItem_4.xaml
    /// </summary>
    public partial class PagerWindow_TabItem_4 : UserControl
    {

        public PromptPopupWindow popupDialogBox = null;
        

        /// <summary>
        /// Holds the one rename window this control may have open.
        /// Button_pagerX_device_name_Clicked reuses it while it is still loaded and creates a new
        /// one once it has been closed.
        /// </summary>
        private NameChangeWindow DeviceNameChangeWindow;

        /// <summary>
        /// Backing dependency property for the public state wrapper below, registered under the
        /// name "state" with this control as owner. The wrapper casts the stored value to int when
        /// it reads it.
        /// </summary>
        public static readonly DependencyProperty state_property = DependencyProperty.Register("state", typeof(int), typeof(PagerWindow_TabItem_4), new FrameworkPropertyMetadata(null));
        public int state
        {
            get { return (int)GetValue(state_property); }
            set { SetValue(state_property, value); }
        }

        /// <summary>
        /// Display labels for gain steps: eight entries from 0 dB down to -70 dB in 10 dB steps.
        /// The two leading spaces on the first entry make it six characters long, the same length
        /// as every other label.
        /// </summary>
        public string[] comboBox_pagerX_micGain_Array = new string[] { "  0 dB", "-10 dB", "-20 dB", "-30 dB", "-40 dB", "-50 dB", "-60 dB", "-70 dB" };

        /// <summary>
        /// One six-character code per pager button, indexes 0 to 12, matching the zero-based
        /// indexes from the Grid Tag and the toggle Tag used elsewhere. Characters 0–1 name the
        /// function ("zz", "zs" or "cm" in the switches below). Characters 2–5 hold one character
        /// per zone-enable toggle, '1' for active and '0' for inactive, or 'z' in the all-'z'
        /// disabled code. Handle_updateComboboxValues replaces these starting values from the
        /// Repository. Helper_ButtonX_buttonEnableY_set edits positions 2–5 in place, so every
        /// entry must stay at least six characters long.
        /// </summary>
        private string[] controlStringCode = new string[] { "zs1000", "zs0100", "zs0010", "zs0001", "zzzzzz", "zzzzzz", "zzzzzz", "zzzzzz", "zs1000", "zs0100", "zs0010", "zs0001", "zs0000" };
        /// <summary>
        /// Runs parallel to controlStringCode, one entry per button: the header of the
        /// custom-message item last chosen for that button. Handle_updateComboboxValues overwrites
        /// the initial values from the Repository and shows an entry in its button's text box only
        /// when that button's code starts with "cm".
        /// </summary>
        private string[] controlStringCode_FileName = new string[] { "Cafeteria Announcement", "Cafeteria Announcement", "Cafeteria Announcement", "Cafeteria Announcement", "Cafeteria Announcement", "Cafeteria Announcement", "Cafeteria Announcement", "Cafeteria Announcement", "Cafeteria Announcement", "Cafeteria Announcement", "Cafeteria Announcement", "Cafeteria Announcement", "Cafeteria Announcement" };


        /// <summary>
        /// Zero-based number of the pager this tab edits, parsed from the control's Tag on first
        /// load. Every Repository read and write here is keyed by it. User-facing names add one, so
        /// index 0 appears as "Pager 1". It stays 0 until the Loaded handler runs.
        /// </summary>
        public int tabItemIndex;

        /// <summary>
        /// Only builds the XAML tree and hooks Loaded. Tag is read in TabItemControlLoaded, so
        /// tabItemIndex is not known yet and no Repository values are loaded here.
        /// </summary>
        public PagerWindow_TabItem_4()
        {
            InitializeComponent();

            //attach onload event to itself
            Loaded += new RoutedEventHandler(TabItemControlLoaded);
        }

        // On load 
        public void TabItemControlLoaded(object sender, EventArgs e)
        {
            // Runs on the first Loaded event. Tag is converted with ToString and parsed as an
            // integer. If the text is not a number, TryParse writes 0, so the tab would edit the
            // first pager. A null Tag would throw at ToString, so the XAML has to set one.
            Int32.TryParse((this.Tag.ToString()), out tabItemIndex);
            Console.WriteLine("TabItemControlLoaded tab " + tabItemIndex);

            // Removing a newly created delegate works because delegates compare equal when target
            // and method match. WPF can raise Loaded again when an element leaves and re-enters
            // the tree, and removing the handler keeps the Tag parse to a single run.
            Loaded -= new RoutedEventHandler(TabItemControlLoaded);
        }

        // Function: UpdateFormValues - call if any on screen values should be updated due to changes in repo.
        

        public void UpdateFormValues()
        {
            // Refreshes everything on screen from the Repository for pager tabItemIndex. Handlers
            // are removed first and added back at the end. However often this runs, each control
            // therefore keeps exactly one subscription and a click runs its handler once. Removing
            // a handler that was never added does nothing, so the very first call is harmless too.
            Console.WriteLine("UpdateFormValues");
            // Clear handlers code
            //dsp buttons
            button_pagerX_discover.Click -= Button_pagerX_discover_Clicked;
            // The device-name control listens on PreviewMouseDown rather than Click. Its handler
            // takes RoutedEventArgs, which binds to the mouse-button event's delegate because
            // MouseButtonEventArgs derives from RoutedEventArgs.
            button_pagerX_disconnect.Click -= Button_pagerX_disconnect_Clicked;
            button_pagerX_device_name.PreviewMouseDown -= Button_pagerX_device_name_Clicked;


            // The thirteen function text boxes also use PreviewMouseDown. They are detached here
            // together with the buttons so the one-subscription rule holds for them as well.
            textBox_pager_button1.PreviewMouseDown -= textBox_pager_ButtonX_Clicked;
            textBox_pager_button2.PreviewMouseDown -= textBox_pager_ButtonX_Clicked;
            textBox_pager_button3.PreviewMouseDown -= textBox_pager_ButtonX_Clicked;
            textBox_pager_button4.PreviewMouseDown -= textBox_pager_ButtonX_Clicked;

            textBox_pager_button5.PreviewMouseDown -= textBox_pager_ButtonX_Clicked;
            textBox_pager_button6.PreviewMouseDown -= textBox_pager_ButtonX_Clicked;
            textBox_pager_button7.PreviewMouseDown -= textBox_pager_ButtonX_Clicked;
            textBox_pager_button8.PreviewMouseDown -= textBox_pager_ButtonX_Clicked;

            textBox_pager_button9.PreviewMouseDown -= textBox_pager_ButtonX_Clicked;
            textBox_pager_button10.PreviewMouseDown -= textBox_pager_ButtonX_Clicked;
            textBox_pager_button11.PreviewMouseDown -= textBox_pager_ButtonX_Clicked;
            textBox_pager_button12.PreviewMouseDown -= textBox_pager_ButtonX_Clicked;

            textBox_pager_button13.PreviewMouseDown -= textBox_pager_ButtonX_Clicked;

            //button 1
            button_btn1_enable1.Click -= Button_btnX_enableX_Clicked;
            // Each of the 13 pager buttons has four zone-enable toggles, 52 in all. Every one of
            // them shares Button_btnX_enableX_Clicked, which tells them apart only by their Tag.
            button_btn1_enable2.Click -= Button_btnX_enableX_Clicked;
            button_btn1_enable3.Click -= Button_btnX_enableX_Clicked;
            button_btn1_enable4.Click -= Button_btnX_enableX_Clicked;
            //button 2
            button_btn2_enable1.Click -= Button_btnX_enableX_Clicked;
            button_btn2_enable2.Click -= Button_btnX_enableX_Clicked;
            button_btn2_enable3.Click -= Button_btnX_enableX_Clicked;
            button_btn2_enable4.Click -= Button_btnX_enableX_Clicked;
            //button 3
            button_btn3_enable1.Click -= Button_btnX_enableX_Clicked;
            button_btn3_enable2.Click -= Button_btnX_enableX_Clicked;
            button_btn3_enable3.Click -= Button_btnX_enableX_Clicked;
            button_btn3_enable4.Click -= Button_btnX_enableX_Clicked;
            //button 4
            button_btn4_enable1.Click -= Button_btnX_enableX_Clicked;
            button_btn4_enable2.Click -= Button_btnX_enableX_Clicked;
            button_btn4_enable3.Click -= Button_btnX_enableX_Clicked;
            button_btn4_enable4.Click -= Button_btnX_enableX_Clicked;
            //button 5
            button_btn5_enable1.Click -= Button_btnX_enableX_Clicked;
            button_btn5_enable2.Click -= Button_btnX_enableX_Clicked;
            button_btn5_enable3.Click -= Button_btnX_enableX_Clicked;
            button_btn5_enable4.Click -= Button_btnX_enableX_Clicked;
            //button 6
            button_btn6_enable1.Click -= Button_btnX_enableX_Clicked;
            button_btn6_enable2.Click -= Button_btnX_enableX_Clicked;
            button_btn6_enable3.Click -= Button_btnX_enableX_Clicked;
            button_btn6_enable4.Click -= Button_btnX_enableX_Clicked;
            //button 7
            button_btn7_enable1.Click -= Button_btnX_enableX_Clicked;
            button_btn7_enable2.Click -= Button_btnX_enableX_Clicked;
            button_btn7_enable3.Click -= Button_btnX_enableX_Clicked;
            button_btn7_enable4.Click -= Button_btnX_enableX_Clicked;
            //button 8
            button_btn8_enable1.Click -= Button_btnX_enableX_Clicked;
            button_btn8_enable2.Click -= Button_btnX_enableX_Clicked;
            button_btn8_enable3.Click -= Button_btnX_enableX_Clicked;
            button_btn8_enable4.Click -= Button_btnX_enableX_Clicked;
            //button 9
            button_btn9_enable1.Click -= Button_btnX_enableX_Clicked;
            button_btn9_enable2.Click -= Button_btnX_enableX_Clicked;
            button_btn9_enable3.Click -= Button_btnX_enableX_Clicked;
            button_btn9_enable4.Click -= Button_btnX_enableX_Clicked;
            //button 10
            button_btn10_enable1.Click -= Button_btnX_enableX_Clicked;
            button_btn10_enable2.Click -= Button_btnX_enableX_Clicked;
            button_btn10_enable3.Click -= Button_btnX_enableX_Clicked;
            button_btn10_enable4.Click -= Button_btnX_enableX_Clicked;
            //button 11
            button_btn11_enable1.Click -= Button_btnX_enableX_Clicked;
            button_btn11_enable2.Click -= Button_btnX_enableX_Clicked;
            button_btn11_enable3.Click -= Button_btnX_enableX_Clicked;
            button_btn11_enable4.Click -= Button_btnX_enableX_Clicked;
            //button 12
            button_btn12_enable1.Click -= Button_btnX_enableX_Clicked;
            button_btn12_enable2.Click -= Button_btnX_enableX_Clicked;
            button_btn12_enable3.Click -= Button_btnX_enableX_Clicked;
            button_btn12_enable4.Click -= Button_btnX_enableX_Clicked;
            //button 13
            button_btn13_enable1.Click -= Button_btnX_enableX_Clicked;
            button_btn13_enable2.Click -= Button_btnX_enableX_Clicked;
            button_btn13_enable3.Click -= Button_btnX_enableX_Clicked;
            button_btn13_enable4.Click -= Button_btnX_enableX_Clicked;


            // Update code...

            Console.WriteLine("UpdateFormValues Tab Item Index, " + tabItemIndex);

            // A pcbid of 255 marks a pager slot with no device. Button_pagerX_disconnect_Confirm
            // writes 255 and Button_pagerX_discover_Clicked writes 0. Any value other than 255
            // shows the device panel and loads its data.
            if (Repository.RepoHandler_Get.RepoGet_external_pagerX_pcbid(tabItemIndex) == 255)
            {
                // Only the no-device label is filled in this branch; for tabItemIndex 2 it reads
                // "No device configured yet for Pager 3". The name, firmware and button fields
                // keep whatever they last showed while their grid is hidden.
                label_nodeviceNotice.Content = "No device configured yet for Pager " + (tabItemIndex + 1);
                Handle_setupWizardSteps(0);

            }
            else
            {
                // Showing the device panel already reloads the button codes, because
                // Handle_setupWizardSteps(1) calls Handle_updateComboboxValues.
                Handle_setupWizardSteps(1);

                // The device name is written here and again by Handle_UpdateNames below, which
                // also chooses the font size from the resulting line count.
                textbox_pagerX_device_name.Text = Repository.RepoHandler_Get.RepoGet_external_pagerX_name(tabItemIndex);

                //update fw info texts
                textBlock_pagerX_Serial.Text = Repository.RepoHandler_Get.RepoGet_external_pagerX_serial(tabItemIndex);
                // The boot, application and model strings, like the serial above, are shown
                // exactly as the Repository returns them, with no formatting.
                textBlock_pagerX_Boot.Text = Repository.RepoHandler_Get.RepoGet_external_pagerX_boot(tabItemIndex);
                textBlock_pagerX_App.Text = Repository.RepoHandler_Get.RepoGet_external_pagerX_app(tabItemIndex);
                textBlock_pagerX_Model.Text = Repository.RepoHandler_Get.RepoGet_external_pagerX_model(tabItemIndex);

                //names

                Handle_UpdateNames();



                //initialize menu
                InitializeMenuItem();
                // update combobox values
                Handle_updateComboboxValues();

            }

            // add handlers code 
            button_pagerX_discover.Click += Button_pagerX_discover_Clicked;
            // The discover, disconnect and name handlers are re-attached in both branches. That is
            // what lets Discover, clicked in the no-device panel, bring the device panel back.
            button_pagerX_disconnect.Click += Button_pagerX_disconnect_Clicked;
            button_pagerX_device_name.PreviewMouseDown += Button_pagerX_device_name_Clicked;



            //button 1
            button_btn1_enable1.Click += Button_btnX_enableX_Clicked;
            button_btn1_enable2.Click += Button_btnX_enableX_Clicked;
            button_btn1_enable3.Click += Button_btnX_enableX_Clicked;
            button_btn1_enable4.Click += Button_btnX_enableX_Clicked;
            //button 2
            button_btn2_enable1.Click += Button_btnX_enableX_Clicked;
            button_btn2_enable2.Click += Button_btnX_enableX_Clicked;
            button_btn2_enable3.Click += Button_btnX_enableX_Clicked;
            button_btn2_enable4.Click += Button_btnX_enableX_Clicked;
            //button 3
            button_btn3_enable1.Click += Button_btnX_enableX_Clicked;
            button_btn3_enable2.Click += Button_btnX_enableX_Clicked;
            button_btn3_enable3.Click += Button_btnX_enableX_Clicked;
            button_btn3_enable4.Click += Button_btnX_enableX_Clicked;
            //button 4
            button_btn4_enable1.Click += Button_btnX_enableX_Clicked;
            button_btn4_enable2.Click += Button_btnX_enableX_Clicked;
            button_btn4_enable3.Click += Button_btnX_enableX_Clicked;
            button_btn4_enable4.Click += Button_btnX_enableX_Clicked;
            //button 5
            button_btn5_enable1.Click += Button_btnX_enableX_Clicked;
            button_btn5_enable2.Click += Button_btnX_enableX_Clicked;
            button_btn5_enable3.Click += Button_btnX_enableX_Clicked;
            button_btn5_enable4.Click += Button_btnX_enableX_Clicked;
            //button 6
            button_btn6_enable1.Click += Button_btnX_enableX_Clicked;
            button_btn6_enable2.Click += Button_btnX_enableX_Clicked;
            button_btn6_enable3.Click += Button_btnX_enableX_Clicked;
            button_btn6_enable4.Click += Button_btnX_enableX_Clicked;
            //button 7
            button_btn7_enable1.Click += Button_btnX_enableX_Clicked;
            button_btn7_enable2.Click += Button_btnX_enableX_Clicked;
            button_btn7_enable3.Click += Button_btnX_enableX_Clicked;
            button_btn7_enable4.Click += Button_btnX_enableX_Clicked;
            //button 8
            button_btn8_enable1.Click += Button_btnX_enableX_Clicked;
            button_btn8_enable2.Click += Button_btnX_enableX_Clicked;
            button_btn8_enable3.Click += Button_btnX_enableX_Clicked;
            button_btn8_enable4.Click += Button_btnX_enableX_Clicked;
            //button 9
            button_btn9_enable1.Click += Button_btnX_enableX_Clicked;
            button_btn9_enable2.Click += Button_btnX_enableX_Clicked;
            button_btn9_enable3.Click += Button_btnX_enableX_Clicked;
            button_btn9_enable4.Click += Button_btnX_enableX_Clicked;
            //button 10
            button_btn10_enable1.Click += Button_btnX_enableX_Clicked;
            button_btn10_enable2.Click += Button_btnX_enableX_Clicked;
            button_btn10_enable3.Click += Button_btnX_enableX_Clicked;
            button_btn10_enable4.Click += Button_btnX_enableX_Clicked;
            //button 11
            button_btn11_enable1.Click += Button_btnX_enableX_Clicked;
            button_btn11_enable2.Click += Button_btnX_enableX_Clicked;
            button_btn11_enable3.Click += Button_btnX_enableX_Clicked;
            button_btn11_enable4.Click += Button_btnX_enableX_Clicked;
            //button 12
            button_btn12_enable1.Click += Button_btnX_enableX_Clicked;
            button_btn12_enable2.Click += Button_btnX_enableX_Clicked;
            button_btn12_enable3.Click += Button_btnX_enableX_Clicked;
            button_btn12_enable4.Click += Button_btnX_enableX_Clicked;
            //button 13
            button_btn13_enable1.Click += Button_btnX_enableX_Clicked;
            button_btn13_enable2.Click += Button_btnX_enableX_Clicked;
            button_btn13_enable3.Click += Button_btnX_enableX_Clicked;
            button_btn13_enable4.Click += Button_btnX_enableX_Clicked;

            //zone select function box, key detect outside of texbox, and enable combobox dropdown
            textBox_pager_button1.PreviewMouseDown += textBox_pager_ButtonX_Clicked;
            // Each text box shares a Grid with its button's drop-down.
            // textBox_pager_ButtonX_Clicked swallows the press and opens or closes that drop-down,
            // so clicking the text shows the function menu.
            textBox_pager_button2.PreviewMouseDown += textBox_pager_ButtonX_Clicked;
            textBox_pager_button3.PreviewMouseDown += textBox_pager_ButtonX_Clicked;
            textBox_pager_button4.PreviewMouseDown += textBox_pager_ButtonX_Clicked;

            textBox_pager_button5.PreviewMouseDown += textBox_pager_ButtonX_Clicked;
            textBox_pager_button6.PreviewMouseDown += textBox_pager_ButtonX_Clicked;
            textBox_pager_button7.PreviewMouseDown += textBox_pager_ButtonX_Clicked;
            textBox_pager_button8.PreviewMouseDown += textBox_pager_ButtonX_Clicked;

            textBox_pager_button9.PreviewMouseDown += textBox_pager_ButtonX_Clicked;
            textBox_pager_button10.PreviewMouseDown += textBox_pager_ButtonX_Clicked;
            textBox_pager_button11.PreviewMouseDown += textBox_pager_ButtonX_Clicked;
            textBox_pager_button12.PreviewMouseDown += textBox_pager_ButtonX_Clicked;

            textBox_pager_button13.PreviewMouseDown += textBox_pager_ButtonX_Clicked;



        }

        // Function: Tab item child elements functionality code.

        // Function: Handle_setupWizardSteps - control function for no device selected vs. selected grids show/hides
        private void Handle_setupWizardSteps(int stepIndex)
        {
            // Switches between the two panels of this tab. 0 shows the no-device grid; 1 shows the
            // device grid and reloads the button settings from the Repository. Other values only
            // log a message and leave both grids as they were.
            switch (stepIndex)
            {
                case 0:
                    //intitial step for no device selected, select the device...
                    grid_pagerX_nodevice.Visibility = Visibility.Visible;
                    // Hidden makes the grid invisible and unclickable but keeps its layout space.
                    // Collapsed would give that space up.
                    grid_pagerX_device.Visibility = Visibility.Hidden;
                    break;

                case 1:
                    //if a device was selected then the grid should show, hide the no device grid
                    grid_pagerX_nodevice.Visibility = Visibility.Hidden;
                    grid_pagerX_device.Visibility = Visibility.Visible;

                    // Because the reload happens here, any path that reveals the device panel,
                    // including the discover button, shows the stored codes, file names and toggle
                    // states instead of what the controls held before.
                    Handle_updateComboboxValues();

                    break;

               

                default:
                    Console.WriteLine("Handle_setupWizardSteps switch param not found. Param was " + stepIndex);
                    break;
            }
        }

        // Function: Initialize main menu item - masta list of selectable options for each pager combobox item
        public void InitializeMenuItem()
        {
            // Fills the 13 function drop-downs once. Only the first drop-down's item list is
            // tested, so the code relies on all 13 being filled together. Once the first list
            // holds items, further calls add nothing, which is why UpdateFormValues and the
            // discover handler can both call this.
            Console.WriteLine("InitializeMenuItem");


            //main signal menu
            if (menu_pager_button1.Items.IsEmpty)
            {
                //block 1
                menu_pager_button1.Items.Add(MenuItem_Create_Disabled());
                // Each Add gets a MenuItem newly built by a factory method. A WPF element can have
                // only one logical parent, so adding one instance to a second drop-down would
                // throw. Every list gets the same three entries in the same order: Disabled, Zone
                // Select, Custom Message.
                menu_pager_button1.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button1.Items.Add(MenuItem_Create_All_CustomMessage());

                //block 1
                menu_pager_button2.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button2.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button2.Items.Add(MenuItem_Create_All_CustomMessage());

                //block 2
                menu_pager_button3.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button3.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button3.Items.Add(MenuItem_Create_All_CustomMessage());

                //block 2
                menu_pager_button4.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button4.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button4.Items.Add(MenuItem_Create_All_CustomMessage());

                //block 3
                menu_pager_button5.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button5.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button5.Items.Add(MenuItem_Create_All_CustomMessage());

                //block 3
                menu_pager_button6.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button6.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button6.Items.Add(MenuItem_Create_All_CustomMessage());

                //block 4
                menu_pager_button7.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button7.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button7.Items.Add(MenuItem_Create_All_CustomMessage());

                //block 4
                menu_pager_button8.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button8.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button8.Items.Add(MenuItem_Create_All_CustomMessage());

                //block 5
                menu_pager_button9.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button9.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button9.Items.Add(MenuItem_Create_All_CustomMessage());

                //block 5
                menu_pager_button10.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button10.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button10.Items.Add(MenuItem_Create_All_CustomMessage());

                //block 6
                menu_pager_button11.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button11.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button11.Items.Add(MenuItem_Create_All_CustomMessage());

                //block 6
                menu_pager_button12.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button12.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button12.Items.Add(MenuItem_Create_All_CustomMessage());

                //block 7
                menu_pager_button13.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button13.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button13.Items.Add(MenuItem_Create_All_CustomMessage());

            }
        }

        // Function: MenuItem_Create_Disabled - used to create disabled menu items in the initialize item function
        private MenuItem MenuItem_Create_Disabled()
        {
            // Builds the Disabled entry. MenuItemClicked reads only the first two characters of
            // its tag, "zz", and uses them to pick the disabled case.
            MenuItem newMenuItem = new MenuItem();
            newMenuItem.Header = "Disabled";
            newMenuItem.Tag = "zzzzzz"; //OFF ignore bits

            //add function code to the click
            newMenuItem.Click += MenuItemClicked;

            //feedback
            return newMenuItem;
        }

        // Function: MenuItem_Create_All_ZoneSelect - used to create zone select modules in the initialize item function
        private MenuItem MenuItem_Create_All_ZoneSelect()
        {
            // Builds the Zone Select entry, whose "zs" prefix MenuItemClicked maps to the
            // zone-selector case.
            MenuItem newMenuItem = new MenuItem();
            newMenuItem.Header = "Zone Select";
            // The tag keeps the six-character shape of controlStringCode, but only its first two
            // characters are read. The four enable digits are rebuilt from the toggle styles when
            // the item is clicked.
            newMenuItem.Tag = "zszzzz";

            //add function code to the click
            newMenuItem.Click += MenuItemClicked;

            //feedback
            return newMenuItem;
        }

        // Function: MenuItem_Create_All_CustomMessage - used to create custom message modules in the initialize item function
        private MenuItem MenuItem_Create_All_CustomMessage()
        {
            // Builds a two-level entry. The parent carries only a header and holds four message
            // choices. Only the children get a tag and a click handler, so a message has to be
            // picked from the submenu before anything is saved.
            MenuItem parentLevel = new MenuItem();
            parentLevel.Header = "Custom Message (SD Card)";

            MenuItem childLevel1 = new MenuItem();
            childLevel1.Header = "Cafeteria opening announcement";
            // All four children share the "cmzzzz" tag, so the tag alone does not say which
            // message was picked. MenuItemClicked stores the clicked child's Header as the
            // button's file name, and that stored header is what tells the choices apart later.
            childLevel1.Tag = "cmzzzz";

            MenuItem childLevel2 = new MenuItem();
            childLevel2.Header = "Lunch break announcement";
            childLevel2.Tag = "cmzzzz";

            MenuItem childLevel3 = new MenuItem();
            childLevel3.Header = "End of shift announcement";
            childLevel3.Tag = "cmzzzz";

            MenuItem childLevel4 = new MenuItem();
            childLevel4.Header = "Receptionist desk need help";
            childLevel4.Tag = "cmzzzz";

            childLevel1.Click += MenuItemClicked;
            childLevel2.Click += MenuItemClicked;
            childLevel3.Click += MenuItemClicked;
            childLevel4.Click += MenuItemClicked;

            parentLevel.Items.Add(childLevel1);
            parentLevel.Items.Add(childLevel2);
            parentLevel.Items.Add(childLevel3);
            parentLevel.Items.Add(childLevel4);

            //feedback
            return parentLevel;
        }

        // Function: MenuItemClicked - event to handle when a item is selected from the list , should fire the correct code to the device to run the selected function - original code from zonemixer software 2.2.
        private void MenuItemClicked(object sender, RoutedEventArgs e)
        {
            // Handles a function chosen from any of the 13 drop-downs. The first two characters of
            // the item's tag choose the function; a tag shorter than two characters would make
            // Substring throw. The button index comes from the surrounding layout and the enable
            // digits from the current toggle styles. The resulting six-character code is saved to
            // the Repository, and then the button's text box is relabelled.
            string controlCode = (sender as MenuItem).Tag.ToString().Substring(0, 2);
            bool isBtn1enabled = false;
            bool isBtn2enabled = false;
            bool isBtn3enabled = false;
            bool isBtn4enabled = false;

            //this is used to help remove bits from the helper functions for save and reload.
            Grid parentElementGrid = FindVisualParent<Grid>((FindLogicalParent<ComboBox>((DependencyObject)sender)));
            // The clicked item's ComboBox is found by climbing the logical tree, which also works
            // for the message items nested one level under the Custom Message parent. The nearest
            // Grid above that ComboBox carries the zero-based button index in its Tag.
            // textBox_pager_ButtonX_Clicked relies on the same Grid, where the ComboBox is the
            // first child.
            int buttonIndex = -1;
            // TryParse writes 0 when the tag is not a number, replacing the -1 above. A Grid
            // without a numeric tag would therefore make this change apply to button index 0.
            Int32.TryParse(parentElementGrid.Tag.ToString(), out buttonIndex);

            //to set the text value
            string MenuItemValue = "";


            //for debug info
            Console.WriteLine("FunctionIndex: " + controlCode);
            Console.WriteLine("TabItemIndex: " + tabItemIndex);
            Console.WriteLine("ButtonIndex: " + buttonIndex);


            //   Function section.
            switch (controlCode)
            {
                // "zz" comes from the Disabled entry.
                case "zz":
                    Console.WriteLine("Function: Disabled");
                    // The code becomes all 'z' for this button and its stored enable digits are
                    // dropped. The toggles keep their styles while hidden, so choosing a function
                    // again later rebuilds the digits from those same styles.
                    this.controlStringCode[buttonIndex] = "zzzzzz";

                    //So by default, when a button is set to disabled, disable Zone Active
                    Helper_ButtonX_buttonEnableY_hide(buttonIndex, true);

                    break;

                // Custom Message shows the toggles and turns their current active or inactive
                // styles into the four digits, so choosing a message keeps the zone selection
                // already on screen.
                case "cm":
                    Console.WriteLine("Function: Custom Message");

                    //So by default, when a button is set to Custom Message, enable Zone Active
                    Helper_ButtonX_buttonEnableY_hide(buttonIndex, false);

                    //check button enables individually 
                    isBtn1enabled = Helper_ButtonX_buttonEnableY_get(buttonIndex, 0);
                    // Each get call compares one toggle's style with the active style resource.
                    // With toggles 1 and 3 active, the format below yields "cm1010".
                    isBtn2enabled = Helper_ButtonX_buttonEnableY_get(buttonIndex, 1);
                    isBtn3enabled = Helper_ButtonX_buttonEnableY_get(buttonIndex, 2);
                    isBtn4enabled = Helper_ButtonX_buttonEnableY_get(buttonIndex, 3);

                    //string should be cmzzzz (z = don't care)
                    this.controlStringCode[buttonIndex] = string.Format("cm{0}{1}{2}{3}", (isBtn1enabled ? 1 : 0), (isBtn2enabled ? 1 : 0), (isBtn3enabled ? 1 : 0), (isBtn4enabled ? 1 : 0));

                    // The chosen child's Header, for example "Lunch break announcement", is saved
                    // as this button's file name. Handle_updateComboboxValues reads it back to
                    // label the text box for "cm" codes. Only this case saves a file name, so
                    // switching to another function leaves the previous name stored in the
                    // Repository.
                    MenuItemValue = (sender as MenuItem).Header.ToString();
                    //save off the changed data
                    Repository.RepoHandler_Save.RepoSave_external_pagerX_controlfilenameX(tabItemIndex, buttonIndex, MenuItemValue);

                    break;

                // Zone Select takes the same steps as Custom Message, but no file name is saved.
                case "zs":
                    Console.WriteLine("Function: Zone Selector");

                    Helper_ButtonX_buttonEnableY_hide(buttonIndex, false);

                    //check button enables individually 
                    isBtn1enabled = Helper_ButtonX_buttonEnableY_get(buttonIndex, 0);
                    isBtn2enabled = Helper_ButtonX_buttonEnableY_get(buttonIndex, 1);
                    isBtn3enabled = Helper_ButtonX_buttonEnableY_get(buttonIndex, 2);
                    isBtn4enabled = Helper_ButtonX_buttonEnableY_get(buttonIndex, 3);


                    //string should be zszzzz (z = don't care)
                    if (isBtn1enabled)
                    {
                        // "zs" is followed by one digit per toggle. The first digit is 1 in this
                        // branch and 0 in the else branch, so with only the second toggle active
                        // the else branch writes "zs0100".
                        this.controlStringCode[buttonIndex] = string.Format("zs{0}{1}{2}{3}", 1, (isBtn2enabled ? 1 : 0), (isBtn3enabled ? 1 : 0), (isBtn4enabled ? 1 : 0));
                    }
                    else
                    {
                        this.controlStringCode[buttonIndex] = string.Format("zs{0}{1}{2}{3}", 0, (isBtn2enabled ? 1 : 0), (isBtn3enabled ? 1 : 0), (isBtn4enabled ? 1 : 0));
                    }

                    break;

                // Any other two-letter prefix gets the all-'z' code. Unlike the "zz" case, the
                // toggles are not hidden.
                default:
                    Console.WriteLine("MenuItemClicked switch param not found. param was " + controlCode);
                    this.controlStringCode[buttonIndex] = "zzzzzz";
                    break;
            }


            //save the control code to the repo

            Console.WriteLine("Control Code => " + this.controlStringCode[buttonIndex]);
            // Every case above ends here, so the Repository receives the new code for this button,
            // including the all-'z' code for Disabled.
            Repository.RepoHandler_Save.RepoSave_external_pagerX_controlX(tabItemIndex, buttonIndex, controlStringCode[buttonIndex]);

            //re-characterize the "pager" textbox to be what user selected.
            switch (buttonIndex)
            {
                // The text box shows the clicked item's Header, so a custom message displays the
                // message text rather than the "Custom Message (SD Card)" parent header. An index
                // outside 0–12 would already have thrown IndexOutOfRangeException at the array
                // write above.
                case 0:
                    textBox_pager_button1.Text = (sender as MenuItem).Header.ToString();
                    break;

                case 1:
                    textBox_pager_button2.Text = (sender as MenuItem).Header.ToString();
                    break;

                case 2:
                    textBox_pager_button3.Text = (sender as MenuItem).Header.ToString();
                    break;

                case 3:
                    textBox_pager_button4.Text = (sender as MenuItem).Header.ToString();
                    break;

                case 4:
                    textBox_pager_button5.Text = (sender as MenuItem).Header.ToString();
                    break;

                case 5:
                    textBox_pager_button6.Text = (sender as MenuItem).Header.ToString();
                    break;

                case 6:
                    textBox_pager_button7.Text = (sender as MenuItem).Header.ToString();
                    break;

                case 7:
                    textBox_pager_button8.Text = (sender as MenuItem).Header.ToString();
                    break;

                case 8:
                    textBox_pager_button9.Text = (sender as MenuItem).Header.ToString();
                    break;

                case 9:
                    textBox_pager_button10.Text = (sender as MenuItem).Header.ToString();
                    break;

                case 10:
                    textBox_pager_button11.Text = (sender as MenuItem).Header.ToString();
                    break;

                case 11:
                    textBox_pager_button12.Text = (sender as MenuItem).Header.ToString();
                    break;

                case 12:
                    textBox_pager_button13.Text = (sender as MenuItem).Header.ToString();
                    break;

                default:
                    Console.WriteLine("Rewrite combobox value to textbox Switch param value not found, param was " , +buttonIndex);
                    break;
            }

        }

        // Function: FindVisualParent, turns up visual parent items, used heavily for hierarchy of clicked items
        public static T FindVisualParent<T>(DependencyObject child)
   where T : DependencyObject
        {
            // Returns the nearest ancestor of type T in the visual tree, starting from child's
            // parent, so child itself is never returned even if it is a T. The search climbs one
            // level per recursive call.
            DependencyObject parent = VisualTreeHelper.GetParent(child);
            // Reaching the root without a match gives null. The callers here use the result
            // directly, so the ancestor they expect has to exist.
            if (parent == null) return null;

            T parentT = parent as T;

            if (parentT != null)
            {
                return parentT;
            }

            return FindVisualParent<T>(parent);
        }

        // Function: FindLogicalParent - walks up the logical tree to the first parent of the given type
        public static T FindLogicalParent<T>(DependencyObject child)
    where T : DependencyObject
        {
            // Performs the same search as FindVisualParent but over the logical tree, which links
            // items to the control whose Items collection holds them. MenuItemClicked uses it to
            // get from a clicked MenuItem, possibly nested, up to its ComboBox.
            DependencyObject parent = LogicalTreeHelper.GetParent(child);
            if (parent == null) return null;

            T parentT = parent as T;

            if (parentT != null)
            {
                return parentT;
            }

            return FindLogicalParent<T>(parent);
        }

        //Function:Helper_ButtonX_buttonEnableY_set

        private void Helper_ButtonX_buttonEnableY_set(int btnIndex, int btnZoneEnableIndex, bool enable)
        {
            //index gaurds
            if ((btnIndex < 13 && btnIndex > -1) && (btnZoneEnableIndex < 4 && btnZoneEnableIndex > -1))
            {
                // Sets one zone-enable toggle of one pager button to its active or inactive style,
                // then writes the matching digit into that button's code and saves it. Both
                // indexes are zero-based. A button index outside 0–12 or a toggle index outside
                // 0–3 makes the method do nothing at all, with no save. The toggle's style is what
                // the get helper and the click handler later read back as its state.
                switch (btnIndex)
                {
                    case 0:
                        if (btnZoneEnableIndex == 0)
                        {
                            // Both styles are looked up by key in this control's own resources.
                            // The same keys are used for the comparisons in the get helper and the
                            // click handler, so renaming a key means changing all three places.
                            this.button_btn1_enable1.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            this.button_btn1_enable2.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            this.button_btn1_enable3.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            this.button_btn1_enable4.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }

                        break;

                    case 1:
                        if (btnZoneEnableIndex == 0)
                        {
                            this.button_btn2_enable1.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            this.button_btn2_enable2.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            this.button_btn2_enable3.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            this.button_btn2_enable4.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }

                        break;

                    case 2:
                        if (btnZoneEnableIndex == 0)
                        {
                            this.button_btn3_enable1.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            this.button_btn3_enable2.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            this.button_btn3_enable3.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            this.button_btn3_enable4.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }

                        break;


                    case 3:
                        if (btnZoneEnableIndex == 0)
                        {
                            this.button_btn4_enable1.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            this.button_btn4_enable2.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            this.button_btn4_enable3.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            this.button_btn4_enable4.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }

                        break;

                    case 4:
                        if (btnZoneEnableIndex == 0)
                        {
                            this.button_btn5_enable1.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            this.button_btn5_enable2.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            this.button_btn5_enable3.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            this.button_btn5_enable4.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }

                        break;

                    case 5:
                        if (btnZoneEnableIndex == 0)
                        {
                            this.button_btn6_enable1.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            this.button_btn6_enable2.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            this.button_btn6_enable3.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            this.button_btn6_enable4.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }

                        break;

                    case 6:
                        if (btnZoneEnableIndex == 0)
                        {
                            this.button_btn7_enable1.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            this.button_btn7_enable2.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            this.button_btn7_enable3.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            this.button_btn7_enable4.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }

                        break;

                    case 7:
                        if (btnZoneEnableIndex == 0)
                        {
                            this.button_btn8_enable1.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            this.button_btn8_enable2.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            this.button_btn8_enable3.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            this.button_btn8_enable4.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }

                        break;

                    case 8:
                        if (btnZoneEnableIndex == 0)
                        {
                            this.button_btn9_enable1.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            this.button_btn9_enable2.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            this.button_btn9_enable3.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            this.button_btn9_enable4.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }

                        break;


                    case 9:
                        if (btnZoneEnableIndex == 0)
                        {
                            this.button_btn10_enable1.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            this.button_btn10_enable2.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            this.button_btn10_enable3.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            this.button_btn10_enable4.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }

                        break;


                    case 10:
                        if (btnZoneEnableIndex == 0)
                        {
                            this.button_btn11_enable1.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            this.button_btn11_enable2.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            this.button_btn11_enable3.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            this.button_btn11_enable4.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }

                        break;

                    case 11:
                        if (btnZoneEnableIndex == 0)
                        {
                            this.button_btn12_enable1.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            this.button_btn12_enable2.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            this.button_btn12_enable3.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            this.button_btn12_enable4.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }

                        break;

                    case 12:
                        if (btnZoneEnableIndex == 0)
                        {
                            this.button_btn13_enable1.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            this.button_btn13_enable2.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            this.button_btn13_enable3.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            this.button_btn13_enable4.Style = enable == true ? (Style)this.Resources["ButtonZoneEnableActiveStyle"] : (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }

                        break;

                    default:
                        Console.WriteLine("Helper_ButtonX_buttonEnableY_set switch param not found. Param was " + btnIndex);
                        break;
                }


                //save data to repo, update control code

                //a little bit of new code to enable the 4 bit orig style control code format.
                string btnStatus = enable == true ? "1" : "0";

                // Toggle index 0–3 maps to code position 2–5. For example, take code "zs0000",
                // button index 2 and toggle index 1 set active: Remove(3, 1) gives "zs000" and
                // Insert(3, "1") gives "zs0100". The function letters at positions 0–1 are never
                // touched.
                if (btnZoneEnableIndex == 0)
                {
                    // The same edit applies to a disabled code: setting toggle 0 inactive on
                    // "zzzzzz" gives "zz0zzz".
                    this.controlStringCode[btnIndex] = this.controlStringCode[btnIndex].Remove(2, 1).Insert(2, btnStatus);
                }
                else if (btnZoneEnableIndex == 1)
                {
                    this.controlStringCode[btnIndex] = this.controlStringCode[btnIndex].Remove(3, 1).Insert(3, btnStatus);
                }
                else if (btnZoneEnableIndex == 2)
                {
                    this.controlStringCode[btnIndex] = this.controlStringCode[btnIndex].Remove(4, 1).Insert(4, btnStatus);
                }
                else
                {
                    // The final else stands for toggle index 3 alone, because the guard above
                    // already limits the toggle index to 0–3. Remove at position 5 needs the entry
                    // to hold at least six characters.
                    this.controlStringCode[btnIndex] = this.controlStringCode[btnIndex].Remove(5, 1).Insert(5, btnStatus);
                }


                // Each call saves the whole six-character code, so setting all four toggles of a
                // button makes four Repository writes for that button.
                Repository.RepoHandler_Save.RepoSave_external_pagerX_controlX(tabItemIndex, btnIndex, this.controlStringCode[btnIndex]);


            }


        }

        //Function:Helper_ButtonX_buttonEnableY_get
        private bool Helper_ButtonX_buttonEnableY_get(int btnIndex, int btnZoneEnableIndex)
        {
            //default return value
            bool returnValue = false;

            // Reads one toggle's state back from its style. The result is true only when the
            // toggle's Style is the very same object as the active style resource, compared by
            // reference. Out-of-range indexes skip the switch and return false, the same result as
            // an inactive toggle.
            if ((btnIndex < 13 && btnIndex > -1) && (btnZoneEnableIndex < 4 && btnZoneEnableIndex > -1))
            {
                switch (btnIndex)
                {
                    case 0:
                        if (btnZoneEnableIndex == 0)
                        {
                            // A toggle styled any other way, including with the inactive style or
                            // with no style, reads as false.
                            returnValue = this.button_btn1_enable1.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            returnValue = this.button_btn1_enable2.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            returnValue = this.button_btn1_enable3.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            returnValue = this.button_btn1_enable4.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }

                        break;

                    case 1:
                        if (btnZoneEnableIndex == 0)
                        {
                            returnValue = this.button_btn2_enable1.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            returnValue = this.button_btn2_enable2.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            returnValue = this.button_btn2_enable3.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            returnValue = this.button_btn2_enable4.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }

                        break;

                    case 2:
                        if (btnZoneEnableIndex == 0)
                        {
                            returnValue = this.button_btn3_enable1.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            returnValue = this.button_btn3_enable2.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            returnValue = this.button_btn3_enable3.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            returnValue = this.button_btn3_enable4.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }

                        break;


                    case 3:
                        if (btnZoneEnableIndex == 0)
                        {
                            returnValue = this.button_btn4_enable1.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            returnValue = this.button_btn4_enable2.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            returnValue = this.button_btn4_enable3.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            returnValue = this.button_btn4_enable4.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }

                        break;

                    case 4:
                        if (btnZoneEnableIndex == 0)
                        {
                            returnValue = this.button_btn5_enable1.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            returnValue = this.button_btn5_enable2.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            returnValue = this.button_btn5_enable3.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            returnValue = this.button_btn5_enable4.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }

                        break;

                    case 5:
                        if (btnZoneEnableIndex == 0)
                        {
                            returnValue = this.button_btn6_enable1.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            returnValue = this.button_btn6_enable2.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            returnValue = this.button_btn6_enable3.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            returnValue = this.button_btn6_enable4.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }

                        break;

                    case 6:
                        if (btnZoneEnableIndex == 0)
                        {
                            returnValue = this.button_btn7_enable1.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            returnValue = this.button_btn7_enable2.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            returnValue = this.button_btn7_enable3.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            returnValue = this.button_btn7_enable4.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }

                        break;

                    case 7:
                        if (btnZoneEnableIndex == 0)
                        {
                            returnValue = this.button_btn8_enable1.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            returnValue = this.button_btn8_enable2.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            returnValue = this.button_btn8_enable3.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            returnValue = this.button_btn8_enable4.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }

                        break;

                    case 8:
                        if (btnZoneEnableIndex == 0)
                        {
                            returnValue = this.button_btn9_enable1.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            returnValue = this.button_btn9_enable2.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            returnValue = this.button_btn9_enable3.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            returnValue = this.button_btn9_enable4.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }

                        break;


                    case 9:
                        if (btnZoneEnableIndex == 0)
                        {
                            returnValue = this.button_btn10_enable1.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            returnValue = this.button_btn10_enable2.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            returnValue = this.button_btn10_enable3.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            returnValue = this.button_btn10_enable4.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }

                        break;


                    case 10:
                        if (btnZoneEnableIndex == 0)
                        {
                            returnValue = this.button_btn11_enable1.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            returnValue = this.button_btn11_enable2.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            returnValue = this.button_btn11_enable3.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            returnValue = this.button_btn11_enable4.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }

                        break;

                    case 11:
                        if (btnZoneEnableIndex == 0)
                        {
                            returnValue = this.button_btn12_enable1.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            returnValue = this.button_btn12_enable2.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            returnValue = this.button_btn12_enable3.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            returnValue = this.button_btn12_enable4.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }

                        break;

                    case 12:
                        if (btnZoneEnableIndex == 0)
                        {
                            returnValue = this.button_btn13_enable1.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 1)
                        {
                            returnValue = this.button_btn13_enable2.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 2)
                        {
                            returnValue = this.button_btn13_enable3.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }
                        else if (btnZoneEnableIndex == 3)
                        {
                            returnValue = this.button_btn13_enable4.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"] ? true : false;
                        }

                        break;

                    default:
                        Console.WriteLine("Helper_ButtonX_buttonEnableY_set switch param not found. Param was " + btnIndex);
                        break;
                }

            }


            return returnValue;
        }

        //Function:Helper_ButtonX_buttonEnableY_hide
        private bool Helper_ButtonX_buttonEnableY_hide(int btnIndex,  bool hide)
        {
            //default return value
            bool returnValue = false;

            // Shows or hides all four toggles of one button at once. Their styles are left alone,
            // so their enable states survive being hidden. Button indexes outside 0–12 change
            // nothing.
            if ((btnIndex < 13 && btnIndex > -1) )
            {
                switch (btnIndex)
                {
                    case 0:
                        if (hide)
                        {
                            this.button_btn1_enable1.Visibility = Visibility.Hidden;
                            this.button_btn1_enable2.Visibility = Visibility.Hidden;
                            this.button_btn1_enable3.Visibility = Visibility.Hidden;
                            this.button_btn1_enable4.Visibility = Visibility.Hidden;

                        }
                        else
                        {
                            // Visible restores both display and hit-testing for the four toggles,
                            // so they can be clicked again.
                            this.button_btn1_enable1.Visibility = Visibility.Visible;
                            this.button_btn1_enable2.Visibility = Visibility.Visible;
                            this.button_btn1_enable3.Visibility = Visibility.Visible;
                            this.button_btn1_enable4.Visibility = Visibility.Visible;
                        }

                        break;

                    case 1:
                        if (hide)
                        {
                            this.button_btn2_enable1.Visibility = Visibility.Hidden;
                            this.button_btn2_enable2.Visibility = Visibility.Hidden;
                            this.button_btn2_enable3.Visibility = Visibility.Hidden;
                            this.button_btn2_enable4.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            this.button_btn2_enable1.Visibility = Visibility.Visible;
                            this.button_btn2_enable2.Visibility = Visibility.Visible;
                            this.button_btn2_enable3.Visibility = Visibility.Visible;
                            this.button_btn2_enable4.Visibility = Visibility.Visible;
                        }

                        break;

                    case 2:
                        if (hide)
                        {
                            this.button_btn3_enable1.Visibility = Visibility.Hidden;
                            this.button_btn3_enable2.Visibility = Visibility.Hidden;
                            this.button_btn3_enable3.Visibility = Visibility.Hidden;
                            this.button_btn3_enable4.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            this.button_btn3_enable1.Visibility = Visibility.Visible;
                            this.button_btn3_enable2.Visibility = Visibility.Visible;
                            this.button_btn3_enable3.Visibility = Visibility.Visible;
                            this.button_btn3_enable4.Visibility = Visibility.Visible;
                        }

                        break;


                    case 3:
                        if (hide)
                        {
                            this.button_btn4_enable1.Visibility = Visibility.Hidden;
                            this.button_btn4_enable2.Visibility = Visibility.Hidden;
                            this.button_btn4_enable3.Visibility = Visibility.Hidden;
                            this.button_btn4_enable4.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            this.button_btn4_enable1.Visibility = Visibility.Visible;
                            this.button_btn4_enable2.Visibility = Visibility.Visible;
                            this.button_btn4_enable3.Visibility = Visibility.Visible;
                            this.button_btn4_enable4.Visibility = Visibility.Visible;
                        }

                        break;

                    case 4:
                        if (hide)
                        {
                            this.button_btn5_enable1.Visibility = Visibility.Hidden;
                            this.button_btn5_enable2.Visibility = Visibility.Hidden;
                            this.button_btn5_enable3.Visibility = Visibility.Hidden;
                            this.button_btn5_enable4.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            this.button_btn5_enable1.Visibility = Visibility.Visible;
                            this.button_btn5_enable2.Visibility = Visibility.Visible;
                            this.button_btn5_enable3.Visibility = Visibility.Visible;
                            this.button_btn5_enable4.Visibility = Visibility.Visible;
                        }

                        break;

                    case 5:
                        if (hide)
                        {
                            this.button_btn6_enable1.Visibility = Visibility.Hidden;
                            this.button_btn6_enable2.Visibility = Visibility.Hidden;
                            this.button_btn6_enable3.Visibility = Visibility.Hidden;
                            this.button_btn6_enable4.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            this.button_btn6_enable1.Visibility = Visibility.Visible;
                            this.button_btn6_enable2.Visibility = Visibility.Visible;
                            this.button_btn6_enable3.Visibility = Visibility.Visible;
                            this.button_btn6_enable4.Visibility = Visibility.Visible;
                        }

                        break;

                    case 6:
                        if (hide)
                        {
                            this.button_btn7_enable1.Visibility = Visibility.Hidden;
                            this.button_btn7_enable2.Visibility = Visibility.Hidden;
                            this.button_btn7_enable3.Visibility = Visibility.Hidden;
                            this.button_btn7_enable4.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            this.button_btn7_enable1.Visibility = Visibility.Visible;
                            this.button_btn7_enable2.Visibility = Visibility.Visible;
                            this.button_btn7_enable3.Visibility = Visibility.Visible;
                            this.button_btn7_enable4.Visibility = Visibility.Visible;
                        }

                        break;

                    case 7:
                        if (hide)
                        {
                            this.button_btn8_enable1.Visibility = Visibility.Hidden;
                            this.button_btn8_enable2.Visibility = Visibility.Hidden;
                            this.button_btn8_enable3.Visibility = Visibility.Hidden;
                            this.button_btn8_enable4.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            this.button_btn8_enable1.Visibility = Visibility.Visible;
                            this.button_btn8_enable2.Visibility = Visibility.Visible;
                            this.button_btn8_enable3.Visibility = Visibility.Visible;
                            this.button_btn8_enable4.Visibility = Visibility.Visible;
                        }

                        break;

                    case 8:
                        if (hide)
                        {
                            this.button_btn9_enable1.Visibility = Visibility.Hidden;
                            this.button_btn9_enable2.Visibility = Visibility.Hidden;
                            this.button_btn9_enable3.Visibility = Visibility.Hidden;
                            this.button_btn9_enable4.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            this.button_btn9_enable1.Visibility = Visibility.Visible;
                            this.button_btn9_enable2.Visibility = Visibility.Visible;
                            this.button_btn9_enable3.Visibility = Visibility.Visible;
                            this.button_btn9_enable4.Visibility = Visibility.Visible;
                        }

                        break;


                    case 9:
                        if (hide)
                        {
                            this.button_btn10_enable1.Visibility = Visibility.Hidden;
                            this.button_btn10_enable2.Visibility = Visibility.Hidden;
                            this.button_btn10_enable3.Visibility = Visibility.Hidden;
                            this.button_btn10_enable4.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            this.button_btn10_enable1.Visibility = Visibility.Visible;
                            this.button_btn10_enable2.Visibility = Visibility.Visible;
                            this.button_btn10_enable3.Visibility = Visibility.Visible;
                            this.button_btn10_enable4.Visibility = Visibility.Visible;
                        }

                        break;


                    case 10:
                        if (hide)
                        {
                            this.button_btn11_enable1.Visibility = Visibility.Hidden;
                            this.button_btn11_enable2.Visibility = Visibility.Hidden;
                            this.button_btn11_enable3.Visibility = Visibility.Hidden;
                            this.button_btn11_enable4.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            this.button_btn11_enable1.Visibility = Visibility.Visible;
                            this.button_btn11_enable2.Visibility = Visibility.Visible;
                            this.button_btn11_enable3.Visibility = Visibility.Visible;
                            this.button_btn11_enable4.Visibility = Visibility.Visible;
                        }

                        break;

                    case 11:
                        if (hide)
                        {
                            this.button_btn12_enable1.Visibility = Visibility.Hidden;
                            this.button_btn12_enable2.Visibility = Visibility.Hidden;
                            this.button_btn12_enable3.Visibility = Visibility.Hidden;
                            this.button_btn12_enable4.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            this.button_btn12_enable1.Visibility = Visibility.Visible;
                            this.button_btn12_enable2.Visibility = Visibility.Visible;
                            this.button_btn12_enable3.Visibility = Visibility.Visible;
                            this.button_btn12_enable4.Visibility = Visibility.Visible;
                        }

                        break;

                    case 12:
                        if (hide)
                        {
                            this.button_btn13_enable1.Visibility = Visibility.Hidden;
                            this.button_btn13_enable2.Visibility = Visibility.Hidden;
                            this.button_btn13_enable3.Visibility = Visibility.Hidden;
                            this.button_btn13_enable4.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            this.button_btn13_enable1.Visibility = Visibility.Visible;
                            this.button_btn13_enable2.Visibility = Visibility.Visible;
                            this.button_btn13_enable3.Visibility = Visibility.Visible;
                            this.button_btn13_enable4.Visibility = Visibility.Visible;
                        }

                        break;

                    default:
                        Console.WriteLine("Helper_ButtonX_buttonEnableY_hide switch param not found. Param was " + btnIndex);
                        break;
                }

            }


            return returnValue;
        }  



        // Function: Button_pagerX_discover_Clicked
        private void Button_pagerX_discover_Clicked(object sender, RoutedEventArgs e)
        {

            // Moves this tab from the no-device panel to the device panel. Writing 0 to pcbid in
            // the main window's active repository makes the 255 test in UpdateFormValues fail. The
            // device branch then runs and loads the name, firmware strings and button codes for
            // this pager.
            Console.WriteLine("Discover clicked, show setup page ");

            ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[tabItemIndex].pcbid = 0; // fake the discover by indexing the pcbid to an actual state.

            // UpdateFormValues detaches and re-attaches this handler while it is running. That
            // leaves one subscription and does not stop the current call.
            UpdateFormValues();
            // UpdateFormValues already took both steps in its device branch. Running them again
            // shows the device grid and reloads the codes a second time, and InitializeMenuItem
            // adds nothing once the menus are filled.
            Handle_setupWizardSteps(1);
            InitializeMenuItem();



        }

        //Function: Button_pagerX_disconnect_Clicked
        private void Button_pagerX_disconnect_Clicked(object sender, RoutedEventArgs e)
        {
            // The pager is disconnected only when the prompt returns true; any other result leaves
            // everything as it was.
            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Are you sure to disconnect this pager?", "Attention", PromptPopupWindowButtonEnum.YesNo))
            {
                Button_pagerX_disconnect_Confirm();
            }

        }

        //Function: Button_pagerX_disconnect_Confirm
        private void Button_pagerX_disconnect_Confirm()
        {

            // Returns the slot to the no-device state. The name box is cleared, the stored name is
            // reset to "Pager N" (tabItemIndex 0 gives "Pager 1"), and pcbid is set back to 255 so
            // later UpdateFormValues calls show the no-device panel. The button codes and file
            // names in the Repository are not changed, so discovering again reloads them.
            Console.WriteLine("Disconnect clicked, show Discover page ");

            //1. set textbox to nothing, we are removing the device....
            textbox_pagerX_device_name.Text = "";
            //2. set device name in repo back to the default pager name
            Repository.RepoHandler_Save.RepoSave_external_pagerX_name(tabItemIndex, "Pager " + (tabItemIndex + 1));
            //3. update pcbid back to 255 for "pager reset"
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[tabItemIndex].pcbid = 255;

            // The parent PagersWindow4, if one is open, refreshes first so it picks up the reset
            // name; then this tab switches to its no-device grid.
            Handle_update_parentform();
            Handle_setupWizardSteps(0);

        }

        // Function: Button_pagerX_device_name_Clicked
        private void Button_pagerX_device_name_Clicked(object sender, RoutedEventArgs e)
        {

            //check for single instance of window open...
            if (DeviceNameChangeWindow == null || DeviceNameChangeWindow.IsLoaded == false)
            {
                // A window is created only when none exists or the previous one has been closed
                // (IsLoaded false). Otherwise the open one is activated instead of opening a
                // second.
                DeviceNameChangeWindow = new NameChangeWindow();

                DeviceNameChangeWindow.ShowInTaskbar = true;
                // An owned window stays above its owner, here the main window.
                DeviceNameChangeWindow.Owner = Application.Current.MainWindow;
                DeviceNameChangeWindow.TitleText = "Device name change";

                //get name of current select and update window
                DeviceNameChangeWindow.NameText = (Repository.RepoHandler_Get.RepoGet_external_pagerX_name(this.tabItemIndex));

                // Handle_UpdateDeviceNameButton is handed to the window as performNameUpdate. When
                // the window invokes it, saving and the on-screen refresh happen in this control.
                DeviceNameChangeWindow.performNameUpdate = Handle_UpdateDeviceNameButton;
                DeviceNameChangeWindow.UpdateFormValues(0);

                // ShowDialog blocks this handler until the rename window closes.
                DeviceNameChangeWindow.ShowDialog();
            }
            else
            {
                DeviceNameChangeWindow.Activate();
            }
        }


        //Function: Button_btnX_enableX_Clicked - toggles the zone enable buttons per pager - original code from zonemix 2.2
        private void Button_btnX_enableX_Clicked(object sender, RoutedEventArgs e)
        {


            // Toggles one zone-enable button. Its Tag encodes both indexes as digits. Two
            // characters mean a one-digit button index plus a toggle index ("31" gives button 3,
            // toggle 1). Three characters mean a two-digit button index plus a toggle index ("102"
            // gives button 10, toggle 2). Both must be zero-based, because
            // Helper_ButtonX_buttonEnableY_set ignores a button index above 12 or a toggle index
            // above 3.
            Console.WriteLine("Button_btnX_enableX_Clicked");

            Button buttonClicked = sender as Button;
            // All 52 toggles share this handler, so sender is what identifies the toggle. A null
            // Tag would throw at ToString.
            string tag = buttonClicked.Tag.ToString();

            int pagerButtonIndex = 0;
            int pagerButtonEnableIndex = 0;
            //split tag string into indexes for pager button, and zone enable    
            if (tag.Length == 2)
            {
                // Int32.Parse throws FormatException on a non-digit character.
                pagerButtonIndex = Int32.Parse(tag.Substring(0, 1));
                pagerButtonEnableIndex = Int32.Parse(tag.Substring(1, 1));
            }
            else
            {
                // Any length other than 2 is read as the three-character form, so every toggle's
                // Tag has to match one of the two shapes. "120" gives button index 12, the last,
                // with toggle 0.
                pagerButtonIndex = Int32.Parse(tag.Substring(0, 2));
                pagerButtonEnableIndex = Int32.Parse(tag.Substring(2, 1));
            }

            Console.WriteLine("PagerButtonIndex : " + pagerButtonIndex);
            Console.WriteLine("PagerButtonEnableIndex : " + pagerButtonEnableIndex);

            // The current style decides the direction: active becomes inactive, and anything else
            // becomes active. The set helper then restyles the toggle, updates the digit in this
            // button's code and saves it to the Repository immediately.
            if (buttonClicked.Style == (Style)this.Resources["ButtonZoneEnableActiveStyle"])
            {
                //disable it
                //pass values to the saved params repo
                Helper_ButtonX_buttonEnableY_set(pagerButtonIndex, pagerButtonEnableIndex, false);
            }
            else
            {
                //enable
                //pass values to the saved params repo                                                                          
                Helper_ButtonX_buttonEnableY_set(pagerButtonIndex, pagerButtonEnableIndex, true);
            }




        }

        //Function: Handle_UpdateNames
        private void Handle_UpdateNames()
        {

            //for textbox info...
            textbox_pagerX_device_name.Text = (Repository.RepoHandler_Get.RepoGet_external_pagerX_name(tabItemIndex));

            //redraw the button UI
            this.RedrawButton_device_name();
        }

        //Function:Handle_updateComboboxValues
        private void Handle_updateComboboxValues()
        {

            //reload saved vars from repo.
            controlStringCode[0] = Repository.RepoHandler_Get.RepoGet_external_pagerX_controlX(tabItemIndex, 0);
            // Replaces the in-memory codes for all 13 buttons of this pager with the stored ones,
            // discarding whatever the array held before.
            controlStringCode[1] = Repository.RepoHandler_Get.RepoGet_external_pagerX_controlX(tabItemIndex, 1);
            controlStringCode[2] = Repository.RepoHandler_Get.RepoGet_external_pagerX_controlX(tabItemIndex, 2);
            controlStringCode[3] = Repository.RepoHandler_Get.RepoGet_external_pagerX_controlX(tabItemIndex, 3);

            controlStringCode[4] = Repository.RepoHandler_Get.RepoGet_external_pagerX_controlX(tabItemIndex, 4);
            controlStringCode[5] = Repository.RepoHandler_Get.RepoGet_external_pagerX_controlX(tabItemIndex, 5);
            controlStringCode[6] = Repository.RepoHandler_Get.RepoGet_external_pagerX_controlX(tabItemIndex, 6);
            controlStringCode[7] = Repository.RepoHandler_Get.RepoGet_external_pagerX_controlX(tabItemIndex, 7);

            controlStringCode[8] = Repository.RepoHandler_Get.RepoGet_external_pagerX_controlX(tabItemIndex, 8);
            controlStringCode[9] = Repository.RepoHandler_Get.RepoGet_external_pagerX_controlX(tabItemIndex, 9);
            controlStringCode[10] = Repository.RepoHandler_Get.RepoGet_external_pagerX_controlX(tabItemIndex, 10);
            controlStringCode[11] = Repository.RepoHandler_Get.RepoGet_external_pagerX_controlX(tabItemIndex, 11);

            controlStringCode[12] = Repository.RepoHandler_Get.RepoGet_external_pagerX_controlX(tabItemIndex, 12);

            //load file names from repo
            controlStringCode_FileName[0] = (Repository.RepoHandler_Get.RepoGet_external_pagerX_controlfilenameX(tabItemIndex, 0));
            // File names are loaded for all 13 buttons, but only buttons whose code starts with
            // "cm" display theirs.
            controlStringCode_FileName[1] = (Repository.RepoHandler_Get.RepoGet_external_pagerX_controlfilenameX(tabItemIndex, 1));
            controlStringCode_FileName[2] = (Repository.RepoHandler_Get.RepoGet_external_pagerX_controlfilenameX(tabItemIndex, 2));
            controlStringCode_FileName[3] = (Repository.RepoHandler_Get.RepoGet_external_pagerX_controlfilenameX(tabItemIndex, 3));

            controlStringCode_FileName[4] = (Repository.RepoHandler_Get.RepoGet_external_pagerX_controlfilenameX(tabItemIndex, 4));
            controlStringCode_FileName[5] = (Repository.RepoHandler_Get.RepoGet_external_pagerX_controlfilenameX(tabItemIndex, 5));
            controlStringCode_FileName[6] = (Repository.RepoHandler_Get.RepoGet_external_pagerX_controlfilenameX(tabItemIndex, 6));
            controlStringCode_FileName[7] = (Repository.RepoHandler_Get.RepoGet_external_pagerX_controlfilenameX(tabItemIndex, 7));

            controlStringCode_FileName[8] = (Repository.RepoHandler_Get.RepoGet_external_pagerX_controlfilenameX(tabItemIndex, 8));
            controlStringCode_FileName[9] = (Repository.RepoHandler_Get.RepoGet_external_pagerX_controlfilenameX(tabItemIndex, 9));
            controlStringCode_FileName[10] = (Repository.RepoHandler_Get.RepoGet_external_pagerX_controlfilenameX(tabItemIndex, 10));
            controlStringCode_FileName[11] = (Repository.RepoHandler_Get.RepoGet_external_pagerX_controlfilenameX(tabItemIndex, 11));

            controlStringCode_FileName[12] = (Repository.RepoHandler_Get.RepoGet_external_pagerX_controlfilenameX(tabItemIndex, 12));


            //reload selected values back into the ui and set corresponding buttons to on... also the custom code is read frm saved file above... etc

            string funcCode = "";
            // The four digits are declared outside the loop, so each iteration starts from the
            // values left by the previous one. A six-character code overwrites all four below.
            int bt1enable = 0;
            int bt2enable = 0;
            int bt3enable = 0;
            int bt4enable = 0;
            // Walks all 13 codes. For each, it takes the function from the first two characters
            // and turns positions 2–5 into enable digits. It then relabels the button's text box,
            // shows or hides its toggles and restyles each toggle.
            for (int i = 0; i < controlStringCode.Length; i++)
            {
                //check for non saved items...
                if (controlStringCode[i].Length == 6)
                {
                    funcCode = controlStringCode[i].Substring(0, 2);

                    // A non-digit such as 'z' fails TryParse and counts as 0. Only the digit 1
                    // counts as active further down, so "zs1010" makes toggles 1 and 3 active and
                    // "zzzzzz" makes all four inactive.
                    if (!int.TryParse(controlStringCode[i].Substring(2, 1), out bt1enable))
                    {
                        bt1enable = 0;
                    }
                    if (!int.TryParse(controlStringCode[i].Substring(3, 1), out bt2enable))
                    {
                        bt2enable = 0;
                    }
                    if (!int.TryParse(controlStringCode[i].Substring(4, 1), out bt3enable))
                    {
                        bt3enable = 0;
                    }
                    if (!int.TryParse(controlStringCode[i].Substring(5, 1), out bt4enable))
                    {
                        bt4enable = 0;
                    }



                }
                else
                {
                    // A code of any other length is treated as disabled: its toggles are hidden
                    // and its box is labelled "Disabled".
                    funcCode = "zz"; //set to disabled here
                }
                //1. characterize combobox based on function, while this is hidden and disabled, set the input text and enable active button states.

                string menuItemHeader = "Disabled";
                switch (funcCode)
                {
                    case "zz":
                        menuItemHeader = "Disabled";
                        //So by default, when a button is set to disabled, disable Zone Active
                        Helper_ButtonX_buttonEnableY_hide(i, true);

                        break;

                    case "cm":
                        // A custom message is labelled with its stored file name, which is the
                        // header that MenuItemClicked saved, rather than with fixed text.
                        menuItemHeader = controlStringCode_FileName[i];

                        //So by default, when a button is set to Custom Message, enable Zone Active
                        Helper_ButtonX_buttonEnableY_hide(i, false);
                        break;

                    case "zs":
                        // Zone Select gets the same fixed label as its menu entry's header.
                        menuItemHeader = "Zone Select";
                        Helper_ButtonX_buttonEnableY_hide(i, false);
                        break;

                    default:
                        // An unknown two-letter prefix keeps the "Disabled" label but leaves the
                        // toggles' visibility unchanged.
                        Console.WriteLine("Handle_updateComboboxValues switch param not found. Param was " + funcCode);
                        break;
                }

                //characterize appropriate textbox, don't use a loop... easier to understand it if in here like this
                if (i == 0)
                {
                    // i is the zero-based button index, so index 0 labels textBox_pager_button1
                    // and index 12 labels textBox_pager_button13.
                    textBox_pager_button1.Text = menuItemHeader;
                }
                else if (i == 1)
                {
                    textBox_pager_button2.Text = menuItemHeader;
                }
                else if (i == 2)
                {
                    textBox_pager_button3.Text = menuItemHeader;
                }
                else if (i == 3)
                {
                    textBox_pager_button4.Text = menuItemHeader;
                }
                else if (i == 4)
                {
                    textBox_pager_button5.Text = menuItemHeader;
                }
                else if (i == 5)
                {
                    textBox_pager_button6.Text = menuItemHeader;
                }
                else if (i == 6)
                {
                    textBox_pager_button7.Text = menuItemHeader;
                }
                else if (i == 7)
                {
                    textBox_pager_button8.Text = menuItemHeader;
                }
                else if (i == 8)
                {
                    textBox_pager_button9.Text = menuItemHeader;
                }
                else if (i == 9)
                {
                    textBox_pager_button10.Text = menuItemHeader;
                }
                else if (i == 10)
                {
                    textBox_pager_button11.Text = menuItemHeader;
                }
                else if (i == 11)
                {
                    textBox_pager_button12.Text = menuItemHeader;
                }
                else if (i == 12)
                {
                    textBox_pager_button13.Text = menuItemHeader;
                }
                //indexer should be btnIndex, btnZoneEnableIndex
                // check buttons state codes here
                Helper_ButtonX_buttonEnableY_set(i, 0, bt1enable == 1 ? true : false);
                // These set calls also write each digit back into controlStringCode and save the
                // code, making four saves per button. Codes that already hold digits are saved
                // unchanged. A disabled "zzzzzz" becomes "zz0zzz", "zz00zz", "zz000z" and finally
                // "zz0000", which is what the Repository then holds. Its "zz" prefix still reads
                // as disabled on the next load.
                Helper_ButtonX_buttonEnableY_set(i, 1, bt2enable == 1 ? true : false);
                Helper_ButtonX_buttonEnableY_set(i, 2, bt3enable == 1 ? true : false);
                Helper_ButtonX_buttonEnableY_set(i, 3, bt4enable == 1 ? true : false);

            }





        }

        //Function:Handle_UpdateDeviceNameButton
        private void Handle_UpdateDeviceNameButton(int index, string name)
        {

            //update value hosted in current loaded parameter repo
            if (Repository.RepoHandler_Save.RepoSave_external_pagerX_name(tabItemIndex, name))
            {
                //update textbox within mixer page
                textbox_pagerX_device_name.Text = name;
                //redraw the button UI
                this.RedrawButton_device_name();

                //set the parent's textbox to match this name change, and also redraw it.
                this.Handle_update_parentform();
            }
            else
            {
                // Applies a name coming from the rename window, saving it under tabItemIndex. Only
                // when the Repository reports success is the text box updated, resized and the
                // parent window refreshed. A failed save leaves the screen unchanged and shows
                // this error alert.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update name.", "Error", PromptAlertWindowButtonEnum.OK);
            }


        }
        // RedrawButton_device_name - resizes the device name text to fit the button
        private void RedrawButton_device_name()
        {
            //reset font size and padding standard 12/0
            this.textbox_pagerX_device_name.FontSize = 12;
            // The method starts from size 12 with no padding every time, so a short name after a
            // long one returns to the normal size.
            this.textbox_pagerX_device_name.Padding = new System.Windows.Thickness(0, 0, 0, 0);

            //if location text fits into two lines then set it to smaller font...
            if (this.textbox_pagerX_device_name.LineCount > 1)
            {
                // When the name spans more than one line, it drops to size 10, and the negative
                // top and bottom padding lets the lines sit closer to the box edges. LineCount
                // comes from the text box's current layout. When no layout is available it returns
                // -1, which keeps size 12.
                this.textbox_pagerX_device_name.FontSize = 10;
                this.textbox_pagerX_device_name.Padding = new System.Windows.Thickness(0, -3, 0, -3);
            }

        }

        // Function: Handle_update_parentform - handles updating the parent because the tab item user control causes issues for closing the window
        private void Handle_update_parentform()
        {
            // Refreshes an open window of type PagersWindow4 by calling its UpdateFormValues after
            // a change made here. With no such window open, nothing happens.
            var windowList = Application.Current.Windows.OfType<PagersWindow4>();
            // Only the first matching window is refreshed, even if several are open.
            if (windowList.Count() > 0)
            {
                windowList.ElementAt(0).UpdateFormValues();

            }
        }

        // Function: textBox_pager_ButtonX_Clicked - handles clicking the textbox element, overrides the mouse event for open selection on the combobox (z-index)
        private void textBox_pager_ButtonX_Clicked(object sender, MouseEventArgs e)
        {
            // Marking the preview event handled keeps the press from being passed on as a normal
            // MouseDown to the text box. The drop-down is the first child of the nearest Grid
            // above the text box, the same Grid whose Tag MenuItemClicked reads. If that child is
            // not a ComboBox, the cast gives null and the next line throws. Each click flips
            // IsDropDownOpen, so a second click on the text closes the list.
            e.Handled = true;
            //1. combobox instance
            ComboBox combobox = FindVisualParent<Grid>(sender as TextBox).Children[0] as ComboBox;
            //2. set ddl state
            combobox.IsDropDownOpen = !combobox.IsDropDownOpen;
        }


    }
}
