// Stand-in for the grid library: toolbar click arguments.
namespace Syncfusion.Blazor.Navigations;

public record ClickEventArgs(ToolbarItem Item);

public record ToolbarItem(string Id);
