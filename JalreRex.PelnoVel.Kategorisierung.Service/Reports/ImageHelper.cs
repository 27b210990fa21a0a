/*
 * Loads an image file and returns its bytes, encoded in the format implied by the file name's
 * ending. An unknown ending or any failure while loading gives null.
 */
using System;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Web;

namespace JalreRex.PelnoVel.Kategorisierung.Service.Reports
{
    public class ImageHelper
    {
        public static byte[] GetImageFromFile(string fileName, bool relativePath = true)
        {
            System.Drawing.Imaging.ImageFormat format = null;
            
            // Only the end of the name is checked and no dot is required, case-insensitively, so
            // "photo.PNG" and "xpng" both match.
            if (fileName.EndsWith("gif", StringComparison.CurrentCultureIgnoreCase))
                format = System.Drawing.Imaging.ImageFormat.Gif;
            else if (fileName.EndsWith("png", StringComparison.CurrentCultureIgnoreCase))
                format = System.Drawing.Imaging.ImageFormat.Png;
            else if (fileName.EndsWith("jpg", StringComparison.CurrentCultureIgnoreCase))
                format = System.Drawing.Imaging.ImageFormat.Jpeg;
            else if (fileName.EndsWith("jpeg", StringComparison.CurrentCultureIgnoreCase))
                format = System.Drawing.Imaging.ImageFormat.Jpeg;
            else if (fileName.EndsWith("bmp", StringComparison.CurrentCultureIgnoreCase))
                format = System.Drawing.Imaging.ImageFormat.Bmp;
            else if (fileName.EndsWith("ico", StringComparison.CurrentCultureIgnoreCase))
                format = System.Drawing.Imaging.ImageFormat.Icon;
            else
                return null;            
            try
            {
                // Relative paths are resolved against the web application, so this branch needs an
                // active request. The image is disposed at once, which releases the file.
                using (Image img = Image.FromFile(relativePath ? HttpContext.Current.Server.MapPath(fileName) : fileName))
                    return ImageToBlob(img, format);
            }
            catch { }
            // Any exception ends here, such as a missing file, unreadable image data or a relative
            // path without a request.
            return null;
        }
    
        /// <summary>
        /// The image is saved again in the chosen format, so the bytes are a new encoding and not
        /// the file's original contents.
        /// </summary>
        private static byte[] ImageToBlob(Image img, ImageFormat f)
        {
            MemoryStream stream = new MemoryStream();
            img.Save(stream, f);
            return stream.ToArray();
        }
    }
}
