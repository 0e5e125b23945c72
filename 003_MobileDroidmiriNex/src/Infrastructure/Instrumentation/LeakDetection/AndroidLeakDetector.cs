/*
 * Installs a StrictMode VM policy that caps how many live instances of the main activity and of
 * five app tab views may exist at once. Going over a cap is a violation. StrictMode writes it to
 * the system log and also hands it to MainActivityLeakDetectedListener through
 * MainActivityLeakDetectedExecutor. The constructor applies the policy, so creating the object is
 * all that is needed, and it replaces any VM policy set earlier.
 */
using Android.OS;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Views.Apps.ChatApp;
using Mobile.Droid.miriNex.Views.Apps.CopyApp;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs;
using Mobile.Droid.miriNex.Views.Blotter;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Environment = Android.OS.Environment;
using Java.Lang;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection
{
    public class AndroidLeakDetector
    {
        /// <summary>
        /// Up to four MainActivity instances are tolerated, and StrictMode reports when the count
        /// goes above that.
        /// </summary>
        private const int InstanceLimitForMainActivity = 4;
        /// <summary>
        /// Each of the five tab view types gets its own cap of twenty; the cap is not a total
        /// across the types.
        /// </summary>
        private const int InstanceLimitForFragments = 20;

        public AndroidLeakDetector()
        {
            var penaltyExecutor = new MainActivityLeakDetectedExecutor();
            var penaltyListener = new MainActivityLeakDetectedListener();

            var vmPolicy = new StrictMode.VmPolicy.Builder()
                                       .SetClassInstanceLimit(Class.FromType(typeof(MainActivity)), InstanceLimitForMainActivity)
                                       .SetClassInstanceLimit(Class.FromType(typeof(TradeAppView)), InstanceLimitForFragments)
                                       .SetClassInstanceLimit(Class.FromType(typeof(CopyAppView)), InstanceLimitForFragments)
                                       .SetClassInstanceLimit(Class.FromType(typeof(BlotterAppView)), InstanceLimitForFragments)
                                       .SetClassInstanceLimit(Class.FromType(typeof(FundsManagementAppView)), InstanceLimitForFragments)
                                       .SetClassInstanceLimit(Class.FromType(typeof(ChatAppView)), InstanceLimitForFragments)
                                       .PenaltyListener(penaltyExecutor, penaltyListener)
                                       .PenaltyLog()
                                       .Build();
            StrictMode.SetVmPolicy(vmPolicy);
        }
    }
}
