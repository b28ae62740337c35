// Stands for what Silverlight's build generates from MainPage.xaml: its named elements.
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SilverlightApplication1
{
    public partial class MainPage
    {
        internal Grid LayoutRoot;
        internal RadChart RadChart1;

        public void InitializeComponent()
        {
            this.LayoutRoot = new Grid();
            this.RadChart1 = new RadChart();
        }
    }
}
