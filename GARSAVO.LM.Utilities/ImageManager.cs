/*
 * Builds horizontally stretched skin images for controls and crops regions out of images with
 * GDI+. The two stretch methods share one scheme: the source's left and right halves are drawn at
 * natural size at the two ends, and the single pixel column at its center is stretched across the
 * gap, so edges keep their shape at any width. The remaining methods load a file and crop with
 * bounds clamping, returning null on failure.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace GARSAVO.LM.Utilities
{
    public class ImageManager
    {
        public static Image GetImageFromMap(Image image, int controlWidth)
        {
            // Example: a 20-pixel-wide source with controlWidth 100 puts source columns 0 to 9 at
            // x 0, stretches column 10 across x 10 to 90 (width 81), and draws columns 10 to 19 at
            // x 90, overlapping the strip by one pixel. The result keeps the source height.
            Image img = new Bitmap(controlWidth, image.Height);
            Graphics gs = Graphics.FromImage(img);
            gs.DrawImage(image, 0, 0, new Rectangle(0, 0, image.Width / 2, image.Height), GraphicsUnit.Pixel);
            using (ImageAttributes imageAttri = new ImageAttributes())
            {
                // TileFlipX makes edge interpolation sample mirrored copies of the one-pixel
                // column rather than blank space, so the stretched strip does not fade at its
                // ends.
                imageAttri.SetWrapMode(WrapMode.TileFlipX);
                gs.DrawImage(image, new Rectangle(image.Width / 2, 0, controlWidth - image.Width + 1, image.Height), image.Width / 2, 0, 1, image.Height, GraphicsUnit.Pixel, imageAttri);
            }
            gs.DrawImage(image, controlWidth - image.Width / 2, 0, new Rectangle(image.Width / 2, 0, image.Width / 2, image.Height), GraphicsUnit.Pixel);
            return img;
        }

        public static Image GetImageFromMapForHeaderSwitchBtn(Image image, Image imageLogo1, Image imageLogo2, int y1, int y2, int controlWidth)
        {
            Image img = new Bitmap(controlWidth, image.Height);
            Graphics gs = Graphics.FromImage(img);
            gs.DrawImage(image, new Rectangle(0, 0, image.Width / 2, image.Height), 0, 0, image.Width / 2, image.Height, GraphicsUnit.Pixel); ;
            using (ImageAttributes imageAttri = new ImageAttributes())
            {
                imageAttri.SetWrapMode(WrapMode.TileFlipX);
                gs.DrawImage(image, new Rectangle(image.Width / 2, 0, controlWidth - image.Width + 1, image.Height), image.Width / 2, 0, 1, image.Height, GraphicsUnit.Pixel, imageAttri);
            }
            gs.DrawImage(image, new Rectangle(controlWidth - image.Width / 2, 0, image.Width / 2, image.Height), image.Width / 2, 0, image.Width / 2, image.Height, GraphicsUnit.Pixel);

            // Logos are positioned with the background's size, not their own: the x offset is
            // (controlWidth - image.Width) / 2. The background is treated as three equal-height
            // bands: logo1, offset by y1, goes in the first and third, and logo2, offset by y2, in
            // the second.
            gs.DrawImage(imageLogo1, (controlWidth - image.Width) / 2, y1, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
            gs.DrawImage(imageLogo2, (controlWidth - image.Width) / 2, image.Height / 3 + y2, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
            gs.DrawImage(imageLogo1, (controlWidth - image.Width) / 2, image.Height * 2 / 3 + y1, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
            return img;
        }

        /// <summary>
        /// 获取指定图片
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Image GetImage(string path)
        {
            try
            {
                // Image.FromFile keeps the file locked until the returned image is disposed. Any
                // failure, such as a missing file or unsupported format, returns null.
                return Image.FromFile(path);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 从图片中截取指定区域的图片。
        /// </summary>
        /// <param name="image">原始图片。</param>
        /// <param name="x">截图的开始横坐标。</param>
        /// <param name="y">截图的开始纵坐标。</param>
        /// <param name="width">截取区域的宽度。</param>
        /// <param name="height">截取区域的高度。</param>
        /// <returns>截取后的图片。</returns>
        public static Image CutImage(Image image, int x, int y, int width, int height)
        {
            if (image == null)
            {
                return null;
            }

            if (x >= image.Width || y >= image.Height)
            {
                return null;
            }

            // A request covering the whole image returns the same instance, so the caller may get
            // back the object it passed in.
            if (x == 0 && y == 0 && width == image.Width && height == image.Height)
            {
                return image;
            }

            // Oversized regions are clamped to the edges: on a 100x50 image, x 80 with width 40
            // becomes width 20.
            if (x + width > image.Width)
            {
                width = image.Width - x;
            }
            if (y + height > image.Height)
            {
                height = image.Height - y;
            }

            try
            {
                // The copy is 24-bit RGB, so any alpha channel is lost. A width or height of zero
                // or less makes the Bitmap constructor throw, which returns null.
                Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.DrawImage(image, new Rectangle(0, 0, width, height), new Rectangle(x, y, width, height), GraphicsUnit.Pixel);
                }
                return bitmap;
            }
            catch
            {
                return null;
            }
        }
    }
}
