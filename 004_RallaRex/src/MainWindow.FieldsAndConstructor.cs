/*
 * Holds the main window's shared state and runs its startup sequence. Field initializers build the
 * rows for the global and eight zone preset-action combo boxes, the output-mode list, and the
 * repositories for UI state, presets, status, scheduler and device metadata. They also create the
 * serial port, the transfer queue and the lock object that other parts of the class use. The
 * constructor shows the splash, loads the XAML, replays a Restore click, binds the global preset
 * and output-mode combo boxes, tags the paging, tone and message volume controls, builds default
 * repositories, creates the network handler and hooks the Loaded, SizeChanged and StateChanged
 * events. The order matters: named controls exist only after InitializeComponent, and the network
 * handler stays null until its line runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Security.Cryptography;
using System.IO.Ports;
using System.IO.Compression;
using System.Windows.Interop;

namespace RallaRex
{
    public partial class MainWindow : Window
    {
        #region GLOBAL VARIABLE DECLARATION

        /// <summary>
        /// Rows for the global preset-action drop-down, 41 in all. Index 0 is the title, 1 is a
        /// spacer, 2 is the RECALL header and 3 a spacer. Indices 4 to 13 are Preset1 to Preset10
        /// for recall, 14 to 16 are spacer, SAVE TO and spacer, and 17 to 26 are the save slots.
        /// Indices 27 to 29 are spacer, RENAME and spacer, 30 to 39 are the rename slots, and 40 is
        /// a trailing spacer. So the preset number is index minus 3 for recall, index minus 16 for
        /// save and index minus 29 for rename; for example, index 19 is save to Preset3. Only rows
        /// with IsSelectable true are slot rows. Inserting or removing a row shifts every offset
        /// after it.
        /// </summary>
        public ObservableCollection<Repository.RepoConfig.PresetActionDataClass> PresetActionDataList_Global = new ObservableCollection<Repository.RepoConfig.PresetActionDataClass>()
                    {
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Global Preset Action", Height = "22", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RECALL  ---", Height = "22", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset5", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset6", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset7", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset8", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset9", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset10", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  SAVE TO  ---", Height = "22", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset5", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset6", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset7", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset8", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset9", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset10", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RENAME  ---", Height = "22", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},                        
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset5", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset6", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset7", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset8", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset9", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset10", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                    };

        /// <summary>
        /// Rows for the Zone 1 drop-down, 22 in all, with four slots per section and no trailing
        /// spacer. Recall slots sit at indices 4 to 7, save at 11 to 14 and rename at 18 to 21. The
        /// preset number is therefore index minus 3, minus 10 or minus 17; for example, index 12 is
        /// save to Preset2. Text rows use the height "Auto" where the global list uses "22", and
        /// the spacers keep "6". Height is a string, so whatever consumes it must accept both a
        /// number and "Auto".
        /// </summary>
        public ObservableCollection<Repository.RepoConfig.PresetActionDataClass> PresetActionDataList_Zone1 = new ObservableCollection<Repository.RepoConfig.PresetActionDataClass>() 
                    {
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Zone 1 Preset Action", Height = "Auto", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RECALL  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  SAVE TO  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RENAME  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},                        
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                    };

        /// <summary>
        /// Zone 2 rows use the same 22-row layout and index offsets as Zone 1: recall at 4 to 7,
        /// save at 11 to 14 and rename at 18 to 21. Only the title at index 0 differs. A change to
        /// the layout of one zone list has to be repeated in the others to keep the offsets the
        /// same.
        /// </summary>
        public ObservableCollection<Repository.RepoConfig.PresetActionDataClass> PresetActionDataList_Zone2 = new ObservableCollection<Repository.RepoConfig.PresetActionDataClass>() 
                    {
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Zone 2 Preset Action", Height = "Auto", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RECALL  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  SAVE TO  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RENAME  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},                        
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                    };

        /// <summary>
        /// Zone 3 rows follow the same 22-row layout as the other zone lists, so index 16 is the
        /// RENAME header and index 21 is rename Preset4. This is a separate collection with its own
        /// row objects, so selecting or editing a row here does not touch any other zone's list.
        /// </summary>
        public ObservableCollection<Repository.RepoConfig.PresetActionDataClass> PresetActionDataList_Zone3 = new ObservableCollection<Repository.RepoConfig.PresetActionDataClass>() 
                    {
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Zone 3 Preset Action", Height = "Auto", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RECALL  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  SAVE TO  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RENAME  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},                        
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                    };
        
        /// <summary>
        /// Zone 4 rows use the shared zone layout. Every slot row's Name is just "Preset1" to
        /// "Preset4", so a row's section (recall, save or rename) is known only from its index, not
        /// from its name.
        /// </summary>
        public ObservableCollection<Repository.RepoConfig.PresetActionDataClass> PresetActionDataList_Zone4 = new ObservableCollection<Repository.RepoConfig.PresetActionDataClass>()
                    {
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Zone 4 Preset Action", Height = "Auto", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RECALL  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  SAVE TO  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RENAME  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},                        
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                    };

        /// <summary>
        /// Zone 5 rows use the same zone layout: a title, then RECALL, SAVE TO and RENAME blocks of
        /// four selectable slots, each block preceded by a header and spacers. None of these rows
        /// is selectable except the twelve slot rows.
        /// </summary>
        public ObservableCollection<Repository.RepoConfig.PresetActionDataClass> PresetActionDataList_Zone5 = new ObservableCollection<Repository.RepoConfig.PresetActionDataClass>()
                    {
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Zone 5 Preset Action", Height = "Auto", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RECALL  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  SAVE TO  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RENAME  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},                        
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                    };


        /// <summary>
        /// Zone 6 rows use the same 22-row layout, with slot offsets 4, 11 and 18 for the first
        /// preset of the recall, save and rename blocks.
        /// </summary>
        public ObservableCollection<Repository.RepoConfig.PresetActionDataClass> PresetActionDataList_Zone6 = new ObservableCollection<Repository.RepoConfig.PresetActionDataClass>()
                    {
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Zone 6 Preset Action", Height = "Auto", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RECALL  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  SAVE TO  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RENAME  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},                        
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                    };


        /// <summary>
        /// Zone 7 rows use the same 22-row layout as the other zones. Its title row is the only
        /// entry whose text differs from Zone 6.
        /// </summary>
        public ObservableCollection<Repository.RepoConfig.PresetActionDataClass> PresetActionDataList_Zone7 = new ObservableCollection<Repository.RepoConfig.PresetActionDataClass>()
                    {
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Zone 7 Preset Action", Height = "Auto", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RECALL  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  SAVE TO  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RENAME  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},                        
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                    };

        /// <summary>
        /// Zone 8 rows are the last of the eight per-zone lists and share their layout: 22 rows
        /// with twelve selectable slot rows. Like zones 1 to 7, this list is not bound to a combo
        /// box in this constructor.
        /// </summary>
        public ObservableCollection<Repository.RepoConfig.PresetActionDataClass> PresetActionDataList_Zone8 = new ObservableCollection<Repository.RepoConfig.PresetActionDataClass>()
                    {
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Zone 8 Preset Action", Height = "Auto", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RECALL  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  SAVE TO  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                 ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="---  RENAME  ---", Height = "Auto", FontWeight = "Bold", IsSelectable = false},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="                ", Height = "6", FontWeight = "Normal", IsSelectable = false},                        
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset1", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset2", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset3", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.PresetActionDataClass(){Name="Preset4", Height = "Auto", FontWeight = "Normal", IsSelectable = true},
                    };

        /// <summary>
        /// Choices for the output-mode combo box, in fixed order: index 0 Mono, 1 Crossover and 2
        /// Stereo. All three are selectable, and the constructor selects index 0, so Mono shows
        /// until something else changes it. Reordering these rows changes the mode that each index
        /// stands for.
        /// </summary>
        public ObservableCollection<Repository.RepoConfig.DropdownActionDataClass> OutputX_ModeList = new ObservableCollection<Repository.RepoConfig.DropdownActionDataClass>()
                    {
                        new Repository.RepoConfig.DropdownActionDataClass(){Name="Mono", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.DropdownActionDataClass(){Name="Crossover", Height = "22", FontWeight = "Normal", IsSelectable = true},
                        new Repository.RepoConfig.DropdownActionDataClass(){Name="Stereo", Height = "22", FontWeight = "Normal", IsSelectable = true},
                    };

        /// <summary>
        /// Starts as an empty string rather than null, so the first comparison against any
        /// non-empty error text finds a difference and does not throw.
        /// </summary>
        public string LastOperationError = "";  //Used to compare strings that come from shell operations to see if the previous shell operation had the same error

        //Flag for the app to start in local or remote mode, after the app has read the configurations
        public bool OfflineModeFlag = true;

        /// <summary>
        /// Starts as true, so output meant for the developer window is enabled from the first line
        /// of startup unless other code clears this flag.
        /// </summary>
        public bool PrintToDeveloperWindowEnabledFlag = true;

        /// <summary>
        /// The lock only works while every caller locks this same instance, so the field must not
        /// be reassigned after construction. Because it is public, any code with a reference to the
        /// window can take part in the same exclusion.
        /// </summary>
        public object Helper_VolumeSaveSynchroniser_Gate = new object();   //We create this object so we can lock/protect against more than 1 user trying to acquire the same lock   https://stackoverflow.com/questions/32617346/object-synclock-does-not-provide-protection-when-multiple-users-access-same-ob

        //COMBINED----------------------------
        System.IO.Ports.SerialPort CMD_ComPort = new System.IO.Ports.SerialPort();
        /// <summary>
        /// Starts empty. The SerialPort above is created with default settings and is not opened by
        /// its constructor, so a port name has to be chosen before any open or read.
        /// </summary>
        public string CMD_ComPortName = string.Empty;

        /// <summary>
        /// The single live state object for the UI, created with its default constructor before any
        /// repository defaults are applied later in the constructor.
        /// </summary>
        public Repository.RepoConfig.ActiveRepository ActiveRepo = new Repository.RepoConfig.ActiveRepository();   //THIS IS THE STATE VARIABLE BAG OF STUFF THAT RELATES TO THE CURRENT STATE OF THE UI
        /// <summary>
        /// A second, separate instance of the same type as ActiveRepo, so writing to one does not
        /// change the other.
        /// </summary>
        public Repository.RepoConfig.ActiveRepository TempSavedPriorityRepo = new Repository.RepoConfig.ActiveRepository();   //Global repo to save some things for later
        /// <summary>
        /// Each Select call makes a new PresetRepository, so the ten slots are distinct objects and
        /// not ten references to one. Valid indices are 0 to 9, the same count as the ten Preset
        /// rows in each section of the global list.
        /// </summary>
        public Repository.RepoConfig.PresetRepository[] PresetRepo = Enumerable.Range(0, 10).Select(i => new Repository.RepoConfig.PresetRepository()).ToArray(); //make a set of 10 new preset repositories to fill
        /// <summary>
        /// Created empty here; DefaultStatusRepo is called later in the constructor.
        /// </summary>
        public Repository.RepoConfig.StatusRepository StatusRepo = new Repository.RepoConfig.StatusRepository();   //Status settings struct
        /// <summary>
        /// Created with its default constructor when the window is built. Nothing in this
        /// constructor changes it.
        /// </summary>
        public Repository.RepoConfig.SchedulerRepository SchedulerRepo = new Repository.RepoConfig.SchedulerRepository();   //Scheduler settings repo
        /// <summary>
        /// Wallpanel and pager metadata are kept in two separate instances of the same type, so
        /// filling one leaves the other unchanged.
        /// </summary>
        public Repository.RepoConfig.MetadataRepository WallpanelsMetadataRepo = new Repository.RepoConfig.MetadataRepository();  //This stores the config, discovery and capabilty metadata of the netowrk connected wallpanels
        public Repository.RepoConfig.MetadataRepository PagersMetadataRepo = new Repository.RepoConfig.MetadataRepository();  //This stores the config, discovery and capabilty metadata of the netowrk connected pagers

        /// <summary>
        /// Private to MainWindow and starts as true. Only members of this class can read or change
        /// it.
        /// </summary>
        private bool comboBox_Preset_handleFlag = true;

        /// <summary>
        /// Starts empty. List&lt;T&gt; is not synchronized, so if timers or serial events reach it
        /// from other threads, those accesses need their own locking.
        /// </summary>
        public List<FileSystem_XMODEMTransferProperties_Struct> fileSystem_XMODEMTransferQueue = new List<FileSystem_XMODEMTransferProperties_Struct>();

        /// <summary>
        /// Stays null until the constructor assigns it, after InitializeComponent and the default
        /// repositories. Anything that runs earlier in the constructor, such as SplashStart or the
        /// replayed Restore click, sees null here.
        /// </summary>
        public Repository.Helper_NetworkHandler helper_NetworkHandler;

        /// <summary>
        /// Starts as an empty string rather than null, so appending to it or checking its length
        /// works from the first serial read.
        /// </summary>
        public string ComPort_CustomReadLine_SerialBuffer = string.Empty;

        /// <summary>
        /// Runs the startup steps in a fixed order. The splash comes first, then the XAML controls,
        /// then control setup that needs those controls, then the repository defaults and the
        /// network handler, and finally the event subscriptions. Loaded, SizeChanged and
        /// StateChanged handlers run only after this constructor returns.
        /// </summary>
        public MainWindow()
        {
            // The first statement, so this flag is already true when SplashStart and every later
            // step run.
            tag = true;

            ////////////////////////////////////
            //PROGRAM INITIALIZATION STARTS HERE
            ////////////////////////////////////

            SplashStart();  //Load the main splash/init screen

            // Named XAML controls are null until this call returns. SplashStart therefore runs
            // before any named control exists, and every line below that touches a control (the
            // Restore button, the combo boxes, the UpDown tags) must stay after this call. The
            // replayed Restore click uses RaiseEvent, which runs the button's Click handlers at
            // once, on this thread, before the combo boxes are bound.
            InitializeComponent();  //Main Window components init

            // Show the main window in taskbar cloak
            ShowInTaskbar = true;

            // Restore
            button_Restore.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));

            //Bind preset actions to the combobox controls
            comboBox_preset_action_global.ItemsSource = PresetActionDataList_Global;
            // With this path, SelectedValue is the row's Name string. Because slot names repeat,
            // index 6 (recall), 19 (save) and 32 (rename) all give "Preset3", so only
            // SelectedIndex tells the section apart.
            comboBox_preset_action_global.SelectedValuePath = "Name";
            // Set after ItemsSource, so index 0 exists when it is applied. It shows the
            // non-selectable title row, "Global Preset Action", while no action is chosen.
            comboBox_preset_action_global.SelectedIndex = 0;
            // The selection follows the CurrentItem of the collection's default view. Any other
            // selector bound to the same collection with this setting shares that current item.
            comboBox_preset_action_global.IsSynchronizedWithCurrentItem = true;
            // Regenerates the item containers from the freshly bound collection, so the displayed
            // rows match the list after the source and selection are set.
            comboBox_preset_action_global.Items.Refresh();

            // The output-mode combo box gets the same four-step setup as the global preset box:
            // source, value path, initial index and current-item sync.
            comboBox_outputX_mode.ItemsSource = OutputX_ModeList;
            // SelectedValue becomes "Mono", "Crossover" or "Stereo". Unlike the preset names,
            // these are unique, so the value alone names the mode.
            comboBox_outputX_mode.SelectedValuePath = "Name";
            // Index 0 selects Mono as the starting mode.
            comboBox_outputX_mode.SelectedIndex = 0;
            // As with the preset box, the selection tracks the current item of this collection's
            // default view.
            comboBox_outputX_mode.IsSynchronizedWithCurrentItem = true;
            // Refreshed last, after the source, path and index are set, so the first displayed
            // state already shows Mono.
            comboBox_outputX_mode.Items.Refresh();

            //Set the tag values for people trigger controls
            UpDown_volmax_mixoutXinPaging.Tag = (int)Repository.RepoConfig.INDEX_IN_PAGINGINPUT;
            // The Tag holds a boxed int, so code reading it must unbox to exactly int; unboxing to
            // another numeric type throws. The max and min controls of the paging pair get the
            // same value, so the Tag says which input a control belongs to, not which limit it
            // sets.
            UpDown_volmin_mixoutXinPaging.Tag = (int)Repository.RepoConfig.INDEX_IN_PAGINGINPUT;
            // The Tone controls are tagged with INDEX_IN_PAGINGTONE.
            UpDown_volmax_mixoutXinTone.Tag = (int)Repository.RepoConfig.INDEX_IN_PAGINGTONE;
            // As with paging, both limits of the tone pair carry one shared index.
            UpDown_volmin_mixoutXinTone.Tag = (int)Repository.RepoConfig.INDEX_IN_PAGINGTONE;
            // The Message controls are tagged with INDEX_IN_TONEMESSAGE.
            UpDown_volmax_mixoutXinMessage.Tag = (int)Repository.RepoConfig.INDEX_IN_TONEMESSAGE;
            // This completes three pairs, six controls in all, each pair tagged with its own input
            // index.
            UpDown_volmin_mixoutXinMessage.Tag = (int)Repository.RepoConfig.INDEX_IN_TONEMESSAGE;
            
            // Both default calls are static methods on RepoManagement. They run inside the
            // constructor, before Loaded can fire, so their work is done before MainWindow_Loaded
            // runs. The argument is the character 'a'.
            Repository.RepoManagement.DefaultRepo('a');//Make A Default Repository For All Repos That Don't Have A File
            // Runs after the general default call, so status defaults are applied second.
            Repository.RepoManagement.DefaultStatusRepo();

            //Init the network handler for network operations
            helper_NetworkHandler = new Repository.Helper_NetworkHandler();

            // Loaded fires once the window has been laid out for display, which is always after
            // this constructor returns. Subscribing on the last lines is therefore early enough.
            this.Loaded += MainWindow_Loaded;
            // SizeChanged fires on the first layout as well as on later resizes, so
            // MainWindow_Resize also runs once during initial display.
            this.SizeChanged += MainWindow_Resize;

            //Setup Minimize/Restore event
            StateChanged += MainWindow_StateChanged;

        }

        #endregion
    }
}
