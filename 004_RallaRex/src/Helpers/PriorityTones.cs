/*
 * Lists five tone kinds as ints 0 to 4, with EVAC first and default.
 */
namespace RallaRex.Helpers
{
    public enum PriorityTones : int
    {
        EVAC = 0,
        ALERT = 1,
        INTRUDER = 2,
        BELL = 3,
        CHIME = 4,
    }
}
