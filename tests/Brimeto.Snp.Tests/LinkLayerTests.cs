/*
 * Drives each link-layer class through its interfaces against the registered SnpHost: node
 * listing, connections and node handles, data echo, logging, used ports and port attributes,
 * Bluetooth port strings and port masks, radio settings, and the codes returned by refused calls.
 * Each test first declares with Devices the names a layer should see, then opens nodes through
 * OpenNode, which makes a connection and attaches one node to it. Delivery is proven by the echo:
 * bytes sent on a node come back to a Recorder, whose Received list and Events strings the asserts
 * compare. Each Fails call names the RETURN_CODES value its call must end with.
 */
using System;
using System.Runtime.InteropServices;
using Brimeto.Snp.Helpers;
using Brimeto.Snp.Stubs;
using Xunit;
using static Brimeto.Snp.Tests.TestHost;

namespace Brimeto.Snp.Tests
{
    public class LinkLayerTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so this registration runs
        /// before each test.
        /// </summary>
        public LinkLayerTests() => Stubs.SnpHost.Register();

        /// <summary>
        /// riid is passed by ref to Connect, AddNodeRef and ConnectLinkLayer, so one static copy
        /// serves every call in this class.
        /// </summary>
        static Guid riid = typeof(ILinkNodeCallback).GUID;

        /// <summary>
        /// Every node gets a connection of its own with the given callback, and the handle returned
        /// is the one from AddNodeRef. When nodeCallback is null, the first case in the loop below
        /// expects the echoed data at the connection callback instead.
        /// </summary>
        static int OpenNode(ILinkLayer layer, Recorder callback, string node, object nodeCallback = null)
        {
            layer.Connect(ref riid, callback, out int connection);
            layer.AddNodeRef(ref riid, nodeCallback, node, connection, out int nodeHandle);
            return nodeHandle;
        }

        [Fact]
        public void LinkLayersEchoDataToTheNodeCallback()
        {
            // Seven classes, each paired with the link-layer type it should report under. The type
            // also names the devices and becomes the second data byte.
            var layers = new (LINKLAYERTYPES, ILinkLayer)[]
            {
                (LINKLAYERTYPES.ENUM_LL_BT, new LinkLayerBTClass()),
                (LINKLAYERTYPES.ENUM_LL_RADIO, new LinkLayerRadioClass()),
                (LINKLAYERTYPES.ENUM_LL_MCRADIO, new LinkLayerMCRadioClass()),
                (LINKLAYERTYPES.ENUM_LL_RS232, new LinkLayerRS232Class()),
                (LINKLAYERTYPES.ENUM_LL_TCPIP, new CalrivoSnpLinkLayerTcpIpClass()),
                (LINKLAYERTYPES.ENUM_LL_WIFI, new CalrivoSnpLinkLayerWIFIClass()),
                (LINKLAYERTYPES.ENUM_LL_DS_SERIAL, new CalrivoSnpLinkLayerDSSClass()),
            };
            foreach (var (type, layer) in layers)
            {
                // The expected list is the declared names joined by ';' in the given order, e.g.
                // "ENUM_LL_BT-A;ENUM_LL_BT-B", with count 2.
                Devices(type, type + "-A", type + "-B");
                layer.ListAvailNodes(out int count, out string nodes);
                Assert.Equal(type + "-A;" + type + "-B", nodes);
                Assert.Equal(2, count);

                var connection = new Recorder();
                var node = new Recorder();
                int viaConnection = OpenNode(layer, connection, type + "-A");
                int viaNode = OpenNode(layer, new Recorder(), type + "-B", node);
                // There is one send per path. The first node has no callback of its own, so its
                // two bytes must reach the connection recorder. The second must reach only the
                // node recorder, and each recorder sees exactly one packet.
                layer.SendData(viaConnection, 2, new byte[] { 1, (byte)type }, true, 0);
                layer.SendData(viaNode, 1, new byte[] { 7 }, false, 1);
                Assert.Equal(new[] { new byte[] { 1, (byte)type } }, connection.Received);
                Assert.Equal(new[] { new byte[] { 7 } }, node.Received);
                layer.ReleaseNodeRef(viaNode);
            }
        }

        [Fact]
        public void LoggingSeesTrafficOfItsLayerOrOfEveryLayer()
        {
            // rs232Log is enabled on the RS232 layer alone, and allLog on LogLinkLayerTraficClass,
            // which must see both layers' traffic with the layer type in front.
            Devices(LINKLAYERTYPES.ENUM_LL_RS232, "COM1");
            Devices(LINKLAYERTYPES.ENUM_LL_BT, "BT-1");
            var rs232 = new LinkLayerRS232Class();
            var bt = new LinkLayerBTClass();
            var everyLayer = new LogLinkLayerTraficClass();
            var rs232Log = new Recorder();
            var allLog = new SnpLogRecorder();
            Guid logId = typeof(ILogCallback).GUID;
            rs232.EnableLogging(ref logId, rs232Log, out int rs232Handle);
            everyLayer.EnableLogging(ref logId, allLog, out int allHandle);

            rs232.SendData(OpenNode(rs232, new Recorder(), "COM1"), 1, new byte[] { 0x11 }, true, 0);
            bt.SendData(OpenNode(bt, new Recorder(), "BT-1"), 1, new byte[] { 0x22 }, true, 0);
            // Each send is logged twice, outbound then inbound, because the layer echoes it back.
            // An entry holds direction, node name and the bytes in hex, e.g. 0x11 becomes "11".
            // The BT send must not appear in rs232Log.
            Assert.Equal(new[] { "DIR_OUTBOUND COM1 11", "DIR_INBOUND COM1 11" }, rs232Log.Events);
            Assert.Equal(new[] { "ENUM_LL_RS232 DIR_OUTBOUND COM1 11", "ENUM_LL_RS232 DIR_INBOUND COM1 11",
                "ENUM_LL_BT DIR_OUTBOUND BT-1 22", "ENUM_LL_BT DIR_INBOUND BT-1 22" }, allLog.Events);

            // Once both loggers are disabled, a further RS232 send adds nothing, so the counts
            // stay at 2 and 4.
            rs232.DisableLogging(rs232Handle);
            everyLayer.DisableLogging(allHandle);
            rs232.SendData(OpenNode(rs232, new Recorder(), "COM1"), 1, new byte[] { 0x33 }, true, 0);
            Assert.Equal(2, rs232Log.Events.Count);
            Assert.Equal(4, allLog.Events.Count);
        }

        [Fact]
        public void PortSettingsTrackUsedAndAvailablePorts()
        {
            Devices(LINKLAYERTYPES.ENUM_LL_RADIO, "COM1", "COM2", "COM3");
            var radio = new LinkLayerRadioClass();
            // The ports come back as a count plus an unmanaged pointer to SnpDevicePortInfo
            // structs. Each device path is expected as "\\.\" followed by the port name.
            radio.GetDevicePorts(out int deviceCount, out IntPtr devices);
            var ports = IntPtrMarshal.StructsFromIntPtr<SnpDevicePortInfo>(devices, deviceCount);
            Assert.Equal(new[] { "COM1", "COM2", "COM3" }, Array.ConvertAll(ports, port => port.sPort));
            Assert.Equal(@"\\.\COM2", ports[1].sDevicePath);

            // Adding COM2 and COM3 and then removing COM3 leaves only COM2 used. The available
            // list is the declared devices not in use, in declared order: COM1, COM3.
            radio.AddUsedPort(0, "COM2");
            radio.AddUsedPort(0, "COM3");
            radio.RemoveUsedPort(0, "COM3");
            Assert.Equal(1, radio.IsPortUsed(0, "COM2"));
            Assert.Equal(0, radio.IsPortUsed(0, "COM3"));
            radio.GetAllPorts(0, out int usedCount, out IntPtr used, out int availableCount, out IntPtr available);
            Assert.Equal(new[] { "COM2" }, IntPtrMarshal.IntPtrToStrings<char>(usedCount, used));
            Assert.Equal(new[] { "COM1", "COM3" }, IntPtrMarshal.IntPtrToStrings<char>(availableCount, available));

            // ClearAllPorts empties the used list. SetUsedPorts with count 0 and an empty array
            // replaces it with nothing, so COM1 is no longer used.
            radio.ClearAllPorts(0);
            Assert.Equal(0, radio.IsPortUsed(0, "COM2"));
            radio.AddUsedPort(0, "COM1");
            radio.SetUsedPorts(0, 0, new string[0]);
            Assert.Equal(0, radio.IsPortUsed(0, "COM1"));
        }

        [Fact]
        public void PortAttributesAreKeptPerPort()
        {
            // Values are kept per port and attribute name, so the BaudRate of COM1 (57600) and
            // COM2 (9600) stay apart, and int and string values both round-trip.
            foreach (ICalrivoSnpPortAttributes layer in new ICalrivoSnpPortAttributes[] { new LinkLayerRadioClass(), new LinkLayerMCRadioClass(), new CalrivoSnpLinkLayerTcpIpClass(), new CalrivoSnpLinkLayerWIFIClass(), new CalrivoSnpLinkLayerDSSClass() })
            {
                layer.SetPortAttribute(0, "COM1", "BaudRate", 3, 57600);
                layer.SetPortAttribute(0, "COM1", "Name", 8, "rover");
                layer.SetPortAttribute(0, "COM2", "BaudRate", 3, 9600);
                layer.GetPortAttribute(0, "COM1", "BaudRate", 3, out object baud);
                layer.GetPortAttribute(0, "COM1", "Name", 8, out object name);
                Assert.Equal(57600, baud);
                Assert.Equal("rover", name);

                // With false, the test expects only COM1's attributes to go while COM2 keeps 9600.
                // With true, even COM2's BaudRate is gone afterwards.
                layer.SetPortDefaults(0, "COM1", false);
                Fails(RETURN_CODES.E_REG_ENTRY_NOT_FOUND, () => layer.GetPortAttribute(0, "COM1", "BaudRate", 3, out _));
                layer.GetPortAttribute(0, "COM2", "BaudRate", 3, out baud);
                Assert.Equal(9600, baud);
                layer.SetPortDefaults(0, "COM1", true);
                Fails(RETURN_CODES.E_REG_ENTRY_NOT_FOUND, () => layer.GetPortAttribute(0, "COM2", "BaudRate", 3, out _));
            }
        }

        [Fact]
        public void BluetoothPortsAndPortMasks()
        {
            Devices(LINKLAYERTYPES.ENUM_LL_BT, "COM5", "COM6");
            var bt = new LinkLayerBTClass();
            // The flags shape each entry: path, friendly name and tags give "COM5=\\.\COM5,COM5
            // device", while the friendly name alone gives "COM5 device". Entries are joined by
            // ';'.
            bt.GetAvailableBTPorts((int)(GETBTPORTFLAGS.GET_DEVICE_PATH | GETBTPORTFLAGS.GET_FRIENDLY_NAME | GETBTPORTFLAGS.ADD_TAGS), out int count, out string ports);
            Assert.Equal(2, count);
            Assert.Equal(@"COM5=\\.\COM5,COM5 device;COM6=\\.\COM6,COM6 device", ports);
            bt.GetAvailableBTPorts((int)GETBTPORTFLAGS.GET_FRIENDLY_NAME, out _, out ports);
            Assert.Equal("COM5 device;COM6 device", ports);

            // The mask is one byte per port. The caller's buffer may be larger (15 bytes for 3
            // ports); nofPorts reports how many were stored, so only that many bytes are compared.
            bt.SetEnabledPortMask(3, new byte[] { 1, 0, 1 });
            var mask = new byte[15];
            bt.GetEnabledPortMask(out int nofPorts, mask);
            Assert.Equal(3, nofPorts);
            Assert.Equal(new byte[] { 1, 0, 1 }, new ArraySegment<byte>(mask, 0, 3));

            // The RS232 layer keeps its own mask, so the values set on the BT layer do not show up
            // here.
            var rs232 = new LinkLayerRS232Class();
            rs232.SetEnabledPortMask(2, new byte[] { 0, 1 });
            mask = new byte[10];
            rs232.GetEnabledPortMask(out nofPorts, mask);
            Assert.Equal(new byte[] { 0, 1 }, new ArraySegment<byte>(mask, 0, nofPorts));

            // The Ex form takes a scanned-port count, a size in bytes and the mask by ref. Reading
            // back writes into a 4-byte buffer that the caller allocates and frees with CoTaskMem,
            // and the same value must come back.
            uint portMask = 0x8005;
            rs232.SetEnabledPortMaskEx(16, 4, ref portMask);
            IntPtr buffer = Marshal.AllocCoTaskMem(4);
            rs232.GetEnabledPortMaskEx(out uint scanned, out uint size, buffer);
            Assert.Equal(16u, scanned);
            Assert.Equal(4u, size);
            Assert.Equal(0x8005, Marshal.ReadInt32(buffer));
            Marshal.FreeCoTaskMem(buffer);
        }

        [Fact]
        public void RadioSettingsHardwareAndMCRadioLink()
        {
            // RadioInfo is a static table on SnpHost keyed by link-layer type, and it outlives a
            // single test. Each test therefore sets or removes the entries it needs itself. The
            // plain radio must report its own serial, 815, and the MC radio its whole entry.
            SnpHost.RadioInfo[LINKLAYERTYPES.ENUM_LL_MCRADIO] = new _RADIO_INFO { PrgVersion = 0x0203, serialNumber = 4711 };
            SnpHost.RadioInfo[LINKLAYERTYPES.ENUM_LL_RADIO] = new _RADIO_INFO { PrgVersion = 0x0101, serialNumber = 815 };
            var settings = new _RADIO_SETTINGS { RadioChannel = 12, LockoutKey = 0xBEEF, IsBase = 1 };
            var radio = new LinkLayerRadioClass();
            // The settings struct round-trips whole: what is read back must equal what was
            // written.
            radio.SetConfiguration(settings);
            radio.GetConfiguration(out var radioSettings);
            radio.GetHWInfo(out var radioInfo);
            Assert.Equal(settings, radioSettings);
            Assert.Equal(815, radioInfo.serialNumber);

            var mcRadio = new LinkLayerMCRadioClass();
            mcRadio.SetConfiguration(settings);
            mcRadio.GetConfiguration(out var mcSettings);
            mcRadio.GetHWInfo(out var mcInfo);
            Assert.Equal(settings, mcSettings);
            Assert.Equal(SnpHost.RadioInfo[LINKLAYERTYPES.ENUM_LL_MCRADIO], mcInfo);

            var upper = new Recorder();
            var log = new Recorder();
            Guid logId = typeof(ILogCallback).GUID;
            mcRadio.EnableLogging(ref logId, log, out _);
            // With an upper callback connected, downstream data is echoed up to it and logged both
            // ways. The layer type takes the place of the node name and the bytes are
            // hyphen-joined hex, "A0-A1". After DisconnectLinkLayer the same send fails.
            mcRadio.ConnectLinkLayer(ref riid, upper);
            mcRadio.SendDownstreamData(2, new byte[] { 0xA0, 0xA1 });
            Assert.Equal(new[] { new byte[] { 0xA0, 0xA1 } }, upper.Received);
            Assert.Equal(new[] { "DIR_OUTBOUND ENUM_LL_MCRADIO A0-A1", "DIR_INBOUND ENUM_LL_MCRADIO A0-A1" }, log.Events);
            mcRadio.DisconnectLinkLayer();
            Fails(RETURN_CODES.E_NO_ACTIVE_NETWORK_CONNECTION, () => mcRadio.SendDownstreamData(1, new byte[] { 1 }));
        }

        [Fact]
        public void TcpIpAndWifiLinkConnection()
        {
            // Both classes implement ICalrivoSnpLinkLayerTcpIp. With an upper layer connected,
            // bytes sent on a node are expected at that upper callback. A second
            // DisconnectLinkLayer fails with E_INVALID_NETWORK_CONNECTION.
            foreach (var (type, layer) in new (LINKLAYERTYPES, ICalrivoSnpLinkLayerTcpIp)[] { (LINKLAYERTYPES.ENUM_LL_TCPIP, new CalrivoSnpLinkLayerTcpIpClass()), (LINKLAYERTYPES.ENUM_LL_WIFI, new CalrivoSnpLinkLayerWIFIClass()) })
            {
                Devices(type, "tcp-node");
                var upper = new Recorder();
                layer.ConnectLinkLayer(ref riid, upper);
                ((ILinkLayer)layer).SendData(OpenNode((ILinkLayer)layer, new Recorder(), "tcp-node"), 1, new byte[] { 0x42 }, true, 0);
                Assert.Equal(new[] { new byte[] { 0x42 } }, upper.Received);
                layer.DisconnectLinkLayer();
                Fails(RETURN_CODES.E_INVALID_NETWORK_CONNECTION, () => layer.DisconnectLinkLayer());
            }
        }

        [Fact]
        public void SlipReadBlockSizeAndUsbHostIds()
        {
            var slip = new LinkLayerSLIPUSBDClass();
            slip.SetReadBlockSize(LinkLayerReadBlockSize.LinkLayerUSBD_LargeSizeReadBlock);
            slip.GetReadBlockSize(out var size);
            Assert.Equal(LinkLayerReadBlockSize.LinkLayerUSBD_LargeSizeReadBlock, size);

            Devices(LINKLAYERTYPES.ENUM_LL_USB_HOST, "USB-A", "USB-B");
            var usb = new LinkLayerUSBHClass();
            // USB-B, the second of the two declared devices, must give id 2. A name that was never
            // declared fails with E_NODE_NOT_FOUND.
            usb.GetUsbIDFromNode("USB-B", out int id);
            Assert.Equal(2, id);
            Fails(RETURN_CODES.E_NODE_NOT_FOUND, () => usb.GetUsbIDFromNode("USB-C", out _));
        }

        [Fact]
        public void FailingLinkLayerCallsReturnTheirCodes()
        {
            Devices(LINKLAYERTYPES.ENUM_LL_DS_SERIAL, "DSS-1");
            // Removing the radio entry makes GetHWInfo on a fresh radio layer fail with
            // E_CALRIVO_HARDWARE_NOT_FOUND further down.
            SnpHost.RadioInfo.Remove(LINKLAYERTYPES.ENUM_LL_RADIO);
            var dss = new CalrivoSnpLinkLayerDSSClass();
            var callback = new Recorder();
            // Handle 99 is never issued here. It is refused as a link handle before Connect, and
            // as a node handle for release and send after it. With a valid connection, an
            // undeclared node name gives E_LINK_MISSINGNODE instead.
            Fails(RETURN_CODES.E_LINK_BAD_LINKHANDLE, () => dss.Disconnect(99));
            Fails(RETURN_CODES.E_LINK_BAD_LINKHANDLE, () => dss.AddNodeRef(ref riid, callback, "DSS-1", 99, out _));
            dss.Connect(ref riid, callback, out int connection);
            Fails(RETURN_CODES.E_LINK_MISSINGNODE, () => dss.AddNodeRef(ref riid, callback, "DSS-9", connection, out _));
            Fails(RETURN_CODES.E_LINK_BAD_NODEHANDLE, () => dss.ReleaseNodeRef(99));
            Fails(RETURN_CODES.E_LINK_BAD_NODEHANDLE, () => dss.SendData(99, 1, new byte[] { 1 }, true, 0));
            Fails(RETURN_CODES.E_NODE_NOT_FOUND, () => dss.AddUsedPort(0, "DSS-9"));
            Fails(RETURN_CODES.E_REG_ENTRY_NOT_FOUND, () => dss.GetPortAttribute(0, "DSS-1", "Parity", 3, out _));
            // A fresh MC radio layer has no upper link, so both sending downstream and
            // disconnecting are refused.
            Fails(RETURN_CODES.E_CALRIVO_HARDWARE_NOT_FOUND, () => new LinkLayerRadioClass().GetHWInfo(out _));
            Fails(RETURN_CODES.E_NO_ACTIVE_NETWORK_CONNECTION, () => new LinkLayerMCRadioClass().SendDownstreamData(1, new byte[] { 1 }));
            Fails(RETURN_CODES.E_INVALID_NETWORK_CONNECTION, () => new LinkLayerMCRadioClass().DisconnectLinkLayer());
            // None of the refused calls may deliver anything to the callback.
            Assert.Empty(callback.Received);
        }
    }
}
