/*
 * Stores comma-separated parameter values for outputs and for one mix's input volume limits in the
 * main window's active repository, and returns whether the value was accepted. The bulk setters
 * take one list for all outputs or inputs: they walk them in index order, and the mapper entry for
 * each one decides how many list entries it takes. An entry of 1 takes one value and an entry of 2
 * takes two values. Before the walk, the list length is checked against a count kept in the
 * mapper. The outX setters write a single output chosen by groupX: one entry is copied into both
 * slots, and two entries go one to each slot. Volume values are parsed with the invariant culture
 * and clamped to -96..12, and a flag is true only for the exact text "true".
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;

namespace RallaRex.Repository
{
    //############################################################################################################################################################
    //This class has method used to SET routing settings. These methods insert received values into the RAM repository and sometimes into the mixer_ctrl object too.
    //############################################################################################################################################################
    internal partial class RepoHandler_Set
    {
        //################################################################################### MIX OUT PARAMETERS ######################################################################################

        #region mixout x input

        public static bool RepoSet_active_mixoutXin_volmax(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // result turns true only inside the loop, so it stays false for a null or empty value,
            // a length mismatch, a configuration with no inputs, or an exception before the first
            // input is handled.
            bool result = false;
            try
            {
                // A null or empty value returns false and leaves the repository untouched.
                if ((!string.IsNullOrEmpty(value)))
                {
                    // i is the read position in listValues and j is the input index. They advance
                    // separately, because one input can take zero, one or two entries.
                    int i = 0;
                    List<string> listValues = value.Split(',').ToList<string>();
                    // The list must hold exactly mix_count[groupX] entries for this mix. For
                    // example, with mixoutXin row [1,0,2] and mix_count 3, "a,b,c" gives input 0
                    // the value a, skips input 1, and gives input 2 the values b and c.
                    if (listValues.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.mix_count[groupX])
                    {
                        // Inputs are visited from 0 up to numinput, so the list entries must
                        // follow that input order.
                        for (int j = 0; j < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numinput; j++)
                        {
                            // Mapper entry 1 takes one list value, which goes to volmax[0];
                            // volmax[1] is not written.
                            if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[groupX, j] == 1)
                            {
                                // A value that does not parse leaves the stored limit unchanged,
                                // but its entry is still consumed below, so later entries keep
                                // their positions.
                                if ((float.TryParse(listValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float fParsedValue)))
                                {
                                    // The clamp bounds are inclusive. For example, "15" is stored
                                    // as 12, "-120" as -96, and "-3.5" is kept as it is.
                                    if (fParsedValue < (float)-96) { fParsedValue = (float)-96; }
                                    if (fParsedValue > (float)12) { fParsedValue = (float)12; }
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mixer_mix[groupX, j].volmax[0] = fParsedValue;
                                }
                                // The read position moves only for inputs that took a list entry.
                                ++i;
                            }
                            else if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[groupX, j] == 2)
                            {
                                // Mapper entry 2 takes two consecutive values: the first goes to
                                // slot 0 and the second to slot 1.
                                if ((float.TryParse(listValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float fParsedValue)))
                                {
                                    if (fParsedValue < (float)-96) { fParsedValue = (float)-96; }
                                    if (fParsedValue > (float)12) { fParsedValue = (float)12; }
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mixer_mix[groupX, j].volmax[0] = fParsedValue;
                                }
                                // If the walk needs more entries than the list holds, listValues[i
                                // + 1] throws. The catch below then returns false, and the inputs
                                // already written keep their new values.
                                if ((float.TryParse(listValues[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float fParsedValue1)))
                                {
                                    if (fParsedValue1 < (float)-96) { fParsedValue1 = (float)-96; }
                                    if (fParsedValue1 > (float)12) { fParsedValue1 = (float)12; }
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mixer_mix[groupX, j].volmax[1] = fParsedValue1;
                                }
                                // Two entries were consumed for this input.
                                i = i + 2;
                            }
                            // result is set for every visited input, including inputs whose mapper
                            // entry is neither 1 nor 2; those inputs consume no entries and are
                            // not written.
                            result = true;
                        }
                    }
                }
            }
            catch { }
            // True once at least one input has been visited without an exception.
            return result;
        }

        #endregion

        //################################################################################" OUT PARAMETERS ###########################################################################################

        #region out general

        public static bool RepoSet_active_out_mode(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // This setter returns from inside the try instead of through a result variable. It
            // returns true only after every mode is written and the mapper has been refreshed.
            try
            {
                if ((!string.IsNullOrEmpty(value)))
                {
                    int i = 0;
                    // Here the list length is compared with numoutput rather than a mapper count,
                    // because every output receives a mode whatever its current mapper entry.
                    List<string> listValues = value.Split(',').ToList<string>();
                    if (listValues.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput)
                    {
                        // Modes are stored as given, with no length limit, and output i gets entry
                        // i. For example, with numoutput 2, "a,b" sets output_out[0].mode to "a"
                        // and output_out[1].mode to "b".
                        foreach (string participantMode in listValues)
                        {
                            ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[i].mode = participantMode;
                            ++i;
                        }
                        // The refresh runs once, after the loop, so it sees every new mode already
                        // stored.
                        RepoManagement.UpdateActiveRepositoryMapper();
                        return true;
                    }
                }
            }
            catch { }
            // False for a null or empty value, a count other than numoutput, or an exception
            // thrown while writing or refreshing.
            return false;
        }

        #endregion

        //---------------------------------------------------------------------

        #region out x general

        public static bool RepoSet_active_outX_mode(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Modes up to 20 characters are accepted, including the empty string. With no try
            // block, a null value or a groupX outside output_out throws to the caller instead of
            // returning false.
            if(value.Length <= 20)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].mode = value;
                // The mapper is refreshed here, as in the bulk mode setter.
                RepoManagement.UpdateActiveRepositoryMapper();
                // True after the mode is written and the mapper refreshed.
                return true;
            }
            // A longer mode writes nothing and does not refresh the mapper.
            return false;
        }

        #endregion

        //---------------------------------------------------------------------

        #region out mute

        //out mute set
        public static bool RepoSet_active_out_mute(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Set true after each handled output. An output whose mapper entry is neither 1 nor 2
            // sets it false and stops the walk.
            bool result = false;
            try
            {
                //parse values
                if ((!string.IsNullOrEmpty(value)))
                {
                    int i = 0;
                    // Entries are compared as they are, without trimming or case folding, so "
                    // true" and "True" both count as false.
                    List<string> listValues = value.Split(',').ToList<string>();
                    // The list must hold exactly output_out_count entries; any other count returns
                    // false with nothing written.
                    if (listValues.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out_count)
                    {
                        // Outputs are visited in index order, and each mapped output consumes its
                        // entries in turn.
                        for (int j = 0; j < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; j++)
                        {
                            // Mapper entry 1 takes one entry and writes only mute[0]; mute[1]
                            // keeps its value.
                            if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 1)
                            {
                                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].mute[0] = listValues[i] == "true" ? true : false;
                                // The read position moves past the single entry.
                                ++i;
                            }
                            else if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 2)
                            {
                                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].mute[0] = listValues[i] == "true" ? true : false;
                                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].mute[1] = listValues[i + 1] == "true" ? true : false;
                                // Two entries consumed, slot 0 first.
                                i = i + 2;
                            }
                            else
                            {
                                // Outputs before j are already written, outputs from j on are
                                // untouched, and the method reports false.
                                result = false;
                                break;
                            }
                            // Reached only for outputs with mapper entry 1 or 2.
                            result = true;
                        }
                    }
                }
            }
            catch { }
            // An index past the end of the list is caught above and also ends as false.
            return result;
        }

        //out x mute set
        public static bool RepoSet_active_outX_mute(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // No null check and no try: a null value throws to the caller. An empty string splits
            // into one empty entry, which is not "true", so both slots become false and the method
            // returns true.
            List<string> listValues = value.Split(',').ToList<string>();
            bool result = false;
            // With two entries, slot 0 takes the first and slot 1 takes the second.
            if (listValues.Count == 2)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].mute[0] = listValues[0] == "true" ? true : false;
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].mute[1] = listValues[1] == "true" ? true : false;
                // groupX picks the output. An index outside output_out throws rather than
                // returning false.
                result = true;
            }
            else if (listValues.Count == 1)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].mute[0] = listValues[0] == "true" ? true : false;
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].mute[1] = listValues[0] == "true" ? true : false;
                // A single entry is copied to both slots, so "true" mutes slot 0 and slot 1
                // together.
                result = true;
            }
            // Three or more entries write nothing and return false.
            return result;
        }

        #endregion

        //---------------------------------------------------------------------
        
        #region out invert

        //out invert set
        public static bool RepoSet_active_out_invert(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Walks the outputs in the same way as the mute bulk setter, but writes invert flags.
            // An unmapped output sets result false and stops the walk.
            bool result = false;
            try
            {
                //parse values
                if ((!string.IsNullOrEmpty(value)))
                {
                    int i = 0;
                    // Only the exact text "true" sets a flag. Any other entry, including an empty
                    // one, clears it.
                    List<string> listValues = value.Split(',').ToList<string>();
                    if (listValues.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out_count)
                    {
                        for (int j = 0; j < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; j++)
                        {
                            // Mapper entry 1 writes only invert[0] and consumes one entry.
                            if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 1)
                            {
                                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].invert[0] = listValues[i] == "true" ? true : false;
                                ++i;
                            }
                            else if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 2)
                            {
                                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].invert[0] = listValues[i] == "true" ? true : false;
                                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].invert[1] = listValues[i + 1] == "true" ? true : false;
                                // Mapper entry 2 consumed one entry for each slot.
                                i = i + 2;
                            }
                            else
                            {
                                // Writes made to earlier outputs remain after this break.
                                result = false;
                                break;
                            }
                            result = true;
                        }
                    }
                }
            }
            catch { }
            return result;
        }

        //out x invert set
        public static bool RepoSet_active_outX_invert(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Same shape as the single-output mute setter. A null value throws here, because
            // nothing catches the exception.
            List<string> listValues = value.Split(',').ToList<string>();
            bool result = false;
            if (listValues.Count == 2)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].invert[0] = listValues[0] == "true" ? true : false;
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].invert[1] = listValues[1] == "true" ? true : false;
                // Two entries give each slot its own flag.
                result = true;
            }
            else if (listValues.Count == 1)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].invert[0] = listValues[0] == "true" ? true : false;
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].invert[1] = listValues[0] == "true" ? true : false;
                // One entry sets both invert slots to the same flag.
                result = true;
            }
            // False when the list has more than two entries.
            return result;
        }

        #endregion

        //---------------------------------------------------------------------

        #region out volume

        //out volume set
        public static bool RepoSet_active_out_vol(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // The walk matches the mute setter, but each entry is parsed as a float and clamped
            // before it is stored in vol.
            bool result = false;
            try
            {
                //parse values
                if ((!string.IsNullOrEmpty(value)))
                {
                    int i = 0;
                    // float.TryParse uses the invariant culture, so decimals arrive with a dot and
                    // the comma only splits this list.
                    List<string> listValues = value.Split(',').ToList<string>();
                    // For example, with mapper output_out [1,2,1] and output_out_count 4,
                    // "-3,0,1.5,20" sets output 0 vol[0] to -3, output 1 to 0 and 1.5, and output
                    // 2 vol[0] to 12 after clamping.
                    if (listValues.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out_count)
                    {
                        for (int j = 0; j < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; j++)
                        {
                            // Mapper entry 1 writes only vol[0].
                            if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 1)
                            {
                                // A value that does not parse keeps the stored volume, and its
                                // entry is still consumed.
                                if ((float.TryParse(listValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float fParsedValue)))
                                {
                                    // Inclusive clamp to -96..12 before storing.
                                    if (fParsedValue < (float)-96) { fParsedValue = (float)-96; }
                                    if (fParsedValue > (float)12) { fParsedValue = (float)12; }
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].vol[0] = fParsedValue;
                                }
                                // The read position moves past the one entry.
                                ++i;
                            }
                            else if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 2)
                            {
                                if ((float.TryParse(listValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float fParsedValue)))
                                {
                                    if (fParsedValue < (float)-96) { fParsedValue = (float)-96; }
                                    if (fParsedValue > (float)12) { fParsedValue = (float)12; }
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].vol[0] = fParsedValue;
                                }
                                // The second slot is parsed on its own, so one slot can change
                                // while the other keeps its value.
                                if ((float.TryParse(listValues[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float fParsedValue_1)))
                                {
                                    if (fParsedValue_1 < (float)-96) { fParsedValue_1 = (float)-96; }
                                    if (fParsedValue_1 > (float)12) { fParsedValue_1 = (float)12; }
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].vol[1] = fParsedValue_1;
                                }
                                // Two entries consumed for this output.
                                i = i + 2;
                            }
                            else
                            {
                                // An unmapped output ends the walk with false; outputs already
                                // written keep their new volumes.
                                result = false;
                                break;
                            }
                            // The flag is true again after each handled output.
                            result = true;
                        }
                    }
                }
            }
            catch { }
            // An index past the end of the list throws, is caught above, and gives false.
            return result;
        }

        //out volume max set
        public static bool RepoSet_active_out_volmax(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Same walk, parsing and -96..12 clamp as the volume setter, but the values are stored
            // in volmax.
            bool result = false;
            try
            {
                //parse values
                if ((!string.IsNullOrEmpty(value)))
                {
                    int i = 0;
                    // Parsing uses the invariant culture.
                    List<string> listValues = value.Split(',').ToList<string>();
                    // The length check uses output_out_count, just as the other bulk output
                    // setters do.
                    if (listValues.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out_count)
                    {
                        for (int j = 0; j < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; j++)
                        {
                            // Mapper entry 1 writes only volmax[0].
                            if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 1)
                            {
                                // A value that does not parse leaves the limit unchanged, while
                                // the read position still moves on.
                                if ((float.TryParse(listValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float fParsedValue)))
                                {
                                    // For example, "13" is stored as 12 and "-97" as -96.
                                    if (fParsedValue < (float)-96) { fParsedValue = (float)-96; }
                                    if (fParsedValue > (float)12) { fParsedValue = (float)12; }
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].volmax[0] = fParsedValue;
                                }
                                // One entry consumed.
                                ++i;
                            }
                            else if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 2)
                            {
                                if ((float.TryParse(listValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float fParsedValue)))
                                {
                                    if (fParsedValue < (float)-96) { fParsedValue = (float)-96; }
                                    if (fParsedValue > (float)12) { fParsedValue = (float)12; }
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].volmax[0] = fParsedValue;
                                }
                                // The slot 1 limit is parsed separately from slot 0.
                                if ((float.TryParse(listValues[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float fParsedValue_1)))
                                {
                                    if (fParsedValue_1 < (float)-96) { fParsedValue_1 = (float)-96; }
                                    if (fParsedValue_1 > (float)12) { fParsedValue_1 = (float)12; }
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].volmax[1] = fParsedValue_1;
                                }
                                // Two entries consumed.
                                i = i + 2;
                            }
                            else
                            {
                                // An unmapped output ends the walk; result is false.
                                result = false;
                                break;
                            }
                            // Set true after each handled output.
                            result = true;
                        }
                    }
                }
            }
            catch { }
            // False for null, empty, a wrong length, an unmapped output or an exception.
            return result;
        }

        //out volume min set
        public static bool RepoSet_active_out_volmin(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Same walk as the volume setter, writing volmin. Each value is clamped on its own to
            // -96..12.
            bool result = false;
            try
            {
                //parse values
                if ((!string.IsNullOrEmpty(value)))
                {
                    int i = 0;
                    // Parsing uses the invariant culture.
                    List<string> listValues = value.Split(',').ToList<string>();
                    // The list must match output_out_count exactly.
                    if (listValues.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out_count)
                    {
                        for (int j = 0; j < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; j++)
                        {
                            // Mapper entry 1 writes only volmin[0].
                            if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 1)
                            {
                                // A value that does not parse leaves the stored minimum as it was.
                                if ((float.TryParse(listValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float fParsedValue)))
                                {
                                    // For example, "-200" becomes -96.
                                    if (fParsedValue < (float)-96) { fParsedValue = (float)-96; }
                                    if (fParsedValue > (float)12) { fParsedValue = (float)12; }
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].volmin[0] = fParsedValue;
                                }
                                // One entry consumed.
                                ++i;
                            }
                            else if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 2)
                            {
                                if ((float.TryParse(listValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float fParsedValue)))
                                {
                                    if (fParsedValue < (float)-96) { fParsedValue = (float)-96; }
                                    if (fParsedValue > (float)12) { fParsedValue = (float)12; }
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].volmin[0] = fParsedValue;
                                }
                                // Slot 1 reads the entry right after slot 0.
                                if ((float.TryParse(listValues[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float fParsedValue_1)))
                                {
                                    if (fParsedValue_1 < (float)-96) { fParsedValue_1 = (float)-96; }
                                    if (fParsedValue_1 > (float)12) { fParsedValue_1 = (float)12; }
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].volmin[1] = fParsedValue_1;
                                }
                                // Two entries consumed.
                                i = i + 2;
                            }
                            else
                            {
                                // The walk stops at the first output whose mapper entry is neither
                                // 1 nor 2.
                                result = false;
                                break;
                            }
                            // True after each handled output.
                            result = true;
                        }
                    }
                }
            }
            catch { }
            // Exceptions are caught and end as false.
            return result;
        }

        #endregion

        #region out name

        //out name set
        public static bool RepoSet_active_outX_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Names up to 20 characters are stored as given, including an empty name. A null value
            // throws to the caller, and nothing else is changed.
            if (value.Length <= 20)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].name = value;
                // Unlike the mode setter, a name change does not refresh the mapper.
                return true;
            }
            // A name longer than 20 characters is rejected and nothing is written.
            return false;
        }

        #endregion

        #region out filter

        //enable set
        public static bool RepoSet_active_out_filterX_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // paramX picks which filter of every output is written, so one call updates the same
            // filter index on each mapped output.
            bool result = false;
            try
            {
                //parse values
                if ((!string.IsNullOrEmpty(value)))
                {
                    int i = 0;
                    // Flags are compared with the exact text "true", without trimming.
                    List<string> listValues = value.Split(',').ToList<string>();
                    // The list must hold output_out_count entries.
                    if (listValues.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out_count)
                    {
                        // Outputs are walked in index order.
                        for (int j = 0; j < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; j++)
                        {
                            // Mapper entry 1 writes both enable slots from one entry, whereas the
                            // mute and invert setters write only slot 0 in this case.
                            if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 1)
                            {
                                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].enable[0] = listValues[i] == "true" ? true : false;
                                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].enable[1] = listValues[i] == "true" ? true : false;
                                // One entry consumed for both slots.
                                ++i;
                            }
                            else if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 2)
                            {
                                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].enable[0] = listValues[i] == "true" ? true : false;
                                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].enable[1] = listValues[i + 1] == "true" ? true : false;
                                // Mapper entry 2 consumed two entries, one for each slot.
                                i = i + 2;
                            }
                            else
                            {
                                // The walk stops at an unmapped output and reports false.
                                result = false;
                                break;
                            }
                            // True after each handled output.
                            result = true;
                        }
                    }
                }
            }
            catch { }
            // An index error from a short list or a bad paramX is caught here and gives false.
            return result;
        }

        //out x enable set
        public static bool RepoSet_active_outX_filterX_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // groupX picks the output and paramX the filter. A null value throws, because there is
            // no try.
            List<string> listValues = value.Split(',').ToList<string>();
            bool result = false;
            // Two entries set each enable slot separately.
            if (listValues.Count == 2)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].enable[0] = listValues[0] == "true" ? true : false;
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].enable[1] = listValues[1] == "true" ? true : false;
                // Both slots are written before result becomes true.
                result = true;
            }
            else if (listValues.Count == 1)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].enable[0] = listValues[0] == "true" ? true : false;
                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].enable[1] = listValues[0] == "true" ? true : false;
                // A single entry sets both slots the same way; an empty string clears both.
                result = true;
            }
            // More than two entries return false.
            return result;
        }

        //freq set
        public static bool RepoSet_active_out_filterX_freq(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Filter frequencies are integers and are stored without a range clamp.
            bool result = false;
            try
            {
                //parse values
                if ((!string.IsNullOrEmpty(value)))
                {
                    int i = 0;
                    // tempValue holds the slot 1 frequency for outputs with mapper entry 2.
                    int tempValue = 0;
                    // Entries are split on commas, so a frequency must not contain a thousands
                    // separator.
                    List<string> listValues = value.Split(',').ToList<string>();
                    // The list must hold exactly output_out_count entries.
                    if (listValues.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out_count)
                    {
                        // Outputs are walked in index order; paramX fixes the filter on each one.
                        for (int j = 0; j < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; j++)
                        {
                            // Mapper entry 1 writes the same frequency to both slots.
                            if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 1)
                            {
                                // int.TryParse without a format provider uses the current culture
                                // and integer style, so "1000.5" or "1e3" fail and leave the
                                // frequency unchanged.
                                if ((int.TryParse(listValues[i], out int nParsedValue)))
                                {
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].freq[0] = nParsedValue;
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].freq[1] = nParsedValue;
                                }
                                // The entry is consumed even if it did not parse.
                                ++i;
                            }
                            else if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 2)
                            {
                                // Slot 0 of an entry-2 output takes the first value.
                                if ((int.TryParse(listValues[i], out int nParsedValue)))
                                {
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].freq[0] = nParsedValue;
                                }
                                // Slot 1 is parsed independently, so a bad second value still lets
                                // slot 0 change.
                                if ((int.TryParse(listValues[i + 1], out tempValue)))
                                {
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].freq[1] = tempValue;
                                }
                                // Two entries consumed.
                                i = i + 2;
                            }
                            else
                            {
                                // An unmapped output stops the walk with false.
                                result = false;
                                break;
                            }
                            // True after each handled output.
                            result = true;
                        }
                    }
                }
            }
            catch { }
            // Exceptions such as a short list end as false.
            return result;
        }

        //out x freq set
        public static bool RepoSet_active_outX_filterX_freq(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Because the split is inside the try, a null value is caught here and returns false
            // instead of throwing.
            bool result = false;
            try
            {
                List<string> listValues = value.Split(',').ToList<string>();
                int parsedValue;
                int tempValue = 0;
                // Only one or two entries are accepted.
                if (listValues.Count == 2)
                {
                    // Both entries must parse before anything is written, so "100,x" changes
                    // neither slot.
                    if ((int.TryParse(listValues[0], out parsedValue)) && (int.TryParse(listValues[1], out tempValue)))
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].freq[0] = parsedValue;
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].freq[1] = tempValue;
                        // Both slots are set before result becomes true.
                        result = true;
                    }
                }
                else if (listValues.Count == 1)
                {
                    // A single frequency is copied to both slots, for example "1000" sets freq[0]
                    // and freq[1] to 1000.
                    if (int.TryParse(listValues[0], out parsedValue))
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].freq[0] = parsedValue;
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].freq[1] = parsedValue;
                        // True only after a successful parse.
                        result = true;
                    }
                }
            }
            catch { }
            // More than two entries, or a value that does not parse, gives false.
            return result;
        }

        //gain set
        public static bool RepoSet_active_out_filterX_gain(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Filter gains are parsed as floats with the invariant culture. Unlike the volume
            // setters, they are stored without a range clamp.
            bool result = false;
            try
            {
                //parse values
                if ((!string.IsNullOrEmpty(value)))
                {
                    int i = 0;
                    // fTempValue holds the slot 1 gain for outputs with mapper entry 2.
                    float fTempValue = (float)0;
                    // Parsing uses the invariant culture.
                    List<string> listValues = value.Split(',').ToList<string>();
                    // The list must hold output_out_count entries.
                    if (listValues.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out_count)
                    {
                        for (int j = 0; j < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; j++)
                        {
                            // Outputs are visited in index order.
                            if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 1)
                            {
                                // Mapper entry 1 copies one gain into both slots of filter paramX.
                                if ((float.TryParse(listValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float fParsedValue)))
                                {
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].gain[0] = fParsedValue;
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].gain[1] = fParsedValue;
                                }
                                // The entry is consumed even when the parse fails.
                                ++i;
                            }
                            else if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 2)
                            {
                                // Slot 0 of an entry-2 output takes the first of its two entries.
                                if ((float.TryParse(listValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float fParsedValue)))
                                {
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].gain[0] = fParsedValue;
                                }
                                // Slot 1 is parsed separately from slot 0.
                                if ((float.TryParse(listValues[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out fTempValue)))
                                {
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].gain[1] = fTempValue;
                                }
                                // Two entries consumed.
                                i = i + 2;
                            }
                            else
                            {
                                // The walk stops at an unmapped output and returns false.
                                result = false;
                                break;
                            }
                            // True after each handled output.
                            result = true;
                        }
                    }
                }
            }
            catch { }
            // A short list throws on listValues[i + 1], is caught, and ends as false.
            return result;
        }

        //out x gain set
        public static bool RepoSet_active_outX_filterX_gain(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // A null value is caught by the try and gives false.
            bool result = false;
            try
            {
                // Parsing uses the invariant culture.
                List<string> listValues = value.Split(',').ToList<string>();
                // The parsed values are stored exactly as given, with no clamp.
                float fParsedValue;
                float fTempValue = (float)0;
                // Only one or two entries are accepted.
                if (listValues.Count == 2)
                {
                    // Both entries must parse, or nothing is written.
                    if ((float.TryParse(listValues[0], NumberStyles.Float, CultureInfo.InvariantCulture, out fParsedValue)) && (float.TryParse(listValues[1], NumberStyles.Float, CultureInfo.InvariantCulture, out fTempValue)))
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].gain[0] = fParsedValue;
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].gain[1] = fTempValue;
                        // Both gain slots are written before result becomes true.
                        result = true;
                    }
                }
                else if (listValues.Count == 1)
                {
                    // A single gain is copied to both slots.
                    if (float.TryParse(listValues[0], NumberStyles.Float, CultureInfo.InvariantCulture, out fParsedValue))
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].gain[0] = fParsedValue;
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].gain[1] = fParsedValue;
                        // True only after a successful parse.
                        result = true;
                    }
                }
            }
            catch { }
            // Any other count, or a value that does not parse, returns false.
            return result;
        }

        //out q set
        public static bool RepoSet_active_out_filterX_q(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // The walk matches the gain setter but writes the q values of filter paramX, again
            // without a range clamp.
            bool result = false;
            try
            {
                //parse values
                if ((!string.IsNullOrEmpty(value)))
                {
                    int i = 0;
                    // fTemp holds the slot 1 value for outputs with mapper entry 2.
                    float fTemp = (float)0;
                    // Parsing uses the invariant culture.
                    List<string> listValues = value.Split(',').ToList<string>();
                    // The list length must equal output_out_count.
                    if (listValues.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out_count)
                    {
                        // Outputs are walked in index order.
                        for (int j = 0; j < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; j++)
                        {
                            // Mapper entry 1 mirrors one q value into both slots.
                            if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 1)
                            {
                                // A value that does not parse leaves q unchanged, and the entry is
                                // still consumed.
                                if ((float.TryParse(listValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float fParsedValue)))
                                {
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].q[0] = fParsedValue;
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].q[1] = fParsedValue;
                                }
                                // One entry consumed.
                                ++i;
                            }
                            else if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 2)
                            {
                                // Slot 0 for an output with mapper entry 2.
                                if ((float.TryParse(listValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float fParsedValue)))
                                {
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].q[0] = fParsedValue;
                                }
                                // Slot 1 for the same output, parsed separately.
                                if ((float.TryParse(listValues[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out fTemp)))
                                {
                                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].q[1] = fTemp;
                                }
                                // Two entries consumed.
                                i = i + 2;
                            }
                            else
                            {
                                // An unmapped output ends the walk with false.
                                result = false;
                                break;
                            }
                            // True after each handled output.
                            result = true;
                        }
                    }
                }
            }
            catch { }
            // Exceptions are caught and give false.
            return result;
        }

        //out x q set
        public static bool RepoSet_active_outX_filterX_q(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // A null value is caught and returns false.
            bool result = false;
            try
            {
                // Parsing uses the invariant culture.
                List<string> listValues = value.Split(',').ToList<string>();
                // fParsedValue is assigned by TryParse before it is read.
                float fParsedValue;
                float fTempValue = (float)0;
                // Only one or two entries are accepted.
                if (listValues.Count == 2)
                {
                    // Both entries must parse before either slot is written.
                    if ((float.TryParse(listValues[0], NumberStyles.Float, CultureInfo.InvariantCulture, out fParsedValue)) && (float.TryParse(listValues[1], NumberStyles.Float, CultureInfo.InvariantCulture, out fTempValue)))
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].q[0] = fParsedValue;
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].q[1] = fTempValue;
                        // Both q slots are set before result becomes true.
                        result = true;
                    }
                }
                else if (listValues.Count == 1)
                {
                    // A single q value goes into both slots.
                    if (float.TryParse(listValues[0], NumberStyles.Float, CultureInfo.InvariantCulture, out fParsedValue))
                    {
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].q[0] = fParsedValue;
                        ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].q[1] = fParsedValue;
                        // True only after a successful parse.
                        result = true;
                    }
                }
            }
            catch { }
            // False for three or more entries or a value that does not parse.
            return result;
        }

        //family set
        public static bool RepoSet_active_out_filterX_family(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Filter family entries are stored as plain text, with no parsing or validation.
            bool result = false;
            try
            {
                //parse values
                if ((!string.IsNullOrEmpty(value)))
                {
                    // i is the read position in listValues.
                    int i = 0;
                    // A family name cannot contain a comma, because commas separate the entries.
                    List<string> listValues = value.Split(',').ToList<string>();
                    // The list must hold output_out_count entries.
                    if (listValues.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out_count)
                    {
                        // Outputs are walked in index order for filter paramX.
                        for (int j = 0; j < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; j++)
                        {
                            // Mapper entry 1 copies one entry into both family slots.
                            if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 1)
                            {
                                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].family[0] = listValues[i];
                                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].family[1] = listValues[i];
                                // One entry consumed.
                                ++i;
                            }
                            else if (((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.mapper.output_out[j] == 2)
                            {
                                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].family[0] = listValues[i];
                                ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[j].filter[paramX].family[1] = listValues[i + 1];
                                // Mapper entry 2 consumed two entries, slot 0 first.
                                i = i + 2;
                            }
                            else
                            {
                                // An unmapped output stops the walk and the method reports false.
                                result = false;
                                break;
                            }
                            // True after each handled output.
                            result = true;
                        }
                    }
                }

            }
            catch { }
            // False for null, empty, a wrong length, an unmapped output or an exception.
            return result;
        }

        //out x family set
        public static bool RepoSet_active_outX_filterX_family(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // A null value is caught by the try and gives false.
            bool result = false;
            try
            {
                // An empty string yields one empty entry, which is stored in both family slots,
                // and the method returns true.
                List<string> listValues = value.Split(',').ToList<string>();
                // Two entries give each slot its own family.
                if (listValues.Count == 2)
                {
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].family[0] = listValues[0];
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].family[1] = listValues[1];
                    // Both slots are written before result becomes true.
                    result = true;
                }
                else if (listValues.Count == 1)
                {
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].family[0] = listValues[0];
                    ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.output_out[groupX].filter[paramX].family[1] = listValues[0];
                    // A single entry sets the same family in both slots.
                    result = true;
                }
            }
            catch { }
            // False when the list holds more than two entries or an exception is caught.
            return result;
        }

        #endregion
    }
}
