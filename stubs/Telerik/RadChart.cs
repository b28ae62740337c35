// Stand-in for Telerik's RadChart: only what the page calls; it prints each series instead of drawing it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Charting;

namespace Telerik.Windows.Controls
{
    public class RadChart : Control
    {
        public RadChart() => this.SeriesMappings.CollectionChanged += (sender, e) => this.Bind();
        public ChartDefaultView DefaultView { get; } = new();
        public ObservableCollection<SeriesMapping> SeriesMappings { get; } = new();
        public event EventHandler<ChartDataBoundEventArgs> DataBound;

        private void Bind()
        {
            foreach (SeriesMapping mapping in this.SeriesMappings)
            {
                Console.WriteLine(mapping.SeriesDefinition.GetType().Name + ": " + string.Join(" ", mapping.ItemsSource.Cast<object>().Select(item => string.Join(",", mapping.ItemMappings.OrderBy(field => field.DataPointMember).Select(field => item.GetType().GetProperty(field.FieldName).GetValue(item))))));
            }
            ChartArea area = this.DefaultView.ChartArea;
            area.DragZoomLayer.IsInteractive = area.ZoomScrollSettingsX.ScrollMode == ScrollMode.ScrollAndZoom;
            this.DataBound?.Invoke(this, new ChartDataBoundEventArgs());
        }
    }

    public static class ChildrenOfTypeExtensions
    {
        /// <summary>
        /// Yields only the drag-zoom layer, and only if it is a T, unlike Telerik's ChildrenOfType,
        /// which searches all of the chart's visual descendants.
        /// </summary>
        public static IEnumerable<T> ChildrenOfType<T>(this RadChart chart) => new[] { chart.DefaultView.ChartArea.DragZoomLayer }.OfType<T>();
    }
}

namespace Telerik.Windows.Controls.Charting
{
    public class ChartDefaultView
    {
        public ChartArea ChartArea { get; } = new();
    }

    public class ChartArea
    {
        public bool EnableAnimations { get; set; }
        public ZoomScrollSettings ZoomScrollSettingsX { get; } = new();
        public ZoomScrollSettings ZoomScrollSettingsY { get; } = new();
        internal DragZoomLayerControl DragZoomLayer { get; } = new();
        public event EventHandler<ChartItemClickEventArgs> ItemClick;

        // Stands for a click on a chart item.
        public void Click() => this.ItemClick?.Invoke(this, new ChartItemClickEventArgs());
    }

    public class ZoomScrollSettings
    {
        public ScrollMode ScrollMode { get; set; }
    }

    public enum ScrollMode
    {
        None,
        ScrollAndZoom
    }

    public class DragZoomLayerControl : Control
    {
        public static readonly DependencyProperty IsInteractiveProperty = DependencyProperty.Register("IsInteractive", typeof(bool), typeof(DragZoomLayerControl), null);
        public bool IsInteractive { get => this.GetValue(IsInteractiveProperty) is true; set => this.SetValue(IsInteractiveProperty, value); }
    }

    public interface ISeriesDefinition;

    public class LineSeriesDefinition : ISeriesDefinition;

    public class BarSeriesDefinition : ISeriesDefinition;

    public class SeriesMapping
    {
        public ISeriesDefinition SeriesDefinition { get; set; }
        public List<ItemMapping> ItemMappings { get; } = new();
        public IEnumerable ItemsSource { get; set; }
    }

    public record ItemMapping(string FieldName, DataPointMember DataPointMember);

    public enum DataPointMember
    {
        XValue,
        YValue
    }

    public class ChartItemClickEventArgs : EventArgs;

    public class ChartDataBoundEventArgs : EventArgs;
}
