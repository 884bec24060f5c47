/*
 * Parses setting strings and writes the values into the main window's ActiveRepo: filter
 * parameters for each input, and mute and volume for mixer routes. Input levels are the exception
 * and go to StatusRepo. Every setter takes (sectionX, groupX, groupY, paramX, value) and returns
 * whether it accepted the string. None of them reads sectionX, and only the single-route mute
 * setter reads groupY. The bulk setters first check the value count against mapper.input_in_count
 * or mapper.mix_count[groupX]. They then walk input indexes 0..numinput-1, and a per-input mode
 * from the mapper decides whether that input takes one value or two, with a shared cursor, count,
 * moving through the list. The single-input setters take one or two values for one input and copy
 * a single value into both slots. Most setters catch exceptions and report them as a false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Text.RegularExpressions;
using System.Globalization;

namespace RallaRex.Repository
{
    partial class RepoHandler_Set
    {     
        /// <summary>
        /// Writes input levels into StatusRepo, not ActiveRepo. A regex pulls signed numbers out of
        /// value, so any non-numeric text between them works as a separator. Each number is clamped
        /// to -70..12; for example, "-80 5 20" yields -70, 5 and 12. A mode-1 input fills only
        /// leveli[0] from one match. A mode-2 input fills leveli[0] and leveli[1] from two matches
        /// in a row.
        /// </summary>
        public static bool RepoSet_active_in_status_leveli(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            try
            {
                // Null or empty input skips all parsing and returns false.
                if (!String.IsNullOrEmpty(value))
                {
                    int tempValue = 0;
                    int count = 0;
                    // The optional fraction keeps a value such as 1.5 as one match, so it still
                    // takes exactly one position in the sequence even though the integer parse
                    // below rejects it.
                    MatchCollection allMatches = Regex.Matches(value, @"[+-]?\d+(\.\d+)?"); // Regex pattern to match positive or negative integers and floats
                    // Exactly input_in_count - 1 matches are required, which matches the loop
                    // never reading a value for input 9. With any other count nothing is written
                    // and false is returned.
                    if (allMatches.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in_count - 1)
                    {
                        // count indexes allMatches and advances only for inputs of mode 1 or 2, so
                        // matches are assigned to those inputs in ascending index order.
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++)
                        {
                            // Input 9 is passed over: its status is not written and no match is
                            // used for it.
                            if (i != 9)
                            {
                                // A mode-1 input takes one match and stores it only in slot 0;
                                // slot 1 keeps its previous level.
                                if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[i] == 1)
                                {
                                    // A match that does not parse as an int, such as 2.5, skips
                                    // the write. count still advances, so later inputs stay
                                    // aligned with their matches.
                                    if (int.TryParse((allMatches[count].Value), out tempValue))
                                    {
                                        // Clamp before storing: -75 becomes -70, 15 becomes 12,
                                        // and values in range pass through unchanged.
                                        if (tempValue < -70)
                                            tempValue = -70;
                                        if (tempValue > 12)
                                            tempValue = 12;
                                        ((MainWindow)Application.Current.MainWindow).StatusRepo.input_inX_status[i].leveli[0] = tempValue;
                                    }
                                    count++;
                                }
                                else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[i] == 2)
                                {
                                    // A mode-2 input takes two matches in a row, the first for
                                    // slot 0 and the second for slot 1, each parsed and clamped on
                                    // its own.
                                    if (int.TryParse((allMatches[count].Value), out tempValue))
                                    {
                                        if (tempValue < -70)
                                            tempValue = -70;
                                        if (tempValue > 12)
                                            tempValue = 12;
                                        ((MainWindow)Application.Current.MainWindow).StatusRepo.input_inX_status[i].leveli[0] = tempValue;
                                    }
                                    count++;
                                    // If fewer matches remain than the modes require, this index
                                    // runs past allMatches; the catch below turns that into a
                                    // false result.
                                    if (int.TryParse((allMatches[count].Value), out tempValue))
                                    {
                                        if (tempValue < -70)
                                            tempValue = -70;
                                        if (tempValue > 12)
                                            tempValue = 12;
                                        ((MainWindow)Application.Current.MainWindow).StatusRepo.input_inX_status[i].leveli[1] = tempValue;
                                    }
                                    count++;
                                }
                            }                            
                        }
                        // Returns true once the count check has passed, even when some matches
                        // failed to parse. An input whose mode is neither 1 nor 2 is skipped
                        // without using a match.
                        return true;
                    }
                }
            }
            catch { }
            // Reached for null or empty input, a wrong match count, or a caught exception.
            return false;
        }


        /// <summary>
        /// Sets the enable pair of filter paramX on every mapped input from a comma-separated token
        /// list. Example with inputs mapped 1 and 2: "true,false,true" gives input 0 true/true and
        /// input 1 false/true.
        /// </summary>
        public static bool RepoSet_active_in_filterX_enable(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            
            // flag becomes true after each handled input and is reset on an unsupported mode, so
            // the result reports how the loop ended; with numinput of zero it stays false.
            bool flag = false;
            try
            {
                // Guards the split below. A null value would throw, and an empty string would
                // still split into one token.
                if (!String.IsNullOrEmpty(value))
                {
                    int count = 0;
                    // Tokens are not trimmed, so " true" with a leading space counts as false.
                    List<String> values = ((value.Split(',')).ToList());
                    // The token count must equal mapper.input_in_count exactly; any other length
                    // writes nothing and returns false.
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++)
                        {
                            // A mode-1 input copies one token into both slots. Only the exact
                            // lowercase token "true" enables; "True", "1" or an empty token all
                            // disable.
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[i] == 1)
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].enable[0] = values[count] == "true" ? true : false;
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].enable[1] = values[count] == "true" ? true : false;
                                count++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[i] == 2)
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].enable[0] = values[count] == "true" ? true : false;
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].enable[1] = values[count + 1] == "true" ? true : false;
                                // A mode-2 input uses two tokens, one per slot, so the cursor
                                // moves by two.
                                count += 2;
                            }
                            else
                            {
                                //not suppoterd device
                                flag = false;
                                // Any mapper value other than 1 or 2, including 0, stops the loop
                                // and returns false. Inputs visited before it keep what was
                                // already written to them.
                                break;
                            }
                            flag = true;
                        }
                    }
                }
            }
            catch { }
            // If an exception is caught partway through, flag keeps the value set by the last
            // input that completed.
            return flag;
        }

        /// <summary>
        /// Sets the enable pair of one input, with groupX as the input index and paramX as the
        /// filter index. Two tokens go to slots 0 and 1, and one token goes to both. There is no
        /// try block, so a null value or an out-of-range index throws to the caller instead of
        /// returning false.
        /// </summary>
        public static bool RepoSet_active_inX_filterX_enable(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            // An empty string splits into one empty token. It lands in the single-token branch,
            // disables both slots and returns true.
            List<String> values = ((value.Split(',')).ToList());
            bool flag = false;
            // Three or more tokens write nothing and leave flag false.
            if (values.Count == 2)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].enable[0] = values[0] == "true" ? true : false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].enable[1] = values[1] == "true" ? true : false;
                flag = true;
            }
            else if (values.Count == 1)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].enable[0] = values[0] == "true" ? true : false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].enable[1] = values[0] == "true" ? true : false;
                flag = true;
            }
            return flag;
        }


        /// <summary>
        /// Stores integer frequencies for filter paramX on every mapped input, using the same count
        /// check, mode rules and cursor as the bulk enable setter. A token that int.TryParse
        /// rejects, such as 1000.5, leaves its slot unchanged, still uses its position, and does
        /// not stop a true result.
        /// </summary>
        public static bool RepoSet_active_in_filterX_freq(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            bool flag = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    int val0;
                    int val1 = 0;
                    int count = 0;
                    List<String> values = ((value.Split(',')).ToList());
                    // The list length must equal mapper.input_in_count before any input is
                    // touched.
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++)
                        {
                            // For a mode-1 input, the parsed frequency is mirrored into both
                            // slots, and only if it parses.
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[i] == 1)
                            {
                                if (int.TryParse(values[count], out val0))
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].freq[0] = val0;
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].freq[1] = val0;
                                }
                                count++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[i] == 2)
                            {
                                // For a mode-2 input, the two slots are parsed separately, so one
                                // can update while the other keeps its old frequency.
                                if (int.TryParse(values[count], out val0))
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].freq[0] = val0;
                                }
                                if (int.TryParse(values[count + 1], out val1))
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].freq[1] = val1;
                                }
                                count += 2;
                            }
                            else
                            {
                                //not suppoterd device
                                flag = false;
                                // An unsupported mode ends the walk with false after the earlier
                                // inputs were already updated.
                                break;
                            }
                            flag = true;
                        }
                    }
                }
            }
            catch { }
            return flag;
        }

        /// <summary>
        /// Sets the frequency pair of one input. With two tokens, both must parse as int or neither
        /// slot changes and false is returned; the &amp;&amp; also skips the second parse when the
        /// first fails. A single token is mirrored into both slots.
        /// </summary>
        public static bool RepoSet_active_inX_filterX_freq(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            bool flag = false;
            try
            {
                // A null value throws here; unlike the single-input enable setter, the throw is
                // caught and gives false. An empty value becomes one empty token that fails to
                // parse.
                List<String> values = ((value.Split(',')).ToList());
                int val0;
                int val1 = 0;
                if (values.Count == 2)
                {
                    // Writes happen only after both parses succeed, so a pair is never
                    // half-applied.
                    if (int.TryParse(values[0], out val0) && int.TryParse(values[1], out val1))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].freq[0] = val0;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].freq[1] = val1;
                        flag = true;
                    }
                }
                else if (values.Count == 1)
                {
                    if (int.TryParse(values[0], out val0))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].freq[0] = val0;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].freq[1] = val0;
                        flag = true;
                    }
                }

            }
            catch { }
            return flag;
        }


        /// <summary>
        /// Applies filter gains for all inputs as floats parsed with the invariant culture, so the
        /// decimal separator is a dot on any machine locale. No clamping is done here, unlike the
        /// volume setters.
        /// </summary>
        public static bool RepoSet_active_in_filterX_gain(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            // Follows the same walk, cursor and per-slot partial updates as the bulk frequency
            // setter, differing only in the number type.
            bool flag = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    float val0;
                    float val1 = 0;
                    int count = 0;
                    // Splitting on commas happens before parsing, so a comma can only ever be a
                    // list separator, never a decimal mark.
                    List<String> values = ((value.Split(',')).ToList());
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++)
                        {
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[i] == 1)
                            {
                                // NumberStyles.Float accepts forms such as -3.5, +2 or 1e1 with
                                // surrounding whitespace, but not thousands separators. The
                                // invariant culture makes "2.5" parse the same on a machine whose
                                // locale uses a decimal comma.
                                if (float.TryParse(values[count], NumberStyles.Float, CultureInfo.InvariantCulture, out val0))
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].gain[0] = val0;
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].gain[1] = val0;
                                }
                                count++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[i] == 2)
                            {
                                // For a mode-2 input, each slot's gain parses on its own; a bad
                                // token keeps that slot's old gain but still uses its position.
                                if (float.TryParse(values[count], NumberStyles.Float, CultureInfo.InvariantCulture, out val0))
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].gain[0] = val0;
                                }
                                if (float.TryParse(values[count + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out val1))
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].gain[1] = val1;
                                }
                                count += 2;
                            }
                            else
                            {
                                //not suppoterd device
                                flag = false;
                                // An unsupported mapper value stops the loop and returns false,
                                // with earlier inputs already updated.
                                break;
                            }
                            flag = true;
                        }
                    }
                }
            }
            catch { }
            return flag;
        }

        /// <summary>
        /// Sets the gain pair of one input from one or two invariant-culture floats. With two
        /// tokens, both must parse or nothing changes. A lone token goes into both slots. Any other
        /// token count returns false.
        /// </summary>
        public static bool RepoSet_active_inX_filterX_gain(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            bool flag = false;
            try
            {
                List<String> values = ((value.Split(',')).ToList());
                float val0;
                float val1 = 0;
                if (values.Count == 2)
                {
                    // Both floats are parsed before either slot is written, so on failure the
                    // previous pair stays intact.
                    if (float.TryParse(values[0], NumberStyles.Float, CultureInfo.InvariantCulture, out val0) && float.TryParse(values[1], NumberStyles.Float, CultureInfo.InvariantCulture, out val1))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].gain[0] = val0;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].gain[1] = val1;
                        flag = true;
                    }
                }
                else if (values.Count == 1)
                {
                    if (float.TryParse(values[0], NumberStyles.Float, CultureInfo.InvariantCulture, out val0))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].gain[0] = val0;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].gain[1] = val0;
                        flag = true;
                    }
                }

            }
            catch { }
            return flag;
        }


        /// <summary>
        /// Stores float q values for filter paramX on every mapped input, parsed with the invariant
        /// culture like the gains, with the same count check, mode rules and per-slot partial
        /// updates.
        /// </summary>
        public static bool RepoSet_active_in_filterX_q(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            bool flag = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    float val0;
                    float val1 = 0;
                    int count = 0;
                    List<String> values = ((value.Split(',')).ToList());
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++)
                        {
                            // For a mode-1 input, one q value is mirrored into both slots if it
                            // parses; otherwise both keep their old values.
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[i] == 1)
                            {
                                if (float.TryParse(values[count], NumberStyles.Float, CultureInfo.InvariantCulture, out val0))
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].q[0] = val0;
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].q[1] = val0;
                                }
                                count++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[i] == 2)
                            {
                                if (float.TryParse(values[count], NumberStyles.Float, CultureInfo.InvariantCulture, out val0))
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].q[0] = val0;
                                }
                                // The second slot of a mode-2 input reads the token right after
                                // the first; a failed parse here leaves q[1] alone while q[0] may
                                // already have changed.
                                if (float.TryParse(values[count + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out val1))
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].q[1] = val1;
                                }
                                count += 2;
                            }
                            else
                            {
                                //not suppoterd device
                                flag = false;
                                // An unsupported mode ends the walk with false and leaves earlier
                                // writes in place.
                                break;
                            }
                            flag = true;
                        }
                    }
                }
            }
            catch { }
            return flag;
        }

        /// <summary>
        /// Sets the q pair of one input, with groupX as the input and paramX as the filter. Two
        /// tokens must both parse or neither slot is written. A single token is copied to both
        /// slots.
        /// </summary>
        public static bool RepoSet_active_inX_filterX_q(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            bool flag = false;
            try
            {
                List<String> values = ((value.Split(',')).ToList());
                float val0;
                float val1 = 0;
                if (values.Count == 2)
                {
                    if (float.TryParse(values[0], NumberStyles.Float, CultureInfo.InvariantCulture, out val0) && float.TryParse(values[1], NumberStyles.Float, CultureInfo.InvariantCulture, out val1))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].q[0] = val0;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].q[1] = val1;
                        flag = true;
                    }
                }
                else if (values.Count == 1)
                {
                    if (float.TryParse(values[0], NumberStyles.Float, CultureInfo.InvariantCulture, out val0))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].q[0] = val0;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].q[1] = val0;
                        flag = true;
                    }
                }

            }
            catch { }
            return flag;
        }

        /// <summary>
        /// Stores raw tokens as family strings for filter paramX on every mapped input, without
        /// parsing or validation. The only paths to false are an empty value, a length mismatch, an
        /// unsupported mode or a caught exception. Tokens keep any surrounding spaces.
        /// </summary>
        public static bool RepoSet_active_in_filterX_family(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            bool flag = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    int count = 0;
                    List<String> values = ((value.Split(',')).ToList());
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++)
                        {
                            // A mode-1 input stores the same token in both slots; a mode-2 input
                            // stores two tokens in a row.
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[i] == 1)
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].family[0] = values[count];
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].family[1] = values[count];
                                count++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[i] == 2)
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].family[0] = values[count];
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].family[1] = values[count + 1];
                                count += 2;
                            }
                            else
                            {
                                //not suppoterd device
                                flag = false;
                                // An unsupported mode stops here, and the inputs already visited
                                // keep their new family strings.
                                break;
                            }
                            flag = true;
                        }
                    }
                }
            }
            catch { }
            return flag;
        }

        /// <summary>
        /// Sets the family pair of one input from one or two raw tokens. Because nothing is parsed,
        /// an empty value stores an empty string in both slots and still returns true.
        /// </summary>
        public static bool RepoSet_active_inX_filterX_family(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            bool flag = false;
            try
            {
                List<String> values = ((value.Split(',')).ToList());
                // More than two tokens write nothing and return false.
                if (values.Count == 2)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].family[0] = values[0];
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].family[1] = values[1];
                    flag = true;
                }
                else if (values.Count == 1)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].family[0] = values[0];
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].family[1] = values[0];
                    flag = true;
                }

            }
            catch { }
            return flag;
        }

        /// <summary>
        /// Stores integer slope values for filter paramX on every mapped input, with the same count
        /// check, mode rules and per-slot partial updates as the bulk frequency setter.
        /// </summary>
        public static bool RepoSet_active_in_filterX_slope(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            bool flag = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    int val0;
                    int val1 = 0;
                    int count = 0;
                    List<String> values = ((value.Split(',')).ToList());
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++)
                        {
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[i] == 1)
                            {
                                // For a mode-1 input, one slope is mirrored into both slots when
                                // it parses as an int; a token like 12.5 is rejected and both
                                // slots stay as they were.
                                if (int.TryParse(values[count], out val0))
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].slope[0] = val0;
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].slope[1] = val0;
                                }
                                count++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[i] == 2)
                            {
                                if (int.TryParse(values[count], out val0))
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].slope[0] = val0;
                                }
                                // For a mode-2 input, the second slope comes from the next token
                                // and is applied independently of the first.
                                if (int.TryParse(values[count + 1], out val1))
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].slope[1] = val1;
                                }
                                count += 2;
                            }
                            else
                            {
                                //not suppoterd device
                                flag = false;
                                // An unsupported mode ends the walk with false after earlier
                                // inputs were already written.
                                break;
                            }
                            flag = true;
                        }
                    }
                }
            }
            catch { }
            return flag;
        }

        /// <summary>
        /// Sets the slope pair of one input. Two tokens must both parse as int or nothing changes.
        /// A single token is mirrored into both slots.
        /// </summary>
        public static bool RepoSet_active_inX_filterX_slope(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            bool flag = false;
            try
            {
                List<String> values = ((value.Split(',')).ToList());
                int val0;
                int val1 = 0;
                if (values.Count == 2)
                {
                    if (int.TryParse(values[0], out val0) && int.TryParse(values[1], out val1))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].slope[0] = val0;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].slope[1] = val1;
                        flag = true;
                    }
                }
                else if (values.Count == 1)
                {
                    if (int.TryParse(values[0], out val0))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].slope[0] = val0;
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].slope[1] = val0;
                        flag = true;
                    }
                }

            }
            catch { }
            return flag;
        }


        /// <summary>
        /// Stores raw tokens as type strings for filter paramX on every mapped input, with the same
        /// layout and failure paths as the bulk family setter.
        /// </summary>
        public static bool RepoSet_active_in_filterX_type(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            bool flag = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    int count = 0;
                    List<String> values = ((value.Split(',')).ToList());
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++)
                        {
                            // A mode-1 input stores one token in both slots; a mode-2 input uses
                            // two tokens, one per slot.
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[i] == 1)
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].type[0] = values[count];
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].type[1] = values[count];
                                count++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[i] == 2)
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].type[0] = values[count];
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].filter[paramX].type[1] = values[count + 1];
                                count += 2;
                            }
                            else
                            {
                                //not suppoterd device
                                flag = false;
                                // An unsupported mode stops here and returns false, while earlier
                                // inputs keep their new type strings.
                                break;
                            }
                            flag = true;
                        }
                    }
                }
            }
            catch { }
            return flag;
        }

        /// <summary>
        /// Sets the type pair of one input from one or two raw tokens. An empty value stores empty
        /// strings and returns true, and more than two tokens return false.
        /// </summary>
        public static bool RepoSet_active_inX_filterX_type(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            bool flag = false;
            try
            {
                List<String> values = ((value.Split(',')).ToList());
                if (values.Count == 2)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].type[0] = values[0];
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].type[1] = values[1];
                    flag = true;
                }
                else if (values.Count == 1)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].type[0] = values[0];
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].filter[paramX].type[1] = values[0];
                    flag = true;
                }

            }
            catch { }
            return flag;
        }
        /// <summary>
        /// Sets mute flags for every input routed to mix output groupX. The token count is checked
        /// against mapper.mix_count[groupX], and mapper.mixoutXin[groupX, i] gives each input's
        /// mode. Unlike the filter setters, a mode-1 route writes only mute[0]. Any other mode is
        /// skipped without using a token and without ending the loop.
        /// </summary>
        public static bool RepoSet_active_mixoutXin_mute(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            bool flag = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    int count = 0;
                    List<String> values = (value.Split(',')).ToList();
                    // The expected length is the route count for this mix output, not the input
                    // count used by the filter setters.
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mix_count[groupX])
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++)
                        {
                            // A mode-1 route takes one token for slot 0. Only the exact token
                            // "true" mutes.
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[groupX, i] == 1)
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[groupX, i].mute[0] = values[count] == "true" ? true : false;
                                count++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[groupX, i] == 2)
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[groupX, i].mute[0] = values[count] == "true" ? true : false;
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[groupX, i].mute[1] = values[count + 1] == "true" ? true : false;
                                count += 2;
                            }
                            // Set for every input index, routed or not, so once the count check
                            // passes, any numinput above zero returns true.
                            flag = true;
                        }
                    }
                }
            }
            catch { }
            return flag;
        }

        /// <summary>
        /// Sets the mute pair of one route, mixer_mix[groupX, groupY], where groupY takes the input
        /// position that i has in the bulk mute setter. Two tokens go to slots 0 and 1, and one
        /// token goes to both. There is no try block, so a null value or a bad index throws.
        /// </summary>
        public static bool RepoSet_active_mixoutXinY_mute(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            List<String> values = (value.Split(',')).ToList();
            bool flag = false;
            if (values.Count == 2)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[groupX, groupY].mute[0] = values[0] == "true" ? true : false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[groupX, groupY].mute[1] = values[1] == "true" ? true : false;
                flag = true;
            }
            else if (values.Count == 1)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[groupX, groupY].mute[0] = values[0] == "true" ? true : false;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[groupX, groupY].mute[1] = values[0] == "true" ? true : false;
                flag = true;
            }
            return flag;
        }


        /// <summary>
        /// Sets the volume of each input routed to mix output groupX, clamping every parsed float
        /// to -96..12. Example with routes of modes 1 and 2: "-120,3.5,20" stores -96 in the first
        /// route's slot 0, then 3.5 and 12 in the second route's slots.
        /// </summary>
        public static bool RepoSet_active_mixoutXin_vol(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            bool flag = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    float tempValue = 0;
                    int count = 0;
                    List<String> values = (value.Split(',')).ToList();
                    // The token count must match mapper.mix_count[groupX]; otherwise no volume is
                    // written and false is returned.
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mix_count[groupX])
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++)
                        {

                            // A mode-1 route updates only vol[0]; vol[1] is left as it was.
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[groupX, i] == 1)
                            {
                                if (float.TryParse(values[count], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
                                {
                                    // Clamp to -96..12; for example -100 becomes -96, 14.5 becomes
                                    // 12, and values in range are stored unchanged.
                                    if (tempValue < -96)
                                        tempValue = -96;
                                    if (tempValue > 12)
                                        tempValue = 12;
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[groupX, i].vol[0] = tempValue;
                                }
                                count++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[groupX, i] == 2)
                            {
                                if (float.TryParse(values[count], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
                                {
                                    if (tempValue < -96)
                                        tempValue = -96;
                                    if (tempValue > 12)
                                        tempValue = 12;
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[groupX, i].vol[0] = tempValue;
                                }
                                // The second slot reuses tempValue. A failed parse writes nothing,
                                // so vol[1] keeps its old value even though the first slot may
                                // have changed.
                                if (float.TryParse(values[count + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
                                {
                                    if (tempValue < -96)
                                        tempValue = -96;
                                    if (tempValue > 12)
                                        tempValue = 12;
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[groupX, i].vol[1] = tempValue;
                                }
                                count += 2;
                            }
                            // As in the bulk mute setter, unrouted inputs also set flag, so the
                            // result is true whenever the count check passed and numinput is above
                            // zero.
                            flag = true;
                        }
                    }
                }
            }
            catch { }
            return flag;
        }

        /// <summary>
        /// Same walk, clamp range and slot rules as the bulk volume setter, but writes volmin
        /// instead of vol. A mode-1 route updates only volmin[0].
        /// </summary>
        public static bool RepoSet_active_mixoutXin_volmin(int sectionX, int groupX, int groupY, int paramX, String value)
        {
            bool flag = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    float tempValue = 0;
                    int count = 0;
                    List<String> values = (value.Split(',')).ToList();
                    // The token count is checked against mapper.mix_count[groupX] before any route
                    // is touched.
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mix_count[groupX])
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput; i++)
                        {

                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[groupX, i] == 1)
                            {
                                if (float.TryParse(values[count], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
                                {
                                    if (tempValue < -96)
                                        tempValue = -96;
                                    if (tempValue > 12)
                                        tempValue = 12;
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[groupX, i].volmin[0] = tempValue;
                                }
                                count++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[groupX, i] == 2)
                            {
                                if (float.TryParse(values[count], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
                                {
                                    if (tempValue < -96)
                                        tempValue = -96;
                                    if (tempValue > 12)
                                        tempValue = 12;
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[groupX, i].volmin[0] = tempValue;
                                }
                                // The second slot of a mode-2 route is parsed and clamped
                                // separately, so a bad token here leaves volmin[1] unchanged.
                                if (float.TryParse(values[count + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
                                {
                                    if (tempValue < -96)
                                        tempValue = -96;
                                    if (tempValue > 12)
                                        tempValue = 12;
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[groupX, i].volmin[1] = tempValue;
                                }
                                count += 2;
                            }
                            // Set for every input index whether routed or not; routes of other
                            // modes are skipped without using a token.
                            flag = true;
                        }
                    }
                }
            }
            catch { }
            return flag;
        }
    }
}
