using System;
using System.IO;
using System.Linq;
using System.Windows;
using SilverlightApplication1;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using Xunit;

public class AppTests
{
    private static RadChart Start()
    {
        App app = new App();
        app.Run();
        return ((MainPage)app.RootVisual).RadChart1;
    }

    [Fact]
    public void StartBindsLineSeriesOfFiftyPoints()
    {
        SeriesMapping mapping = Assert.Single(Start().SeriesMappings);
        Assert.IsType<LineSeriesDefinition>(mapping.SeriesDefinition);
        ChartData[] data = mapping.ItemsSource.Cast<ChartData>().ToArray();
        Assert.Equal(Enumerable.Range(0, 50).Select(i => (double)i), data.Select(d => d.XValue));
        Assert.All(data, d => Assert.InRange(d.YValue, 10, 99));
    }

    [Fact]
    public void ItemClickRebindsAsBarsAndHoldsLayerUntilDispatcherRuns()
    {
        RadChart chart = Start();
        chart.DefaultView.ChartArea.Click();
        Assert.IsType<BarSeriesDefinition>(Assert.Single(chart.SeriesMappings).SeriesDefinition);
        DragZoomLayerControl layer = chart.ChildrenOfType<DragZoomLayerControl>().Single();
        Assert.False(layer.IsInteractive);
        // Drains the work queued by the click after Start's run returned, and only then is the
        // layer expected to be interactive.
        Deployment.Current.Dispatcher.Run();
        Assert.True(layer.IsInteractive);
    }

    [Fact]
    public void UnhandledExceptionReachesPageAndQueueGoesOn()
    {
        StringWriter page = new StringWriter();
        Console.SetError(page);
        App app = new App();
        // Queued before Run, so it executes inside the dispatcher loop, where exceptions go to
        // Application.Handle.
        Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("bad \"data\""));
        app.Run();
        Assert.Contains("throw new Error(\"Unhandled Error in Silverlight Application bad 'data'", page.ToString());
    }
}
