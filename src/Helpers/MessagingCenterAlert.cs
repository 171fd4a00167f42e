/*
 * MessagingCenterAlert carries the title, message and cancel text of an alert, plus an Action to
 * run once the alert has completed.
 */
using ResultatsLotoApp.Helpers;
using System;
using Xamarin.Forms;

namespace ResultatsLotoApp.Helpers
{
    public class MessagingCenterAlert
    {
        public static void Init()
        {
        }

        public string Title { get; set; }
        public string Message { get; set; }
        public string Cancel { get; set; }
        public Action OnCompleted { get; set; }
    }
}
