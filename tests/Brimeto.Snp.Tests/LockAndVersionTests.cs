/*
 * Tests the configuration lock of CalrivoSnpConfigAccess and the version data of
 * CalrivoSnpVersion. A lock is taken per numeric id for a process id, application and reason, and
 * Lockdown returns a key that ReOpen needs to release it. The tests check who holds a lock, which
 * calls are refused, and that Crowbar takes a lock over from another holder. The version data must
 * match the attributes of the assembly that holds SnpHost.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Brimeto.Snp.Stubs;
using Xunit;
using static Brimeto.Snp.Tests.TestHost;

namespace Brimeto.Snp.Tests
{
    public class LockAndVersionTests
    {
        public LockAndVersionTests() => Stubs.SnpHost.Register();

        /// <summary>
        /// The current process id is a valid holder, ThisProcess + 1 serves as another holder, and
        /// a pid of 0 is refused.
        /// </summary>
        static readonly int ThisProcess = Process.GetCurrentProcess().Id;

        [Fact]
        public void ConfigurationLockIsTakenCheckedAndReleased()
        {
            CalrivoSnpConfigAccess access = new CalrivoSnpConfigAccess();
            access.Lockdown(4, ThisProcess, "tests", "calibrating", out string alarm, out int key);
            Assert.True(access.IsLockdown(4));
            Assert.False(access.IsLockdown(5));
            access.WhoHasTheKey(4, out int holder, out string application, out string reason);
            Assert.Equal((ThisProcess, "tests", "calibrating"), (holder, application, reason));
            // This call passes while ThisProcess holds lock 4. When ThisProcess + 1 holds the
            // lock, the same call fails with E_CALRIVO_ACS_LOCKED.
            access.ValidateKeyHolder(4, "still calibrating");
            // Each lock id gets its own unlock event name, different from the alarm name that
            // Lockdown returned.
            access.GetSyncronizeEventNames(4, out string unlocked);
            access.GetSyncronizeEventNames(5, out string otherUnlocked);
            Assert.NotEqual(unlocked, otherUnlocked);
            Assert.NotEqual(alarm, unlocked);

            access.ReOpen(4, key);
            Assert.False(access.IsLockdown(4));

            access.Lockdown(4, ThisProcess + 1, "other", "busy", out _, out int otherKey);
            // Crowbar replaces the other holder along with the reason. The key that holder got is
            // then refused by ReOpen, and the lock stays held.
            access.Crowbar(4, ThisProcess, "tests", "taking over");
            access.WhoHasTheKey(4, out holder, out _, out reason);
            Assert.Equal((ThisProcess, "taking over"), (holder, reason));
            Fails(RETURN_CODES.E_CALRIVO_ACS_LOCKED, () => access.ReOpen(4, otherKey));
        }

        [Fact]
        public void ConfigurationLockRefusesWhatItMust()
        {
            var access = new CalrivoSnpConfigAccessClass();
            // An unheld lock can be neither queried nor reopened. A second Lockdown is refused
            // with LOCKED_BY_YOU for the same pid and LOCKED for another pid, and a wrong key
            // leaves the lock held.
            Fails(RETURN_CODES.E_CALRIVO_ACS_NO_VALID_PID, () => access.Lockdown(1, 0, "tests", "none", out _, out _));
            Fails(RETURN_CODES.E_CALRIVO_ACS_UNLOCKED, () => access.WhoHasTheKey(1, out _, out _, out _));
            Fails(RETURN_CODES.E_CALRIVO_ACS_UNLOCKED, () => access.ReOpen(1, 1));
            access.Lockdown(1, ThisProcess + 1, "other", "busy", out _, out int key);
            Fails(RETURN_CODES.E_CALRIVO_ACS_LOCKED, () => access.Lockdown(1, ThisProcess, "tests", "mine", out _, out _));
            Fails(RETURN_CODES.E_CALRIVO_ACS_LOCKED_BY_YOU, () => access.Lockdown(1, ThisProcess + 1, "other", "again", out _, out _));
            Fails(RETURN_CODES.E_CALRIVO_ACS_LOCKED, () => access.ValidateKeyHolder(1, "mine?"));
            Fails(RETURN_CODES.E_CALRIVO_ACS_LOCKED, () => access.ReOpen(1, key + 1));
            Assert.True(access.IsLockdown(1));
        }

        [Fact]
        public void VersionComesFromTheServiceBuild()
        {
            CalrivoSnpVersion version = new CalrivoSnpVersion();
            Assembly service = typeof(SnpHost).Assembly;
            var fileVersion = Version.Parse(service.GetCustomAttribute<AssemblyFileVersionAttribute>().Version);
            // The out parameters give revision before build, so the Version is rebuilt in its
            // usual order: major, minor, build, revision.
            version.GetFileVersion(out short major, out short minor, out short revision, out short build, out string text);
            Assert.Equal(fileVersion, new Version(major, minor, build, revision));
            Assert.Equal(fileVersion.ToString(), text);

            // Only major and minor are compared here. The prefix is the product name, and the
            // registry key is built from the company and product attributes.
            version.GetCalrivoVersion(out string prefix, out major, out minor, out revision, out text);
            Assert.Equal("Brimeto.Snp.Stubs", prefix);
            Assert.Equal((service.GetName().Version.Major, service.GetName().Version.Minor), (major, minor));
            Assert.StartsWith("1.4.2", text);

            version.GetImagePath(out string path);
            Assert.Equal(service.Location, path);
            version.GetRegistryPath(out string key);
            Assert.Equal(@"Software\Brimeto\Brimeto.Snp.Stubs", key);
        }
    }
}
