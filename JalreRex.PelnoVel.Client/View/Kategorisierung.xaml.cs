using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace JalreRex.PelnoVel.Client.View
{
    /// <summary>
    ///     Interaktionslogik für Kategorisierung.xaml
    /// </summary>
    public partial class Kategorisierung : UserControl
    {
        private readonly ListViewHeaderSortHelper sortHelper = new ListViewHeaderSortHelper();

        /// <summary>
        ///     Initializes a new instance of the <see cref="Kategorisierung" /> class.
        /// </summary>
        public Kategorisierung()
        {
            // Builds the XAML tree, including MainDockPanel, which hosts this view's content.
            InitializeComponent();
            sortHelper.Map("Art", "Title");
            sortHelper.Map("Status", "Status.Title");
        }

        /// <summary>
        ///     Sortiert die Liste nach der angeklickten Spalte und zeigt den Pfeil.
        /// </summary>
        private void KategorisierungListView_ColumnHeaderClick(object sender, RoutedEventArgs e)
        {
            sortHelper.ColumnHeaderClicked(sender, e);
            if (!sortHelper.SortRequest)
                return;
            KategorisierungListView.Items.SortDescriptions.Clear();
            KategorisierungListView.Items.SortDescriptions.Add(new SortDescription(sortHelper.ColumnName, sortHelper.Direction));
            sortHelper.SubmitSort();
        }
    }
}
