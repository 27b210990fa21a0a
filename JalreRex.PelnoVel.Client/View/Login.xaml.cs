/*
 * Login window that checks a user name and password through the controller's service. A login can
 * start from the button, from Return in either input field, or from the Autocomplete element,
 * which first loads the stored credential. A null result counts as a failure, and the window
 * closes after the third failure. On success the credential can be saved to the credential store
 * before the controller's LoginOK runs and the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JalreRex.PelnoVel.Client.ViewModel;

namespace JalreRex.PelnoVel.Client.View
{
	/// <summary>
	/// Interaction logic for Login.xaml
	/// </summary>
	public partial class Login:Window
    {
		/// <summary>
		/// Failed attempts in this window instance; ShowLoginFailed closes the window once it
		/// reaches 3.
		/// </summary>
		private int loginCount;
		ViewModel.Controller ctrl;

		public Login()
        {
            this.InitializeComponent();
			ctrl = SingletonODP.ControllerInstance;
			loginCount=0;
        }

		void Button_Click(object sender,RoutedEventArgs e) {
			if (ctrl.Service.Login(Username.Text,Passwort.Password)==null) {
				ShowLoginFailed();
			}else{
				// Credentials are stored under the fixed target "PelnoVelClient" only after a
				// successful login.
				if (SaveLogin.IsChecked.HasValue) {
                    // Saving happens only when the check box is checked; false and the
                    // indeterminate null state both skip it.
                    if (SaveLogin.IsChecked.Value)
                    {
                        CredentialManager.WriteCredential("PelnoVelClient", Username.Text, Passwort.Password, CredentialPersistence.LocalMachine);
                    }
				}
				LoginOK();
			}
		}

		void EnterEvent_KeyUp(object sender,KeyEventArgs e) {
			// Only Return triggers a login; other keys pass through unhandled.
			if (e.Key!=Key.Return) return;
			Control ctrl = sender as Control;
			if (ctrl==null) return;
			// Senders with other names are ignored. Handled marks the Return key as consumed.
			if (ctrl.Name=="Username" || ctrl.Name=="Passwort") {
				e.Handled=true;
				if (this.ctrl.Service.Login(Username.Text,Passwort.Password)==null) {
					ShowLoginFailed();
				}else{
					if (SaveLogin.IsChecked.HasValue) {
                        if (SaveLogin.IsChecked.Value)
                        {
                            CredentialManager.WriteCredential("PelnoVelClient", Username.Text, Passwort.Password, CredentialPersistence.LocalMachine);
                        }
                    }
					LoginOK();
				}
			}
		}

		/// <summary>
		/// Example: on the third failure the window closes, and ctrl.LoginOK is never called.
		/// </summary>
		void ShowLoginFailed() {
			MessageBox.Show("Ungültiger Benutzername oder falsches Passwort!","Login Fehler");
			loginCount+=1;
			if (loginCount>=3) Close();
		}

		void LoginOK() {
			ctrl.LoginOK();
			Close();
		}

        /// <summary>
        /// Fills both fields from the stored credential when one exists, then logs in with whatever
        /// the fields hold, so without a stored credential the typed values are used.
        /// </summary>
        private void Autocomplete_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {

            var cred = CredentialManager.ReadCredential("PelnoVelClient");
            if (cred != null)
            {
                Username.Text = cred.UserName;
                Passwort.Password = cred.Password;
            }

            if (ctrl.Service.Login(Username.Text, Passwort.Password) == null)
            {
                ShowLoginFailed();
            }
            else
            {
                LoginOK();
            }
        }

        /// <summary>
        /// Only reveals the stored user name in the Autocomplete element by giving it a border and
        /// text; no login happens here.
        /// </summary>
        private void Username_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            string sUsername = "";
            var cred = CredentialManager.ReadCredential("PelnoVelClient");
            if (cred != null)
            {
                sUsername = cred.UserName;
            }

            if (! String.IsNullOrEmpty(sUsername))
            {
                Autocomplete.BorderThickness = new Thickness(1);
                Autocomplete.Text = sUsername;
            }
        }
    }
}
