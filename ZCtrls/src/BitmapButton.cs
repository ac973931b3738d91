#region using

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion using

namespace ZCtrls
{
    /// <summary>
    /// A button that paints the image of its state instead of the system's button face. A state
    /// image left null falls back to ImageNormal.
    /// </summary>
    public class BitmapButton : Button
    {
        /// <summary>
        /// The state set by mouse and enable events; focus is tracked apart from it, so a focused
        /// button can still be hovered or pressed.
        /// </summary>
        private BtnState btnState = BtnState.Normal;
        private bool focused;

        public Image ImageNormal { get; set; }
        public Image ImageMouseOver { get; set; }
        public Image ImagePressed { get; set; }
        public Image ImageFocused { get; set; }
        public Image ImageInactive { get; set; }

        public Color BorderColor { get; set; }
        public Color ImageBorderColor { get; set; }
        public bool ImageBorderEnabled { get; set; }
        public bool ImageDropShadow { get; set; }
        public bool TextDropShadow { get; set; }
        public Color InnerBorderColor { get; set; }
        public Color InnerBorderColor_Focus { get; set; }
        public Color InnerBorderColor_MouseOver { get; set; }
        public bool FocusRectangleEnabled { get; set; }
        public bool OffsetPressedContent { get; set; }
        public bool StretchImage { get; set; }

        private void SetState(BtnState state)
        {
            // A disabled button always records Inactive, whatever event asked, so hovering or
            // pressing it keeps the inactive image.
            btnState = Enabled ? state : BtnState.Inactive;
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Enabling goes back to Normal; disabling turns the same call into Inactive through
            // SetState.
            SetState(BtnState.Normal);
            base.OnEnabledChanged(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            SetState(BtnState.MouseOver);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            SetState(BtnState.Normal);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                SetState(BtnState.Pushed);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Any button's release ends the press; releasing outside the client area gives Normal
            // rather than MouseOver, e.g. x = 100 on a 40-pixel-wide button.
            SetState(ClientRectangle.Contains(e.Location) ? BtnState.MouseOver : BtnState.Normal);
            base.OnMouseUp(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            focused = true;
            Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            focused = false;
            Invalidate();
            base.OnLostFocus(e);
        }

        private Image StateImage()
        {
            Image image = null;
            // Priority is Inactive, Pushed, MouseOver, then focus, so ImageFocused shows only in
            // the Normal state.
            if (btnState == BtnState.Inactive)
                image = ImageInactive;
            else if (btnState == BtnState.Pushed)
                image = ImagePressed;
            else if (btnState == BtnState.MouseOver)
                image = ImageMouseOver;
            else if (focused)
                image = ImageFocused;
            return image ?? ImageNormal;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = ClientRectangle;
            // Everything is painted here, so the background is drawn first to clear the previous
            // state's image.
            OnPaintBackground(e);
            using (var pen = new Pen(BorderColor))
                g.DrawRectangle(pen, 0, 0, rect.Width - 1, rect.Height - 1);
            // Focus takes precedence over hover and press for the inner border colour.
            Color inner = focused ? InnerBorderColor_Focus
                : btnState == BtnState.MouseOver || btnState == BtnState.Pushed ? InnerBorderColor_MouseOver : InnerBorderColor;
            using (var pen = new Pen(inner))
                g.DrawRectangle(pen, 1, 1, rect.Width - 3, rect.Height - 3);

            // Pressed content shifts one pixel right and down.
            int offset = OffsetPressedContent && btnState == BtnState.Pushed ? 1 : 0;
            Image image = StateImage();
            if (image != null)
            {
                Rectangle imageRect = StretchImage ? rect
                    : new Rectangle((rect.Width - image.Width) / 2, (rect.Height - image.Height) / 2, image.Width, image.Height);
                imageRect.Offset(offset, offset);
                // The shadow is filled before the image, so only its one-pixel offset edge stays
                // visible.
                if (ImageDropShadow)
                    using (var shadow = new SolidBrush(Color.FromArgb(64, Color.Black)))
                        g.FillRectangle(shadow, imageRect.X + 1, imageRect.Y + 1, imageRect.Width, imageRect.Height);
                g.DrawImage(image, imageRect);
                if (ImageBorderEnabled)
                    using (var pen = new Pen(ImageBorderColor))
                        g.DrawRectangle(pen, imageRect.X, imageRect.Y, imageRect.Width - 1, imageRect.Height - 1);
            }

            if (!string.IsNullOrEmpty(Text))
            {
                Rectangle textRect = rect;
                textRect.Offset(offset, offset);
                if (TextDropShadow)
                {
                    Rectangle shadowRect = textRect;
                    shadowRect.Offset(1, 1);
                    // Alpha 64 of 255 gives a faint black shadow one pixel below and right of the
                    // text.
                    TextRenderer.DrawText(g, Text, Font, shadowRect, Color.FromArgb(64, Color.Black));
                }
                TextRenderer.DrawText(g, Text, Font, textRect, Enabled ? ForeColor : SystemColors.GrayText);
            }

            if (FocusRectangleEnabled && focused)
                ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(rect, -2, -2));
        }
    }
}
