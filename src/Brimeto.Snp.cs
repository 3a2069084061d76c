/*
 * Wraps a creatable COM class so that managed code can make one and call its methods as ordinary
 * instance calls. Each member is an extern with no managed body, and the runtime forwards each
 * call to the COM interface member of the same name. Arguments are marshaled according to the
 * attributes on each parameter. Every plain member has an ICalrivoSnpMaster_ counterpart with the
 * same parameter types, except the link-layer configuration and listing calls. The class holds no
 * managed state, so it does not enforce any order the calls may need, such as registering before
 * binding or sending.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    /// <summary>
    /// The Guid is the class ID that ComImport uses when a caller writes new SNPMasterClass(), so
    /// the runtime creates the COM object registered under that ID instead of running a managed
    /// constructor. ClassInterfaceType.None exposes no class interface of its own, so callers reach
    /// the object only through the interfaces listed after the colon.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("552EF8DC-4BC3-4475-8E62-E19258413CDE"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SNPMasterClass : SNPMaster, ISNPMaster, ICalrivoSnpMaster, ICalrivoSnpBase
    {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime leaves the body to the runtime, which
        /// dispatches the call to the COM object. No PreserveSig is set, so a failing HRESULT
        /// surfaces as an exception rather than a return value. Each side of the binding is named
        /// by a FUNCTIONINTERFACES value plus an int serial number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void BindFIS([In] FUNCTIONINTERFACES LocalFI, [In] int LocalserialNumber, [In] FUNCTIONINTERFACES RemoteFI, [In] int RemoteSerialNumber);
        /// <summary>
        /// The node string is marshaled as a BSTR that exists only for the duration of the call,
        /// and a null string is passed as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CloseNode([In] LINKLAYERTYPES linkLayer, [In, MarshalAs(UnmanagedType.BStr)] string node);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DisableLinkLayer([In] LINKLAYERTYPES llType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnableLinkLayer([In] LINKLAYERTYPES llType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnumerateFIs();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnumerateNetworks();
        /// <summary>
        /// The returned BSTR is converted to a managed string and freed by the marshaler, so
        /// callers release nothing. This code does not check nofNodes against the contents of
        /// linkLayerNodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetAvailableNodes([In] LINKLAYERTYPES linkLayer, out int nofNodes, [MarshalAs(UnmanagedType.BStr)] out string linkLayerNodes);
        /// <summary>
        /// Like GetAvailableNodes, this returns a single BSTR converted to a managed string, and
        /// callers parse it themselves if they need a list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetEnabledLinkLayers([MarshalAs(UnmanagedType.BStr)] out string enabledLinkLayers);
        /// <summary>
        /// FI is a plain int here, not FUNCTIONINTERFACES as in the other FI calls, so a
        /// FUNCTIONINTERFACES value must be cast to int when passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetFINodeName([In] int FI, [In] int FISerial, [MarshalAs(UnmanagedType.BStr)] out string nodeName);
        /// <summary>
        /// As in SetLinkLayerConfiguration, SizeParamIndex=1 takes the length of pConfig from
        /// nConfigSize; allocate pConfig with at least nConfigSize bytes before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetLinkLayerConfiguration([In] LINKLAYERTYPES LinkType, [In] int nConfigSize, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.U1, SizeParamIndex=1), Out] byte[] pConfig);
        /// <summary>
        /// MASTER_STATUS comes back through an out parameter, so the caller's variable is
        /// overwritten even if it held a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetMasterStatus(out MASTER_STATUS status);
        /// <summary>
        /// Same call as BindFIS, exposed for the ICalrivoSnpMaster interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_BindFIS([In] FUNCTIONINTERFACES LocalFI, [In] int LocalserialNumber, [In] FUNCTIONINTERFACES RemoteFI, [In] int RemoteSerialNumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_CloseNode([In] LINKLAYERTYPES linkLayer, [In, MarshalAs(UnmanagedType.BStr)] string node);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_DisableLinkLayer([In] LINKLAYERTYPES llType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_EnableLinkLayer([In] LINKLAYERTYPES llType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_EnumerateFIs();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_EnumerateNetworks();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_GetAvailableNodes([In] LINKLAYERTYPES linkLayer, out int nofNodes, [MarshalAs(UnmanagedType.BStr)] out string linkLayerNodes);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_GetEnabledLinkLayers([MarshalAs(UnmanagedType.BStr)] out string enabledLinkLayers);
        /// <summary>
        /// The parameter is named pNodename here and nodeName in GetFINodeName, but the marshaling
        /// is identical.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_GetFINodeName([In] int FI, [In] int FISerial, [MarshalAs(UnmanagedType.BStr)] out string pNodename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_GetMasterStatus(out MASTER_STATUS status);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_OpenNode([In] LINKLAYERTYPES linkLayer, [In, MarshalAs(UnmanagedType.BStr)] string node);
        /// <summary>
        /// riid is passed by reference, so the COM side receives a pointer to the GUID. ppvObject
        /// is passed as an IUnknown pointer to the caller's object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_RegisterApplication([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In] int nUnlockCode);
        /// <summary>
        /// pAppId is [In, Out]: the caller's value is sent in and whatever the COM side writes is
        /// copied back into the same variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_RegisterApplicationEx([In] ref Guid riid, [In, MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In] int nUnlockCode, [In, Out] ref int pAppId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_RegisterFI([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In] FUNCTIONINTERFACES newFI, [In] int serialNumber);
        /// <summary>
        /// Tag is output only, and its BSTR is freed by the marshaler after conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_RegisterFIEx([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In] FUNCTIONINTERFACES newFI, [In] int serialNumber, [MarshalAs(UnmanagedType.BStr)] out string Tag);
        /// <summary>
        /// SizeParamIndex=2 refers to dataLen, the third parameter, as the element count of data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_SendData([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.U1, SizeParamIndex=2)] byte[] data);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_SendDataEx([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.U1, SizeParamIndex=2)] byte[] data, [In] int allowRetransmit, [In] short prio);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_SendDataEx2([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.U1, SizeParamIndex=2)] byte[] data, [In] int allowRetransmit, [In] short prio, [In, MarshalAs(UnmanagedType.BStr)] string Tag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_SetFIInitialized([In] FUNCTIONINTERFACES initedFI, [In] int serialNumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_UnBindFIS([In] FUNCTIONINTERFACES LocalFI, [In] int LocalserialNumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_UnRegisterApplication([In] int nAppId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ICalrivoSnpMaster_UnregisterFI([In] FUNCTIONINTERFACES currFI, [In] int serialNumber);
        /// <summary>
        /// The descriptor list is not marshaled. It arrives as a raw pointer next to pCount, and
        /// reading it requires Marshal methods and knowledge of the native layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ListSupportedLinklayers(out uint pCount, out IntPtr ppLinkDescs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OpenNode([In] LINKLAYERTYPES linkLayer, [In, MarshalAs(UnmanagedType.BStr)] string node);
        /// <summary>
        /// unlockCode is forwarded as a plain int, and nothing in this class validates it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RegisterApplication([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In] int unlockCode);
        /// <summary>
        /// appID works like pAppId in ICalrivoSnpMaster_RegisterApplicationEx: it is read on entry
        /// and rewritten on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RegisterApplicationEx([In] ref Guid riid, [In, MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In] int unlockCode, [In, Out] ref int appID);
        /// <summary>
        /// The FI is registered under the pair newFI and serialNumber, the same pair that
        /// SetFIInitialized and UnregisterFI take later.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RegisterFI([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In] FUNCTIONINTERFACES newFI, [In] int serialNumber);
        /// <summary>
        /// Same call as RegisterFI, with an extra out BSTR Tag returned as a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RegisterFIEx([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In] FUNCTIONINTERFACES newFI, [In] int serialNumber, [MarshalAs(UnmanagedType.BStr)] out string Tag);
        /// <summary>
        /// The COM side receives only a pointer and dataLen, so dataLen is the only length it can
        /// use. Keep dataLen no larger than data.Length. For example, a 16-byte array sent with
        /// dataLen 16 passes all of it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SendData([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.U1, SizeParamIndex=2)] byte[] data);
        /// <summary>
        /// allowRetransmit (an int) and prio (a 16-bit short) are forwarded unchanged after the
        /// same destination, sender, length and data arguments as SendData.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SendDataEx([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.U1, SizeParamIndex=2)] byte[] data, [In] int allowRetransmit, [In] short prio);
        /// <summary>
        /// Tag is an input BSTR here, unlike RegisterFIEx, where Tag is an output.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SendDataEx2([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.U1, SizeParamIndex=2)] byte[] data, [In] int allowRetransmit, [In] short prio, [In, MarshalAs(UnmanagedType.BStr)] string Tag);
        /// <summary>
        /// initedFI and serialNumber identify the FI by the same pair that RegisterFI uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetFIInitialized([In] FUNCTIONINTERFACES initedFI, [In] int serialNumber);
        /// <summary>
        /// pConfig is input only. nConfigSize is the length the COM side reads, so it should not
        /// exceed pConfig.Length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetLinkLayerConfiguration([In] LINKLAYERTYPES LinkType, [In] int nConfigSize, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.U1, SizeParamIndex=1)] byte[] pConfig);
        /// <summary>
        /// Only the local FI and its serial number are given, so any remote side bound by BindFIS
        /// is not named in this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UnBindFIS([In] FUNCTIONINTERFACES LocalFI, [In] int LocalserialNumber);
        /// <summary>
        /// appID is an int ID of the same type that RegisterApplicationEx exchanges through its ref
        /// parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UnRegisterApplication([In] int appID);
        /// <summary>
        /// currFI and serialNumber form the same identifying pair passed to RegisterFI.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UnregisterFI([In] FUNCTIONINTERFACES currFI, [In] int serialNumber);
    }
}
