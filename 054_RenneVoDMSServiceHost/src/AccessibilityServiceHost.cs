/*
 * Configures the base named-pipe host for the accessibility service by supplying its pipe address
 * prefix, contract interface and implementing class, which the base constructor reads.
 */
using System;
using RenneVo.DMS.Service.Plugins.Accessibility;

namespace RenneVo.DMS.ServiceHost
{
    class AccessibilityServiceHost : BaseServiceHost
    {
        public override string Uri
        {
            get { return @"net.pipe://localhost/RenneVo.DMS.AccessibilityService"; }
        }

        public override Type ServiceContract
        {
            get { return typeof(IAccessibilityService); }
        }

        public override Type ServiceType
        {
            get { return typeof(AccessibilityService); }
        }
    }
}
