using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using JalreRex.PelnoVel.Client.ViewModel;

namespace JalreRex.PelnoVel.Client.View
{
	/// <summary>
	/// Interaction logic for Unterschrift.xaml
	/// </summary>
	public partial class Unterschrift : UserControl
    {

		private Polyline pl;

        public Unterschrift()
        {
            this.InitializeComponent();
            // Hands this canvas to the view model so it can read or clear the drawn strokes; each
            // new instance replaces the previous one.
            SingletonODP.ControllerInstance.UnterschriftViewModel.Unterschrift = UnterschriftCanvas; 

        }

        private void Unterschrift_MouseDown(object sender, MouseButtonEventArgs e)
        {
			if (e.ButtonState==MouseButtonState.Pressed) {
				// Each press starts a new polyline, so separate strokes stay unconnected.
				pl = new Polyline();
				pl.Stroke = new SolidColorBrush(Colors.Blue);
				pl.StrokeThickness = SingletonODP.ControllerInstance.UnterschriftViewModel.PenWidth;
				pl.Points.Add(e.GetPosition(UnterschriftCanvas));
				UnterschriftCanvas.Children.Add(pl);
			}
        }

        private void Unterschrift_MouseMove(object sender, MouseEventArgs e)
        {
			if (e.LeftButton == MouseButtonState.Pressed) {
				// The point is taken here, in the order of the moves, and queued to the UI
				// thread, because Points belongs to the dispatcher thread.
				UnterschriftPointAdd(e);

			}
        }

		public void UnterschriftPointAdd(object data)
		{
			MouseEventArgs e=data as MouseEventArgs;
			// Moves before the first press have no polyline to extend and are dropped. Position
			// and polyline are read now, not when the queued action runs.
			if (pl!=null && e!=null) {
				Polyline linie = pl;
				Point punkt = e.GetPosition (UnterschriftCanvas);
				Dispatcher.BeginInvoke (DispatcherPriority.Input,
					new Action (() => {
						linie.Points.Add (punkt);
					})
				);
			}
		}

        private void Unterschrift_StylusDown(object sender, StylusDownEventArgs e)
        {

        }

        private void Unterschrift_StylusMove(object sender, StylusEventArgs e)
        {

        }

        private void Unterschrift_StylusInAirMove(object sender, StylusEventArgs e)
        {

        }
    }
}
