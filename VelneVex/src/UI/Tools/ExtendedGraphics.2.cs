/*
 * Builds rounded-rectangle GraphicsPaths and adds Graphics extension methods that draw or fill
 * them. RoundedRect traces four quarter-circle arcs clockwise from the top-left corner. GDI+ joins
 * consecutive arcs with straight edges, and CloseFigure adds the last left edge. Each draw or fill
 * helper builds the path, renders it and disposes it. The Rectangle and RectangleF overloads share
 * the same logic.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VelneVex.UI.Tools
{
    static class ExtendedGraphics
    {
        public static GraphicsPath RoundedRect(Rectangle bounds, int radius)
        {
            // Each corner arc is drawn inside a diameter-sized square. For example, radius 4 on
            // bounds (0,0,100,20) puts 8x8 squares at (0,0), (92,0), (92,12) and (0,12).
            int diameter = radius * 2;
            Size size = new Size(diameter, diameter);
            Rectangle arc = new Rectangle(bounds.Location, size);
            GraphicsPath path = new GraphicsPath();

            // A zero radius would give zero-size arcs, so a plain rectangle is added instead.
            if (radius == 0)
            {
                path.AddRectangle(bounds);
                return path;
            }

            // top left arc  
            path.AddArc(arc, 180, 90);

            // top right arc  
            arc.X = bounds.Right - diameter;
            // GDI+ angles run clockwise from the positive x axis: 180 to 270 is top-left, 270 to
            // 360 is top-right, 0 to 90 is bottom-right and 90 to 180 is bottom-left.
            path.AddArc(arc, 270, 90);

            // bottom right arc  
            arc.Y = bounds.Bottom - diameter;
            path.AddArc(arc, 0, 90);

            // bottom left arc 
            arc.X = bounds.Left;
            path.AddArc(arc, 90, 90);

            // Closing the figure draws the left edge back up to where the top-left arc starts.
            path.CloseFigure();
            return path;
        }

        public static GraphicsPath RoundedRect(RectangleF bounds, int radius)
        {
            // Even for float bounds, the corner squares have whole-number sizes because the radius
            // is an int.
            int diameter = radius * 2;
            Size size = new Size(diameter, diameter);
            RectangleF arc = new RectangleF(bounds.Location, size);
            GraphicsPath path = new GraphicsPath();

            if (radius == 0)
            {
                path.AddRectangle(bounds);
                return path;
            }

            // top left arc  
            path.AddArc(arc, 180, 90);

            // top right arc  
            arc.X = bounds.Right - diameter;
            path.AddArc(arc, 270, 90);

            // bottom right arc  
            arc.Y = bounds.Bottom - diameter;
            path.AddArc(arc, 0, 90);

            // bottom left arc 
            arc.X = bounds.Left;
            path.AddArc(arc, 90, 90);

            path.CloseFigure();
            return path;
        }

        public static void DrawRoundedRectangle(this Graphics graphics, Pen pen, Rectangle bounds, int cornerRadius)
        {
            // The explicit checks raise ArgumentNullException with the parameter name before any
            // GDI+ call is made.
            if (graphics == null) { throw new System.ArgumentNullException("graphics"); }
            if (pen == null) { throw new System.ArgumentNullException("pen"); }
            // The path holds GDI+ resources, so it is disposed as soon as it has been drawn.
            using (var path = RoundedRect(bounds, cornerRadius))
            {
                graphics.DrawPath(pen, path);
            }
        }

        public static void DrawRoundedRectangle(this Graphics graphics, Pen pen, RectangleF bounds, int cornerRadius)
        {
            if (graphics == null) { throw new System.ArgumentNullException("graphics"); }
            if (pen == null) { throw new System.ArgumentNullException("pen"); }
            using (var path = RoundedRect(bounds, cornerRadius))
            {
                graphics.DrawPath(pen, path);
            }
        }

        public static void FillRoundedRectangle(this Graphics graphics, Brush brush, Rectangle bounds, int cornerRadius)
        {
            if (graphics == null) { throw new System.ArgumentNullException("graphics"); }
            if (brush == null) { throw new System.ArgumentNullException("brush"); }
            using (var path = RoundedRect(bounds, cornerRadius))
            {
                graphics.FillPath(brush, path);
            }
        }

        public static void FillRoundedRectangle(this Graphics graphics, Brush brush, RectangleF bounds, int cornerRadius)
        {
            if (graphics == null) { throw new System.ArgumentNullException("graphics"); }
            if (brush == null) { throw new System.ArgumentNullException("brush"); }
            using (var path = RoundedRect(bounds, cornerRadius))
            {
                graphics.FillPath(brush, path);
            }
        }
    }

}
