/*
 * Numbers the master states by position: running is 0, passive 1 and stopped 2.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    [Guid("3E25669C-CB55-4885-B86F-B7980392C961")]
    public enum MASTER_STATUS
    {
        STATUS_RUNNING,
        STATUS_PASSIVE,
        STATUS_STOPPED
    }
}
