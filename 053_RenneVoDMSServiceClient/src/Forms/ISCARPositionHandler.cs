/*
 * Contract for objects that report their current location as a Rectangle.
 */
using System.Drawing;

namespace RenneVo.DMS.ServiceClient.Forms
{
    public interface ISCARPositionHandler
    {
        Rectangle GetCurrentLocation();
    }
}
