/*
 * Declares one coclass interface for each creatable class of the SNP library. Each is ComImport,
 * carries a Guid and names its class with CoClass, so C# accepts new on the interface type: it
 * creates the named class and returns it as that interface. Each interface adds nothing beyond its
 * base interface, so callers reach every member through the base.
 */
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    /// <summary>
    /// Coclass interfaces: each carries the Guid of its class's default interface, so
    /// new SNPMaster() creates an SNPMasterClass and hands it out as that interface.
    /// </summary>
    [ComImport]
    [Guid("0011B372-27E4-4731-BCDA-32D0933572E3")]
    [CoClass(typeof(SNPMasterClass))]
    public interface SNPMaster : ISNPMaster
    {
    }

    /// <summary>
    /// The empty body is intended: every member comes from ISNPSlave, and the coclass interface
    /// adds only the mapping that lets new create an SNPSlaveClass.
    /// </summary>
    [ComImport]
    [Guid("951DE96A-B5B4-4229-9B7B-4A7C52B85960")]
    [CoClass(typeof(SNPSlaveClass))]
    public interface SNPSlave : ISNPSlave
    {
    }

    [ComImport]
    [Guid("169E2B2D-43B4-49CA-AB93-1A185E61D567")]
    [CoClass(typeof(CalrivoSnpConfigAccessClass))]
    public interface CalrivoSnpConfigAccess : ICalrivoSnpConfigAccess
    {
    }

    [ComImport]
    [Guid("5230EC23-249B-4833-A20A-785AF53A7D28")]
    [CoClass(typeof(LinkLayerMCRadioClass))]
    public interface LinkLayerMCRadio : ILinkLayerMCRadio
    {
    }

    [ComImport]
    [Guid("C6473C78-0A1A-48BC-8838-5B4F16B4F605")]
    [CoClass(typeof(LinkLayerRS232Class))]
    public interface LinkLayerRS232 : ILinkLayerRS232
    {
    }

    /// <summary>
    /// Code that writes new CalrivoSnpLinkLayerTcpIp() receives a CalrivoSnpLinkLayerTcpIpClass,
    /// seen only through ICalrivoSnpLinkLayerTcpIp.
    /// </summary>
    [ComImport]
    [Guid("A52C5A4E-3F57-4C1B-9E0D-6B2F4E7D8C31")]
    [CoClass(typeof(CalrivoSnpLinkLayerTcpIpClass))]
    public interface CalrivoSnpLinkLayerTcpIp : ICalrivoSnpLinkLayerTcpIp
    {
    }

    /// <summary>
    /// This interface has the same Guid and base interface as CalrivoSnpLinkLayerTcpIp; only the
    /// CoClass differs, so new CalrivoSnpLinkLayerWIFI() creates a CalrivoSnpLinkLayerWIFIClass
    /// exposed through the TCP/IP interface.
    /// </summary>
    [ComImport]
    [Guid("A52C5A4E-3F57-4C1B-9E0D-6B2F4E7D8C31")]
    [CoClass(typeof(CalrivoSnpLinkLayerWIFIClass))]
    public interface CalrivoSnpLinkLayerWIFI : ICalrivoSnpLinkLayerTcpIp
    {
    }

    [ComImport]
    [Guid("40B44EE7-C073-427C-8528-4C9BA0BC416D")]
    [CoClass(typeof(CalrivoSnpVersionClass))]
    public interface CalrivoSnpVersion : ICalrivoSnpVersion
    {
    }

    [ComImport]
    [Guid("BD52FFBB-96A2-4927-A99D-4E609DC53A8E")]
    [CoClass(typeof(LinkLayerBTClass))]
    public interface LinkLayerBT : ILinkLayerBT
    {
    }

    [ComImport]
    [Guid("4294ECE8-A743-4592-94FE-0FA1DD9C05CA")]
    [CoClass(typeof(LinkLayerRadioClass))]
    public interface LinkLayerRadio : ILinkLayerRadio
    {
    }

    [ComImport]
    [Guid("0D48C394-F25D-45DF-82C6-358C90DA8AC2")]
    [CoClass(typeof(LinkLayerSLIPUSBDClass))]
    public interface LinkLayerSLIPUSBD : ILinkLayerSLIPUSBD
    {
    }

    [ComImport]
    [Guid("6E48EA9C-06C8-4BC0-8252-86D2FBA97637")]
    [CoClass(typeof(LinkLayerUSBHClass))]
    public interface LinkLayerUSBH : ILinkLayerUSBH
    {
    }

    [ComImport]
    [Guid("D59BC985-B30B-4DCD-BCAA-877A5D682AAD")]
    [CoClass(typeof(LogLinkLayerTraficClass))]
    public interface LogLinkLayerTrafic : ILogLinkLayerTrafic
    {
    }
}
