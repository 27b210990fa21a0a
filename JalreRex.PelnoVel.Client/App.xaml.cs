using System.Windows;

namespace JalreRex.PelnoVel.Client
{
    public partial class App : Application
    {
    }
}
