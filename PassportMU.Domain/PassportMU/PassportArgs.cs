/*
 * Event data carrying one updated flag, false unless a caller sets it.
 */
using System;

namespace PassportMU
{
    public class PassportArgs : EventArgs
    {
        private bool _updated;
        public bool IsUpdated
        {
            get { return _updated; }
            set { _updated = value; }
        }
    }
}
