// A small working replacement of the Il2CppInterop and Il2Cppmscorlib members that AttributeBox calls,
// since no registry serves them. The native side is the stand-in in IL2CPP.cs.
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;

namespace Il2CppInterop.Common.Attributes
{
    public class CallerCountAttribute : System.Attribute
    {
        public CallerCountAttribute(int count)
        {
        }
    }

    public class CachedScanResultsAttribute : System.Attribute
    {
        public int RefRangeStart, RefRangeEnd, XrefRangeStart, XrefRangeEnd;
        public long MetadataInitTokenRva, MetadataInitFlagRva;
    }
}

namespace Il2CppInterop.Runtime
{
    public static class Il2CppClassPointerStore<T>
    {
        public static nint NativeClassPtr;
    }

    public class Il2CppException : System.Exception
    {
        public static void RaiseExceptionIfNecessary(nint exception)
        {
            if (exception != 0)
            {
                throw new Il2CppException();
            }
        }
    }
}

namespace Il2CppInterop.Runtime.InteropTypes
{
    public class Il2CppObjectBase
    {
        public Il2CppObjectBase(nint pointer) => Pointer = pointer;

        public nint Pointer { get; }
    }
}

namespace Il2CppInterop.Runtime.InteropTypes.Arrays
{
    /// <summary>
    /// A native string array: a header of two pointers, a bounds pointer, a pointer-sized length, then the elements.
    /// </summary>
    public unsafe class Il2CppStringArray : Il2CppObjectBase
    {
        public Il2CppStringArray(nint pointer) : base(pointer)
        {
        }

        public Il2CppStringArray(string[] values) : base(IL2CPP.Alloc((4 + values.Length) * sizeof(nint)))
        {
            ((nint*)Pointer)[3] = values.Length;
            for (int i = 0; i < values.Length; i++)
            {
                Elements[i] = IL2CPP.ManagedStringToIl2Cpp(values[i]);
            }
        }

        public int Length => (int)((nint*)Pointer)[3];

        public string this[int index] => IL2CPP.Il2CppStringToManaged(Elements[index]);

        private nint* Elements => (nint*)Pointer + 4;
    }
}

namespace Il2CppSystem
{
    public class Attribute : Il2CppObjectBase
    {
        public Attribute(nint pointer) : base(pointer)
        {
        }
    }
}
