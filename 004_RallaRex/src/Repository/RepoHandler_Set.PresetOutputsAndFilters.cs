/*
 * Writes incoming parameter values into the preset sections held by the application's main window.
 * Each setter takes a section index, group and parameter indices, and a string, and returns
 * whether it accepted the value. The list setters split a comma-separated string and walk the
 * device's outputs (or, for mixers, its inputs). For each channel, the section's mapper holds a
 * code: 1 means the channel takes one list entry, and 2 means it takes two entries, one for the
 * left slot and one for the right. The single setters write one value into both slots of one
 * output's filter, name or compressor.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OxyPlot;
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using RallaRex.Repository;
using static OxyPlot.Axes.LogarithmicAxis;

namespace RallaRex.Repository
{
    internal partial class RepoHandler_Set
	{
		/// <summary>
		/// Requires exactly mapper.output_out_count comma-separated entries, then walks outputs 0
		/// to numoutput-1 with a separate read cursor. Mapper code 1 writes one entry into the left
		/// invert slot, code 2 writes two entries into left then right, and any other code stops
		/// the walk and returns false. An entry counts as true only if it is exactly "true", so
		/// "True" or " true" become false. Example: codes [1,2,0] with "true,false,true" set output
		/// 0 left=true and output 1 left=false, right=true, then stop at output 2 and return false.
		/// </summary>
		public static bool RepoSet_presetX_out_invert(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			// Starts false, so empty input, a count mismatch, zero outputs or a caught exception
			// all return false.
			bool success = false;
			try
			{
				// Null or empty input writes nothing and leaves success false.
				if (!string.IsNullOrEmpty(value))
				{
					// The read cursor is kept apart from the output index i3 because code-2
					// outputs consume two entries. Code-1 outputs consume one.
					int outputCurrent = 0;

					// Split keeps empty entries, so "true,,false" yields three entries and the
					// middle one reads as false. A string with no comma yields one entry.
					var RECVVALUES = value.Split(',').ToList();
					// The count gate means a list that is one entry short or long changes nothing.
					// The check compares against the mapper's stored count and does not recount
					// the per-output codes.
					if (RECVVALUES.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
					{
						// The loop bound comes from the active device configuration while the
						// codes come from the preset's mapper. If either array or the entry list
						// is too short, the index throws, and the empty catch turns this into a
						// false return after the earlier outputs have already been written.
						for (int i3 = 0; i3 < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i3++)
						{
							// With a code-1 output, this method fills only the left invert slot.
							// The right slot keeps whatever it held before.
							if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 1)
							{
								//nicht die aktuelle Outputnumber setzten, sondern die aktulle repoSection
								//OUTPUT OUT
								((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].invert[(int)SelectedLink.left] = ((RECVVALUES[outputCurrent] == "true") ? true : false);
								// One entry consumed for a single-slot output.
								outputCurrent++;
							}
							else if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 2)
							{
								((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].invert[(int)SelectedLink.left] = ((RECVVALUES[outputCurrent] == "true") ? true : false);
								((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].invert[(int)SelectedLink.right] = ((RECVVALUES[outputCurrent + 1] == "true") ? true : false);
								// Two entries consumed, so the next output reads from the entry
								// after the pair.
								outputCurrent += 2;
							}
							else
							{
								// A code other than 1 or 2 resets success to false even when
								// earlier outputs were written. Those earlier writes are not
								// rolled back.
								success = false;
								// Breaking here means later outputs are not visited at all.
								break;
							}
							// Set after each handled output, so the result is true only when every
							// visited output had code 1 or 2.
							success = true;
						}
					}
				}
			}
			catch { }

			// Any exception in the block reaches here as false through the empty catch.
			return success;
		}

		/// <summary>
		/// Uses the same count gate and cursor walk as the invert setter, but parses each entry as
		/// a float, clamps it to the range -96 to 12, and writes the vol slots. Outputs whose code
		/// is neither 1 nor 2 are passed over without consuming entries. The method returns true
		/// once the count check passes. Example: codes [1,2] and "-120,5.5,20" give output 0
		/// left=-96 and output 1 left=5.5, right=12.
		/// </summary>
		public static bool RepoSet_presetX_out_vol(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			// An out-of-range index throws, and the empty catch below turns it into a false
			// return. Writes already made stay in place.
			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					int outputCurrent = 0;
					// One parse target is reused for every entry. It is only read after a
					// successful parse.
					float tempValue;
					// Empty entries such as the middle of "1,,2" stay in the list and fail to
					// parse. They still count toward the gate.
					var RECVVALUES = value.Split(',').ToList();
					// The entry count must equal the mapper's stored count before anything is
					// parsed or written.
					if (RECVVALUES.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
					{
						for (int i3 = 0; i3 < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i3++)
						{
							if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 1)
							{
								// float.TryParse uses the invariant culture, so the decimal
								// separator it accepts is a dot whatever the machine's culture settings.
								if (float.TryParse(RECVVALUES[outputCurrent], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									// Lower clamp. -120 becomes -96, and -96 itself passes
									// unchanged.
									if (tempValue <= -96f) tempValue = -96f;
									// Upper clamp. 20 becomes 12, and 12 itself passes unchanged.
									if (tempValue >= 12f) tempValue = 12f;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].vol[(int)SelectedLink.left] = tempValue;
								}
								// The cursor advances even when parsing failed, so one bad entry
								// leaves that slot unchanged without shifting later values onto
								// the wrong outputs.
								outputCurrent++;
							}
							else if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 2)
							{
								// The first entry of the pair goes to the left slot, clamped the
								// same way.
								if (float.TryParse(RECVVALUES[outputCurrent], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									if (tempValue <= -96f) tempValue = -96f;
									if (tempValue >= 12f) tempValue = 12f;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].vol[(int)SelectedLink.left] = tempValue;
								}
								// The second entry of the pair goes to the right slot. Each half
								// is parsed on its own, so one can fail while the other is
								// written.
								if (float.TryParse(RECVVALUES[outputCurrent + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									if (tempValue <= -96f) tempValue = -96f;
									if (tempValue >= 12f) tempValue = 12f;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].vol[(int)SelectedLink.right] = tempValue;
								}
								// The cursor skips past both entries of the pair.
								outputCurrent += 2;
							}
						}
						// Returns true even if some entries failed to parse or some outputs were
						// passed over. The only checks that lead to false are empty input, the
						// count gate and exceptions.
						return true;
					}
				}
			}
			catch { }
			// Reached on empty input, a count mismatch or a caught exception.
			return false;
		}
		//------------------------------------------------------------------------------------------------------
		public static bool RepoSet_presetX_out_volmax(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			// Same walk, parsing, clamp to -96 to 12 and return rules as the vol setter, but
			// writes the volmax slots.
			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					int outputCurrent = 0;
					float tempValue;
					var RECVVALUES = value.Split(',').ToList();
					// The gate compares against the mapper's output count for this preset section.
					if (RECVVALUES.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
					{
						for (int i3 = 0; i3 < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i3++)
						{
							if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 1)
							{
								if (float.TryParse(RECVVALUES[outputCurrent], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									// Clamp limits match the vol and volmin setters, so all three
									// share the range -96 to 12.
									if (tempValue <= -96f) tempValue = -96f;
									if (tempValue >= 12f) tempValue = 12f;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].volmax[(int)SelectedLink.left] = tempValue;
								}
								// The cursor advances past an unparsable entry as well, keeping
								// later entries aligned with their outputs.
								outputCurrent++;
							}
							else if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 2)
							{
								if (float.TryParse(RECVVALUES[outputCurrent], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									if (tempValue <= -96f) tempValue = -96f;
									if (tempValue >= 12f) tempValue = 12f;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].volmax[(int)SelectedLink.left] = tempValue;
								}
								if (float.TryParse(RECVVALUES[outputCurrent + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									if (tempValue <= -96f) tempValue = -96f;
									if (tempValue >= 12f) tempValue = 12f;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].volmax[(int)SelectedLink.right] = tempValue;
								}
								outputCurrent += 2;
							}
						}
						// Returns true once the count check passed, regardless of individual parse
						// failures.
						return true;
					}
				}
			}
			catch { }
			return false;
		}
		//--------------
		public static bool RepoSet_presetX_out_volmin(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			// Same walk, parsing, clamp to -96 to 12 and return rules as the vol setter, but
			// writes the volmin slots. Nothing here compares volmin against volmax.
			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					int outputCurrent = 0;
					float tempValue;
					var RECVVALUES = value.Split(',').ToList();
					// The list length must match the mapper's output count, or nothing is written.
					if (RECVVALUES.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
					{
						for (int i3 = 0; i3 < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i3++)
						{
							if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 1)
							{
								if (float.TryParse(RECVVALUES[outputCurrent], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									if (tempValue <= -96f) tempValue = -96f;
									if (tempValue >= 12f) tempValue = 12f;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].volmin[(int)SelectedLink.left] = tempValue;
								}
								// One entry consumed for a single-slot output.
								outputCurrent++;
							}
							else if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 2)
							{
								if (float.TryParse(RECVVALUES[outputCurrent], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									if (tempValue <= -96f) tempValue = -96f;
									if (tempValue >= 12f) tempValue = 12f;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].volmin[(int)SelectedLink.left] = tempValue;
								}
								if (float.TryParse(RECVVALUES[outputCurrent + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									if (tempValue <= -96f) tempValue = -96f;
									if (tempValue >= 12f) tempValue = 12f;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].volmin[(int)SelectedLink.right] = tempValue;
								}
								outputCurrent += 2;
							}
						}
						// Returns true once the count gate passed.
						return true;
					}
				}
			}
			catch { }
			return false;
		}
		/// <summary>
		/// Mixer counterpart of the volmin setter. It walks device inputs 0 to numinput-1 for mixer
		/// group groupX and reads codes from row groupX of mapper.mixoutXin. The gate uses
		/// mapper.mix_count[groupX], and values clamped to -96 to 12 are written to
		/// mixer_mix[groupX, input].volmin. Example: row [2,0,1] with "1,2,3" gives input 0 left=1,
		/// right=2, skips input 1, and gives input 2 left=3.
		/// </summary>
		public static bool RepoSet_presetX_mixoutXin_volmin(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					int outputCurrent = 0;
					float tempValue;
					var RECVVALUES = value.Split(',').ToList();
					// The gate uses the per-group count, so each mixer group has its own expected
					// list length.
					if (RECVVALUES.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.mix_count[groupX])
					{
						// The bound here is the input count, not the output count, because the
						// mixer matrix is indexed by group and input.
						for (int i3 = 0; i3 < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numinput; i3++)
						{
							if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.mixoutXin[groupX, i3] == 1) //x[group, Mix]
							{
								if (float.TryParse(RECVVALUES[outputCurrent], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									// Lower clamp, the same as for output volumes.
									if (tempValue <= -96f) tempValue = -96f;
									if (tempValue >= 12f) tempValue = 12f;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mixer_mix[groupX, i3].volmin[(int)SelectedLink.left] = tempValue;
								}
								// One entry consumed for a single-slot input.
								outputCurrent++;
							}
							else if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.mixoutXin[groupX, i3] == 2)
							{
								if (float.TryParse(RECVVALUES[outputCurrent], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									if (tempValue <= -96f) tempValue = -96f;
									if (tempValue >= 12f) tempValue = 12f;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mixer_mix[groupX, i3].volmin[(int)SelectedLink.left] = tempValue;
								}
								if (float.TryParse(RECVVALUES[outputCurrent + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									if (tempValue <= -96f) tempValue = -96f;
									if (tempValue >= 12f) tempValue = 12f;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mixer_mix[groupX, i3].volmin[(int)SelectedLink.right] = tempValue;
								}
								// Two entries consumed for a linked input.
								outputCurrent += 2;
							}
						}
						// Returns true after the walk. Inputs whose code is neither 1 nor 2 are
						// skipped without consuming entries.
						return true;
					}
				}
			}
			catch { }
			return false;
		}
		/// <summary>
		/// Same as the mixer volmin setter but writes mixer_mix[groupX, input].volmax. Count gate,
		/// clamp and cursor rules are identical.
		/// </summary>
		public static bool RepoSet_presetX_mixoutXin_volmax(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					int outputCurrent = 0;
					float tempValue;
					var RECVVALUES = value.Split(',').ToList();
					// The expected length is this group's mix_count entry.
					if (RECVVALUES.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.mix_count[groupX])
					{
						for (int i3 = 0; i3 < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numinput; i3++)
						{
							if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.mixoutXin[groupX, i3] == 1) //x[group, Mix]
							{
								if (float.TryParse(RECVVALUES[outputCurrent], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									if (tempValue <= -96f) tempValue = -96f;
									if (tempValue >= 12f) tempValue = 12f;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mixer_mix[groupX, i3].volmax[(int)SelectedLink.left] = tempValue;
								}
								// The cursor advances even when the entry failed to parse.
								outputCurrent++;
							}
							else if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.mixoutXin[groupX, i3] == 2)
							{
								if (float.TryParse(RECVVALUES[outputCurrent], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									if (tempValue <= -96f) tempValue = -96f;
									if (tempValue >= 12f) tempValue = 12f;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mixer_mix[groupX, i3].volmax[(int)SelectedLink.left] = tempValue;
								}
								if (float.TryParse(RECVVALUES[outputCurrent + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									if (tempValue <= -96f) tempValue = -96f;
									if (tempValue >= 12f) tempValue = 12f;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mixer_mix[groupX, i3].volmax[(int)SelectedLink.right] = tempValue;
								}
								outputCurrent += 2;
							}
						}
						// True once the gate passed, regardless of parse results.
						return true;
					}
				}
			}
			catch { }
			return false;
		}


		//------------------- outputX; name
		public static bool RepoSet_presetX_outX_name(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			// Names of up to 20 characters, empty included, are stored as given. Longer names
			// return false and leave the old name. This method has no try block, so a bad section
			// or output index throws to the caller.
			if (value.Length <= 20)
			{
				((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].name = value;
				// Only output groupX is renamed, and no link slots are involved.
				return true;
			}
			return false;
		}

		//------------------- outputX; filterX; enable
		public static bool RepoSet_presetX_outX_filterX_enable(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].filter[paramX].enable[(int)SelectedLink.left] = ((value == "true") ? true : false);
			((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].filter[paramX].enable[(int)SelectedLink.right] = ((value == "true") ? true : false);
			// Both link slots get the same flag, and only the exact string "true" gives true. The
			// method returns true for any input.
			return true;
		}


		/// <summary>
		/// List form of the filter enable setter for filter paramX on every mapped output. Code 1
		/// writes one entry into both slots, unlike the invert setter, which writes only the left
		/// one. Code 2 writes left and right from a pair. Any other code stops the walk and returns
		/// false.
		/// </summary>
		public static bool RepoSet_presetX_out_filterX_enable(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			// False covers empty input, a count mismatch, zero outputs and exceptions.
			bool success = false;
			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					int outputCurrent = 0;

					// Entries are compared exactly to "true", so surrounding spaces from "true,
					// true" make the second entry false.
					var RECVVALUES = value.Split(',').ToList();
					if (RECVVALUES.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
					{
						for (int i3 = 0; i3 < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i3++)
						{
							if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 1)
							{
								//nicht die aktuelle Outputnumber setzten, sondern die aktulle repoSection
								//OUTPUT OUT
								((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].enable[(int)SelectedLink.left] = ((RECVVALUES[outputCurrent] == "true") ? true : false);
								((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].enable[(int)SelectedLink.right] = ((RECVVALUES[outputCurrent] == "true") ? true : false);
								// One entry drives both slots of a single-slot output.
								outputCurrent++;
							}
							else if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 2)
							{
								((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].enable[(int)SelectedLink.left] = ((RECVVALUES[outputCurrent] == "true") ? true : false);
								((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].enable[(int)SelectedLink.right] = ((RECVVALUES[outputCurrent + 1] == "true") ? true : false);
								// Two entries consumed for a linked output.
								outputCurrent += 2;
							}
							else
							{
								// An unknown code ends the walk with false. Earlier filter writes
								// remain.
								success = false;
								break;
							}
							// Set after each output handled with code 1 or 2.
							success = true;
						}
					}
				}
			}
			catch { }

			// Returns the flag left by the last visited output.
			return success;
		}

		//------------------- outputX; filterX; freq
		public static bool RepoSet_presetX_outX_filterX_freq(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			// Parsed with int.TryParse in the current culture and integer style, so "1000.5" or an
			// empty string fails and returns false without writing. No range is enforced.
			int tempValue;
			if (int.TryParse(value, out tempValue))
			{
				((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].filter[paramX].freq[(int)SelectedLink.left] = tempValue;
				((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].filter[paramX].freq[(int)SelectedLink.right] = tempValue;
				// Both slots receive the same frequency.
				return true;
			}
			return false;
		}

		/// <summary>
		/// List form of the frequency setter. Entries are parsed as integers. A failed parse leaves
		/// that slot unchanged but still advances the cursor. Any code other than 1 or 2 stops the
		/// walk with false.
		/// </summary>
		public static bool RepoSet_presetX_out_filterX_freq(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			bool success = false;
			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					int tempValue;
					// The right value uses its own variable, so a failed right parse cannot reuse
					// the left value.
					int tempValue2 = 0;
					int outputCurrent = 0;

					var RECVVALUES = value.Split(',').ToList();
					if (RECVVALUES.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
					{
						for (int i3 = 0; i3 < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i3++)
						{
							if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 1)
							{
								//nicht die aktuelle Outputnumber setzten, sondern die aktulle repoSection
								//OUTPUT OUT
								if (int.TryParse(RECVVALUES[outputCurrent], out tempValue))
								{
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].freq[(int)SelectedLink.left] = tempValue;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].freq[(int)SelectedLink.right] = tempValue;
								}
								outputCurrent++;
							}
							else if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 2)
							{
								// Left frequency from the first entry of the pair.
								if (int.TryParse(RECVVALUES[outputCurrent], out tempValue))
								{
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].freq[(int)SelectedLink.left] = tempValue;
								}
								// Right frequency from the second entry, parsed independently of
								// the left.
								if (int.TryParse(RECVVALUES[outputCurrent + 1], out tempValue2))
								{
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].freq[(int)SelectedLink.right] = tempValue2;
								}
								outputCurrent += 2;
							}
							else
							{
								// An unknown mapper code returns false after earlier outputs were
								// already written.
								success = false;
								break;
							}
							success = true;
						}
					}
				}
			}
			catch { }

			// Returns the flag from the last visited output, or false if the loop never ran or an
			// exception was caught.
			return success;
		}
		//------------------- outputX; filterX; gain
		public static bool RepoSet_presetX_outX_filterX_gain(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			float tempValue;
			// Parsed with the invariant culture, so "1.5" works on any machine and "1,5" fails.
			// Unlike the volume setters, no clamp is applied to gain.
			if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
			{
				((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].filter[paramX].gain[(int)SelectedLink.left] = tempValue;
				((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].filter[paramX].gain[(int)SelectedLink.right] = tempValue;
				// Both slots receive the same gain.
				return true;
			}
			return false;
		}

		/// <summary>
		/// List form of the gain setter. Entries are parsed as invariant-culture floats and written
		/// unclamped. Code 1 fills both slots from one entry, code 2 fills left and right from a
		/// pair, and any other code stops with false.
		/// </summary>
		public static bool RepoSet_presetX_out_filterX_gain(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			bool success = false;
			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					float tempValue;
					// The right-slot value is parsed separately from the left.
					float tempValue2 = 0;
					int outputCurrent = 0;

					var RECVVALUES = value.Split(',').ToList();
					// The list must have exactly as many entries as the mapper's output count.
					if (RECVVALUES.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
					{
						for (int i3 = 0; i3 < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i3++)
						{
							if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 1)
							{
								//nicht die aktuelle Outputnumber setzten, sondern die aktulle repoSection
								//OUTPUT OUT
								if (float.TryParse(RECVVALUES[outputCurrent], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].gain[(int)SelectedLink.left] = tempValue;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].gain[(int)SelectedLink.right] = tempValue;
								}
								// The cursor advances even if the entry did not parse.
								outputCurrent++;
							}
							else if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 2)
							{
								if (float.TryParse(RECVVALUES[outputCurrent], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].gain[(int)SelectedLink.left] = tempValue;
								}
								// The right gain of a linked output comes from the second entry of
								// its pair.
								if (float.TryParse(RECVVALUES[outputCurrent + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue2))
								{
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].gain[(int)SelectedLink.right] = tempValue2;
								}
								outputCurrent += 2;
							}
							else
							{
								success = false;
								break;
							}
							// Success is set only after an output with code 1 or 2 has been
							// handled.
							success = true;
						}
					}
				}
			}
			catch { }

			// A caught exception, such as an index past the list end, returns false here.
			return success;
		}


		//------------------- outputX; filterX; Q
		public static bool RepoSet_presetX_outX_filterX_q(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			float tempValue;
			// Invariant-culture float parse with no range check. Zero and negative values are
			// stored as given.
			if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
			{
				((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].filter[paramX].q[(int)SelectedLink.left] = tempValue;
				((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].filter[paramX].q[(int)SelectedLink.right] = tempValue;
				// Both slots receive the same Q.
				return true;
			}
			return false;
		}

		/// <summary>
		/// List form of the Q setter. It follows the same cursor, pairing and stop rules as the
		/// gain list setter, with no range check.
		/// </summary>
		public static bool RepoSet_presetX_out_filterX_q(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			bool success = false;
			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					float tempValue;
					// Separate parse target for the right slot of a linked pair.
					float tempValue2 = 0;
					int outputCurrent = 0;

					var RECVVALUES = value.Split(',').ToList();
					if (RECVVALUES.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
					{
						for (int i3 = 0; i3 < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i3++)
						{
							if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 1)
							{
								//nicht die aktuelle Outputnumber setzten, sondern die aktulle repoSection
								//OUTPUT OUT
								if (float.TryParse(RECVVALUES[outputCurrent], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].q[(int)SelectedLink.left] = tempValue;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].q[(int)SelectedLink.right] = tempValue;
								}
								// One entry consumed for a single-slot output.
								outputCurrent++;
							}
							else if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 2)
							{
								if (float.TryParse(RECVVALUES[outputCurrent], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue))
								{
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].q[(int)SelectedLink.left] = tempValue;
								}
								// Right Q of a linked output from the second entry of its pair.
								if (float.TryParse(RECVVALUES[outputCurrent + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue2))
								{
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].q[(int)SelectedLink.right] = tempValue2;
								}
								outputCurrent += 2;
							}
							else
							{
								// An unknown code stops the walk, and the method returns false.
								success = false;
								break;
							}
							success = true;
						}
					}
				}
			}
			catch { }

			// Returns the flag set by the last visited output.
			return success;
		}


		//------------------- outputX; filterX; family
		public static bool RepoSet_presetX_outX_filterX_family(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].filter[paramX].family[(int)SelectedLink.left] = value;
			((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].filter[paramX].family[(int)SelectedLink.right] = value;
			// The string is stored unchanged in both slots, null and empty included. The method
			// returns true for any input.
			return true;
		}


		/// <summary>
		/// List form of the family setter. Entries are stored as raw strings without parsing or
		/// trimming, so "a, b" keeps the leading space on the second entry. Code 1 copies one entry
		/// into both slots, code 2 splits a pair across left and right, and any other code stops
		/// with false.
		/// </summary>
		public static bool RepoSet_presetX_out_filterX_family(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			bool success = false;
			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					int outputCurrent = 0;

					// Empty entries are kept and stored as empty family strings.
					var RECVVALUES = value.Split(',').ToList();
					if (RECVVALUES.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
					{
						for (int i3 = 0; i3 < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i3++)
						{
							if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 1)
							{
								//nicht die aktuelle Outputnumber setzten, sondern die aktulle repoSection
								//OUTPUT OUT
								((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].family[(int)SelectedLink.left] = RECVVALUES[outputCurrent];
								((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].family[(int)SelectedLink.right] = RECVVALUES[outputCurrent];
								// One entry consumed for a single-slot output.
								outputCurrent++;
							}
							else if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 2)
							{
								((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].family[(int)SelectedLink.left] = RECVVALUES[outputCurrent];
								((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].family[(int)SelectedLink.right] = RECVVALUES[outputCurrent + 1];
								// Two entries consumed for a linked output.
								outputCurrent += 2;
							}
							else
							{
								// An unknown code returns false after earlier outputs were already
								// written.
								success = false;
								break;
							}
							success = true;
						}
					}
				}
			}
			catch { }

			// Returns the flag left by the last visited output.
			return success;
		}

		//------------------- outputX; filterX;  slope
		public static bool RepoSet_presetX_outX_filterX_slope(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			int tempValue;
			// Integer parse in the current culture. A non-integer returns false without writing,
			// and no range is enforced.
			if (int.TryParse(value, out tempValue))
			{
				((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].filter[paramX].slope[(int)SelectedLink.left] = tempValue;
				((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].filter[paramX].slope[(int)SelectedLink.right] = tempValue;
				// Both slots receive the same slope.
				return true;
			}
			return false;
		}

		/// <summary>
		/// List form of the slope setter. It works like the frequency list setter: integer parse
		/// per entry, a failed parse skips the write but advances the cursor, and an unknown code
		/// stops with false.
		/// </summary>
		public static bool RepoSet_presetX_out_filterX_slope(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			bool success = false;
			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					int tempValue;
					// The right-slot value is parsed into its own variable.
					int tempValue2 = 0;
					int outputCurrent = 0;

					var RECVVALUES = value.Split(',').ToList();
					if (RECVVALUES.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
					{
						for (int i3 = 0; i3 < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i3++)
						{
							if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 1)
							{
								//nicht die aktuelle Outputnumber setzten, sondern die aktulle repoSection
								//OUTPUT OUT
								if (int.TryParse(RECVVALUES[outputCurrent], out tempValue))
								{
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].slope[(int)SelectedLink.left] = tempValue;
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].slope[(int)SelectedLink.right] = tempValue;
								}
								// One entry consumed for a single-slot output.
								outputCurrent++;
							}
							else if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 2)
							{
								if (int.TryParse(RECVVALUES[outputCurrent], out tempValue))
								{
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].slope[(int)SelectedLink.left] = tempValue;
								}
								// Right slope of a linked output from the second entry of its
								// pair.
								if (int.TryParse(RECVVALUES[outputCurrent + 1], out tempValue2))
								{
									((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].slope[(int)SelectedLink.right] = tempValue2;
								}
								outputCurrent += 2;
							}
							else
							{
								success = false;
								break;
							}
							// Set after each handled output, so the final value reflects the whole
							// walk unless it was broken off.
							success = true;
						}
					}
				}
			}
			catch { }

			// A caught exception also returns false here.
			return success;
		}


		//------------------- outputX; filterX; type
		public static bool RepoSet_presetX_outX_filterX_type(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].filter[paramX].type[(int)SelectedLink.left] = value;
			((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].filter[paramX].type[(int)SelectedLink.right] = value;
			// The type string is stored unchanged in both slots. The method returns true for any
			// input.
			return true;
		}


		/// <summary>
		/// List form of the type setter. Raw string entries are stored without validation. Code 1
		/// fills both slots from one entry, code 2 fills left and right from a pair, and any other
		/// code stops with false.
		/// </summary>
		public static bool RepoSet_presetX_out_filterX_type(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			bool success = false;
			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					int outputCurrent = 0;

					// Entries keep any surrounding spaces from the incoming string.
					var RECVVALUES = value.Split(',').ToList();
					if (RECVVALUES.Count == ((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out_count)
					{
						for (int i3 = 0; i3 < ((MainWindow)System.Windows.Application.Current.MainWindow).ActiveRepo.device_config.numoutput; i3++)
						{
							if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 1)
							{
								//nicht die aktuelle Outputnumber setzten, sondern die aktulle repoSection
								//OUTPUT OUT
								((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].type[(int)SelectedLink.left] = RECVVALUES[outputCurrent];
								((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].type[(int)SelectedLink.right] = RECVVALUES[outputCurrent];
								// One entry consumed for a single-slot output.
								outputCurrent++;
							}
							else if (((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].mapper.output_out[i3] == 2)
							{
								((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].type[(int)SelectedLink.left] = RECVVALUES[outputCurrent];
								((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[i3].filter[paramX].type[(int)SelectedLink.right] = RECVVALUES[outputCurrent + 1];
								// Two entries consumed for a linked output.
								outputCurrent += 2;
							}
							else
							{
								// An unknown code returns false after earlier outputs were already
								// written.
								success = false;
								break;
							}
							success = true;
						}
					}
				}
			}
			catch { }

			// Returns the flag left by the last visited output.
			return success;
		}

		/// <summary>
		/// Each output has a single compressor, so no paramX index is used. Both slots get true
		/// only for the exact string "true", and the method always returns true.
		/// </summary>
		public static bool RepoSet_presetX_outX_compressor_enable(int sectionX, int groupX, int groupY, int paramX, string value)
		{
			((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].compressor.enable[(int)SelectedLink.left] = ((value == "true") ? true : false);
			((MainWindow)System.Windows.Application.Current.MainWindow).PresetRepo[sectionX].output_out[groupX].compressor.enable[(int)SelectedLink.right] = ((value == "true") ? true : false);
			return true;
		}
	}
}
