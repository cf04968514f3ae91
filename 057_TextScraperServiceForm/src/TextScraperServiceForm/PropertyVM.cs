/*
 * Declares a callback type that takes a single PropertyVM argument.
 */
using RenneVo.Common.ViewModel;

namespace TextScraperServiceForm
{
    public delegate void PropertyDelegate(PropertyVM property);
}
