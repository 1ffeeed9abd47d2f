// Stand-in for the grid library: the parts a grid declares.
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Data;
using Syncfusion.Blazor.Navigations;

namespace Syncfusion.Blazor.Grids;

/// <summary>
/// These enums hold only the members this program uses; the library's FilterType, for example, also
/// offers FilterBar, Menu and CheckBox.
/// </summary>
public enum FilterType { Excel }
public enum SelectionType { Multiple }
public enum TextAlign { Left, Right }
public enum EditType { DatePickerEdit, NumericEdit, DropdownEdit }
public enum ColumnType { Date }
public enum AggregateType { Sum }

public class ValidationRules
{
    public bool Required { get; set; }
}

public record RecordDoubleClickEventArgs<T>(T RowData);

public abstract class GridBase : ComponentBase
{
    public List<GridColumn> Columns { get; } = new();
    public List<GridAggregateColumn> AggregateColumns { get; } = new();
    public DataAdaptor Adaptor { get; set; }
}

public class GridColumns : Container { }
public class GridAggregates : Container { }
public class GridAggregate : Container { }
public class GridAggregateColumns : Container { }

public class Setting<T> : ComponentBase
{
    [Parameter] public T Type { get; set; }
}

public class GridFilterSettings : Setting<FilterType> { }
public class GridSelectionSettings : Setting<SelectionType> { }

public class GridPageSettings : ComponentBase
{
    [Parameter] public int PageSize { get; set; }
}

public class GridAggregateColumn : ComponentBase
{
    [CascadingParameter] public GridBase Grid { get; set; }
    [Parameter] public string Field { get; set; }
    [Parameter] public AggregateType Type { get; set; }
    [Parameter] public string Format { get; set; }

    protected override void OnInitialized() => Grid.AggregateColumns.Add(this);
}

public class GridEvents<TValue> : ComponentBase
{
    [CascadingParameter] public SfGrid<TValue> Grid { get; set; }
    [Parameter] public EventCallback<ClickEventArgs> OnToolbarClick { get; set; }
    [Parameter] public EventCallback<RecordDoubleClickEventArgs<TValue>> OnRecordDoubleClick { get; set; }

    protected override void OnInitialized() => Grid.Events = this;
}
