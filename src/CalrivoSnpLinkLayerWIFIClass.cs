namespace Brimeto.Snp {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    
    
    /// <summary>
    /// Class Brimeto.Snp.CalrivoSnpLinkLayerWIFIClass
    /// </summary>
    [Guid("d9913bc4-0ac2-406b-a76d-e1447048d84c")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CalrivoSnpLinkLayerWIFIClass : Brimeto.Snp.CalrivoSnpLinkLayerWIFI, Brimeto.Snp.ICalrivoSnpLinkLayerTcpIp, Brimeto.Snp.ILinkLayer, Brimeto.Snp.ILogLinkLayerTrafic, Brimeto.Snp.ICalrivoSnpPortAttributes, Brimeto.Snp.ICalrivoSnpPortSettings {
        
        /// <summary>
        /// Sub AddNodeRef
        /// </summary>
        /// <param name="riid">[In] ref Guid riid</param>
        /// <param name="ppvObject">[MarshalAs(UnmanagedType.IUnknown)] object ppvObject</param>
        /// <param name="node">[In, MarshalAs(UnmanagedType.BStr)] string node</param>
        /// <param name="ConnectionHandle">[In] int ConnectionHandle</param>
        /// <param name="NodeHandle">[out] int NodeHandle</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddNodeRef([In()] ref System.Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In()] [MarshalAs(UnmanagedType.BStr)] string node, [In()] int ConnectionHandle, out int NodeHandle);
        
        /// <summary>
        /// Sub AddUsedPort
        /// </summary>
        /// <param name="nFlags">[In] int nFlags</param>
        /// <param name="sPortName">[In, MarshalAs(UnmanagedType.BStr)] string sPortName</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddUsedPort([In()] int nFlags, [In()] [MarshalAs(UnmanagedType.BStr)] string sPortName);
        
        /// <summary>
        /// Sub ClearAllPorts
        /// </summary>
        /// <param name="nFlags">[In] int nFlags</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearAllPorts([In()] int nFlags);
        
        /// <summary>
        /// Sub Connect
        /// </summary>
        /// <param name="riid">[In] ref Guid riid</param>
        /// <param name="ppvObject">[MarshalAs(UnmanagedType.IUnknown)] object ppvObject</param>
        /// <param name="ConnectionHandle">[out] int ConnectionHandle</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Connect([In()] ref System.Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, out int ConnectionHandle);
        
        /// <summary>
        /// Sub ConnectLinkLayer
        /// </summary>
        /// <param name="riid">[In] ref Guid riid</param>
        /// <param name="ppvObject">[In, MarshalAs(UnmanagedType.IUnknown)] object ppvObject</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConnectLinkLayer([In()] ref System.Guid riid, [In()] [MarshalAs(UnmanagedType.IUnknown)] object ppvObject);
        
        /// <summary>
        /// Sub DisableLogging
        /// </summary>
        /// <param name="logHandle">[In] int logHandle</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisableLogging([In()] int logHandle);
        
        /// <summary>
        /// Sub Disconnect
        /// </summary>
        /// <param name="ConnectionHandle">[In] int ConnectionHandle</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Disconnect([In()] int ConnectionHandle);

        /// <summary>
        /// Sub DisconnectLinkLayer
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisconnectLinkLayer();
        
        /// <summary>
        /// Sub EnableLogging
        /// </summary>
        /// <param name="riid">[In] ref Guid riid</param>
        /// <param name="ppvObject">[In, MarshalAs(UnmanagedType.IUnknown)] object ppvObject</param>
        /// <param name="logHandle">[out] int logHandle</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableLogging([In()] ref System.Guid riid, [In()] [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, out int logHandle);
        
        /// <summary>
        /// Sub GetAllPorts
        /// </summary>
        /// <param name="nFlags">[In] int nFlags</param>
        /// <param name="nUsedPortCount">[out] int nUsedPortCount</param>
        /// <param name="arrayUsedPorts">[out] IntPtr arrayUsedPorts</param>
        /// <param name="nReservedPortCount">[out] int nReservedPortCount</param>
        /// <param name="arrayReservedPorts">[out] IntPtr arrayReservedPorts</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetAllPorts([In()] int nFlags, out int nUsedPortCount, out System.IntPtr arrayUsedPorts, out int nReservedPortCount, out System.IntPtr arrayReservedPorts);
        
        /// <summary>
        /// Sub GetDevicePorts
        /// </summary>
        /// <param name="nDevicePortCount">[out] int nDevicePortCount</param>
        /// <param name="colDevicePortInfo">[out] IntPtr colDevicePortInfo</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDevicePorts(out int nDevicePortCount, out System.IntPtr colDevicePortInfo);
        
        /// <summary>
        /// Sub GetPortAttribute
        /// </summary>
        /// <param name="nFlags">[In] int nFlags</param>
        /// <param name="sPortName">[In, MarshalAs(UnmanagedType.LPWStr)] string sPortName</param>
        /// <param name="sAttribute">[In, MarshalAs(UnmanagedType.LPWStr)] string sAttribute</param>
        /// <param name="nValueType">[In] int nValueType</param>
        /// <param name="oValue">[out] object oValue</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPortAttribute([In()] int nFlags, [In()] [MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In()] [MarshalAs(UnmanagedType.LPWStr)] string sAttribute, [In()] int nValueType, out object oValue);
        
        /// <summary>
        /// Sub ILogLinkLayerTrafic_DisableLogging
        /// </summary>
        /// <param name="logHandle">[In] int logHandle</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ILogLinkLayerTrafic_DisableLogging([In()] int logHandle);
        
        /// <summary>
        /// Sub ILogLinkLayerTrafic_EnableLogging
        /// </summary>
        /// <param name="riid">[In] ref Guid riid</param>
        /// <param name="ppvObject">[In, MarshalAs(UnmanagedType.IUnknown)] object ppvObject</param>
        /// <param name="logHandle">[out] int logHandle</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ILogLinkLayerTrafic_EnableLogging([In()] ref System.Guid riid, [In()] [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, out int logHandle);
        
        /// <summary>
        /// Function IsPortUsed
        /// </summary>
        /// <param name="nFlags">[In] int nFlags</param>
        /// <param name="sPortName">[In, MarshalAs(UnmanagedType.BStr)] string sPortName</param>
        /// <returns>int returned by function</returns>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int IsPortUsed([In()] int nFlags, [In()] [MarshalAs(UnmanagedType.BStr)] string sPortName);
        
        /// <summary>
        /// Sub ListAvailNodes
        /// </summary>
        /// <param name="nofNodes">[out] int nofNodes</param>
        /// <param name="driverNodes">[out, MarshalAs(UnmanagedType.BStr)] string driverNodes</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ListAvailNodes(out int nofNodes, [MarshalAs(UnmanagedType.BStr)] out string driverNodes);
        
        /// <summary>
        /// Sub ListPortAttributes
        /// </summary>
        /// <param name="nFlags">[In] int nFlags</param>
        /// <param name="sPortName">[In, MarshalAs(UnmanagedType.LPWStr)] string sPortName</param>
        /// <param name="nCount">[out] int nCount</param>
        /// <param name="arrayPortInfo">[out, MarshalAs(UnmanagedType.LPArray)] SnpPortAttributeInfo[] arrayPortInfo</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ListPortAttributes([In()] int nFlags, [In()] [MarshalAs(UnmanagedType.LPWStr)] string sPortName, out int nCount, [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.LPStruct, SizeParamIndex=2)] out Brimeto.Snp.SnpPortAttributeInfo[] arrayPortInfo);
        
        /// <summary>
        /// Sub ReleaseNodeRef
        /// </summary>
        /// <param name="NodeHandle">[In] int NodeHandle</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReleaseNodeRef([In()] int NodeHandle);
        
        /// <summary>
        /// Sub RemoveUsedPort
        /// </summary>
        /// <param name="nFlags">[In] int nFlags</param>
        /// <param name="sPortName">[In, MarshalAs(UnmanagedType.BStr)] string sPortName</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveUsedPort([In()] int nFlags, [In()] [MarshalAs(UnmanagedType.BStr)] string sPortName);
        
        /// <summary>
        /// Sub SendData
        /// </summary>
        /// <param name="NodeHandle">[In] int NodeHandle</param>
        /// <param name="dataLen">[In] int dataLen</param>
        /// <param name="data">[In, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.U1, SizeParamIndex=1)] byte[] data</param>
        /// <param name="allowRetransmit">[In, MarshalAs(UnmanagedType.Bool)] bool allowRetransmit</param>
        /// <param name="prio">[In] short prio</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendData([In()] int NodeHandle, [In()] int dataLen, [In()] [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.U1, SizeParamIndex=1)] byte[] data, [In()] [MarshalAs(UnmanagedType.Bool)] bool allowRetransmit, [In()] short prio);
        
        /// <summary>
        /// Sub SetPortAttribute
        /// </summary>
        /// <param name="nFlags">[In] int nFlags</param>
        /// <param name="sPortName">[In, MarshalAs(UnmanagedType.LPWStr)] string sPortName</param>
        /// <param name="sAttribute">[In, MarshalAs(UnmanagedType.LPWStr)] string sAttribute</param>
        /// <param name="nValueType">[In] int nValueType</param>
        /// <param name="vValue">[In, MarshalAs(UnmanagedType.Struct)] object vValue</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPortAttribute([In()] int nFlags, [In()] [MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In()] [MarshalAs(UnmanagedType.LPWStr)] string sAttribute, [In()] int nValueType, [In()] [MarshalAs(UnmanagedType.Struct)] object vValue);
        
        /// <summary>
        /// Sub SetPortDefaults
        /// </summary>
        /// <param name="nFlags">[In] int nFlags</param>
        /// <param name="sPortName">[In, MarshalAs(UnmanagedType.LPWStr)] string sPortName</param>
        /// <param name="bCleanAll">[In] bool bCleanAll</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPortDefaults([In()] int nFlags, [In()] [MarshalAs(UnmanagedType.LPWStr)] string sPortName, [In()] bool bCleanAll);
        
        /// <summary>
        /// Sub SetUsedPorts
        /// </summary>
        /// <param name="nFlags">[In] int nFlags</param>
        /// <param name="nUsedPortCount">[In] int nUsedPortCount</param>
        /// <param name="arrayUsedPorts">[In, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.BStr, SizeParamIndex=1)] string[] arrayUsedPorts</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUsedPorts([In()] int nFlags, [In()] int nUsedPortCount, [In()] [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.BStr, SizeParamIndex=1)] string[] arrayUsedPorts);
    }
}
