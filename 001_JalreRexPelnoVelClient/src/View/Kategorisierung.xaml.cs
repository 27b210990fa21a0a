using System.Windows.Controls;

namespace JalreRex.PelnoVel.Client.View
{
    /// <summary>
    ///     Interaktionslogik für Kategorisierung.xaml
    /// </summary>
    public partial class Kategorisierung : UserControl
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="Kategorisierung" /> class.
        /// </summary>
        public Kategorisierung()
        {
            // Builds the XAML tree, including MainDockPanel, which hosts this view's content.
            InitializeComponent();
        }
    }
}
