/*
 * Backs a signature pad on a plain Canvas, where each stroke is a Polyline child; other children
 * are ignored by every command. ClearCommand removes all Polyline children, UndoCommand removes
 * the last one, and SaveFileCommand crops the rendered canvas to the union of the polyline bounds
 * plus a margin, writes it as PNG to ctrl.SignFileName and then calls ctrl.UploadSignFile.
 * KategorisierungChanged must be called after ctrl.Kategorisierung changes so the header text
 * refreshes, and since the base list is null, callers set this panel's visibility directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace JalreRex.PelnoVel.Client.ViewModel
{
    public class UnterschriftViewModel : AccessControlViewModel
    {
        #region member fields

        private RelayCommand clearCommand;
        private RelayCommand undoCommand;
        private RelayCommand saveFileCommand;


        private Controller ctrl;

        int penWidth;


        #endregion

        #region constructor
        public UnterschriftViewModel(Controller ctrl)
            : base(null)
        {
            this.ctrl = ctrl;

            penWidth = 2;
        }
        #endregion

        #region properties       

        /// <summary>
        /// Only stored and announced; nothing here applies it to the canvas, so any effect comes
        /// from bindings.
        /// </summary>
        public int PenWidth
        {
            get { return penWidth; }
            set
            {
                penWidth = value;
                OnPropertyChanged("PenWidth");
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

                string erg = "Unterschrift zur ";
                // If IsKategorisierung is false or the inner object is null, only the fixed prefix
                // comes back; with the inner flag false the text names a Beratung, followed by
                // Kennziffer, Hofname and today's short date.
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


        public Canvas Unterschrift { get; set; }
        #endregion

        #region methods

        private void Clear()
        {
            Polyline polyline = null;
            // Polylines are collected first because Children cannot be changed while it is being
            // enumerated.
            List<Polyline> items = new List<Polyline>();
            foreach (object o in Unterschrift.Children)
            {
                polyline = o as Polyline;
                if (polyline != null)
                {
                    items.Add(polyline);
                }
            }

            foreach (Polyline poly in items)
            {
                Unterschrift.Children.Remove(poly);
            }
        }


        private void Undo()
        {
            // Ends up holding the last Polyline in child order, skipping other element types; with
            // none present nothing is removed.
            Polyline polyline = null;
            foreach (object o in Unterschrift.Children)
            {
                Polyline lineSegment = o as Polyline;
                if (lineSegment != null)
                {
                    polyline = lineSegment;
                }
            }
            if (polyline != null)
            {
                Unterschrift.Children.Remove(polyline);
            }
        }


        private void SaveFile()
        {
            int width = (int)Unterschrift.RenderSize.Width;
            int height = (int)Unterschrift.RenderSize.Height;

            Rect rect = new Rect();
            Polyline polyline = null;

            foreach (object o in Unterschrift.Children)
            {
                // find first (and others) stroke 
                polyline = o as Polyline;
                if (polyline != null)
                {
                    // defining image rec
                    if (rect.Height == 0 && rect.Width == 0)
                    {
                        rect.X = polyline.RenderedGeometry.Bounds.X;
                        rect.Y = polyline.RenderedGeometry.Bounds.Y;
                        rect.Width = polyline.RenderedGeometry.Bounds.Width;
                        rect.Height = polyline.RenderedGeometry.Bounds.Height;
                    }
                    else
                    {
                        // next strokes are unioned to previous bounds, that image frame is increasing 
                        // with (X+Width+Y+Height)
                        rect.Union(polyline.RenderedGeometry.Bounds);
                    }

                }
            }

            // A negative left or top edge aborts with a message and nothing is written.
            if (rect.X < 0 || rect.Y < 0)
            {
                MessageBox.Show("Die Unteschrift liegt teilweise außerhalb der Schreibfläche! Sie kann in dieser Form nicht gespeichert werden.");
                return;
            }
            // Unless both sides exceed 50 units, including when there are no polylines, the method
            // returns without a message.
            if (rect.Width > 50 && rect.Height > 50)
            {
                // Pads 10 units per side, clamped to the canvas. Example: X 5.9, Y 40.2, width
                // 200, height 80 on a canvas wider than 225 and 120 high give (5, 40, 220, 100); X
                // stays 5 because it is not above 10, Y becomes 30, and height shrinks to 90 so 30
                // + 90 fits.
                Int32Rect bounds = new Int32Rect((int)rect.X, (int)rect.Y, (int)rect.Width + 20, (int)rect.Height + 20);
                if (bounds.X > 10)
                    bounds.X -= 10;
                if (bounds.Y > 10)
                    bounds.Y -= 10;
                if (bounds.X + bounds.Width > width)
                    bounds.Width = width - bounds.X;
                if (bounds.Y + bounds.Height > height)
                    bounds.Height = height - bounds.Y;

                // Rendering happens only after the size checks pass; at 96 DPI one pixel matches
                // one unit, so the crop rectangle lines up with canvas coordinates.
                RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap(width, height, 96, 96, System.Windows.Media.PixelFormats.Default);
                renderTargetBitmap.Render(Unterschrift);


                CroppedBitmap croppedBitmap = new CroppedBitmap(renderTargetBitmap, bounds);
                var pngImg = new PngBitmapEncoder();

                pngImg.Frames.Add(BitmapFrame.Create(croppedBitmap));


                try
                {
                    // The PNG is fully written and the file closed before UploadSignFile runs; an
                    // exception from either step is reported in a message box instead of
                    // propagating.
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
                    // Created once on first access, so later bindings receive the same command
                    // instance.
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
