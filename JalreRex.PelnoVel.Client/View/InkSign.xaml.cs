using System.Windows.Controls;
using JalreRex.PelnoVel.Client.ViewModel;

namespace JalreRex.PelnoVel.Client.View
{
    public partial class InkSign : UserControl
    {
        public InkSign()
        {
            InitializeComponent();
            // Das View-Model liest, leert und speichert die Striche dieses InkCanvas.
            SingletonODP.ControllerInstance.InkSignViewModel.Unterschrift = UnterschriftInkCanvas;
        }
    }
}
