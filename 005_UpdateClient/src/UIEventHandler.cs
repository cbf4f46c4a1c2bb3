using System;
using System.Windows.Forms;

namespace UpdateClient
{
    /// <summary>
    /// Added to an event as an EventHandler that runs the given handler on the control's UI thread.
    /// </summary>
    public class UIEventHandler
    {
        private readonly Control _control;
        private readonly EventHandler _handler;

        public UIEventHandler(Control control, EventHandler handler)
        {
            _control = control;
            _handler = handler;
        }

        public static implicit operator EventHandler(UIEventHandler uiEventHandler)
        {
            return uiEventHandler.Raise;
        }

        private void Raise(object sender, EventArgs e)
        {
            if (_control.InvokeRequired)
            {
                _control.BeginInvoke(_handler, sender, e);
            }
            else
            {
                _handler(sender, e);
            }
        }
    }
}
