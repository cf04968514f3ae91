using RenneVo.Common.ViewModel;
using RenneVo.Services.ServicePortTypes.ScreenCalibration;

namespace TextScraperServiceForm
{
    /// <summary>
    /// Signature for handlers that receive the NavigationVM raising the event.
    /// </summary>
    public delegate void NavigationDelegate(NavigationVM navigation);
}
