/*
 * Shows 50 random points in a Telerik RadChart, first as a line series and, after any item click,
 * rebuilt as a bar series. On click, a binding listener on the drag-zoom layer's IsInteractive
 * property resets it to false whenever it changes during the rebind. After DataBound, a dispatcher
 * callback removes that listener and turns interactivity back on. The listener property is passed
 * between the two handlers through the dp field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using System.Linq;

namespace SilverlightApplication1
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// The fixed seed gives the same Y values on every run, and each GetData call draws the
        /// next 50 values from the sequence.
        /// </summary>
        Random rand = new Random(123456);
        public MainPage()
        {
            InitializeComponent();

            this.RadChart1.DefaultView.ChartArea.EnableAnimations = false;
            this.RadChart1.DefaultView.ChartArea.ZoomScrollSettingsX.ScrollMode = ScrollMode.ScrollAndZoom;
            this.RadChart1.DefaultView.ChartArea.ZoomScrollSettingsY.ScrollMode = ScrollMode.ScrollAndZoom;
            this.RadChart1.DefaultView.ChartArea.ItemClick += ChartArea_ItemClick;
            this.RadChart1.DataBound += RadChart1_DataBound;

            this.RebindSeries<LineSeriesDefinition>();
        }

        /// <summary>
        /// Replaces all series mappings with a single one of type T, mapping each ChartData's
        /// XValue and YValue properties to the point's X and Y.
        /// </summary>
        private void RebindSeries<T>() where T : ISeriesDefinition, new()
        {
            SeriesMapping mapping = new SeriesMapping();
            mapping.SeriesDefinition = new T();
            mapping.ItemMappings.Add(new ItemMapping("XValue", DataPointMember.XValue));
            mapping.ItemMappings.Add(new ItemMapping("YValue", DataPointMember.YValue));
            mapping.ItemsSource = GetData();
            this.RadChart1.SeriesMappings.Clear();
            this.RadChart1.SeriesMappings.Add(mapping);
        }

        private IList<ChartData> GetData()
        {
            List<ChartData> list = new List<ChartData>();
            // X runs from 0 to 49, and Y is an integer from 10 to 99 because the upper bound of
            // Next is exclusive.
            for (int i = 0; i < 50; i++)
            {
                list.Add(new ChartData
                {
                    XValue = i,
                    YValue = rand.Next(10, 100)
                });
            }

            return list;
        }

        /// <summary>
        /// Holds the last listener property returned by RegisterForNotification, which the
        /// DataBound callback clears from the layer.
        /// </summary>
        private DependencyProperty dp;

        private void ChartArea_ItemClick(object sender, ChartItemClickEventArgs e)
        {
            var dragZoomLayer = RadChart1.ChildrenOfType<DragZoomLayerControl>().FirstOrDefault();
            if (dragZoomLayer != null)
            {
                // Registering before the rebind means any IsInteractive change during rebinding
                // triggers the callback, which sets it back to false.
                dp = dragZoomLayer.RegisterForNotification(dragZoomLayer, "IsInteractive", IsInteractivePropertyChanged);
            }
            this.RebindSeries<BarSeriesDefinition>();
        }

        private void IsInteractivePropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs args)
        {
            (target as DragZoomLayerControl).IsInteractive = false;
        }

        void RadChart1_DataBound(object sender, ChartDataBoundEventArgs e)
        {

            var dragZoomLayer = RadChart1.ChildrenOfType<DragZoomLayerControl>().FirstOrDefault();
            if (dragZoomLayer != null)
            {
                // The reset is deferred until the current data-bound processing returns. Clearing
                // the value first removes the binding, so the listener does not force false again
                // when IsInteractive is set to true.
                this.Dispatcher.BeginInvoke(() =>
                {
                    if (this.dp != null)
                    {
                        dragZoomLayer.ClearValue(this.dp);
                    }
                    dragZoomLayer.IsInteractive = true;
                }
               );
                }
        }
    }

    public static class DependencyPropertyHelper
    {

        public static DependencyProperty RegisterForNotification(this DependencyObject owner, object source, string propertyPath, PropertyChangedCallback callback)
        {
            return owner.RegisterForNotification(source, propertyPath, callback, false);
        }

        public static DependencyProperty RegisterForNotification(this DependencyObject owner, object source, string propertyPath, PropertyChangedCallback callback, bool twoWay)
        {
            var binding = new System.Windows.Data.Binding(propertyPath) { Source = source, Mode = System.Windows.Data.BindingMode.OneWay };
            if (twoWay)
                binding.Mode = System.Windows.Data.BindingMode.TwoWay;

            // The tick count is appended so that repeated registrations for the same path get
            // distinct attached-property names, because each click registers a new one.
            var property = DependencyProperty.RegisterAttached("Listener" + propertyPath + DateTime.Now.Ticks, typeof(object), owner.GetType(), new PropertyMetadata(callback));
            System.Windows.Data.BindingOperations.SetBinding(owner, property, binding);

            return property;
        }
    }
    public class ChartData
    {
        public double YValue { get; set; }

        public double XValue { get; set; }
    }
}
