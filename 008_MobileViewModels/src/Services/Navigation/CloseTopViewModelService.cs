/*
 * Closes the view model currently on top through the navigation service, but only when its type
 * exactly matches the type the caller passes. On a mismatch it logs a developer error naming both
 * types and returns without closing. A caller whose view model is no longer on top therefore
 * closes nothing.
 */
using System;
using Mobile.ViewModels.Base;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using IocRegistration = Core.Container.Attributes.ExportAttribute;

namespace Mobile.ViewModels.Services.Navigation
{
    [IocRegistration(typeof(ICloseTopViewModelService))]
    public class CloseTopViewModelService : ICloseTopViewModelService
    {
        #region Construction

        public CloseTopViewModelService(ITopViewModelService topViewModelService, INavigationService navigationService)
        {
            _topViewModelService = topViewModelService;
            _navigationService = navigationService;
        }

        #endregion

        #region ICloseTopViewModelService

        public void CloseTopViewModel(Type topViewModelType)
        {
            // This is an exact type comparison: a subclass of the expected type does not match,
            // and a null current type never equals a non-null argument.
            if (_topViewModelService.TypeOfNavigatableViewModel != topViewModelType)
            {
                _logger.DevError($"Cannot close top view model. Expected: {topViewModelType.Name}, actual: {_topViewModelService.TypeOfNavigatableViewModel?.Name}. Seems that invocator has memory leaks");
                return;
            }

            _navigationService.Close(_topViewModelService.NavigatableViewModel.NotNull());
        }

        #endregion
        
        #region Properties

        private readonly INavigationService _navigationService;
        private readonly ITopViewModelService _topViewModelService;

        #endregion

        #region Fields

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CloseTopViewModelService");

        #endregion
    }
}
