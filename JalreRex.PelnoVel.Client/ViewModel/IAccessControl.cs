/*
 * Implemented by the view models that the Controller gathers into one AccessControlViewModel. It
 * adds a show command and a visibility change event.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace JalreRex.PelnoVel.Client.ViewModel
{
    // Interface zum steuern der Sichtbarkeit und Berechtigung

    public interface IAccessControl
    {
        bool IsEditingPermitted();
        void SetVisibility(Visibility val);
        ICommand ShowCommand { get; }
        Visibility Visibility { get; }
        event EventHandler VisibilityChanged;
    }
}
