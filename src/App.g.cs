// Stands for what Silverlight's build generates from App.xaml, which names no element.
namespace SilverlightApplication1
{
    public partial class App
    {
        public void InitializeComponent()
        {
        }
    }
}
