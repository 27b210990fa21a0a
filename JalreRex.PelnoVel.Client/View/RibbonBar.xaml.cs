/*
 * Code-behind for a ribbon bar whose key-up handler marks Return presses in the TextBox named
 * Search as handled, leaving other keys and senders untouched.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace JalreRex.PelnoVel.Client.View
{
    /// <summary>
    ///     Interaktionslogik für RibbonBar.xaml
    /// </summary>
    public partial class RibbonBar : UserControl
    {
        public RibbonBar()
        {
            InitializeComponent();
        }

        private void EnterEvent_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return) return;
            var textbox = sender as TextBox;
            // Senders that are not a TextBox are ignored.
            if (textbox == null) return;
            if (textbox.Name == "Search")
            {
                e.Handled = true;
            }
        }
    }
}
