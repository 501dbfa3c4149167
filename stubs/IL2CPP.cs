// A plain stand-in for the game's native IL2CPP runtime, with the one class of AttributeBox.dll loaded.
// Objects live in zeroed unmanaged memory that is never freed; classes, fields and methods are opaque handles.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Il2CppInterop.Runtime.InteropTypes;

namespace Il2CppInterop.Runtime
{
    public static unsafe class IL2CPP
    {
        private static readonly Dictionary<(string, string, string), nint> Classes = new();

        static IL2CPP()
        {
            // AttributeBox.dll as the game ships it: each field is aligned to its size after the header.
            var selector = new Class();
            foreach (var (name, size) in new[] { ("Paths", sizeof(nint)), ("DropdownWidth", 4), ("DropdownHeight", 4), ("DropdownTitle", sizeof(nint)), ("IsUniqueList", 1), ("DrawDropdownForListElements", 1), ("DisableListAddButtonBehaviour", 1), ("ExcludeExistingValuesInList", 1), ("ExpandAllMenuItems", 1), ("FlattenTreeView", 1) })
            {
                selector.Size = (selector.Size + size - 1) / size * size;
                selector.Fields[name] = Handle((uint)selector.Size);
                selector.Size += size;
            }
            nint paths = selector.Fields["Paths"];
            // The constructor taking string[] paths stores its one argument into Paths.
            selector.Methods[100663297] = Handle((Method)((obj, param) => il2cpp_gc_wbarrier_set_field(obj, obj + (int)il2cpp_field_get_offset(paths), (nint)param[0])));
            Classes[("AttributeBox.dll", "AttributeBox", "AssetSelectorWithPath")] = Handle(selector);
        }

        private delegate void Method(nint obj, void** param);

        // Every object, string and array starts with a header of two pointers: class and monitor.
        private static int Header => 2 * sizeof(nint);

        public static nint GetIl2CppClass(string assembly, string nameSpace, string name) => Classes.GetValueOrDefault((assembly, nameSpace, name));

        // The loaded class has no static constructor, so there is nothing to run.
        public static void il2cpp_runtime_class_init(nint klass)
        {
        }

        public static nint GetIl2CppField(nint klass, string name) => Get<Class>(klass).Fields.GetValueOrDefault(name);

        public static nint GetIl2CppMethodByToken(nint klass, int token) => Get<Class>(klass).Methods.GetValueOrDefault(token);

        public static uint il2cpp_field_get_offset(nint field) => Get<uint>(field);

        public static nint il2cpp_object_new(nint klass)
        {
            nint obj = Alloc(Get<Class>(klass).Size);
            *(nint*)obj = klass;
            return obj;
        }

        public static void il2cpp_runtime_invoke(nint method, nint obj, void** param, ref nint exc) => Get<Method>(method)(obj, param);

        public static void il2cpp_gc_wbarrier_set_field(nint obj, nint targetAddress, nint value) => *(nint*)targetAddress = value;

        public static nint Il2CppObjectBaseToPtr(Il2CppObjectBase obj) => obj?.Pointer ?? 0;

        public static nint Il2CppObjectBaseToPtrNotNull(Il2CppObjectBase obj) => obj.Pointer;

        /// <summary>
        /// A native string is a header, an int length, then the UTF-16 chars.
        /// </summary>
        public static nint ManagedStringToIl2Cpp(string value)
        {
            if (value == null)
            {
                return 0;
            }
            nint str = Alloc(Header + sizeof(int) + 2 * value.Length);
            *(int*)(str + Header) = value.Length;
            value.CopyTo(new Span<char>((void*)(str + Header + sizeof(int)), value.Length));
            return str;
        }

        public static string Il2CppStringToManaged(nint str) => str == 0 ? null : new string((char*)(str + Header + sizeof(int)), 0, *(int*)(str + Header));

        internal static nint Alloc(int size) => (nint)NativeMemory.AllocZeroed((nuint)size);

        private static nint Handle(object value) => GCHandle.ToIntPtr(GCHandle.Alloc(value));

        private static T Get<T>(nint handle) => (T)GCHandle.FromIntPtr(handle).Target;

        private sealed class Class
        {
            public int Size = Header;
            public readonly Dictionary<string, nint> Fields = new();
            public readonly Dictionary<int, nint> Methods = new();
        }
    }
}
