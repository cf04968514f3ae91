using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

namespace RenneVo.DMS.ServiceClient.TextScraperService
{
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class TextScraperServiceClient : DuplexClientBase<ITextScraperService>, ITextScraperService
    {

        public TextScraperServiceClient(InstanceContext callbackInstance) :
            base(callbackInstance)
        {
        }

        public TextScraperServiceClient(InstanceContext callbackInstance, string endpointConfigurationName) :
            base(callbackInstance, endpointConfigurationName)
        {
        }

        public TextScraperServiceClient(InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) :
            base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }

        public TextScraperServiceClient(InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }

        public TextScraperServiceClient(InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(callbackInstance, binding, remoteAddress)
        {
        }

        public RenneVo.Common.TextResult ScrapeText(System.Drawing.Rectangle screenCoordinate)
        {
            return base.Channel.ScrapeText(screenCoordinate);
        }

        public RenneVo.Common.TextResult ScrapeAndFindRegex(System.Drawing.Rectangle screenCoordinate, string targetRegex)
        {
            return base.Channel.ScrapeAndFindRegex(screenCoordinate, targetRegex);
        }

        public RenneVo.Common.TextResult ScrapeAndFindText(System.Drawing.Rectangle screenCoordinate, string searchText)
        {
            return base.Channel.ScrapeAndFindText(screenCoordinate, searchText);
        }

        public void CloseService()
        {
            base.Channel.CloseService();
        }

        public void Ping()
        {
            base.Channel.Ping();
        }

        public void SetClientProcessID(int processID)
        {
            base.Channel.SetClientProcessID(processID);
        }

        public void SetConfiguration(RenneVo.Common.TextScraper.RedrawWindowType redrawType)
        {
            base.Channel.SetConfiguration(redrawType);
        }

        public void Subscribe(Guid subID)
        {
            base.Channel.Subscribe(subID);
        }

        public void UnSubscribe(Guid subID)
        {
            base.Channel.UnSubscribe(subID);
        }

        public void EnableLog(RenneVo.Common.Logger.MessageType types)
        {
            base.Channel.EnableLog(types);
        }

        public void DisableLog(RenneVo.Common.Logger.MessageType types)
        {
            base.Channel.DisableLog(types);
        }
    }
}
