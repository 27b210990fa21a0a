/*
 * Backs a signature pad drawn on an InkCanvas that the view assigns to Unterschrift. ClearCommand
 * removes every stroke, UndoCommand removes the last stroke in the collection, and SaveFileCommand
 * renders the canvas, crops it to the union of the stroke bounds plus a margin, writes it as PNG
 * to ctrl.SignFileName and then calls ctrl.UploadSignFile. The header text comes from
 * ctrl.Kategorisierung, and KategorisierungChanged must be called after that selection changes so
 * bound views refresh.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace JalreRex.PelnoVel.Client.ViewModel
{
    public class InkSignViewModel : AccessControlViewModel
    {
        #region member fields

        private RelayCommand clearCommand;
        private RelayCommand undoCommand;
        private RelayCommand saveFileCommand;


        private Controller ctrl;

        /// <summary>
        /// The initial value of 2 is only stored; the canvas drawing attributes change only when
        /// the PenWidth setter runs.
        /// </summary>
        int penWidth;


        #endregion

        #region constructor
        public InkSignViewModel(Controller ctrl)
            : base(null)
        {
            this.ctrl = ctrl;

            penWidth = 2;
        }
        #endregion

        #region properties       

        public int PenWidth
        {
            get { return penWidth; }
            set
            {
                penWidth = value;

                OnPropertyChanged("PenWidth");

                // The catch keeps the setter from throwing while Unterschrift has not been
                // assigned yet; the new value stays stored either way.
                try
                {
                    Unterschrift.DefaultDrawingAttributes.Width = value;

                    Unterschrift.DefaultDrawingAttributes.Height = value;
                }
                catch { }
            }
        }


        public void KategorisierungChanged()
        {
            OnPropertyChanged("Kategorisierung");
            OnPropertyChanged("KategorisierungInfo");
        }


        public ErmittlungenModel Kategorisierung
        {
            get { return ctrl.Kategorisierung; }
        }


        public string KategorisierungInfo
        {
            get
            {
                if (Kategorisierung == null)
                    return "Keine Beratung oder Kategorisierung ausgewählt";

                // Without an inner categorization object only the fixed prefix is returned; with
                // the inner flag true the result continues with Kategorisierung, then the
                // Kennziffer, the Hofname and today's date in short format.
                string erg = "Unterschrift zur ";
                if (Kategorisierung.IsKategorisierung && Kategorisierung.Kategorisierung != null)
                {
                    if (Kategorisierung.Kategorisierung.Kategorisierung)
                        erg += "Kategorisierung";
                    else
                        erg += "Beratung";

                    erg += string.Format(" des Betriebs {0}: {1}, am {2}",
                        Kategorisierung.Kennziffer, Kategorisierung.Hofname,
                        System.DateTime.Today.ToShortDateString());
                }

                return erg;
            }
        }


        public InkCanvas Unterschrift { get; set; }
        #endregion

        #region methods

        private void Clear()
        {
            Stroke st = null;
            // Strokes are copied out first because removing from the collection while enumerating
            // it would throw.
            List<Stroke> items = new List<Stroke>();
            foreach (Stroke s in Unterschrift.Strokes)
            {
                st = s;
                if (st != null)
                {
                    items.Add(st);
                }
            }

            foreach (Stroke s in items)
            {
                Unterschrift.Strokes.Remove(s);
            }
        }


        private void Undo()
        {
            Stroke st = null;
            // After the loop st holds the last stroke in collection order; an empty canvas leaves
            // it null and nothing is removed.
            foreach (Stroke s in Unterschrift.Strokes)
            {
                st = s;
                if (st != null)
                {
                    st = s;
                }
            }
            if (st != null)
            {
                Unterschrift.Strokes.Remove(st);
            }
        }


        private void SaveFile()
        {
            int width = (int)Unterschrift.RenderSize.Width;
            int height = (int)Unterschrift.RenderSize.Height;

            // The whole canvas is rendered at 96 DPI, so one pixel equals one device-independent
            // unit and the stroke bounds can serve as pixel coordinates.
            RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap(width, height, 96, 96, System.Windows.Media.PixelFormats.Default);
            renderTargetBitmap.Render(Unterschrift);

            Rect rect = new Rect();
            Stroke st = null;

            foreach (Stroke s in Unterschrift.Strokes)
            {
                // find first (and others) stroke 
                st = s;
                if (st != null)
                {
                    // defining image rec
                    if (rect.Height == 0 && rect.Width == 0)
                    {
                        rect.X = st.GetBounds().X;
                        rect.Y = st.GetBounds().Y;
                        rect.Width = st.GetBounds().Width;
                        rect.Height = st.GetBounds().Height;
                    }
                    else
                    {
                        // next strokes are unioned to previous bounds, that image frame is increasing 
                        // with (X+Width+Y+Height)
                        rect.Union(st.GetBounds());
                    }

                }
            }

            // Bounds reaching left of or above the canvas abort the save with a message.
            if (rect.X < 0 || rect.Y < 0)
            {
                MessageBox.Show("Die Unteschrift liegt teilweise außerhalb der Schreibfläche! Sie kann in dieser Form nicht gespeichert werden.");
                return;
            }
            // Drawings of 50 units or less in either direction, including an empty canvas, are not
            // saved and show no message.
            if (rect.Width > 50 && rect.Height > 50)
            {
                // Adds a 10-unit margin on each side, trimmed at the canvas edges. Example: X
                // 30.7, Y 5, width 100.4, height 60 on a canvas 130 wide and taller than 85 give
                // (30, 5, 120, 80), then X becomes 20, Y stays 5, and width shrinks to 110 so 20 +
                // 110 fits.
                Int32Rect bounds = new Int32Rect((int)rect.X, (int)rect.Y, (int)rect.Width + 20, (int)rect.Height + 20);
                if (bounds.X > 10)
                    bounds.X -= 10;
                if (bounds.Y > 10)
                    bounds.Y -= 10;
                if (bounds.X + bounds.Width > width)
                    bounds.Width = width - bounds.X;
                if (bounds.Y + bounds.Height > height)
                    bounds.Height = height - bounds.Y;

                CroppedBitmap croppedBitmap = new CroppedBitmap(renderTargetBitmap, bounds);
                var pngImg = new PngBitmapEncoder();

                pngImg.Frames.Add(BitmapFrame.Create(croppedBitmap));


                try
                {
                    // The using block closes the file before UploadSignFile runs, so the PNG is
                    // complete on disk; a failure in either step is shown in a message box.
                    using (var fileStream = File.Create(ctrl.SignFileName))
                    {
                        pngImg.Save(fileStream);
                    }

                    ctrl.UploadSignFile();
                }
                catch (System.Exception e)
                {

                    MessageBox.Show(string.Format("Die Unteschrift konnte nicht gespeichert werden: {0}", e.Message));
                }
            }

        }

        public ICommand ClearCommand
        {
            get
            {
                if (clearCommand == null)
                {
                    // Commands are created on first access and reused afterwards.
                    clearCommand = new RelayCommand(param => Clear());
                }
                return clearCommand;
            }
        }

        public ICommand UndoCommand
        {
            get
            {
                if (undoCommand == null)
                {
                    undoCommand = new RelayCommand(param => Undo());
                }
                return undoCommand;
            }
        }

        public ICommand SaveFileCommand
        {
            get
            {
                if (saveFileCommand == null)
                {
                    saveFileCommand = new RelayCommand(param => SaveFile());
                }
                return saveFileCommand;
            }
        }

        #endregion
    }
}
