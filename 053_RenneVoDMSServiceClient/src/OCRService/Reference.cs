namespace RenneVo.DMS.ServiceClient.OCRService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OCRService.IOCRService", CallbackContract=typeof(RenneVo.DMS.ServiceClient.OCRService.IOCRServiceCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IOCRService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/Locate", ReplyAction="http://tempuri.org/IOCRService/LocateResponse")]
        System.Drawing.Rectangle[] Locate(System.Drawing.Rectangle screenCoord, string targetRegex);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/Locate", ReplyAction="http://tempuri.org/IOCRService/LocateResponse")]
        System.IAsyncResult BeginLocate(System.Drawing.Rectangle screenCoord, string targetRegex, System.AsyncCallback callback, object asyncState);
        
        System.Drawing.Rectangle[] EndLocate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/Recognize", ReplyAction="http://tempuri.org/IOCRService/RecognizeResponse")]
        RenneVo.Common.OCRResult Recognize(System.Drawing.Rectangle screenCoord);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/Recognize", ReplyAction="http://tempuri.org/IOCRService/RecognizeResponse")]
        System.IAsyncResult BeginRecognize(System.Drawing.Rectangle screenCoord, System.AsyncCallback callback, object asyncState);
        
        RenneVo.Common.OCRResult EndRecognize(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/ScreenSnap", ReplyAction="http://tempuri.org/IOCRService/ScreenSnapResponse")]
        RenneVo.SCARCommon.ScreenSnap ScreenSnap(System.Drawing.Rectangle screenCoordinate, System.TimeSpan timeOut, bool SmoothOffBeforeCapture);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/ScreenSnap", ReplyAction="http://tempuri.org/IOCRService/ScreenSnapResponse")]
        System.IAsyncResult BeginScreenSnap(System.Drawing.Rectangle screenCoordinate, System.TimeSpan timeOut, bool SmoothOffBeforeCapture, System.AsyncCallback callback, object asyncState);
        
        RenneVo.SCARCommon.ScreenSnap EndScreenSnap(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/LocateRegEx", ReplyAction="http://tempuri.org/IOCRService/LocateRegExResponse")]
        System.Drawing.Rectangle[] LocateRegEx(System.Drawing.Rectangle screenCoordinate, RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info, string targetRegex);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/LocateRegEx", ReplyAction="http://tempuri.org/IOCRService/LocateRegExResponse")]
        System.IAsyncResult BeginLocateRegEx(System.Drawing.Rectangle screenCoordinate, RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info, string targetRegex, System.AsyncCallback callback, object asyncState);
        
        System.Drawing.Rectangle[] EndLocateRegEx(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/RecognizeForOCRResult", ReplyAction="http://tempuri.org/IOCRService/RecognizeForOCRResultResponse")]
        RenneVo.Common.OCRResult RecognizeForOCRResult(System.Drawing.Rectangle screenCoordinate, RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/RecognizeForOCRResult", ReplyAction="http://tempuri.org/IOCRService/RecognizeForOCRResultResponse")]
        System.IAsyncResult BeginRecognizeForOCRResult(System.Drawing.Rectangle screenCoordinate, RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info, System.AsyncCallback callback, object asyncState);
        
        RenneVo.Common.OCRResult EndRecognizeForOCRResult(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/Recheck", ReplyAction="http://tempuri.org/IOCRService/RecheckResponse")]
        RenneVo.Common.OCRResult Recheck(RenneVo.SCARCommon.ScreenSnap screenSnap, System.Drawing.Rectangle location, RenneVo.Common.OCRResult ocrResult, RenneVo.SCARCommon.RecheckParameter[] parameters, RenneVo.SCARCommon.OCRInfo info);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/Recheck", ReplyAction="http://tempuri.org/IOCRService/RecheckResponse")]
        System.IAsyncResult BeginRecheck(RenneVo.SCARCommon.ScreenSnap screenSnap, System.Drawing.Rectangle location, RenneVo.Common.OCRResult ocrResult, RenneVo.SCARCommon.RecheckParameter[] parameters, RenneVo.SCARCommon.OCRInfo info, System.AsyncCallback callback, object asyncState);
        
        RenneVo.Common.OCRResult EndRecheck(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/RecognizeText", ReplyAction="http://tempuri.org/IOCRService/RecognizeTextResponse")]
        string RecognizeText(System.Drawing.Rectangle screenCoordinate, RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/RecognizeText", ReplyAction="http://tempuri.org/IOCRService/RecognizeTextResponse")]
        System.IAsyncResult BeginRecognizeText(System.Drawing.Rectangle screenCoordinate, RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info, System.AsyncCallback callback, object asyncState);
        
        string EndRecognizeText(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/ClearImageFromCache", ReplyAction="http://tempuri.org/IOCRService/ClearImageFromCacheResponse")]
        void ClearImageFromCache(RenneVo.SCARCommon.ScreenSnap screenSnap);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/ClearImageFromCache", ReplyAction="http://tempuri.org/IOCRService/ClearImageFromCacheResponse")]
        System.IAsyncResult BeginClearImageFromCache(RenneVo.SCARCommon.ScreenSnap screenSnap, System.AsyncCallback callback, object asyncState);
        
        void EndClearImageFromCache(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/ScreenCapture", ReplyAction="http://tempuri.org/IOCRService/ScreenCaptureResponse")]
        System.Drawing.Bitmap ScreenCapture(System.Drawing.Rectangle screenCoordinate, RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/ScreenCapture", ReplyAction="http://tempuri.org/IOCRService/ScreenCaptureResponse")]
        System.IAsyncResult BeginScreenCapture(System.Drawing.Rectangle screenCoordinate, RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info, System.AsyncCallback callback, object asyncState);
        
        System.Drawing.Bitmap EndScreenCapture(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/ScreenCaptureAndShowBlobs", ReplyAction="http://tempuri.org/IOCRService/ScreenCaptureAndShowBlobsResponse")]
        System.Drawing.Bitmap ScreenCaptureAndShowBlobs(out System.Drawing.Rectangle[] blobList, System.Drawing.Rectangle screenCoordinate, RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info, bool showBlobs);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/ScreenCaptureAndShowBlobs", ReplyAction="http://tempuri.org/IOCRService/ScreenCaptureAndShowBlobsResponse")]
        System.IAsyncResult BeginScreenCaptureAndShowBlobs(System.Drawing.Rectangle screenCoordinate, RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info, bool showBlobs, System.AsyncCallback callback, object asyncState);
        
        System.Drawing.Bitmap EndScreenCaptureAndShowBlobs(out System.Drawing.Rectangle[] blobList, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/ScreenCaptureAndRecognize", ReplyAction="http://tempuri.org/IOCRService/ScreenCaptureAndRecognizeResponse")]
        RenneVo.Common.OCRResult ScreenCaptureAndRecognize(System.Drawing.Rectangle screenCoordinate, RenneVo.SCARCommon.OCRInfo info);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/ScreenCaptureAndRecognize", ReplyAction="http://tempuri.org/IOCRService/ScreenCaptureAndRecognizeResponse")]
        System.IAsyncResult BeginScreenCaptureAndRecognize(System.Drawing.Rectangle screenCoordinate, RenneVo.SCARCommon.OCRInfo info, System.AsyncCallback callback, object asyncState);
        
        RenneVo.Common.OCRResult EndScreenCaptureAndRecognize(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/RecognizeWithSCARInfo", ReplyAction="http://tempuri.org/IOCRService/RecognizeWithSCARInfoResponse")]
        RenneVo.Common.OCRResult RecognizeWithSCARInfo(System.Drawing.Rectangle screenCoordinate, RenneVo.SCARCommon.OCRInfo info);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/RecognizeWithSCARInfo", ReplyAction="http://tempuri.org/IOCRService/RecognizeWithSCARInfoResponse")]
        System.IAsyncResult BeginRecognizeWithSCARInfo(System.Drawing.Rectangle screenCoordinate, RenneVo.SCARCommon.OCRInfo info, System.AsyncCallback callback, object asyncState);
        
        RenneVo.Common.OCRResult EndRecognizeWithSCARInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/SetSmoothTextManually", ReplyAction="http://tempuri.org/IOCRService/SetSmoothTextManuallyResponse")]
        void SetSmoothTextManually(bool isSetManually);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/SetSmoothTextManually", ReplyAction="http://tempuri.org/IOCRService/SetSmoothTextManuallyResponse")]
        System.IAsyncResult BeginSetSmoothTextManually(bool isSetManually, System.AsyncCallback callback, object asyncState);
        
        void EndSetSmoothTextManually(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/SetSmoothText", ReplyAction="http://tempuri.org/IOCRService/SetSmoothTextResponse")]
        void SetSmoothText(bool isOn);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/SetSmoothText", ReplyAction="http://tempuri.org/IOCRService/SetSmoothTextResponse")]
        System.IAsyncResult BeginSetSmoothText(bool isOn, System.AsyncCallback callback, object asyncState);
        
        void EndSetSmoothText(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/GetTrainingFiles", ReplyAction="http://tempuri.org/IOCRService/GetTrainingFilesResponse")]
        string[] GetTrainingFiles();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/GetTrainingFiles", ReplyAction="http://tempuri.org/IOCRService/GetTrainingFilesResponse")]
        System.IAsyncResult BeginGetTrainingFiles(System.AsyncCallback callback, object asyncState);
        
        string[] EndGetTrainingFiles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/Ping", ReplyAction="http://tempuri.org/IOCRService/PingResponse")]
        void Ping();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/Ping", ReplyAction="http://tempuri.org/IOCRService/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
        
        void EndPing(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/SetClientProcessID", ReplyAction="http://tempuri.org/IOCRService/SetClientProcessIDResponse")]
        void SetClientProcessID(int processID);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/SetClientProcessID", ReplyAction="http://tempuri.org/IOCRService/SetClientProcessIDResponse")]
        System.IAsyncResult BeginSetClientProcessID(int processID, System.AsyncCallback callback, object asyncState);
        
        void EndSetClientProcessID(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/SetMaxScreenSnaps", ReplyAction="http://tempuri.org/IOCRService/SetMaxScreenSnapsResponse")]
        void SetMaxScreenSnaps(int num);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/SetMaxScreenSnaps", ReplyAction="http://tempuri.org/IOCRService/SetMaxScreenSnapsResponse")]
        System.IAsyncResult BeginSetMaxScreenSnaps(int num, System.AsyncCallback callback, object asyncState);
        
        void EndSetMaxScreenSnaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/SetMaxScreenInfos", ReplyAction="http://tempuri.org/IOCRService/SetMaxScreenInfosResponse")]
        void SetMaxScreenInfos(int num);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/SetMaxScreenInfos", ReplyAction="http://tempuri.org/IOCRService/SetMaxScreenInfosResponse")]
        System.IAsyncResult BeginSetMaxScreenInfos(int num, System.AsyncCallback callback, object asyncState);
        
        void EndSetMaxScreenInfos(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/SetDataFolder", ReplyAction="http://tempuri.org/IOCRService/SetDataFolderResponse")]
        void SetDataFolder(string dataFolder);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/SetDataFolder", ReplyAction="http://tempuri.org/IOCRService/SetDataFolderResponse")]
        System.IAsyncResult BeginSetDataFolder(string dataFolder, System.AsyncCallback callback, object asyncState);
        
        void EndSetDataFolder(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/GetServiceStatus", ReplyAction="http://tempuri.org/IOCRService/GetServiceStatusResponse")]
        RenneVo.SCARCommon.ServiceStatus GetServiceStatus();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/GetServiceStatus", ReplyAction="http://tempuri.org/IOCRService/GetServiceStatusResponse")]
        System.IAsyncResult BeginGetServiceStatus(System.AsyncCallback callback, object asyncState);
        
        RenneVo.SCARCommon.ServiceStatus EndGetServiceStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/Subscribe", ReplyAction="http://tempuri.org/IOCRService/SubscribeResponse")]
        void Subscribe(System.Guid subID);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/Subscribe", ReplyAction="http://tempuri.org/IOCRService/SubscribeResponse")]
        System.IAsyncResult BeginSubscribe(System.Guid subID, System.AsyncCallback callback, object asyncState);
        
        void EndSubscribe(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/UnSubscribe", ReplyAction="http://tempuri.org/IOCRService/UnSubscribeResponse")]
        void UnSubscribe(System.Guid subID);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/UnSubscribe", ReplyAction="http://tempuri.org/IOCRService/UnSubscribeResponse")]
        System.IAsyncResult BeginUnSubscribe(System.Guid subID, System.AsyncCallback callback, object asyncState);
        
        void EndUnSubscribe(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/EnableLog", ReplyAction="http://tempuri.org/IOCRService/EnableLogResponse")]
        void EnableLog(RenneVo.Common.Logger.MessageType types);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/EnableLog", ReplyAction="http://tempuri.org/IOCRService/EnableLogResponse")]
        System.IAsyncResult BeginEnableLog(RenneVo.Common.Logger.MessageType types, System.AsyncCallback callback, object asyncState);
        
        void EndEnableLog(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/DisableLog", ReplyAction="http://tempuri.org/IOCRService/DisableLogResponse")]
        void DisableLog(RenneVo.Common.Logger.MessageType types);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/DisableLog", ReplyAction="http://tempuri.org/IOCRService/DisableLogResponse")]
        System.IAsyncResult BeginDisableLog(RenneVo.Common.Logger.MessageType types, System.AsyncCallback callback, object asyncState);
        
        void EndDisableLog(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/GetSourceImage", ReplyAction="http://tempuri.org/IOCRService/GetSourceImageResponse")]
        System.Drawing.Bitmap GetSourceImage(RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/GetSourceImage", ReplyAction="http://tempuri.org/IOCRService/GetSourceImageResponse")]
        System.IAsyncResult BeginGetSourceImage(RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info, System.AsyncCallback callback, object asyncState);
        
        System.Drawing.Bitmap EndGetSourceImage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/GetOriginalImage", ReplyAction="http://tempuri.org/IOCRService/GetOriginalImageResponse")]
        System.Drawing.Bitmap GetOriginalImage(System.Drawing.Rectangle screencoordinate, RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/GetOriginalImage", ReplyAction="http://tempuri.org/IOCRService/GetOriginalImageResponse")]
        System.IAsyncResult BeginGetOriginalImage(System.Drawing.Rectangle screencoordinate, RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info, System.AsyncCallback callback, object asyncState);
        
        System.Drawing.Bitmap EndGetOriginalImage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/GetZoomFactor", ReplyAction="http://tempuri.org/IOCRService/GetZoomFactorResponse")]
        float GetZoomFactor(RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/GetZoomFactor", ReplyAction="http://tempuri.org/IOCRService/GetZoomFactorResponse")]
        System.IAsyncResult BeginGetZoomFactor(RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info, System.AsyncCallback callback, object asyncState);
        
        float EndGetZoomFactor(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOCRService/ReduceColor", ReplyAction="http://tempuri.org/IOCRService/ReduceColorResponse")]
        System.Drawing.Bitmap ReduceColor(RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IOCRService/ReduceColor", ReplyAction="http://tempuri.org/IOCRService/ReduceColorResponse")]
        System.IAsyncResult BeginReduceColor(RenneVo.SCARCommon.ScreenSnap screenSnap, RenneVo.SCARCommon.OCRInfo info, System.AsyncCallback callback, object asyncState);
        
        System.Drawing.Bitmap EndReduceColor(System.IAsyncResult result);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IOCRServiceCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IOCRService/OnSendLog")]
        void OnSendLog(RenneVo.Common.Logger.MessageType type, string message);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, AsyncPattern=true, Action="http://tempuri.org/IOCRService/OnSendLog")]
        System.IAsyncResult BeginOnSendLog(RenneVo.Common.Logger.MessageType type, string message, System.AsyncCallback callback, object asyncState);
        
        void EndOnSendLog(System.IAsyncResult result);
    }
}
namespace RenneVo.DMS.ServiceClient.TextScraperService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="TextScraperService.ITextScraperService", CallbackContract=typeof(RenneVo.DMS.ServiceClient.TextScraperService.ITextScraperServiceCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface ITextScraperService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextScraperService/ScrapeText", ReplyAction="http://tempuri.org/ITextScraperService/ScrapeTextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RenneVo.Common.TextResult), Action="http://tempuri.org/ITextScraperService/ScrapeTextTextResultFault", Name="TextResult", Namespace="http://schemas.datacontract.org/2004/07/RenneVo.Common")]
        RenneVo.Common.TextResult ScrapeText(System.Drawing.Rectangle screenCoordinate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextScraperService/ScrapeAndFindRegex", ReplyAction="http://tempuri.org/ITextScraperService/ScrapeAndFindRegexResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RenneVo.Common.TextResult), Action="http://tempuri.org/ITextScraperService/ScrapeAndFindRegexTextResultFault", Name="TextResult", Namespace="http://schemas.datacontract.org/2004/07/RenneVo.Common")]
        RenneVo.Common.TextResult ScrapeAndFindRegex(System.Drawing.Rectangle screenCoordinate, string targetRegex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextScraperService/ScrapeAndFindText", ReplyAction="http://tempuri.org/ITextScraperService/ScrapeAndFindTextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(RenneVo.Common.TextResult), Action="http://tempuri.org/ITextScraperService/ScrapeAndFindTextTextResultFault", Name="TextResult", Namespace="http://schemas.datacontract.org/2004/07/RenneVo.Common")]
        RenneVo.Common.TextResult ScrapeAndFindText(System.Drawing.Rectangle screenCoordinate, string searchText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextScraperService/CloseService", ReplyAction="http://tempuri.org/ITextScraperService/CloseServiceResponse")]
        void CloseService();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextScraperService/Ping", ReplyAction="http://tempuri.org/ITextScraperService/PingResponse")]
        void Ping();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextScraperService/SetClientProcessID", ReplyAction="http://tempuri.org/ITextScraperService/SetClientProcessIDResponse")]
        void SetClientProcessID(int processID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextScraperService/SetConfiguration", ReplyAction="http://tempuri.org/ITextScraperService/SetConfigurationResponse")]
        void SetConfiguration(RenneVo.Common.TextScraper.RedrawWindowType redrawType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextScraperService/Subscribe", ReplyAction="http://tempuri.org/ITextScraperService/SubscribeResponse")]
        void Subscribe(System.Guid subID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextScraperService/UnSubscribe", ReplyAction="http://tempuri.org/ITextScraperService/UnSubscribeResponse")]
        void UnSubscribe(System.Guid subID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextScraperService/EnableLog", ReplyAction="http://tempuri.org/ITextScraperService/EnableLogResponse")]
        void EnableLog(RenneVo.Common.Logger.MessageType types);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextScraperService/DisableLog", ReplyAction="http://tempuri.org/ITextScraperService/DisableLogResponse")]
        void DisableLog(RenneVo.Common.Logger.MessageType types);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ITextScraperServiceCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ITextScraperService/OnSendLog")]
        void OnSendLog(RenneVo.Common.Logger.MessageType type, string message);
    }
}
