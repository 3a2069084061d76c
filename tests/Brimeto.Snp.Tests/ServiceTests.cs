/*
 * Tests SNPMaster and SNPSlave against the registered SnpHost: application registration and master
 * status, enabling link layers, opening and closing nodes, registering, binding and sending
 * between function interfaces, stored link-layer configuration, and the codes of refused calls.
 * Most tests start from RegisteredMaster, and the Recorder given as application callback collects
 * the service's notifications in order, as strings of event name and argument. A function
 * interface is addressed by its FUNCTIONINTERFACES value plus a serial, so one type can be
 * registered more than once.
 */
using System;
using Brimeto.Snp.Helpers;
using Xunit;
using static Brimeto.Snp.Tests.TestHost;

namespace Brimeto.Snp.Tests
{
    public class ServiceTests
    {
        public ServiceTests() => Stubs.SnpHost.Register();

        static readonly Guid CallbackId = typeof(ISNPCallback).GUID;

        static SNPMaster RegisteredMaster(Recorder app, out int appId)
        {
            SNPMaster master = new SNPMaster();
            // A static readonly field cannot be passed by ref, so the id is copied into a local
            // first, as is done again in the failing-calls test.
            Guid riid = CallbackId;
            // RegisterApplicationEx sets appId through ref. The tests use it to unregister and to
            // match the "SNP_REG_SUCCEEDED" event.
            appId = 0;
            master.RegisterApplicationEx(ref riid, app, 0, ref appId);
            return master;
        }

        static MASTER_STATUS Status(SNPMaster master)
        {
            master.GetMasterStatus(out MASTER_STATUS status);
            return status;
        }

        [Fact]
        public void MasterRegistersApplicationAndEnablesLinkLayers()
        {
            Devices(LINKLAYERTYPES.ENUM_LL_BT);
            // A master with no application reports STOPPED. Registering makes it PASSIVE and
            // enabling link layers makes it RUNNING. Enabled layers are listed by name, joined by
            // ';' in the order they were enabled.
            Assert.Equal(MASTER_STATUS.STATUS_STOPPED, Status(new SNPMaster()));
            var app = new Recorder();
            SNPMaster master = RegisteredMaster(app, out int appId);
            Assert.Equal(MASTER_STATUS.STATUS_PASSIVE, Status(master));

            master.EnableLinkLayer(LINKLAYERTYPES.ENUM_LL_BT);
            master.EnableLinkLayer(LINKLAYERTYPES.ENUM_LL_TCPIP);
            master.GetEnabledLinkLayers(out string enabled);
            Assert.Equal("ENUM_LL_BT;ENUM_LL_TCPIP", enabled);
            Assert.Equal(MASTER_STATUS.STATUS_RUNNING, Status(master));

            master.DisableLinkLayer(LINKLAYERTYPES.ENUM_LL_BT);
            master.GetEnabledLinkLayers(out enabled);
            Assert.Equal("ENUM_LL_TCPIP", enabled);

            // Unregistering sends SNP_UNREG_SUCCEEDED with the same id right after the
            // registration event. The status is STOPPED again even though TCPIP is still enabled.
            master.UnRegisterApplication(appId);
            Assert.Equal(new[] { "SNP_REG_SUCCEEDED " + appId, "SNP_UNREG_SUCCEEDED " + appId }, app.Events);
            Assert.Equal(MASTER_STATUS.STATUS_STOPPED, Status(master));
        }

        [Fact]
        public void MasterOpensAndClosesNodes()
        {
            Devices(LINKLAYERTYPES.ENUM_LL_BT, "BT-1", "BT-2");
            var app = new Recorder();
            SNPMaster master = RegisteredMaster(app, out _);
            master.EnableLinkLayer(LINKLAYERTYPES.ENUM_LL_BT);
            master.GetAvailableNodes(LINKLAYERTYPES.ENUM_LL_BT, out int count, out string nodes);
            Assert.Equal(2, count);
            Assert.Equal("BT-1;BT-2", nodes);

            // OpenNode and EnumerateNetworks each report BT-2 as found, and CloseNode reports it
            // removed. The failed open of BT-9 both fails and is reported. GetRange(1, 4) skips
            // the registration event at index 0.
            master.OpenNode(LINKLAYERTYPES.ENUM_LL_BT, "BT-2");
            master.EnumerateNetworks();
            master.CloseNode(LINKLAYERTYPES.ENUM_LL_BT, "BT-2");
            Fails(RETURN_CODES.E_NODE_NOT_FOUND, () => master.OpenNode(LINKLAYERTYPES.ENUM_LL_BT, "BT-9"));
            Assert.Equal(new[] { "SNP_N_NODE_FOUND BT-2", "SNP_N_NODE_FOUND BT-2", "SNP_N_NODE_REMOVED BT-2", "MASTER_FAILED_TO_OPEN_NODE BT-9" }, app.Events.GetRange(1, 4));
        }

        [Fact]
        public void FunctionInterfacesExchangeData()
        {
            var app = new Recorder();
            var im = new Recorder();
            var tilt = new Recorder();
            SNPMaster master = RegisteredMaster(app, out _);
            Guid riid = typeof(IFICallback).GUID;
            master.RegisterFI(ref riid, im, FUNCTIONINTERFACES.ENUM_FI_IM, 1);
            // RegisterFIEx also returns a tag, which SendDataEx2 below takes to address the TILT
            // interface.
            master.RegisterFIEx(ref riid, tilt, FUNCTIONINTERFACES.ENUM_FI_TILT, 7, out string tiltTag);
            master.SetFIInitialized(FUNCTIONINTERFACES.ENUM_FI_IM, 1);
            master.SetFIInitialized(FUNCTIONINTERFACES.ENUM_FI_TILT, 7);
            // Registration events are cleared so that only the output of EnumerateFIs is compared.
            // For each registered interface it gives a "type:serial" notice followed by a response
            // naming type and serial.
            app.Events.Clear();
            master.EnumerateFIs();
            Assert.Equal(new[] { "NETWORK_FI_REGISTERED ENUM_FI_IM:1", "response NETWORK_FI_REGISTERED ENUM_FI_IM 1",
                "NETWORK_FI_REGISTERED ENUM_FI_TILT:7", "response NETWORK_FI_REGISTERED ENUM_FI_TILT 7" }, app.Events);

            // BindFIS takes the local pair first and the remote pair second. In the sends, the
            // first interface receives and the second sends: both sends to TILT reach the tilt
            // recorder marked as from IM, and SendDataEx2 carries 6 to IM marked as from TILT.
            master.BindFIS(FUNCTIONINTERFACES.ENUM_FI_IM, 1, FUNCTIONINTERFACES.ENUM_FI_TILT, 7);
            master.SendData(FUNCTIONINTERFACES.ENUM_FI_TILT, FUNCTIONINTERFACES.ENUM_FI_IM, 3, new byte[] { 1, 2, 3 });
            master.SendDataEx(FUNCTIONINTERFACES.ENUM_FI_TILT, FUNCTIONINTERFACES.ENUM_FI_IM, 2, new byte[] { 4, 5 }, 1, 3);
            master.SendDataEx2(FUNCTIONINTERFACES.ENUM_FI_IM, FUNCTIONINTERFACES.ENUM_FI_TILT, 1, new byte[] { 6 }, 0, 0, tiltTag);
            Assert.Equal(new[] { new byte[] { 1, 2, 3 }, new byte[] { 4, 5 } }, tilt.Received);
            Assert.Equal(new[] { "data from ENUM_FI_IM", "data from ENUM_FI_IM" }, tilt.Events);
            Assert.Equal(new[] { new byte[] { 6 } }, im.Received);
            Assert.Equal(new[] { "data from ENUM_FI_TILT" }, im.Events);

            // The node name of an interface on this master is expected to be the local machine
            // name.
            master.GetFINodeName((int)FUNCTIONINTERFACES.ENUM_FI_TILT, 7, out string nodeName);
            Assert.Equal(Environment.MachineName, nodeName);
            master.UnBindFIS(FUNCTIONINTERFACES.ENUM_FI_IM, 1);
            master.UnregisterFI(FUNCTIONINTERFACES.ENUM_FI_TILT, 7);
            // With TILT unregistered, a send to it fails with E_REMOTE_FI_NOT_FOUND.
            Fails(RETURN_CODES.E_REMOTE_FI_NOT_FOUND, () => master.SendData(FUNCTIONINTERFACES.ENUM_FI_TILT, FUNCTIONINTERFACES.ENUM_FI_IM, 1, new byte[] { 8 }));
        }

        [Fact]
        public void MasterListsSupportedLinkLayersAndKeepsConfiguration()
        {
            var master = new SNPMasterClass();
            master.ListSupportedLinklayers(out uint count, out IntPtr descs);
            // The master returns 11 descriptors in unmanaged memory. BT sits at index 3 with its
            // class GUID, index 0 is ENUM_LL_LOCAL, and index 10 carries the DSS class GUID.
            var layers = IntPtrMarshal.StructsFromIntPtr<CalrivoSnpLinklayerDesc>(descs, (int)count);
            Assert.Equal(11u, count);
            Assert.Equal((int)LINKLAYERTYPES.ENUM_LL_BT, layers[3].nId);
            Assert.Equal("ENUM_LL_BT", layers[3].name);
            Assert.Equal(typeof(LinkLayerBTClass).GUID, layers[3].guidId);
            Assert.Equal("ENUM_LL_LOCAL", layers[0].name);
            Assert.Equal(Guid.Empty, layers[0].guidId);
            Assert.Equal(typeof(CalrivoSnpLinkLayerDSSClass).GUID, layers[10].guidId);

            // A length of 2 stores only the first two of the three bytes, so reading 3 back gives
            // 9, 8 and a third byte that stays 0.
            master.SetLinkLayerConfiguration(LINKLAYERTYPES.ENUM_LL_BT, 2, new byte[] { 9, 8, 7 });
            var configuration = new byte[3];
            master.GetLinkLayerConfiguration(LINKLAYERTYPES.ENUM_LL_BT, 3, configuration);
            Assert.Equal(new byte[] { 9, 8, 0 }, configuration);
        }

        [Fact]
        public void SlaveEnablesAsyncAndExchangesData()
        {
            Devices(LINKLAYERTYPES.ENUM_LL_RS232, "COM3");
            var app = new Recorder();
            var im = new Recorder();
            SNPSlave slave = new SNPSlave();
            Guid riid = typeof(ISNPResponseCallback).GUID;
            // The slave registers with an ISNPResponseCallback id. The node is opened before
            // SetActiveNetwork because, as the failing-calls test shows, an unopened node is
            // refused there.
            slave.RegisterApplication(ref riid, app, 0);
            slave.EnableLinkLayerAsync(LINKLAYERTYPES.ENUM_LL_RS232);
            slave.OpenNode(LINKLAYERTYPES.ENUM_LL_RS232, "COM3");
            slave.SetActiveNetwork(LINKLAYERTYPES.ENUM_LL_RS232, "COM3");
            slave.SetLinkLayerConfiguration(LINKLAYERTYPES.ENUM_LL_RS232, 2, new byte[] { 4, 5 });
            var configuration = new byte[2];
            slave.GetLinkLayerConfiguration(LINKLAYERTYPES.ENUM_LL_RS232, 2, configuration);
            Assert.Equal(new byte[] { 4, 5 }, configuration);

            Guid fiId = typeof(IFICallback).GUID;
            slave.RegisterFI(ref fiId, im, FUNCTIONINTERFACES.ENUM_FI_IM, 2);
            // The app recorder also serves as the PSM interface. Data with IM as receiver and PSM
            // as sender ends in the im recorder, marked as from ENUM_FI_PSM.
            slave.RegisterFI(ref fiId, app, FUNCTIONINTERFACES.ENUM_FI_PSM, 2);
            slave.SetFIInitialized(FUNCTIONINTERFACES.ENUM_FI_IM, 2);
            slave.SendDataEx(FUNCTIONINTERFACES.ENUM_FI_IM, FUNCTIONINTERFACES.ENUM_FI_PSM, 2, new byte[] { 0x51, 0x52 }, 0, 1);

            // Only the presence of these events is checked, not their order or count.
            Assert.Contains("SNP_ASYNC_LINKLAYER_ENABLE_COMPLETED ENUM_LL_RS232", app.Events);
            Assert.Contains("response NETWORK_FI_INITIALIZED ENUM_FI_IM 2", app.Events);
            Assert.Equal(new[] { new byte[] { 0x51, 0x52 } }, im.Received);
            Assert.Equal(new[] { "data from ENUM_FI_PSM" }, im.Events);
        }

        [Fact]
        public void FailingServiceCallsReturnTheirCodes()
        {
            Devices(LINKLAYERTYPES.ENUM_LL_BT, "BT-1");
            var app = new Recorder();
            SNPMaster master = RegisteredMaster(app, out int appId);
            Guid riid = CallbackId;
            // A second registration on the same master is refused, and an id that was never issued
            // cannot be unregistered.
            Fails(RETURN_CODES.E_APPLICATION_ALREADY_REGISTERED, () => master.RegisterApplication(ref riid, app, 0));
            Fails(RETURN_CODES.E_REG_ENTRY_NOT_FOUND, () => master.UnRegisterApplication(appId + 1));

            // ENUM_LL_NONE and ENUM_LL_LAST count as unsupported. A layer that is not enabled can
            // be neither listed nor disabled, and enabling it twice is refused.
            Fails(RETURN_CODES.E_UNSUPPORTED_LINK_LAYER, () => master.EnableLinkLayer(LINKLAYERTYPES.ENUM_LL_NONE));
            Fails(RETURN_CODES.E_UNSUPPORTED_LINK_LAYER, () => master.EnableLinkLayer(LINKLAYERTYPES.ENUM_LL_LAST));
            Fails(RETURN_CODES.E_LINK_LAYER_NOT_ENABLED, () => master.GetAvailableNodes(LINKLAYERTYPES.ENUM_LL_BT, out _, out _));
            Fails(RETURN_CODES.E_LINK_LAYER_NOT_ENABLED, () => master.DisableLinkLayer(LINKLAYERTYPES.ENUM_LL_BT));
            master.EnableLinkLayer(LINKLAYERTYPES.ENUM_LL_BT);
            Fails(RETURN_CODES.E_LINK_LAYER_ALREADY_ENABLED, () => master.EnableLinkLayer(LINKLAYERTYPES.ENUM_LL_BT));

            // Closing a node that is not open and opening a node twice both fail. A fresh SNPSlave
            // refuses SetActiveNetwork for BT-1 with E_NODE_IS_NOT_OPEN.
            Fails(RETURN_CODES.E_NODE_IS_NOT_OPEN, () => master.CloseNode(LINKLAYERTYPES.ENUM_LL_BT, "BT-1"));
            master.OpenNode(LINKLAYERTYPES.ENUM_LL_BT, "BT-1");
            Fails(RETURN_CODES.E_NODE_ALREADY_OPEN, () => master.OpenNode(LINKLAYERTYPES.ENUM_LL_BT, "BT-1"));
            Fails(RETURN_CODES.E_NODE_IS_NOT_OPEN, () => new SNPSlave().SetActiveNetwork(LINKLAYERTYPES.ENUM_LL_BT, "BT-1"));

            Guid fiId = typeof(IFICallback).GUID;
            var fi = new Recorder();
            master.RegisterFI(ref fiId, fi, FUNCTIONINTERFACES.ENUM_FI_IM, 1);
            // The same type and serial cannot be registered twice. Initializing needs a registered
            // serial and succeeds once. A known type with an unknown serial gives
            // E_REG_WRONG_SERIAL, while an unknown type gives E_FI_NOT_REGISTERED.
            Fails(RETURN_CODES.E_FI_ALREADY_REGISTERED, () => master.RegisterFI(ref fiId, fi, FUNCTIONINTERFACES.ENUM_FI_IM, 1));
            Fails(RETURN_CODES.E_FI_NOT_REGISTERED, () => master.SetFIInitialized(FUNCTIONINTERFACES.ENUM_FI_IM, 2));
            master.SetFIInitialized(FUNCTIONINTERFACES.ENUM_FI_IM, 1);
            Fails(RETURN_CODES.E_FI_ALREADY_INITIALIZED, () => master.SetFIInitialized(FUNCTIONINTERFACES.ENUM_FI_IM, 1));
            Fails(RETURN_CODES.E_FI_NOT_REGISTERED, () => master.UnregisterFI(FUNCTIONINTERFACES.ENUM_FI_TILT, 1));
            Fails(RETURN_CODES.E_REG_WRONG_SERIAL, () => master.UnregisterFI(FUNCTIONINTERFACES.ENUM_FI_IM, 2));
            Fails(RETURN_CODES.E_FI_NOT_REGISTERED, () => master.GetFINodeName((int)FUNCTIONINTERFACES.ENUM_FI_IM, 2, out _));
            Fails(RETURN_CODES.E_LOCAL_FI_NOT_FOUND, () => master.BindFIS(FUNCTIONINTERFACES.ENUM_FI_TILT, 1, FUNCTIONINTERFACES.ENUM_FI_IM, 1));
            Fails(RETURN_CODES.E_REMOTE_FI_NOT_FOUND, () => master.BindFIS(FUNCTIONINTERFACES.ENUM_FI_IM, 1, FUNCTIONINTERFACES.ENUM_FI_TILT, 1));

            byte[] data = { 1 };
            // With TILT unregistered, naming it as the sending (second) interface gives
            // E_LOCAL_FI_NOT_FOUND. Naming it as the receiving (first) interface gives
            // E_REMOTE_FI_NOT_FOUND, and the app is also sent NETWORK_FI_ADDRESS_UNKNOWN.
            Fails(RETURN_CODES.E_LOCAL_FI_NOT_FOUND, () => master.SendData(FUNCTIONINTERFACES.ENUM_FI_IM, FUNCTIONINTERFACES.ENUM_FI_TILT, 1, data));
            Fails(RETURN_CODES.E_LOCAL_FI_NOT_FOUND, () => master.SendDataEx2(FUNCTIONINTERFACES.ENUM_FI_IM, FUNCTIONINTERFACES.ENUM_FI_IM, 1, data, 0, 0, "no tag"));
            Fails(RETURN_CODES.E_REMOTE_FI_NOT_FOUND, () => master.SendData(FUNCTIONINTERFACES.ENUM_FI_TILT, FUNCTIONINTERFACES.ENUM_FI_IM, 1, data));
            Assert.Equal("NETWORK_FI_ADDRESS_UNKNOWN ENUM_FI_TILT", app.Events[app.Events.Count - 1]);
            // With TILT registered under serials 1 and 2, SendData has no serial to choose between
            // them, so the send is refused with E_MULTIPLE_FIS_FOUND.
            master.RegisterFI(ref fiId, fi, FUNCTIONINTERFACES.ENUM_FI_TILT, 1);
            master.RegisterFI(ref fiId, fi, FUNCTIONINTERFACES.ENUM_FI_TILT, 2);
            Fails(RETURN_CODES.E_MULTIPLE_FIS_FOUND, () => master.SendData(FUNCTIONINTERFACES.ENUM_FI_TILT, FUNCTIONINTERFACES.ENUM_FI_IM, 1, data));
            // None of the refused sends may deliver data to the registered callback.
            Assert.Empty(fi.Received);
        }
    }
}
