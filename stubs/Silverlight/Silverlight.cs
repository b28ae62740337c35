// Stand-in for the Silverlight plug-in and runtime: only what the page and the chart stand-in call.
using System.Collections.Generic;
using System.Windows.Threading;

namespace System.Windows
{
    public class Application
    {
        internal static Application Current;
        public Application() => Current = this;
        public UIElement RootVisual { get; set; }
        public event StartupEventHandler Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public void Run()
        {
            this.Startup?.Invoke(this, new StartupEventArgs());
            Deployment.Current.Dispatcher.Run();
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        internal bool Handle(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(exception);
            this.UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class StartupEventArgs : EventArgs;

    public class ApplicationUnhandledExceptionEventArgs(Exception exception) : EventArgs
    {
        public Exception ExceptionObject => exception;
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new();
        public Dispatcher Dispatcher { get; } = new();
    }

    public class DependencyObject
    {
        internal static readonly List<(DependencyObject Source, DependencyProperty SourceProperty, DependencyObject Target, DependencyProperty TargetProperty, bool TwoWay)> Bindings = new();
        private readonly Dictionary<DependencyProperty, object> values = new();
        public Dispatcher Dispatcher => Deployment.Current.Dispatcher;
        /// <summary>
        /// An unset property gives null here, while Silverlight gives the property's default value,
        /// such as false for a bool.
        /// </summary>
        public object GetValue(DependencyProperty dp) => this.values.GetValueOrDefault(dp);

        public void SetValue(DependencyProperty dp, object value)
        {
            if (Equals(this.GetValue(dp), value))
            {
                return;
            }
            this.values[dp] = value;
            // The callback gets empty event arguments here, while Silverlight's carry the property
            // and its old and new values.
            dp.Callback?.Invoke(this, new DependencyPropertyChangedEventArgs());
            foreach (var binding in Bindings.ToArray())
            {
                if (binding.Source == this && binding.SourceProperty == dp)
                {
                    binding.Target.SetValue(binding.TargetProperty, value);
                }
                else if (binding.TwoWay && binding.Target == this && binding.TargetProperty == dp)
                {
                    binding.Source.SetValue(binding.SourceProperty, value);
                }
            }
        }

        public void ClearValue(DependencyProperty dp)
        {
            Bindings.RemoveAll(binding => binding.Target == this && binding.TargetProperty == dp);
            this.values.Remove(dp);
        }
    }

    public class DependencyProperty(PropertyChangedCallback callback)
    {
        private static readonly List<(string Name, Type OwnerType, DependencyProperty Property)> All = new();
        internal PropertyChangedCallback Callback => callback;

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            var property = new DependencyProperty(typeMetadata?.Callback);
            All.Add((name, ownerType, property));
            return property;
        }

        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata) => Register(name, propertyType, ownerType, defaultMetadata);
        internal static DependencyProperty Find(DependencyObject owner, string name) => All.Find(entry => entry.Name == name && entry.OwnerType.IsInstanceOfType(owner)).Property;
    }

    public class PropertyMetadata(PropertyChangedCallback propertyChangedCallback)
    {
        internal PropertyChangedCallback Callback => propertyChangedCallback;
    }

    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    public class DependencyPropertyChangedEventArgs;

    public class UIElement : DependencyObject;
}

namespace System.Windows.Controls
{
    public class Control : UIElement;

    public class UserControl : Control;

    public class Grid : UIElement;
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> queue = new();
        public void BeginInvoke(Action action) => this.queue.Enqueue(action);

        /// <summary>
        /// Runs queued actions only when called, on the calling thread, until the queue empties,
        /// while Silverlight's UI thread drains the queue without such a call.
        /// </summary>
        public void Run()
        {
            while (this.queue.Count > 0)
            {
                try
                {
                    this.queue.Dequeue()();
                }
                catch (Exception exception) when (Application.Current.Handle(exception))
                {
                }
            }
        }
    }
}

namespace System.Windows.Data
{
    public enum BindingMode
    {
        OneWay,
        TwoWay
    }

    public class Binding(string path)
    {
        internal string Path => path;
        public object Source { get; set; }
        public BindingMode Mode { get; set; }
    }

    public static class BindingOperations
    {
        public static void SetBinding(DependencyObject target, DependencyProperty dp, Binding binding)
        {
            var source = (DependencyObject)binding.Source;
            // Here the source must be a DependencyObject whose property is registered under the
            // path's exact name, while Silverlight also binds plain object properties.
            DependencyProperty sourceProperty = DependencyProperty.Find(source, binding.Path);
            DependencyObject.Bindings.Add((source, sourceProperty, target, dp, binding.Mode == BindingMode.TwoWay));
            target.SetValue(dp, source.GetValue(sourceProperty));
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// Writes the script to standard error instead of running it in the browser as Silverlight
        /// does.
        /// </summary>
        public void Eval(string code) => Console.Error.WriteLine(code);
    }
}

namespace System.Windows.Ink
{
    internal class Stroke;
}

namespace System.Windows.Media.Animation
{
    internal class Storyboard;
}

namespace System.Windows.Documents
{
    internal class Run;
}
