/*
 * Fills the remote-control tab's per-button TextBoxes from zone-selector menus and from file
 * picks, and switches the setup-wizard grids. Clicking a button TextBox opens or closes the
 * ComboBox that is the first child of its enclosing Grid. Choosing an entry in that ComboBox runs
 * MenuItemClicked, which takes the digit at index 1 of the Grid's Tag as the button index. It then
 * writes the entry's header into the TextBox for ActiveRemoteControlType and copies the entry's
 * MenuItemData onto the ComboBox. The browse path keeps one shared FileStorageWindow in fsWindow,
 * and that window calls back with the chosen file and the Grid tag so the matching TextBox gets a
 * "Play:" entry.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RallaRex.Usercontrols
{
  // RemoteWindow_TabItem() is not a standalone TabItem, but a UserControl to group the Zonemixer's Additional input
  // Control UI to one spot.
  public partial class RemoteWindow_TabItem
  {
    /// <summary>
    /// Returns a "Zone N" submenu holding one "Zone N Master Mute" entry, with N one-based:
    /// zoneIndex 2 gives headers "Zone 3" and "Zone 3 Master Mute" and tag "mf02master". The
    /// zero-based index goes to the command builder unchanged. The "0" in the tag is fixed text, so
    /// zoneIndex 10 yields "mf010master".
    /// </summary>
    private MenuItem MenuItem_Create_Sub_MuteFunctionZoneX( int zoneIndex )
    {
      bool isW4S;

      // Only the WP4S, WP4S_EU, WP4M and WP4M_EU types make the command builder receive true;
      // every other remote type passes false.
      if( ( ActiveRemoteControlType == RemoteControlEnumType.WP4S ) || ( ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU ) || ( ActiveRemoteControlType == RemoteControlEnumType.WP4M ) || ( ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU ) )
      {
        isW4S = true;
      }
      else
      {
        isW4S = false;
      }

      MenuItem MenuItem_GroupHeaderZoneX = new MenuItem()
      {
        Header = "Zone " + ( zoneIndex + 1 )
      };

      MenuItem MenuItem_GroupItemZoneXIsMuteMaster = new MenuItem()
      {
        Header = "Zone " + ( zoneIndex + 1 ) + " Master Mute",
        Tag = new MenuItemData() { Tag = "mf0" + zoneIndex.ToString() + "master", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXMasterMuteUnmute( zoneIndex, isW4S ) }
      };

      // Picking this entry goes through MenuItemClicked like any other zone-selector entry, so its
      // header text ends up in the button TextBox.
      MenuItem_GroupItemZoneXIsMuteMaster.Click += MenuItemClicked;

      MenuItem_GroupHeaderZoneX.Items.Add( MenuItem_GroupItemZoneXIsMuteMaster );

      return MenuItem_GroupHeaderZoneX;
    }

    /// <summary>
    /// The clicked entry's logical parent ComboBox is found first, then the nearest visual parent
    /// Grid, whose Tag names the button slot. Only one FileStorageWindow is used at a time: a new
    /// one is built if none exists or the old one is no longer loaded (closed), otherwise the open
    /// one is brought to the front with its original ComboBox and tag.
    /// </summary>
    private void MenuItem_browseFile_Clicked( object sender, RoutedEventArgs e )
    {
      // STEP 1) Find the ComboBox that the Mouse/Pointer has clicked on to get its tag with the ZoneDestinations...
      var ComboBox_SetupReference = FindLogicalParent<ComboBox>( sender as DependencyObject );

      // STEP 2) FindOut which Grid holds the ComboBox...
      var Grid_ComboBoxParent = FindVisualParent<Grid>( ComboBox_SetupReference );

      // STEP 3) Open the FileStorageWindow for this Grid...
      if( ( fsWindow == null ) || ( !fsWindow.IsLoaded ) == true )
      {
        // A closed WPF window can't be shown again, which is why a fresh instance is built
        // whenever IsLoaded is false.
        fsWindow = new FileStorageWindow();
        fsWindow.ShowInTaskbar = true;
        // As an owned window it stays above the main window and is minimized and closed together
        // with it.
        fsWindow.Owner = System.Windows.Application.Current.MainWindow;  // Make FileStorageWindow depend on...
        fsWindow.AssignedComboBox = ComboBox_SetupReference;
        // The window reports the pick through this delegate, passing file properties, the grid tag
        // string and the ComboBox set just above.
        fsWindow.performSaveFileName = MenuItem_browseFile_CallbackHandler;
        // The Grid and its Tag must be non-null here, since the tag is turned into a string; it is
        // the letter-plus-digit key, such as "n3", that comes back to the callback.
        fsWindow.Data = Grid_ComboBoxParent.Tag.ToString();
        fsWindow.UpdateFormValues();
        fsWindow.Show();
      }
      else
      {
        fsWindow.Activate();  // If already open, move app to front.
      }
    }

    // Call back comes from FileStorageWindow with Data...
    private void MenuItem_browseFile_CallbackHandler( Repository.RepoConfig.File_Properties fileprop, string gridReferenceTag, ComboBox comboBox )
    {
      // Receives the file picked in FileStorageWindow and writes "Play: <filename>" into the
      // TextBox that the grid tag names. For example, tag "q2" and file "intro.wav" put "Play:
      // intro.wav" into textBox_remote_4Buttons_button3_WP4S_EU.
      Console.WriteLine( "Selected file name is: " + fileprop.filename + " for Grid :" + gridReferenceTag.ToString() );
      string calculated_entry = "Play: " + fileprop.filename;

      // Stays -1 only on the early returns below; any run that reaches the switch has a parsed
      // digit.
      int gridReferenceIndex = -1;   // Make it INVALID...
      // An empty tag returns before Substring, which needs at least two characters to read index
      // 1.
      if( gridReferenceTag == "" )
      {
        Console.WriteLine( "GridReference Tag is empty." );
        return;
      }

      // The second character must be a digit, e.g. "n7" gives 7. Otherwise nothing is written and
      // the zone selector is left alone.
      if( int.TryParse( gridReferenceTag.Substring( 1, 1 ), out gridReferenceIndex ) == false )
      {
        Console.WriteLine( "GridReference Tag is invalid. Expected integer but found: " + gridReferenceTag );
        return;
      }

      // **************************************************** NOW ADD SETTING TO ITS RESPECTIVE TEXTBOX STRING********************************************
      switch( gridReferenceTag )
      {
        // The whole tag is matched: the letter picks the TextBox group and the digit picks the
        // button. w is the plain four-buttons-with-volume set, n the ten-button set, s WP4S, m
        // WP4M, p WP4R_EU, q WP4S_EU, r WP4M_EU. Here the letter, not ActiveRemoteControlType,
        // chooses which TextBox is written.
        case "w0":
          textBox_remote_4ButtonsWithVol_button1.Text = calculated_entry;
          break;

        case "w1":
          textBox_remote_4ButtonsWithVol_button2.Text = calculated_entry;
          break;

        case "w2":
          textBox_remote_4ButtonsWithVol_button3.Text = calculated_entry;
          break;

        case "w3":
          textBox_remote_4ButtonsWithVol_button4.Text = calculated_entry;
          break;

        //------------
        case "n0":
          textBox_remote_10Buttons_button1.Text = calculated_entry;
          break;

        case "n1":
          textBox_remote_10Buttons_button2.Text = calculated_entry;
          break;

        case "n2":
          textBox_remote_10Buttons_button3.Text = calculated_entry;
          break;

        case "n3":
          textBox_remote_10Buttons_button4.Text = calculated_entry;
          break;

        case "n4":
          textBox_remote_10Buttons_button5.Text = calculated_entry;
          break;

        case "n5":
          textBox_remote_10Buttons_button6.Text = calculated_entry;
          break;

        case "n6":
          textBox_remote_10Buttons_button7.Text = calculated_entry;
          break;

        case "n7":
          textBox_remote_10Buttons_button8.Text = calculated_entry;
          break;

        case "n8":
          textBox_remote_10Buttons_button9.Text = calculated_entry;
          break;

        case "n9":
          textBox_remote_10Buttons_button10.Text = calculated_entry;
          break;

        //------------
        case "s0":
          textBox_remote_4Buttons_button1_WP4S.Text = calculated_entry;
          break;

        case "s1":
          textBox_remote_4Buttons_button2_WP4S.Text = calculated_entry;
          break;

        case "s2":
          textBox_remote_4Buttons_button3_WP4S.Text = calculated_entry;
          break;

        case "s3":
          textBox_remote_4Buttons_button4_WP4S.Text = calculated_entry;
          break;

        //------------
        case "m0":
          textBox_remote_4Buttons_button1_WP4M.Text = calculated_entry;
          break;

        case "m1":
          textBox_remote_4Buttons_button2_WP4M.Text = calculated_entry;
          break;

        case "m2":
          textBox_remote_4Buttons_button3_WP4M.Text = calculated_entry;
          break;

        case "m3":
          textBox_remote_4Buttons_button4_WP4M.Text = calculated_entry;
          break;

        //------------
        case "p0":
          textBox_remote_4ButtonsWithVol_button1_WP4R_EU.Text = calculated_entry;
          break;

        case "p1":
          textBox_remote_4ButtonsWithVol_button2_WP4R_EU.Text = calculated_entry;
          break;

        case "p2":
          textBox_remote_4ButtonsWithVol_button3_WP4R_EU.Text = calculated_entry;
          break;

        case "p3":
          textBox_remote_4ButtonsWithVol_button4_WP4R_EU.Text = calculated_entry;
          break;

        //------------
        case "q0":
          textBox_remote_4Buttons_button1_WP4S_EU.Text = calculated_entry;
          break;

        case "q1":
          textBox_remote_4Buttons_button2_WP4S_EU.Text = calculated_entry;
          break;

        case "q2":
          textBox_remote_4Buttons_button3_WP4S_EU.Text = calculated_entry;
          break;

        case "q3":
          textBox_remote_4Buttons_button4_WP4S_EU.Text = calculated_entry;
          break;

        //------------
        case "r0":
          textBox_remote_4Buttons_button1_WP4M_EU.Text = calculated_entry;
          break;

        case "r1":
          textBox_remote_4Buttons_button2_WP4M_EU.Text = calculated_entry;
          break;

        case "r2":
          textBox_remote_4Buttons_button3_WP4M_EU.Text = calculated_entry;
          break;

        case "r3":
          textBox_remote_4Buttons_button4_WP4M_EU.Text = calculated_entry;
          break;

        //------------
        default:
          {
            // A tag with a valid digit but no case, such as "w5" or "n" with an unlisted letter,
            // only logs. The zone selector calls below still run with its index.
            Console.WriteLine( "MenuItem_browseFile_CallbackHandler Switch param value not found, param was {0}", gridReferenceTag );
            break;
          }
      }

      // Both calls use ActiveRemoteControlType with the parsed index, not the tag letter. Showing
      // happens before resetting.
      Helper_ShowZoneSelector( ActiveRemoteControlType, gridReferenceIndex );
      Helper_ResetZoneSelector( ActiveRemoteControlType, gridReferenceIndex );
    }

    /// <summary>
    /// Handles a pick in a zone-selector ComboBox. The sender must be a MenuItem whose Tag is a
    /// MenuItemData, otherwise the first cast throws. The Grid found from the ComboBox supplies the
    /// button index at index 1 of its Tag. The ActiveRemoteControlType branch then decides which
    /// TextBox receives the entry's header text.
    /// </summary>
    private void MenuItemClicked( object sender, RoutedEventArgs e )
    {
      var corrTag = ( (MenuItemData)( (MenuItem)sender ).Tag ).Tag.ToString();

      // STEP 1) Find the ComboBox that the Mouse/Pointer has clicked on to get its tag with the ZoneDestinations...
      var ComboBox_MenuItem = FindLogicalParent<ComboBox>( sender as DependencyObject );

      // STEP 2) FindOut which Grid holds the ComboBox...
      var Grid_ComboBoxParent = FindVisualParent<Grid>( ComboBox_MenuItem );

      // STEP 3) Read the zone index from the Grid's tag and hide the zone selector...
      int thisZoneindex = -1;
      // The TryParse result is ignored, and on failure the out value becomes 0, so a non-digit
      // second character sends the header to button 1 of the active type.
      int.TryParse( Grid_ComboBoxParent.Tag.ToString().Substring( 1, 1 ), out thisZoneindex );

      // The selector is hidden first, before any TextBox changes.
      Helper_HideZoneSelector( ActiveRemoteControlType, thisZoneindex );

      // **************************************************** NOW ADD SETTING TO ITS RESPECTIVE TEXTBOX STRING********************************************

      if( ( ActiveRemoteControlType == RemoteControlEnumType.WP4R ) )
      {
        // For WP4R, indexes 0 to 3 are the four buttons and 4 is the rotary. Any other index sets
        // the rotary box to "Disabled" and writes no header.
        switch( thisZoneindex )
        {
          case 0:
            textBox_remote_4ButtonsWithVol_button1.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 1:
            textBox_remote_4ButtonsWithVol_button2.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 2:
            textBox_remote_4ButtonsWithVol_button3.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 3:
            textBox_remote_4ButtonsWithVol_button4.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 4:
            textBox_remote_4ButtonsWithVol_rotary.Text = ( sender as MenuItem ).Header.ToString();
            break;

          default:
            {
              textBox_remote_4ButtonsWithVol_rotary.Text = "Disabled";
              Console.WriteLine( "4 buttons w Rotary Switch param value not found, param was {0}", thisZoneindex );
              break;
            }
        }
      }
      else if( ( ActiveRemoteControlType == RemoteControlEnumType.WPVOL ) )
      {
        // WPVOL has a single rotary box, so the parsed index plays no part.
        textBox_remote_VolRotary_rotary.Text = ( sender as MenuItem ).Header.ToString();
      }
      else if( ( ActiveRemoteControlType == RemoteControlEnumType.WP10 ) )
      {
        // For WP10, indexes 0 to 9 map to buttons 1 to 10. Any other index overwrites button 10
        // with "Disabled".
        switch( thisZoneindex )
        {
          case 0:
            textBox_remote_10Buttons_button1.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 1:
            textBox_remote_10Buttons_button2.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 2:
            textBox_remote_10Buttons_button3.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 3:
            textBox_remote_10Buttons_button4.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 4:
            textBox_remote_10Buttons_button5.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 5:
            textBox_remote_10Buttons_button6.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 6:
            textBox_remote_10Buttons_button7.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 7:
            textBox_remote_10Buttons_button8.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 8:
            textBox_remote_10Buttons_button9.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 9:
            textBox_remote_10Buttons_button10.Text = ( sender as MenuItem ).Header.ToString();
            break;

          default:
            {
              textBox_remote_10Buttons_button10.Text = "Disabled";
              Console.WriteLine( "6 buttons Switch param value not found, param was {0}", thisZoneindex );
              break;
            }
        }
      }
      else if( ( ActiveRemoteControlType == RemoteControlEnumType.WP4S ) )
      {
        // The WP4S, WP4S_EU, WP4M and WP4M_EU branches all take indexes 0 to 3; an unmatched index
        // only logs and changes no TextBox.
        switch( thisZoneindex )
        {
          case 0:
            textBox_remote_4Buttons_button1_WP4S.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 1:
            textBox_remote_4Buttons_button2_WP4S.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 2:
            textBox_remote_4Buttons_button3_WP4S.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 3:
            textBox_remote_4Buttons_button4_WP4S.Text = ( sender as MenuItem ).Header.ToString();
            break;

          default:
            {
              Console.WriteLine( "WP4S Switch param value not found, param was {0}", thisZoneindex );
              break;
            }
        }
      }
      else if( ( ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU ) )
      {
        switch( thisZoneindex )
        {
          case 0:
            textBox_remote_4Buttons_button1_WP4S_EU.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 1:
            textBox_remote_4Buttons_button2_WP4S_EU.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 2:
            textBox_remote_4Buttons_button3_WP4S_EU.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 3:
            textBox_remote_4Buttons_button4_WP4S_EU.Text = ( sender as MenuItem ).Header.ToString();
            break;

          default:
            {
              Console.WriteLine( "WP4S Switch param value not found, param was {0}", thisZoneindex );
              break;
            }
        }
      }
      else if( ( ActiveRemoteControlType == RemoteControlEnumType.WP4M ) )
      {
        switch( thisZoneindex )
        {
          case 0:
            textBox_remote_4Buttons_button1_WP4M.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 1:
            textBox_remote_4Buttons_button2_WP4M.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 2:
            textBox_remote_4Buttons_button3_WP4M.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 3:
            textBox_remote_4Buttons_button4_WP4M.Text = ( sender as MenuItem ).Header.ToString();
            break;

          default:
            {
              Console.WriteLine( "WP4M Switch param value not found, param was {0}", thisZoneindex );
              break;
            }
        }
      }
      else if( ( ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU ) )
      {
        switch( thisZoneindex )
        {
          case 0:
            textBox_remote_4Buttons_button1_WP4M_EU.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 1:
            textBox_remote_4Buttons_button2_WP4M_EU.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 2:
            textBox_remote_4Buttons_button3_WP4M_EU.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 3:
            textBox_remote_4Buttons_button4_WP4M_EU.Text = ( sender as MenuItem ).Header.ToString();
            break;

          default:
            {
              Console.WriteLine( "WP4M_EU Switch param value not found, param was {0}", thisZoneindex );
              break;
            }
        }
      }
      else if( ( ActiveRemoteControlType == RemoteControlEnumType.WP4R_EU ) )
      {
        // Like WP4R, index 4 is the rotary, but an unmatched index only logs instead of writing
        // "Disabled".
        switch( thisZoneindex )
        {
          case 0:
            textBox_remote_4ButtonsWithVol_button1_WP4R_EU.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 1:
            textBox_remote_4ButtonsWithVol_button2_WP4R_EU.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 2:
            textBox_remote_4ButtonsWithVol_button3_WP4R_EU.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 3:
            textBox_remote_4ButtonsWithVol_button4_WP4R_EU.Text = ( sender as MenuItem ).Header.ToString();
            break;

          case 4:
            textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text = ( sender as MenuItem ).Header.ToString();
            break;

          default:
            {
              Console.WriteLine( "WP4R_EU param value not found, param was {0}", thisZoneindex );
              break;
            }
        }
      }
      else if( ( ActiveRemoteControlType == RemoteControlEnumType.WPVOL_EU ) )
      {
        // Like WPVOL, one rotary box takes the header whatever the index.
        textBox_remote_VolRotary_rotary_WPVOL_EU.Text = ( sender as MenuItem ).Header.ToString();
      }

      // Runs for every remote type, even one that matches no branch. The ComboBox's Tag thus holds
      // the chosen entry's MenuItemData, with its tag string and command.
      ComboBox_MenuItem.Tag = ( sender as MenuItem ).Tag;
    }

    // We're in Setup mode, by default showing what zones are available to pair against (1Control - with device, paired to a model of ZM1212)
    private void Handle_setupWizardSteps( int stepIndex )
    {
      // Step 0 shows the no-device grid and hides the device grid. Step 1 stops the pairing intro
      // sequence first and then swaps them back. Hidden keeps each grid's layout space, so the two
      // can share one spot. Other values only log.
      switch( stepIndex )
      {
        case 0:  // Stop Preview Mode, Start Setup Mode
          grid_controlX_nodevice.Visibility = System.Windows.Visibility.Visible;
          grid_controlX_device.Visibility = System.Windows.Visibility.Hidden;
          break;

        case 1:  // Stop Setup Mode, Start Preview Mode

          // The intro sequence is stopped before the device grid becomes visible.
          StopPairingIntroSequence();
          grid_controlX_nodevice.Visibility = System.Windows.Visibility.Hidden;
          grid_controlX_device.Visibility = System.Windows.Visibility.Visible;
          break;

        default:
          Console.WriteLine( "Handle_setupWizardSteps switch param not found. Param was " + stepIndex.ToString() );
          break;
      }
    }

    /// <summary>
    /// Wraps one value in a new list, e.g. 5 gives a one-element list holding 5.
    /// </summary>
    private List<int> Helper_CreateNewIntListAndAddInt( int value )
    {
      var now = new List<int> { value };
      return now;
    }

    /// <summary>
    /// Same as the int helper, for one string.
    /// </summary>
    private List<string> Helper_CreateNewStringListAndAddString( string value )
    {
      var now = new List<string> { value };
      return now;
    }

    /// <summary>
    /// Handles a click on a WP4R button TextBox. It shows the save warning and refreshes the
    /// ComboBox menu entries before the dropdown opens. It then marks the event handled and toggles
    /// the dropdown of the ComboBox beside the TextBox.
    /// </summary>
    private void textBox_remote_4ButtonsWithVol_buttonX_WP4R_Clicked( object sender, MouseEventArgs e )
    {
      save_warning.Visibility = System.Windows.Visibility.Visible;

      Helper_Refresh_ComboBox_Menu_Item();

      // Prevent other controls firing event on their MouseEventHandler when clicking from OnPreviewMouseDown
      e.Handled = true;

      // Take Zone Selector (ComboBox) and reset its properties and show
      var theQCBFactory = sender as TextBox;
      // The nearest Grid above the TextBox is the button's own cell; its first child must be the
      // zone-selector ComboBox.
      var theScrollPlaceHolder = FindVisualParent<Grid>( theQCBFactory );
      // If the first child is not a ComboBox, the cast yields null and the next line throws.
      var theQCB = theScrollPlaceHolder.Children[ 0 ] as ComboBox;
      // The condition is the constant true, so the result is always IsDropDownOpen == false: open
      // becomes closed and closed becomes open.
      theQCB.IsDropDownOpen = true ? theQCB.IsDropDownOpen == false : false;
    }

    /// <summary>
    /// Same as the WP4R handler, except it does not refresh the ComboBox menu entries before
    /// toggling.
    /// </summary>
    private void textBox_remote_VolRotary_buttonX_WPVOL_Clicked( object sender, MouseEventArgs e )
    {
      save_warning.Visibility = System.Windows.Visibility.Visible;

      // Prevent other controls firing event on their MouseEventHandler when clicking from OnPreviewMouseDown
      e.Handled = true;

      // Take Zone Selector (ComboBox) and reset its properties and show
      var theQCBFactory = sender as TextBox;
      var theScrollPlaceHolder = FindVisualParent<Grid>( theQCBFactory );
      var theQCB = theScrollPlaceHolder.Children[ 0 ] as ComboBox;
      theQCB.IsDropDownOpen = true ? theQCB.IsDropDownOpen == false : false;
    }
    /// <summary>
    /// Same steps as the WP4R handler, for the WP4S button TextBoxes.
    /// </summary>
    private void textBox_remote_4Buttons_buttonX_WP4S_Clicked( object sender, MouseEventArgs e )
    {
      save_warning.Visibility = System.Windows.Visibility.Visible;

      Helper_Refresh_ComboBox_Menu_Item();

      // Prevent other controls firing event on their MouseEventHandler when clicking from OnPreviewMouseDown
      e.Handled = true;

      // Take Zone Selector (ComboBox) and reset its properties and show
      var theQCBFactory = sender as TextBox;
      var theScrollPlaceHolder = FindVisualParent<Grid>( theQCBFactory );
      var theQCB = theScrollPlaceHolder.Children[ 0 ] as ComboBox;
      theQCB.IsDropDownOpen = true ? theQCB.IsDropDownOpen == false : false;
    }
    /// <summary>
    /// Same steps as the WP4R handler, for the WP4M button TextBoxes.
    /// </summary>
    private void textBox_remote_4Buttons_buttonX_WP4M_Clicked( object sender, MouseEventArgs e )
    {
      save_warning.Visibility = System.Windows.Visibility.Visible;

      Helper_Refresh_ComboBox_Menu_Item();

      // Prevent other controls firing event on their MouseEventHandler when clicking from OnPreviewMouseDown
      e.Handled = true;

      // Take Zone Selector (ComboBox) and reset its properties and show
      var theQCBFactory = sender as TextBox;
      var theScrollPlaceHolder = FindVisualParent<Grid>( theQCBFactory );
      var theQCB = theScrollPlaceHolder.Children[ 0 ] as ComboBox;
      theQCB.IsDropDownOpen = true ? theQCB.IsDropDownOpen == false : false;
    }


    /// <summary>
    /// Same steps as the WP4R handler, for the WP4R_EU button and rotary TextBoxes.
    /// </summary>
    private void textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked( object sender, MouseEventArgs e )
    {
      save_warning.Visibility = System.Windows.Visibility.Visible;

      Helper_Refresh_ComboBox_Menu_Item();

      // Prevent other controls firing event on their MouseEventHandler when clicking from OnPreviewMouseDown
      e.Handled = true;

      // Take Zone Selector (ComboBox) and reset its properties and show
      var theQCBFactory = sender as TextBox;
      var theScrollPlaceHolder = FindVisualParent<Grid>( theQCBFactory );
      var theQCB = theScrollPlaceHolder.Children[ 0 ] as ComboBox;
      theQCB.IsDropDownOpen = true ? theQCB.IsDropDownOpen == false : false;
    }

    /// <summary>
    /// Like the WPVOL handler, it skips the menu refresh and only shows the warning and toggles the
    /// dropdown.
    /// </summary>
    private void textBox_remote_VolRotary_buttonX_WPVOL_EU_Clicked( object sender, MouseEventArgs e )
    {
      save_warning.Visibility = System.Windows.Visibility.Visible;

      // Prevent other controls firing event on their MouseEventHandler when clicking from OnPreviewMouseDown
      e.Handled = true;

      // Take Zone Selector (ComboBox) and reset its properties and show
      var theQCBFactory = sender as TextBox;
      var theScrollPlaceHolder = FindVisualParent<Grid>( theQCBFactory );
      var theQCB = theScrollPlaceHolder.Children[ 0 ] as ComboBox;
      theQCB.IsDropDownOpen = true ? theQCB.IsDropDownOpen == false : false;
    }
    /// <summary>
    /// Same steps as the WP4R handler, for the WP4S_EU button TextBoxes.
    /// </summary>
    private void textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked( object sender, MouseEventArgs e )
    {
      save_warning.Visibility = System.Windows.Visibility.Visible;

      Helper_Refresh_ComboBox_Menu_Item();

      // Prevent other controls firing event on their MouseEventHandler when clicking from OnPreviewMouseDown
      e.Handled = true;

      // Take Zone Selector (ComboBox) and reset its properties and show
      var theQCBFactory = sender as TextBox;
      var theScrollPlaceHolder = FindVisualParent<Grid>( theQCBFactory );
      var theQCB = theScrollPlaceHolder.Children[ 0 ] as ComboBox;
      theQCB.IsDropDownOpen = true ? theQCB.IsDropDownOpen == false : false;
    }
    /// <summary>
    /// Same steps as the WP4R handler, for the WP4M_EU button TextBoxes.
    /// </summary>
    private void textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked( object sender, MouseEventArgs e )
    {
      save_warning.Visibility = System.Windows.Visibility.Visible;

      Helper_Refresh_ComboBox_Menu_Item();

      // Prevent other controls firing event on their MouseEventHandler when clicking from OnPreviewMouseDown
      e.Handled = true;

      // Take Zone Selector (ComboBox) and reset its properties and show
      var theQCBFactory = sender as TextBox;
      var theScrollPlaceHolder = FindVisualParent<Grid>( theQCBFactory );
      var theQCB = theScrollPlaceHolder.Children[ 0 ] as ComboBox;
      theQCB.IsDropDownOpen = true ? theQCB.IsDropDownOpen == false : false;
    }
  }
}
