/*
 * Names the HRESULTs of the native layers. Negative values have the severity bit set and are
 * failures; interop calls without PreserveSig raise them as exceptions that carry the value in
 * HResult. The positive S_ values are success codes that such calls never surface, so only a
 * PreserveSig method such as IsPortUsed hands them back.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    /// <summary>
    /// Several success and failure codes differ only in the severity bit. For example,
    /// E_CALRIVO_MORE_CALLBACKS_EXISTS is -2147220723, and adding 2147483648 gives 262925, which is
    /// S_CALRIVO_MORE_CALLBACKS_EXISTS. The ACS locked-by-you and unlocked pairs match the same
    /// way.
    /// </summary>
    [Guid("262624F7-78AE-4C4D-9935-692E75DE941D")]
    public enum RETURN_CODES
    {
        E_APPLICATION_ALREADY_REGISTERED = -2147220733,
        E_FI_ALREADY_INITIALIZED = -2147220726,
        E_FI_ALREADY_REGISTERED = -2147220728,
        E_FI_NOT_REGISTERED = -2147220727,
        E_INVALID_NETWORK_CONNECTION = -2147220731,
        E_LINK_BAD_LINKHANDLE = -2147220222,
        E_LINK_BAD_NODEHANDLE = -2147220223,
        E_LINK_FAILED_TO_RESEND_PACKAGE = -2147220220,
        E_LINK_LAYER_ALREADY_ENABLED = -2147220734,
        E_LINK_LAYER_NOT_ENABLED = -2147220735,
        E_LINK_MISSINGNODE = -2147220224,
        E_LINK_NODE_WAS_REMOVED = -2147220221,
        E_LOCAL_FI_NOT_FOUND = -2147219967,
        E_CALRIVO_BUFFER_MISALIGNED = -2147219966,
        E_MAX_NODES_REACHED = -2147220729,
        E_MULTIPLE_FIS_FOUND = -2147220477,
        E_NO_ACTIVE_NETWORK_CONNECTION = -2147220732,
        E_NO_NODES_AVAILABLE = -2147220730,
        E_NODE_ALREADY_OPEN = -2147220476,
        E_NODE_IS_NOT_OPEN = -2147220475,
        E_NODE_NOT_FOUND = -2147220474,
        E_NODE_TEMP_REMOVED = -2147220472,
        E_NODE_WAS_REMOVED = -2147220473,
        E_REG_ENTRY_NOT_FOUND = -2147220480,
        E_REG_TABLE_FULL = -2147220479,
        E_REG_WRONG_SERIAL = -2147220478,
        E_REMOTE_FI_NOT_FOUND = -2147219968,
        E_CALRIVO_ACS_LOCKED = -2147219695,
        E_CALRIVO_ACS_LOCKED_BY_YOU = -2147219693,
        E_CALRIVO_ACS_NO_VALID_PID = -2147219694,
        E_CALRIVO_ACS_UNLOCKED = -2147219696,
        E_CALRIVO_COULD_NOT_CONVERT = -2147219710,
        /// <summary>
        /// This is 0x80000000, the severity bit alone with a zero code, and also the smallest int.
        /// </summary>
        E_CALRIVO_ERROR_BASE = -2147483648,
        E_CALRIVO_HARDWARE_NOT_FOUND = -2147220725,
        E_CALRIVO_MORE_CALLBACKS_EXISTS = -2147220723,
        E_CALRIVO_NO_END_TAG = -2147219711,
        E_CALRIVO_NO_START_TAG = -2147219712,
        E_CALRIVO_OS_DRIVER_NOT_FOUND = -2147220724,
        E_UNSUPPORTED_LINK_LAYER = -2147220736,
        S_LL_NOT_RUNNING = 263683,
        S_MESSAGE_COULD_NOT_BE_DELIVERED = 263681,
        S_MESSAGE_WAS_IGNORED = 263680,
        S_OBJECT_DISCONNECTED = 263685,
        S_OBJECT_TERMINATED = 263684,
        S_REG_SAME_SERIAL_FOUND = 263682,
        S_CALRIVO_ACS_LOCKED_BY_YOU = 263955,
        S_CALRIVO_ACS_UNLOCKED = 263952,
        S_CALRIVO_MORE_CALLBACKS_EXISTS = 262925
    }
}
