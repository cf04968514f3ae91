/*
 * Declares the duplex WCF contract of the text scraper service, with scraping, configuration,
 * ping, subscription and log operations, plus the one-way callback that carries log messages to
 * subscribed clients.
 */
using RenneVo.Common;
using RenneVo.Common.Logger;
using RenneVo.Common.TextScraper;
using System;
using System.Drawing;
using System.ServiceModel;

namespace RenneVo.DMS.Service.Plugins.TextScraper
{
    public interface IEventNotificationCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnSendLog(MessageType type, string message);
    }
    [ServiceContract(CallbackContract = typeof(IEventNotificationCallback), SessionMode = SessionMode.Required)]
    public interface ITextScraperService
    {
        /// <summary>
        /// The fault contract lets a failing scrape reach the client as a typed
        /// FaultException&lt;TextResult&gt; whose detail is a TextResult.
        /// </summary>
        [FaultContract(typeof(TextResult))]
        [OperationContract]
        TextResult ScrapeText(Rectangle screenCoordinate);

        [FaultContract(typeof(TextResult))]
        [OperationContract]
        TextResult ScrapeAndFindRegex(Rectangle screenCoordinate, string targetRegex);

        [FaultContract(typeof(TextResult))]
        [OperationContract]
        TextResult ScrapeAndFindText(Rectangle screenCoordinate, string searchText);
        
        [OperationContract]
        void CloseService();

        [OperationContract]
        void Ping();

        /// <summary>
        /// Sets the processId of the client.
        /// </summary>
        [OperationContract]
        void SetClientProcessID(int processID);
        /// <summary>
        /// The redraw type is the only setting this contract lets a client change.
        /// </summary>
        [OperationContract]
        void SetConfiguration(RedrawWindowType redrawType);

        [OperationContract]
        void Subscribe(Guid subID);

        [OperationContract]
        void UnSubscribe(Guid subID);

        [OperationContract]
        void EnableLog(MessageType types);

        [OperationContract]
        void DisableLog(MessageType types);
    }
}
