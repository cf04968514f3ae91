using RenneVo.Common;
using RenneVo.Common.Logger;
using System;
using System.ServiceModel;
using System.Drawing;

namespace RenneVo.DMS.Service.Plugins.Accessibility
{
    /// <summary>
    /// SessionMode.Required means a binding without sessions is rejected. The callback contract
    /// lets the service push log lines to clients.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IEventNotificationCallback), SessionMode = SessionMode.Required)]
    public interface IAccessibilityService
    {
        /// <summary>
        /// Scrape text from given coordinate
        /// </summary>
        /// <param name="screenCoordinate">
        /// Coordinate from which it scraps text.
        /// </param>
        [OperationContract]
        TextResult ScrapeText(Rectangle screenCoordinate);

        /// <summary>
        /// Scrapes all the elements within the specified coordinate and of the type which is passed in the
        /// control types.
        /// </summary>
        [OperationContract]
        TextResult ScrapeTextWithControlTypes(Rectangle screenCoordinate, string[] controlTypes);

        /// <summary>
        /// Scrape text from given coordinate and searches the matching results with regEx pattern.
        /// </summary>
        /// <param name="screenCoordinate">
        /// Coordinate from which it scraps text.
        /// </param>
        /// <param name="targetRegex">Regex pattern to search</param>
        [OperationContract]
        TextResult ScrapeAndFindRegex(Rectangle screenCoordinate, string targetRegex);

        /// <summary>
        /// Scrape text from given coordinate and searches the matching results with search text provided.
        /// </summary>
        /// <param name="screenCoordinate">
        /// Coordinate from which it scraps text.
        /// </param>
        /// <param name="searchText">Search text</param>
        [OperationContract]
        TextResult ScrapeAndFindText(Rectangle screenCoordinate, string searchText);

        /// <summary>
        /// Replaces the automation settings for every session, because the service is a single
        /// instance.
        /// </summary>
        [OperationContract]
        void SetAccessibilityConfiguration(AccessibilityConfiguration config);

        /// <summary>
        /// This method closes the accessibility service only.
        /// </summary>
        [OperationContract]
        void CloseService();

        /// <summary>
        /// This method will be used to check whether the sevice is running or not.
        /// </summary>
        [OperationContract]
        void Ping();

        /// <summary>
        /// Sets the processId of the client.
        /// </summary>
        [OperationContract]
        void SetClientProcessID(int processID);

        /// <summary>
        /// Registers this session's callback channel under subID so log messages are forwarded to
        /// it.
        /// </summary>
        [OperationContract]
        void Subscribe(Guid subID);

        /// <summary>
        /// Removes the subscription with this ID; an unknown ID is ignored.
        /// </summary>
        [OperationContract]
        void UnSubscribe(Guid subID);

        /// <summary>
        /// Adds the given message types to the forwarded output. The flag values combine as a mask.
        /// </summary>
        [OperationContract]
        void EnableLog(MessageType types);

        [OperationContract]
        void DisableLog(MessageType types);
    }

    /// <summary>
    /// One-way, so the service does not block on a slow client while it holds its subscriber lock.
    /// </summary>
    public interface IEventNotificationCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnSendLog(MessageType type, string message);
    }
}
