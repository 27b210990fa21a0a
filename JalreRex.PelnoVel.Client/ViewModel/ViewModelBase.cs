using System.ComponentModel;

namespace JalreRex.PelnoVel.Client.ViewModel
{
    /// <summary>
    /// Basis der View-Models: meldet geänderte Eigenschaften an die Bindungen.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
