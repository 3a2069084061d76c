// A stand-in for the native SNP communication service: the master and slave roles. Applications,
// link layers, nodes and function interfaces live in memory, per object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Brimeto.Snp.Helpers;
using static Brimeto.Snp.Stubs.SnpHost;

namespace Brimeto.Snp.Stubs
{
    [ComVisible(true)]
    public class SnpService : ISNPMaster, ICalrivoSnpMaster, ISNPSlave, ICalrivoSnpSlave
    {
        class FunctionInterface
        {
            public FUNCTIONINTERFACES Fi;
            public int Serial;
            public object Callback;
            public string Tag;
            public bool Initialized;
            public FunctionInterface Bound;
        }

        readonly Dictionary<int, object> applications = new Dictionary<int, object>();
        readonly List<LINKLAYERTYPES> enabled = new List<LINKLAYERTYPES>();
        readonly List<(LINKLAYERTYPES, string)> openNodes = new List<(LINKLAYERTYPES, string)>();
        readonly List<FunctionInterface> functionInterfaces = new List<FunctionInterface>();
        readonly Dictionary<LINKLAYERTYPES, byte[]> configurations = new Dictionary<LINKLAYERTYPES, byte[]>();
        int nextAppId = 1;

        void Notify(NOTIFICATIONEVENTS neEvent, string info)
        {
            foreach (var callback in applications.Values.OfType<ISNPCallback>().ToList())
                callback.NotificationEvent(neEvent, info);
        }

        void NotifyFI(NOTIFICATIONEVENTS neEvent, FunctionInterface fi)
        {
            Notify(neEvent, fi.Fi + ":" + fi.Serial);
            foreach (var callback in applications.Values.OfType<ISNPResponseCallback>().ToList())
                callback.SNPResponseEvent(neEvent, (int)fi.Fi, fi.Serial);
        }

        void Error(ERROREVENTS eeError, string info)
        {
            foreach (var callback in applications.Values.OfType<ISNPCallback>().ToList())
                callback.SNPErrorEvent(eeError, info);
        }

        public void RegisterApplication(ref Guid riid, object ppvObject, int unlockCode)
        {
            int appID = 0;
            RegisterApplicationEx(ref riid, ppvObject, unlockCode, ref appID);
        }

        public void RegisterApplicationEx(ref Guid riid, object ppvObject, int unlockCode, ref int appID)
        {
            if (applications.Values.Any(app => ReferenceEquals(app, ppvObject)))
                throw Fail(RETURN_CODES.E_APPLICATION_ALREADY_REGISTERED, "application already registered");
            appID = nextAppId++;
            applications[appID] = ppvObject;
            Notify(NOTIFICATIONEVENTS.SNP_REG_SUCCEEDED, appID.ToString());
        }

        public void UnRegisterApplication(int appID)
        {
            if (!applications.ContainsKey(appID))
                throw Fail(RETURN_CODES.E_REG_ENTRY_NOT_FOUND, "no application " + appID);
            Notify(NOTIFICATIONEVENTS.SNP_UNREG_SUCCEEDED, appID.ToString());
            applications.Remove(appID);
        }

        public void EnableLinkLayer(LINKLAYERTYPES llType)
        {
            if (llType <= LINKLAYERTYPES.ENUM_LL_NONE || llType >= LINKLAYERTYPES.ENUM_LL_LAST)
                throw Fail(RETURN_CODES.E_UNSUPPORTED_LINK_LAYER, "unsupported link layer " + llType);
            if (enabled.Contains(llType))
                throw Fail(RETURN_CODES.E_LINK_LAYER_ALREADY_ENABLED, llType + " already enabled");
            enabled.Add(llType);
        }

        public void EnableLinkLayerAsync(LINKLAYERTYPES llType)
        {
            EnableLinkLayer(llType);
            Notify(NOTIFICATIONEVENTS.SNP_ASYNC_LINKLAYER_ENABLE_COMPLETED, llType.ToString());
        }

        public void DisableLinkLayer(LINKLAYERTYPES llType)
        {
            if (!enabled.Remove(llType))
                throw Fail(RETURN_CODES.E_LINK_LAYER_NOT_ENABLED, llType + " not enabled");
        }

        public void GetEnabledLinkLayers(out string enabledLinkLayers)
        {
            enabledLinkLayers = string.Join(";", enabled);
        }

        public void GetMasterStatus(out MASTER_STATUS status)
        {
            status = applications.Count == 0 ? MASTER_STATUS.STATUS_STOPPED
                : enabled.Count == 0 ? MASTER_STATUS.STATUS_PASSIVE : MASTER_STATUS.STATUS_RUNNING;
        }

        public void GetAvailableNodes(LINKLAYERTYPES linkLayer, out int nofNodes, out string linkLayerNodes)
        {
            if (!enabled.Contains(linkLayer))
                throw Fail(RETURN_CODES.E_LINK_LAYER_NOT_ENABLED, linkLayer + " not enabled");
            var nodes = DevicesOf(linkLayer).Select(device => device.sPort).ToList();
            nofNodes = nodes.Count;
            linkLayerNodes = string.Join(";", nodes);
        }

        public void OpenNode(LINKLAYERTYPES linkLayer, string node)
        {
            if (!DevicesOf(linkLayer).Any(device => device.sPort == node))
            {
                Error(ERROREVENTS.MASTER_FAILED_TO_OPEN_NODE, node);
                throw Fail(RETURN_CODES.E_NODE_NOT_FOUND, "no node " + node);
            }
            if (openNodes.Contains((linkLayer, node)))
                throw Fail(RETURN_CODES.E_NODE_ALREADY_OPEN, node + " already open");
            openNodes.Add((linkLayer, node));
            Notify(NOTIFICATIONEVENTS.SNP_N_NODE_FOUND, node);
        }

        public void CloseNode(LINKLAYERTYPES linkLayer, string node)
        {
            if (!openNodes.Remove((linkLayer, node)))
                throw Fail(RETURN_CODES.E_NODE_IS_NOT_OPEN, node + " is not open");
            Notify(NOTIFICATIONEVENTS.SNP_N_NODE_REMOVED, node);
        }

        public void SetActiveNetwork(LINKLAYERTYPES llType, string node)
        {
            if (!openNodes.Contains((llType, node)))
                throw Fail(RETURN_CODES.E_NODE_IS_NOT_OPEN, node + " is not open");
        }

        public void EnumerateNetworks()
        {
            foreach (var (_, node) in openNodes.ToList())
                Notify(NOTIFICATIONEVENTS.SNP_N_NODE_FOUND, node);
        }

        public void RegisterFI(ref Guid riid, object ppvObject, FUNCTIONINTERFACES newFI, int serialNumber)
        {
            RegisterFIEx(ref riid, ppvObject, newFI, serialNumber, out _);
        }

        public void RegisterFIEx(ref Guid riid, object ppvObject, FUNCTIONINTERFACES newFI, int serialNumber, out string Tag)
        {
            if (Find(newFI, serialNumber) != null)
                throw Fail(RETURN_CODES.E_FI_ALREADY_REGISTERED, newFI + " " + serialNumber + " already registered");
            var fi = new FunctionInterface { Fi = newFI, Serial = serialNumber, Callback = ppvObject, Tag = newFI + ":" + serialNumber };
            functionInterfaces.Add(fi);
            Tag = fi.Tag;
            NotifyFI(NOTIFICATIONEVENTS.NETWORK_FI_REGISTERED, fi);
        }

        FunctionInterface Find(FUNCTIONINTERFACES fi, int serialNumber)
        {
            return functionInterfaces.FirstOrDefault(entry => entry.Fi == fi && entry.Serial == serialNumber);
        }

        FunctionInterface Registered(FUNCTIONINTERFACES fi, int serialNumber)
        {
            return Find(fi, serialNumber) ?? throw Fail(RETURN_CODES.E_FI_NOT_REGISTERED, fi + " " + serialNumber + " not registered");
        }

        public void SetFIInitialized(FUNCTIONINTERFACES initedFI, int serialNumber)
        {
            var fi = Registered(initedFI, serialNumber);
            if (fi.Initialized)
                throw Fail(RETURN_CODES.E_FI_ALREADY_INITIALIZED, initedFI + " already initialized");
            fi.Initialized = true;
            NotifyFI(NOTIFICATIONEVENTS.NETWORK_FI_INITIALIZED, fi);
        }

        public void UnregisterFI(FUNCTIONINTERFACES currFI, int serialNumber)
        {
            if (!functionInterfaces.Any(entry => entry.Fi == currFI))
                throw Fail(RETURN_CODES.E_FI_NOT_REGISTERED, currFI + " not registered");
            var fi = Find(currFI, serialNumber) ?? throw Fail(RETURN_CODES.E_REG_WRONG_SERIAL, currFI + " has no serial " + serialNumber);
            functionInterfaces.Remove(fi);
            foreach (var entry in functionInterfaces.Where(entry => entry.Bound == fi))
                entry.Bound = null;
            NotifyFI(NOTIFICATIONEVENTS.NETWORK_FI_UNREGISTERED, fi);
        }

        public void EnumerateFIs()
        {
            foreach (var fi in functionInterfaces.ToList())
                NotifyFI(NOTIFICATIONEVENTS.NETWORK_FI_REGISTERED, fi);
        }

        public void BindFIS(FUNCTIONINTERFACES LocalFI, int LocalserialNumber, FUNCTIONINTERFACES RemoteFI, int RemoteSerialNumber)
        {
            var local = Find(LocalFI, LocalserialNumber) ?? throw Fail(RETURN_CODES.E_LOCAL_FI_NOT_FOUND, LocalFI + " not found");
            local.Bound = Find(RemoteFI, RemoteSerialNumber) ?? throw Fail(RETURN_CODES.E_REMOTE_FI_NOT_FOUND, RemoteFI + " not found");
        }

        public void UnBindFIS(FUNCTIONINTERFACES LocalFI, int LocalserialNumber)
        {
            var local = Find(LocalFI, LocalserialNumber) ?? throw Fail(RETURN_CODES.E_LOCAL_FI_NOT_FOUND, LocalFI + " not found");
            local.Bound = null;
        }

        public void SendData(FUNCTIONINTERFACES destFI, FUNCTIONINTERFACES sndrFI, int dataLen, byte[] data)
        {
            Deliver(destFI, sndrFI, data, functionInterfaces.Where(entry => entry.Fi == sndrFI).ToList());
        }

        public void SendDataEx(FUNCTIONINTERFACES destFI, FUNCTIONINTERFACES sndrFI, int dataLen, byte[] data, int allowRetransmit, short prio)
        {
            SendData(destFI, sndrFI, dataLen, data);
        }

        public void SendDataEx2(FUNCTIONINTERFACES destFI, FUNCTIONINTERFACES sndrFI, int dataLen, byte[] data, int allowRetransmit, short prio, string Tag)
        {
            Deliver(destFI, sndrFI, data, functionInterfaces.Where(entry => entry.Tag == Tag).ToList());
        }

        void Deliver(FUNCTIONINTERFACES destFI, FUNCTIONINTERFACES sndrFI, byte[] data, List<FunctionInterface> senders)
        {
            if (senders.Count == 0)
                throw Fail(RETURN_CODES.E_LOCAL_FI_NOT_FOUND, sndrFI + " not found");
            var destinations = functionInterfaces.Where(entry => entry.Fi == destFI).ToList();
            if (destinations.Count == 0)
            {
                Error(ERROREVENTS.NETWORK_FI_ADDRESS_UNKNOWN, destFI.ToString());
                throw Fail(RETURN_CODES.E_REMOTE_FI_NOT_FOUND, destFI + " not found");
            }
            var destination = senders.Select(sender => sender.Bound).FirstOrDefault(bound => bound != null && bound.Fi == destFI);
            if (destination == null && destinations.Count > 1)
                throw Fail(RETURN_CODES.E_MULTIPLE_FIS_FOUND, destFI + " registered more than once");
            ((destination ?? destinations[0]).Callback as IFICallback)?.DataReceivedEvent(data.Length, data, (byte)sndrFI);
        }

        public void GetFINodeName(int FI, int FISerial, out string nodeName)
        {
            Registered((FUNCTIONINTERFACES)FI, FISerial);
            nodeName = Environment.MachineName;
        }

        public void ListSupportedLinklayers(out uint pCount, out IntPtr ppLinkDescs)
        {
            var descs = Enumerable.Range((int)LINKLAYERTYPES.ENUM_LL_LOCAL, (int)LINKLAYERTYPES.ENUM_LL_LAST)
                .Select(id => (LINKLAYERTYPES)id)
                .Select(type => new CalrivoSnpLinklayerDesc { nId = (int)type, name = type.ToString(), guidId = LinkLayerClasses.FirstOrDefault(entry => entry.Value == type).Key?.GUID ?? Guid.Empty })
                .ToArray();
            pCount = (uint)descs.Length;
            ppLinkDescs = IntPtrMarshal.IntPtrFromStructs(descs);
        }

        public void SetLinkLayerConfiguration(LINKLAYERTYPES LinkType, int cfgSize, byte[] cfg)
        {
            configurations[LinkType] = cfg.Take(cfgSize).ToArray();
        }

        public void GetLinkLayerConfiguration(LINKLAYERTYPES LinkType, int cfgSize, byte[] cfg)
        {
            if (configurations.TryGetValue(LinkType, out var stored))
                Array.Copy(stored, cfg, Math.Min(Math.Min(cfgSize, stored.Length), cfg.Length));
        }
    }
}
