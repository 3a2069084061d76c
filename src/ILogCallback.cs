/*
 * Logging interfaces. A link layer implementing ILogLinkLayerTrafic accepts a callback object
 * through EnableLogging and returns a handle for DisableLogging, and ILogCallback.DataEvent
 * receives logged packages with their DATADIRECTION and node name.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B5671E3B-C0E3-49a8-8726-3F8701A00362")]
    public interface ILogCallback
    {
        void DataEvent(
            [In] Int32 SNPPackageLen,
            [In, MarshalAs(UnmanagedType.LPArray,
            ArraySubType = UnmanagedType.U1, SizeParamIndex = 0)] Byte[] ppSNPPackage,
            [In] DATADIRECTION direction,
            [In, MarshalAs(UnmanagedType.BStr)] string nodeName);
    }


    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FRestricted)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("D59BC985-B30B-4DCD-BCAA-877A5D682AAD")]
    public interface ILogLinkLayerTrafic
    {
        /// <summary>
        /// riid names the interface of ppvObject; keep logHandle, because DisableLogging needs it
        /// to stop logging.
        /// </summary>
        void EnableLogging(
            [In] ref Guid riid,
            [In, MarshalAs(UnmanagedType.IUnknown)] Object ppvObject,
            out int logHandle);

        void DisableLogging([In] int logHandle);
    }
}
