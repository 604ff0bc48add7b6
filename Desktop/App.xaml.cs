using System.Windows;

namespace Museum
{
    public partial class App : Application
    {
    }
}
