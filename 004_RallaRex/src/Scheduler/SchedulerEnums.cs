/*
 * Defines scheduler enums, three of them [Flags] bitmasks in which every member is a distinct
 * power of two, so members can be combined with bitwise OR.
 */
using System;

namespace RallaRex.Scheduler
{
    /// <summary>
    /// For example, GPO1 | GPO3 gives 5; None is 0, so HasFlag(None) is always true.
    /// </summary>
    [Flags]
    public enum GPOEnumType : int
    {
        None = 0,
        GPO1 = 1,
        GPO2 = 2,
        GPO3 = 4,
        GPO4 = 8,
        GPO5 = 16,
        GPO6 = 32,
        GPO7 = 64,
        GPO8 = 128,
    }

    [Flags]
    public enum PresetEnumType : int
    {
        /// <summary>
        /// Setting all ten presets gives 1023.
        /// </summary>
        None = 0,
        Preset1 = 1,
        Preset2 = 2,
        Preset3 = 4,
        Preset4 = 8,
        Preset5 = 16,
        Preset6 = 32,
        Preset7 = 64,
        Preset8 = 128,
        Preset9 = 256,
        Preset10 = 512,
    }

    /// <summary>
    /// Not a bitmask: exactly one operation applies.
    /// </summary>
    public enum Scheduler_TaskOperationEnum : int
    {
        AddANewTaskSchedule = 0,
        EditExistingTaskSchedule = 1,
    }

    [Flags]
    public enum ZoneSelectorEnumType : int
    {
        None = 0,
        Output1 = 1,
        Output2 = 2,
        Output3 = 4,
        Output4 = 8,
        Output5 = 16,
        Output6 = 32,
        Output7 = 64,
        Output8 = 128,
    }
}
