using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VelneVex.UI.Tools {

    /// <summary>
    /// Extension helpers that build and paint rounded rectangles. Each draw or fill call builds a
    /// temporary path and disposes it once painted.
    /// </summary>
    internal static class ExtendedGraphics {

        /// <summary>
        /// Create new rounded rectangle as GraphicsPath.
        /// </summary>
        /// <param name="bounds">Base rectangle to apply corners to.</param>
        /// <param name="radius">Curvature of corners of rounded rectangle.</param>
        /// <returns>The new rounded rectangle path.</returns>
        public static GraphicsPath RoundedRect(Rectangle bounds, int radius) {
            // Each corner arc is drawn in a square one diameter wide, moved to each corner in
            // turn. Example: bounds (0,0,100,40) with radius 8 gives 16x16 squares at (0,0),
            // (84,0), (84,24) and (0,24). Corners stay apart only while the diameter is no larger
            // than the shorter side.
            int diameter = radius * 2;
            Size size = new Size(diameter, diameter);
            Rectangle arc = new Rectangle(bounds.Location, size);
            GraphicsPath path = new GraphicsPath();
            // A zero radius would give zero-sized arc squares, so a plain rectangle is added
            // instead.
            if (radius == 0) {
                path.AddRectangle(bounds);
                return path;
            }
            // Arcs go clockwise from the top-left corner. GraphicsPath joins each arc to the next
            // with a straight line, and those lines form the top, right and bottom edges. Each
            // step moves only one coordinate, so the order of the X and Y changes matters.
            path.AddArc(arc, 180, 90);
            arc.X = bounds.Right - diameter;
            path.AddArc(arc, 270, 90);
            arc.Y = bounds.Bottom - diameter;
            path.AddArc(arc, 0, 90);
            arc.X = bounds.Left;
            path.AddArc(arc, 90, 90);
            // Closing the figure adds the left edge back to the first arc.
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Create new rounded rectangle as GraphicsPath.
        /// </summary>
        /// <param name="bounds">Base rectangle to apply corners to.</param>
        /// <param name="radius">Curvature of corners of rounded rectangle.</param>
        /// <returns>The new rounded rectangle path.</returns>
        public static GraphicsPath RoundedRect(RectangleF bounds, int radius) {
            // Same shape for float bounds. The radius stays an int, so the corner squares always
            // have whole-number sizes.
            int diameter = radius * 2;
            Size size = new Size(diameter, diameter);
            RectangleF arc = new RectangleF(bounds.Location, size);
            GraphicsPath path = new GraphicsPath();
            if (radius == 0) {
                path.AddRectangle(bounds);
                return path;
            }
            path.AddArc(arc, 180, 90);
            arc.X = bounds.Right - diameter;
            path.AddArc(arc, 270, 90);
            arc.Y = bounds.Bottom - diameter;
            path.AddArc(arc, 0, 90);
            arc.X = bounds.Left;
            path.AddArc(arc, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Draws new rounded rectangle on base graphic's surface.
        /// </summary>
        /// <param name="graphics">Base graphic instance.</param>
        /// <param name="pen">Pen to use.</param>
        /// <param name="bounds">Dimensions of rectangle.</param>
        /// <param name="cornerRadius">Desired curvature for corners. Use `0` to draw regular rectangle.</param>
        public static void DrawRoundedRectangle(this Graphics graphics, Pen pen, Rectangle bounds, int cornerRadius) {
            // Extension methods can be called on a null receiver, so the graphics object is
            // checked explicitly.
            if (graphics == null)
                throw new ArgumentNullException(nameof(graphics));
            if (pen == null)
                throw new ArgumentNullException(nameof(pen));
            using (GraphicsPath path = RoundedRect(bounds, cornerRadius))
                graphics.DrawPath(pen, path);
        }

        /// <summary>
        /// Draws new rounded rectangle on base graphic's surface.
        /// </summary>
        /// <param name="graphics">Base graphic instance.</param>
        /// <param name="pen">Pen to use.</param>
        /// <param name="bounds">Dimensions of rectangle.</param>
        /// <param name="cornerRadius">Desired curvature for corners. Use `0` to draw regular rectangle.</param>
        public static void DrawRoundedRectangle(this Graphics graphics, Pen pen, RectangleF bounds, int cornerRadius) {
            if (graphics == null)
                throw new ArgumentNullException(nameof(graphics));
            if (pen == null)
                throw new ArgumentNullException(nameof(pen));
            using (GraphicsPath path = RoundedRect(bounds, cornerRadius))
                graphics.DrawPath(pen, path);
        }

        /// <summary>
        /// Fills new rounded rectangle on base graphic's surface.
        /// </summary>
        /// <param name="graphics">Base graphic instance.</param>
        /// <param name="brush">Brush to use.</param>
        /// <param name="bounds">Dimensions of rectangle.</param>
        /// <param name="cornerRadius">Desired curvature for corners. Use `0` to fill regular rectangle.</param>
        public static void FillRoundedRectangle(this Graphics graphics, Brush brush, Rectangle bounds, int cornerRadius) {
            if (graphics == null)
                throw new ArgumentNullException(nameof(graphics));
            if (brush == null)
                throw new ArgumentNullException(nameof(brush));
            using (GraphicsPath path = RoundedRect(bounds, cornerRadius))
                graphics.FillPath(brush, path);
        }

        /// <summary>
        /// Fills new rounded rectangle on base graphic's surface.
        /// </summary>
        /// <param name="graphics">Base graphic instance.</param>
        /// <param name="brush">Brush to use.</param>
        /// <param name="bounds">Dimensions of rectangle.</param>
        /// <param name="cornerRadius">Desired curvature for corners. Use `0` to fill regular rectangle.</param>
        public static void FillRoundedRectangle(this Graphics graphics, Brush brush, RectangleF bounds, int cornerRadius) {
            if (graphics == null)
                throw new ArgumentNullException(nameof(graphics));
            if (brush == null)
                throw new ArgumentNullException(nameof(brush));
            using (GraphicsPath path = RoundedRect(bounds, cornerRadius))
                graphics.FillPath(brush, path);
        }

    }
}
