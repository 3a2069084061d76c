/*
 * Numeric identifiers for function interfaces, mostly grouped in families where a base value is
 * followed by a _DRV entry at base+1 and often an _UPDATE entry at base+2 (for example TRACKER 30,
 * 31, 32). Declaration order does not follow numeric order, so only the assigned values matter. No
 * value is repeated, and the largest is 242, so every identifier fits in one byte, the same size
 * as the SenderFI parameter of IFICallback.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    [Guid("7017C865-451D-4B5C-AD2C-F4E2E55FC719")]
    public enum FUNCTIONINTERFACES
    {
        /// <summary>
        /// Zero is the master entry; the interface-module group follows at 1 to 5.
        /// </summary>
        ENUM_FI_SNP_MASTER = 0,

        ENUM_FI_IM = 1,
        ENUM_FI_IM_DRV = 2,
        ENUM_FI_IM_UPDATE = 3,
        ENUM_FI_IM_POWER = 4,
        ENUM_FI_IM_POWER_DRV = 5,

        ENUM_FI_ANGLE = 20,
        ENUM_FI_ANGLE_DRV = 21,

        ENUM_FI_SERVO = 25,
        ENUM_FI_SERVO_DRV = 26,
        ENUM_FI_SERVO_ANGLE_UPDATE = 27,
        /// <summary>
        /// Declared inside the servo group but numbered 50 to 52, apart from SERVO at 25 to 27.
        /// </summary>
        ENUM_FI_SERVO_FOCUS = 50,
        ENUM_FI_SERVO_FOCUS_DRV = 51,
        ENUM_FI_SERVO_FOCUS_UPDATE = 52,

        ENUM_FI_TRACKER = 30,
        ENUM_FI_TRACKER_DRV = 31,
        ENUM_FI_TRACKER_UPDATE = 32,

        ENUM_FI_TILT = 35,
        ENUM_FI_TILT_DRV = 36,
        ENUM_FI_TILT_UPDATE = 37,

        ENUM_FI_PSM = 40,
        ENUM_FI_PSM_DRV = 41,
        ENUM_FI_PSM_UPDATE = 42,

        ENUM_FI_ATMOSPHERIC = 43,

        ENUM_FI_FACE_2_DISPLAY = 45,
        ENUM_FI_FACE_2_DISPLAY_DRV = 46,
        ENUM_FI_FACE_2_DISPLAY_UPDATE = 47,

        /// <summary>
        /// Declared ahead of TELESCOPE_LIGHT (55, 56) and OPTICAL_TRANSMITTER (60, 61), although
        /// its values are 65 and 66.
        /// </summary>
        ENUM_FI_KNOBS_SERVO = 65,
        ENUM_FI_KNOBS_SERVO_DRV = 66,

        ENUM_FI_TELESCOPE_LIGHT = 55,
        ENUM_FI_TELESCOPE_LIGHT_DRV = 56,

        ENUM_FI_OPTICAL_TRANSMITTER = 60,

        ENUM_FI_OPTICAL_TRANSMITTTER_DRV = 61,

        ENUM_FI_DISPLAY =75 ,
        ENUM_FI_DISPLAY_DRV = 76,


        ENUM_FI_IM_TEST = 77,
        ENUM_FI_IM_TEST_DRV = 78,
        


        /// <summary>
        /// Values 10 to 17 fall between the interface-module and angle groups, even though they are
        /// declared this late; SIRIUS adds two debug entries at 13 and 14.
        /// </summary>
        ENUM_FI_DIST_SIRIUS = 10,
        ENUM_FI_DIST_SIRIUS_DRV = 11,
        ENUM_FI_DIST_SIRIUS_UPDATE = 12,
        ENUM_FI_DIST_SIRIUS_DEBUG0 = 13,
        ENUM_FI_DIST_SIRIUS_DEBUG1 = 14,

        ENUM_FI_DIST_VENUS =15, 
        ENUM_FI_DIST_VENUS_DRV =16,
        ENUM_FI_DIST_VENUS_UPDATE =17,

        ENUM_FI_OPTICAL_RECEIVER = 175,
        ENUM_FI_OPTICAL_RECEIVER_DRV = 176,

        ENUM_FI_RM = 150,
        ENUM_FI_RM_DRV = 151,
        ENUM_FI_RM_UPDATE = 152,
        
        
        
        ENUM_FI_ROD_PSM = 160,
        ENUM_FI_ROD_PSM_DRV = 161,
        ENUM_FI_ROD_PSM_UPDATE =162,
        
        ENUM_FI_ROD_TILT = 165,
        ENUM_FI_ROD_TILT_DRV = 166,
        ENUM_FI_ROD_TILT_UPDATE = 167,
        
        ENUM_FI_ROD_DISPLAY =180,
        

        ENUM_FI_TARGET_ID =170,
        ENUM_FI_TARGET_ID_DRV = 171,
        ENUM_FI_TARGET_ID_UPDATE =172,

        ENUM_FI_HIGHT_SENSOR=185,
        ENUM_FI_HIGHT_SENSOR_DRV =186,

        ENUM_FI_HOLDER_PSM = 220,
        ENUM_FI_HOLDER_PSM_DRV = 221,
        ENUM_FI_HOLDER_PSM_UPDATE =222,

        ENUM_FI_SNP_LOG = 242,
        
        /// <summary>
        /// TRACE (240) and UPDATE_DRV (241) sit numerically just below SNP_LOG (242).
        /// </summary>
        ENUM_FI_TRACE = 240,
        ENUM_FI_UPDATE_DRV = 241,
    }
}
