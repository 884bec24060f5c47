/*
 * Defines a three-state button colour enum and a remote control model enum whose None member is 0,
 * the default.
 */
namespace RallaRex.Usercontrols
{
    public enum Button_TristateEnum : int
    {
        Grey = 0,
        Green = 1,
        Blue = 2,
    }

    public enum RemoteControlEnumType : int
    {
        None = 0,
        WP4R = 1,
        WPVOL = 2,
        WP10 = 3,
        WPBT = 4,
        WP4S = 5,
        WP4M = 6,
        /// <summary>
        /// The _EU members take 7 to 11 after all the base models, so values are not paired by
        /// model.
        /// </summary>
        WP4R_EU = 7,
        WPVOL_EU = 8,
        WP4S_EU = 9,
        WP4M_EU = 10,
        WPBT_EU = 11,
    }
}
