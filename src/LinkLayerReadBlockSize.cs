/*
 * Lists the two read block sizes that LinkLayerSLIPUSBDClass gets and sets.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    [Guid("04272570-78EB-429D-9B41-66DF6C55134F")]
    public enum LinkLayerReadBlockSize
    {
        /// <summary>
        /// Unnumbered members take 0 here and 1 for the large size.
        /// </summary>
        LinkLayerUSBD_NormalSizeReadBlock,
        LinkLayerUSBD_LargeSizeReadBlock
    }
}
