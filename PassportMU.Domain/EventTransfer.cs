/*
 * Lets callers announce a medical-devices change: IsMedDevicesChanged raises RaiseMedDevicesEvent
 * with new PassportArgs whose IsUpdated stays false.
 */
using System;

namespace PassportMU.Domain
{
    public class EventTransfer
    {
        public event EventHandler<PassportArgs> RaiseMedDevicesEvent;

        public void IsMedDevicesChanged()
        {
            this.OnRaiseMedicalDevicesEvent(new PassportArgs());
        }

        protected void OnRaiseMedicalDevicesEvent(PassportArgs e)
        {
            // The delegate is copied to a local first, so an unsubscribe between the null check
            // and the call cannot leave a null delegate to invoke.
            EventHandler<PassportArgs> handler = this.RaiseMedDevicesEvent;

            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
