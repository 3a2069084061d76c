// A stand-in for the native SNP communication service: traffic logging. LogLinkLayerTraficClass
// gets a logging-only object whose callbacks see the traffic of every link layer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Brimeto.Snp.Stubs
{
    [ComVisible(true)]
    public class SnpLogging : ILogLinkLayerTrafic
    {
        static readonly Dictionary<int, object> everyLayer = new Dictionary<int, object>();
        static int nextHandle = 1;
        readonly Dictionary<int, object> loggers;

        public SnpLogging(bool ofEveryLayer)
        {
            loggers = ofEveryLayer ? everyLayer : new Dictionary<int, object>();
        }

        public void EnableLogging(ref Guid riid, object ppvObject, out int logHandle)
        {
            logHandle = nextHandle++;
            loggers[logHandle] = ppvObject;
        }

        public void DisableLogging(int logHandle)
        {
            loggers.Remove(logHandle);
        }

        protected void Log(LINKLAYERTYPES linkLayer, string nodeName, DATADIRECTION direction, byte[] data)
        {
            foreach (var logger in loggers.Values.Concat(everyLayer.Values).Distinct().ToList())
            {
                (logger as ILogCallback)?.DataEvent(data.Length, data, direction, nodeName);
                (logger as ICalrivoSnpLogCallback)?.LogEvent(linkLayer, nodeName, direction, data.Length, data);
            }
        }
    }
}
