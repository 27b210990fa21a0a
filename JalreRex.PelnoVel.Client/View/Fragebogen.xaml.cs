/*
 * Keeps the form's WebBrowser in step with its view model. When the DataContext changes, the
 * control moves its PropertyChanged subscription to the new FragebogenViewModel, and it navigates
 * whenever Target is set.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using JalreRex.PelnoVel.Client.ViewModel;

namespace JalreRex.PelnoVel.Client.View
{
    public partial class Fragebogen : UserControl
    {
        public Fragebogen()
        {
            InitializeComponent();
        }

        private void Fragebogen_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // WebBrowser.Source ist nicht bindbar: dem Ziel des View-Models im Code folgen.
            FragebogenViewModel alt = e.OldValue as FragebogenViewModel;
            // Unsubscribing the old view model stops it from driving this browser after it has
            // been replaced.
            if (alt != null)
                alt.PropertyChanged -= ViewModel_PropertyChanged;
            FragebogenViewModel neu = e.NewValue as FragebogenViewModel;
            if (neu != null)
                neu.PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            FragebogenViewModel vm = (FragebogenViewModel)sender;
            // If Target is reset to null, the page currently shown stays in place.
            if (e.PropertyName == "Target" && vm.Target != null)
                Browser.Navigate(vm.Target);
        }
    }
}
