/*
 * Keeps a group of IAccessControl members mutually exclusive: whenever one raises
 * VisibilityChanged, every other member is collapsed. The constructor subscribes the handler to
 * each member and then shows the first member whose IsEditingPermitted returns true. The class
 * also implements IAccessControl itself, so its SetVisibility and ShowCommand are gated by
 * IsEditingPermitted, which subclasses can override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace JalreRex.PelnoVel.Client.ViewModel
{
    public class AccessControlViewModel : ViewModelBase, IAccessControl
    {
        protected List<IAccessControl> accessControls;
        private Visibility visibility;

        public AccessControlViewModel(List<IAccessControl> accessControls)
        {
            visibility = Visibility.Collapsed;
            // A null list becomes an empty group, so the instance then only manages its own
            // visibility.
            this.accessControls = accessControls == null ? new List<IAccessControl>() : accessControls;

            this.accessControls.ForEach(l => l.VisibilityChanged += AccessControl_VisibilityChanged);

            // If no member permits editing, none is made visible here.
            IAccessControl i = this.accessControls.FirstOrDefault(t => t.IsEditingPermitted());

            if (i != null)
                i.SetVisibility(System.Windows.Visibility.Visible);
        }

        private void AccessControl_VisibilityChanged(object sender, EventArgs e)
        {
            try
            {
                IAccessControl c = (IAccessControl)sender;
                foreach (IAccessControl t in accessControls)
                {
                    if (!t.Equals(c))
                    {
                        // Detaching first keeps the collapse's own VisibilityChanged from
                        // re-entering this handler, which would then collapse the sender that was
                        // just shown.
                        t.VisibilityChanged -= AccessControl_VisibilityChanged;
                        t.SetVisibility(Visibility.Collapsed);
                        t.VisibilityChanged += AccessControl_VisibilityChanged;
                    }
                }
            }
            catch { }
        }

        public event EventHandler VisibilityChanged;

        private void OnVisibilityChanged()
        {
            if (VisibilityChanged != null)
                VisibilityChanged(this, null);
        }

        public Visibility Visibility
        {
            get { return visibility; }
            // Both notifications fire on every assignment, even when the value is unchanged.
            private set
            {
                this.visibility = value;

                OnPropertyChanged("Visibility");

                OnVisibilityChanged();
            }
        }

        public virtual void SetVisibility(Visibility val)
        {
            if (IsEditingPermitted())
                this.Visibility = val;
        }

        public virtual bool IsEditingPermitted()
        {
            return true;
        }

        private RelayCommand showCommand;

        protected bool CanShow()
        {
            // The command is disabled while already visible or while editing is not permitted.
            return Visibility != System.Windows.Visibility.Visible && IsEditingPermitted();
        }

        public ICommand ShowCommand
        {
            get
            {
                if (showCommand == null)
                {
                    showCommand = new RelayCommand(param => SetVisibility(Visibility.Visible), param => CanShow());
                }
                return showCommand;
            }
        }
    }
}
