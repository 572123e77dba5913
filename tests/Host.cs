using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// One form at a time: Windows Forms under Mono shares one driver between threads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CustomButtons.Tests
{
    /// <summary>
    /// Hosts a control on a white form the way a program does, raises the pointer events a user's
    /// mouse raises, and reads back what the control draws.
    /// </summary>
    static class Host
    {
        public static Form Show(Control control)
        {
            Form form = new Form { BackColor = Color.White, ClientSize = control.Size + new Size(20, 20) };
            form.Controls.Add(control);
            form.Show();
            return form;
        }

        #region Pointer

        public static void Enter(Control control)
        {
            Raise(control, "OnMouseEnter", EventArgs.Empty);
        }

        public static void Leave(Control control)
        {
            Raise(control, "OnMouseLeave", EventArgs.Empty);
        }

        public static void Move(Control control, int x, int y)
        {
            Raise(control, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x, y, 0));
        }

        public static void Down(Control control)
        {
            Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
        }

        public static void Up(Control control)
        {
            Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { e });
        }

        #endregion Pointer

        #region Fade

        /// <summary>
        /// Runs the control's own fade timer handler, as that many ticks of its timer would.
        /// </summary>
        public static void Tick(Control control, int count)
        {
            MethodInfo tick = control.GetType().GetMethod("timFade_Tick", BindingFlags.Instance | BindingFlags.NonPublic);
            for (int i = 0; i < count; i++)
            {
                tick.Invoke(control, new object[] { null, EventArgs.Empty });
            }
        }

        /// <summary>
        /// Lets the real fade timer run until the drawn control passes the check, for five seconds
        /// at most.
        /// </summary>
        public static void WaitUntil(Control control, Func<Bitmap, bool> drawn)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!drawn(Draw(control)))
            {
                Assert.True(clock.ElapsedMilliseconds < 5000, "the fade did not finish");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        #endregion Fade

        #region Pixels

        public static Bitmap Draw(Control control)
        {
            Bitmap image = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(image, new Rectangle(0, 0, control.Width, control.Height));
            return image;
        }

        public static bool Near(Color pixel, Color color, int tolerance)
        {
            return Math.Abs(pixel.R - color.R) <= tolerance && Math.Abs(pixel.G - color.G) <= tolerance
                && Math.Abs(pixel.B - color.B) <= tolerance;
        }

        /// <summary>
        /// The smallest rectangle that holds every pixel within 10 of the colour in each channel;
        /// empty when there is none.
        /// </summary>
        public static Rectangle Bounds(Bitmap image, Color color)
        {
            int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    if (Near(image.GetPixel(x, y), color, 10))
                    {
                        left = Math.Min(left, x);
                        top = Math.Min(top, y);
                        right = Math.Max(right, x + 1);
                        bottom = Math.Max(bottom, y + 1);
                    }
                }
            }
            return right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right, bottom);
        }

        public static bool Has(Bitmap image, Color color)
        {
            return !Bounds(image, color).IsEmpty;
        }

        #endregion Pixels
    }
}
