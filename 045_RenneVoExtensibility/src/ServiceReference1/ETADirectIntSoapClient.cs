using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Diagnostics;
using System.Windows.Forms;
namespace RenneVo.Extensibility.ServiceReference1
{
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ETADirectIntSoapClient : ClientBase<ETADirectIntSoap>, ETADirectIntSoap
    {

        public ETADirectIntSoapClient()
        {
        }

        public ETADirectIntSoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public ETADirectIntSoapClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ETADirectIntSoapClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ETADirectIntSoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public string ETADirectJobImport()
        {
            return base.Channel.ETADirectJobImport();
        }
    }
}
