using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Xunit;

namespace AttributeBox.Tests
{
    public class AssetSelectorWithPathTests
    {
        [Fact]
        public void CreateStoresThePaths()
        {
            var selector = new AssetSelectorWithPath(new Il2CppStringArray(new[] { "Assets/Items", "Assets/Weapons" }));

            Assert.Equal(2, selector.Paths.Length);
            Assert.Equal("Assets/Items", selector.Paths[0]);
            Assert.Equal("Assets/Weapons", selector.Paths[1]);
        }

        [Fact]
        public void SecondViewSeesWhatTheFirstSet()
        {
            var first = new AssetSelectorWithPath(new Il2CppStringArray(new[] { "Assets/Items" }));
            // This wraps the existing pointer without allocating, so every later write through
            // first lands in memory that second reads.
            var second = new AssetSelectorWithPath(first.Pointer);
            first.DropdownTitle = "Items";
            first.DropdownHeight = 480;
            // A negative width checks that the field is stored and read back as a signed four-byte
            // value.
            first.DropdownWidth = -320;

            Assert.Equal(-320, second.DropdownWidth);
            Assert.Equal(480, second.DropdownHeight);
            Assert.Equal("Items", second.DropdownTitle);
            // Each flag is set alone, the others left false, in turn, and written last to first so that a
            // write that is too wide clobbers one already set.
            for (int set = 0; set < 6; set++)
            {
                first.FlattenTreeView = set == 5;
                first.ExpandAllMenuItems = set == 4;
                first.ExcludeExistingValuesInList = set == 3;
                first.DisableListAddButtonBehaviour = set == 2;
                first.DrawDropdownForListElements = set == 1;
                first.IsUniqueList = set == 0;
                bool[] flags = { second.IsUniqueList, second.DrawDropdownForListElements, second.DisableListAddButtonBehaviour, second.ExcludeExistingValuesInList, second.ExpandAllMenuItems, second.FlattenTreeView };
                // For set 2 the expected array is false, false, true, false, false, false: only
                // the flag set on that pass may read true.
                Assert.Equal(new[] { set == 0, set == 1, set == 2, set == 3, set == 4, set == 5 }, flags);
            }
        }

        [Fact]
        public void ZeroReferenceFieldsReadAsNull()
        {
            nint klass = IL2CPP.GetIl2CppClass("AttributeBox.dll", "AttributeBox", "AssetSelectorWithPath");
            // il2cpp_object_new returns zeroed memory with only the class pointer written and runs
            // no constructor, so both pointer fields start at zero.
            var selector = new AssetSelectorWithPath(IL2CPP.il2cpp_object_new(klass));
            Assert.Null(selector.Paths);
            Assert.Null(selector.DropdownTitle);

            selector.Paths = new Il2CppStringArray(new[] { "Assets/Items" });
            selector.DropdownTitle = "Items";
            Assert.Equal("Assets/Items", selector.Paths[0]);
            Assert.Equal("Items", selector.DropdownTitle);

            // Clearing both fields to null must read back as null, just like the fresh object
            // above.
            selector.Paths = null;
            selector.DropdownTitle = null;
            Assert.Null(selector.Paths);
            Assert.Null(selector.DropdownTitle);
        }
    }
}
