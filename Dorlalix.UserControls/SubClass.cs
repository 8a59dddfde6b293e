using System;
using System.Windows.Forms;

namespace Dorlalix.UserControls
{
    /// <summary>
    /// Listens to the messages of a window it does not own. A handler that returns non-zero has
    /// handled the message; otherwise the message goes on to the window's own processing.
    /// </summary>
    public class SubClass : NativeWindow
    {
        public delegate int SubClassWndProcEventHandler(ref Message m);

        public event SubClassWndProcEventHandler SubClassedWndProc;

        public SubClass(IntPtr handle, bool subClass)
        {
            if (subClass)
            {
                AssignHandle(handle);
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (SubClassedWndProc == null || SubClassedWndProc(ref m) == 0)
            {
                base.WndProc(ref m);
            }
        }
    }
}
