using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SportsDriveRecorder.Tests.Controls
{
    // Raises a control's protected mouse and click handlers, as the window system would.
    internal static class Mouse
    {
        internal static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);

        internal static void Down(Control c, int x, int y) => Call(c, "OnMouseDown", Args(x, y));

        internal static void Move(Control c, int x, int y) => Call(c, "OnMouseMove", Args(x, y));

        internal static void Up(Control c, int x, int y) => Call(c, "OnMouseUp", Args(x, y));

        internal static void Drag(Control c, int x0, int y0, int x1, int y1)
        {
            Down(c, x0, y0);
            Move(c, x1, y1);
            Up(c, x1, y1);
        }

        // The controls that read the pointer from Cursor.Position: the cursor is put over the
        // client point first.
        internal static void ClickAt(Control c, int x, int y)
        {
            Cursor.Position = c.PointToScreen(new Point(x, y));
            Call(c, "OnClick", EventArgs.Empty);
        }

        private static MouseEventArgs Args(int x, int y) => new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
    }
}
