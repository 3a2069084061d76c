// A stand-in for the native SNP communication service: version information, taken from this
// stand-in's own build.
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Brimeto.Snp.Stubs
{
    [ComVisible(true)]
    public class SnpVersion : ICalrivoSnpVersion
    {
        static readonly Assembly build = typeof(SnpVersion).Assembly;

        static T Attribute<T>() where T : Attribute => build.GetCustomAttribute<T>();

        public void GetFileVersion(out short pVersionMajor, out short pVersionMinor, out short pVersionRevision, out short pVersionBuild, out string pVersionString)
        {
            pVersionString = Attribute<AssemblyFileVersionAttribute>().Version;
            var version = Version.Parse(pVersionString);
            pVersionMajor = (short)version.Major;
            pVersionMinor = (short)version.Minor;
            pVersionRevision = (short)version.Revision;
            pVersionBuild = (short)version.Build;
        }

        public void GetCalrivoVersion(out string pPrefix, out short pVersionMajor, out short pVersionMinor, out short pVersionRevision, out string pVersionString)
        {
            var version = build.GetName().Version;
            pPrefix = Attribute<AssemblyProductAttribute>().Product;
            pVersionMajor = (short)version.Major;
            pVersionMinor = (short)version.Minor;
            pVersionRevision = (short)version.Build;
            pVersionString = Attribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
        }

        public void GetImagePath(out string pImagePath)
        {
            pImagePath = build.Location;
        }

        public void GetRegistryPath(out string pRegistryPath)
        {
            pRegistryPath = @"Software\" + Attribute<AssemblyCompanyAttribute>().Company + @"\" + Attribute<AssemblyProductAttribute>().Product;
        }
    }
}
