/*
 * Test support: TestHost fills the stub SnpHost's static device table and checks that a call fails
 * with a given return code, while Recorder and SnpLogRecorder are COM-visible callbacks that turn
 * each call into a text line or stored bytes for tests to compare. Parallelization is off, so
 * tests touching the shared table run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Brimeto.Snp.Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brimeto.Snp.Tests
{
    /// <summary>The host's part for the tests, and a callback object that records what reaches it.</summary>
    static class TestHost
    {
        public static void Devices(LINKLAYERTYPES linkLayer, params string[] ports)
        {
            // Replaces any earlier list for that layer; port "COM3" gives path \\.\COM3 and
            // description "COM3 device", and no ports gives an empty list.
            SnpHost.Devices[linkLayer] = ports.Select(port => new SnpDevicePortInfo { sPort = port, sDevicePath = @"\\.\" + port, sDescription = port + " device" }).ToList();
        }

        public static void Fails(RETURN_CODES code, Action call)
        {
            // Passes only when call throws a COMException whose ErrorCode equals the code's int
            // value.
            Assert.Equal((int)code, Assert.Throws<COMException>(call).ErrorCode);
        }
    }

    [ComVisible(true)]
    public class Recorder : ISNPCallback, ISNPResponseCallback, IFICallback, ILinkNodeCallback, ILogCallback
    {
        public readonly List<string> Events = new List<string>();
        public readonly List<byte[]> Received = new List<byte[]>();

        public void NotificationEvent(NOTIFICATIONEVENTS neEvent, string pInfo) => Events.Add(neEvent + " " + pInfo);
        public void SNPErrorEvent(ERROREVENTS eeError, string pInfo) => Events.Add(eeError + " " + pInfo);
        /// <summary>
        /// The int is cast so the line shows the enum name, or the bare number if undefined.
        /// </summary>
        public void SNPResponseEvent(NOTIFICATIONEVENTS eEvent, int FIName, int FISerial) => Events.Add("response " + eEvent + " " + (FUNCTIONINTERFACES)FIName + " " + FISerial);

        public void DataReceivedEvent(int nLength, byte[] arrayData, byte SenderFI)
        {
            Events.Add("data from " + (FUNCTIONINTERFACES)SenderFI);
            Received.Add(arrayData);
        }

        /// <summary>
        /// This overload stores bytes only and adds no event line.
        /// </summary>
        public void DataReceivedEvent(int nLength, byte[] arrayData) => Received.Add(arrayData);
        /// <summary>
        /// Bytes appear as dash-separated hex pairs, such as "01-A2".
        /// </summary>
        public void DataEvent(int SNPPackageLen, byte[] ppSNPPackage, DATADIRECTION direction, string nodeName) => Events.Add(direction + " " + nodeName + " " + BitConverter.ToString(ppSNPPackage));
    }

    [ComVisible(true)]
    public class SnpLogRecorder : ICalrivoSnpLogCallback
    {
        public readonly List<string> Events = new List<string>();

        public void LogEvent(LINKLAYERTYPES eLinkLayer, string sNodeName, DATADIRECTION eDirection, int nLength, byte[] pData) => Events.Add(eLinkLayer + " " + eDirection + " " + sNodeName + " " + BitConverter.ToString(pData));
        /// <summary>
        /// These three members do nothing; QueryAppId always returns 0.
        /// </summary>
        public void ForceClose(int nCookie) { }
        public void ClientPing() { }
        public int QueryAppId() => 0;
    }
}
