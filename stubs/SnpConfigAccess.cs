// A stand-in for the native SNP communication service: the configuration lock, per nFlag, in
// memory.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using static Brimeto.Snp.Stubs.SnpHost;

namespace Brimeto.Snp.Stubs
{
    [ComVisible(true)]
    public class SnpConfigAccess : ICalrivoSnpConfigAccess
    {
        class Holder
        {
            public int ProcessId;
            public string ApplicationName;
            public string Reason;
            public int Key;
        }

        readonly Dictionary<int, Holder> locks = new Dictionary<int, Holder>();
        readonly Random keys = new Random();

        public bool IsLockdown(int nFlag)
        {
            return locks.ContainsKey(nFlag);
        }

        public void Lockdown(int nFlag, int nProcessId, string sApplicationName, string sReason, out string pAlarmEventName, out int pKey)
        {
            if (nProcessId <= 0)
                throw Fail(RETURN_CODES.E_CALRIVO_ACS_NO_VALID_PID, "no valid process id " + nProcessId);
            if (locks.TryGetValue(nFlag, out var holder))
                throw holder.ProcessId == nProcessId
                    ? Fail(RETURN_CODES.E_CALRIVO_ACS_LOCKED_BY_YOU, "already locked by you")
                    : Fail(RETURN_CODES.E_CALRIVO_ACS_LOCKED, "locked by process " + holder.ProcessId);
            Crowbar(nFlag, nProcessId, sApplicationName, sReason);
            pKey = locks[nFlag].Key;
            pAlarmEventName = "SnpConfigAlarm_" + nFlag;
        }

        public void ReOpen(int nFlag, int nKey)
        {
            if (Held(nFlag).Key != nKey)
                throw Fail(RETURN_CODES.E_CALRIVO_ACS_LOCKED, "wrong key");
            locks.Remove(nFlag);
        }

        Holder Held(int nFlag)
        {
            return locks.TryGetValue(nFlag, out var holder) ? holder : throw Fail(RETURN_CODES.E_CALRIVO_ACS_UNLOCKED, "not locked");
        }

        public void WhoHasTheKey(int nFlag, out int pProcessId, out string pApplicationName, out string pReason)
        {
            var holder = Held(nFlag);
            pProcessId = holder.ProcessId;
            pApplicationName = holder.ApplicationName;
            pReason = holder.Reason;
        }

        public void GetSyncronizeEventNames(int nFlag, out string pUnlocked)
        {
            pUnlocked = "SnpConfigUnlocked_" + nFlag;
        }

        public void ValidateKeyHolder(int nFlag, string sReason)
        {
            if (Held(nFlag).ProcessId != Process.GetCurrentProcess().Id)
                throw Fail(RETURN_CODES.E_CALRIVO_ACS_LOCKED, "locked by another process");
        }

        public void Crowbar(int nFlag, int nProcessId, string sApplicationName, string sReason)
        {
            if (nProcessId <= 0)
                throw Fail(RETURN_CODES.E_CALRIVO_ACS_NO_VALID_PID, "no valid process id " + nProcessId);
            locks[nFlag] = new Holder { ProcessId = nProcessId, ApplicationName = sApplicationName, Reason = sReason, Key = keys.Next(1, int.MaxValue) };
        }
    }
}
