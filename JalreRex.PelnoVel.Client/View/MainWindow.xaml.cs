/*
 * Main window bound to the shared Controller. On load it starts the web applications, starting the
 * PZV ones only when that flag is set, and then shows the login dialog; on closing it shuts the
 * web applications down.
 */
using System.ComponentModel;
using System.Windows;
using JalreRex.PelnoVel.Client.ViewModel;

namespace JalreRex.PelnoVel.Client.View
{
    public partial class MainWindow : Window
    {
        private Controller ctrl;

        public MainWindow()
        {
            // DataContext is set before InitializeComponent, so the bindings created from the
            // markup find the controller straight away.
            ctrl = SingletonODP.ControllerInstance;
            DataContext = ctrl;
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Portal und lokal gehostete Webapplikation (Offline-Archiv), wie für die Anzeige gebraucht
            ctrl.InitWebApplicationURL(true);
            ctrl.InitWebApplicationHostASP(false);
            if (ctrl.PZV)
            {
                ctrl.InitWebApplicationUrlPZV(false);
                ctrl.InitWebApplicationHostAspPZV(false);
            }
            // ShowDialog blocks Window_Loaded until the login dialog closes, and Owner keeps the
            // dialog above this window.
            new Login { Owner = this }.ShowDialog();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            ctrl.CloseWebApplication();
        }
    }
}
