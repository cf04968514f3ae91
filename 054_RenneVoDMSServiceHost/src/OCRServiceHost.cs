/*
 * Configures the base named-pipe host for the OCR service with its pipe address prefix, contract
 * and implementation type, which the base constructor reads.
 */
using System;
using RenneVo.DMS.Service.Plugins.OCR;

namespace RenneVo.DMS.ServiceHost
{
    class OCRServiceHost : BaseServiceHost
    {
        public override string Uri
        {
            get { return @"net.pipe://localhost/RenneVo.DMS.OCRService"; }
        }

        public override Type ServiceContract
        {
            get { return typeof(IOCRService); }
        }

        public override Type ServiceType
        {
            get { return typeof(OCRService); }
        }
    }
}
