/*
 * A minimal progress bar that repaints only when Current or Maximum actually changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UpdateClient
{
    /// <summary>
    /// Draws Current of Maximum as a bar.
    /// </summary>
    public class XProgressControl : Control
    {
        private long _current;
        private long _maximum = 100;

        public XProgressControl()
        {
            // Double buffering avoids flicker on frequent repaints; ResizeRedraw repaints on
            // resize because the bar width depends on Width.
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public long Current
        {
            get { return _current; }
            set
            {
                if (_current != value)
                {
                    _current = value;
                    Invalidate();
                }
            }
        }

        public long Maximum
        {
            get { return _maximum; }
            set
            {
                if (_maximum != value)
                {
                    _maximum = value;
                    Invalidate();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(SystemColors.Window);
            // A Maximum of zero or less draws no bar and avoids division by zero.
            if (_maximum > 0)
            {
                // Current is clamped to 0..Maximum, then multiplied before dividing, in long:
                // Width 200, Current 30, Maximum 120 gives 6000/120 = 50 pixels.
                int width = (int)(Width * Math.Max(0, Math.Min(_current, _maximum)) / _maximum);
                e.Graphics.FillRectangle(SystemBrushes.Highlight, 0, 0, width, Height);
            }
            ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.SunkenOuter);
        }
    }
}
