/*
 * Declares the duplex WCF contract of the OCR service and the one-way callback it uses to push log
 * messages to subscribed clients. Screen capture yields a ScreenSnap, which most recognition,
 * location, recheck and imaging operations take back as input together with an OCRInfo;
 * ClearImageFromCache takes one as well. Three operations follow the Begin/End asynchronous
 * pattern and the rest are synchronous, alongside configuration, status, ping, subscription and
 * log operations.
 */
using RenneVo.Common.Logger;
using RenneVo.SCARCommon;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Drawing;
using OCRResult = RenneVo.Common.OCRResult;

namespace RenneVo.DMS.Service.Plugins.OCR
{
    /// <summary>
    /// Each service namespace declares its own copy of this callback, so the service contracts do
    /// not share one callback type.
    /// </summary>
    public interface IEventNotificationCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnSendLog(MessageType type, string message);
    }

    /// <summary>
    /// SessionMode.Required means the endpoint needs a binding that supports sessions, which the
    /// duplex callback also relies on.
    /// </summary>
    [ServiceContract(CallbackContract =typeof(IEventNotificationCallback), SessionMode = SessionMode.Required)]
    public interface IOCRService
    {
        /// <summary>
        /// With AsyncPattern, WCF pairs BeginLocate with EndLocate by name and publishes them as
        /// one Locate operation; the End method carries no OperationContract of its own.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginLocate(Rectangle screenCoord, string targetRegex, AsyncCallback callback, object state);
        Rectangle[] EndLocate(IAsyncResult ar);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginRecognize(Rectangle screenCoord, AsyncCallback callback, object state);
        OCRResult EndRecognize(IAsyncResult ar);

        [OperationContract]
        ScreenSnap ScreenSnap(Rectangle screenCoordinate, TimeSpan timeOut, bool SmoothOffBeforeCapture = false);

        [OperationContract]
        Rectangle[] LocateRegEx(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, string targetRegex);

        [OperationContract]
        OCRResult RecognizeForOCRResult(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info);

        [OperationContract]
        OCRResult Recheck(ScreenSnap screenSnap, Rectangle location, OCRResult ocrResult, RecheckParameter[] parameters, OCRInfo info);

        [OperationContract]
        string RecognizeText(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info);

        [OperationContract]
        void ClearImageFromCache(ScreenSnap screenSnap);

        [OperationContract]
        Bitmap ScreenCapture(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info);

        /// <summary>
        /// The blob rectangles come back in the out list, which WCF returns in the reply together
        /// with the bitmap.
        /// </summary>
        [OperationContract]
        Bitmap ScreenCaptureAndShowBlobs(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, bool showBlobs, out List<Rectangle> blobList);

        [OperationContract]
        OCRResult ScreenCaptureAndRecognize(Rectangle screenCoordinate, OCRInfo info);

        /// <summary>
        /// Same Begin/End pairing as Locate, published as one RecognizeWithSCARInfo operation.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginRecognizeWithSCARInfo(Rectangle screenCoordinate, OCRInfo info, AsyncCallback callback, object state);
        OCRResult EndRecognizeWithSCARInfo(IAsyncResult ar);

        [OperationContract]
        void SetSmoothTextManually(bool isSetManually);

        [OperationContract]
        void SetSmoothText(bool isOn);

        [OperationContract]
        string[] GetTrainingFiles();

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
        [OperationContract]
        void SetMaxScreenSnaps(int num);

        [OperationContract]
        void SetMaxScreenInfos(int num);

        [OperationContract]
        void SetDataFolder(string dataFolder);

        [OperationContract]
        ServiceStatus GetServiceStatus();

        [OperationContract]
        void Subscribe(Guid subID);

        [OperationContract]
        void UnSubscribe(Guid subID);

        [OperationContract]
        void EnableLog(MessageType types);

        [OperationContract]
        void DisableLog(MessageType types);

        [OperationContract]
        Bitmap GetSourceImage(ScreenSnap screenSnap, OCRInfo info);

        [OperationContract]
        Bitmap GetOriginalImage(Rectangle screencoordinate, ScreenSnap screenSnap, OCRInfo info);
        [OperationContract]
        float GetZoomFactor(ScreenSnap screenSnap, OCRInfo info);

        [OperationContract]
        Bitmap ReduceColor(ScreenSnap screenSnap, OCRInfo info);

    }
}
