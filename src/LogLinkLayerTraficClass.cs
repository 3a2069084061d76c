/*
 * Wraps the native traffic logging object on its own. EnableLogging registers ppvObject, passed as
 * riid, and returns a handle; DisableLogging takes that handle to end the logging.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    [Guid("4313B1A4-4396-4F19-9FC0-7656B16CD658")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class LogLinkLayerTraficClass : LogLinkLayerTrafic, ILogLinkLayerTrafic
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisableLogging([In] int logHandle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableLogging([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)][In] object ppvObject, out int logHandle);
    }
}
