/*
 * Base view model for one entry in the drawing parameters sheet. It holds its child parameter view
 * models, a tap command that raises Tapped, a selection flag and an icon kept in a thread-safe
 * field. The children come from a factory invoked once in the constructor. Dispose tears down the
 * command, each child and the icon field. Subclasses override OnTapPerformed and Dispose; the
 * shown subclasses call base.Dispose, and all but the toggle entry call base.OnTapPerformed.
 */
using System;
using System.Collections.Generic;

using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

using Core.Binding.Core;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public class DrawingParametersSheetParameterViewModel : ViewModel, IDrawingParametersSheetParameterViewModel
    {
        private readonly IMobileThreadSafeField<SheetDrawingParameterIcon> _icon;

        private bool _isSelected;

        public DrawingParametersSheetParameterViewModel(IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                        Func<IEnumerable<IParameterViewModel>> parameterViewModelFactory,
                                                        SheetDrawingParameterIcon icon,
                                                        IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                                        bool isGroupStarter = false)
        {
            // The factory is invoked exactly once. The sequence it returns is stored as is, and
            // Dispose later walks that same sequence.
            ContainedParameters = parameterViewModelFactory.Invoke();
            // Tapping runs OnTapPerformed, which subclasses may override to change what a tap
            // does.
            TapCommand = mobileRelayCommandFactory.Create(OnTapPerformed, null, true);

            IsGroupStarter = isGroupStarter;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;

            // The icon lives in a mutable thread-safe field so that subclasses can replace it
            // later through the protected setter.
            _icon = MobileThreadSafeFields.CreateMutable(this, icon);
        }

        public IEnumerable<IParameterViewModel> ContainedParameters { get; }
        public IMobileCommand TapCommand { get; }
        public bool IsGroupStarter { get; }

        public bool IsSelected
        {
            get => _isSelected;
            // Set by subclasses; the shape parameter, for example, mirrors the drawing's selected
            // shape here.
            set => SetProperty(ref _isSelected, value);
        }

        public event Action<IDrawingParametersSheetParameterViewModel> Tapped;

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public SheetDrawingParameterIcon Icon
        {
            get => _icon.Get();
            protected set => _icon.Set(value, nameof(Icon));
        }

        protected virtual void OnTapPerformed()
        {
            // Tapped may have no subscribers, so it is invoked null-conditionally.
            Tapped?.Invoke(this);
        }

        public virtual void Dispose()
        {
            TapCommand.Dispose();

            foreach (var parameter in ContainedParameters)
            {
                parameter.Dispose();
            }
            _icon.Dispose();
        }
    }
}
