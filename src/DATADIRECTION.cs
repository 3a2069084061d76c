/*
 * Marks logged traffic as inbound (0), outbound (1) or unknown (-1).
 */
using System;
using System.Runtime.InteropServices;


namespace Brimeto.Snp
{
    [Guid("07C0F1B3-9E34-4CD4-8712-4CF9C9F89F40")]
    public enum DATADIRECTION
    {
        DIR_INBOUND = 0,
        DIR_OUTBOUND = 1,
        DIR_UNKNOWN = -1
    }
}
