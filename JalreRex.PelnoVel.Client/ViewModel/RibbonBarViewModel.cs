/*
 * Holds the ribbon's state and commands: the logged-in user name, a zoom factor, commands for
 * updating the offline web app, opening the login window and exiting, and the panel selection
 * flags. Setting a selection flag from false to true calls SetVisibility(Visible) on the matching
 * view model held by the Controller; the Fragebogen flag then also calls TryShowCurrent. LoginOK
 * has to be called after a login for Username to be filled.
 */
using JalreRex.PelnoVel.Client.View;
using JalreRex.PelnoVel.WebApplication;
using System;
using System.Windows;
using System.Windows.Input;

namespace JalreRex.PelnoVel.Client.ViewModel
{
    public class RibbonBarViewModel : ViewModelBase
    {
        private RelayCommand updateCommand;
        private RelayCommand loginCommand;
        private RelayCommand exitCommand;

        private RelayCommand selectFragebogenCommand;
        private RelayCommand selectBrowserCommand;
        private RelayCommand selectUnterschriftCommand;

        private string username;

        private double zoomFaktor;

        private bool fragebogenSelected;
        private bool objektverwaltungSelected;
        private bool unterschriftSelected;
        private bool inkSignSelected;

        private Controller ctrl;

        public RibbonBarViewModel(Controller ctrl)
        {
            this.ctrl = ctrl;

            zoomFaktor = 1.0;
        }


        /// <summary>
        /// Reads the name through ctrl.User.User; if that chain throws, the catch leaves Username
        /// at its previous value.
        /// </summary>
        public void LoginOK()
        {
            try
            {
                Username = ctrl.User.User.Name;
            }
            catch { }
        }


        public string Username
        {
            get { return username; }
            set
            {
                username = value;
                OnPropertyChanged("Username");
            }
        }


        public bool ObjektverwaltungSelected
        {
            get { return objektverwaltungSelected; }
            set
            {
                // Only a false-to-true change shows the panel; setting true again or setting false
                // just stores the flag and notifies.
                if (value && !objektverwaltungSelected)
                {
                    ctrl.KategorisierungViewModel.SetVisibility(System.Windows.Visibility.Visible);
                }

                objektverwaltungSelected = value;
                OnPropertyChanged("ObjektverwaltungSelected");
            }
        }


        public bool FragebogenSelected
        {
            get { return fragebogenSelected; }
            set
            {
                if (value && !fragebogenSelected)
                {
                    ctrl.FragebogenViewModel.SetVisibility(System.Windows.Visibility.Visible);
                    ctrl.FragebogenViewModel.TryShowCurrent();
                }

                fragebogenSelected = value;
                OnPropertyChanged("FragebogenSelected");
            }
        }


        public bool UnterschriftSelected
        {
            get { return unterschriftSelected; }
            set
            {
                if (value && !unterschriftSelected)
                {
                    ctrl.UnterschriftViewModel.SetVisibility(System.Windows.Visibility.Visible);
                }

                unterschriftSelected = value;
                OnPropertyChanged("UnterschriftSelected");
            }
        }

        public bool InkSignSelected
        {
            get { return inkSignSelected; }
            set
            {
                if (value && !inkSignSelected)
                {
                    ctrl.InkSignViewModel.SetVisibility(System.Windows.Visibility.Visible);
                }

                inkSignSelected = value;
                OnPropertyChanged("InkSignSelected");
            }
        }
        

        private void UpdateWebApp()
        {
            ctrl.UpdateOfflineWebApp();
        }

        private void ShowLogin()
        {
            // A new Login window is created on every call and shown modelessly, so the command
            // returns at once.
            Login l = new Login();

            l.Show();
        }


        private void ExitApp()
        {
            // Shuts down the current WPF application, which closes its windows.
            Application.Current.Shutdown();
        }

        public ICommand UpdateCommand
        {
            get
            {
                if (updateCommand == null)
                {
                    // Each command is created on first access and then reused; this one only
                    // forwards to ctrl.UpdateOfflineWebApp.
                    updateCommand = new RelayCommand(param => UpdateWebApp());
                }
                return updateCommand;
            }
        }

        public ICommand LoginCommand
        {
            get
            {
                if (loginCommand == null)
                {
                    loginCommand = new RelayCommand(param => ShowLogin());
                }
                return loginCommand;
            }
        }


        public ICommand ExitCommand
        {
            get
            {
                if (exitCommand == null)
                {
                    exitCommand = new RelayCommand(param => ExitApp());
                }
                return exitCommand;
            }
        }


        private void SelectFragebogen()
        {
            // Goes through the property so the show logic runs; if the flag is already true,
            // nothing is shown again.
            this.FragebogenSelected = true;
        }

        private void ShowFragebogenBrowser()
        {
            // Delegates straight to the Fragebogen view model without touching any selection flag.
            ctrl.FragebogenViewModel.ShowCurrentBrowser();
        }

        private void SelectUnterschrift()
        {
            // The signature command selects the InkCanvas-based pad through InkSignSelected and
            // leaves UnterschriftSelected unchanged.
            this.InkSignSelected = true;
        }

        public ICommand SelectFragebogenCommand
        {
            get
            {
                if (selectFragebogenCommand == null)
                {
                    selectFragebogenCommand = new RelayCommand(param => SelectFragebogen());
                }
                return selectFragebogenCommand;
            }
        }

        public ICommand SelectBrowserCommand
        {
            get
            {
                if (selectBrowserCommand == null)
                {
                    selectBrowserCommand = new RelayCommand(param => ShowFragebogenBrowser());
                }
                return selectBrowserCommand;
            }
        }

        public ICommand SelectUnterschriftCommand
        {
            get
            {
                if (selectUnterschriftCommand == null)
                {
                    selectUnterschriftCommand = new RelayCommand(param => SelectUnterschrift());
                }
                return selectUnterschriftCommand;
            }
        }


        public string Version
        {
            get
            {
                // Returned as a fixed literal; nothing here reads it from the assembly.
                return "2.3";
            }
        }


        /// <summary>
        /// Starts at 1.0; the setter stores any value unchecked and notifies.
        /// </summary>
        public double ZoomFaktor
        {
            get { return zoomFaktor; }
            set
            {
                zoomFaktor = value;
                OnPropertyChanged("ZoomFaktor");
            }
        }
    }
}
