/*
 * Tracks which GridView column header was clicked, the sort direction to apply, and which header
 * shows a sort arrow. A header click goes to ColumnHeaderClicked, which stores a pending column
 * and direction. The caller checks SortRequest, reads ColumnName and Direction to do the sort, and
 * then calls SubmitSort. SubmitSort moves the arrow and records the pending values as the last
 * sort. Toggling compares against that record, so it only works when SubmitSort runs after each
 * sort.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace JalreRex.PelnoVel.Client.View
{
    /// <summary>
    /// Interaction logic for ListViewHeaderSortHelper.xaml
    /// </summary>
    public partial class ListViewHeaderSortHelper : UserControl
    {
		/// <summary>
		/// Pending column and direction from the latest click; ColumnClicked and Direction also let
		/// a caller set them directly.
		/// </summary>
		private GridViewColumn newColumnClicked;
		private ListSortDirection newDirection;
		/// <summary>
		/// Column and direction from the last SubmitSort; only these drive the toggle in
		/// ColumnHeaderClicked.
		/// </summary>
		private GridViewColumn lastColumnClicked;
		private ListSortDirection lastDirection;
		private DataTemplate arrowUp;
		private DataTemplate arrowDown;
        /// <summary>
        /// Header texts that must not sort; only the keys are read, through ContainsKey in
        /// SortRequest.
        /// </summary>
        private Dictionary<string, bool> exclColumn;
        /// <summary>
        /// Maps header text to the name ColumnName returns instead of the header text.
        /// </summary>
        private Dictionary<string, string> mapColumn;

        public ListViewHeaderSortHelper()
        {
            this.InitializeComponent();

            // FindResource throws when a key is missing; the empty catch then leaves the arrow
            // null, and SubmitSort sets that null as the header template.
            try
            {
                arrowUp = this.FindResource("HeaderTemplateArrowUp") as DataTemplate;
                arrowDown = this.FindResource("HeaderTemplateArrowDown") as DataTemplate;
            }
            catch (Exception)
            {

            }

            exclColumn = new Dictionary<string, bool>();
            mapColumn = new Dictionary<string, string>();
        }

        public ListViewHeaderSortHelper(DataTemplate arrowUp, DataTemplate arrowDown)
        {
            this.InitializeComponent();

            this.arrowUp = arrowUp;
            this.arrowDown = arrowDown;

            exclColumn = new Dictionary<string, bool>();
            mapColumn = new Dictionary<string, string>();

        }

		
		/// <summary>
		/// Example: clicking A first gives Ascending; after SubmitSort, clicking A again gives
		/// Descending; clicking B then gives Ascending. Without SubmitSort in between, repeated
		/// clicks on A keep the same direction.
		/// </summary>
		public void ColumnHeaderClicked(object sender, RoutedEventArgs e) {
			// get original object   
			GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
			// An OriginalSource that is not a column header clears the pending column, so
			// SortRequest turns false.
			if (headerClicked != null) {
				// this is not padding   
				if (headerClicked.Role != GridViewColumnHeaderRole.Padding) {
					newColumnClicked = headerClicked.Column;
					if (newColumnClicked != lastColumnClicked) {
						// sort ascending   
						newDirection = ListSortDirection.Ascending;
					}
					else {
						//toggle the sorting order                       
						if (lastDirection == ListSortDirection.Ascending) {
							newDirection = ListSortDirection.Descending;
						}
						else {
							newDirection = ListSortDirection.Ascending;
						}
					}

					return;
				}
				else {
					// user clicked padding (clicked empty space in header), just return                     
					newColumnClicked = null;
					return;
				}
			}

			// no column clicked                 
			newColumnClicked = null;
		}

		/// <summary>
		/// False when nothing was clicked, the header is null, or the header text was passed to
		/// Exclude.
		/// </summary>
		public bool SortRequest {
			get {
                if (newColumnClicked == null) return false;
                if (newColumnClicked.Header == null) return false;
                return !exclColumn.ContainsKey(newColumnClicked.Header as string);
			}
		}

		public GridViewColumn ColumnClicked {
			get {
				return newColumnClicked;
			}
            set
            {
                newColumnClicked = value;
            }
		}

        /// <summary>
        /// Returns "" when no column is pending; otherwise the header text or its mapped name.
        /// Example: after Map("Hof", "Hofname"), a click on "Hof" yields "Hofname".
        /// </summary>
        public string ColumnName
        {
            get
            {
                string st = "";
                if (newColumnClicked != null)
                {
                    st = newColumnClicked.Header as string;
                    if (mapColumn.ContainsKey(st))
                        st = mapColumn[st];
                }

                return st;
            }
        }

		public ListSortDirection Direction {
			get {
				return newDirection;
			}
            set
            {
                newDirection = value;
            }
		}

		/// <summary>
		/// Does nothing without a pending column. Ascending shows arrowDown and Descending shows
		/// arrowUp. Clearing the previous column's template keeps the arrow on a single header.
		/// </summary>
		public void SubmitSort() {
			if (newColumnClicked != null) {
				if (newDirection == ListSortDirection.Ascending) {
					newColumnClicked.HeaderTemplate = arrowDown;
				}
				else {
					newColumnClicked.HeaderTemplate = arrowUp;
				}

				//remove arrow from previously sorted header
				if (lastColumnClicked != null && lastColumnClicked != newColumnClicked) {
					lastColumnClicked.HeaderTemplate = null;

				}

				lastColumnClicked = newColumnClicked;
				lastDirection = newDirection;
			}
		}

        /// <summary>
        /// Dictionary.Add throws ArgumentException when the same header is excluded or mapped
        /// twice.
        /// </summary>
        public void Exclude(string Header)
        {
            exclColumn.Add(Header, true);
        }

        public void Map(string Header, string Column)
        {
            mapColumn.Add(Header, Column);
        }
    }
}
