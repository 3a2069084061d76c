/*
 * COM callback that receives NOTIFICATIONEVENTS notifications and ERROREVENTS errors, each
 * marshalled as an unsigned 32-bit value and accompanied by a BStr of information text.
 */
using System;
using System.Runtime.InteropServices;


namespace Brimeto.Snp
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7F50F7A4-BCF4-4D74-9975-191E59227187")]
    public interface ISNPCallback
    {
        void NotificationEvent(
            [In, MarshalAs(UnmanagedType.U4)] NOTIFICATIONEVENTS neEvent,
            [In, MarshalAs(UnmanagedType.BStr)] string pInfo);

        void SNPErrorEvent(
            [In, MarshalAs(UnmanagedType.U4)] ERROREVENTS eeError,
            [In, MarshalAs(UnmanagedType.BStr)] string pInfo);
    }
}
