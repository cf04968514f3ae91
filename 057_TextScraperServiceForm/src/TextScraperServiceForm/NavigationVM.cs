/*
 * Declares a callback type that takes a single NavigationVM argument.
 */
using RenneVo.Common.ViewModel;

namespace TextScraperServiceForm
{
    public delegate void NavigationDelegate(NavigationVM navigation);
}
