using System;
using System.Drawing;
using System.Windows.Forms;
using ZCtrls;
using Xunit;

namespace VideoDownloader.Tests
{
    public class BitmapButtonTests
    {
        /// <summary>
        /// Exposes the protected handlers so state changes can be driven without a window or real
        /// input.
        /// </summary>
        private class Probe : BitmapButton
        {
            public Color Painted()
            {
                using (var bitmap = new Bitmap(Width, Height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                        OnPaint(new PaintEventArgs(g, ClientRectangle));
                    // With a 40x40 button and 20x20 images, the centre pixel lies inside the
                    // centred image and away from both borders.
                    return bitmap.GetPixel(Width / 2, Height / 2);
                }
            }

            public void MouseIn() { OnMouseEnter(EventArgs.Empty); }
            public void Press() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); }
            public void Release(int x) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0)); }
            public void Focusing(bool on) { if (on) OnGotFocus(EventArgs.Empty); else OnLostFocus(EventArgs.Empty); }
        }

        private static Bitmap Filled(Color color)
        {
            var bitmap = new Bitmap(20, 20);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }

        [Fact]
        public void PaintsTheImageOfEachState()
        {
            var button = new Probe
            {
                Size = new Size(40, 40),
                ImageNormal = Filled(Color.Red),
                ImageMouseOver = Filled(Color.Lime),
                ImagePressed = Filled(Color.Blue),
                ImageFocused = Filled(Color.Yellow),
                ImageInactive = Filled(Color.Black)
            };
            Assert.Equal(Color.Red.ToArgb(), button.Painted().ToArgb());
            button.MouseIn();
            Assert.Equal(Color.Lime.ToArgb(), button.Painted().ToArgb());
            button.Press();
            Assert.Equal(Color.Blue.ToArgb(), button.Painted().ToArgb());
            // x = 100 is outside the 40-pixel-wide button, so release returns to Normal (red), not
            // MouseOver.
            button.Release(100);
            Assert.Equal(Color.Red.ToArgb(), button.Painted().ToArgb());
            button.Focusing(true);
            Assert.Equal(Color.Yellow.ToArgb(), button.Painted().ToArgb());
            button.Focusing(false);
            button.Enabled = false;
            Assert.Equal(Color.Black.ToArgb(), button.Painted().ToArgb());
            // Hovering while disabled must not leave the Inactive image.
            button.MouseIn();
            Assert.Equal(Color.Black.ToArgb(), button.Painted().ToArgb());

            button.Enabled = true;
            // A null state image falls back to ImageNormal.
            button.ImageMouseOver = null;
            button.MouseIn();
            Assert.Equal(Color.Red.ToArgb(), button.Painted().ToArgb());
        }
    }
}
