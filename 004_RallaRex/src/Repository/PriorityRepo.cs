namespace RallaRex.Repository
{
    /// <summary>
    /// Positions of the priority states in the device's "status triggered/activated" lists.
    /// </summary>
    public static class PriorityRepo
    {
        public static class PriorityExtendedRepo
        {
            public enum PriorityStatusEnum
            {
                // device_priority.system.status (4 entries)
                STATUS_PRIORITY_EVACUATION = 0,
                STATUS_PRIORITY_MASTEROVERRIDE = 1,
                STATUS_PRIORITY_ALERT = 2,
                STATUS_PRIORITY_INTRUDER = 3,

                // device_priority.outX[n].status (9 entries, in the order of the priority
                // config inputs: paging, tones, input 1 to 6, local mixer)
                STATUS_OUT_PAGINGINPUT = 0,
                STATUS_OUT_TONEINPUT = 1,
                STATUS_OUT_GENERALINPUT_1 = 2,
                STATUS_OUT_GENERALINPUT_2 = 3,
                STATUS_OUT_GENERALINPUT_6 = 7,
                STATUS_OUT_LOCALMIXERINPUT = 8,
            }
        }
    }
}
