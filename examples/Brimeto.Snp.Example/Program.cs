/*
 * Takes a text and one or more Bluetooth node names from the command line and passes the text
 * between two function interfaces on the first node. The same Program object is the application
 * callback and the callback of both function interfaces, so notifications, errors and any data
 * delivered back are all printed to the console. The calls follow a fixed order: register the
 * application, enable the link layer, list and open a node, register and initialize the
 * interfaces, send, then close the node and unregister with the id the registration returned.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Brimeto.Snp;
using Brimeto.Snp.Stubs;

namespace Brimeto.Snp.Example
{
    /// <summary>
    /// Sends a text from one function interface to another over a Bluetooth node.
    /// Usage: Brimeto.Snp.Example.exe TEXT NODE [NODE ...]
    /// </summary>
    [ComVisible(true)]
    public class Program : ISNPCallback, IFICallback
    {
        public static int Main(string[] args)
        {
            // The text and at least one node are required; otherwise exit code 2 is returned
            // before anything is registered.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Brimeto.Snp.Example.exe TEXT NODE [NODE ...]");
                return 2;
            }

            // The host's part: the stand-in service and the Bluetooth nodes in reach.
            SnpHost.Register();
            // Every argument after the text becomes one Bluetooth device port; for example,
            // arguments "hi COM5 COM7" give the two ports COM5 and COM7.
            SnpHost.Devices[LINKLAYERTYPES.ENUM_LL_BT] = args.Skip(1).Select(node => new SnpDevicePortInfo { sPort = node }).ToList();

            var program = new Program();
            SNPMaster master = new SNPMaster();
            // The Guid of ISNPCallback tells the master which callback interface the passed object
            // implements.
            Guid callbackId = typeof(ISNPCallback).GUID;
            int appId = 0;
            // appId is filled in by the call and must be kept, because UnRegisterApplication at
            // the end needs it.
            master.RegisterApplicationEx(ref callbackId, program, 0, ref appId);
            master.EnableLinkLayer(LINKLAYERTYPES.ENUM_LL_BT);

            master.GetAvailableNodes(LINKLAYERTYPES.ENUM_LL_BT, out int nofNodes, out string nodes);
            Console.WriteLine("{0} node(s): {1}", nofNodes, nodes);
            // Node names come back joined by ';', and only the first is used, so with COM5 and
            // COM7 the text goes over COM5.
            string node = nodes.Split(';')[0];
            master.OpenNode(LINKLAYERTYPES.ENUM_LL_BT, node);

            Guid fiId = typeof(IFICallback).GUID;
            // Both interfaces use serial number 1 and the same callback object, so whichever one
            // receives data, the data ends up in this object's DataReceivedEvent.
            master.RegisterFI(ref fiId, program, FUNCTIONINTERFACES.ENUM_FI_IM, 1);
            master.RegisterFI(ref fiId, program, FUNCTIONINTERFACES.ENUM_FI_TILT, 1);
            master.SetFIInitialized(FUNCTIONINTERFACES.ENUM_FI_IM, 1);
            master.SetFIInitialized(FUNCTIONINTERFACES.ENUM_FI_TILT, 1);

            // UTF-8 may need more than one byte per character, so the length passed is the byte
            // count and not the string length.
            byte[] data = Encoding.UTF8.GetBytes(args[0]);
            master.SendData(FUNCTIONINTERFACES.ENUM_FI_TILT, FUNCTIONINTERFACES.ENUM_FI_IM, data.Length, data);

            master.CloseNode(LINKLAYERTYPES.ENUM_LL_BT, node);
            master.UnRegisterApplication(appId);
            return 0;
        }

        public void NotificationEvent(NOTIFICATIONEVENTS neEvent, string pInfo)
        {
            Console.WriteLine("notification {0}: {1}", neEvent, pInfo);
        }

        public void SNPErrorEvent(ERROREVENTS eeError, string pInfo)
        {
            Console.WriteLine("error {0}: {1}", eeError, pInfo);
        }

        public void DataReceivedEvent(int nLength, byte[] arrayData, byte SenderFI)
        {
            // The sender arrives as a byte and is cast back to FUNCTIONINTERFACES so its name is
            // printed; the text "hi" prints as "68-69" followed by "hi".
            Console.WriteLine("{0} byte(s) from FI {1}: {2} \"{3}\"", nLength, (FUNCTIONINTERFACES)SenderFI,
                BitConverter.ToString(arrayData), Encoding.UTF8.GetString(arrayData));
        }
    }
}
