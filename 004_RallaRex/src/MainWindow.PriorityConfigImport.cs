/*
 * Loads a priority configuration text file from the path given by Helper_ApplicationPathHandler
 * into two priority repositories held by the window, ActiveRepo and TempSavedPriorityRepo. All
 * lines are read and trimmed into a list first, and only then is that list walked in file order.
 * Each line without a '#' is tested against a fixed chain of key strings. The first key found
 * anywhere in the line selects one field, and the value from the int, float or string key-pair
 * helper is written into that field in both repositories. Lines that match no key are ignored, and
 * the reader and stream are closed after every line has been handled.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using RallaRex.Helpers;
using System.Collections;
using Microsoft.Win32;
using System.Net.Http.Headers;
using System.CodeDom.Compiler;

namespace RallaRex
{
    public partial class MainWindow : System.Windows.Window
    {
        //######################################################################################
        //###############################    Priorities    #####################################
        //######################################################################################              
        #region Priorities                 


        public bool Helper_Priority_ReadDownloadedPriorityConfigAndWriteToRepository()
        {
            //-------------------------------------Open and Read Downloaded Config File -------------------
            string ASCII_Config_File_TO_UPLOAD = Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName();
            // Opens the file read-only. FileMode.Open requires the file to exist, so a missing
            // file throws from this constructor and no repository field is touched. Nothing in the
            // method catches that exception, so it reaches the caller.
            FileStream SourceConfig_Stream = new FileStream(ASCII_Config_File_TO_UPLOAD, FileMode.Open, FileAccess.Read);
            // Decodes the file bytes as UTF-8. The reader wraps the stream opened above, and both
            // stay open until the end of the method, after every line has been applied.
            StreamReader SourceConfigFile_SReader = new StreamReader(SourceConfig_Stream, System.Text.Encoding.UTF8);

            // Holds every trimmed line of the file in file order. It is an untyped ArrayList, so
            // each element is turned back into a string through ToString in the second loop. Every
            // element added is a string from ReadLine.
            ArrayList ASCII_Config_File_Lines = new ArrayList();
            // Reused twice: first as the target of ReadLine in the read loop, then as the current
            // line in the processing loop. The empty starting value is overwritten before it is
            // ever read.
            string ascii_line = "";
            // ReadLine returns null only at end of stream, which ends the loop. An empty file
            // leaves the list empty, so neither repository changes and the method still returns
            // true.
            while ((ascii_line = SourceConfigFile_SReader.ReadLine()) != null)
            {
                // Trimming strips leading and trailing white space, so '   M_O_EN=1  ' is stored
                // as 'M_O_EN=1'. Blank lines become empty strings, which contain none of the keys
                // and fall through every branch below.
                ASCII_Config_File_Lines.Add(ascii_line.Trim());
            }
            // Second pass over the buffered lines, in file order. Each matching line overwrites
            // its field, so a key that appears twice leaves the value from its last occurrence in
            // both repositories.
            for (int i = 0; i < ASCII_Config_File_Lines.Count; i++)
            {
                // Gets the current line back as a string from the untyped list.
                ascii_line = ASCII_Config_File_Lines[i].ToString();

                // A '#' anywhere in the line, not only at its start, drops the whole line, so
                // 'M_O_EN=1 # enabled' changes nothing. Lines that pass are tested with Contains,
                // so a key matches wherever it appears in the line. Only the first matching branch
                // of the else-if chain runs. When adding a key, check that no earlier key's text
                // occurs inside it, or the earlier branch will take the line.
                if (!(ascii_line.Contains("#")))  // if not a comment line process it
                {
                    // ========================== Master Override Properties ==================================                
                    if (ascii_line.Contains("M_O_EN="))
                    {
                        // 'M_O_EN=' does not match 'M_O_EN_PAGE=1', because in that line the
                        // character after 'M_O_EN' is '_' and not '='. The trailing '=' in each
                        // key is what keeps it apart from longer keys that share its prefix. The
                        // enable flag goes through the int helper.
                        ActiveRepo.device_priority.masterOverride.enable = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        // The helper is called a second time instead of reusing the first result,
                        // so each repository gets its own parse of the same line. Fields whose
                        // keys are absent from the file keep whatever each repository already
                        // held, so the two repositories match only on the keys the file contains.
                        TempSavedPriorityRepo.device_priority.masterOverride.enable = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_EN_PAGE="))
                    {
                        // Paging enable for the master override goes through the int helper, like
                        // the main enable flag above.
                        ActiveRepo.device_priority.masterOverride.enable_paging = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.enable_paging = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_TRIG_SEL="))
                    {
                        // trigger_select goes through the string helper instead of the int or
                        // float one, so this field receives text rather than a number.
                        ActiveRepo.device_priority.masterOverride.trigger_select = Helper_Priority_GetStringValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.trigger_select = Helper_Priority_GetStringValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_TRIG_GPI1="))
                    {
                        // The eight GPI trigger keys differ only in their digit. M_O_TRIG_GPI1=
                        // through M_O_TRIG_GPI8= map straight to trigger_gpi1 through
                        // trigger_gpi8, with no index arithmetic, and each goes through the int
                        // helper.
                        ActiveRepo.device_priority.masterOverride.trigger_gpi1 = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.trigger_gpi1 = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_TRIG_GPI2="))
                    {
                        // Second GPI trigger flag, int.
                        ActiveRepo.device_priority.masterOverride.trigger_gpi2 = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.trigger_gpi2 = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_TRIG_GPI3="))
                    {
                        // Third GPI trigger flag, int.
                        ActiveRepo.device_priority.masterOverride.trigger_gpi3 = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.trigger_gpi3 = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_TRIG_GPI4="))
                    {
                        // Fourth GPI trigger flag, int.
                        ActiveRepo.device_priority.masterOverride.trigger_gpi4 = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.trigger_gpi4 = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_TRIG_GPI5="))
                    {
                        // Fifth GPI trigger flag, int.
                        ActiveRepo.device_priority.masterOverride.trigger_gpi5 = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.trigger_gpi5 = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_TRIG_GPI6="))
                    {
                        // Sixth GPI trigger flag, int.
                        ActiveRepo.device_priority.masterOverride.trigger_gpi6 = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.trigger_gpi6 = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_TRIG_GPI7="))
                    {
                        // Seventh GPI trigger flag, int.
                        ActiveRepo.device_priority.masterOverride.trigger_gpi7 = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.trigger_gpi7 = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_TRIG_GPI8="))
                    {
                        // Last GPI trigger key. A line such as 'M_O_TRIG_GPI9=1' contains none of
                        // the keys in the chain, so it is passed over without effect.
                        ActiveRepo.device_priority.masterOverride.trigger_gpi8 = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.trigger_gpi8 = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_TRIG_IN_SRC="))
                    {
                        // Trigger input source uses the int helper. The threshold branch that
                        // follows switches to the float helper, and attack and release go back to
                        // int.
                        ActiveRepo.device_priority.masterOverride.trigger_input_source = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.trigger_input_source = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_TRIG_IN_THRES="))
                    {
                        // Threshold is the only trigger-input field read through the float helper.
                        ActiveRepo.device_priority.masterOverride.trigger_input_threshold = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.trigger_input_threshold = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_TRIG_IN_ATCK="))
                    {
                        // Trigger input attack, int.
                        ActiveRepo.device_priority.masterOverride.trigger_input_attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.trigger_input_attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_TRIG_IN_REL="))
                    {
                        // Trigger input release, int. Together with the three branches above, it
                        // completes the trigger-input set of source, threshold, attack and
                        // release.
                        ActiveRepo.device_priority.masterOverride.trigger_input_release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.trigger_input_release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_ACT_SEL="))
                    {
                        // Like trigger_select, action_select goes through the string helper, so it
                        // stores text.
                        ActiveRepo.device_priority.masterOverride.action_select = Helper_Priority_GetStringValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.action_select = Helper_Priority_GetStringValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_ACT_IN_SRC="))
                    {
                        // This branch sits before 'M_O_ACT_IN_SRC_LEVEL=' in the chain and still
                        // does not capture that key. In 'M_O_ACT_IN_SRC_LEVEL=...' the character
                        // after SRC is '_', not '=', so only the level branch below takes that
                        // line.
                        ActiveRepo.device_priority.masterOverride.action_input_source = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.action_input_source = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_ACT_IN_SRC_LEVEL="))
                    {
                        // Source level and the zone master level below are both float fields on
                        // the master override's action input.
                        ActiveRepo.device_priority.masterOverride.action_input_sourcelevel = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.action_input_sourcelevel = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("M_O_ACT_IN_Z_MASTER_LEVEL="))
                    {
                        // Last master-override key. Every master-override field lives under
                        // device_priority.masterOverride in both repositories.
                        ActiveRepo.device_priority.masterOverride.action_input_zonemasterlevel = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.masterOverride.action_input_zonemasterlevel = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }

                    // ========================== SYS Event Properties ==================================                
                    else if (ascii_line.Contains("SYS_EVAC_EN_PAGE="))
                    {
                        // The three system events, evacuate, alert and intruder, share one layout.
                        // The paging and wall-panel enable flags are ints set directly on the
                        // event. Level, attack and release sit under the event's properties
                        // member.
                        ActiveRepo.device_priority.evacuate.enable_paging = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.evacuate.enable_paging = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);

                    }
                    else if (ascii_line.Contains("SYS_EVAC_EN_WP="))
                    {
                        // Wall-panel enable for evacuate, int.
                        ActiveRepo.device_priority.evacuate.enable_wallpanels = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.evacuate.enable_wallpanels = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("SYS_EVAC_LEVEL="))
                    {
                        // Level is the one float in each event's properties, while attack and
                        // release are ints.
                        ActiveRepo.device_priority.evacuate.properties.level = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.evacuate.properties.level = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("SYS_EVAC_ATCK="))
                    {
                        // Evacuate attack, int, under properties.
                        ActiveRepo.device_priority.evacuate.properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.evacuate.properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("SYS_EVAC_REL="))
                    {
                        // Evacuate release, int, which ends the evacuate block.
                        ActiveRepo.device_priority.evacuate.properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.evacuate.properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("SYS_ALERT_EN_PAGE="))
                    {
                        // The alert block mirrors the evacuate block key for key, with SYS_ALERT_
                        // in place of SYS_EVAC_, and writes into device_priority.alert.
                        ActiveRepo.device_priority.alert.enable_paging = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.alert.enable_paging = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("SYS_ALERT_EN_WP="))
                    {
                        // Wall-panel enable for alert, int.
                        ActiveRepo.device_priority.alert.enable_wallpanels = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.alert.enable_wallpanels = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("SYS_ALERT_LEVEL="))
                    {
                        // Alert level, float, under properties.
                        ActiveRepo.device_priority.alert.properties.level = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.alert.properties.level = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("SYS_ALERT_ATCK="))
                    {
                        // Alert attack, int.
                        ActiveRepo.device_priority.alert.properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.alert.properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("SYS_ALERT_REL="))
                    {
                        // Alert release, int.
                        ActiveRepo.device_priority.alert.properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.alert.properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("SYS_INT_EN_PAGE="))
                    {
                        // The intruder block uses the prefix SYS_INT_ and writes into
                        // device_priority.intruder. After it, the chain moves on to per-zone
                        // priorities.
                        ActiveRepo.device_priority.intruder.enable_paging = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.intruder.enable_paging = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("SYS_INT_EN_WP="))
                    {
                        // Wall-panel enable for intruder, int.
                        ActiveRepo.device_priority.intruder.enable_wallpanels = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.intruder.enable_wallpanels = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("SYS_INT_LEVEL="))
                    {
                        // Intruder level, float.
                        ActiveRepo.device_priority.intruder.properties.level = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.intruder.properties.level = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("SYS_INT_ATCK="))
                    {
                        // Intruder attack, int.
                        ActiveRepo.device_priority.intruder.properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.intruder.properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("SYS_INT_REL="))
                    {
                        // Intruder release, int, which ends the system-event keys.
                        ActiveRepo.device_priority.intruder.properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.intruder.properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }

                    // ==========================  Zone Properties ==================================
                    else if (ascii_line.Contains("Z_P_PAGE_Z1="))
                    {
                        // Zone keys end in _Z1 to _Z8 and map to outX index zone minus one, so Z1
                        // writes outX[0] and Z8 writes outX[7]. Each zone takes six int priority
                        // levels: paging, tones, input 1, input 2, input 6 and local. Inputs 3, 4
                        // and 5 have no zone key, so a line such as 'Z_P_IN3_Z1=2' matches no
                        // branch and is ignored.
                        ActiveRepo.device_priority.outX[0].paging_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[0].paging_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_TONE_Z1="))
                    {
                        // Tones priority level for zone 1, int.
                        ActiveRepo.device_priority.outX[0].tones_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[0].tones_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN1_Z1="))
                    {
                        // Input 1 priority for zone 1.
                        ActiveRepo.device_priority.outX[0].input1_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[0].input1_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN2_Z1="))
                    {
                        // Input 2 priority for zone 1.
                        ActiveRepo.device_priority.outX[0].input2_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[0].input2_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN6_Z1="))
                    {
                        // Input 6 priority for zone 1. The zone keys jump from IN2 to IN6.
                        ActiveRepo.device_priority.outX[0].input6_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[0].input6_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_LOC_Z1="))
                    {
                        // Local priority for zone 1, which ends the outX[0] block.
                        ActiveRepo.device_priority.outX[0].local_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[0].local_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("Z_P_PAGE_Z2="))
                    {
                        // Zone 2 writes outX[1]. It has the same six keys as zone 1, with the
                        // suffix _Z2.
                        ActiveRepo.device_priority.outX[1].paging_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[1].paging_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_TONE_Z2="))
                    {
                        // Tones priority, zone 2.
                        ActiveRepo.device_priority.outX[1].tones_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[1].tones_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN1_Z2="))
                    {
                        // Input 1 priority, zone 2.
                        ActiveRepo.device_priority.outX[1].input1_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[1].input1_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN2_Z2="))
                    {
                        // Input 2 priority, zone 2.
                        ActiveRepo.device_priority.outX[1].input2_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[1].input2_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN6_Z2="))
                    {
                        // Input 6 priority, zone 2.
                        ActiveRepo.device_priority.outX[1].input6_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[1].input6_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_LOC_Z2="))
                    {
                        // Local priority, zone 2.
                        ActiveRepo.device_priority.outX[1].local_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[1].local_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("Z_P_PAGE_Z3="))
                    {
                        // Zone 3 writes outX[2]. For example, 'Z_P_LOC_Z3=2' skips every earlier
                        // branch, reaches the local branch of this block, and sets
                        // outX[2].local_prioritylevel in both repositories from the int helper's
                        // result.
                        ActiveRepo.device_priority.outX[2].paging_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[2].paging_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_TONE_Z3="))
                    {
                        // Tones priority, zone 3.
                        ActiveRepo.device_priority.outX[2].tones_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[2].tones_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN1_Z3="))
                    {
                        // Input 1 priority, zone 3.
                        ActiveRepo.device_priority.outX[2].input1_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[2].input1_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN2_Z3="))
                    {
                        // Input 2 priority, zone 3.
                        ActiveRepo.device_priority.outX[2].input2_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[2].input2_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN6_Z3="))
                    {
                        // Input 6 priority, zone 3.
                        ActiveRepo.device_priority.outX[2].input6_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[2].input6_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_LOC_Z3="))
                    {
                        // Local priority, zone 3.
                        ActiveRepo.device_priority.outX[2].local_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[2].local_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("Z_P_PAGE_Z4="))
                    {
                        // Zone 4 writes outX[3], with the suffix _Z4.
                        ActiveRepo.device_priority.outX[3].paging_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[3].paging_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_TONE_Z4="))
                    {
                        // Tones priority, zone 4.
                        ActiveRepo.device_priority.outX[3].tones_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[3].tones_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN1_Z4="))
                    {
                        // Input 1 priority, zone 4.
                        ActiveRepo.device_priority.outX[3].input1_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[3].input1_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN2_Z4="))
                    {
                        // Input 2 priority, zone 4.
                        ActiveRepo.device_priority.outX[3].input2_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[3].input2_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN6_Z4="))
                    {
                        // Input 6 priority, zone 4.
                        ActiveRepo.device_priority.outX[3].input6_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[3].input6_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_LOC_Z4="))
                    {
                        // Local priority, zone 4.
                        ActiveRepo.device_priority.outX[3].local_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[3].local_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("Z_P_PAGE_Z5="))
                    {
                        // Zone 5 writes outX[4], with the suffix _Z5.
                        ActiveRepo.device_priority.outX[4].paging_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[4].paging_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_TONE_Z5="))
                    {
                        // Tones priority, zone 5.
                        ActiveRepo.device_priority.outX[4].tones_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[4].tones_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN1_Z5="))
                    {
                        // Input 1 priority, zone 5.
                        ActiveRepo.device_priority.outX[4].input1_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[4].input1_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN2_Z5="))
                    {
                        // Input 2 priority, zone 5.
                        ActiveRepo.device_priority.outX[4].input2_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[4].input2_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN6_Z5="))
                    {
                        // Input 6 priority, zone 5.
                        ActiveRepo.device_priority.outX[4].input6_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[4].input6_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_LOC_Z5="))
                    {
                        // Local priority, zone 5.
                        ActiveRepo.device_priority.outX[4].local_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[4].local_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }


                    else if (ascii_line.Contains("Z_P_PAGE_Z6="))
                    {
                        // Zone 6 writes outX[5], with the suffix _Z6.
                        ActiveRepo.device_priority.outX[5].paging_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[5].paging_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_TONE_Z6="))
                    {
                        // Tones priority, zone 6.
                        ActiveRepo.device_priority.outX[5].tones_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[5].tones_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN1_Z6="))
                    {
                        // Input 1 priority, zone 6.
                        ActiveRepo.device_priority.outX[5].input1_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[5].input1_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN2_Z6="))
                    {
                        // Input 2 priority, zone 6.
                        ActiveRepo.device_priority.outX[5].input2_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[5].input2_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN6_Z6="))
                    {
                        // Input 6 priority, zone 6.
                        ActiveRepo.device_priority.outX[5].input6_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[5].input6_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_LOC_Z6="))
                    {
                        // Local priority, zone 6.
                        ActiveRepo.device_priority.outX[5].local_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[5].local_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }


                    else if (ascii_line.Contains("Z_P_PAGE_Z7="))
                    {
                        // Zone 7 writes outX[6], with the suffix _Z7.
                        ActiveRepo.device_priority.outX[6].paging_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[6].paging_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_TONE_Z7="))
                    {
                        // Tones priority, zone 7.
                        ActiveRepo.device_priority.outX[6].tones_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[6].tones_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN1_Z7="))
                    {
                        // Input 1 priority, zone 7.
                        ActiveRepo.device_priority.outX[6].input1_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[6].input1_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN2_Z7="))
                    {
                        // Input 2 priority, zone 7.
                        ActiveRepo.device_priority.outX[6].input2_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[6].input2_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN6_Z7="))
                    {
                        // Input 6 priority, zone 7.
                        ActiveRepo.device_priority.outX[6].input6_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[6].input6_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_LOC_Z7="))
                    {
                        // Local priority, zone 7.
                        ActiveRepo.device_priority.outX[6].local_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[6].local_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("Z_P_PAGE_Z8="))
                    {
                        // Zone 8 writes outX[7], the highest index used. Because index 7 is used
                        // directly, outX needs at least eight entries in both repositories before
                        // any _Z8 key is read.
                        ActiveRepo.device_priority.outX[7].paging_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[7].paging_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_TONE_Z8="))
                    {
                        // Tones priority, zone 8.
                        ActiveRepo.device_priority.outX[7].tones_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[7].tones_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN1_Z8="))
                    {
                        // Input 1 priority, zone 8.
                        ActiveRepo.device_priority.outX[7].input1_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[7].input1_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN2_Z8="))
                    {
                        // Input 2 priority, zone 8.
                        ActiveRepo.device_priority.outX[7].input2_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[7].input2_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_IN6_Z8="))
                    {
                        // Input 6 priority, zone 8.
                        ActiveRepo.device_priority.outX[7].input6_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[7].input6_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("Z_P_LOC_Z8="))
                    {
                        // Local priority, zone 8, which ends the zone keys.
                        ActiveRepo.device_priority.outX[7].local_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.outX[7].local_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }

                    // ==========================  Tone Properties ==================================

                    else if (ascii_line.Contains("T_P_SCHED_MSSG="))
                    {
                        // Tone priorities are four ints on device_priority.tones: scheduler
                        // message, bell, chime and GPI message. Their keys begin with T_P_.
                        ActiveRepo.device_priority.tones.scheduler_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.tones.scheduler_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("T_P_BELL="))
                    {
                        // Bell priority level, int. 'P_L_BELL_REL=' does not contain 'T_P_BELL=',
                        // so the level block's bell keys never land here.
                        ActiveRepo.device_priority.tones.bell_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.tones.bell_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("T_P_CHIME="))
                    {
                        // Chime priority level, int.
                        ActiveRepo.device_priority.tones.chime_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.tones.chime_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("T_P_GPI_MSSG="))
                    {
                        // GPI message priority level, int, which ends the tone keys.
                        ActiveRepo.device_priority.tones.gpi_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.tones.gpi_prioritylevel = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }

                    // ==========================  Level Properties ================================

                    else if (ascii_line.Contains("P_L_PAGE_REL="))
                    {
                        // Level properties live under device_priority.config. Paging, scheduler,
                        // bell, chime and GPI message each take only a release (int) and a duck
                        // depth (float). The six inputs and local take threshold, attack, release
                        // and duck depth.
                        ActiveRepo.device_priority.config.paging_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.paging_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_PAGE_DUCK_DEPTH="))
                    {
                        // Paging duck depth goes through the float helper, like every duck depth
                        // in this block.
                        ActiveRepo.device_priority.config.paging_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.paging_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("P_L_SCHED_REL="))
                    {
                        // Scheduler release, int.
                        ActiveRepo.device_priority.config.scheduler_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.scheduler_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_SCHED_DUCK_DEPTH="))
                    {
                        // Scheduler duck depth, float.
                        ActiveRepo.device_priority.config.scheduler_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.scheduler_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("P_L_BELL_REL="))
                    {
                        // Bell release, int.
                        ActiveRepo.device_priority.config.bell_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.bell_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_BELL_DUCK_DEPTH="))
                    {
                        // Bell duck depth, float.
                        ActiveRepo.device_priority.config.bell_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.bell_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("P_L_CHIME_REL="))
                    {
                        // Chime release, int.
                        ActiveRepo.device_priority.config.chime_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.chime_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_CHIME_DUCK_DEPTH="))
                    {
                        // Chime duck depth, float.
                        ActiveRepo.device_priority.config.chime_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.chime_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("P_L_GPI_MSSG_REL="))
                    {
                        // The GPI message keys contain MSSG, so a line written as 'P_L_GPI_REL='
                        // matches nothing. The file must use 'P_L_GPI_MSSG_REL='.
                        ActiveRepo.device_priority.config.gpi_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.gpi_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_GPI_MSSG_DUCK_DEPTH="))
                    {
                        // GPI message duck depth, float.
                        ActiveRepo.device_priority.config.gpi_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.gpi_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("P_L_IN1_THRES="))
                    {
                        // Inputs 1 to 6 each map to their own inputN_properties member. In each,
                        // threshold and duck depth are floats and attack and release are ints.
                        ActiveRepo.device_priority.config.input1_properties.threshold = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input1_properties.threshold = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN1_ATCK="))
                    {
                        // Input 1 attack, int.
                        ActiveRepo.device_priority.config.input1_properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input1_properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN1_REL="))
                    {
                        // Input 1 release, int.
                        ActiveRepo.device_priority.config.input1_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input1_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN1_DUCK_DEPTH="))
                    {
                        // Input 1 duck depth, float.
                        ActiveRepo.device_priority.config.input1_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input1_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("P_L_IN2_THRES="))
                    {
                        // Input 2 threshold, float. Unlike the zone keys, the level keys cover
                        // every input from 1 to 6.
                        ActiveRepo.device_priority.config.input2_properties.threshold = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input2_properties.threshold = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN2_ATCK="))
                    {
                        // Input 2 attack, int.
                        ActiveRepo.device_priority.config.input2_properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input2_properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN2_REL="))
                    {
                        // Input 2 release, int.
                        ActiveRepo.device_priority.config.input2_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input2_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN2_DUCK_DEPTH="))
                    {
                        // Input 2 duck depth, float.
                        ActiveRepo.device_priority.config.input2_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input2_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("P_L_IN3_THRES="))
                    {
                        // Input 3 threshold, float. Input 3 has level keys but no zone priority
                        // key.
                        ActiveRepo.device_priority.config.input3_properties.threshold = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input3_properties.threshold = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN3_ATCK="))
                    {
                        // Input 3 attack, int.
                        ActiveRepo.device_priority.config.input3_properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input3_properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN3_REL="))
                    {
                        // Input 3 release, int.
                        ActiveRepo.device_priority.config.input3_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input3_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN3_DUCK_DEPTH="))
                    {
                        // Input 3 duck depth, float.
                        ActiveRepo.device_priority.config.input3_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input3_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("P_L_IN4_THRES="))
                    {
                        // Input 4 threshold, float.
                        ActiveRepo.device_priority.config.input4_properties.threshold = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input4_properties.threshold = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN4_ATCK="))
                    {
                        // Input 4 attack, int.
                        ActiveRepo.device_priority.config.input4_properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input4_properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN4_REL="))
                    {
                        // Input 4 release, int.
                        ActiveRepo.device_priority.config.input4_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input4_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN4_DUCK_DEPTH="))
                    {
                        // Input 4 duck depth, float.
                        ActiveRepo.device_priority.config.input4_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input4_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }


                    else if (ascii_line.Contains("P_L_IN5_THRES="))
                    {
                        // Input 5 threshold, float.
                        ActiveRepo.device_priority.config.input5_properties.threshold = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input5_properties.threshold = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN5_ATCK="))
                    {
                        // Input 5 attack, int.
                        ActiveRepo.device_priority.config.input5_properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input5_properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN5_REL="))
                    {
                        // Input 5 release, int.
                        ActiveRepo.device_priority.config.input5_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input5_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN5_DUCK_DEPTH="))
                    {
                        // Input 5 duck depth, float.
                        ActiveRepo.device_priority.config.input5_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input5_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("P_L_IN6_THRES="))
                    {
                        // Input 6 threshold, float.
                        ActiveRepo.device_priority.config.input6_properties.threshold = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input6_properties.threshold = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN6_ATCK="))
                    {
                        // Input 6 attack, int.
                        ActiveRepo.device_priority.config.input6_properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input6_properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN6_REL="))
                    {
                        // Input 6 release, int.
                        ActiveRepo.device_priority.config.input6_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input6_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_IN6_DUCK_DEPTH="))
                    {
                        // Input 6 duck depth, float.
                        ActiveRepo.device_priority.config.input6_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.input6_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }

                    else if (ascii_line.Contains("P_L_LOC_THRES="))
                    {
                        // Local threshold, float. Local follows the same four-field layout as the
                        // inputs, under local_properties.
                        ActiveRepo.device_priority.config.local_properties.threshold = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.local_properties.threshold = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_LOC_ATCK="))
                    {
                        // Local attack, int.
                        ActiveRepo.device_priority.config.local_properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.local_properties.attack = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_LOC_REL="))
                    {
                        // Local release, int.
                        ActiveRepo.device_priority.config.local_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.local_properties.release = Helper_Priority_GetIntValueFromKeyPairString(ascii_line);
                    }
                    else if (ascii_line.Contains("P_L_LOC_DUCK_DEPTH="))
                    {
                        // Last key of the chain. A line that reaches here without a match, such as
                        // an unknown key or a plain note without '#', is passed over without error
                        // or message.
                        ActiveRepo.device_priority.config.local_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                        TempSavedPriorityRepo.device_priority.config.local_properties.duckdepth = Helper_Priority_GetFloatValueFromKeyPairString(ascii_line);
                    }

                }
            }


            //-------------------------------------Close Reader -------------------

            SourceConfigFile_SReader.Close();
            // The reader is closed before its underlying stream, and only after every buffered
            // line has been applied.
            SourceConfig_Stream.Close();

            // This is the only return, so the method always returns true once it gets here. Any
            // failure can reach the caller only as an exception, never as a false result.
            return true;
        }

        #endregion
    }
}
