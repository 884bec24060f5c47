/*
 * Static setters parse a text value and write it into the main window's active repository, its
 * status repository or one preset, returning true when the value is taken. Every method shares the
 * same five-argument signature. In the preset methods sectionX picks the preset, groupX and groupY
 * pick the channel or mixer cell, and paramX picks the filter. List setters split or scan one
 * string and walk the device's outputs or inputs, using mapper entries to decide whether a channel
 * takes one token (copied to both slots) or two (one per slot). Where a try block is present,
 * exceptions are swallowed and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http.Headers;
using System.Runtime;
using System.Text.RegularExpressions;
using System.Windows;
using RallaRex;

namespace RallaRex.Repository
{
    partial class RepoHandler_Set
    {
        /// <summary>
        /// Sets both hold slots of output groupX's compressor. "a,b" writes a to slot 0 and b to
        /// slot 1, and "a" writes a to both. In the two-token form both tokens must parse, so
        /// "10,x" writes nothing and returns false. Three or more tokens also return false. A null
        /// value throws inside the try and comes back as false.
        /// </summary>
        public static bool RepoSet_active_outX_compressor_hold(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool retval = false;

            try
            {
                // Split keeps empty tokens, so an empty string becomes one empty token, which then
                // fails int.TryParse and returns false.
                List<string> values = value.Split(',').ToList();
                int result1;
                int result2 = 0;

                if (values.Count == 2)
                {
                    if (int.TryParse(values[0], out result1) == true && int.TryParse(values[1], out result2) == true)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[groupX].compressor.hold[0] = result1;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[groupX].compressor.hold[1] = result2;
                        retval = true;
                    }
                }
                else if (values.Count == 1)
                {
                    if (int.TryParse(values[0], out result1) == true)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[groupX].compressor.hold[0] = result1;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[groupX].compressor.hold[1] = result1;
                        retval = true;
                    }
                }
            }
            catch { }

            return retval;
        }

        /// <summary>
        /// Sets compressor release on every mapped output from one comma list whose length must
        /// equal mapper.output_out_count. Device outputs are walked in order: a mapper entry of 1
        /// takes one token for both slots, and 2 takes two tokens, one per slot. Example: mapper
        /// [1,2,1] with "5,6,7,8" gives output 0 = 5/5, output 1 = 6/7, output 2 = 8/8.
        /// </summary>
        public static bool RepoSet_active_out_compressor_release(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool retval = false;

            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    int result1;
                    int result2 = 0;
                    // j is the read position in values and moves separately from the output index
                    // i, by one or two per output.
                    int j = 0;

                    List<string> values = value.Split(',').ToList();
                    // If output_out_count differs from the sum of mapper entries over numoutput,
                    // values[j] can run past the list. The exception is caught and false is
                    // returned, and outputs visited before that keep their new values.
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
                        {
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[i] == 1)
                            {
                                // A token that fails to parse leaves this output's release
                                // unchanged but still uses its place, so later outputs stay
                                // aligned with their tokens.
                                if (int.TryParse(values[j], out result1) == true)
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[i].compressor.release[0] = result1;
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[i].compressor.release[1] = result1;
                                }
                                j++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[i] == 2)
                            {
                                // With a mapper entry of 2 each slot is parsed on its own, so
                                // "x,7" still sets slot 1 to 7.
                                if (int.TryParse(values[j], out result1) == true)
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[i].compressor.release[0] = result1;
                                }
                                if (int.TryParse(values[j + 1], out result2) == true)
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[i].compressor.release[1] = result2;
                                }
                                j += 2;
                            }
                            else { retval = false; break; }

                            // retval becomes true only after an output is handled, so a device
                            // with zero outputs returns false.
                            retval = true;
                        }
                    }
                }
            }
            catch { }

            return retval;
        }

        /// <summary>
        /// Applies the one-or-two-token rule of the hold setter to output groupX's compressor
        /// release. Both tokens must parse before either slot is written.
        /// </summary>
        public static bool RepoSet_active_outX_compressor_release(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool retval = false;

            try
            {
                List<string> values = value.Split(',').ToList();
                int result1;
                int result2 = 0;

                if (values.Count == 2)
                {
                    if (int.TryParse(values[0], out result1) == true && int.TryParse(values[1], out result2) == true)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[groupX].compressor.release[0] = result1;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[groupX].compressor.release[1] = result2;
                        retval = true;
                    }
                }
                else if (values.Count == 1)
                {
                    if (int.TryParse(values[0], out result1) == true)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[groupX].compressor.release[0] = result1;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[groupX].compressor.release[1] = result1;
                        retval = true;
                    }
                }
            }
            catch { }

            return retval;
        }

        /// <summary>
        /// Writes each mapped output's compressor input level into StatusRepo, while the pairing of
        /// tokens to outputs comes from ActiveRepo's mapper. Numbers are pulled out by regex rather
        /// than split, so separators and surrounding text do not matter. For example, "L:-12 R:-80"
        /// yields -12 and -80.
        /// </summary>
        public static bool RepoSet_active_out_compressor_status_leveli(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    int result;
                    int j = 0;

                    // The pattern also matches decimals such as "-3.5". int.TryParse rejects
                    // those, so that entry leaves its level unchanged but still uses its position.
                    MatchCollection values = Regex.Matches(value, @"[+-]?\d+(\.\d+)?");
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out_count)
                    {
                        // Unlike the ActiveRepo list setters, an output whose mapper entry is
                        // neither 1 nor 2 is passed over without using a value, and the method
                        // still returns true.
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
                        {
                            // A mapper entry of 1 fills only slot 0 here. Slot 1 keeps its
                            // previous value.
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[i] == 1)
                            {
                                if (int.TryParse(values[j].Value, out result) == true)
                                {
                                    // Levels are clamped to -70..12, so -85 is stored as -70 and
                                    // 20 as 12.
                                    if (result < -70) result = -70;
                                    if (result > 12) result = 12;
                                    ((MainWindow)Application.Current.MainWindow).StatusRepo.output_outX_compressor_status[i].leveli[0] = result;
                                }
                                j++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[i] == 2)
                            {
                                if (int.TryParse(values[j].Value, out result) == true)
                                {
                                    if (result < -70) result = -70;
                                    if (result > 12) result = 12;
                                    ((MainWindow)Application.Current.MainWindow).StatusRepo.output_outX_compressor_status[i].leveli[0] = result;
                                }
                                // The second number is clamped on its own and goes to slot 1 of
                                // the same output.
                                if (int.TryParse(values[j + 1].Value, out result) == true)
                                {
                                    if (result < -70) result = -70;
                                    if (result > 12) result = 12;
                                    ((MainWindow)Application.Current.MainWindow).StatusRepo.output_outX_compressor_status[i].leveli[1] = result;
                                }
                                j += 2;
                            }
                        }
                        // True is returned once the count matches, even if some numbers failed to
                        // parse.
                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Mirrors the input-level setter for the compressor output level, with the same regex
        /// scan, the same -70..12 clamp and the same mapper walk into StatusRepo. Only slot 0 is
        /// written for a mapper entry of 1.
        /// </summary>
        public static bool RepoSet_active_out_compressor_status_levelo(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    int result;
                    int j = 0;

                    MatchCollection values = Regex.Matches(value, @"[+-]?\d+(\.\d+)?");
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
                        {
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[i] == 1)
                            {
                                if (int.TryParse(values[j].Value, out result) == true)
                                {
                                    if (result < -70) result = -70;
                                    if (result > 12) result = 12;
                                    ((MainWindow)Application.Current.MainWindow).StatusRepo.output_outX_compressor_status[i].levelo[0] = result;
                                }
                                j++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[i] == 2)
                            {
                                if (int.TryParse(values[j].Value, out result) == true)
                                {
                                    if (result < -70) result = -70;
                                    if (result > 12) result = 12;
                                    ((MainWindow)Application.Current.MainWindow).StatusRepo.output_outX_compressor_status[i].levelo[0] = result;
                                }
                                if (int.TryParse(values[j + 1].Value, out result) == true)
                                {
                                    if (result < -70) result = -70;
                                    if (result > 12) result = 12;
                                    ((MainWindow)Application.Current.MainWindow).StatusRepo.output_outX_compressor_status[i].levelo[1] = result;
                                }
                                j += 2;
                            }
                        }
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Sets the delay enable flag on every mapped output from a comma list, following the same
        /// mapper walk and token count as the release list setter. Only the exact lowercase text
        /// "true" sets a flag, so "True", "1" or " true" all store false.
        /// </summary>
        public static bool RepoSet_active_out_delay_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool retval = false;

            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    int j = 0;

                    List<string> values = value.Split(',').ToList();
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
                        {
                            // A mapper entry of 1 copies one token to both enable slots.
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[i] == 1)
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[i].delay.enable[0] = values[j] == "true" ? true : false;
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[i].delay.enable[1] = values[j] == "true" ? true : false;
                                j++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[i] == 2)
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[i].delay.enable[0] = values[j] == "true" ? true : false;
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[i].delay.enable[1] = values[j + 1] == "true" ? true : false;
                                j += 2;
                            }
                            else { retval = false; break; }

                            retval = true;
                        }
                    }
                }
            }
            catch { }

            return retval;
        }

        /// <summary>
        /// Sets output groupX's delay enable from one or two tokens, with one token copied to both
        /// slots. There is no parse step, so any one- or two-token value is accepted, and any token
        /// other than "true" stores false.
        /// </summary>
        public static bool RepoSet_active_outX_delay_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            List<string> values = value.Split(',').ToList();
            bool retval = false;

            if (values.Count == 2)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[groupX].delay.enable[0] = values[0] == "true" ? true : false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[groupX].delay.enable[1] = values[1] == "true" ? true : false;
                retval = true;
            }
            else if (values.Count == 1)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[groupX].delay.enable[0] = values[0] == "true" ? true : false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[groupX].delay.enable[1] = values[0] == "true" ? true : false;
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// Sets delay time on every mapped output from a comma list, using the same mapper walk as
        /// the release list setter. Example: mapper [2,1] with "3,4,9" gives output 0 = 3/4 and
        /// output 1 = 9/9. A token that does not parse leaves its slot unchanged but still uses its
        /// place.
        /// </summary>
        public static bool RepoSet_active_out_delay_time(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool retval = false;

            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    int result1;
                    int result2 = 0;
                    int j = 0;

                    List<string> values = value.Split(',').ToList();
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
                        {
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[i] == 1)
                            {
                                if (int.TryParse(values[j], out result1) == true)
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[i].delay.time[0] = result1;
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[i].delay.time[1] = result1;
                                }
                                j++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[i] == 2)
                            {
                                if (int.TryParse(values[j], out result1) == true)
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[i].delay.time[0] = result1;
                                }
                                if (int.TryParse(values[j + 1], out result2) == true)
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[i].delay.time[1] = result2;
                                }
                                j += 2;
                            }
                            else { retval = false; break; }

                            retval = true;
                        }
                    }
                }
            }
            catch { }

            return retval;
        }

        /// <summary>
        /// Sets output groupX's delay time from "a,b" (one per slot) or "a" (both slots). Both
        /// tokens must parse in the two-token form, and any other count returns false.
        /// </summary>
        public static bool RepoSet_active_outX_delay_time(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool retval = false;

            try
            {
                List<string> values = value.Split(',').ToList();
                int result1;
                int result2 = 0;

                if (values.Count == 2)
                {
                    if (int.TryParse(values[0], out result1) == true && int.TryParse(values[1], out result2) == true)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[groupX].delay.time[0] = result1;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[groupX].delay.time[1] = result2;
                        retval = true;
                    }
                }
                else if (values.Count == 1)
                {
                    if (int.TryParse(values[0], out result1) == true)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[groupX].delay.time[0] = result1;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[groupX].delay.time[1] = result1;
                        retval = true;
                    }
                }
            }
            catch { }

            return retval;
        }

        /// <summary>
        /// Stores the name of input groupX in preset sectionX unchanged when it has at most 20
        /// characters. Longer names are rejected and leave the old name. An empty string passes.
        /// </summary>
        public static bool RepoSet_presetX_inX_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            if (value.Length <= 20)
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].name = value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts only a one-character mode whose first character is l, n, t, m or s, and stores
        /// the string as passed. For example, "m" is stored, while "x" or "mm" return false.
        /// </summary>
        public static bool RepoSet_presetX_inX_mode(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            if (value.Trim().Length == 1)
            {
                if (value[0] == 'l' || value[0] == 'n' || value[0] == 't' || value[0] == 'm' || value[0] == 's')
                {
                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].mode = value;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Assigns one mode per device input by position. The count must equal numinput from the
        /// active device config. No letter check is made here, so any text in the list is stored.
        /// </summary>
        public static bool RepoSet_presetX_in_mode(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    int i = 0;

                    List<string> values = value.Split(',').ToList();
                    // A count mismatch returns false before any input is touched, so this setter
                    // never writes only part of the list.
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput)
                    {
                        foreach (string v in values)
                        {
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[i].mode = v;
                            i++;
                        }
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Stores the parsed integer as input groupX's frequency. Text that does not parse returns
        /// false and changes nothing.
        /// </summary>
        public static bool RepoSet_presetX_inX_freq(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int result;
            if (int.TryParse(value, out result) == true)
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].freq = result;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Always returns true. Any value other than the exact "true" clears the stereo link flag.
        /// </summary>
        public static bool RepoSet_presetX_inX_stereolink(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].stereolink = value == "true" ? true : false;
            return true;
        }

        /// <summary>
        /// Sets stereo link on every input from a list of exactly numinput flags, applied by
        /// position.
        /// </summary>
        public static bool RepoSet_presetX_in_stereolink(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    int i = 0;

                    List<string> values = value.Split(',').ToList();
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput)
                    {
                        foreach (string v in values)
                        {
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[i].stereolink = v == "true" ? true : false;
                            i++;
                        }
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Sets or clears the phantom flag of input groupX. Only "true" sets it, and the call
        /// always reports success.
        /// </summary>
        public static bool RepoSet_presetX_inX_phantom(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].phantom = value == "true" ? true : false;
            return true;
        }

        /// <summary>
        /// Sets or clears the pad flag of input groupX. Only "true" sets it, and the call always
        /// reports success.
        /// </summary>
        public static bool RepoSet_presetX_inX_pad_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].pad.enable = value == "true" ? true : false;
            return true;
        }

        /// <summary>
        /// Sets pad flags from a list with four fewer entries than there are inputs, because inputs
        /// 6 through 9 take no token.
        /// </summary>
        public static bool RepoSet_presetX_in_pad_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    int i = 0;

                    List<string> values = value.Split(',').ToList();
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput - 4)
                    {
                        foreach (string v in values)
                        {
                            while (i == 8 || i == 9 || i == 6 || i == 7) i++;
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[i].pad.enable = v == "true" ? true : false;
                            i++;
                        }
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// paramX picks the filter of input groupX, and both slots of that filter receive the same
        /// flag.
        /// </summary>
        public static bool RepoSet_presetX_inX_filterX_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].filter[paramX].enable[0] = value == "true" ? true : false;
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].filter[paramX].enable[1] = value == "true" ? true : false;
            return true;
        }

        /// <summary>
        /// Writes one parsed integer frequency to both slots of filter paramX. Nothing changes if
        /// parsing fails.
        /// </summary>
        public static bool RepoSet_presetX_inX_filterX_freq(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int result;
            if (int.TryParse(value, out result) == true)
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].filter[paramX].freq[0] = result;
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].filter[paramX].freq[1] = result;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes one gain value to both slots of filter paramX, and nothing is stored when parsing
        /// fails.
        /// </summary>
        public static bool RepoSet_presetX_inX_filterX_gain(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            float result;
            // float.TryParse uses the invariant culture, so a dot is the decimal separator
            // whatever the machine locale.
            if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) == true)
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].filter[paramX].gain[0] = result;
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].filter[paramX].gain[1] = result;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same invariant-culture parse as gain, so "0.7" parses regardless of machine
        /// locale. The value goes to both slots.
        /// </summary>
        public static bool RepoSet_presetX_inX_filterX_q(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            float result;
            if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) == true)
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].filter[paramX].q[0] = result;
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].filter[paramX].q[1] = result;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies the family text to both slots with no check, so any string, including an empty
        /// one, is stored.
        /// </summary>
        public static bool RepoSet_presetX_inX_filterX_family(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].filter[paramX].family[0] = value;
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].filter[paramX].family[1] = value;
            return true;
        }

        /// <summary>
        /// Writes one parsed integer slope to both filter slots. Text that does not parse returns
        /// false.
        /// </summary>
        public static bool RepoSet_presetX_inX_filterX_slope(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int result;
            if (int.TryParse(value, out result) == true)
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].filter[paramX].slope[0] = result;
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].filter[paramX].slope[1] = result;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies the type text to both slots with no check.
        /// </summary>
        public static bool RepoSet_presetX_inX_filterX_type(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].filter[paramX].type[0] = value;
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].input_in[groupX].filter[paramX].type[1] = value;
            return true;
        }

        /// <summary>
        /// Sets mute on each input feeding mix output groupX in preset sectionX. The expected list
        /// length is that preset's mix_count[groupX], and the mapper.mixoutXin row decides how many
        /// tokens each input takes.
        /// </summary>
        public static bool RepoSet_presetX_mixoutXin_mute(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    int j = 0;

                    List<string> values = value.Split(',').ToList();
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.mix_count[groupX])
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++)
                        {
                            // A mapper entry of 1 writes only slot 0 of the mixer cell.
                            if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.mixoutXin[groupX, i] == 1)
                            {
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mixer_mix[groupX, i].mute[0] = values[j] == "true" ? true : false;
                                j++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.mixoutXin[groupX, i] == 2)
                            {
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mixer_mix[groupX, i].mute[0] = values[j] == "true" ? true : false;
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mixer_mix[groupX, i].mute[1] = values[j + 1] == "true" ? true : false;
                                // Entries other than 1 or 2 are passed over without using a token,
                                // and the method still returns true.
                                j += 2;
                            }
                        }
                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Sets both mute slots of the single mixer cell at output groupX, input groupY from one
        /// flag.
        /// </summary>
        public static bool RepoSet_presetX_mixoutXinY_mute(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mixer_mix[groupX, groupY].mute[0] = value == "true" ? true : false;
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mixer_mix[groupX, groupY].mute[1] = value == "true" ? true : false;
            return true;
        }

        /// <summary>
        /// Sets mix volumes for output groupX from a comma list, with the same mapper walk and
        /// token counting as the mix mute setter. Each value is parsed with the invariant culture
        /// and clamped to -96..12, so "-120.5" is stored as -96 and "15" as 12.
        /// </summary>
        public static bool RepoSet_presetX_mixoutXin_vol(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    float result;
                    int j = 0;

                    List<string> values = value.Split(',').ToList();
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.mix_count[groupX])
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++)
                        {
                            if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.mixoutXin[groupX, i] == 1)
                            {
                                if (float.TryParse(values[j], NumberStyles.Float, CultureInfo.InvariantCulture, out result) == true)
                                {
                                    if (result < -96f) result = -96f;
                                    if (result > 12f) result = 12f;
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mixer_mix[groupX, i].vol[0] = result;
                                }
                                j++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.mixoutXin[groupX, i] == 2)
                            {
                                // With a mapper entry of 2, each slot is parsed and clamped on its
                                // own. A bad first token still leaves the second one to be
                                // applied.
                                if (float.TryParse(values[j], NumberStyles.Float, CultureInfo.InvariantCulture, out result) == true)
                                {
                                    if (result < -96f) result = -96f;
                                    if (result > 12f) result = 12f;
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mixer_mix[groupX, i].vol[0] = result;
                                }

                                if (float.TryParse(values[j + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out result) == true)
                                {
                                    if (result < -96f) result = -96f;
                                    if (result > 12f) result = 12f;
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mixer_mix[groupX, i].vol[1] = result;
                                }
                                j += 2;
                            }
                        }
                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Stores output groupX's mode text unchanged when it has at most 20 characters. There is
        /// no letter check, unlike the single-input mode setter.
        /// </summary>
        public static bool RepoSet_presetX_outX_mode(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            if (value.Length <= 20)
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].mode = value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Assigns one mode per device output by position. The list length must equal the active
        /// device's numoutput.
        /// </summary>
        public static bool RepoSet_presetX_out_mode(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    int i = 0;

                    List<string> values = value.Split(',').ToList();
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput)
                    {
                        foreach (string v in values)
                        {
                            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].mode = v;
                            i++;
                        }
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Sets both mute slots of output groupX from one flag and always returns true.
        /// </summary>
        public static bool RepoSet_presetX_outX_mute(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].mute[0] = value == "true" ? true : false;
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].mute[1] = value == "true" ? true : false;
            return true;
        }

        /// <summary>
        /// Sets mute on every mapped output of preset sectionX. The list length comes from that
        /// preset's mapper.output_out_count, while the loop bound is the active device's numoutput.
        /// </summary>
        public static bool RepoSet_presetX_out_mute(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool retval = false;

            try
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    int j = 0;

                    List<string> values = value.Split(',').ToList();
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
                        {
                            // A mapper entry of 1 writes only slot 0 of the output's mute.
                            if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 1)
                            {
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].mute[0] = values[j] == "true" ? true : false;
                                j++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 2)
                            {
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].mute[0] = values[j] == "true" ? true : false;
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].mute[1] = values[j + 1] == "true" ? true : false;
                                j += 2;
                            }
                            else { retval = false; break; }

                            retval = true;
                        }
                    }
                }
            }
            catch { }

            return retval;
        }

        /// <summary>
        /// Sets both invert slots of output groupX from one flag. Only "true" sets them, and the
        /// call always reports success.
        /// </summary>
        public static bool RepoSet_presetX_outX_invert(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].invert[0] = value == "true" ? true : false;
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].invert[1] = value == "true" ? true : false;
            return true;
        }
    }
}
