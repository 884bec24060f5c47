/*
 * Writes compressor and delay parameters of preset outputs into PresetRepo, and identity, firmware
 * and RS-485 fields of external pager and remote units into ActiveRepo, all reached through
 * Application.Current.MainWindow cast to MainWindow. Every setter shares the signature (sectionX,
 * groupX, groupY, paramX, string value) and reports success as a bool. Most output parameters come
 * in two forms. The outX form parses one value and writes it to both channel slots [0] and [1] of
 * output groupX. The out form takes one comma-separated list for all outputs, walking outputs
 * 0..numoutput-1 and consuming tokens by each output's mapper entry through a running indexer.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Windows;
using RallaRex.Repository;
using static RallaRex.MainWindow;

namespace RallaRex.Repository
{
    internal partial class RepoHandler_Set
    {
        /// <summary>
        /// Sets compressor enable for every output of section sectionX from one list such as
        /// "true,false,true". A token counts as true only when it is exactly "true", so "True", "1"
        /// or " true" all become false.
        /// </summary>
        public static bool RepoSet_presetX_out_compressor_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool flag = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int indexer = 0;
                    // Split keeps empty entries, so "true,,false" gives three tokens and the empty
                    // middle one reads as false rather than shifting later tokens.
                    List<string> array = value.Split(',').ToList();
                    // The token count must equal mapper.output_out_count; on any other count
                    // nothing is written and flag stays false.
                    if (array.Count == ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
                    {
                        // The loop runs over the device's output count while the mapper decides
                        // how many tokens each output takes. With outputs mapped 1,2,1 the list
                        // needs four tokens: output 0 takes token 0 for both channels, output 1
                        // takes tokens 1 and 2, and output 2 takes token 3.
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
                        {
                            // Mapper value 1 means one token drives both channels of this output.
                            if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 1)
                            {
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.enable[0] = array[indexer] == "true" ? true : false;
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.enable[1] = array[indexer] == "true" ? true : false;
                                // Advances by one so the next output reads the following token.
                                indexer++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 2)
                            {
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.enable[0] = array[indexer] == "true" ? true : false;
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.enable[1] = array[indexer + 1] == "true" ? true : false;
                                // Mapper value 2 consumes a left token and a right token, so the
                                // indexer moves by two.
                                indexer = indexer + 2;
                            }
                            else
                            {
                                // Any mapper value other than 1 or 2 ends the walk and returns
                                // false; outputs before it keep the values already written.
                                flag = false;
                                break;
                            }
                            // Set after each completed output, so with numoutput at 0 the loop
                            // never runs and the method returns false.
                            flag = true;
                        }
                    }
                }
            }
            catch
            {
            }
            // Any exception in the try, such as reading past the token list, is swallowed; the
            // result is then whatever flag held when it was thrown, and outputs handled before it
            // stay written.
            return flag;
        }

        /// <summary>
        /// Writes one compressor threshold to both channel slots of output groupX in section
        /// sectionX; groupY and paramX are not read.
        /// </summary>
        public static bool RepoSet_presetX_outX_compressor_threshold(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            float myFloat;
            // float.TryParse uses the invariant culture, so "-12.5" reads as -12.5 whatever the
            // machine's locale. A failed parse leaves both
            // channels unchanged.
            if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out myFloat))
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].compressor.threshold[0] = myFloat;
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].compressor.threshold[1] = myFloat;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets per-output thresholds from a comma-separated list in invariant-culture form, for
        /// example "-20,-18.5,-19", using the same mapper walk as the enable list.
        /// </summary>
        public static bool RepoSet_presetX_out_compressor_threshold(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool flag = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    float myFloatL = 0;
                    float myFloatR = 0;
                    int indexer = 0;
                    // Because the list itself is comma-separated, a value written with a comma
                    // decimal separator splits in two; "-20,5" becomes the tokens "-20" and "5"
                    // and then has to match the count check as two values.
                    List<string> array = value.Split(',').ToList();
                    if (array.Count == ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
                        {
                            if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 1)
                            {
                                // A token that fails to parse leaves both channels unchanged but
                                // still consumes its slot, so later outputs stay aligned with
                                // their own tokens and the output still counts toward a true
                                // result.
                                if (float.TryParse(array[indexer], NumberStyles.Float, CultureInfo.InvariantCulture, out myFloatL))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.threshold[0] = myFloatL;
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.threshold[1] = myFloatL;
                                }
                                indexer++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 2)
                            {
                                // Left channel comes from the first of the pair.
                                if (float.TryParse(array[indexer], NumberStyles.Float, CultureInfo.InvariantCulture, out myFloatL))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.threshold[0] = myFloatL;
                                }
                                // The right channel is parsed on its own, so "-10,abc" for a
                                // stereo output sets the left threshold to -10 and leaves the
                                // right one as it was.
                                if (float.TryParse(array[indexer + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out myFloatR))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.threshold[1] = myFloatR;
                                }
                                indexer = indexer + 2;
                            }
                            else
                            {
                                flag = false;
                                break;
                            }
                            // Reaching here means the output was handled, even if some of its
                            // tokens did not parse.
                            flag = true;
                        }
                    }
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Same pattern as the threshold setter: an invariant-culture float written to both channel
        /// slots of output groupX, and a failed parse changes nothing and returns false.
        /// </summary>
        public static bool RepoSet_presetX_outX_compressor_makeup(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            float myFloat;
            if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out myFloat))
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].compressor.makeup[0] = myFloat;
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].compressor.makeup[1] = myFloat;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Makeup list setter, walked exactly like the threshold list: tokens are consumed per
        /// mapper entry and unparseable tokens are skipped without shifting the ones after them.
        /// </summary>
        public static bool RepoSet_presetX_out_compressor_makeup(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool flag = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // These start at 0, but each value is written only when TryParse succeeds, so
                    // the initial 0 never reaches the preset.
                    float myFloatL = 0;
                    float myFloatR = 0;
                    int indexer = 0;
                    List<string> array = value.Split(',').ToList();
                    if (array.Count == ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
                        {
                            if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 1)
                            {
                                if (float.TryParse(array[indexer], NumberStyles.Float, CultureInfo.InvariantCulture, out myFloatL))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.makeup[0] = myFloatL;
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.makeup[1] = myFloatL;
                                }
                                indexer++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 2)
                            {
                                if (float.TryParse(array[indexer], NumberStyles.Float, CultureInfo.InvariantCulture, out myFloatL))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.makeup[0] = myFloatL;
                                }
                                if (float.TryParse(array[indexer + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out myFloatR))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.makeup[1] = myFloatR;
                                }
                                indexer = indexer + 2;
                            }
                            else
                            {
                                flag = false;
                                break;
                            }
                            flag = true;
                        }
                    }
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Ratio for output groupX on both channels. The float parsing uses the invariant culture,
        /// as for the threshold.
        /// </summary>
        public static bool RepoSet_presetX_outX_compressor_ratio(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            float myFloat;
            if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out myFloat))
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].compressor.ratio[0] = myFloat;
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].compressor.ratio[1] = myFloat;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ratio list setter with the threshold list's rules: the token count must equal
        /// mapper.output_out_count, mapper 1 uses one token for both channels, mapper 2 uses two,
        /// and any other mapper value stops with false.
        /// </summary>
        public static bool RepoSet_presetX_out_compressor_ratio(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool flag = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    float myFloatL = 0;
                    float myFloatR = 0;
                    int indexer = 0;
                    List<string> array = value.Split(',').ToList();
                    if (array.Count == ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
                        {
                            if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 1)
                            {
                                if (float.TryParse(array[indexer], NumberStyles.Float, CultureInfo.InvariantCulture, out myFloatL))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.ratio[0] = myFloatL;
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.ratio[1] = myFloatL;
                                }
                                indexer++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 2)
                            {
                                if (float.TryParse(array[indexer], NumberStyles.Float, CultureInfo.InvariantCulture, out myFloatL))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.ratio[0] = myFloatL;
                                }
                                // Parsed separately from the left token, so one bad value in a
                                // pair leaves only that channel untouched.
                                if (float.TryParse(array[indexer + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out myFloatR))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.ratio[1] = myFloatR;
                                }
                                indexer = indexer + 2;
                            }
                            else
                            {
                                flag = false;
                                break;
                            }
                            flag = true;
                        }
                    }
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Knee is stored as an integer. int.TryParse without a culture argument reads with the
        /// current culture and integer style, so "3.5" fails and nothing changes.
        /// </summary>
        public static bool RepoSet_presetX_outX_compressor_knee(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int myInt;
            if (int.TryParse(value, out myInt))
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].compressor.knee[0] = myInt;
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].compressor.knee[1] = myInt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Integer knee values for all outputs from one comma-separated list; the mapper walk and
        /// count check match the float list setters.
        /// </summary>
        public static bool RepoSet_presetX_out_compressor_knee(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool flag = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int myIntL = 0;
                    int myIntR = 0;
                    int indexer = 0;
                    List<string> array = value.Split(',').ToList();
                    if (array.Count == ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
                        {
                            if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 1)
                            {
                                // A non-integer token leaves this output's knee unchanged while
                                // the indexer still advances past it.
                                if (int.TryParse(array[indexer], out myIntL))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.knee[0] = myIntL;
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.knee[1] = myIntL;
                                }
                                indexer++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 2)
                            {
                                if (int.TryParse(array[indexer], out myIntL))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.knee[0] = myIntL;
                                }
                                // Right channel of a stereo output, taken from the second token of
                                // its pair.
                                if (int.TryParse(array[indexer + 1], out myIntR))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.knee[1] = myIntR;
                                }
                                indexer = indexer + 2;
                            }
                            else
                            {
                                flag = false;
                                break;
                            }
                            flag = true;
                        }
                    }
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Writes one integer attack value to both channel slots of output groupX; text that is not
        /// an integer returns false with no change.
        /// </summary>
        public static bool RepoSet_presetX_outX_compressor_attack(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int myInt;
            if (int.TryParse(value, out myInt))
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].compressor.attack[0] = myInt;
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].compressor.attack[1] = myInt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Attack values for all outputs from a list, consumed one token per mapper-1 output and
        /// two per mapper-2 output.
        /// </summary>
        public static bool RepoSet_presetX_out_compressor_attack(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool flag = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int myIntL = 0;
                    int myIntR = 0;
                    int indexer = 0;
                    List<string> array = value.Split(',').ToList();
                    if (array.Count == ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
                        {
                            if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 1)
                            {
                                // A bad token skips this output's write but keeps its place in the
                                // list, so the next output still reads its own token.
                                if (int.TryParse(array[indexer], out myIntL))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.attack[0] = myIntL;
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.attack[1] = myIntL;
                                }
                                indexer++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 2)
                            {
                                if (int.TryParse(array[indexer], out myIntL))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.attack[0] = myIntL;
                                }
                                // For a stereo output, "5,x" sets the left attack to 5 and keeps
                                // the right one.
                                if (int.TryParse(array[indexer + 1], out myIntR))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.attack[1] = myIntR;
                                }
                                indexer = indexer + 2;
                            }
                            else
                            {
                                flag = false;
                                break;
                            }
                            flag = true;
                        }
                    }
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Writes one integer hold value to both channel slots of output groupX; a failed parse
        /// returns false and leaves both as they were.
        /// </summary>
        public static bool RepoSet_presetX_outX_compressor_hold(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int myInt;
            if (int.TryParse(value, out myInt))
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].compressor.hold[0] = myInt;
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].compressor.hold[1] = myInt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hold values for all outputs from one list, under the same count check and mapper walk as
        /// the other integer list setters.
        /// </summary>
        public static bool RepoSet_presetX_out_compressor_hold(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool flag = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int myIntL = 0;
                    int myIntR = 0;
                    int indexer = 0;
                    List<string> array = value.Split(',').ToList();
                    if (array.Count == ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
                        {
                            if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 1)
                            {
                                // An unparseable token is skipped for this output without shifting
                                // later tokens.
                                if (int.TryParse(array[indexer], out myIntL))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.hold[0] = myIntL;
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.hold[1] = myIntL;
                                }
                                indexer++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 2)
                            {
                                if (int.TryParse(array[indexer], out myIntL))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.hold[0] = myIntL;
                                }
                                if (int.TryParse(array[indexer + 1], out myIntR))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.hold[1] = myIntR;
                                }
                                indexer = indexer + 2;
                            }
                            else
                            {
                                flag = false;
                                break;
                            }
                            flag = true;
                        }
                    }
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Writes one integer release value to both channel slots of output groupX; a failed parse
        /// returns false with no change.
        /// </summary>
        public static bool RepoSet_presetX_outX_compressor_release(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int myInt;
            if (int.TryParse(value, out myInt))
            {
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].compressor.release[0] = myInt;
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].compressor.release[1] = myInt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Release values for all outputs from one list; the list length must equal
        /// mapper.output_out_count or nothing is written.
        /// </summary>
        public static bool RepoSet_presetX_out_compressor_release(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool flag = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int myIntL = 0;
                    int myIntR = 0;
                    int indexer = 0;
                    List<string> array = value.Split(',').ToList();
                    if (array.Count == ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
                        {
                            if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 1)
                            {
                                if (int.TryParse(array[indexer], out myIntL))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.release[0] = myIntL;
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.release[1] = myIntL;
                                }
                                indexer++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 2)
                            {
                                if (int.TryParse(array[indexer], out myIntL))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.release[0] = myIntL;
                                }
                                // The right channel of a stereo output is parsed on its own from
                                // the second token of the pair.
                                if (int.TryParse(array[indexer + 1], out myIntR))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].compressor.release[1] = myIntR;
                                }
                                indexer = indexer + 2;
                            }
                            else
                            {
                                flag = false;
                                break;
                            }
                            flag = true;
                        }
                    }
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// There is no parse step: the value is compared with "true" exactly and the result written
        /// to both channels, so any other text disables the delay and the call always returns true.
        /// </summary>
        public static bool RepoSet_presetX_outX_delay_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].delay.enable[0] = value == "true" ? true : false;
            ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].delay.enable[1] = value == "true" ? true : false;
            return true;
        }

        /// <summary>
        /// Delay enable for all outputs from a list such as "true,false"; only the exact text
        /// "true" enables, and the mapper walk is the same as the compressor enable list.
        /// </summary>
        public static bool RepoSet_presetX_out_delay_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool flag = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int indexer = 0;
                    // Empty entries survive the split and read as false, so "true,,true" disables
                    // the middle output rather than failing.
                    List<string> array = value.Split(',').ToList();
                    if (array.Count == ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
                        {
                            if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 1)
                            {
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].delay.enable[0] = array[indexer] == "true" ? true : false;
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].delay.enable[1] = array[indexer] == "true" ? true : false;
                                indexer++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 2)
                            {
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].delay.enable[0] = array[indexer] == "true" ? true : false;
                                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].delay.enable[1] = array[indexer + 1] == "true" ? true : false;
                                // A stereo output consumed its left and right tokens, so the
                                // indexer moves by two.
                                indexer = indexer + 2;
                            }
                            else
                            {
                                flag = false;
                                break;
                            }
                            flag = true;
                        }
                    }
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Writes one integer delay time to both channels of output groupX after clamping it to the
        /// range 0 to 150.
        /// </summary>
        public static bool RepoSet_presetX_outX_delay_time(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int myInt;
            if (int.TryParse(value, out myInt))
            {
                // Negative input is raised to the floor, so "-5" is stored as 0.
                if (myInt < 0)
                {
                    myInt = 0;
                }
                // Values above the ceiling are cut to it, so "200" is stored as 150 and the call
                // still returns true.
                if (myInt > 150)
                {
                    myInt = 150;
                }
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].delay.time[0] = myInt;
                ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].delay.time[1] = myInt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Delay times for all outputs from one list. Unlike the single-output setter, tokens here
        /// are written as parsed, without clamping to 0..150.
        /// </summary>
        public static bool RepoSet_presetX_out_delay_time(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool flag = false;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int myIntL = 0;
                    int myIntR = 0;
                    int indexer = 0;
                    List<string> array = value.Split(',').ToList();
                    if (array.Count == ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
                    {
                        for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i++)
                        {
                            if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 1)
                            {
                                // A non-integer token leaves this output's delay unchanged while
                                // still using up its slot.
                                if (int.TryParse(array[indexer], out myIntL))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].delay.time[0] = myIntL;
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].delay.time[1] = myIntL;
                                }
                                indexer++;
                            }
                            else if (((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i] == 2)
                            {
                                if (int.TryParse(array[indexer], out myIntL))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].delay.time[0] = myIntL;
                                }
                                // For a stereo output the right delay comes from the second token;
                                // "10,20" gives left 10 and right 20.
                                if (int.TryParse(array[indexer + 1], out myIntR))
                                {
                                    ((MainWindow)Application.Current.MainWindow).PresetRepo[sectionX].output_out[i].delay.time[1] = myIntR;
                                }
                                indexer = indexer + 2;
                            }
                            else
                            {
                                flag = false;
                                break;
                            }
                            flag = true;
                        }
                    }
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Writes into ActiveRepo.external.pager[groupX] rather than a preset, so sectionX, groupY
        /// and paramX are not read; a non-integer value returns false.
        /// </summary>
        public static bool RepoSet_external_pagerX_pcbid(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int myInt;
            if (int.TryParse(value, out myInt))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[groupX].pcbid = myInt;
                return true;
            }
            return false;
        }

        public static bool RepoSet_external_pagerX_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Names longer than 20 characters are rejected whole, not truncated; a 21-character
            // name returns false and the stored name stays as it was.
            if (value.Length <= 20)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[groupX].name = value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Model text is stored as given, with no length or format check.
        /// </summary>
        public static bool RepoSet_external_pagerX_model(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[groupX].model = value;
            return true;
        }

        /// <summary>
        /// Serial text is stored as given and the call always returns true.
        /// </summary>
        public static bool RepoSet_external_pagerX_serial(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[groupX].serial = value;
            return true;
        }

        /// <summary>
        /// Commas in the app string are turned into dots before storing, so "1,04" is stored as
        /// "1.04".
        /// </summary>
        public static bool RepoSet_external_pagerX_app(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            if (value.Contains(","))
            {
                value = value.Replace(',', '.');
            }
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[groupX].app = value;
            return true;
        }

        /// <summary>
        /// Same comma-to-dot rewrite as the app field, for example "2,1,0" becomes "2.1.0".
        /// </summary>
        public static bool RepoSet_external_pagerX_boot(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            if (value.Contains(","))
            {
                value = value.Replace(',', '.');
            }
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[groupX].boot = value;
            return true;
        }

        /// <summary>
        /// RS-485 address must parse as an integer; no range is checked here.
        /// </summary>
        public static bool RepoSet_external_pagerX_rs485_address(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int myInt;
            if (int.TryParse(value, out myInt))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[groupX].rs485.address = myInt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any integer is accepted as the baud rate; the text must parse as an integer or the call
        /// returns false.
        /// </summary>
        public static bool RepoSet_external_pagerX_rs485_baudrate(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int myInt;
            if (int.TryParse(value, out myInt))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[groupX].rs485.baudrate = myInt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Data bits are stored as a plain integer with no check on the value.
        /// </summary>
        public static bool RepoSet_external_pagerX_rs485_databits(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int myInt;
            if (int.TryParse(value, out myInt))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[groupX].rs485.databits = myInt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stop bits are stored as an integer; non-numeric text returns false and leaves the field
        /// unchanged.
        /// </summary>
        public static bool RepoSet_external_pagerX_rs485_stopbits(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int myInt;
            if (int.TryParse(value, out myInt))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[groupX].rs485.stopbits = myInt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parity is held as an integer code, so text such as "even" fails to parse and returns
        /// false.
        /// </summary>
        public static bool RepoSet_external_pagerX_rs485_parity(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int myInt;
            if (int.TryParse(value, out myInt))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[groupX].rs485.parity = myInt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// bool.TryParse accepts "true" or "false" in any letter case, unlike the enable setters'
        /// exact match; any other text returns false and leaves the paging status unchanged.
        /// </summary>
        public static bool RepoSet_external_pagerX_status_paging(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool myBool;
            if (bool.TryParse(value, out myBool))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[groupX].status.paging = myBool;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Splits the value on commas and writes each token to control by position; "a,b" fills
        /// control[0] and control[1] only, and later slots keep their earlier contents.
        /// </summary>
        public static bool RepoSet_external_pagerX_control(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            string[] myString = value.Split(',');
            // There is no try block here, so an exception from indexing control propagates to the
            // caller instead of turning into false.
            for (int i = 0; i < myString.Length; i++)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[groupX].control[i] = myString[i];
            }
            return true;
        }

        /// <summary>
        /// Same positional write as control, for control file names; empty tokens are stored as
        /// empty strings.
        /// </summary>
        public static bool RepoSet_external_pagerX_controlfilename(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            string[] myString = value.Split(',');
            for (int i = 0; i < myString.Length; i++)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[groupX].controlfilename[i] = myString[i];
            }
            return true;
        }

        /// <summary>
        /// Mirrors the pager setters for ActiveRepo.external.remote[groupX]; only integer text is
        /// stored.
        /// </summary>
        public static bool RepoSet_external_remoteX_pcbid(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int myInt;
            if (int.TryParse(value, out myInt))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[groupX].pcbid = myInt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Remote names share the 20-character limit; longer text returns false without changing
        /// the stored name.
        /// </summary>
        public static bool RepoSet_external_remoteX_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            if (value.Length <= 20)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[groupX].name = value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Remote model text is stored as given.
        /// </summary>
        public static bool RepoSet_external_remoteX_model(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[groupX].model = value;
            return true;
        }

        /// <summary>
        /// Remote serial text is stored as given and always reports success.
        /// </summary>
        public static bool RepoSet_external_remoteX_serial(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[groupX].serial = value;
            return true;
        }

        /// <summary>
        /// Commas in the remote app string become dots, so "3,2" is stored as "3.2".
        /// </summary>
        public static bool RepoSet_external_remoteX_app(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            if (value.Contains(","))
            {
                value = value.Replace(',', '.');
            }
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[groupX].app = value;
            return true;
        }

        /// <summary>
        /// Boot string for the remote, with the same comma-to-dot rewrite as the app field.
        /// </summary>
        public static bool RepoSet_external_remoteX_boot(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            if (value.Contains(","))
            {
                value = value.Replace(',', '.');
            }
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[groupX].boot = value;
            return true;
        }

        /// <summary>
        /// RS-485 address of remote groupX must parse as an integer; no range is checked.
        /// </summary>
        public static bool RepoSet_external_remoteX_rs485_address(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int myInt;
            if (int.TryParse(value, out myInt))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[groupX].rs485.address = myInt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// RS-485 baud rate of remote groupX, stored as any parsed integer; non-numeric text
        /// returns false.
        /// </summary>
        public static bool RepoSet_external_remoteX_rs485_baudrate(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int myInt;
            if (int.TryParse(value, out myInt))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[groupX].rs485.baudrate = myInt;
                return true;
            }
            return false;
        }
    }
}
