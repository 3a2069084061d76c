using System;
using System.Runtime.InteropServices;

namespace Brimeto.Snp.Helpers
{
    /// <summary>
    /// Helper class providing static methods for marshalling of unmanaged arrays of
    /// various data types.
    /// The maximum size of each array is the intrinsic data type used to store the
    /// array length.
    /// </summary>
    public class IntPtrMarshal
    {
        /// <summary>
        /// Converts an array of strings (byte or char) to a IntPtr
        /// Function only understands ByteType[], CharType[] as a return type.
        /// </summary>
        /// <typeparam name="CharType">Char typ of the string</typeparam>
        /// <param name="arrayStrings">Array of the string</param>
        /// <returns>IntPtr</returns>
        public static IntPtr StringsToIntPtr<CharType>(string[] arrayStrings)
            where CharType : struct
        {
            // Throws if arrayStrings is null; an empty array yields a zero-size allocation holding
            // no pointers.
            int nOfStrings = arrayStrings.Length;
            IntPtr[] ptrStrings = new IntPtr[nOfStrings];

            // get memory for pointers to the strings
            int pointerSize = IntPtr.Size * nOfStrings;
            // Caller owns this block and every string block it points to; IntPtrToStrings frees
            // both.
            IntPtr ptrReference = Marshal.AllocCoTaskMem(pointerSize);

            // get marshalled versions of all strings
            for (int i = 0; i < nOfStrings; i++)
            {
                // use global allocator to reserve mem for strings
                if (typeof(CharType) == typeof(char))
                {
                    // Each string gets its own CoTaskMem block, so the pointer table holds
                    // nStrings separate allocations.
                    ptrStrings[i] = Marshal.StringToCoTaskMemUni(arrayStrings[i]);
                }
                else if (typeof(CharType) == typeof(Byte))
                {
                    // Ansi conversion uses the system code page, so characters outside it are not
                    // kept.
                    ptrStrings[i] = Marshal.StringToCoTaskMemAnsi(arrayStrings[i]);
                }
            }

            // copy the array of IntPtrs to unmanaged memory
            Marshal.Copy(ptrStrings, 0, ptrReference, nOfStrings);

            // For any CharType other than char or byte, the table holds zero pointers rather than
            // strings.
            return ptrReference;
        }

        /// <summary>
        /// Converts an array of strings (byte or char) to a IntPtr
        /// Function only understands ByteType[], CharType[] as a return type.
        /// </summary>
        /// <typeparam name="CharType">Char typ of the string</typeparam>
        /// <param name="nSize">Size of the array</param>
        /// <param name="ptrArray">IntPtr of the array</param>
        /// <returns>String[]</returns>
        public static string[] IntPtrToStrings<CharType>(int nSize, IntPtr ptrArray)
            where CharType : struct
        {
            // Returns null, not an empty array, on zero size or a null pointer; in that case
            // nothing is freed.
            if (nSize == 0 || ptrArray == IntPtr.Zero)
            {
                return null;
            }

            // in a first step copy unmanaged array back to managed array
            // (elements of array are pointers to the strings)
            IntPtr[] arrayPtrs = new IntPtr[nSize];
            // Reads nSize pointer-sized entries, e.g. 3 entries are 24 bytes on a 64-bit process.
            Marshal.Copy(ptrArray, arrayPtrs, 0, nSize);

            // output array of strings
            string[] arrayTarget = new string[nSize];

            for (int i = 0; i < nSize; i++)
            {
                if (typeof(CharType) == typeof(char))
                {
                    // Must use the same CharType that built the table; a mismatch misreads every
                    // string.
                    arrayTarget[i] = Marshal.PtrToStringUni(arrayPtrs[i]);
                }
                else
                {
                    arrayTarget[i] = Marshal.PtrToStringAnsi(arrayPtrs[i]);
                }

                // Each string is freed right after copying, so the unmanaged table cannot be read
                // again after this call.
                Marshal.FreeCoTaskMem(arrayPtrs[i]);
            }

            // Frees the pointer table itself; the caller must not free ptrArray again.
            Marshal.FreeCoTaskMem(ptrArray);

            return arrayTarget;

        }


        /// <summary>
        /// Converts a array generic object to a IntPtr
        /// </summary>
        /// <typeparam name="T">Structer type</typeparam>
        /// <param name="arrayItems">Array of the structer</param>
        /// <returns>IntPtr</returns>
        public static IntPtr IntPtrFromStructs<T>(T[] arrayItems) where T : new()
        {
            // Throws on an empty or null array, since element 0 sizes the block; all elements are
            // taken to share that size.
            int nsize = Marshal.SizeOf(arrayItems[0]) * arrayItems.Length;
            IntPtr ptrArray = Marshal.AllocCoTaskMem(nsize);
            int nOff = 0;

            foreach (T item in arrayItems)
            {
                // Address arithmetic goes through Int64 so offsets stay correct in 32-bit and
                // 64-bit processes.
                IntPtr pThis = (IntPtr)(ptrArray.ToInt64() + nOff);
                // fDeleteOld is false because the freshly allocated block holds no prior structure
                // to release.
                Marshal.StructureToPtr(item, pThis, false);
                nOff += Marshal.SizeOf(item);
            }

            // Caller owns the block; StructsFromIntPtr frees it after reading.
            return ptrArray;
        }


        /// <summary>
        /// Converts a array IntPtr to a generic object
        /// Function only understands T[] as a return type.
        /// </summary>
        /// <typeparam name="T">Structer type</typeparam>
        /// <param name="ptrArray">IntPtr of the structer</param>
        /// <param name="nSize">Size of the structer</param>
        /// <returns>T[]</returns>
        public static T[] StructsFromIntPtr<T>(IntPtr ptrArray, int nSize) where T : new()
        {
            // Elements left unread keep their default values.
            T[] arrayTarget = new T[nSize];
            IntPtr item = ptrArray;

            for (int i = 0; i < nSize; i++)
            {
                try
                {
                    // Ordering matters: the managed copy must exist before DestroyStructure frees
                    // the native fields it referenced.
                    arrayTarget[i] = (T)Marshal.PtrToStructure(item, typeof(T));
                    Marshal.DestroyStructure(item, typeof(T));
                    int nOff = Marshal.SizeOf(arrayTarget[i]);
                    // If any step throws, the exception is swallowed and item is not advanced, so
                    // later slots retry the same address.
                    item = (IntPtr)((long)item + nOff);
                }
                catch (Exception) { }
            }

            // Frees the array block even when element reads failed.
            Marshal.FreeCoTaskMem(ptrArray);
            return arrayTarget;
        }
    }
}
