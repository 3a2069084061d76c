/*
 * Numbers the notifications by position, from LINK_N_NODE_ADDED as 0 to
 * LINK_DEVICE_POWER_STATE_LOW as 27. They cover nodes being added, removed and restored at link
 * and network level, master discovery, registration, initialization and device conditions.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    /// <summary>
    /// No member has an explicit value, so inserting or reordering one would change the integer of
    /// every later member.
    /// </summary>
    [Guid("CBF246EC-6414-4BCF-9F95-A58F22D5548D")]
    public enum NOTIFICATIONEVENTS
    {
        LINK_N_NODE_ADDED,
        LINK_N_NODE_REMOVED,
        NETWORK_INSTRUMENT_MASTER_FOUND,
        NETWORK_ROD_MASTER_FOUND,
        NETWORK_WINCE_MASTER_FOUND,
        NETWORK_WIN32_MASTER_FOUND,
        SNP_REG_SUCCEEDED,
        SNP_REG_FAILED,
        SNP_REG_FI_ALREADY_REG,
        SNP_REG_FI_ALREADY_REG_FAILED_WRONG_SERIAL,
        SNP_UNREG_SUCCEEDED,
        SNP_UNREG_FAILED_WRONG_SERIAL,
        NETWORK_FI_REGISTERED,
        NETWORK_FI_UNREGISTERED,
        DEBUG_MESSAGE,
        SNP_N_NODE_FOUND,
        SNP_N_NODE_REMOVED,
        NETWORK_FI_INITIALIZED,
        SNP_N_NODE_RESTORED,
        SNP_N_NODE_TEMPORARY_REMOVED,
        LINK_N_NODE_RESTORED,
        LINK_N_NODE_TEMPORARY_REMOVED,
        SNP_FI_INITIALIZE_SUCCEEDED,
        SNP_FI_INITIALIZE_FAILED,
        SNP_ASYNC_LINKLAYER_ENABLE_COMPLETED,
        SNP_UNREG_TIMEOUT_FROM_MASTER,
        LINK_RADIO_BASE_CHANNEL_IN_USE,
        LINK_DEVICE_POWER_STATE_LOW
    }
}
