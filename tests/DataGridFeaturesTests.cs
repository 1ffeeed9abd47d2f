/*
 * Renders the DataGridFeatures page with bUnit and drives it as a user would: it reads cell text
 * by column position, presses buttons by caption and clicks the order ID header. xUnit builds a
 * new instance for each test, so the constructor renders a fresh page and no sort, filter or saved
 * state carries over between tests. Browser calls such as alert and saveAs are checked through
 * bUnit's recorded JS interop.
 */
using Bunit;
using MiniExcelLibs;
using Syncfusion.Blazor.Data;
using SyncfusionBlazorApp5_GridTest_DblClick.Pages;
using Xunit;

public class DataGridFeaturesTests : BunitContext
{
    readonly IRenderedComponent<DataGridFeatures> page;

    public DataGridFeaturesTests()
    {
        // Loose mode answers unplanned JS calls with default results instead of throwing, so the
        // page can call alert and saveAs and the tests can verify those calls afterwards.
        JSInterop.Mode = JSRuntimeMode.Loose;
        page = Render<DataGridFeatures>();
    }

    string[] Column(int column) => page.FindAll($"tbody td:nth-child({column})").Select(c => c.TextContent).ToArray();

    void Press(string button) => page.FindAll("button").First(b => b.TextContent == button).Click();

    /// <summary>
    /// The first header row holds the stacked Header 1 cell, so the order ID header is the first
    /// cell of the second row.
    /// </summary>
    void ClickOrderIdHeader() => page.Find("thead tr:nth-child(2) th").Click();

    [Fact]
    public void ShowsTheOrdersWithHeadersFormatsTemplateAndFooterSum()
    {
        Assert.Equal("Header 1", page.Find("thead th").TextContent.Trim());
        Assert.Equal(Enumerable.Range(1001, 75).Select(id => $"{id}"), Column(1));
        Assert.Equal(2.1.ToString("C2"), Column(4)[0]);
        // Expected number of elements in each template cell: 1004 gives 3, 1002 gives 2 and 1001
        // gives 1.
        var lines = Enumerable.Range(1001, 75).Select(id => id % 4 == 0 ? 3 : id % 2 == 0 ? 2 : 1);
        Assert.Equal(lines, page.FindAll("tbody td:nth-child(6)").Select(c => c.Children.Length));
        Assert.Equal(5985.0.ToString("n2"), page.Find("tfoot td:nth-child(4)").TextContent);
    }

    [Fact]
    public void SecondHeaderClickSortsDescending()
    {
        ClickOrderIdHeader();
        ClickOrderIdHeader();
        Assert.Equal("1075", Column(1)[0]);
    }

    [Fact]
    public void FilterBoxKeepsMatchingRowsIgnoringCase()
    {
        // The fifth filter input is the ship country box, and the lower-case uk is expected to
        // keep the rows whose country is UK.
        page.FindAll("thead input")[4].Change("uk");
        Assert.Equal(DataGridFeatures.Orders.Where(o => o.ShipCountry == "UK").Select(o => $"{o.OrderID}"), Column(1));
    }

    [Fact]
    public void SetStateBringsBackTheSavedSortAndNothingBeforeASave()
    {
        ClickOrderIdHeader();
        ClickOrderIdHeader();
        Press("Set State");
        Assert.Equal("1075", Column(1)[0]);
        Press("Save State");
        Press("Reset State");
        Assert.Equal("1001", Column(1)[0]);
        Press("Set State");
        Assert.Equal("1075", Column(1)[0]);
    }

    [Fact]
    public void AdaptorSearchKeepsTheMatchingCustomers()
    {
        var found = new DataGridFeatures.CustomAdaptor().Read(new DataManagerRequest(0, 0, false, [new(["CustomerID"], "alfki")], null, null, null));
        Assert.Equal(DataGridFeatures.Orders.Where(o => o.CustomerID == "ALFKI"), found);
    }

    [Fact]
    public void ChangeDatasourceShowsTheNewFreight()
    {
        Press("Change datasource");
        Assert.Equal(DataGridFeatures.Orders.Select(o => o.Freight.Value.ToString("C2")), Column(4));
    }

    [Fact]
    public void RowDoubleClickShowsAnAlert()
    {
        page.Find("tbody td").DoubleClick();
        Assert.Equal("Doubbleclick!!", JSInterop.VerifyInvoke("alert").Arguments[0]);
    }

    [Fact]
    public void ToolbarExcelExportDownloadsTheOrders()
    {
        Press("ExcelExport");
        var download = JSInterop.VerifyInvoke("saveAs").Arguments;
        Assert.Equal("Export.xlsx", download[0]);
        // Query(true) reads the first row as headers, so a count of 75 means all 75 rendered
        // orders were exported.
        Assert.Equal(75, new MemoryStream((byte[])download[1]).Query(true).Count());
    }
}
