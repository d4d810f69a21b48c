/*
 * Receives any broadcast delivered to it and raises BroadcastReceived with empty arguments,
 * discarding the context and intent.
 */
#region Using Directives

using System;

using Android.Content;

#endregion

namespace TorsaBex.Classes.Utils
{
    [BroadcastReceiver]
    public class AndroidBroadcastReceiver : BroadcastReceiver
    {
        public event EventHandler BroadcastReceived;

        public override void OnReceive(Context context, Intent intent)
        {
            // Skips raising when nothing is subscribed.
            if (this.BroadcastReceived != null)
            {
                this.BroadcastReceived(this, EventArgs.Empty);
            }
        }
    }
}
