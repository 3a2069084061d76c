// A stand-in for the native SNP communication service: one link layer, told its LINKLAYERTYPES.
// Its device echoes what is sent; ports, attributes, masks and settings live in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Brimeto.Snp.Helpers;
using static Brimeto.Snp.Stubs.SnpHost;

namespace Brimeto.Snp.Stubs
{
    [ComVisible(true)]
    public class SnpLinkLayer : SnpLogging, ILinkLayer, ICalrivoSnpPortSettings, ICalrivoSnpPortAttributes,
        ILinkLayerBT, ILinkLayerRS232, ILinkLayerRadio, ILinkLayerMCRadio, ICalrivoSnpLinkLayerTcpIp, ILinkLayerSLIPUSBD, ILinkLayerUSBH
    {
        class NodeRef
        {
            public string Node;
            public object Callback;
            public object ConnectionCallback;
        }

        readonly LINKLAYERTYPES linkLayer;
        readonly Dictionary<int, object> connections = new Dictionary<int, object>();
        readonly Dictionary<int, NodeRef> nodeRefs = new Dictionary<int, NodeRef>();
        readonly List<string> usedPorts = new List<string>();
        readonly Dictionary<string, Dictionary<string, Tuple<int, object>>> attributes = new Dictionary<string, Dictionary<string, Tuple<int, object>>>();
        int nextHandle = 1;
        object upperLayer;
        byte[] portMask = new byte[0];
        uint nofPortsToScanEx, portMaskSizeEx, portMaskEx;
        _RADIO_SETTINGS radioSettings;
        LinkLayerReadBlockSize readBlockSize;

        public SnpLinkLayer(LINKLAYERTYPES linkLayer) : base(false)
        {
            this.linkLayer = linkLayer;
        }

        IEnumerable<string> DevicePorts => DevicesOf(linkLayer).Select(device => device.sPort);

        public void Connect(ref Guid riid, object ppvObject, out int ConnectionHandle)
        {
            ConnectionHandle = nextHandle++;
            connections[ConnectionHandle] = ppvObject;
        }

        public void Disconnect(int ConnectionHandle)
        {
            if (!connections.Remove(ConnectionHandle))
                throw Fail(RETURN_CODES.E_LINK_BAD_LINKHANDLE, "no connection " + ConnectionHandle);
        }

        public void ListAvailNodes(out int nofNodes, out string driverNodes)
        {
            nofNodes = DevicePorts.Count();
            driverNodes = string.Join(";", DevicePorts);
        }

        public void AddNodeRef(ref Guid riid, object ppvObject, string node, int ConnectionHandle, out int NodeHandle)
        {
            if (!connections.TryGetValue(ConnectionHandle, out var connection))
                throw Fail(RETURN_CODES.E_LINK_BAD_LINKHANDLE, "no connection " + ConnectionHandle);
            if (!DevicePorts.Contains(node))
                throw Fail(RETURN_CODES.E_LINK_MISSINGNODE, "no node " + node);
            NodeHandle = nextHandle++;
            nodeRefs[NodeHandle] = new NodeRef { Node = node, Callback = ppvObject, ConnectionCallback = connection };
        }

        public void ReleaseNodeRef(int NodeHandle)
        {
            if (!nodeRefs.Remove(NodeHandle))
                throw Fail(RETURN_CODES.E_LINK_BAD_NODEHANDLE, "no node handle " + NodeHandle);
        }

        public void SendData(int NodeHandle, int dataLen, byte[] data, bool allowRetransmit, short prio)
        {
            if (!nodeRefs.TryGetValue(NodeHandle, out var nodeRef))
                throw Fail(RETURN_CODES.E_LINK_BAD_NODEHANDLE, "no node handle " + NodeHandle);
            Echo(nodeRef.Node, data, (nodeRef.Callback as ILinkNodeCallback) ?? (nodeRef.ConnectionCallback as ILinkNodeCallback));
        }

        void Echo(string nodeName, byte[] data, ILinkNodeCallback receiver)
        {
            Log(linkLayer, nodeName, DATADIRECTION.DIR_OUTBOUND, data);
            Log(linkLayer, nodeName, DATADIRECTION.DIR_INBOUND, data);
            receiver?.DataReceivedEvent(data.Length, data);
            if (upperLayer != receiver)
                (upperLayer as ILinkNodeCallback)?.DataReceivedEvent(data.Length, data);
        }

        public void ConnectLinkLayer(ref Guid riid, object ppvObject)
        {
            upperLayer = ppvObject;
        }

        public void DisconnectLinkLayer()
        {
            if (upperLayer == null)
                throw Fail(RETURN_CODES.E_INVALID_NETWORK_CONNECTION, "no link connection");
            upperLayer = null;
        }

        public void SendDownstreamData(int dataLen, byte[] data)
        {
            if (upperLayer == null)
                throw Fail(RETURN_CODES.E_NO_ACTIVE_NETWORK_CONNECTION, "no link connection");
            Echo(linkLayer.ToString(), data, null);
        }

        public void GetDevicePorts(out int nDevicePortCount, out IntPtr colDevicePortInfo)
        {
            var devices = DevicesOf(linkLayer).ToArray();
            nDevicePortCount = devices.Length;
            colDevicePortInfo = devices.Length == 0 ? IntPtr.Zero : IntPtrMarshal.IntPtrFromStructs(devices);
        }

        public void GetAllPorts(int nFlags, out int nUsedPortCount, out IntPtr arrayUsedPorts, out int nReservedPortCount, out IntPtr arrayReservedPorts)
        {
            var available = DevicePorts.Except(usedPorts).ToArray();
            nUsedPortCount = usedPorts.Count;
            arrayUsedPorts = IntPtrMarshal.StringsToIntPtr<char>(usedPorts.ToArray());
            nReservedPortCount = available.Length;
            arrayReservedPorts = IntPtrMarshal.StringsToIntPtr<char>(available);
        }

        public void SetUsedPorts(int nFlags, int nUsedPortCount, string[] arrayUsedPorts)
        {
            usedPorts.Clear();
            usedPorts.AddRange((arrayUsedPorts ?? new string[0]).Take(nUsedPortCount));
        }

        public void AddUsedPort(int nFlags, string sPortName)
        {
            if (!DevicePorts.Contains(sPortName))
                throw Fail(RETURN_CODES.E_NODE_NOT_FOUND, "no port " + sPortName);
            if (!usedPorts.Contains(sPortName))
                usedPorts.Add(sPortName);
        }

        public void RemoveUsedPort(int nFlags, string sPortName)
        {
            usedPorts.Remove(sPortName);
        }

        public int IsPortUsed(int nFlags, string sPortName)
        {
            return usedPorts.Contains(sPortName) ? 1 : 0;
        }

        public void ClearAllPorts(int nFlags)
        {
            usedPorts.Clear();
        }

        public void GetPortAttribute(int nFlags, string sPortName, string sAttribute, int nValueType, out object oValue)
        {
            if (!attributes.TryGetValue(sPortName, out var port) || !port.TryGetValue(sAttribute, out var attribute))
                throw Fail(RETURN_CODES.E_REG_ENTRY_NOT_FOUND, "no attribute " + sAttribute + " on " + sPortName);
            oValue = attribute.Item2;
        }

        public void SetPortAttribute(int nFlags, string sPortName, string sAttribute, int nValueType, object vValue)
        {
            if (!attributes.TryGetValue(sPortName, out var port))
                attributes[sPortName] = port = new Dictionary<string, Tuple<int, object>>();
            port[sAttribute] = Tuple.Create(nValueType, vValue);
        }

        public void ListPortAttributes(int nFlags, string sPortName, out int nCount, out SnpPortAttributeInfo[] arrayPortInfo)
        {
            arrayPortInfo = (attributes.TryGetValue(sPortName, out var port) ? port : new Dictionary<string, Tuple<int, object>>())
                .Select(attribute => new SnpPortAttributeInfo { sName = attribute.Key, nTypeId = (uint)attribute.Value.Item1 }).ToArray();
            nCount = arrayPortInfo.Length;
        }

        public void SetPortDefaults(int nFlags, string sPortName, bool bCleanAll)
        {
            if (bCleanAll)
                attributes.Clear();
            else
                attributes.Remove(sPortName);
        }

        public void GetAvailableBTPorts(int flags, out int nofPorts, out string comports)
        {
            var ports = DevicesOf(LINKLAYERTYPES.ENUM_LL_BT).Select(device =>
            {
                var parts = new List<string>();
                if ((flags & (int)GETBTPORTFLAGS.GET_DEVICE_PATH) != 0)
                    parts.Add(device.sDevicePath);
                if ((flags & (int)GETBTPORTFLAGS.GET_FRIENDLY_NAME) != 0)
                    parts.Add(device.sDescription);
                string entry = parts.Count == 0 ? device.sPort : string.Join(",", parts);
                return (flags & (int)GETBTPORTFLAGS.ADD_TAGS) != 0 ? device.sPort + "=" + entry : entry;
            }).ToList();
            nofPorts = ports.Count;
            comports = string.Join(";", ports);
        }

        public void GetEnabledPortMask(out int nofPorts, IntPtr bPortMask)
        {
            nofPorts = portMask.Length;
            Marshal.Copy(portMask, 0, bPortMask, portMask.Length);
        }

        public void SetEnabledPortMask(int nofPorts, byte[] bPortMask)
        {
            portMask = bPortMask.Take(nofPorts).ToArray();
        }

        public void GetEnabledPortMaskEx(out uint nofPortsScanned, out uint portMaskSize, IntPtr pPortMask)
        {
            nofPortsScanned = nofPortsToScanEx;
            portMaskSize = portMaskSizeEx;
            if (pPortMask != IntPtr.Zero)
                Marshal.WriteInt32(pPortMask, (int)portMaskEx);
        }

        public void SetEnabledPortMaskEx(uint nofPortsToScan, uint portMaskSize, ref uint PortMask)
        {
            nofPortsToScanEx = nofPortsToScan;
            portMaskSizeEx = portMaskSize;
            portMaskEx = PortMask;
        }

        public void SetConfiguration(_RADIO_SETTINGS newSettings)
        {
            radioSettings = newSettings;
        }

        public void GetConfiguration(out _RADIO_SETTINGS currSettings)
        {
            currSettings = radioSettings;
        }

        public void GetHWInfo(out _RADIO_INFO riInfo)
        {
            if (!RadioInfo.TryGetValue(linkLayer, out riInfo))
                throw Fail(RETURN_CODES.E_CALRIVO_HARDWARE_NOT_FOUND, "no radio on " + linkLayer);
        }

        public void SetReadBlockSize(LinkLayerReadBlockSize rbSize)
        {
            readBlockSize = rbSize;
        }

        public void GetReadBlockSize(out LinkLayerReadBlockSize prbSize)
        {
            prbSize = readBlockSize;
        }

        public void GetUsbIDFromNode(string node, out int UsbID)
        {
            UsbID = DevicesOf(LINKLAYERTYPES.ENUM_LL_USB_HOST).FindIndex(device => device.sPort == node) + 1;
            if (UsbID == 0)
                throw Fail(RETURN_CODES.E_NODE_NOT_FOUND, "no USB host node " + node);
        }
    }
}
