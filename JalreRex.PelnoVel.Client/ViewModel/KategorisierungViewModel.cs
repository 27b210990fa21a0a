/*
 * Provides the single shared Controller through SingletonODP, and the view model for the list of
 * Kategorisierung and Spezialisierung records. The list merges the offline and online queries of
 * the primary service, plus PZV Kategorisierungen when PZV is on. It is rebuilt after a refresh, a
 * login and each status change. Selecting a record hands it to the Controller, which updates the
 * other view models, and raises the properties that enable the online and offline commands. Two
 * visibility properties switch between the Kategorisierung tab and the Mitglieder tab.
 */
using JalreRex.PelnoVel.Kategorisierung.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;


namespace JalreRex.PelnoVel.Client.ViewModel
{
	/// <summary>
	/// Class for Nested Class Singleton Pattern. The static constructor
	/// of the nested class initializes the instance.
	/// </summary>
	public sealed class SingletonODP
	{
		/// <summary>
		/// Holding the instance in a nested class delays creating the Controller until
		/// ControllerInstance is first read.
		/// </summary>
		private class Nested
		{
			// Explicit static constructor to tell C# compiler
			// not to mark type as beforefieldinit
			#region -- Construction --
			static Nested()
			{
				// Runs once per application domain, on the first read of instance.
				instance = new Controller();
			}
			#endregion

			#region -- Eigenschaften --
			internal static readonly Controller instance;
			#endregion
		
			#region -- Konstruktoren --
			public Nested()
			{
			}
			#endregion
		}

		#region -- Construction --
		public SingletonODP()
		{}
		#endregion

		#region -- Function --
		public static Controller ControllerInstance 
		{
			get 
			{
                try
                {
				    // The first read runs the static constructor of Nested. If the Controller
				    // constructor throws, the runtime raises TypeInitializationException, which is
				    // caught here. The failed type stays unusable, so every later read also yields
				    // null.
				    return Nested.instance;
                }
                catch (Exception)
                {
                    return null;
                }
			}
		}
		#endregion
	}

	/// <summary>
	/// Hilfsklasse für die Listview bzw. die Gridview
	/// </summary>
	internal class ListViewHeaderSortHelper
	{
		#region -- Construction --
		public ListViewHeaderSortHelper()
		{
		}
		#endregion
	}

    public class KategorisierungViewModel : AccessControlViewModel
    {
        // Befehle
        private RelayCommand refreshCommand;
        private RelayCommand setOfflineCommand;
        private RelayCommand setOnlineCommand;
        private RelayCommand deleteCommand;

        private ErmittlungenModel selectedKategorisierung;

        private ObservableCollection<ErmittlungenModel> kategorisierungListe;

        private System.Windows.Visibility mitgliederTabVisibility;
        private System.Windows.Visibility kategorisierungTabVisibility;

        Controller ctrl;
        /// <summary>
        /// Starts with the Kategorisierung tab shown. Without a logged-in user the list is an empty
        /// collection, so bindings never see null; otherwise the list is loaded at once.
        /// </summary>
        public KategorisierungViewModel(Controller ctrl) : base(null)
        {
            HideMitglieder();
            this.ctrl = ctrl;

            if (ctrl.User == null)
            {
                KategorisierungListe = new ObservableCollection<ErmittlungenModel>();
            }
            else
                SetUserData();
        }

        public void LoginOK()
        {
            SetUserData();
        }

        /// <summary>
        /// Replaces the collection instead of changing it, so the setter raises the change
        /// notification. Offline records come before online ones. With PZV on, PZV
        /// Kategorisierungen follow the primary ones in each group, while Spezialisierungen come
        /// only from the primary service. If any query throws, the previous list is kept.
        /// </summary>
        private void SetUserData()
        {
            try
            {
                // Kategorisierung Daten holen
                if (!ctrl.PZV)
                {
                    List<ErmittlungenModel> list = new List<ErmittlungenModel>();
                    ErmittlungenArt.AddRange(list, ctrl.Service.GetOfflineKategorisierungen());
                    ErmittlungenArt.AddRange(list, ctrl.Service.GetOfflineSpezialisierungen());
                    ErmittlungenArt.AddRange(list, ctrl.Service.GetOnlineKategorisierungen());
                    ErmittlungenArt.AddRange(list, ctrl.Service.GetOnlineSpezialisierungen());
                    KategorisierungListe = new ObservableCollection<ErmittlungenModel>(list);
                }
                else
                {
                    List<ErmittlungenModel> list = new List<ErmittlungenModel>();
                    ErmittlungenArt.AddRange(list, ctrl.Service.GetOfflineKategorisierungen());
                    ErmittlungenArt.AddRange(list, ctrl.ServicePZV.GetOfflineKategorisierungen());
                    ErmittlungenArt.AddRange(list, ctrl.Service.GetOfflineSpezialisierungen());
                    ErmittlungenArt.AddRange(list, ctrl.Service.GetOnlineKategorisierungen());
                    ErmittlungenArt.AddRange(list, ctrl.ServicePZV.GetOnlineKategorisierungen());
                    ErmittlungenArt.AddRange(list, ctrl.Service.GetOnlineSpezialisierungen());
                    KategorisierungListe = new ObservableCollection<ErmittlungenModel>(list);
                }
            }
            catch { }
        }


        /// <summary>
        /// Calls CloseDC and clears IsOffline on each service in use before reloading the list.
        /// </summary>
        private void KategorisierungenRefresh()
        {
            ctrl.Service.CloseDC();
            ctrl.Service.IsOffline = false;
            if (ctrl.PZV)
            {
                ctrl.ServicePZV.CloseDC();
                ctrl.ServicePZV.IsOffline = false;
            }
            SetUserData();
        }

        /// <summary>
        /// Does nothing without a selection. After the status change the list is reloaded and both
        /// enable flags are raised again, so the buttons reflect the new status.
        /// </summary>
        private void SetOffline()
        {
            if (SelectedKategorisierung != null)
            {
                ctrl.SetKategorisierungOffline();
                SetUserData();
                OnPropertyChanged("OnlineEnabled");
                OnPropertyChanged("OfflineEnabled");
            }
        }

        private void SetOnline()
        {
            if (SelectedKategorisierung != null)
            {
                ctrl.SetKategorisierungOnline();
                SetUserData();
                OnPropertyChanged("OnlineEnabled");
                OnPropertyChanged("OfflineEnabled");
            }
        }

        /// <summary>
        /// No deletion happens here; the user is only told to bring the record online and delete it
        /// there.
        /// </summary>
        private void DeleteKategorisierung()
        {
            if (SelectedKategorisierung != null)
            {
                System.Windows.MessageBox.Show("Bitte stellen Sie die Kategorisierung online und löschen Sie die Kategorisierung online");
            }
        }

        /// <summary>
        /// Each command is created on first access and reused afterwards, and its parameter is
        /// ignored.
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                if (refreshCommand == null)
                {
                    refreshCommand = new RelayCommand(
                        param => KategorisierungenRefresh()
                        );
                }
                return refreshCommand;
            }
        }
        public ICommand SetOfflineCommand
        {
            get
            {
                if (setOfflineCommand == null)
                {
                    setOfflineCommand = new RelayCommand(
                        param => SetOffline()
                        );
                }
                return setOfflineCommand;
            }
        }
        public ICommand SetOnlineCommand
        {
            get
            {
                if (setOnlineCommand == null)
                {
                    setOnlineCommand = new RelayCommand(
                        param => SetOnline()
                        );
                }
                return setOnlineCommand;
            }
        }
        public ICommand DeleteCommand
        {
            get
            {
                if (deleteCommand == null)
                {
                    deleteCommand = new RelayCommand(
                        param => DeleteKategorisierung()
                        );
                }
                return deleteCommand;
            }
        }

        public ErmittlungenModel SelectedKategorisierung
        {
            get
            {
                return selectedKategorisierung;
            }
            // Raises every property derived from the selection, then passes the record to the
            // Controller, which refreshes the Fragebogen, Unterschrift and InkSign view models.
            set
            {
                selectedKategorisierung = value;
                OnPropertyChanged("SelectedKategorisierung");
                OnPropertyChanged("SelectedKategorisierungInfo");
                OnPropertyChanged("KategorisierungSelected");
                OnPropertyChanged("OnlineEnabled");
                OnPropertyChanged("OfflineEnabled");
                ctrl.Kategorisierung = value;
            }
        }
        public string SelectedKategorisierungInfo
        {
            get
            {
                // Raised through the SelectedKategorisierung setter, so it follows each new
                // selection.
                if (selectedKategorisierung != null)
                    return selectedKategorisierung.Title;
                else
                    return null;
            }
        }
        public bool KategorisierungSelected
        {
            get { return (selectedKategorisierung != null); }
        }

        public bool OnlineEnabled
        {
            get
            {
                // die Kategorisierung kann nur Online
                // gestellt werden, wenn sie Offline ist
                if (!KategorisierungSelected)
                    return false;
                // Example: a selected record with status Offline gives true; any other status, or
                // no selection, gives false.
                return (selectedKategorisierung.Status.Status == StatusBearbeitung.Offline);
            }
        }

        public bool OfflineEnabled
        {
            get
            {
                // die Kategorisierung kann nur Offline
                // gestellt werden, wenn sie Online ist
                if (!KategorisierungSelected)
                    return false;
                // True for every status except FertigSync and Offline, so OnlineEnabled and
                // OfflineEnabled are never both true. With status Offline only OnlineEnabled
                // holds, and with FertigSync neither does.
                return (
                    selectedKategorisierung.Status.Status != StatusBearbeitung.FertigSync &&
                    selectedKategorisierung.Status.Status != StatusBearbeitung.Offline);
            }
        }

        public ObservableCollection<ErmittlungenModel> KategorisierungListe
        {
            get
            {
                return kategorisierungListe;
            }
            set
            {
                kategorisierungListe = value;
                OnPropertyChanged("KategorisierungListe");
            }
        }

        /// <summary>
        /// ShowMitglieder and HideMitglieder each leave exactly one of the two tabs visible and
        /// always return true.
        /// </summary>
        public bool ShowMitglieder()
        {
            KategorisierungTabVisibility = System.Windows.Visibility.Collapsed;
            MitgliederTabVisibility = System.Windows.Visibility.Visible;
            return true;
        }
        public bool HideMitglieder()
        {
            MitgliederTabVisibility = System.Windows.Visibility.Collapsed;
            KategorisierungTabVisibility = System.Windows.Visibility.Visible;
            return true;
        }

        /// <summary>
        /// The setters store and notify without comparing, so assigning the same value still raises
        /// PropertyChanged.
        /// </summary>
        public System.Windows.Visibility MitgliederTabVisibility
        {
            get
            {
                return mitgliederTabVisibility;
            }
            set
            {
                mitgliederTabVisibility = value;
                OnPropertyChanged("MitgliederTabVisibility");
            }
        }
        public System.Windows.Visibility KategorisierungTabVisibility
        {
            get
            {
                return kategorisierungTabVisibility;
            }
            set
            {
                kategorisierungTabVisibility = value;
                OnPropertyChanged("KategorisierungTabVisibility");
            }
        }

      
    }
}
