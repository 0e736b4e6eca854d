/*
 * Builds window shapes and outlines with GDI+. GetRegion makes a rectangle with its four corners
 * cut off diagonally, GetFilletRegion makes one with rounded corners, and DrawAround paints a
 * one-pixel chamfered border on a Graphics. The two Region builders each return a new Region built
 * from a polygon or arc path. DrawAround only paints and builds no shape.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using GARSAVO.LM.Utilities.Helpers;

namespace GARSAVO.LM.Utilities
{
    public class DrawRegion
    {
        /// <summary>
        /// 截取的图像边角。
        /// </summary>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        public static Region GetRegion(int w, int h, int region)
        {
            // Eight points walk clockwise from the top edge, cutting each corner by region pixels;
            // the bottom corners sit one pixel further in. Example with w=100, h=50, region=3:
            // (3,0), (97,0), (100,3), (100,46), (96,50), (4,50), (0,46), (0,3).
            Point point0 = new Point(region, 0);
            Point point1 = new Point(w - region, 0);
            Point point2 = new Point(w, region);
            Point point3 = new Point(w, h - region - 1);
            Point point4 = new Point(w - region - 1, h);
            Point point5 = new Point(1 + region, h);
            Point point6 = new Point(0, h - region - 1);
            Point point7 = new Point(0, region);

            GraphicsPath path = new GraphicsPath();
            Point[] points = { point0, point1, point2, point3, point4, point5, point6, point7 };
            path.AddPolygon(points);
            return new Region(path);
        }

        /// <summary>
        /// 得到图框圆角。
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="cornerRadius"></param>
        /// <returns></returns>
        public static Region GetFilletRegion(Rectangle rectangle, int cornerRadius)
        {
            GraphicsPath path = new GraphicsPath();
            // Each corner is a quarter arc inside a square of side cornerRadius*2, added clockwise
            // starting at the top-left, 180 to 270 degrees. The lines join the arcs, and
            // GraphicsPath also links each new segment to the previous end point. For a 100 by 50
            // rectangle at the origin with radius 5, the arcs sit in 10 by 10 squares at the
            // corners.
            path.AddArc(rectangle.X, rectangle.Y, cornerRadius * 2, cornerRadius * 2, 180F, 90F);
            path.AddLine(rectangle.X + cornerRadius, rectangle.Y, rectangle.Right - cornerRadius * 2, rectangle.Y);
            path.AddArc(rectangle.X + rectangle.Width - cornerRadius * 2, rectangle.Y, cornerRadius * 2, cornerRadius * 2, 270F, 90F); //右上圆弧
            path.AddLine(rectangle.Right, rectangle.Y + cornerRadius * 2, rectangle.Right, rectangle.Y + rectangle.Height - cornerRadius * 2);  //窗体右边边线
            path.AddArc(rectangle.X + rectangle.Width - cornerRadius * 2, rectangle.Y + rectangle.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0F, 90F); //右下圆弧
            path.AddLine(rectangle.Right - cornerRadius * 2, rectangle.Bottom, rectangle.X + cornerRadius * 2, rectangle.Bottom);   //窗体底部边线
            path.AddArc(rectangle.X, rectangle.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90F, 90F); //左下圆弧
            path.AddLine(rectangle.X, rectangle.Bottom - cornerRadius * 2, rectangle.X, rectangle.Y + cornerRadius * 2);
            // Closes the figure from the end of the left edge back to the start of the top-left
            // arc.
            path.CloseFigure();//闭合曲线 
            return new Region(path);
        }

        /// <summary>
        /// 圆角的边框。
        /// </summary>
        /// <param name="g"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        public static void DrawAround(Graphics g, int w, int h)
        {
            // Supplies a fixed default colour for the border.
            DrawAround(g, Color.FromArgb(113, 163, 255), w, h);
        }

        /// <summary>
        /// 画边框。
        /// </summary>
        /// <param name="g"></param>
        /// <param name="color"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        public static void DrawAround(Graphics g, Color color, int w, int h)
        {
            // The points lie on the last pixel row and column (w-1, h-1), so the outline stays
            // inside a w by h surface. Each corner is cut by one pixel.
            Point point0 = new Point(1, 0);
            Point point1 = new Point(w - 1, 0);
            Point point2 = new Point(w - 1, 1);
            Point point3 = new Point(w - 1, h - 1 - 1);
            Point point4 = new Point(w - 1 - 1, h - 1);
            Point point5 = new Point(1, h - 1);
            Point point6 = new Point(0, h - 1 - 1);
            Point point7 = new Point(0, 1);
            Point[] points = { point0, point1, point2, point3, point4, point5, point6, point7 };
            Pen pen = new Pen(color);
            for (int i = 0; i < points.Length; i++)
            {
                Point pt = points[i];
                // Connects each point to the next, and the last one back to the first, closing the
                // eight-sided outline.
                if (i == points.Length - 1)
                    pt = points[0];
                else
                    pt = points[i + 1];

                g.DrawLine(pen, points[i], pt);
            }
        }
    }
}
