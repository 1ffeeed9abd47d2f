// Stand-in for the grid library: its data adaptor and operations.
using System.Collections;
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Grids;

namespace Syncfusion.Blazor.Data;

public enum Adaptors { CustomAdaptor }

public abstract class DataAdaptor
{
    public abstract object Read(DataManagerRequest dm, string key = null);
}

public class SfDataManager : ComponentBase
{
    [CascadingParameter] public GridBase Grid { get; set; }
    [Parameter] public Type AdaptorInstance { get; set; }
    [Parameter] public Adaptors Adaptor { get; set; }

    protected override void OnInitialized() => Grid.Adaptor = (DataAdaptor)Activator.CreateInstance(AdaptorInstance);
}

public record DataManagerRequest(int Skip, int Take, bool RequiresCounts, List<SearchFilter> Search, List<Sort> Sorted, List<WhereFilter> Where, List<Aggregate> Aggregates);

public record Sort(string Name, string Direction);

public record WhereFilter(string Field, string Operator, object Value, bool IgnoreCase);

public record SearchFilter(List<string> Fields, string Key);

public record Aggregate(string Field, string Type);

public class DataResult
{
    public IEnumerable Result { get; set; }
    public int Count { get; set; }
    public IDictionary<string, object> Aggregates { get; set; }
}

public static class DataOperations
{
    public static IEnumerable<T> PerformSearching<T>(IEnumerable<T> data, List<SearchFilter> search) =>
        data.Where(x => search.All(s => s.Fields.Any(f => $"{DataUtil.Value(x, f)}".Contains(s.Key, StringComparison.OrdinalIgnoreCase))));

    public static IEnumerable<T> PerformSorting<T>(IEnumerable<T> data, List<Sort> sorted)
    {
        foreach (var s in Enumerable.Reverse(sorted))
        {
            data = s.Direction == "Descending" ? data.OrderByDescending(x => DataUtil.Value(x, s.Name)) : data.OrderBy(x => DataUtil.Value(x, s.Name));
        }
        return data;
    }

    public static IEnumerable<T> PerformFiltering<T>(IEnumerable<T> data, List<WhereFilter> where, string condition) =>
        data.Where(x => condition == "or" ? where.Any(w => Matches(x, w)) : where.All(w => Matches(x, w)));

    /// <summary>
    /// Ignores w.Operator and only tests whether the text forms of the two values are equal,
    /// whereas the library's filter applies the given operator, such as contains or startswith.
    /// </summary>
    static bool Matches(object record, WhereFilter w) =>
        string.Compare($"{DataUtil.Value(record, w.Field)}", $"{w.Value}", w.IgnoreCase) == 0;

    public static IEnumerable<T> PerformSkip<T>(IEnumerable<T> data, int skip) => data.Skip(skip);

    public static IEnumerable<T> PerformTake<T>(IEnumerable<T> data, int take) => data.Take(take);
}

public static class DataUtil
{
    /// <summary>
    /// Sums every field whatever a.Type says, unlike the library, which also computes average, min,
    /// max and count.
    /// </summary>
    public static IDictionary<string, object> PerformAggregation(IEnumerable data, List<Aggregate> aggregates) =>
        aggregates.ToDictionary(a => Key(a.Field, a.Type), a => (object)data.Cast<object>().Sum(x => Convert.ToDouble(Value(x, a.Field))));

    internal static string Key(string field, string type) => $"{field} - {type.ToLower()}";

    internal static object Value(object record, string field) => record.GetType().GetProperty(field).GetValue(record);
}
