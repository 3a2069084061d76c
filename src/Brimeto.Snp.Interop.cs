/*
 * Declares six COM interfaces that managed code uses either to call into a native messaging
 * service through runtime callable wrappers or to implement so that native code can call back.
 * Casting a COM object to one of these types makes the runtime call QueryInterface with that
 * interface's Guid. Each method then runs through the native vtable slot that matches its position
 * in the declaration. The void methods use the default HRESULT translation, so a failing result
 * surfaces as an exception, while methods with a return type receive the native out value.
 * ISNPMaster, ISNPSlave and ICalrivoSnpBase share many signatures but have separate IIDs and slot
 * orders, so an object must be cast to each interface it is used through.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Brimeto.Snp
{
    /// <summary>
    /// With IUnknown-only dispatch there is no IDispatch: the first declared member maps to vtable
    /// slot 3, after QueryInterface, AddRef and Release. Inserting, removing or reordering members
    /// shifts every later slot, and calls then land on the wrong native function.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0011B372-27E4-4731-BCDA-32D0933572E3")]
    public interface ISNPMaster
    {
        /// <summary>
        /// riid goes as a pointer to a 16-byte GUID and ppvObject as a raw IUnknown pointer; for a
        /// managed object the runtime supplies a COM callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterApplication([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In] int unlockCode);

        /// <summary>
        /// Takes and returns no data, so from the caller's side it reports only success or failure
        /// through its HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnumerateFIs();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnableLinkLayer([In] LINKLAYERTYPES llType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisableLinkLayer([In] LINKLAYERTYPES llType);

        /// <summary>
        /// dataLen is sent as a value and named by SizeParamIndex = 2 as the element count of data,
        /// so it must not exceed data.Length, since it is the length the native side is given for
        /// the buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendData([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)] byte[] data);

        /// <summary>
        /// Adds newFI and serialNumber to the same riid and object pairing as RegisterApplication;
        /// UnregisterFI and SetFIInitialized take the same FUNCTIONINTERFACES and serial pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterFI([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)][In] object ppvObject, [In] FUNCTIONINTERFACES newFI, [In] int serialNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnregisterFI([In] FUNCTIONINTERFACES currFI, [In] int serialNumber);

        /// <summary>
        /// node is copied into a BSTR for the call, and the marshaler frees that copy afterward.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OpenNode([In] LINKLAYERTYPES linkLayer, [In][MarshalAs(UnmanagedType.BStr)] string node);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CloseNode([In] LINKLAYERTYPES linkLayer, [In][MarshalAs(UnmanagedType.BStr)] string node);
        
        /// <summary>
        /// Both results come back through pointers. The callee allocates the BSTR, and the
        /// marshaler frees it after converting it to a managed string. The node count arrives
        /// separately from the single string, and this signature does not say how the entries in
        /// that string are separated.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetAvailableNodes([In] LINKLAYERTYPES linkLayer, out int nofNodes, [MarshalAs(UnmanagedType.BStr)] out string linkLayerNodes);
        
        /// <summary>
        /// allowRetransmit travels as a 4-byte int and prio as a 2-byte short. These widths must
        /// match the native parameters exactly, because the runtime converts nothing beyond the
        /// declared types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendDataEx([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)] byte[] data, [In] int allowRetransmit, [In] short prio);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFIInitialized([In] FUNCTIONINTERFACES initedFI, [In] int serialNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnumerateNetworks();
        
        /// <summary>
        /// The local FUNCTIONINTERFACES and serial are paired with remote ones, while UnBindFIS
        /// takes only the local pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BindFIS([In] FUNCTIONINTERFACES LocalFI, [In] int LocalserialNumber, [In] FUNCTIONINTERFACES RemoteFI, [In] int RemoteSerialNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnBindFIS([In] FUNCTIONINTERFACES LocalFI, [In] int LocalserialNumber);
        
        /// <summary>
        /// Same inputs as RegisterFI plus a BSTR out parameter, Tag, that is converted to a managed
        /// string after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterFIEx([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)][In] object ppvObject, [In] FUNCTIONINTERFACES newFI, [In] int serialNumber, [MarshalAs(UnmanagedType.BStr)] out string Tag);
        
        /// <summary>
        /// Extends SendDataEx with a Tag sent as a BSTR, and the same dataLen limit applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendDataEx2([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)] byte[] data, [In] int allowRetransmit, [In] short prio, [In][MarshalAs(UnmanagedType.BStr)] string Tag);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnRegisterApplication([In] int appID);
        
        /// <summary>
        /// appID is passed both ways, so the caller's current value is sent and the variable then
        /// holds whatever native code leaves there. Initialize it before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterApplicationEx([In] ref Guid riid, [In][MarshalAs(UnmanagedType.IUnknown)] object ppvObject, [In] int unlockCode, [In][Out] ref int appID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetEnabledLinkLayers([MarshalAs(UnmanagedType.BStr)] out string enabledLinkLayers);
        
        /// <summary>
        /// MASTER_STATUS is filled through a pointer to the caller's storage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMasterStatus(out MASTER_STATUS status);
        
        /// <summary>
        /// FI and FISerial are plain ints here, unlike the FUNCTIONINTERFACES parameters used
        /// elsewhere in this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFINodeName([In] int FI, [In] int FISerial, [MarshalAs(UnmanagedType.BStr)] out string nodeName);
    }

    /// <summary>
    /// A managed class can implement this interface. Passing such an instance where IUnknown is
    /// expected gives native code a COM callable wrapper whose QueryInterface answers this Guid.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("DE38835C-4C31-4e18-AC3B-13D715E24C14")]
    public interface ISNPResponseCallback
    {
        /// <summary>
        /// When native code calls a managed implementation, an exception thrown from it goes back
        /// to the native caller as a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SNPResponseEvent([In] NOTIFICATIONEVENTS eEvent, [In] int FIName, [In] int FISerial);
    }

    /// <summary>
    /// Slot order differs from ISNPMaster even where the signatures match. For example, OpenNode is
    /// the eighth member there but the tenth here, because EnumerateNetworks and SetActiveNetwork
    /// come before it.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("951DE96A-B5B4-4229-9B7B-4A7C52B85960")]
    public interface ISNPSlave
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterApplication([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)][In] object ppvObject, [In] int unlockCode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnumerateFIs();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnableLinkLayer([In] LINKLAYERTYPES llType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisableLinkLayer([In] LINKLAYERTYPES llType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendData([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)] byte[] data);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterFI([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)][In] object ppvObject, [In] FUNCTIONINTERFACES newFI, [In] int serialNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnregisterFI([In] FUNCTIONINTERFACES currFI, [In] int serialNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnumerateNetworks();

        /// <summary>
        /// Takes the same link-layer and BSTR node-name pair as OpenNode and CloseNode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetActiveNetwork([In] LINKLAYERTYPES llType, [In][MarshalAs(UnmanagedType.BStr)] string node);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OpenNode([In] LINKLAYERTYPES linkLayer, [In][MarshalAs(UnmanagedType.BStr)] string node);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CloseNode([In] LINKLAYERTYPES linkLayer, [In][MarshalAs(UnmanagedType.BStr)] string node);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetAvailableNodes([In] LINKLAYERTYPES linkLayer, out int nofNodes, [MarshalAs(UnmanagedType.BStr)] out string linkLayerNodes);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFIInitialized([In] FUNCTIONINTERFACES initedFI, [In] int serialNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendDataEx([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)] byte[] data, [In] int allowRetransmit, [In] short prio);

        /// <summary>
        /// cfgSize, through SizeParamIndex = 1, is the byte count taken from cfg, so keep it at or
        /// below cfg.Length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLinkLayerConfiguration([In] LINKLAYERTYPES LinkType, [In] int cfgSize, [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1)] byte[] cfg);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetEnabledLinkLayers([MarshalAs(UnmanagedType.BStr)] out string enabledLinkLayers);
        
        /// <summary>
        /// Declared with the same parameter as EnableLinkLayer, and its signature returns no
        /// completion result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnableLinkLayerAsync([In] LINKLAYERTYPES llType);
        
        /// <summary>
        /// SizeParamIndex = 1 takes the length of cfg from cfgSize, so the array must be allocated
        /// with at least cfgSize bytes before the call; the service fills it in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLinkLayerConfiguration([In] LINKLAYERTYPES LinkType, [In] int cfgSize, [In][Out][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1)] byte[] cfg);
    }

    /// <summary>
    /// ComConversionLoss marks that the import could not represent some type information for this
    /// interface. That is why ListSupportedLinklayers hands back a raw IntPtr.
    /// </summary>
    [ComImport]
    [Guid("68A57A16-B442-4CBA-81CB-DD6CAF9C997A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComConversionLoss]
    public interface ICalrivoSnpBase
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnumerateNetworks();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnableLinkLayer([In] LINKLAYERTYPES llType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisableLinkLayer([In] LINKLAYERTYPES llType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetEnabledLinkLayers([MarshalAs(UnmanagedType.BStr)] out string enabledLinkLayers);

        /// <summary>
        /// ppLinkDescs is an unmarshaled pointer returned alongside pCount. The runtime neither
        /// copies the entries nor frees the memory, so the caller must read pCount entries
        /// manually.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ListSupportedLinklayers(out uint pCount, out IntPtr ppLinkDescs);

        /// <summary>
        /// A byte array is blittable, so with [In][Out] the array is pinned and native writes land
        /// directly in the caller's buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLinkLayerConfiguration([In] LINKLAYERTYPES LinkType, [In] int nConfigSize, [In][Out][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1)] byte[] pConfig);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLinkLayerConfiguration([In] LINKLAYERTYPES LinkType, [In] int nConfigSize, [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1)] byte[] pConfig);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void OpenNode([In] LINKLAYERTYPES linkLayer, [In][MarshalAs(UnmanagedType.BStr)] string node);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CloseNode([In] LINKLAYERTYPES linkLayer, [In][MarshalAs(UnmanagedType.BStr)] string node);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetAvailableNodes([In] LINKLAYERTYPES linkLayer, out int nofNodes, [MarshalAs(UnmanagedType.BStr)] out string linkLayerNodes);

        /// <summary>
        /// Parameter names differ from the other interfaces, but COM vtable calls depend only on
        /// parameter types and order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterApplication([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)][In] object ppvObject, [In] int nUnlockCode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnRegisterApplication([In] int nAppId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnumerateFIs();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterFI([In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)][In] object ppvObject, [In] FUNCTIONINTERFACES newFI, [In] int serialNumber);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnregisterFI([In] FUNCTIONINTERFACES currFI, [In] int serialNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFIInitialized([In] FUNCTIONINTERFACES initedFI, [In] int serialNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendData([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)] byte[] data);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendDataEx([In] FUNCTIONINTERFACES destFI, [In] FUNCTIONINTERFACES sndrFI, [In] int dataLen, [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)] byte[] data, [In] int allowRetransmit, [In] short prio);
    }

    /// <summary>
    /// FOleAutomation marks the interface as using only automation-compatible types.
    /// </summary>
    [ComImport]
    [Guid("169E2B2D-43B4-49CA-AB93-1A185E61D567")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface ICalrivoSnpConfigAccess
    {
        /// <summary>
        /// The bool is the native out return value marshaled as a 4-byte BOOL, so any nonzero value
        /// becomes true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsLockdown([In] int nFlag);

        /// <summary>
        /// Takes two BSTR inputs and returns a BSTR and an int through pointers. Like every member
        /// of this interface, it takes nFlag first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Lockdown([In] int nFlag, [In] int nProcessId, [In][MarshalAs(UnmanagedType.BStr)] string sApplicationName, [In][MarshalAs(UnmanagedType.BStr)] string sReason, [MarshalAs(UnmanagedType.BStr)] out string pAlarmEventName, out int pKey);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReOpen([In] int nFlag, [In] int nKey);

        /// <summary>
        /// All three results arrive through pointers, and the two BSTRs are freed by the marshaler
        /// after conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WhoHasTheKey([In] int nFlag, out int pProcessId, [MarshalAs(UnmanagedType.BStr)] out string pApplicationName, [MarshalAs(UnmanagedType.BStr)] out string pReason);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSyncronizeEventNames([In] int nFlag, [MarshalAs(UnmanagedType.BStr)] out string pUnlocked);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ValidateKeyHolder([In] int nFlag, [In][MarshalAs(UnmanagedType.BStr)] string sReason);
        
        /// <summary>
        /// Takes the same four inputs as Lockdown but returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Crowbar([In] int nFlag, [In] int nProcessId, [In][MarshalAs(UnmanagedType.BStr)] string sApplicationName, [In][MarshalAs(UnmanagedType.BStr)] string sReason);
    }

    [ComImport]
    [Guid("8E02F1EA-8CE1-4896-89F6-5BDE786F07AF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICalrivoSnpLogCallback
    {
        /// <summary>
        /// nLength, through SizeParamIndex = 3, sets how many bytes are copied from native memory
        /// into pData when native code calls a managed implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LogEvent([In] LINKLAYERTYPES eLinkLayer, [In][MarshalAs(UnmanagedType.BStr)] string sNodeName, [In] DATADIRECTION eDirection, [In] int nLength, [In][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 3)] byte[] pData);

        /// <summary>
        /// nCookie is passed by value as a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ForceClose([In] int nCookie);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClientPing();
        
        /// <summary>
        /// With the default signature handling, the int becomes the native out return value. A
        /// managed implementation's return is written through that pointer, and success is reported
        /// as the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int QueryAppId();
    }
}
