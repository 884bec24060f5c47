/*
 * Parses the text value of a set command and writes it into the active repository held by the
 * application's main window (MainWindow.ActiveRepo). The fields covered are device priority flags,
 * GPI and GPO settings and state, the scheduler, the wallpanel task, log targets, the RS485 slave
 * count and per-input settings. Every handler takes the same (sectionX, groupX, groupY, paramX,
 * value) arguments and returns a bool. List forms split value on commas and write one element per
 * index, while "X" forms write one element chosen by paramX (device fields) or groupX (input
 * fields). GPI, GPO and input list forms compare the element count with device_config.numgpi,
 * numgpo or numinput as read at call time, so those counts decide whether a list is accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace RallaRex.Repository
{
    partial class RepoHandler_Set
    {
        //device->priority WRITE ///////////////////////////////////////////////////////////
        //[set=device/priority/systemX/status/activated=true,false,false,false]
        public static bool RepoSet_device_priority_system_status_activated(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Starts false and is set true only after the loop, so an exception thrown while
            // writing leaves the method returning false.
            bool result = false;
            try
            {
                // A null or empty value skips all work and returns false.
                if (!String.IsNullOrEmpty(value))
                {
                    // The split is kept as a list so its length can be checked before any flag is
                    // written.
                    List<string> values = value.Split(',').ToList();
                    // Only exactly four elements are applied; any other count writes nothing.
                    if (values.Count == 4)
                    {
                        // An element becomes true only when it is exactly "1"; any other text,
                        // including "true", stores false. For example, "1,0,0,1" gives
                        // true,false,false,true.
                        for (int i = 0; i < values.Count; i++)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.activated[i] = values[i] == "1" ? true:false;
                        }
                    }

                    // Reached for every non-empty value, so a wrong element count still reports
                    // true.
                    result = true;
                }
            }
            catch
            {

            }
            return result;
        }

        //[set=device/priority/systemX/status/triggered=true,false,false,false]
        public static bool RepoSet_device_priority_system_status_triggered(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Same flow as the activated handler, but it writes the four triggered flags.
            bool result = false;
            try
            {
                // Null or empty input returns false without touching the flags.
                if (!String.IsNullOrEmpty(value))
                {
                    List<string> values = value.Split(',').ToList();
                    // Four elements are required; any other count writes nothing yet still reports
                    // true below.
                    if (values.Count == 4)
                    {
                        for (int i = 0; i < values.Count; i++)
                        {
                            ((MainWindow)(Application.Current.MainWindow)).ActiveRepo.device_priority.system.status.triggered[i] = values[i] == "1" ? true : false;
                        }
                    }

                    // Set for any non-empty value; only an exception during the writes leaves it
                    // false.
                    result = true;
                }
            }
            catch
            {

            }
            return result;
        }

        //[set=device/priority/outX/status/activated=true,false,false,false,false,false,false,false,false]
        public static bool RepoSet_device_priority_outX_status_activated(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Starts false so that an exception from the indexed write, for example on paramX, is
            // reported as false.
            bool result = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    List<string> values = value.Split(',').ToList();
                    // Output entries carry nine flags; paramX selects which outX entry receives
                    // them.
                    if (values.Count == 9)
                    {
                        // Each element is compared with "1" exactly, as in the system handlers.
                        for (int i = 0; i < values.Count; i++)
                        {
                            ((MainWindow)(Application.Current.MainWindow)).ActiveRepo.device_priority.outX[paramX].status.activated[i] = values[i] == "1" ? true : false;
                        }
                    }

                    // A count other than nine still ends here with true, although nothing was
                    // written.
                    result = true;
                }
            }
            catch
            {

            }
            return result;
        }

        //[set=device/priority/outX/status/triggered=true,false,false,false,false,false,false,false,false]
        public static bool RepoSet_device_priority_outX_status_triggered(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Same flow as the outX activated handler, applied to the triggered flags of
            // outX[paramX].
            bool result = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    List<string> values = value.Split(',').ToList();
                    // Nine elements are required for a write to happen.
                    if (values.Count == 9)
                    {
                        for (int i = 0; i < values.Count; i++)
                        {
                            ((MainWindow)(Application.Current.MainWindow)).ActiveRepo.device_priority.outX[paramX].status.triggered[i] = values[i] == "1" ? true : false;
                        }
                    }

                    // True for any non-empty value, whether or not the count matched.
                    result = true;
                }
            }
            catch
            {

            }
            return result;
        }

        //GPI WRITE DEVICE CONFIG ////////////////////////////////////////////
        //[set=device/gpi/activeconfig=TestTriggerLevel,TestTriggerLevel,TestTriggerLevel,TestTriggerLevel,TestTriggerLevel,TestTriggerLevel]
        public static bool RepoSet_device_gpi_activeconfig(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // There is no null check: a null value throws from Split, which is caught and yields
            // false.
            try
            {

                List<string> values = value.Split(',').ToList();

                // The element count must equal numgpi; with numgpi 6, "a,b" returns false and
                // leaves the array unchanged.
                if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi)
                {
                    for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi; i++)
                    {
                        // Elements longer than two characters are skipped and keep their old
                        // value. Empty elements pass the test and overwrite the entry with an
                        // empty string.
                        if (values[i].Length <= 2)//2 letters
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.activeconfig[i] = values[i];
                        }
                    }

                    // Returned even when some elements were skipped by the length test.
                    return true;
                }
            }
            catch { }

            return false;

        }

        // [set=device/gpi/activeconfigX]
        public static bool RepoSet_device_gpi_activeconfigX(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Nothing here catches exceptions, so a null value or a failing write at paramX
            // reaches the caller.
            if (value.Length <= 2)//2 letters
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.activeconfig[paramX] = value;
                return true;
            }
            return false;
        }


        //[set=device/gpi/inactiveconfig=TestTriggerLevel,TestTriggerLevel,TestTriggerLevel,TestTriggerLevel,TestTriggerLevel,TestTriggerLevel]
        public static bool RepoSet_device_gpi_inactiveconfig(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {

                // A null value throws here and ends in the catch, giving false.
                List<string> values = value.Split(',').ToList();

                // Must match numgpi exactly, as in the active config handler.
                if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi)
                {
                    for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi; i++)
                    {
                        // The same two-character limit applies; longer elements are left unchanged
                        // without failing the call.
                        if (values[i].Length <= 2)//2 letters
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.inactiveconfig[i] = values[i];
                        }
                    }

                    return true;
                }
            }
            catch { }

            return false;

        }

        // [set=device/gpi/inactiveconfigX]
        public static bool RepoSet_device_gpi_inactiveconfigX(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Accepts an empty string, since only the length is tested; a null value throws to the
            // caller.
            if (value.Length <= 2)//2 letters
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.inactiveconfig[paramX] = value;
                return true;
            }
            return false;
        }


        //[set=device/gpi/activelogic=high,high,high,high,high,high]
        public static bool RepoSet_device_gpi_activelogic(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {

                // Split on commas; a null value throws and is caught.
                List<string> values = value.Split(',').ToList();

                // Count must equal numgpi for any element to be written.
                if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi)
                {
                    for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi; i++)
                    {
                        // Empty elements are skipped so their previous logic setting stays, and
                        // there is no length limit here.
                        if (values[i] != string.Empty)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.activeLogic[i] = values[i];
                        }
                    }

                    return true;
                }
            }
            catch { }

            return false;

        }
        // [set=device/gpi/activelogicX]
        public static bool RepoSet_device_gpi_activelogicX(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Only the empty string is refused; null is not equal to string.Empty, so it is stored
            // and true is returned.
            if (value != string.Empty)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.activeLogic[paramX] = value;
                return true;
            }
            return false;
        }


        //[set=device/gpi/activeaction=test,test,test,test,test,test]
        public static bool RepoSet_device_gpi_activeaction(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {

                // Same list rules as activelogic: comma split, count must equal numgpi.
                List<string> values = value.Split(',').ToList();

                if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi)
                {
                    for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi; i++)
                    {
                        // An empty element, as in "a,,c", leaves that input's action unchanged.
                        if (values[i] != string.Empty)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.activeaction[i] = values[i];
                        }
                    }

                    return true;
                }
            }
            catch { }

            return false;

        }
        // [set=device/gpi/activeactionX]
        public static bool RepoSet_device_gpi_activeactionX(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Rejects only the empty string; any other text, of any length, is stored at paramX.
            if (value != string.Empty)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.activeaction[paramX] = value;
                return true;
            }
            return false;
        }


        //[set=device/gpi/inactiveaction=test,test,test,test,test,test]
        public static bool RepoSet_device_gpi_inactiveaction(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {

                // Comma split of the inactive actions; a null value ends in the catch.
                List<string> values = value.Split(',').ToList();

                if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi)
                {
                    for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi; i++)
                    {
                        // Empty elements keep their previous inactive action.
                        if (values[i] != string.Empty)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.inactiveaction[i] = values[i];
                        }
                    }

                    return true;
                }
            }
            catch { }

            return false;

        }
        // [set=device/gpi/inactiveactionX]
        public static bool RepoSet_device_gpi_inactiveactionX(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Same single-entry rule as activeactionX, applied to inactiveaction.
            if (value != string.Empty)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.inactiveaction[paramX] = value;
                return true;
            }
            return false;
        }


        //[set=device/gpi/friendlyname=0_x,1_x,2_x,3_x,4_x,5_x]
        public static bool RepoSet_device_gpi_friendlyname(int sectionX, int groupX, int groupY, int paramX, string value)
        {


            try
            {

                // Splitting on commas means a friendly name can never contain a comma through this
                // list form.
                List<string> values = value.Split(',').ToList();

                // Count must equal numgpi; otherwise no names are written and false is returned.
                if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi)
                {
                    for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi; i++)
                    {
                        // Empty elements leave the existing name in place.
                        if (values[i] != string.Empty)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.friendlyName[i] = values[i];
                        }
                    }

                    return true;
                }
            }
            catch { }

            return false;








        }

        // [set=device/gpi/friendlynameX]
        public static bool RepoSet_device_gpi_friendlynameX(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // A null value passes this test and is stored as the name.
            if (value != string.Empty)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.friendlyName[paramX] = value;
                return true;
            }
            return false;
        }


        //[set=device/gpi/stateX/active=true]
        //[set=device/gpi/state/active=true,false,true,true,false]
        public static bool RepoSet_device_gpi_state_active(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {

                // Comma split of the per-input active flags, one per GPI.
                List<string> values = value.Split(',').ToList();

                // Requires exactly numgpi elements, as in the other GPI list handlers.
                if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi)
                {
                    for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi; i++)
                    {
                        // Empty elements are skipped before parsing.
                        if (!String.IsNullOrEmpty(values[i]))
                        {
                            bool boolValue = false;
                            // bool.TryParse accepts "true" or "false" in any letter case with
                            // surrounding whitespace. Text such as "1" fails, leaving that state
                            // unchanged, while the call still returns true.
                            if (bool.TryParse(values[i], out boolValue))
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.state[i].active = boolValue;
                            }
                        }
                    }

                    return true;
                }
            }
            catch { }

            return false;
        }
        // [set=device/gpi/stateX/active=true]
        public static bool RepoSet_device_gpi_stateX_active(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                // Null or empty input returns false.
                if (!String.IsNullOrEmpty(value))
                {
                    bool boolValue = false;
                    // A parse failure writes nothing, but the method still returns true below.
                    if (bool.TryParse(value, out boolValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.state[paramX].active = boolValue;
                    }
                    // Success here means only that a non-empty value arrived, not that it parsed.
                    return true;
                }
            }
            catch { }

            return false;
        }


        //GPO WRITE DEVICE CONFIG ////////////////////////////////////////////
        //[set=device/gpo/config=TestTriggerLevel,TestTriggerLevel,TestTriggerLevel,TestTriggerLevel,TestTriggerLevel,TestTriggerLevel]
        public static bool RepoSet_device_gpo_config(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {

                // GPO list handlers use numgpo rather than numgpi for the count check.
                List<string> values = value.Split(',').ToList();

                if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpo)
                {
                    for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpo; i++)
                    {
                        // Unlike configX, the list form has no two-character limit and only skips
                        // empty elements.
                        if (values[i] != string.Empty)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.config[i] = values[i];
                        }
                    }

                    return true;
                }
            }
            catch { }

            return false;

        }
        // [set=device/gpo/configX]
        public static bool RepoSet_device_gpo_configX(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // The single-entry form limits config text to two characters; a null value throws to
            // the caller.
            if (value.Length <= 2)//2 letters
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.config[paramX] = value;
                return true;
            }
            return false;
        }


        //[set=device/gpo/activelogic=high,high,high,high,high,high]
        public static bool RepoSet_device_gpo_activelogic(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {

                // Comma split of GPO active logic; a null value is caught and yields false.
                List<string> values = value.Split(',').ToList();

                if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpo)
                {
                    for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpo; i++)
                    {
                        // Empty elements keep the existing logic value.
                        if (values[i] != string.Empty)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.activeLogic[i] = values[i];
                        }
                    }

                    return true;
                }
            }
            catch { }

            return false;

        }
        // [set=device/gpo/activelogicX]
        public static bool RepoSet_device_gpo_activelogicX(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Null passes this test and is stored; only the empty string is refused.
            if (value != string.Empty)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.activeLogic[paramX] = value;
                return true;
            }
            return false;
        }


        //[set=device/gpo/duration=60,60,60,60,60,60]
        public static bool RepoSet_device_gpo_duration(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Shared by all iterations; it is overwritten by each TryParse call.
            int intvalue;

            try
            {

                List<string> values = value.Split(',').ToList();

                // Count must equal numgpo for any duration to be written.
                if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpo)
                {
                    for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpo; i++)
                    {
                        // Non-numeric and empty elements are skipped. With numgpo 3, "60,x,60"
                        // sets entries 0 and 2, leaves entry 1, and returns true.
                        if (int.TryParse(values[i], out intvalue))
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.duration[i] = intvalue;
                        }
                    }

                    return true;
                }
            }
            catch { }

            return false;
        }


        // [set=device/gpo/durationX]
        public static bool RepoSet_device_gpo_durationX(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // A null value passes this test, and int.TryParse(null) then returns false, so true is
            // returned without a write.
            if (value != string.Empty)
            {
                int intvalue;
                // A non-numeric value writes nothing but still reports true below.
                if (int.TryParse(value, out intvalue))
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.duration[paramX] = intvalue;
                }
                return true;
            }
            return false;
        }

        //[set=device/gpo/friendlyname=testname_0,testname_1,testname_2,testname_3,testname_4,testname_5]
        public static bool RepoSet_device_gpo_friendlyname(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            try
            {

                // Comma split of GPO names, so names cannot contain commas in this form.
                List<string> values = value.Split(',').ToList();

                if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpo)
                {
                    for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpo; i++)
                    {
                        // Empty elements keep the existing name.
                        if (values[i] != string.Empty)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.friendlyName[i] = values[i];
                        }
                    }

                    return true;
                }
            }
            catch { }

            return false;

        }
        // [set=device/gpo/friendlynameX]
        public static bool RepoSet_device_gpo_friendlynameX(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Null is stored like any other non-empty value.
            if (value != string.Empty)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.friendlyName[paramX] = value;
                return true;
            }
            return false;
        }

        //[set=device/gpo/state/active=true,false,true,true,false]
        public static bool RepoSet_device_gpo_state_active(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                // Split into per-output active flags; a null value throws and is caught.
                List<string> values = value.Split(',').ToList();

                // Count must equal numgpo.
                if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpo)
                {
                    for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpo; i++)
                    {
                        if (!String.IsNullOrEmpty(values[i]))
                        {
                            bool boolValue = false;
                            // Same bool.TryParse rules as the GPI state handler; unparsable
                            // elements are left unchanged.
                            if (bool.TryParse(values[i], out boolValue))
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.state[i].active = boolValue;
                            }
                        }
                    }
                    // Returned once the count matched, regardless of how many elements parsed.
                    return true;
                }
            }
            catch
            {

            }


            return false;
        }
        // [set=device/gpo/stateX/active=true]
        public static bool RepoSet_device_gpo_stateX_active(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                // Null or empty input returns false.
                if (!String.IsNullOrEmpty(value))
                {
                    bool boolValue = false;
                    // A failed parse leaves state[paramX].active unchanged yet reports true.
                    if (bool.TryParse(value, out boolValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.state[paramX].active = boolValue;
                    }
                    return true;
                }
            }
            catch
            {

            }


            return false;
        }

        //[set=device/gpo/state/overload=true,true,false,false,true,false]
        public static bool RepoSet_device_gpo_state_overload(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {

                // Overload flags follow the same list rules as the GPO active flags.
                List<string> values = value.Split(',').ToList();

                if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpo)
                {
                    for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpo; i++)
                    {
                        if (!String.IsNullOrEmpty(values[i]))
                        {
                            bool boolValue = false;
                            // Only text that bool.TryParse accepts changes an overload flag.
                            if (bool.TryParse(values[i], out boolValue))
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.state[i].overload = boolValue;
                            }
                        }
                    }
                    // True once the count matched, even if no element parsed.
                    return true;
                }

            }
            catch
            {

            }


            return false;
        }
        // [set=device/gpo/stateX/overload=true]
        public static bool RepoSet_device_gpo_stateX_overload(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                // Empty or null input returns false.
                if (!String.IsNullOrEmpty(value))
                {
                    bool boolValue = false;
                    // An unparsable value is ignored but still reported as true below.
                    if (bool.TryParse(value, out boolValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.state[paramX].overload = boolValue;
                    }
                    return true;
                }
            }
            catch
            {

            }


            return false;
        }



        //WRITE DEVICE SCHEDULER CONFIG ////////////////////////////////////////////
        //[set=device/scheduler/enable=true]
        public static bool RepoSet_device_scheduler_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_scheduler.enable = value == "true" ? true : false;

            // The assignment above treats only exact lowercase "true" as enabled; "True", "1" or
            // null all disable. True is returned in every case.
            return true;
        }

        //[set=device/scheduler/dayfile=testfile.xwl]
        public static bool RepoSet_device_scheduler_dayfile(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                // Any non-empty text is stored as the day file name, without checking its form.
                if (!String.IsNullOrEmpty(value))
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_scheduler.dayfile = value;
                    return true;
                }
            }
            catch
            {

            }


            return false;
        }

        // TASK     STRUCTURE   /////////////////////////////////////
        //[set=device/task/wallpanel/busy=true]
        public static bool RepoSet_device_task_wallpanel_busy(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                // Null or empty input returns false.
                if (!String.IsNullOrEmpty(value))
                {
                    bool boolValue = false;
                    // Only a successfully parsed value is stored and echoed to the console.
                    if (bool.TryParse(value, out boolValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_task.wallpanel.busy = boolValue;
                        Console.WriteLine("Wallpanel is BUSY: " + boolValue.ToString());
                    }
                    // Returned for any non-empty value, parsed or not.
                    return true;
                }
            }
            catch
            {

            }


            return false;
        }

        //[set=device/task/wallpanel/cancel=true]
        public static bool RepoSet_device_task_wallpanel_cancel(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                // Null or empty input returns false.
                if (!String.IsNullOrEmpty(value))
                {
                    bool boolValue = false;
                    // An unparsable value leaves cancel unchanged and still reports true.
                    if (bool.TryParse(value, out boolValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_task.wallpanel.cancel = boolValue;
                    }
                    return true;
                }
            }
            catch
            {

            }


            return false;
        }

        //[set=device/task/wallpanel/execute=work on this and stuff]
        public static bool RepoSet_device_task_wallpanel_execute(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                // Any non-empty text is stored as the command to execute; empty or null returns
                // false.
                if (!String.IsNullOrEmpty(value))
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_task.wallpanel.execute = value;
                    return true;
                }
            }
            catch
            {

            }


            return false;
        }

        // device/log/udp


        public static bool RepoSet_device_log_udp_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.udp.enable = value == "true" ? true : false;

            // The flag above is set only by exact lowercase "true"; the method always reports
            // success.
            return true;
        }

        //[set=device/log/udp/destination=192,168,0,255]
        public static bool RepoSet_device_log_udp_destination(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    int intvalue;
                    // Index into destination, advanced separately from the foreach loop.
                    int i = 0;
                    List<string> values = value.Split(',').ToList();

                    // Exactly four elements are required; other counts write nothing yet still
                    // return true below.
                    if (values.Count == 4)
                    {
                        foreach (var item in values)
                        {
                            // Non-numeric octets are skipped without range checks; any int, such
                            // as 300 or -1, is stored.
                            if (int.TryParse(item, out intvalue))
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.udp.destination[i] = intvalue;
                            }
                            // Advances even when parsing failed, so each element stays on its own
                            // octet. "192,168,x,255" writes indexes 0, 1 and 3 and leaves index 2
                            // unchanged.
                            i++;
                        }
                    }

                    // Reached for any non-empty value, whether or not the octets were written.
                    return true;
                }
            }
            catch { }

            return false;
        }

        //[set=device/log/udp/port=61234]
        public static bool RepoSet_device_log_udp_port(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intvalue;
            // Any int is accepted, including values outside the usual port range; non-numeric or
            // null input returns false.
            if (int.TryParse(value, out intvalue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.udp.port = intvalue;

                return true;
            }

            return false;
        }



        //[set=device/log/udp/format=blabla]
        public static bool RepoSet_device_log_udp_format(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Text up to 20 characters is stored; a null value throws to the caller.
            if (value.Length <= 20)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.udp.format = value;
                return true;
            }
            return false;
        }


        public static bool RepoSet_device_log_rwd_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.rwd.enable = value == "true" ? true : false;

            // Only exact lowercase "true" enables the rwd log; the call always reports true.
            return true;
        }

        //[set=device/log/rwd/written=5032]
        public static bool RepoSet_device_log_rwd_written(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            uint uintvalue;
            // Parsing as uint rejects negative text, so "-1" returns false.
            if (uint.TryParse(value, out uintvalue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.rwd.written = uintvalue;

                return true;
            }

            return false;
        }

        //[set=device/log/rwd/size=3]
        public static bool RepoSet_device_log_rwd_size(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intvalue;
            // Any int, including zero or negative, is stored; non-numeric input returns false.
            if (int.TryParse(value, out intvalue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.rwd.size = intvalue;

                return true;
            }

            return false;
        }

        //[set=device/log/rwd/drive=wallpanel]
        public static bool RepoSet_device_log_rwd_drive(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Up to 20 characters are accepted, including the empty string.
            if (value.Length <= 20)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.rwd.drive = value;
                return true;
            }
            return false;
        }


        //[set=device/log/uart/enable=true]
        public static bool RepoSet_device_log_uart_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.uart.enable = value == "true" ? true : false;

            // Exact lowercase "true" enables the UART log; anything else disables it.
            return true;
        }

        //[set=device/log/uart/id=RS485_COM1]
        public static bool RepoSet_device_log_uart_id(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // The identifier is limited to 20 characters; a null value throws to the caller.
            if (value.Length <= 20)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.uart.id = value;
                return true;
            }
            return false;

        }


        //Device RS485 Slave handlers

        //[set=device/rs485/slaves/count=14]
        public static bool RepoSet_device_rs485_slaves_count(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                // Null or empty input returns false.
                if (!String.IsNullOrEmpty(value))
                {
                    int intvalue = 0;

                    // A non-numeric count returns false, unlike the GPI and GPO single handlers,
                    // which report true on parse failure.
                    if (int.TryParse(value, out intvalue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_Rs485.slaves.count = intvalue;

                        return true;
                    }

                }
            }
            catch { }


            return false;
        }

        //[set=active/in/name=1,2,3,4,5]
        public static bool RepoSet_active_in_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            // A null or empty value skips to the final return, which also reports true.
            if (!String.IsNullOrEmpty(value))
            {
                try
                {
                    int i = 0;
                    List<string> values = value.Split(',').ToList();

                    // When the count equals numinput, item i is written to input i.
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput)
                    {
                        // Each item must carry one wrapping character at each end, which Substring
                        // strips; "\"Mic 1\"" becomes Mic 1. The escaped quote sequence inside is
                        // replaced by a space. An item shorter than two characters throws, and
                        // names already written stay changed.
                        foreach (var item in values)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].name = item.Substring(1, item.Length - 2).Replace("\\\"", " ");
                            i++;
                        }
                        return true;
                    }
                    else if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput - 1)
                    {
                        // inc is the target input index and current counts processed items;
                        // together they skip input 1 when one name is missing.
                        int inc = 0;
                        int current = 0;

                        foreach (var item in values)
                        {
                            // After the first item, inc is bumped once. With numinput 5 and four
                            // items, the names land on inputs 0, 2, 3 and 4, and input 1 is left
                            // as it was.
                            if (current == 1)
                            {
                                inc = inc + 1;
                            }

                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inc].name = item.Substring(1, item.Length - 2).Replace("\\\"", " ");//remove quotes

                            inc++;
                            current++;

                        }
                        return true;
                    }
                }
                catch
                {

                }
            }

            //Disabling repository errors to check for compatibility in the future
            //if this fails set predefined names
            return true;

        }

        //[set=active/inX/name]
        public static bool RepoSet_active_inX_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // The input is selected by groupX, not paramX, and names are limited to 20 characters;
            // a null value throws to the caller.
            if (value.Length <= 20)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].name = value;
                return true;
            }
            return false;

        }

        //[set=active/in/mode=symmetrical,left,right,left,right]
        public static bool RepoSet_active_in_mode(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            if (!String.IsNullOrEmpty(value))
            {
                try
                {
                    int i = 0;
                    List<string> values = value.Split(',').ToList();


                    // Requires exactly numinput elements; otherwise false is returned.
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput)
                    {
                        // The list form stores each mode text as given, without the letter check
                        // of inX_mode and without refreshing the mapper.
                        foreach (var item in values)
                        {


                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].mode = item;

                            i++;
                        }
                        return true;
                    }

                }
                catch
                {

                }
            }


            return false;

        }

        //[set=active/inX/mode=l]
        public static bool RepoSet_active_inX_mode(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // The length test uses the trimmed text, but the letter check and stored value use
            // value as given. "l " is stored with its space, while " l" is rejected because its
            // first character is a space.
            if (value.Trim().Length == 1)
            {
                // Only l, n, t, m and s are accepted as mode letters.
                if (value[0] == 'l' || value[0] == 'n' || value[0] == 't' || value[0] == 'm' || value[0] == 's')
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].mode = value;
                    // The mapper is refreshed only after a successful mode change on this path.
                    RepoManagement.UpdateActiveRepositoryMapper();
                    return true;
                }
            }
            return false;
        }


        //[set=active/inX/freq=5]

        public static bool RepoSet_active_inX_freq(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intvalue;
            // Any int is stored for the input selected by groupX; non-numeric text returns false.
            if (int.TryParse(value, out intvalue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].freq = intvalue;
                return true;
            }
            return false;

        }

        //[set=active/in/stereolink=false,false,false,false,false]
        public static bool RepoSet_active_in_stereolink(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            if (!String.IsNullOrEmpty(value))
            {
                try
                {
                    int i = 0;
                    List<string> values = value.Split(',').ToList();


                    // Requires one flag per input, numinput in total.
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput)
                    {
                        // Only exact lowercase "true" sets stereolink; any other text clears it.
                        foreach (var item in values)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].stereolink = item == "true" ? true : false;

                            i++;
                        }
                        // Refreshed only after every element was written without an exception.
                        RepoManagement.UpdateActiveRepositoryMapper();
                        return true;
                    }



                }
                catch
                {

                }
            }


            return false;
        }

        ///[set=active/inX/stereolink=false]
        public static bool RepoSet_active_inX_stereolink(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].stereolink = value == "true" ? true : false;

            // The single-input form sets the flag without calling UpdateActiveRepositoryMapper,
            // and it always reports true.
            return true;
        }

        //[set=active/in/phantom=false,false,false,false,false]
        public static bool RepoSet_active_in_phantom(int sectionX, int groupX, int groupY, int paramX, string value)
        {

            if (!String.IsNullOrEmpty(value))
            {

                try
                {
                    int i = 0;
                    List<string> values = value.Split(',').ToList();


                    // One phantom flag per input is required; otherwise false is returned.
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput)
                    {
                        // Exact lowercase "true" turns phantom on; anything else turns it off.
                        foreach (var item in values)
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].phantom = item == "true" ? true : false;
                            i++;
                        }
                        return true;
                    }
                }
                catch
                {

                }

            }



            return false;

        }


        //[set=active/inX/phantom=false]

        public static bool RepoSet_active_inX_phantom(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].phantom = value == "true" ? true : false;

            // Always true; any text other than "true" turns phantom off for input groupX.
            return true;

        }



        //[set=active/in/pad/enable=false,false,false,false]
        public static bool RepoSet_active_in_pad_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            if (!String.IsNullOrEmpty(value))
            {
                try
                {
                    int i = 0;
                    List<string> values = value.Split(',').ToList();


                    // Four inputs (indexes 6 to 9) have no pad, so the list carries numinput minus
                    // four flags.
                    if (values.Count == ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput - 4)
                    {
                        foreach (var item in values)
                        {

                            // Jumps over indexes 6 to 9 before each write. With numinput 12 and
                            // eight items, items 0 to 5 go to inputs 0 to 5 and items 6 and 7 go
                            // to inputs 10 and 11.
                            while (i == 8 || i == 9 || i == 6 || i == 7)
                            {
                                //skip inputs without pad
                                i++;
                            }

                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[i].pad.enable = item == "true" ? true : false;

                            i++;
                        }
                        return true;
                    }
                }
                catch
                {

                }

            }


            return false;
        }

        //[set=active/inX/pad/enable=false]
        public static bool RepoSet_active_inX_pad_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[groupX].pad.enable = value == "true" ? true : false;

            // Writes the pad flag for input groupX without the skip rule of the list form; exact
            // "true" enables and anything else disables.
            return true;
        }
    }
}
