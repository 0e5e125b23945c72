/*
 * Adds the Android-specific services to the shared binding setup. It runs the base Initialize
 * first and registers the reflection-based target binding factory last, after DoRegistrations.
 */
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Binding.Bindings.Target.Construction;
using Core.Binding.Core;
using Core.Binding.IoC;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using static Core.Binding.IoC.Mvx;

namespace Mobile.Droid.miriNex.Configuration
{
	public class DroidBindingInitializer : BindingInitializer
	{
		public override void Initialize()
		{
			base.Initialize();

			RegisterSingleton<IMvxMainThreadDispatcher>(new MvxAndroidMainThreadDispatcher());

			// Unlike the singleton registrations around it, this maps the interface to a class
			// rather than to one instance created here.
			RegisterType<IMvxBindingContext, MvxTaskBasedBindingContext>();
			RegisterSingleton<IMvxBindingContextStack<IMvxAndroidBindingContext>>(new MvxBindingContextStack<IMvxAndroidBindingContext>());

			DoRegistrations();

			RegisterSingleton<IReflectionBasedTargetBindingFactory>(new AndroidReflectionBasedTargetBindingFactory());
		}
	}
}
