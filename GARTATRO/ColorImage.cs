using System.Drawing;

namespace GARTATRO
{
    /// <summary>
    /// Plain colour swatches (images/dynamic/RRGGBB.png) for the colour pickers.
    /// </summary>
    public static class ColorImage
    {
        /// <summary>
        /// A bitmap of the given size filled with one colour, given as hex without "#", for
        /// example "F3B200". The caller disposes it.
        /// </summary>
        public static Bitmap Create(string hexColor, int width, int height)
        {
            var img = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(img))
            using (var brush = new SolidBrush(ColorTranslator.FromHtml("#" + hexColor)))
            {
                g.FillRectangle(brush, 0, 0, width, height);
            }
            return img;
        }
    }
}
