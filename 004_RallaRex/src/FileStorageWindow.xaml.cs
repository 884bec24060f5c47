/*
 * Lets the user browse the WAV files in the main window's ActiveRepo.audioFiles, upload a local
 * WAV to the device, delete one with a console command, and hand the chosen file back through
 * performSaveFileName. The caller sets Data, AssignedComboBox and performSaveFileName, then calls
 * UpdateFormValues, which refreshes audioFiles, rebuilds fileList through Helper_RefreshFileList
 * and binds it to the list box. Selecting a row copies it into selectedFile and updates the status
 * text. Upload and Delete call UpdateFormValues again afterwards so the list follows the
 * repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using static RallaRex.Repository.RepoConfig;
using static RallaRex.Helpers.Helper_InputValidators;
using RallaRex.Repository;
using Microsoft.Win32;

namespace RallaRex
{
    public partial class FileStorageWindow : Window
    {
        //=========================================================================
        // User customizable attributes
        //=========================================================================
        private const string CUSTOM_TEXT = "Currently selected file is: ";

        //=========================================================================
        // Internal attributes
        //=========================================================================
        public Action<RallaRex.Repository.RepoConfig.File_Properties, string, ComboBox> performSaveFileName { get; internal set; } = null;
        /// <summary>
        /// Holds a copy of the chosen row's fields; every UpdateFormValues call replaces it with an
        /// empty entry, so a refresh drops the selection.
        /// </summary>
        private File_Properties selectedFile;

        private List<File_Properties> fileList = new List<File_Properties>();
        /// <summary>
        /// Passed unchanged as the second argument to performSaveFileName on Save.
        /// </summary>
        public string Data = "0";
        public ComboBox AssignedComboBox;

        //=========================================================================
        // Class constructor
        //=========================================================================
        public FileStorageWindow()
        {
            InitializeComponent();
            this.ShowInTaskbar = true;
            this.Owner = Application.Current.MainWindow;
            // The size keeps a fixed ratio to the main window, 600/1024 of its width and 600/832
            // of its height, so a 1024 by 832 main window gives a 600 by 600 popup. The .0 forces
            // double division, since 600 / 1024 in integers is 0.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * (600 / 1024.0);
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * (600 / 832.0);
            this.UpdateTextStatement();
        }

        //=========================================================================
        // Copy command pointers values to form's command pointers
        //=========================================================================
        public void UpdateFormValues()
        {
            // The handler is detached while the source is swapped, because replacing ItemsSource
            // can clear the selection and raise SelectionChanged, and the handler reads fields of
            // SelectedItem.
            listBox_FileExplorer.SelectionChanged -= ListView_FileExplorer_SelectionChanged;

            //--------------------------------------------------------------//
            // Update all local variables from 
            if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
            {
                ((MainWindow)Application.Current.MainWindow).StopUpdater();
                // Online, the repository's audio list is fetched again with the main window's
                // updater stopped around the call; offline, three sample names are appended to
                // audioFiles instead.
                RepoManagement.GetAudioFilesRepo();
                ((MainWindow)Application.Current.MainWindow).StartUpdater();
            }
            else
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.audioFiles.Add("Test1.wav");
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.audioFiles.Add("Test2.wav");
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.audioFiles.Add("Test3.wav");
            }

            // After any refresh, the status text and Save therefore see an empty filename until a
            // row is picked again.
            selectedFile = new File_Properties();
            selectedFile.filename = string.Empty;

            //--------------------------------------------------------------//
            // Populate the list view with the repository's file list

            fileList = new List<File_Properties>();
            Helper_RefreshFileList();

            // Binding has to come after Helper_RefreshFileList, because sorting points fileList at
            // a new list; the handler is reattached only once the new source is in place.
            listBox_FileExplorer.ItemsSource = fileList;
            listBox_FileExplorer.SelectionChanged += ListView_FileExplorer_SelectionChanged;
        }

        //=========================================================================
        // List box item management 
        //=========================================================================
        private void Helper_RefreshFileList()
        {
            fileList.Clear();

            foreach (string item in ((MainWindow)Application.Current.MainWindow).ActiveRepo.audioFiles)
            {
                // The display name is the text before the first .wav, found case-insensitively,
                // while filepath keeps the whole entry: "Alarm.WAV" gives filename "Alarm" and
                // filepath "Alarm.WAV".
                string filename = item.Substring(0, item.ToLower().IndexOf(".wav"));
                // Add file into the list
                fileList.Add(new File_Properties { filename = filename, filepath = item, filetype = "wav" });
            }
            try
            {
                // OrderBy returns a new list sorted by display name, so fileList now refers to a
                // different object than the one cleared above.
                fileList = fileList.OrderBy(x => x.filename).ToList();
            }
            catch { }
        }

        //=========================================================================
        // Control Button Events
        //=========================================================================
        private void TopBanner_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try { this.DragMove(); }
            catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            listBox_FileExplorer.SelectionChanged -= ListView_FileExplorer_SelectionChanged;
            this.Close();
        }

        private void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            // Save hands whatever selectedFile holds to performSaveFileName, together with Data
            // and AssignedComboBox, and then closes the window. If nothing was picked since the
            // last refresh, that is an empty filename. The callback must already be set.
            Console.WriteLine("SAVED FILE NAME: " + selectedFile.filename);

            Console.WriteLine("Selected file name is: " + selectedFile.filename);
            Console.WriteLine("Selected file path is: " + selectedFile.filepath);
            Console.WriteLine("Selected file type is: " + selectedFile.filetype);

            // Transmit back signal to parent to update text box value on main screen
            performSaveFileName.Invoke(selectedFile, Data.ToString(), AssignedComboBox);
            this.Close();
        }

        private void ListView_FileExplorer_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
            // The row's fields are copied one by one into selectedFile instead of keeping the row
            // itself, and then the status text is redrawn.
            File_Properties selectedItem = (File_Properties)(sender as ListView).SelectedItem;

            Console.WriteLine("Selected file name is: " + selectedItem.filename);
            Console.WriteLine("Selected file path is: " + selectedItem.filepath);
            Console.WriteLine("Selected file type is: " + selectedItem.filetype);

            selectedFile.filename = selectedItem.filename;
            selectedFile.filepath = selectedItem.filepath;
            selectedFile.filetype = selectedItem.filetype;

            UpdateTextStatement();
        }

        private void UpdateTextStatement()
        {
            // With filename "Alarm" this shows "Currently selected file is: Alarm".
            textBlock_SelectedFile.Text = CUSTOM_TEXT + selectedFile.filename;
        }

        private void Button_Upload_Click(object sender, RoutedEventArgs e)
        {
            string new_filename= string.Empty;

            // Prompts the file menu to show up
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "WAV Audio Files|*.WAV";

            if (dlg.ShowDialog() == true)
            {
                // SafeFileName is the bare name without its folder, for example "Alarm.wav". That
                // is the same form as the stored filepath entries.
                new_filename = dlg.SafeFileName;

                // Check to see if we now have a duplicated filename on ZONEMIX
                foreach (var item in fileList)
                {
                    // The comparison uses ==, so the match is exact and case-sensitive:
                    // "alarm.wav" does not match "Alarm.wav". On a match, No cancels the upload,
                    // and Yes stops scanning and goes on to send the file.
                    if (item.filepath == new_filename)
                    {
                        if (MainWindowHelper.Helper_Popup_ShowPromptMessage("File: " + new_filename + $" already exists on the ZONEMIX.\r\n\r\nPlease confirm you wish to override the file with the new file.", "Confirm Deletion", PromptPopupWindowButtonEnum.YesNo) == false)
                            return;
                        else
                            break;
                    }
                }

                ((MainWindow)Application.Current.MainWindow).Helper_SendWAVFileToDevice(dlg.FileName);

            }
            else
                return;
            

            // This is reached only after a file was sent; a cancelled dialog returns earlier
            // without a refresh.
            UpdateFormValues();

            this.UpdateTextStatement();
        }

        private void Button_Delete_Click(object sender, RoutedEventArgs e)
        {
            // response holds the console reply to a command of the form fs del_f "A:\name", with
            // double quotes stripped from the name, so "Alarm.wav" becomes fs del_f
            // "A:\Alarm.wav". An empty reply counts as failure.
            string response = string.Empty;

            // Check to see if we even need to delete file first
            if (selectedFile.filepath == null)
            {
                // With no filepath set, nothing is sent and the user is asked to pick a file.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("No file is selected.\r\n\r\nPlease select a file and try again.", "Error", PromptAlertWindowButtonEnum.OK);
                return;
            }

            // Show window confirming we delete or perform the file deletion
            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Please confirm you want to delete the file:\n\n" + selectedFile.filepath, "Confirm Deletion", PromptPopupWindowButtonEnum.YesNo) == true)
            {
                // Send the command 
                response = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs del_f \"A:\\" + selectedFile.filepath.Replace("\"", string.Empty) + "\"");

                // Check for error - if no response, then command failed
                if (response == string.Empty)
                {
                    // On failure the list is left as it was and no refresh runs.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("There was error deleting the file.", "Error", PromptAlertWindowButtonEnum.OK);
                    return;
                }

                // So update the form's values with the new file upload
                UpdateFormValues();

                // Update all information on this popup
                this.UpdateTextStatement();
            }
            else
            {
                // Deselect item from list box and ignore future events
                listBox_FileExplorer.SelectionChanged -= ListView_FileExplorer_SelectionChanged;
                // On No, the highlight is cleared with the handler detached, so the null
                // SelectedItem never reaches it.
                listBox_FileExplorer.SelectedItem = null;
                listBox_FileExplorer.SelectionChanged += ListView_FileExplorer_SelectionChanged;
            }
        }
    }
}
