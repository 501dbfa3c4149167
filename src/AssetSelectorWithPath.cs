/*
 * Wraps a native IL2CPP attribute object so managed code can build it and read or write its
 * fields. A static constructor resolves the native class first, then the field and constructor
 * handles. The property accessors turn each field handle into an address inside the native object
 * and read or write memory there. Plain values such as ints and bools are written directly into
 * that memory. Strings and arrays go through a GC write barrier.
 */
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace AttributeBox
{
    public class AssetSelectorWithPath : Il2CppSystem.Attribute
    {
        /// <summary>
        /// Field handles are looked up once in the static constructor and used later only to get
        /// each field's byte offset within the object.
        /// </summary>
        private static readonly nint NativeFieldInfoPtr_Paths;
        private static readonly nint NativeFieldInfoPtr_DropdownWidth;
        private static readonly nint NativeFieldInfoPtr_DropdownHeight;
        private static readonly nint NativeFieldInfoPtr_DropdownTitle;
        private static readonly nint NativeFieldInfoPtr_IsUniqueList;
        private static readonly nint NativeFieldInfoPtr_DrawDropdownForListElements;
        private static readonly nint NativeFieldInfoPtr_DisableListAddButtonBehaviour;
        private static readonly nint NativeFieldInfoPtr_ExcludeExistingValuesInList;
        private static readonly nint NativeFieldInfoPtr_ExpandAllMenuItems;
        private static readonly nint NativeFieldInfoPtr_FlattenTreeView;
        private static readonly nint NativeMethodInfoPtr__ctor_Public_Void_Il2CppStringArray_0;

        static AssetSelectorWithPath()
        {
            // The class pointer must be stored before anything else, because every field and
            // method lookup below, and every object allocation, uses it.
            Il2CppClassPointerStore<AssetSelectorWithPath>.NativeClassPtr = IL2CPP.GetIl2CppClass("AttributeBox.dll", "AttributeBox", "AssetSelectorWithPath");
            // Runs the native class initializer before any instance is created or any field handle
            // is used.
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<AssetSelectorWithPath>.NativeClassPtr);
            nint classPtr = Il2CppClassPointerStore<AssetSelectorWithPath>.NativeClassPtr;
            NativeFieldInfoPtr_Paths = IL2CPP.GetIl2CppField(classPtr, "Paths");
            NativeFieldInfoPtr_DropdownWidth = IL2CPP.GetIl2CppField(classPtr, "DropdownWidth");
            NativeFieldInfoPtr_DropdownHeight = IL2CPP.GetIl2CppField(classPtr, "DropdownHeight");
            NativeFieldInfoPtr_DropdownTitle = IL2CPP.GetIl2CppField(classPtr, "DropdownTitle");
            NativeFieldInfoPtr_IsUniqueList = IL2CPP.GetIl2CppField(classPtr, "IsUniqueList");
            NativeFieldInfoPtr_DrawDropdownForListElements = IL2CPP.GetIl2CppField(classPtr, "DrawDropdownForListElements");
            NativeFieldInfoPtr_DisableListAddButtonBehaviour = IL2CPP.GetIl2CppField(classPtr, "DisableListAddButtonBehaviour");
            NativeFieldInfoPtr_ExcludeExistingValuesInList = IL2CPP.GetIl2CppField(classPtr, "ExcludeExistingValuesInList");
            NativeFieldInfoPtr_ExpandAllMenuItems = IL2CPP.GetIl2CppField(classPtr, "ExpandAllMenuItems");
            NativeFieldInfoPtr_FlattenTreeView = IL2CPP.GetIl2CppField(classPtr, "FlattenTreeView");
            // The native constructor is found by metadata token, not by name.
            NativeMethodInfoPtr__ctor_Public_Void_Il2CppStringArray_0 = IL2CPP.GetIl2CppMethodByToken(classPtr, 100663297);
        }

        [CallerCount(0)]
        [CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 908543, XrefRangeEnd = 908545, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
        public unsafe AssetSelectorWithPath(Il2CppStringArray paths)
            : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<AssetSelectorWithPath>.NativeClassPtr))
        {
            nint* args = stackalloc nint[1];
            args[0] = IL2CPP.Il2CppObjectBaseToPtr(paths);
            // The native runtime fills this with an exception object if the constructor throws,
            // and leaves it zero otherwise.
            nint exception = default;
            IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_Il2CppStringArray_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)args, ref exception);
            // Turns a native exception into a managed throw, so a failed constructor never returns
            // normally.
            Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        /// <summary>
        /// Wraps an existing native object without running its native constructor.
        /// </summary>
        public AssetSelectorWithPath(nint pointer) : base(pointer)
        {
        }

        public int DropdownWidth { get => ReadValue<int>(NativeFieldInfoPtr_DropdownWidth); set => WriteValue(NativeFieldInfoPtr_DropdownWidth, value); }
        public int DropdownHeight { get => ReadValue<int>(NativeFieldInfoPtr_DropdownHeight); set => WriteValue(NativeFieldInfoPtr_DropdownHeight, value); }
        public unsafe string DropdownTitle
        {
            // The field holds a pointer to a native string, which is read and then converted to a
            // managed string.
            get => IL2CPP.Il2CppStringToManaged(*(nint*)FieldAddress(NativeFieldInfoPtr_DropdownTitle));
            // The managed string is converted into a new native string before the reference is
            // stored.
            set => WriteReference(NativeFieldInfoPtr_DropdownTitle, IL2CPP.ManagedStringToIl2Cpp(value));
        }
        public bool IsUniqueList { get => ReadValue<bool>(NativeFieldInfoPtr_IsUniqueList); set => WriteValue(NativeFieldInfoPtr_IsUniqueList, value); }

        public bool DrawDropdownForListElements { get => ReadValue<bool>(NativeFieldInfoPtr_DrawDropdownForListElements); set => WriteValue(NativeFieldInfoPtr_DrawDropdownForListElements, value); }

        public bool DisableListAddButtonBehaviour { get => ReadValue<bool>(NativeFieldInfoPtr_DisableListAddButtonBehaviour); set => WriteValue(NativeFieldInfoPtr_DisableListAddButtonBehaviour, value); }

        public bool ExcludeExistingValuesInList { get => ReadValue<bool>(NativeFieldInfoPtr_ExcludeExistingValuesInList); set => WriteValue(NativeFieldInfoPtr_ExcludeExistingValuesInList, value); }

        public bool ExpandAllMenuItems { get => ReadValue<bool>(NativeFieldInfoPtr_ExpandAllMenuItems); set => WriteValue(NativeFieldInfoPtr_ExpandAllMenuItems, value); }

        public bool FlattenTreeView { get => ReadValue<bool>(NativeFieldInfoPtr_FlattenTreeView); set => WriteValue(NativeFieldInfoPtr_FlattenTreeView, value); }

        public unsafe Il2CppStringArray Paths
        {
            get
            {
                nint pointer = *(nint*)FieldAddress(NativeFieldInfoPtr_Paths);
                // A zero pointer means the field is unset, so the getter returns null instead of a
                // wrapper around address zero.
                return pointer == 0 ? null : new Il2CppStringArray(pointer);
            }
            set => WriteReference(NativeFieldInfoPtr_Paths, IL2CPP.Il2CppObjectBaseToPtr(value));
        }

        private nint FieldAddress(nint fieldInfo)
        {
            // The address is the object's base plus the field's offset. For example, with an
            // offset of 24 the field lives 24 bytes past the object pointer.
            return IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(fieldInfo);
        }

        /// <summary>
        /// Reinterprets raw memory as T, so T must match the field's native type and size, or
        /// neighbouring fields are read or overwritten.
        /// </summary>
        private unsafe T ReadValue<T>(nint fieldInfo) where T : unmanaged
        {
            return *(T*)FieldAddress(fieldInfo);
        }

        private unsafe void WriteValue<T>(nint fieldInfo, T value) where T : unmanaged
        {
            *(T*)FieldAddress(fieldInfo) = value;
        }

        private void WriteReference(nint fieldInfo, nint value)
        {
            nint self = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
            // References are stored through the GC write barrier so the collector sees the new
            // reference. Writing the pointer directly would skip that notification.
            IL2CPP.il2cpp_gc_wbarrier_set_field(self, self + (int)IL2CPP.il2cpp_field_get_offset(fieldInfo), value);
        }
    }
}
