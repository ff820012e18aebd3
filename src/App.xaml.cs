using System.Windows;
namespace Post11443
{
    public partial class App : Application
    {
    }
}
