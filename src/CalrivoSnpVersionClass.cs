namespace Brimeto.Snp {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    
    
    /// <summary>
    /// Class Brimeto.Snp.CalrivoSnpVersionClass
    /// </summary>
    [Guid("9da83fa2-e24c-45ae-8d3f-bb20cc4a87e2")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CalrivoSnpVersionClass : Brimeto.Snp.CalrivoSnpVersion, Brimeto.Snp.ICalrivoSnpVersion {
        
        /// <summary>
        /// Sub GetFileVersion
        /// </summary>
        /// <param name="pVersionMajor">[out] short pVersionMajor</param>
        /// <param name="pVersionMinor">[out] short pVersionMinor</param>
        /// <param name="pVersionRevision">[out] short pVersionRevision</param>
        /// <param name="pVersionBuild">[out] short pVersionBuild</param>
        /// <param name="pVersionString">[out, MarshalAs(UnmanagedType.BStr)] string pVersionString</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFileVersion(out short pVersionMajor, out short pVersionMinor, out short pVersionRevision, out short pVersionBuild, [MarshalAs(UnmanagedType.BStr)] out string pVersionString);
        
        /// <summary>
        /// Sub GetImagePath
        /// </summary>
        /// <param name="pImagePath">[out, MarshalAs(UnmanagedType.BStr)] string pImagePath</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetImagePath([MarshalAs(UnmanagedType.BStr)] out string pImagePath);
        
        /// <summary>
        /// Sub GetRegistryPath
        /// </summary>
        /// <param name="pRegistryPath">[out, MarshalAs(UnmanagedType.BStr)] string pRegistryPath</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetRegistryPath([MarshalAs(UnmanagedType.BStr)] out string pRegistryPath);
        
        /// <summary>
        /// Sub GetCalrivoVersion
        /// </summary>
        /// <param name="pPrefix">[out, MarshalAs(UnmanagedType.BStr)] string pPrefix</param>
        /// <param name="pVersionMajor">[out] short pVersionMajor</param>
        /// <param name="pVersionMinor">[out] short pVersionMinor</param>
        /// <param name="pVersionRevision">[out] short pVersionRevision</param>
        /// <param name="pVersionString">[out, MarshalAs(UnmanagedType.BStr)] string pVersionString</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCalrivoVersion([MarshalAs(UnmanagedType.BStr)] out string pPrefix, out short pVersionMajor, out short pVersionMinor, out short pVersionRevision, [MarshalAs(UnmanagedType.BStr)] out string pVersionString);
    }
}
