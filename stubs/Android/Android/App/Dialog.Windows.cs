// Stand-in for the Android device and its .NET bindings: the dialogs the device shows, and their dismissal.
using System;
using System.Collections.Generic;
using Android.Views;

namespace Android.App
{
    public partial class Dialog
    {
        private static readonly List<Dialog> _shown = new List<Dialog>();

        public event EventHandler DismissEvent;

        /// <summary>
        /// The stand-in's record of the dialogs showing, oldest first, for the host to see.
        /// </summary>
        public static IReadOnlyList<Dialog> Shown => _shown.ToArray();

        /// <summary>
        /// The dialog's window content.
        /// </summary>
        public View Content => _content;
    }
}
