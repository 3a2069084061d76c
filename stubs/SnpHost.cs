// A stand-in for the native SNP communication service: the host's part. Register() makes Mono's
// COM interop create the stand-in objects for the library's classes, and Devices and RadioInfo
// are the devices in reach, filled by the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Brimeto.Snp.Stubs
{
    public static class SnpHost
    {
        /// <summary>Per link layer, the ports and nodes in reach (sPort is the port and node name).</summary>
        public static readonly Dictionary<LINKLAYERTYPES, List<SnpDevicePortInfo>> Devices = new Dictionary<LINKLAYERTYPES, List<SnpDevicePortInfo>>();

        /// <summary>Per radio link layer, the radio in reach.</summary>
        public static readonly Dictionary<LINKLAYERTYPES, _RADIO_INFO> RadioInfo = new Dictionary<LINKLAYERTYPES, _RADIO_INFO>();

        /// <summary>The library's link-layer classes and the layer each serves.</summary>
        internal static readonly Dictionary<Type, LINKLAYERTYPES> LinkLayerClasses = new Dictionary<Type, LINKLAYERTYPES>
        {
            [typeof(LinkLayerUSBHClass)] = LINKLAYERTYPES.ENUM_LL_USB_HOST,
            [typeof(LinkLayerBTClass)] = LINKLAYERTYPES.ENUM_LL_BT,
            [typeof(LinkLayerRadioClass)] = LINKLAYERTYPES.ENUM_LL_RADIO,
            [typeof(LinkLayerRS232Class)] = LINKLAYERTYPES.ENUM_LL_RS232,
            [typeof(CalrivoSnpLinkLayerWIFIClass)] = LINKLAYERTYPES.ENUM_LL_WIFI,
            [typeof(LinkLayerSLIPUSBDClass)] = LINKLAYERTYPES.ENUM_LL_SLIP_USBD,
            [typeof(LinkLayerMCRadioClass)] = LINKLAYERTYPES.ENUM_LL_MCRADIO,
            [typeof(CalrivoSnpLinkLayerTcpIpClass)] = LINKLAYERTYPES.ENUM_LL_TCPIP,
            [typeof(CalrivoSnpLinkLayerDSSClass)] = LINKLAYERTYPES.ENUM_LL_DS_SERIAL,
        };

        /// <summary>Puts a creation delegate for every coclass of the library into Mono's class factory table.</summary>
        public static void Register()
        {
            var table = (Hashtable)typeof(ExtensibleClassFactory).GetField("hashtable", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            void Put(Type coclass, Func<object> create) => table[coclass] = (ObjectCreationDelegate)(outer => Marshal.GetIUnknownForObject(create()));
            Put(typeof(SNPMasterClass), () => new SnpService());
            Put(typeof(SNPSlaveClass), () => new SnpService());
            foreach (var linkLayerClass in LinkLayerClasses)
                Put(linkLayerClass.Key, () => new SnpLinkLayer(linkLayerClass.Value));
            Put(typeof(CalrivoSnpConfigAccessClass), () => new SnpConfigAccess());
            Put(typeof(CalrivoSnpVersionClass), () => new SnpVersion());
            Put(typeof(LogLinkLayerTraficClass), () => new SnpLogging(true));
        }

        internal static List<SnpDevicePortInfo> DevicesOf(LINKLAYERTYPES linkLayer)
        {
            return Devices.TryGetValue(linkLayer, out var list) ? list : new List<SnpDevicePortInfo>();
        }

        internal static COMException Fail(RETURN_CODES code, string text)
        {
            return new COMException(text, (int)code);
        }
    }
}
