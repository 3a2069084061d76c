/*
 * Round-trip tests for the IntPtrMarshal helpers: string arrays go to a native pointer and back
 * with char and with byte as the element type, arrays of two struct types go out and back in, and
 * a zero count or a null pointer must give null rather than an empty array.
 */
using System;
using Brimeto.Snp.Helpers;
using Xunit;

namespace Brimeto.Snp.Tests
{
    public class IntPtrMarshalTests
    {
        [Fact]
        public void StringsRoundTripAsCharAndByte()
        {
            // The empty string checks that a zero-length entry comes back as an empty string, not
            // null or dropped.
            var names = new[] { "COM1", "BT-Node 7", "" };
            Assert.Equal(names, IntPtrMarshal.IntPtrToStrings<char>(names.Length, IntPtrMarshal.StringsToIntPtr<char>(names)));
            Assert.Equal(names, IntPtrMarshal.IntPtrToStrings<byte>(names.Length, IntPtrMarshal.StringsToIntPtr<byte>(names)));
        }

        [Fact]
        public void StructsRoundTrip()
        {
            // Assert.Equal compares these structs field by field, so the Guid and name text must
            // both survive marshalling.
            var descs = new[]
            {
                new CalrivoSnpLinklayerDesc { nId = 3, guidId = Guid.NewGuid(), name = "ENUM_LL_BT" },
                new CalrivoSnpLinklayerDesc { nId = 9, guidId = Guid.Empty, name = "ENUM_LL_TCPIP" },
            };
            Assert.Equal(descs, IntPtrMarshal.StructsFromIntPtr<CalrivoSnpLinklayerDesc>(IntPtrMarshal.IntPtrFromStructs(descs), descs.Length));

            var ports = new[] { new SnpDevicePortInfo { sPort = "COM4", sDevicePath = @"\\.\COM4", sDescription = "Radio" } };
            Assert.Equal(ports, IntPtrMarshal.StructsFromIntPtr<SnpDevicePortInfo>(IntPtrMarshal.IntPtrFromStructs(ports), 1));
        }

        [Fact]
        public void ZeroSizeOrNullPointerGivesNull()
        {
            IntPtr table = IntPtrMarshal.StringsToIntPtr<char>(new[] { "COM1" });
            // The table is valid here; the zero count alone makes the result null.
            Assert.Null(IntPtrMarshal.IntPtrToStrings<char>(0, table));
            Assert.Equal(new[] { "COM1" }, IntPtrMarshal.IntPtrToStrings<char>(1, table));
            Assert.Null(IntPtrMarshal.IntPtrToStrings<char>(3, IntPtr.Zero));
        }
    }
}
