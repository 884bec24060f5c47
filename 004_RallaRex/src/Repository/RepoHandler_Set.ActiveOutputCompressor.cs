/*
 * Parses comma-separated or number-bearing text and writes the values into the main window's
 * repositories. It covers filter slope and type, compressor enable, threshold, makeup, ratio,
 * knee, attack and hold in ActiveRepo, and clamped input and output level readings in StatusRepo.
 * Most settings have two setters. One walks every output in device order, taking one field for an
 * output mapped ACTIVE and two for one mapped ACTIVE_S. The other takes one or two fields for the
 * output at index groupX. Every method reaches its data through Application.Current.MainWindow, so
 * ActiveRepo, its mapper and StatusRepo must already be loaded, and a failure partway leaves
 * earlier writes in place.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace RallaRex.Repository
{
    partial class RepoHandler_Set
    {
        /// <summary>
        /// Sets slope slot pair of filter paramX on every output from one comma list. An ACTIVE
        /// output takes one field and copies it into slope[0] and slope[1]; an ACTIVE_S output
        /// takes two fields, for slot 0 and slot 1. With mapper states [ACTIVE, ACTIVE_S, ACTIVE]
        /// and value "12,24,6,18", output 0 gets 12/12, output 1 gets 24/6 and output 2 gets 18/18,
        /// with counter ending at 4.
        /// </summary>
        public static bool RepoSet_active_out_filterX_slope(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // The cast runs before the try block, so a main window of another type throws
            // InvalidCastException to the caller instead of returning false; a null window passes
            // the cast and only fails later, inside the try.
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            // Stays false unless the loop finishes at least one handled output, so with numoutput
            // 0 the method returns false even when the field count matches.
            bool successX = false;
            try
            {
                // Split on an empty string yields one empty field rather than none, so this guard
                // is what turns null and "" into a plain false before the count check.
                if (value != null && value != string.Empty)
                {
                    int flevel_low_out = 0;
                    int flevel_high_out = 0;
                    int counter = 0;
                    // Fields are not trimmed, but int.TryParse accepts surrounding whitespace and
                    // a sign, so "12, -6" parses into 12 and -6.
                    List<string> levels = value.Split(',').ToList();
                    // The field count must equal the mapper's output_out_count exactly, while the
                    // loop consumes one field per ACTIVE and two per ACTIVE_S output. If that
                    // count is larger than what the loop reads, the extra trailing fields are
                    // ignored; if smaller, levels[counter] goes out of range, the catch returns
                    // false, and outputs before that point keep their new values.
                    if (levels.Count == mainWindow.ActiveRepo.mapper.output_out_count)
                    {
                        // Loops over device_config.numoutput and indexes mapper.output_out and
                        // ActiveRepo.output_out at the same position, so both arrays need at least
                        // numoutput entries or the catch ends the walk.
                        for (int i = 0; i < mainWindow.ActiveRepo.device_config.numoutput; i++)
                        {
                            if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE)
                            {
                                // A field that fails to parse leaves both slots as they were, but
                                // counter still advances, so later outputs stay aligned with their
                                // own fields and the method can still return true.
                                if (int.TryParse(levels[counter], out flevel_low_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].filter[paramX].slope[0] = flevel_low_out;
                                    mainWindow.ActiveRepo.output_out[i].filter[paramX].slope[1] = flevel_low_out;
                                }
                                counter++;
                            }
                            else if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE_S)
                            {
                                if (int.TryParse(levels[counter], out flevel_low_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].filter[paramX].slope[0] = flevel_low_out;
                                }
                                // The second field of the pair is parsed independently: "x,18" on
                                // an ACTIVE_S output keeps the old slot 0 and sets slot 1 to 18.
                                if (int.TryParse(levels[counter + 1], out flevel_high_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].filter[paramX].slope[1] = flevel_high_out;
                                }
                                counter = counter + 2;
                            }
                            else
                            {
                                // A mapper state other than ACTIVE or ACTIVE_S stops the walk at
                                // once and returns false. Outputs visited before it already hold
                                // their new slopes.
                                successX = false;
                                break;
                            }
                            // Reset to true after every handled output, so the result says the
                            // walk reached the end or a later output, not that every field parsed.
                            successX = true;
                        }
                    }
                    else
                    {
                        successX = false;
                    }
                }
                else
                {
                    successX = false;
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }
        /// <summary>
        /// Sets slope slot pair of filter paramX on the single output at index groupX. Two fields
        /// go to slot 0 and slot 1; a single field goes to both; any other count, including three
        /// or more, writes nothing and returns false.
        /// </summary>
        public static bool RepoSet_active_outX_filterX_slope(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                // There is no null or empty guard: a null value throws here and the catch returns
                // false, and "" splits into one empty field that fails TryParse, which also
                // returns false.
                List<string> levels = value.Split(',').ToList();
                int lowerX;
                int upperX = 0;
                if (levels.Count == 2) //spved 2 param
                {
                    // The && short-circuits, so if the first field fails the second is never
                    // parsed. Both slots are written together or not at all: "12,x" leaves the
                    // pair untouched and returns false.
                    if (Int32.TryParse(levels[0], out lowerX) && Int32.TryParse(levels[1], out upperX))
                    {
                        // An out-of-range groupX or paramX throws on this first write, before
                        // anything changes, and the catch turns it into false.
                        mainWindow.ActiveRepo.output_out[groupX].filter[paramX].slope[0] = lowerX;
                        mainWindow.ActiveRepo.output_out[groupX].filter[paramX].slope[1] = upperX;
                        successX = true;
                    }
                }
                else if (levels.Count == 1) //spved 1 param
                {
                    if (Int32.TryParse(levels[0], out lowerX))
                    {
                        mainWindow.ActiveRepo.output_out[groupX].filter[paramX].slope[0] = lowerX;
                        mainWindow.ActiveRepo.output_out[groupX].filter[paramX].slope[1] = lowerX;
                        successX = true;

                    }
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }

        /// <summary>
        /// Sets the type slot pair of filter paramX on every output, with the same field layout and
        /// mapper walk as the slope setter. Fields are stored as raw strings without parsing or
        /// trimming, so " lp" keeps its leading space and ",," stores empty strings.
        /// </summary>
        public static bool RepoSet_active_out_filterX_type(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int counter = 0;
                    List<string> levels = value.Split(',').ToList();
                    // Since no field is parsed, only a count mismatch, an index past the field
                    // list or the arrays, or an unknown mapper state can make this setter return
                    // false.
                    if (levels.Count == mainWindow.ActiveRepo.mapper.output_out_count)
                    {
                        for (int i = 0; i < mainWindow.ActiveRepo.device_config.numoutput; i++)
                        {
                            if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE)
                            {
                                // An ACTIVE output gets the same string object in both type slots.
                                mainWindow.ActiveRepo.output_out[i].filter[paramX].type[0] = levels[counter];
                                mainWindow.ActiveRepo.output_out[i].filter[paramX].type[1] = levels[counter];
                                counter++;
                            }
                            else if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE_S)
                            {
                                mainWindow.ActiveRepo.output_out[i].filter[paramX].type[0] = levels[counter];
                                // counter + 1 must still be inside the list; the equality check on
                                // the count does not by itself guarantee that, and an overrun
                                // lands in the catch.
                                mainWindow.ActiveRepo.output_out[i].filter[paramX].type[1] = levels[counter + 1];
                                counter = counter + 2;
                            }
                            else
                            {
                                // An unknown mapper state ends the walk with false; earlier
                                // outputs keep the types already written.
                                successX = false;
                                break;
                            }
                            successX = true;
                        }
                    }
                    else
                    {
                        successX = false;
                    }
                }
                else
                {
                    successX = false;
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }
        /// <summary>
        /// Sets the type pair for the single output at groupX: two fields go to the two slots, one
        /// field to both. An empty value splits into one empty field that is stored in both slots
        /// with a true result, while a null value throws at Split and returns false.
        /// </summary>
        public static bool RepoSet_active_outX_filterX_type(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                List<string> levels = value.Split(',').ToList();
                // Three or more fields match neither branch, so nothing is written and false is
                // returned.
                if (levels.Count == 2) //spved 2 param
                {
                    mainWindow.ActiveRepo.output_out[groupX].filter[paramX].type[0] = levels[0];
                    mainWindow.ActiveRepo.output_out[groupX].filter[paramX].type[1] = levels[1];
                    successX = true;
                }
                else if (levels.Count == 1)
                {
                    mainWindow.ActiveRepo.output_out[groupX].filter[paramX].type[0] = levels[0];
                    mainWindow.ActiveRepo.output_out[groupX].filter[paramX].type[1] = levels[0];
                    successX = true;
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }
        /// <summary>
        /// Fills the status input readings leveli for every output. Numbers are pulled out with a
        /// regex instead of Split, so any non-numeric text separates them: "-12 -3;-40" gives three
        /// matches. The count is checked against mapper.output_in_count, and the walk follows
        /// mapper.output_in states, not output_out.
        /// </summary>
        public static bool RepoSet_active_out_status_leveli(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int flevel_out = 0;
                    int counter = 0;
                    // The pattern takes an optional sign, digits and an optional fraction, so
                    // "-3.5" is one match. int.TryParse rejects the decimal point, so that output
                    // keeps its old reading while counter still moves on.
                    MatchCollection matches = Regex.Matches(value, @"[+-]?\d+(\.\d+)?");
                    // Any text with the wrong number of numeric tokens is rejected before anything
                    // is written, for example two numbers when the mapper expects three.
                    if (matches.Count == mainWindow.ActiveRepo.mapper.output_in_count)
                    {
                        for (int i = 0; i < mainWindow.ActiveRepo.device_config.numoutput; i++)
                        {
                            if (mainWindow.ActiveRepo.mapper.output_in[i] == (int)Repository.RepositoryMapper.OUTPUT_IN.ACTIVE)
                            {
                                if (int.TryParse(matches[counter].Value, out flevel_out))
                                {
                                    // Clamps each reading into the inclusive range -70 to 12: -85
                                    // becomes -70, 20 becomes 12 and -6 stays -6.
                                    if (flevel_out < -70) { flevel_out = -70; }
                                    if (flevel_out > 12) { flevel_out = 12; }
                                    // An ACTIVE output writes only slot 0; leveli[1] is left as it
                                    // was, unlike the ActiveRepo setters that copy one field into
                                    // both slots.
                                    mainWindow.StatusRepo.output_outX_status[i].leveli[0] = flevel_out;
                                }
                                counter++;
                            }
                            else if (mainWindow.ActiveRepo.mapper.output_in[i] == (int)Repository.RepositoryMapper.OUTPUT_IN.ACTIVE_S)
                            {
                                if (int.TryParse(matches[counter].Value, out flevel_out))
                                {
                                    if (flevel_out < -70) { flevel_out = -70; }
                                    if (flevel_out > 12) { flevel_out = 12; }
                                    mainWindow.StatusRepo.output_outX_status[i].leveli[0] = flevel_out;
                                }
                                // The second value of an ACTIVE_S output is clamped on its own and
                                // goes to slot 1.
                                if (int.TryParse(matches[counter + 1].Value, out flevel_out))
                                {
                                    if (flevel_out < -70) { flevel_out = -70; }
                                    if (flevel_out > 12) { flevel_out = 12; }
                                    mainWindow.StatusRepo.output_outX_status[i].leveli[1] = flevel_out;
                                }
                                counter = counter + 2;
                            }
                            else
                            {
                                // An unknown input mapping stops the walk with false, leaving
                                // readings already stored for earlier outputs.
                                successX = false;
                                break;
                            }
                            successX = true;
                        }
                    }
                    else
                    {
                        successX = false;
                    }
                }
                else
                {
                    successX = false;
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }

        /// <summary>
        /// Fills the status output readings levelo, using the same regex extraction and clamping as
        /// leveli. It counts against mapper.output_out_count and follows the mapper.output_out
        /// states.
        /// </summary>
        public static bool RepoSet_active_out_status_levelo(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int flevel_out = 0;
                    int counter = 0;
                    MatchCollection matches = Regex.Matches(value, @"[+-]?\d+(\.\d+)?");
                    // The match count must equal the output-side count; a mismatch returns false
                    // with nothing written.
                    if (matches.Count == mainWindow.ActiveRepo.mapper.output_out_count)
                    {
                        for (int i = 0; i < mainWindow.ActiveRepo.device_config.numoutput; i++)
                        {
                            if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE)
                            {
                                if (int.TryParse(matches[counter].Value, out flevel_out))
                                {
                                    // Same inclusive -70 to 12 clamp: 15 is stored as 12 and -90
                                    // as -70.
                                    if (flevel_out < -70) { flevel_out = -70; }
                                    if (flevel_out > 12) { flevel_out = 12; }
                                    // An ACTIVE output sets levelo[0] only; the second slot keeps
                                    // its previous reading.
                                    mainWindow.StatusRepo.output_outX_status[i].levelo[0] = flevel_out;
                                }
                                counter++;
                            }
                            else if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE_S)
                            {
                                if (int.TryParse(matches[counter].Value, out flevel_out))
                                {
                                    if (flevel_out < -70) { flevel_out = -70; }
                                    if (flevel_out > 12) { flevel_out = 12; }
                                    mainWindow.StatusRepo.output_outX_status[i].levelo[0] = flevel_out;
                                }
                                // A non-integer second token, such as "4.5", skips slot 1 but
                                // keeps slot 0 and the counter step.
                                if (int.TryParse(matches[counter + 1].Value, out flevel_out))
                                {
                                    if (flevel_out < -70) { flevel_out = -70; }
                                    if (flevel_out > 12) { flevel_out = 12; }
                                    mainWindow.StatusRepo.output_outX_status[i].levelo[1] = flevel_out;
                                }
                                counter = counter + 2;
                            }
                            else
                            {
                                successX = false;
                                break;
                            }
                            successX = true;
                        }
                    }
                    else
                    {
                        successX = false;
                    }
                }
                else
                {
                    successX = false;
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }

        /// <summary>
        /// Sets the compressor enable pair on every output from a comma list of flags, with one
        /// field per ACTIVE and two per ACTIVE_S output. A flag is true only when the field equals
        /// "true" exactly, compared case-sensitively and ordinally, so "True", " true" or "1" all
        /// give false. Because no field can fail, every visited output is written.
        /// </summary>
        public static bool RepoSet_active_out_compressor_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int counter = 0;
                    // Fields are not trimmed, so "true, true" sets the second output's flag false
                    // because of the leading space.
                    List<string> param = value.Split(',').ToList();
                    // Besides a count mismatch, only an unknown mapper state or an index overrun
                    // makes this return false.
                    if (param.Count == mainWindow.ActiveRepo.mapper.output_out_count)
                    {
                        for (int i = 0; i < mainWindow.ActiveRepo.device_config.numoutput; i++)
                        {
                            if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE)
                            {
                                mainWindow.ActiveRepo.output_out[i].compressor.enable[0] = param[counter] == "true" ? true : false;
                                mainWindow.ActiveRepo.output_out[i].compressor.enable[1] = param[counter] == "true" ? true : false;
                                counter++;
                            }
                            else if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE_S)
                            {
                                mainWindow.ActiveRepo.output_out[i].compressor.enable[0] = param[counter] == "true" ? true : false;
                                mainWindow.ActiveRepo.output_out[i].compressor.enable[1] = param[counter + 1] == "true" ? true : false;
                                counter = counter + 2;
                            }
                            else
                            {
                                // Outputs before an unknown mapper state keep their new flags when
                                // the walk stops here.
                                successX = false;
                                break;
                            }
                            successX = true;
                        }
                    }
                    else
                    {
                        successX = false;
                    }
                }
                else
                {
                    successX = false;
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }
        /// <summary>
        /// Sets the enable pair for the output at groupX: two fields go to the two slots, one field
        /// to both, any other count writes nothing and returns false.
        /// </summary>
        public static bool RepoSet_active_outX_compressor_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            // There is no try block in this setter, so a null value or an out-of-range groupX
            // throws to the caller instead of producing false.
            List<string> param = value.Split(',').ToList();
            bool successX = false;
            if (param.Count == 2) //spved 2 param
            {
                mainWindow.ActiveRepo.output_out[groupX].compressor.enable[0] = param[0] == "true" ? true : false;
                mainWindow.ActiveRepo.output_out[groupX].compressor.enable[1] = param[1] == "true" ? true : false;
                successX = true;
            }
            else if (param.Count == 1) //spved 1 param
            {
                // "" splits into one empty field, which is not "true", so both slots become false
                // and the method returns true.
                mainWindow.ActiveRepo.output_out[groupX].compressor.enable[0] = param[0] == "true" ? true : false;
                mainWindow.ActiveRepo.output_out[groupX].compressor.enable[1] = param[0] == "true" ? true : false;
                successX = true;
            }
            return successX;
        }

        /// <summary>
        /// Applies compressor thresholds to all outputs. float.TryParse uses the invariant culture,
        /// so the decimal separator is a dot whatever the PC's locale.
        /// </summary>
        public static bool RepoSet_active_out_compressor_threshold(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Same cast before the try: a main window of another type throws to the caller.
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    float level_low_out = 0;
                    float level_high_out = 0;
                    int counter = 0;
                    // Values are split on commas before parsing, so a comma used as a decimal
                    // separator would turn one threshold into two fields and normally fail the
                    // count check.
                    List<string> levels = value.Split(',').ToList();
                    if (levels.Count == mainWindow.ActiveRepo.mapper.output_out_count)
                    {
                        for (int i = 0; i < mainWindow.ActiveRepo.device_config.numoutput; i++)
                        {
                            if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE)
                            {
                                // NumberStyles.Float accepts surrounding whitespace, a leading
                                // sign, a decimal point and an exponent, so " -2.5e1" parses as
                                // -25. A field that fails leaves both slots unchanged while
                                // counter still advances.
                                if (float.TryParse(levels[counter], NumberStyles.Float, CultureInfo.InvariantCulture, out level_low_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.threshold[0] = level_low_out;
                                    mainWindow.ActiveRepo.output_out[i].compressor.threshold[1] = level_low_out;
                                }
                                counter++;
                            }
                            else if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE_S)
                            {
                                // Each half of an ACTIVE_S pair is parsed on its own: "-20,x" sets
                                // slot 0 to -20 and keeps slot 1.
                                if (float.TryParse(levels[counter], NumberStyles.Float, CultureInfo.InvariantCulture, out level_low_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.threshold[0] = level_low_out;
                                }
                                if (float.TryParse(levels[counter + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out level_high_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.threshold[1] = level_high_out;
                                }
                                counter = counter + 2;
                            }
                            else
                            {
                                // An unknown mapper state stops the walk with false, after earlier
                                // outputs were updated.
                                successX = false;
                                break;
                            }
                            successX = true;
                        }
                    }
                    else
                    {
                        successX = false;
                    }
                }
                else
                {
                    successX = false;
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }
        /// <summary>
        /// Sets the threshold pair for the output at groupX. Two fields set the two slots; one
        /// field sets both; other counts write nothing and return false.
        /// </summary>
        public static bool RepoSet_active_outX_compressor_threshold(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                List<string> levels = value.Split(',').ToList();
                float lowerX;
                float upperX = 0;
                if (levels.Count == 2) //spved 2 param
                {
                    // Both fields must parse before either slot is written: "-20,abc" leaves the
                    // pair untouched and returns false.
                    if (float.TryParse(levels[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lowerX) && float.TryParse(levels[1], NumberStyles.Float, CultureInfo.InvariantCulture, out upperX))
                    {
                        mainWindow.ActiveRepo.output_out[groupX].compressor.threshold[0] = lowerX;
                        mainWindow.ActiveRepo.output_out[groupX].compressor.threshold[1] = upperX;
                        successX = true;
                    }
                }
                else if (levels.Count == 1) //spved 1 param
                {
                    if (float.TryParse(levels[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lowerX))
                    {
                        // A single field such as "-18.5" is stored in both slots.
                        mainWindow.ActiveRepo.output_out[groupX].compressor.threshold[0] = lowerX;
                        mainWindow.ActiveRepo.output_out[groupX].compressor.threshold[1] = lowerX;
                        successX = true;

                    }
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }

        /// <summary>
        /// Applies compressor makeup gain to all outputs, with the same layout and
        /// invariant-culture parsing as the thresholds.
        /// </summary>
        public static bool RepoSet_active_out_compressor_makeup(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // The cast happens outside the try, so only failures after it become a false result.
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    float level_low_out = 0;
                    float level_high_out = 0;
                    int counter = 0;
                    // The field count must match mapper.output_out_count exactly, one field per
                    // ACTIVE and two per ACTIVE_S output.
                    List<string> levels = value.Split(',').ToList();
                    if (levels.Count == mainWindow.ActiveRepo.mapper.output_out_count)
                    {
                        for (int i = 0; i < mainWindow.ActiveRepo.device_config.numoutput; i++)
                        {
                            if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE)
                            {
                                // A field that fails to parse keeps that output's makeup while the
                                // walk continues and can still return true.
                                if (float.TryParse(levels[counter], NumberStyles.Float, CultureInfo.InvariantCulture, out level_low_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.makeup[0] = level_low_out;
                                    mainWindow.ActiveRepo.output_out[i].compressor.makeup[1] = level_low_out;
                                }
                                counter++;
                            }
                            else if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE_S)
                            {
                                if (float.TryParse(levels[counter], NumberStyles.Float, CultureInfo.InvariantCulture, out level_low_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.makeup[0] = level_low_out;
                                }
                                // The second ACTIVE_S field goes to slot 1 only, independent of
                                // whether slot 0 parsed.
                                if (float.TryParse(levels[counter + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out level_high_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.makeup[1] = level_high_out;
                                }
                                counter = counter + 2;
                            }
                            else
                            {
                                // An unknown mapper state returns false; makeup already written
                                // for earlier outputs remains.
                                successX = false;
                                break;
                            }
                            successX = true;
                        }
                    }
                    else
                    {
                        successX = false;
                    }
                }
                else
                {
                    successX = false;
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }
        /// <summary>
        /// Sets the makeup pair for the output at groupX, with all-or-nothing parsing of two fields
        /// or one field copied to both slots.
        /// </summary>
        public static bool RepoSet_active_outX_compressor_makeup(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                // A null value throws at Split and is caught; an empty value fails to parse and
                // also returns false.
                List<string> levels = value.Split(',').ToList();
                float lowerX;
                float upperX = 0;
                if (levels.Count == 2) //spved 2 param
                {
                    // The && short-circuit means a bad first field skips the second parse and
                    // writes nothing.
                    if (float.TryParse(levels[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lowerX) && float.TryParse(levels[1], NumberStyles.Float, CultureInfo.InvariantCulture, out upperX))
                    {
                        mainWindow.ActiveRepo.output_out[groupX].compressor.makeup[0] = lowerX;
                        mainWindow.ActiveRepo.output_out[groupX].compressor.makeup[1] = upperX;
                        successX = true;
                    }
                }
                else if (levels.Count == 1) //spved 1 param
                {
                    if (float.TryParse(levels[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lowerX))
                    {
                        mainWindow.ActiveRepo.output_out[groupX].compressor.makeup[0] = lowerX;
                        mainWindow.ActiveRepo.output_out[groupX].compressor.makeup[1] = lowerX;
                        successX = true;

                    }
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }

        /// <summary>
        /// Applies compressor ratios to all outputs. Ratios are parsed as floats, so "2.5" is
        /// accepted whatever the locale.
        /// </summary>
        public static bool RepoSet_active_out_compressor_ratio(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Same cast before the try as the other setters.
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    float level_low_out = 0;
                    float level_high_out = 0;
                    int counter = 0;
                    // Because values are split on commas first, a ratio such as "2.5" must use a
                    // dot.
                    List<string> levels = value.Split(',').ToList();
                    if (levels.Count == mainWindow.ActiveRepo.mapper.output_out_count)
                    {
                        for (int i = 0; i < mainWindow.ActiveRepo.device_config.numoutput; i++)
                        {
                            if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE)
                            {
                                // A ratio that fails to parse leaves both slots unchanged, but the
                                // counter step keeps later fields aligned.
                                if (float.TryParse(levels[counter], NumberStyles.Float, CultureInfo.InvariantCulture, out level_low_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.ratio[0] = level_low_out;
                                    mainWindow.ActiveRepo.output_out[i].compressor.ratio[1] = level_low_out;
                                }
                                counter++;
                            }
                            else if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE_S)
                            {
                                if (float.TryParse(levels[counter], NumberStyles.Float, CultureInfo.InvariantCulture, out level_low_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.ratio[0] = level_low_out;
                                }
                                // For an ACTIVE_S output, "4,8" sets ratio 4 in slot 0 and 8 in
                                // slot 1.
                                if (float.TryParse(levels[counter + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out level_high_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.ratio[1] = level_high_out;
                                }
                                counter = counter + 2;
                            }
                            else
                            {
                                // An unknown mapper state ends the walk with false, keeping
                                // earlier outputs' ratios.
                                successX = false;
                                break;
                            }
                            successX = true;
                        }
                    }
                    else
                    {
                        successX = false;
                    }
                }
                else
                {
                    successX = false;
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }
        /// <summary>
        /// Sets the ratio pair for the output at groupX. Two fields must both parse, while one
        /// field is copied to both slots; any other count returns false untouched.
        /// </summary>
        public static bool RepoSet_active_outX_compressor_ratio(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                List<string> levels = value.Split(',').ToList();
                float lowerX;
                float upperX = 0;
                if (levels.Count == 2) //spved 2 param
                {
                    // If either field fails, neither slot changes: "3,x" returns false with the
                    // old ratios intact.
                    if (float.TryParse(levels[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lowerX) && float.TryParse(levels[1], NumberStyles.Float, CultureInfo.InvariantCulture, out upperX))
                    {
                        mainWindow.ActiveRepo.output_out[groupX].compressor.ratio[0] = lowerX;
                        mainWindow.ActiveRepo.output_out[groupX].compressor.ratio[1] = upperX;
                        successX = true;
                    }
                }
                else if (levels.Count == 1) //spved 1 param
                {
                    if (float.TryParse(levels[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lowerX))
                    {
                        mainWindow.ActiveRepo.output_out[groupX].compressor.ratio[0] = lowerX;
                        mainWindow.ActiveRepo.output_out[groupX].compressor.ratio[1] = lowerX;
                        successX = true;

                    }
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }

        /// <summary>
        /// Sets the compressor knee pair on every output with the same ACTIVE and ACTIVE_S layout,
        /// but parses integers. int.TryParse rejects "2.5", so that output keeps its knee while
        /// counter still advances.
        /// </summary>
        public static bool RepoSet_active_out_compressor_knee(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int level_low_out = 0;
                    int level_high_out = 0;
                    int counter = 0;
                    List<string> levels = value.Split(',').ToList();
                    // The field count must match mapper.output_out_count exactly; a mismatch
                    // writes nothing.
                    if (levels.Count == mainWindow.ActiveRepo.mapper.output_out_count)
                    {
                        for (int i = 0; i < mainWindow.ActiveRepo.device_config.numoutput; i++)
                        {
                            if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE)
                            {
                                if (int.TryParse(levels[counter], out level_low_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.knee[0] = level_low_out;
                                    mainWindow.ActiveRepo.output_out[i].compressor.knee[1] = level_low_out;
                                }
                                counter++;
                            }
                            else if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE_S)
                            {
                                // Slot 0 and slot 1 of an ACTIVE_S output are parsed separately,
                                // so one bad field does not block the other.
                                if (int.TryParse(levels[counter], out level_low_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.knee[0] = level_low_out;
                                }
                                if (int.TryParse(levels[counter + 1], out level_high_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.knee[1] = level_high_out;
                                }
                                counter = counter + 2;
                            }
                            else
                            {
                                // An unknown mapper state returns false after earlier outputs were
                                // already updated.
                                successX = false;
                                break;
                            }
                            successX = true;
                        }
                    }
                    else
                    {
                        successX = false;
                    }
                }
                else
                {
                    successX = false;
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }
        /// <summary>
        /// Sets the knee pair for the output at groupX from one or two integer fields; both must
        /// parse in the two-field case or nothing is written.
        /// </summary>
        public static bool RepoSet_active_outX_compressor_knee(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                List<string> levels = value.Split(',').ToList();
                int lowerX;
                int upperX = 0;
                if (levels.Count == 2) //spved 2 param
                {
                    // "3,x" short-circuits after the second parse fails and leaves both slots as
                    // they were.
                    if (int.TryParse(levels[0], out lowerX) && int.TryParse(levels[1], out upperX))
                    {
                        mainWindow.ActiveRepo.output_out[groupX].compressor.knee[0] = lowerX;
                        mainWindow.ActiveRepo.output_out[groupX].compressor.knee[1] = upperX;
                        successX = true;
                    }
                }
                else if (levels.Count == 1) //spved 1 param
                {
                    if (int.TryParse(levels[0], out lowerX))
                    {
                        mainWindow.ActiveRepo.output_out[groupX].compressor.knee[0] = lowerX;
                        mainWindow.ActiveRepo.output_out[groupX].compressor.knee[1] = lowerX;
                        successX = true;

                    }
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }

        /// <summary>
        /// Sets the compressor attack pair on every output. Fields are integers parsed with
        /// int.TryParse, one per ACTIVE output copied to both slots and two per ACTIVE_S output.
        /// </summary>
        public static bool RepoSet_active_out_compressor_attack(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int level_low_out = 0;
                    int level_high_out = 0;
                    int counter = 0;
                    List<string> levels = value.Split(',').ToList();
                    // With mapper [ACTIVE_S, ACTIVE] the walk reads three fields, so "5,10,20"
                    // gives output 0 attack 5/10 and output 1 attack 20/20.
                    if (levels.Count == mainWindow.ActiveRepo.mapper.output_out_count)
                    {
                        for (int i = 0; i < mainWindow.ActiveRepo.device_config.numoutput; i++)
                        {
                            if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE)
                            {
                                // A non-integer field keeps that output's attack, and the method
                                // still reports true if the walk completes.
                                if (int.TryParse(levels[counter], out level_low_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.attack[0] = level_low_out;
                                    mainWindow.ActiveRepo.output_out[i].compressor.attack[1] = level_low_out;
                                }
                                counter++;
                            }
                            else if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE_S)
                            {
                                if (int.TryParse(levels[counter], out level_low_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.attack[0] = level_low_out;
                                }
                                if (int.TryParse(levels[counter + 1], out level_high_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.attack[1] = level_high_out;
                                }
                                counter = counter + 2;
                            }
                            else
                            {
                                // An unknown mapper state stops with false; attack values written
                                // before it stay.
                                successX = false;
                                break;
                            }
                            successX = true;
                        }
                    }
                    else
                    {
                        successX = false;
                    }
                }
                else
                {
                    successX = false;
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }
        /// <summary>
        /// Sets the attack pair for the output at groupX. Two integer fields set the two slots, one
        /// sets both, and a parse failure or other count writes nothing.
        /// </summary>
        public static bool RepoSet_active_outX_compressor_attack(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                List<string> levels = value.Split(',').ToList();
                int lowerX;
                int upperX = 0;
                if (levels.Count == 2) //spved 2 param
                {
                    // Both fields must parse before either slot is written.
                    if (int.TryParse(levels[0], out lowerX) && int.TryParse(levels[1], out upperX))
                    {
                        mainWindow.ActiveRepo.output_out[groupX].compressor.attack[0] = lowerX;
                        mainWindow.ActiveRepo.output_out[groupX].compressor.attack[1] = upperX;
                        successX = true;
                    }
                }
                else if (levels.Count == 1) //spved 1 param
                {
                    if (int.TryParse(levels[0], out lowerX))
                    {
                        mainWindow.ActiveRepo.output_out[groupX].compressor.attack[0] = lowerX;
                        mainWindow.ActiveRepo.output_out[groupX].compressor.attack[1] = lowerX;
                        successX = true;

                    }
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }

        /// <summary>
        /// Sets the compressor hold pair on every output from integer fields, using the same walk
        /// over the mapper states as attack.
        /// </summary>
        public static bool RepoSet_active_out_compressor_hold(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            bool successX = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int level_low_out = 0;
                    int level_high_out = 0;
                    int counter = 0;
                    List<string> levels = value.Split(',').ToList();
                    // The count check compares against output_out_count; an overrun of counter
                    // past the list is caught and returns false.
                    if (levels.Count == mainWindow.ActiveRepo.mapper.output_out_count)
                    {
                        for (int i = 0; i < mainWindow.ActiveRepo.device_config.numoutput; i++)
                        {
                            if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE)
                            {
                                // A field that fails to parse leaves both hold slots unchanged and
                                // still advances counter.
                                if (int.TryParse(levels[counter], out level_low_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.hold[0] = level_low_out;
                                    mainWindow.ActiveRepo.output_out[i].compressor.hold[1] = level_low_out;
                                }
                                counter++;
                            }
                            else if (mainWindow.ActiveRepo.mapper.output_out[i] == (int)Repository.RepositoryMapper.OUTPUT_OUT.ACTIVE_S)
                            {
                                if (int.TryParse(levels[counter], out level_low_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.hold[0] = level_low_out;
                                }
                                // The ACTIVE_S second field goes to hold[1] on its own.
                                if (int.TryParse(levels[counter + 1], out level_high_out))
                                {
                                    mainWindow.ActiveRepo.output_out[i].compressor.hold[1] = level_high_out;
                                }
                                counter = counter + 2;
                            }
                            else
                            {
                                // An unknown mapper state ends the walk with false; holds already
                                // set for earlier outputs are kept.
                                successX = false;
                                break;
                            }
                            successX = true;
                        }
                    }
                    else
                    {
                        successX = false;
                    }
                }
                else
                {
                    successX = false;
                }
            }
            catch
            {
                successX = false;
            }
            return successX;
        }
    }
}
