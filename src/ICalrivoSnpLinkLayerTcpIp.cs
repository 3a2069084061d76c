using System;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    /// <summary>
    /// Default interface of the TCP/IP and WiFi link layers: the upper-layer connection, after
    /// the logging members of its base. Member order defines the vtable.
    /// </summary>
    [ComImport]
    [Guid("A52C5A4E-3F57-4C1B-9E0D-6B2F4E7D8C31")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICalrivoSnpLinkLayerTcpIp : ILogLinkLayerTrafic
    {
        void ConnectLinkLayer([In] ref Guid riid,
            [In, MarshalAs(UnmanagedType.IUnknown)] Object ppvObject);

        void DisconnectLinkLayer();
    }
}
