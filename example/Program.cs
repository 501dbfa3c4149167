using System;
using AttributeBox;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

var selector = new AssetSelectorWithPath(new Il2CppStringArray(args));
selector.DropdownTitle = "Pick an asset";
selector.DropdownWidth = 320;
selector.ExpandAllMenuItems = true;

// A second view of the same native object sees what the first set.
var view = new AssetSelectorWithPath(selector.Pointer);
Console.WriteLine($"{view.DropdownTitle}: {view.DropdownWidth} x {view.DropdownHeight}, expand all: {view.ExpandAllMenuItems}");
for (int i = 0; i < view.Paths.Length; i++)
{
    Console.WriteLine(view.Paths[i]);
}
