/*
 * Points an embedded browser, through the Target property, at pages of the web application for the
 * current selection and user. Each Show method asks ctrl.WebApplication for a URI. The URI is
 * built from the selection's ID, the user's ID and the kind code. Without a selection and a user,
 * the methods do nothing or show a message. The commands are created on first access, and each one
 * ignores its parameter and calls one Show method. TryShowCurrent reloads only when the URI
 * changed: it sets about:blank, then a background thread waits 100 ms and queues the real URI onto
 * the UI dispatcher. ShowCurrentBrowser opens the same page through Process.Start instead.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace JalreRex.PelnoVel.Client.ViewModel
{
    public class FragebogenViewModel : AccessControlViewModel
    {
        private RelayCommand showCurrentCommand;
        private RelayCommand showUebersichtCommand;
        private RelayCommand showErfassenCommand;
        private RelayCommand showReportCommand;
        private RelayCommand showMindestkriterienCommand;
        private RelayCommand showMindestkriterienEditCommand;
        private RelayCommand showFragebogenCommand;

        /// <summary>
        /// Every set raises PropertyChanged for "Target", even when the value is unchanged.
        /// </summary>
        private Uri target;
        /// <summary>
        /// True from the moment TryShowCurrent starts a delayed reload until the worker has queued
        /// the new Target; meanwhile further TryShowCurrent calls return at once.
        /// </summary>
        private Boolean newTarget;
        private Controller ctrl;

        public FragebogenViewModel(Controller ctrl) : base(null)
        {
            this.ctrl = ctrl;
            newTarget = false;
        }

        public Uri Target
        {
            get { return target; }
            set
            {
                target = value;
                OnPropertyChanged("Target");
            }
        }

        /// <summary>
        /// Example: if Target already equals the current URI, nothing happens; if it differs or is
        /// null, Target becomes about:blank and the real URI follows later. An exception while
        /// computing the URI is swallowed and leaves Target unchanged.
        /// </summary>
        public void TryShowCurrent()
        {
            if (IsSelected)
            {
                if (newTarget)
                    return;
                try
                {
                    String sNewTarget = ctrl.WebApplication.Current(KategorisierungID, CurrentUser, ErmittlungArt).AbsoluteUri;
                    // Without a Target yet the page is loaded as well.
                    if (Target != null && Target.AbsoluteUri.Equals(sNewTarget))
                        return;
                    // The bound view first sees a change to a blank page; ShowCurrentDelayed
                    // supplies the real page afterwards.
                    Target = new Uri("about:blank");
                    newTarget = true;
                    Thread tt = new Thread(ShowCurrentDelayed);
                    tt.Start();
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs on the worker thread. Target is set inside the dispatched action on the UI thread.
        /// The URI is computed there too, so it reflects the selection at that moment, not at the
        /// time of the TryShowCurrent call. newTarget is cleared right after queuing, possibly
        /// before the action has run.
        /// </summary>
        private void ShowCurrentDelayed()
        {
            try
            {
                Thread.Sleep(100);
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Target = ctrl.WebApplication.Current(KategorisierungID, CurrentUser, ErmittlungArt);
                }));
                newTarget = false;
            }
            catch { }
        }

        /// <summary>
        /// A selection, a user object and its inner User must all be non-null for any page to be
        /// shown.
        /// </summary>
        private Boolean IsSelected { 
            get 
            {
                if (ctrl.Kategorisierung == null) return false;
                if (ctrl.User == null) return false;
                if (ctrl.User.User == null) return false;
                return true;
            } 
        }
        /// <summary>
        /// Guid.Empty when nothing is selected or the wrapped model is null; a Spezialisierung
        /// supplies its SpezialisierungID.
        /// </summary>
        private Guid KategorisierungID { 
            get 
            {
                if (ctrl.Kategorisierung == null) return Guid.Empty;
                if (ctrl.Kategorisierung.IsKategorisierung
                    && ctrl.Kategorisierung.Kategorisierung != null)
                    return ctrl.Kategorisierung.Kategorisierung.KategorisierungID;
                if (ctrl.Kategorisierung.IsSpezialisierung
                    && ctrl.Kategorisierung.Spezialisierung != null)
                    return ctrl.Kategorisierung.Spezialisierung.SpezialisierungID;
                return Guid.Empty;
            } 
        }

        /// <summary>
        /// Checked in the same order and under the same null rules as KategorisierungID, so the ID
        /// and the kind code (1, 2 or 0) always describe the same model.
        /// </summary>
        private Byte ErmittlungArt 
        { 
            get 
            {
                if (ctrl.Kategorisierung == null) return 0;
                if (ctrl.Kategorisierung.IsKategorisierung
                    && ctrl.Kategorisierung.Kategorisierung != null)
                    return ErmittlungenArt.Kategorisierung;
                if (ctrl.Kategorisierung.IsSpezialisierung
                    && ctrl.Kategorisierung.Spezialisierung != null)
                    return ErmittlungenArt.Spezialisierung;
                return 0;
            } 
        }

        /// <summary>
        /// Guid.Empty when no user is logged in.
        /// </summary>
        private Guid CurrentUser {
            get 
            {
                if (ctrl.User == null) return Guid.Empty;
                if (ctrl.User.User == null) return Guid.Empty;
                return ctrl.User.User.UserID;
            } 
        }

        /// <summary>
        /// Passes the URI string to Process.Start; any exception is swallowed, while a missing
        /// selection shows a message instead.
        /// </summary>
        public void ShowCurrentBrowser()
        {
            if (IsSelected)
            {
                try
                {
                    Process.Start(ctrl.WebApplication.Current(KategorisierungID, CurrentUser, ErmittlungArt).AbsoluteUri);
                }
                catch { }
            }
            else
            {
                MessageBox.Show("Es ist keine Kategorisierung ausgewählt");
            }
        }

        /// <summary>
        /// Unlike TryShowCurrent, this sets Target directly, with no blank step, no change check
        /// and no use of newTarget; the wait cursor covers the URI lookup.
        /// </summary>
        private void ShowCurrent()
        {
            if (IsSelected)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                Target = ctrl.WebApplication.Current(KategorisierungID, CurrentUser, ErmittlungArt);
                Mouse.OverrideCursor = null;
            }
            else
            {
                MessageBox.Show("Es ist keine Kategorisierung ausgewählt");
            }
        }

        /// <summary>
        /// The remaining Show methods do nothing when there is no selection, without showing a
        /// message.
        /// </summary>
        private void ShowUebersicht()
        {
            if (IsSelected)
            {
                Target = ctrl.WebApplication.Uebersicht(KategorisierungID, CurrentUser, ErmittlungArt);
            }
        }

        private void ShowErfassen()
        {
            if (IsSelected)
            {
                Target = ctrl.WebApplication.Erfassen(KategorisierungID, CurrentUser, ErmittlungArt);
            }
        }

        private void ShowReport()
        {
            if (IsSelected)
            {
                Target = ctrl.WebApplication.Report(KategorisierungID, CurrentUser, ErmittlungArt);
            }
        }

        /// <summary>
        /// Each command is built on first access and cached, so later reads return the same
        /// instance.
        /// </summary>
        public ICommand ShowCurrentCommand
        {
            get
            {
                if (showCurrentCommand == null)
                {
                    showCurrentCommand = new RelayCommand(
                        (param) => ShowCurrent()
                    );
                }
                return showCurrentCommand;
            }
        }

        public ICommand ShowUebersichtCommand
        {
            get
            {
                if (showUebersichtCommand == null)
                {
                    showUebersichtCommand = new RelayCommand(
                        (param) => ShowUebersicht()
                    );
                }
                return showUebersichtCommand;
            }
        }

        public ICommand ShowErfassenCommand
        {
            get
            {
                if (showErfassenCommand == null)
                {
                    showErfassenCommand = new RelayCommand(
                        (param) => ShowErfassen()
                    );
                }
                return showErfassenCommand;
            }
        }

        public ICommand ShowReportCommand
        {
            get
            {
                if (showReportCommand == null)
                {
                    showReportCommand = new RelayCommand(
                        (param) => ShowReport()
                    );
                }
                return showReportCommand;
            }
        }

        private void ShowMindestkriterien()
        {
            if (IsSelected)
            {
                Target = ctrl.WebApplication.Mindestkriterien(KategorisierungID, CurrentUser, ErmittlungArt);
            }
        }

        private void ShowMindestkriterienEdit()
        {
            if (IsSelected)
            {
                Target = ctrl.WebApplication.MindestkriterienEdit(KategorisierungID, CurrentUser, ErmittlungArt);
            }
        }

        private void ShowFragebogen()
        {
            if (IsSelected)
            {
                Target = ctrl.WebApplication.Fragebogen(KategorisierungID, CurrentUser, ErmittlungArt);
            }
        }

        public ICommand ShowMindestkriterienCommand
        {
            get
            {
                if (showMindestkriterienCommand == null)
                {
                    showMindestkriterienCommand = new RelayCommand(
                        (param) => ShowMindestkriterien()
                    );
                }
                return showMindestkriterienCommand;
            }
        }

        public ICommand ShowMindestkriterienEditCommand
        {
            get
            {
                if (showMindestkriterienEditCommand == null)
                {
                    showMindestkriterienEditCommand = new RelayCommand(
                        (param) => ShowMindestkriterienEdit()
                    );
                }
                return showMindestkriterienEditCommand;
            }
        }

        public ICommand ShowFragebogenCommand
        {
            get
            {
                if (showFragebogenCommand == null)
                {
                    showFragebogenCommand = new RelayCommand(
                        (param) => ShowFragebogen()
                    );
                }
                return showFragebogenCommand;
            }
        }
    }
}
