/*
 * Event data for a failed ad load, holding a settable error message.
 */
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad failed to load event specific args.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Message stays null until something sets it.
        /// </summary>
        public AdFailedToLoadEventArgs()
        {
        }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        public string Message
        {
            get;
            set;
        }
    }
}
