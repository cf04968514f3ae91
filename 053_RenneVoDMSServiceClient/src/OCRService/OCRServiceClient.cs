using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using RenneVo.DMS.ServiceClient.OCRService;
using System.ServiceModel;
using RenneVo.Common.Logger;
using RenneVo.SCARCommon;
using OCRResult = RenneVo.Common.OCRResult;

namespace RenneVo.DMS.ServiceClient.OCRService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class OCRServiceClient : DuplexClientBase<IOCRService>, IOCRService
    {
        private BeginOperationDelegate onBeginLocateDelegate;
        private EndOperationDelegate onEndLocateDelegate;
        private SendOrPostCallback onLocateCompletedDelegate;
        private BeginOperationDelegate onBeginRecognizeDelegate;
        private EndOperationDelegate onEndRecognizeDelegate;
        private SendOrPostCallback onRecognizeCompletedDelegate;
        private BeginOperationDelegate onBeginScreenSnapDelegate;
        private EndOperationDelegate onEndScreenSnapDelegate;
        private SendOrPostCallback onScreenSnapCompletedDelegate;
        private BeginOperationDelegate onBeginLocateRegExDelegate;
        private EndOperationDelegate onEndLocateRegExDelegate;
        private SendOrPostCallback onLocateRegExCompletedDelegate;
        private BeginOperationDelegate onBeginRecognizeForOCRResultDelegate;
        private EndOperationDelegate onEndRecognizeForOCRResultDelegate;
        private SendOrPostCallback onRecognizeForOCRResultCompletedDelegate;
        private BeginOperationDelegate onBeginRecheckDelegate;
        private EndOperationDelegate onEndRecheckDelegate;
        private SendOrPostCallback onRecheckCompletedDelegate;
        private BeginOperationDelegate onBeginRecognizeTextDelegate;
        private EndOperationDelegate onEndRecognizeTextDelegate;
        private SendOrPostCallback onRecognizeTextCompletedDelegate;
        private BeginOperationDelegate onBeginClearImageFromCacheDelegate;
        private EndOperationDelegate onEndClearImageFromCacheDelegate;
        private SendOrPostCallback onClearImageFromCacheCompletedDelegate;
        private BeginOperationDelegate onBeginScreenCaptureDelegate;
        private EndOperationDelegate onEndScreenCaptureDelegate;
        private SendOrPostCallback onScreenCaptureCompletedDelegate;
        private BeginOperationDelegate onBeginScreenCaptureAndShowBlobsDelegate;
        private EndOperationDelegate onEndScreenCaptureAndShowBlobsDelegate;
        private SendOrPostCallback onScreenCaptureAndShowBlobsCompletedDelegate;
        private BeginOperationDelegate onBeginScreenCaptureAndRecognizeDelegate;
        private EndOperationDelegate onEndScreenCaptureAndRecognizeDelegate;
        private SendOrPostCallback onScreenCaptureAndRecognizeCompletedDelegate;
        private BeginOperationDelegate onBeginRecognizeWithSCARInfoDelegate;
        private EndOperationDelegate onEndRecognizeWithSCARInfoDelegate;
        private SendOrPostCallback onRecognizeWithSCARInfoCompletedDelegate;
        private BeginOperationDelegate onBeginSetSmoothTextManuallyDelegate;
        private EndOperationDelegate onEndSetSmoothTextManuallyDelegate;
        private SendOrPostCallback onSetSmoothTextManuallyCompletedDelegate;
        private BeginOperationDelegate onBeginSetSmoothTextDelegate;
        private EndOperationDelegate onEndSetSmoothTextDelegate;
        private SendOrPostCallback onSetSmoothTextCompletedDelegate;
        private BeginOperationDelegate onBeginGetTrainingFilesDelegate;
        private EndOperationDelegate onEndGetTrainingFilesDelegate;
        private SendOrPostCallback onGetTrainingFilesCompletedDelegate;
        private BeginOperationDelegate onBeginPingDelegate;
        private EndOperationDelegate onEndPingDelegate;
        private SendOrPostCallback onPingCompletedDelegate;
        private BeginOperationDelegate onBeginSetClientProcessIDDelegate;
        private EndOperationDelegate onEndSetClientProcessIDDelegate;
        private SendOrPostCallback onSetClientProcessIDCompletedDelegate;
        private BeginOperationDelegate onBeginSetMaxScreenSnapsDelegate;
        private EndOperationDelegate onEndSetMaxScreenSnapsDelegate;
        private SendOrPostCallback onSetMaxScreenSnapsCompletedDelegate;
        private BeginOperationDelegate onBeginSetMaxScreenInfosDelegate;
        private EndOperationDelegate onEndSetMaxScreenInfosDelegate;
        private SendOrPostCallback onSetMaxScreenInfosCompletedDelegate;
        private BeginOperationDelegate onBeginSetDataFolderDelegate;
        private EndOperationDelegate onEndSetDataFolderDelegate;
        private SendOrPostCallback onSetDataFolderCompletedDelegate;
        private BeginOperationDelegate onBeginGetServiceStatusDelegate;
        private EndOperationDelegate onEndGetServiceStatusDelegate;
        private SendOrPostCallback onGetServiceStatusCompletedDelegate;
        private BeginOperationDelegate onBeginSubscribeDelegate;
        private EndOperationDelegate onEndSubscribeDelegate;
        private SendOrPostCallback onSubscribeCompletedDelegate;
        private BeginOperationDelegate onBeginUnSubscribeDelegate;
        private EndOperationDelegate onEndUnSubscribeDelegate;
        private SendOrPostCallback onUnSubscribeCompletedDelegate;
        private BeginOperationDelegate onBeginEnableLogDelegate;
        private EndOperationDelegate onEndEnableLogDelegate;
        private SendOrPostCallback onEnableLogCompletedDelegate;
        private BeginOperationDelegate onBeginDisableLogDelegate;
        private EndOperationDelegate onEndDisableLogDelegate;
        private SendOrPostCallback onDisableLogCompletedDelegate;
        private BeginOperationDelegate onBeginGetSourceImageDelegate;
        private EndOperationDelegate onEndGetSourceImageDelegate;
        private SendOrPostCallback onGetSourceImageCompletedDelegate;
        private BeginOperationDelegate onBeginGetOriginalImageDelegate;
        private EndOperationDelegate onEndGetOriginalImageDelegate;
        private SendOrPostCallback onGetOriginalImageCompletedDelegate;
        private BeginOperationDelegate onBeginGetZoomFactorDelegate;
        private EndOperationDelegate onEndGetZoomFactorDelegate;
        private SendOrPostCallback onGetZoomFactorCompletedDelegate;
        private BeginOperationDelegate onBeginReduceColorDelegate;
        private EndOperationDelegate onEndReduceColorDelegate;
        private SendOrPostCallback onReduceColorCompletedDelegate;

        public OCRServiceClient(InstanceContext callbackInstance) : base(callbackInstance) { }
        public OCRServiceClient(InstanceContext callbackInstance, string endpointConfigurationName) : base(callbackInstance, endpointConfigurationName){}
        public OCRServiceClient(InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : base(callbackInstance, endpointConfigurationName, remoteAddress) { }
        public OCRServiceClient(InstanceContext callbackInstance, string endpointConfigurationName, EndpointAddress remoteAddress) : base(callbackInstance, endpointConfigurationName, remoteAddress) { }
        public OCRServiceClient(InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(callbackInstance, binding, remoteAddress) { }

        public event EventHandler<LocateCompletedEventArgs> LocateCompleted;
        public event EventHandler<RecognizeCompletedEventArgs> RecognizeCompleted;
        public event EventHandler<ScreenSnapCompletedEventArgs> ScreenSnapCompleted;
        public event EventHandler<LocateRegExCompletedEventArgs> LocateRegExCompleted;
        public event EventHandler<RecognizeForOCRResultCompletedEventArgs> RecognizeForOCRResultCompleted;
        public event EventHandler<RecheckCompletedEventArgs> RecheckCompleted;
        public event EventHandler<RecognizeTextCompletedEventArgs> RecognizeTextCompleted;
        public event EventHandler<AsyncCompletedEventArgs> ClearImageFromCacheCompleted;
        public event EventHandler<ScreenCaptureCompletedEventArgs> ScreenCaptureCompleted;
        public event EventHandler<ScreenCaptureAndShowBlobsCompletedEventArgs> ScreenCaptureAndShowBlobsCompleted;
        public event EventHandler<ScreenCaptureAndRecognizeCompletedEventArgs> ScreenCaptureAndRecognizeCompleted;
        public event EventHandler<RecognizeWithSCARInfoCompletedEventArgs> RecognizeWithSCARInfoCompleted;
        public event EventHandler<AsyncCompletedEventArgs> SetSmoothTextManuallyCompleted;
        public event EventHandler<AsyncCompletedEventArgs> SetSmoothTextCompleted;
        public event EventHandler<GetTrainingFilesCompletedEventArgs> GetTrainingFilesCompleted;
        public event EventHandler<AsyncCompletedEventArgs> PingCompleted;
        public event EventHandler<AsyncCompletedEventArgs> SetClientProcessIDCompleted;
        public event EventHandler<AsyncCompletedEventArgs> SetMaxScreenSnapsCompleted;
        public event EventHandler<AsyncCompletedEventArgs> SetMaxScreenInfosCompleted;
        public event EventHandler<AsyncCompletedEventArgs> SetDataFolderCompleted;
        public event EventHandler<GetServiceStatusCompletedEventArgs> GetServiceStatusCompleted;
        public event EventHandler<AsyncCompletedEventArgs> SubscribeCompleted;
        public event EventHandler<AsyncCompletedEventArgs> UnSubscribeCompleted;
        public event EventHandler<AsyncCompletedEventArgs> EnableLogCompleted;
        public event EventHandler<AsyncCompletedEventArgs> DisableLogCompleted;
        public event EventHandler<GetSourceImageCompletedEventArgs> GetSourceImageCompleted;
        public event EventHandler<GetOriginalImageCompletedEventArgs> GetOriginalImageCompleted;
        public event EventHandler<GetZoomFactorCompletedEventArgs> GetZoomFactorCompleted;
        public event EventHandler<ReduceColorCompletedEventArgs> ReduceColorCompleted;

        // Locate
        public Rectangle[] Locate(Rectangle screenCoord, string targetRegex)
        {
            return Channel.Locate(screenCoord, targetRegex);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginLocate(Rectangle screenCoord, string targetRegex, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginLocate(screenCoord, targetRegex, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Rectangle[] EndLocate(IAsyncResult result)
        {
            return Channel.EndLocate(result);
        }

        private IAsyncResult OnBeginLocate(object[] inValues, AsyncCallback callback, object asyncState)
        {
            Rectangle screenCoord = (Rectangle)inValues[0];
            string targetRegex = (string)inValues[1];
            return BeginLocate(screenCoord, targetRegex, callback, asyncState);
        }

        private object[] OnEndLocate(IAsyncResult result)
        {
            Rectangle[] retVal = EndLocate(result);
            return new object[] { retVal };
        }

        private void OnLocateCompleted(object state)
        {
            if (LocateCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                LocateCompleted(this, new LocateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void LocateAsync(Rectangle screenCoord, string targetRegex)
        {
            LocateAsync(screenCoord, targetRegex, null);
        }

        public void LocateAsync(Rectangle screenCoord, string targetRegex, object userState)
        {
            if (onBeginLocateDelegate == null)
                onBeginLocateDelegate = new BeginOperationDelegate(OnBeginLocate);
            if (onEndLocateDelegate == null)
                onEndLocateDelegate = new EndOperationDelegate(OnEndLocate);
            if (onLocateCompletedDelegate == null)
                onLocateCompletedDelegate = new SendOrPostCallback(OnLocateCompleted);
            InvokeAsync(onBeginLocateDelegate, new object[] { screenCoord, targetRegex }, onEndLocateDelegate, onLocateCompletedDelegate, userState);
        }

        // Recognize
        public OCRResult Recognize(Rectangle screenCoord)
        {
            return Channel.Recognize(screenCoord);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginRecognize(Rectangle screenCoord, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginRecognize(screenCoord, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public OCRResult EndRecognize(IAsyncResult result)
        {
            return Channel.EndRecognize(result);
        }

        private IAsyncResult OnBeginRecognize(object[] inValues, AsyncCallback callback, object asyncState)
        {
            Rectangle screenCoord = (Rectangle)inValues[0];
            return BeginRecognize(screenCoord, callback, asyncState);
        }

        private object[] OnEndRecognize(IAsyncResult result)
        {
            OCRResult retVal = EndRecognize(result);
            return new object[] { retVal };
        }

        private void OnRecognizeCompleted(object state)
        {
            if (RecognizeCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                RecognizeCompleted(this, new RecognizeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RecognizeAsync(Rectangle screenCoord)
        {
            RecognizeAsync(screenCoord, null);
        }

        public void RecognizeAsync(Rectangle screenCoord, object userState)
        {
            if (onBeginRecognizeDelegate == null)
                onBeginRecognizeDelegate = new BeginOperationDelegate(OnBeginRecognize);
            if (onEndRecognizeDelegate == null)
                onEndRecognizeDelegate = new EndOperationDelegate(OnEndRecognize);
            if (onRecognizeCompletedDelegate == null)
                onRecognizeCompletedDelegate = new SendOrPostCallback(OnRecognizeCompleted);
            InvokeAsync(onBeginRecognizeDelegate, new object[] { screenCoord }, onEndRecognizeDelegate, onRecognizeCompletedDelegate, userState);
        }

        // ScreenSnap
        public ScreenSnap ScreenSnap(Rectangle screenCoordinate, TimeSpan timeOut, bool SmoothOffBeforeCapture)
        {
            return Channel.ScreenSnap(screenCoordinate, timeOut, SmoothOffBeforeCapture);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginScreenSnap(Rectangle screenCoordinate, TimeSpan timeOut, bool SmoothOffBeforeCapture, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginScreenSnap(screenCoordinate, timeOut, SmoothOffBeforeCapture, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ScreenSnap EndScreenSnap(IAsyncResult result)
        {
            return Channel.EndScreenSnap(result);
        }

        private IAsyncResult OnBeginScreenSnap(object[] inValues, AsyncCallback callback, object asyncState)
        {
            Rectangle screenCoordinate = (Rectangle)inValues[0];
            TimeSpan timeOut = (TimeSpan)inValues[1];
            bool smoothOffBeforeCapture = (bool)inValues[2];
            return BeginScreenSnap(screenCoordinate, timeOut, smoothOffBeforeCapture, callback, asyncState);
        }

        private object[] OnEndScreenSnap(IAsyncResult result)
        {
            ScreenSnap retVal = EndScreenSnap(result);
            return new object[] { retVal };
        }

        private void OnScreenSnapCompleted(object state)
        {
            if (ScreenSnapCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                ScreenSnapCompleted(this, new ScreenSnapCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ScreenSnapAsync(Rectangle screenCoordinate, TimeSpan timeOut, bool SmoothOffBeforeCapture)
        {
            ScreenSnapAsync(screenCoordinate, timeOut, SmoothOffBeforeCapture, null);
        }

        public void ScreenSnapAsync(Rectangle screenCoordinate, TimeSpan timeOut, bool SmoothOffBeforeCapture, object userState)
        {
            if (onBeginScreenSnapDelegate == null)
                onBeginScreenSnapDelegate = new BeginOperationDelegate(OnBeginScreenSnap);
            if (onEndScreenSnapDelegate == null)
                onEndScreenSnapDelegate = new EndOperationDelegate(OnEndScreenSnap);
            if (onScreenSnapCompletedDelegate == null)
                onScreenSnapCompletedDelegate = new SendOrPostCallback(OnScreenSnapCompleted);
            InvokeAsync(onBeginScreenSnapDelegate, new object[] { screenCoordinate, timeOut, SmoothOffBeforeCapture }, onEndScreenSnapDelegate, onScreenSnapCompletedDelegate, userState);
        }

        // LocateRegEx
        public Rectangle[] LocateRegEx(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, string targetRegex)
        {
            return Channel.LocateRegEx(screenCoordinate, screenSnap, info, targetRegex);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginLocateRegEx(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, string targetRegex, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginLocateRegEx(screenCoordinate, screenSnap, info, targetRegex, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Rectangle[] EndLocateRegEx(IAsyncResult result)
        {
            return Channel.EndLocateRegEx(result);
        }

        private IAsyncResult OnBeginLocateRegEx(object[] inValues, AsyncCallback callback, object asyncState)
        {
            Rectangle screenCoordinate = (Rectangle)inValues[0];
            ScreenSnap screenSnap = (ScreenSnap)inValues[1];
            OCRInfo info = (OCRInfo)inValues[2];
            string targetRegex = (string)inValues[3];
            return BeginLocateRegEx(screenCoordinate, screenSnap, info, targetRegex, callback, asyncState);
        }

        private object[] OnEndLocateRegEx(IAsyncResult result)
        {
            Rectangle[] retVal = EndLocateRegEx(result);
            return new object[] { retVal };
        }

        private void OnLocateRegExCompleted(object state)
        {
            if (LocateRegExCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                LocateRegExCompleted(this, new LocateRegExCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void LocateRegExAsync(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, string targetRegex)
        {
            LocateRegExAsync(screenCoordinate, screenSnap, info, targetRegex, null);
        }

        public void LocateRegExAsync(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, string targetRegex, object userState)
        {
            if (onBeginLocateRegExDelegate == null)
                onBeginLocateRegExDelegate = new BeginOperationDelegate(OnBeginLocateRegEx);
            if (onEndLocateRegExDelegate == null)
                onEndLocateRegExDelegate = new EndOperationDelegate(OnEndLocateRegEx);
            if (onLocateRegExCompletedDelegate == null)
                onLocateRegExCompletedDelegate = new SendOrPostCallback(OnLocateRegExCompleted);
            InvokeAsync(onBeginLocateRegExDelegate, new object[] { screenCoordinate, screenSnap, info, targetRegex }, onEndLocateRegExDelegate, onLocateRegExCompletedDelegate, userState);
        }

        // RecognizeForOCRResult
        public OCRResult RecognizeForOCRResult(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info)
        {
            return Channel.RecognizeForOCRResult(screenCoordinate, screenSnap, info);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginRecognizeForOCRResult(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginRecognizeForOCRResult(screenCoordinate, screenSnap, info, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public OCRResult EndRecognizeForOCRResult(IAsyncResult result)
        {
            return Channel.EndRecognizeForOCRResult(result);
        }

        private IAsyncResult OnBeginRecognizeForOCRResult(object[] inValues, AsyncCallback callback, object asyncState)
        {
            Rectangle screenCoordinate = (Rectangle)inValues[0];
            ScreenSnap screenSnap = (ScreenSnap)inValues[1];
            OCRInfo info = (OCRInfo)inValues[2];
            return BeginRecognizeForOCRResult(screenCoordinate, screenSnap, info, callback, asyncState);
        }

        private object[] OnEndRecognizeForOCRResult(IAsyncResult result)
        {
            OCRResult retVal = EndRecognizeForOCRResult(result);
            return new object[] { retVal };
        }

        private void OnRecognizeForOCRResultCompleted(object state)
        {
            if (RecognizeForOCRResultCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                RecognizeForOCRResultCompleted(this, new RecognizeForOCRResultCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RecognizeForOCRResultAsync(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info)
        {
            RecognizeForOCRResultAsync(screenCoordinate, screenSnap, info, null);
        }

        public void RecognizeForOCRResultAsync(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, object userState)
        {
            if (onBeginRecognizeForOCRResultDelegate == null)
                onBeginRecognizeForOCRResultDelegate = new BeginOperationDelegate(OnBeginRecognizeForOCRResult);
            if (onEndRecognizeForOCRResultDelegate == null)
                onEndRecognizeForOCRResultDelegate = new EndOperationDelegate(OnEndRecognizeForOCRResult);
            if (onRecognizeForOCRResultCompletedDelegate == null)
                onRecognizeForOCRResultCompletedDelegate = new SendOrPostCallback(OnRecognizeForOCRResultCompleted);
            InvokeAsync(onBeginRecognizeForOCRResultDelegate, new object[] { screenCoordinate, screenSnap, info }, onEndRecognizeForOCRResultDelegate, onRecognizeForOCRResultCompletedDelegate, userState);
        }

        // Recheck
        public OCRResult Recheck(ScreenSnap screenSnap, Rectangle location, OCRResult ocrResult, RecheckParameter[] parameters, OCRInfo info)
        {
            return Channel.Recheck(screenSnap, location, ocrResult, parameters, info);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginRecheck(ScreenSnap screenSnap, Rectangle location, OCRResult ocrResult, RecheckParameter[] parameters, OCRInfo info, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginRecheck(screenSnap, location, ocrResult, parameters, info, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public OCRResult EndRecheck(IAsyncResult result)
        {
            return Channel.EndRecheck(result);
        }

        private IAsyncResult OnBeginRecheck(object[] inValues, AsyncCallback callback, object asyncState)
        {
            ScreenSnap screenSnap = (ScreenSnap)inValues[0];
            Rectangle location = (Rectangle)inValues[1];
            OCRResult ocrResult = (OCRResult)inValues[2];
            RecheckParameter[] parameters = (RecheckParameter[])inValues[3];
            OCRInfo info = (OCRInfo)inValues[4];
            return BeginRecheck(screenSnap, location, ocrResult, parameters, info, callback, asyncState);
        }

        private object[] OnEndRecheck(IAsyncResult result)
        {
            OCRResult retVal = EndRecheck(result);
            return new object[] { retVal };
        }

        private void OnRecheckCompleted(object state)
        {
            if (RecheckCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                RecheckCompleted(this, new RecheckCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RecheckAsync(ScreenSnap screenSnap, Rectangle location, OCRResult ocrResult, RecheckParameter[] parameters, OCRInfo info)
        {
            RecheckAsync(screenSnap, location, ocrResult, parameters, info, null);
        }

        public void RecheckAsync(ScreenSnap screenSnap, Rectangle location, OCRResult ocrResult, RecheckParameter[] parameters, OCRInfo info, object userState)
        {
            if (onBeginRecheckDelegate == null)
                onBeginRecheckDelegate = new BeginOperationDelegate(OnBeginRecheck);
            if (onEndRecheckDelegate == null)
                onEndRecheckDelegate = new EndOperationDelegate(OnEndRecheck);
            if (onRecheckCompletedDelegate == null)
                onRecheckCompletedDelegate = new SendOrPostCallback(OnRecheckCompleted);
            InvokeAsync(onBeginRecheckDelegate, new object[] { screenSnap, location, ocrResult, parameters, info }, onEndRecheckDelegate, onRecheckCompletedDelegate, userState);
        }

        // RecognizeText
        public string RecognizeText(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info)
        {
            return Channel.RecognizeText(screenCoordinate, screenSnap, info);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginRecognizeText(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginRecognizeText(screenCoordinate, screenSnap, info, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string EndRecognizeText(IAsyncResult result)
        {
            return Channel.EndRecognizeText(result);
        }

        private IAsyncResult OnBeginRecognizeText(object[] inValues, AsyncCallback callback, object asyncState)
        {
            Rectangle screenCoordinate = (Rectangle)inValues[0];
            ScreenSnap screenSnap = (ScreenSnap)inValues[1];
            OCRInfo info = (OCRInfo)inValues[2];
            return BeginRecognizeText(screenCoordinate, screenSnap, info, callback, asyncState);
        }

        private object[] OnEndRecognizeText(IAsyncResult result)
        {
            string retVal = EndRecognizeText(result);
            return new object[] { retVal };
        }

        private void OnRecognizeTextCompleted(object state)
        {
            if (RecognizeTextCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                RecognizeTextCompleted(this, new RecognizeTextCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RecognizeTextAsync(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info)
        {
            RecognizeTextAsync(screenCoordinate, screenSnap, info, null);
        }

        public void RecognizeTextAsync(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, object userState)
        {
            if (onBeginRecognizeTextDelegate == null)
                onBeginRecognizeTextDelegate = new BeginOperationDelegate(OnBeginRecognizeText);
            if (onEndRecognizeTextDelegate == null)
                onEndRecognizeTextDelegate = new EndOperationDelegate(OnEndRecognizeText);
            if (onRecognizeTextCompletedDelegate == null)
                onRecognizeTextCompletedDelegate = new SendOrPostCallback(OnRecognizeTextCompleted);
            InvokeAsync(onBeginRecognizeTextDelegate, new object[] { screenCoordinate, screenSnap, info }, onEndRecognizeTextDelegate, onRecognizeTextCompletedDelegate, userState);
        }

        // ClearImageFromCache
        public void ClearImageFromCache(ScreenSnap screenSnap)
        {
            Channel.ClearImageFromCache(screenSnap);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginClearImageFromCache(ScreenSnap screenSnap, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginClearImageFromCache(screenSnap, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void EndClearImageFromCache(IAsyncResult result)
        {
            Channel.EndClearImageFromCache(result);
        }

        private IAsyncResult OnBeginClearImageFromCache(object[] inValues, AsyncCallback callback, object asyncState)
        {
            ScreenSnap screenSnap = (ScreenSnap)inValues[0];
            return BeginClearImageFromCache(screenSnap, callback, asyncState);
        }

        private object[] OnEndClearImageFromCache(IAsyncResult result)
        {
            EndClearImageFromCache(result);
            return null;
        }

        private void OnClearImageFromCacheCompleted(object state)
        {
            if (ClearImageFromCacheCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                ClearImageFromCacheCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ClearImageFromCacheAsync(ScreenSnap screenSnap)
        {
            ClearImageFromCacheAsync(screenSnap, null);
        }

        public void ClearImageFromCacheAsync(ScreenSnap screenSnap, object userState)
        {
            if (onBeginClearImageFromCacheDelegate == null)
                onBeginClearImageFromCacheDelegate = new BeginOperationDelegate(OnBeginClearImageFromCache);
            if (onEndClearImageFromCacheDelegate == null)
                onEndClearImageFromCacheDelegate = new EndOperationDelegate(OnEndClearImageFromCache);
            if (onClearImageFromCacheCompletedDelegate == null)
                onClearImageFromCacheCompletedDelegate = new SendOrPostCallback(OnClearImageFromCacheCompleted);
            InvokeAsync(onBeginClearImageFromCacheDelegate, new object[] { screenSnap }, onEndClearImageFromCacheDelegate, onClearImageFromCacheCompletedDelegate, userState);
        }

        // ScreenCapture
        public Bitmap ScreenCapture(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info)
        {
            return Channel.ScreenCapture(screenCoordinate, screenSnap, info);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginScreenCapture(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginScreenCapture(screenCoordinate, screenSnap, info, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Bitmap EndScreenCapture(IAsyncResult result)
        {
            return Channel.EndScreenCapture(result);
        }

        private IAsyncResult OnBeginScreenCapture(object[] inValues, AsyncCallback callback, object asyncState)
        {
            Rectangle screenCoordinate = (Rectangle)inValues[0];
            ScreenSnap screenSnap = (ScreenSnap)inValues[1];
            OCRInfo info = (OCRInfo)inValues[2];
            return BeginScreenCapture(screenCoordinate, screenSnap, info, callback, asyncState);
        }

        private object[] OnEndScreenCapture(IAsyncResult result)
        {
            Bitmap retVal = EndScreenCapture(result);
            return new object[] { retVal };
        }

        private void OnScreenCaptureCompleted(object state)
        {
            if (ScreenCaptureCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                ScreenCaptureCompleted(this, new ScreenCaptureCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ScreenCaptureAsync(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info)
        {
            ScreenCaptureAsync(screenCoordinate, screenSnap, info, null);
        }

        public void ScreenCaptureAsync(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, object userState)
        {
            if (onBeginScreenCaptureDelegate == null)
                onBeginScreenCaptureDelegate = new BeginOperationDelegate(OnBeginScreenCapture);
            if (onEndScreenCaptureDelegate == null)
                onEndScreenCaptureDelegate = new EndOperationDelegate(OnEndScreenCapture);
            if (onScreenCaptureCompletedDelegate == null)
                onScreenCaptureCompletedDelegate = new SendOrPostCallback(OnScreenCaptureCompleted);
            InvokeAsync(onBeginScreenCaptureDelegate, new object[] { screenCoordinate, screenSnap, info }, onEndScreenCaptureDelegate, onScreenCaptureCompletedDelegate, userState);
        }

        // ScreenCaptureAndShowBlobs
        public Bitmap ScreenCaptureAndShowBlobs(out Rectangle[] blobList, Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, bool showBlobs)
        {
            return Channel.ScreenCaptureAndShowBlobs(out blobList, screenCoordinate, screenSnap, info, showBlobs);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginScreenCaptureAndShowBlobs(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, bool showBlobs, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginScreenCaptureAndShowBlobs(screenCoordinate, screenSnap, info, showBlobs, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Bitmap EndScreenCaptureAndShowBlobs(out Rectangle[] blobList, IAsyncResult result)
        {
            return Channel.EndScreenCaptureAndShowBlobs(out blobList, result);
        }

        private IAsyncResult OnBeginScreenCaptureAndShowBlobs(object[] inValues, AsyncCallback callback, object asyncState)
        {
            Rectangle screenCoordinate = (Rectangle)inValues[0];
            ScreenSnap screenSnap = (ScreenSnap)inValues[1];
            OCRInfo info = (OCRInfo)inValues[2];
            bool showBlobs = (bool)inValues[3];
            return BeginScreenCaptureAndShowBlobs(screenCoordinate, screenSnap, info, showBlobs, callback, asyncState);
        }

        private object[] OnEndScreenCaptureAndShowBlobs(IAsyncResult result)
        {
            Rectangle[] blobList = GetDefaultValueForInitialization<Rectangle[]>();
            Bitmap retVal = EndScreenCaptureAndShowBlobs(out blobList, result);
            return new object[] { blobList, retVal };
        }

        private void OnScreenCaptureAndShowBlobsCompleted(object state)
        {
            if (ScreenCaptureAndShowBlobsCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                ScreenCaptureAndShowBlobsCompleted(this, new ScreenCaptureAndShowBlobsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ScreenCaptureAndShowBlobsAsync(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, bool showBlobs)
        {
            ScreenCaptureAndShowBlobsAsync(screenCoordinate, screenSnap, info, showBlobs, null);
        }

        public void ScreenCaptureAndShowBlobsAsync(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, bool showBlobs, object userState)
        {
            if (onBeginScreenCaptureAndShowBlobsDelegate == null)
                onBeginScreenCaptureAndShowBlobsDelegate = new BeginOperationDelegate(OnBeginScreenCaptureAndShowBlobs);
            if (onEndScreenCaptureAndShowBlobsDelegate == null)
                onEndScreenCaptureAndShowBlobsDelegate = new EndOperationDelegate(OnEndScreenCaptureAndShowBlobs);
            if (onScreenCaptureAndShowBlobsCompletedDelegate == null)
                onScreenCaptureAndShowBlobsCompletedDelegate = new SendOrPostCallback(OnScreenCaptureAndShowBlobsCompleted);
            InvokeAsync(onBeginScreenCaptureAndShowBlobsDelegate, new object[] { screenCoordinate, screenSnap, info, showBlobs }, onEndScreenCaptureAndShowBlobsDelegate, onScreenCaptureAndShowBlobsCompletedDelegate, userState);
        }

        // ScreenCaptureAndRecognize
        public OCRResult ScreenCaptureAndRecognize(Rectangle screenCoordinate, OCRInfo info)
        {
            return Channel.ScreenCaptureAndRecognize(screenCoordinate, info);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginScreenCaptureAndRecognize(Rectangle screenCoordinate, OCRInfo info, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginScreenCaptureAndRecognize(screenCoordinate, info, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public OCRResult EndScreenCaptureAndRecognize(IAsyncResult result)
        {
            return Channel.EndScreenCaptureAndRecognize(result);
        }

        private IAsyncResult OnBeginScreenCaptureAndRecognize(object[] inValues, AsyncCallback callback, object asyncState)
        {
            Rectangle screenCoordinate = (Rectangle)inValues[0];
            OCRInfo info = (OCRInfo)inValues[1];
            return BeginScreenCaptureAndRecognize(screenCoordinate, info, callback, asyncState);
        }

        private object[] OnEndScreenCaptureAndRecognize(IAsyncResult result)
        {
            OCRResult retVal = EndScreenCaptureAndRecognize(result);
            return new object[] { retVal };
        }

        private void OnScreenCaptureAndRecognizeCompleted(object state)
        {
            if (ScreenCaptureAndRecognizeCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                ScreenCaptureAndRecognizeCompleted(this, new ScreenCaptureAndRecognizeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ScreenCaptureAndRecognizeAsync(Rectangle screenCoordinate, OCRInfo info)
        {
            ScreenCaptureAndRecognizeAsync(screenCoordinate, info, null);
        }

        public void ScreenCaptureAndRecognizeAsync(Rectangle screenCoordinate, OCRInfo info, object userState)
        {
            if (onBeginScreenCaptureAndRecognizeDelegate == null)
                onBeginScreenCaptureAndRecognizeDelegate = new BeginOperationDelegate(OnBeginScreenCaptureAndRecognize);
            if (onEndScreenCaptureAndRecognizeDelegate == null)
                onEndScreenCaptureAndRecognizeDelegate = new EndOperationDelegate(OnEndScreenCaptureAndRecognize);
            if (onScreenCaptureAndRecognizeCompletedDelegate == null)
                onScreenCaptureAndRecognizeCompletedDelegate = new SendOrPostCallback(OnScreenCaptureAndRecognizeCompleted);
            InvokeAsync(onBeginScreenCaptureAndRecognizeDelegate, new object[] { screenCoordinate, info }, onEndScreenCaptureAndRecognizeDelegate, onScreenCaptureAndRecognizeCompletedDelegate, userState);
        }

        // RecognizeWithSCARInfo
        public OCRResult RecognizeWithSCARInfo(Rectangle screenCoordinate, OCRInfo info)
        {
            return Channel.RecognizeWithSCARInfo(screenCoordinate, info);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginRecognizeWithSCARInfo(Rectangle screenCoordinate, OCRInfo info, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginRecognizeWithSCARInfo(screenCoordinate, info, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public OCRResult EndRecognizeWithSCARInfo(IAsyncResult result)
        {
            return Channel.EndRecognizeWithSCARInfo(result);
        }

        private IAsyncResult OnBeginRecognizeWithSCARInfo(object[] inValues, AsyncCallback callback, object asyncState)
        {
            Rectangle screenCoordinate = (Rectangle)inValues[0];
            OCRInfo info = (OCRInfo)inValues[1];
            return BeginRecognizeWithSCARInfo(screenCoordinate, info, callback, asyncState);
        }

        private object[] OnEndRecognizeWithSCARInfo(IAsyncResult result)
        {
            OCRResult retVal = EndRecognizeWithSCARInfo(result);
            return new object[] { retVal };
        }

        private void OnRecognizeWithSCARInfoCompleted(object state)
        {
            if (RecognizeWithSCARInfoCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                RecognizeWithSCARInfoCompleted(this, new RecognizeWithSCARInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RecognizeWithSCARInfoAsync(Rectangle screenCoordinate, OCRInfo info)
        {
            RecognizeWithSCARInfoAsync(screenCoordinate, info, null);
        }

        public void RecognizeWithSCARInfoAsync(Rectangle screenCoordinate, OCRInfo info, object userState)
        {
            if (onBeginRecognizeWithSCARInfoDelegate == null)
                onBeginRecognizeWithSCARInfoDelegate = new BeginOperationDelegate(OnBeginRecognizeWithSCARInfo);
            if (onEndRecognizeWithSCARInfoDelegate == null)
                onEndRecognizeWithSCARInfoDelegate = new EndOperationDelegate(OnEndRecognizeWithSCARInfo);
            if (onRecognizeWithSCARInfoCompletedDelegate == null)
                onRecognizeWithSCARInfoCompletedDelegate = new SendOrPostCallback(OnRecognizeWithSCARInfoCompleted);
            InvokeAsync(onBeginRecognizeWithSCARInfoDelegate, new object[] { screenCoordinate, info }, onEndRecognizeWithSCARInfoDelegate, onRecognizeWithSCARInfoCompletedDelegate, userState);
        }

        // SetSmoothTextManually
        public void SetSmoothTextManually(bool isSetManually)
        {
            Channel.SetSmoothTextManually(isSetManually);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginSetSmoothTextManually(bool isSetManually, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetSmoothTextManually(isSetManually, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void EndSetSmoothTextManually(IAsyncResult result)
        {
            Channel.EndSetSmoothTextManually(result);
        }

        private IAsyncResult OnBeginSetSmoothTextManually(object[] inValues, AsyncCallback callback, object asyncState)
        {
            bool isSetManually = (bool)inValues[0];
            return BeginSetSmoothTextManually(isSetManually, callback, asyncState);
        }

        private object[] OnEndSetSmoothTextManually(IAsyncResult result)
        {
            EndSetSmoothTextManually(result);
            return null;
        }

        private void OnSetSmoothTextManuallyCompleted(object state)
        {
            if (SetSmoothTextManuallyCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                SetSmoothTextManuallyCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetSmoothTextManuallyAsync(bool isSetManually)
        {
            SetSmoothTextManuallyAsync(isSetManually, null);
        }

        public void SetSmoothTextManuallyAsync(bool isSetManually, object userState)
        {
            if (onBeginSetSmoothTextManuallyDelegate == null)
                onBeginSetSmoothTextManuallyDelegate = new BeginOperationDelegate(OnBeginSetSmoothTextManually);
            if (onEndSetSmoothTextManuallyDelegate == null)
                onEndSetSmoothTextManuallyDelegate = new EndOperationDelegate(OnEndSetSmoothTextManually);
            if (onSetSmoothTextManuallyCompletedDelegate == null)
                onSetSmoothTextManuallyCompletedDelegate = new SendOrPostCallback(OnSetSmoothTextManuallyCompleted);
            InvokeAsync(onBeginSetSmoothTextManuallyDelegate, new object[] { isSetManually }, onEndSetSmoothTextManuallyDelegate, onSetSmoothTextManuallyCompletedDelegate, userState);
        }

        // SetSmoothText
        public void SetSmoothText(bool isOn)
        {
            Channel.SetSmoothText(isOn);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginSetSmoothText(bool isOn, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetSmoothText(isOn, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void EndSetSmoothText(IAsyncResult result)
        {
            Channel.EndSetSmoothText(result);
        }

        private IAsyncResult OnBeginSetSmoothText(object[] inValues, AsyncCallback callback, object asyncState)
        {
            bool isOn = (bool)inValues[0];
            return BeginSetSmoothText(isOn, callback, asyncState);
        }

        private object[] OnEndSetSmoothText(IAsyncResult result)
        {
            EndSetSmoothText(result);
            return null;
        }

        private void OnSetSmoothTextCompleted(object state)
        {
            if (SetSmoothTextCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                SetSmoothTextCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetSmoothTextAsync(bool isOn)
        {
            SetSmoothTextAsync(isOn, null);
        }

        public void SetSmoothTextAsync(bool isOn, object userState)
        {
            if (onBeginSetSmoothTextDelegate == null)
                onBeginSetSmoothTextDelegate = new BeginOperationDelegate(OnBeginSetSmoothText);
            if (onEndSetSmoothTextDelegate == null)
                onEndSetSmoothTextDelegate = new EndOperationDelegate(OnEndSetSmoothText);
            if (onSetSmoothTextCompletedDelegate == null)
                onSetSmoothTextCompletedDelegate = new SendOrPostCallback(OnSetSmoothTextCompleted);
            InvokeAsync(onBeginSetSmoothTextDelegate, new object[] { isOn }, onEndSetSmoothTextDelegate, onSetSmoothTextCompletedDelegate, userState);
        }

        // GetTrainingFiles
        public string[] GetTrainingFiles()
        {
            return Channel.GetTrainingFiles();
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginGetTrainingFiles(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetTrainingFiles(callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string[] EndGetTrainingFiles(IAsyncResult result)
        {
            return Channel.EndGetTrainingFiles(result);
        }

        private IAsyncResult OnBeginGetTrainingFiles(object[] inValues, AsyncCallback callback, object asyncState)
        {
            return BeginGetTrainingFiles(callback, asyncState);
        }

        private object[] OnEndGetTrainingFiles(IAsyncResult result)
        {
            string[] retVal = EndGetTrainingFiles(result);
            return new object[] { retVal };
        }

        private void OnGetTrainingFilesCompleted(object state)
        {
            if (GetTrainingFilesCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                GetTrainingFilesCompleted(this, new GetTrainingFilesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetTrainingFilesAsync()
        {
            GetTrainingFilesAsync(null);
        }

        public void GetTrainingFilesAsync(object userState)
        {
            if (onBeginGetTrainingFilesDelegate == null)
                onBeginGetTrainingFilesDelegate = new BeginOperationDelegate(OnBeginGetTrainingFiles);
            if (onEndGetTrainingFilesDelegate == null)
                onEndGetTrainingFilesDelegate = new EndOperationDelegate(OnEndGetTrainingFiles);
            if (onGetTrainingFilesCompletedDelegate == null)
                onGetTrainingFilesCompletedDelegate = new SendOrPostCallback(OnGetTrainingFilesCompleted);
            InvokeAsync(onBeginGetTrainingFilesDelegate, null, onEndGetTrainingFilesDelegate, onGetTrainingFilesCompletedDelegate, userState);
        }

        // Ping
        public void Ping()
        {
            Channel.Ping();
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginPing(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginPing(callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void EndPing(IAsyncResult result)
        {
            Channel.EndPing(result);
        }

        private IAsyncResult OnBeginPing(object[] inValues, AsyncCallback callback, object asyncState)
        {
            return BeginPing(callback, asyncState);
        }

        private object[] OnEndPing(IAsyncResult result)
        {
            EndPing(result);
            return null;
        }

        private void OnPingCompleted(object state)
        {
            if (PingCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                PingCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void PingAsync()
        {
            PingAsync(null);
        }

        public void PingAsync(object userState)
        {
            if (onBeginPingDelegate == null)
                onBeginPingDelegate = new BeginOperationDelegate(OnBeginPing);
            if (onEndPingDelegate == null)
                onEndPingDelegate = new EndOperationDelegate(OnEndPing);
            if (onPingCompletedDelegate == null)
                onPingCompletedDelegate = new SendOrPostCallback(OnPingCompleted);
            InvokeAsync(onBeginPingDelegate, null, onEndPingDelegate, onPingCompletedDelegate, userState);
        }

        // SetClientProcessID
        public void SetClientProcessID(int processID)
        {
            Channel.SetClientProcessID(processID);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginSetClientProcessID(int processID, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetClientProcessID(processID, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void EndSetClientProcessID(IAsyncResult result)
        {
            Channel.EndSetClientProcessID(result);
        }

        private IAsyncResult OnBeginSetClientProcessID(object[] inValues, AsyncCallback callback, object asyncState)
        {
            int processID = (int)inValues[0];
            return BeginSetClientProcessID(processID, callback, asyncState);
        }

        private object[] OnEndSetClientProcessID(IAsyncResult result)
        {
            EndSetClientProcessID(result);
            return null;
        }

        private void OnSetClientProcessIDCompleted(object state)
        {
            if (SetClientProcessIDCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                SetClientProcessIDCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetClientProcessIDAsync(int processID)
        {
            SetClientProcessIDAsync(processID, null);
        }

        public void SetClientProcessIDAsync(int processID, object userState)
        {
            if (onBeginSetClientProcessIDDelegate == null)
                onBeginSetClientProcessIDDelegate = new BeginOperationDelegate(OnBeginSetClientProcessID);
            if (onEndSetClientProcessIDDelegate == null)
                onEndSetClientProcessIDDelegate = new EndOperationDelegate(OnEndSetClientProcessID);
            if (onSetClientProcessIDCompletedDelegate == null)
                onSetClientProcessIDCompletedDelegate = new SendOrPostCallback(OnSetClientProcessIDCompleted);
            InvokeAsync(onBeginSetClientProcessIDDelegate, new object[] { processID }, onEndSetClientProcessIDDelegate, onSetClientProcessIDCompletedDelegate, userState);
        }

        // SetMaxScreenSnaps
        public void SetMaxScreenSnaps(int num)
        {
            Channel.SetMaxScreenSnaps(num);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginSetMaxScreenSnaps(int num, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetMaxScreenSnaps(num, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void EndSetMaxScreenSnaps(IAsyncResult result)
        {
            Channel.EndSetMaxScreenSnaps(result);
        }

        private IAsyncResult OnBeginSetMaxScreenSnaps(object[] inValues, AsyncCallback callback, object asyncState)
        {
            int num = (int)inValues[0];
            return BeginSetMaxScreenSnaps(num, callback, asyncState);
        }

        private object[] OnEndSetMaxScreenSnaps(IAsyncResult result)
        {
            EndSetMaxScreenSnaps(result);
            return null;
        }

        private void OnSetMaxScreenSnapsCompleted(object state)
        {
            if (SetMaxScreenSnapsCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                SetMaxScreenSnapsCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetMaxScreenSnapsAsync(int num)
        {
            SetMaxScreenSnapsAsync(num, null);
        }

        public void SetMaxScreenSnapsAsync(int num, object userState)
        {
            if (onBeginSetMaxScreenSnapsDelegate == null)
                onBeginSetMaxScreenSnapsDelegate = new BeginOperationDelegate(OnBeginSetMaxScreenSnaps);
            if (onEndSetMaxScreenSnapsDelegate == null)
                onEndSetMaxScreenSnapsDelegate = new EndOperationDelegate(OnEndSetMaxScreenSnaps);
            if (onSetMaxScreenSnapsCompletedDelegate == null)
                onSetMaxScreenSnapsCompletedDelegate = new SendOrPostCallback(OnSetMaxScreenSnapsCompleted);
            InvokeAsync(onBeginSetMaxScreenSnapsDelegate, new object[] { num }, onEndSetMaxScreenSnapsDelegate, onSetMaxScreenSnapsCompletedDelegate, userState);
        }

        // SetMaxScreenInfos
        public void SetMaxScreenInfos(int num)
        {
            Channel.SetMaxScreenInfos(num);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginSetMaxScreenInfos(int num, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetMaxScreenInfos(num, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void EndSetMaxScreenInfos(IAsyncResult result)
        {
            Channel.EndSetMaxScreenInfos(result);
        }

        private IAsyncResult OnBeginSetMaxScreenInfos(object[] inValues, AsyncCallback callback, object asyncState)
        {
            int num = (int)inValues[0];
            return BeginSetMaxScreenInfos(num, callback, asyncState);
        }

        private object[] OnEndSetMaxScreenInfos(IAsyncResult result)
        {
            EndSetMaxScreenInfos(result);
            return null;
        }

        private void OnSetMaxScreenInfosCompleted(object state)
        {
            if (SetMaxScreenInfosCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                SetMaxScreenInfosCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetMaxScreenInfosAsync(int num)
        {
            SetMaxScreenInfosAsync(num, null);
        }

        public void SetMaxScreenInfosAsync(int num, object userState)
        {
            if (onBeginSetMaxScreenInfosDelegate == null)
                onBeginSetMaxScreenInfosDelegate = new BeginOperationDelegate(OnBeginSetMaxScreenInfos);
            if (onEndSetMaxScreenInfosDelegate == null)
                onEndSetMaxScreenInfosDelegate = new EndOperationDelegate(OnEndSetMaxScreenInfos);
            if (onSetMaxScreenInfosCompletedDelegate == null)
                onSetMaxScreenInfosCompletedDelegate = new SendOrPostCallback(OnSetMaxScreenInfosCompleted);
            InvokeAsync(onBeginSetMaxScreenInfosDelegate, new object[] { num }, onEndSetMaxScreenInfosDelegate, onSetMaxScreenInfosCompletedDelegate, userState);
        }

        // SetDataFolder
        public void SetDataFolder(string dataFolder)
        {
            Channel.SetDataFolder(dataFolder);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginSetDataFolder(string dataFolder, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetDataFolder(dataFolder, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void EndSetDataFolder(IAsyncResult result)
        {
            Channel.EndSetDataFolder(result);
        }

        private IAsyncResult OnBeginSetDataFolder(object[] inValues, AsyncCallback callback, object asyncState)
        {
            string dataFolder = (string)inValues[0];
            return BeginSetDataFolder(dataFolder, callback, asyncState);
        }

        private object[] OnEndSetDataFolder(IAsyncResult result)
        {
            EndSetDataFolder(result);
            return null;
        }

        private void OnSetDataFolderCompleted(object state)
        {
            if (SetDataFolderCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                SetDataFolderCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetDataFolderAsync(string dataFolder)
        {
            SetDataFolderAsync(dataFolder, null);
        }

        public void SetDataFolderAsync(string dataFolder, object userState)
        {
            if (onBeginSetDataFolderDelegate == null)
                onBeginSetDataFolderDelegate = new BeginOperationDelegate(OnBeginSetDataFolder);
            if (onEndSetDataFolderDelegate == null)
                onEndSetDataFolderDelegate = new EndOperationDelegate(OnEndSetDataFolder);
            if (onSetDataFolderCompletedDelegate == null)
                onSetDataFolderCompletedDelegate = new SendOrPostCallback(OnSetDataFolderCompleted);
            InvokeAsync(onBeginSetDataFolderDelegate, new object[] { dataFolder }, onEndSetDataFolderDelegate, onSetDataFolderCompletedDelegate, userState);
        }

        // GetServiceStatus
        public ServiceStatus GetServiceStatus()
        {
            return Channel.GetServiceStatus();
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginGetServiceStatus(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetServiceStatus(callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ServiceStatus EndGetServiceStatus(IAsyncResult result)
        {
            return Channel.EndGetServiceStatus(result);
        }

        private IAsyncResult OnBeginGetServiceStatus(object[] inValues, AsyncCallback callback, object asyncState)
        {
            return BeginGetServiceStatus(callback, asyncState);
        }

        private object[] OnEndGetServiceStatus(IAsyncResult result)
        {
            ServiceStatus retVal = EndGetServiceStatus(result);
            return new object[] { retVal };
        }

        private void OnGetServiceStatusCompleted(object state)
        {
            if (GetServiceStatusCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                GetServiceStatusCompleted(this, new GetServiceStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetServiceStatusAsync()
        {
            GetServiceStatusAsync(null);
        }

        public void GetServiceStatusAsync(object userState)
        {
            if (onBeginGetServiceStatusDelegate == null)
                onBeginGetServiceStatusDelegate = new BeginOperationDelegate(OnBeginGetServiceStatus);
            if (onEndGetServiceStatusDelegate == null)
                onEndGetServiceStatusDelegate = new EndOperationDelegate(OnEndGetServiceStatus);
            if (onGetServiceStatusCompletedDelegate == null)
                onGetServiceStatusCompletedDelegate = new SendOrPostCallback(OnGetServiceStatusCompleted);
            InvokeAsync(onBeginGetServiceStatusDelegate, null, onEndGetServiceStatusDelegate, onGetServiceStatusCompletedDelegate, userState);
        }

        // Subscribe
        public void Subscribe(Guid subID)
        {
            Channel.Subscribe(subID);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginSubscribe(Guid subID, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSubscribe(subID, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void EndSubscribe(IAsyncResult result)
        {
            Channel.EndSubscribe(result);
        }

        private IAsyncResult OnBeginSubscribe(object[] inValues, AsyncCallback callback, object asyncState)
        {
            Guid subID = (Guid)inValues[0];
            return BeginSubscribe(subID, callback, asyncState);
        }

        private object[] OnEndSubscribe(IAsyncResult result)
        {
            EndSubscribe(result);
            return null;
        }

        private void OnSubscribeCompleted(object state)
        {
            if (SubscribeCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                SubscribeCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SubscribeAsync(Guid subID)
        {
            SubscribeAsync(subID, null);
        }

        public void SubscribeAsync(Guid subID, object userState)
        {
            if (onBeginSubscribeDelegate == null)
                onBeginSubscribeDelegate = new BeginOperationDelegate(OnBeginSubscribe);
            if (onEndSubscribeDelegate == null)
                onEndSubscribeDelegate = new EndOperationDelegate(OnEndSubscribe);
            if (onSubscribeCompletedDelegate == null)
                onSubscribeCompletedDelegate = new SendOrPostCallback(OnSubscribeCompleted);
            InvokeAsync(onBeginSubscribeDelegate, new object[] { subID }, onEndSubscribeDelegate, onSubscribeCompletedDelegate, userState);
        }

        // UnSubscribe
        public void UnSubscribe(Guid subID)
        {
            Channel.UnSubscribe(subID);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginUnSubscribe(Guid subID, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginUnSubscribe(subID, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void EndUnSubscribe(IAsyncResult result)
        {
            Channel.EndUnSubscribe(result);
        }

        private IAsyncResult OnBeginUnSubscribe(object[] inValues, AsyncCallback callback, object asyncState)
        {
            Guid subID = (Guid)inValues[0];
            return BeginUnSubscribe(subID, callback, asyncState);
        }

        private object[] OnEndUnSubscribe(IAsyncResult result)
        {
            EndUnSubscribe(result);
            return null;
        }

        private void OnUnSubscribeCompleted(object state)
        {
            if (UnSubscribeCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                UnSubscribeCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void UnSubscribeAsync(Guid subID)
        {
            UnSubscribeAsync(subID, null);
        }

        public void UnSubscribeAsync(Guid subID, object userState)
        {
            if (onBeginUnSubscribeDelegate == null)
                onBeginUnSubscribeDelegate = new BeginOperationDelegate(OnBeginUnSubscribe);
            if (onEndUnSubscribeDelegate == null)
                onEndUnSubscribeDelegate = new EndOperationDelegate(OnEndUnSubscribe);
            if (onUnSubscribeCompletedDelegate == null)
                onUnSubscribeCompletedDelegate = new SendOrPostCallback(OnUnSubscribeCompleted);
            InvokeAsync(onBeginUnSubscribeDelegate, new object[] { subID }, onEndUnSubscribeDelegate, onUnSubscribeCompletedDelegate, userState);
        }

        // EnableLog
        public void EnableLog(MessageType types)
        {
            Channel.EnableLog(types);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginEnableLog(MessageType types, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginEnableLog(types, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void EndEnableLog(IAsyncResult result)
        {
            Channel.EndEnableLog(result);
        }

        private IAsyncResult OnBeginEnableLog(object[] inValues, AsyncCallback callback, object asyncState)
        {
            MessageType types = (MessageType)inValues[0];
            return BeginEnableLog(types, callback, asyncState);
        }

        private object[] OnEndEnableLog(IAsyncResult result)
        {
            EndEnableLog(result);
            return null;
        }

        private void OnEnableLogCompleted(object state)
        {
            if (EnableLogCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                EnableLogCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void EnableLogAsync(MessageType types)
        {
            EnableLogAsync(types, null);
        }

        public void EnableLogAsync(MessageType types, object userState)
        {
            if (onBeginEnableLogDelegate == null)
                onBeginEnableLogDelegate = new BeginOperationDelegate(OnBeginEnableLog);
            if (onEndEnableLogDelegate == null)
                onEndEnableLogDelegate = new EndOperationDelegate(OnEndEnableLog);
            if (onEnableLogCompletedDelegate == null)
                onEnableLogCompletedDelegate = new SendOrPostCallback(OnEnableLogCompleted);
            InvokeAsync(onBeginEnableLogDelegate, new object[] { types }, onEndEnableLogDelegate, onEnableLogCompletedDelegate, userState);
        }

        // DisableLog
        public void DisableLog(MessageType types)
        {
            Channel.DisableLog(types);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginDisableLog(MessageType types, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginDisableLog(types, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void EndDisableLog(IAsyncResult result)
        {
            Channel.EndDisableLog(result);
        }

        private IAsyncResult OnBeginDisableLog(object[] inValues, AsyncCallback callback, object asyncState)
        {
            MessageType types = (MessageType)inValues[0];
            return BeginDisableLog(types, callback, asyncState);
        }

        private object[] OnEndDisableLog(IAsyncResult result)
        {
            EndDisableLog(result);
            return null;
        }

        private void OnDisableLogCompleted(object state)
        {
            if (DisableLogCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                DisableLogCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void DisableLogAsync(MessageType types)
        {
            DisableLogAsync(types, null);
        }

        public void DisableLogAsync(MessageType types, object userState)
        {
            if (onBeginDisableLogDelegate == null)
                onBeginDisableLogDelegate = new BeginOperationDelegate(OnBeginDisableLog);
            if (onEndDisableLogDelegate == null)
                onEndDisableLogDelegate = new EndOperationDelegate(OnEndDisableLog);
            if (onDisableLogCompletedDelegate == null)
                onDisableLogCompletedDelegate = new SendOrPostCallback(OnDisableLogCompleted);
            InvokeAsync(onBeginDisableLogDelegate, new object[] { types }, onEndDisableLogDelegate, onDisableLogCompletedDelegate, userState);
        }

        // GetSourceImage
        public Bitmap GetSourceImage(ScreenSnap screenSnap, OCRInfo info)
        {
            return Channel.GetSourceImage(screenSnap, info);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginGetSourceImage(ScreenSnap screenSnap, OCRInfo info, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetSourceImage(screenSnap, info, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Bitmap EndGetSourceImage(IAsyncResult result)
        {
            return Channel.EndGetSourceImage(result);
        }

        private IAsyncResult OnBeginGetSourceImage(object[] inValues, AsyncCallback callback, object asyncState)
        {
            ScreenSnap screenSnap = (ScreenSnap)inValues[0];
            OCRInfo info = (OCRInfo)inValues[1];
            return BeginGetSourceImage(screenSnap, info, callback, asyncState);
        }

        private object[] OnEndGetSourceImage(IAsyncResult result)
        {
            Bitmap retVal = EndGetSourceImage(result);
            return new object[] { retVal };
        }

        private void OnGetSourceImageCompleted(object state)
        {
            if (GetSourceImageCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                GetSourceImageCompleted(this, new GetSourceImageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetSourceImageAsync(ScreenSnap screenSnap, OCRInfo info)
        {
            GetSourceImageAsync(screenSnap, info, null);
        }

        public void GetSourceImageAsync(ScreenSnap screenSnap, OCRInfo info, object userState)
        {
            if (onBeginGetSourceImageDelegate == null)
                onBeginGetSourceImageDelegate = new BeginOperationDelegate(OnBeginGetSourceImage);
            if (onEndGetSourceImageDelegate == null)
                onEndGetSourceImageDelegate = new EndOperationDelegate(OnEndGetSourceImage);
            if (onGetSourceImageCompletedDelegate == null)
                onGetSourceImageCompletedDelegate = new SendOrPostCallback(OnGetSourceImageCompleted);
            InvokeAsync(onBeginGetSourceImageDelegate, new object[] { screenSnap, info }, onEndGetSourceImageDelegate, onGetSourceImageCompletedDelegate, userState);
        }

        // GetOriginalImage
        public Bitmap GetOriginalImage(Rectangle screencoordinate, ScreenSnap screenSnap, OCRInfo info)
        {
            return Channel.GetOriginalImage(screencoordinate, screenSnap, info);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginGetOriginalImage(Rectangle screencoordinate, ScreenSnap screenSnap, OCRInfo info, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetOriginalImage(screencoordinate, screenSnap, info, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Bitmap EndGetOriginalImage(IAsyncResult result)
        {
            return Channel.EndGetOriginalImage(result);
        }

        private IAsyncResult OnBeginGetOriginalImage(object[] inValues, AsyncCallback callback, object asyncState)
        {
            Rectangle screencoordinate = (Rectangle)inValues[0];
            ScreenSnap screenSnap = (ScreenSnap)inValues[1];
            OCRInfo info = (OCRInfo)inValues[2];
            return BeginGetOriginalImage(screencoordinate, screenSnap, info, callback, asyncState);
        }

        private object[] OnEndGetOriginalImage(IAsyncResult result)
        {
            Bitmap retVal = EndGetOriginalImage(result);
            return new object[] { retVal };
        }

        private void OnGetOriginalImageCompleted(object state)
        {
            if (GetOriginalImageCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                GetOriginalImageCompleted(this, new GetOriginalImageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetOriginalImageAsync(Rectangle screencoordinate, ScreenSnap screenSnap, OCRInfo info)
        {
            GetOriginalImageAsync(screencoordinate, screenSnap, info, null);
        }

        public void GetOriginalImageAsync(Rectangle screencoordinate, ScreenSnap screenSnap, OCRInfo info, object userState)
        {
            if (onBeginGetOriginalImageDelegate == null)
                onBeginGetOriginalImageDelegate = new BeginOperationDelegate(OnBeginGetOriginalImage);
            if (onEndGetOriginalImageDelegate == null)
                onEndGetOriginalImageDelegate = new EndOperationDelegate(OnEndGetOriginalImage);
            if (onGetOriginalImageCompletedDelegate == null)
                onGetOriginalImageCompletedDelegate = new SendOrPostCallback(OnGetOriginalImageCompleted);
            InvokeAsync(onBeginGetOriginalImageDelegate, new object[] { screencoordinate, screenSnap, info }, onEndGetOriginalImageDelegate, onGetOriginalImageCompletedDelegate, userState);
        }

        // GetZoomFactor
        public float GetZoomFactor(ScreenSnap screenSnap, OCRInfo info)
        {
            return Channel.GetZoomFactor(screenSnap, info);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginGetZoomFactor(ScreenSnap screenSnap, OCRInfo info, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetZoomFactor(screenSnap, info, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public float EndGetZoomFactor(IAsyncResult result)
        {
            return Channel.EndGetZoomFactor(result);
        }

        private IAsyncResult OnBeginGetZoomFactor(object[] inValues, AsyncCallback callback, object asyncState)
        {
            ScreenSnap screenSnap = (ScreenSnap)inValues[0];
            OCRInfo info = (OCRInfo)inValues[1];
            return BeginGetZoomFactor(screenSnap, info, callback, asyncState);
        }

        private object[] OnEndGetZoomFactor(IAsyncResult result)
        {
            float retVal = EndGetZoomFactor(result);
            return new object[] { retVal };
        }

        private void OnGetZoomFactorCompleted(object state)
        {
            if (GetZoomFactorCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                GetZoomFactorCompleted(this, new GetZoomFactorCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetZoomFactorAsync(ScreenSnap screenSnap, OCRInfo info)
        {
            GetZoomFactorAsync(screenSnap, info, null);
        }

        public void GetZoomFactorAsync(ScreenSnap screenSnap, OCRInfo info, object userState)
        {
            if (onBeginGetZoomFactorDelegate == null)
                onBeginGetZoomFactorDelegate = new BeginOperationDelegate(OnBeginGetZoomFactor);
            if (onEndGetZoomFactorDelegate == null)
                onEndGetZoomFactorDelegate = new EndOperationDelegate(OnEndGetZoomFactor);
            if (onGetZoomFactorCompletedDelegate == null)
                onGetZoomFactorCompletedDelegate = new SendOrPostCallback(OnGetZoomFactorCompleted);
            InvokeAsync(onBeginGetZoomFactorDelegate, new object[] { screenSnap, info }, onEndGetZoomFactorDelegate, onGetZoomFactorCompletedDelegate, userState);
        }

        // ReduceColor
        public Bitmap ReduceColor(ScreenSnap screenSnap, OCRInfo info)
        {
            return Channel.ReduceColor(screenSnap, info);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IAsyncResult BeginReduceColor(ScreenSnap screenSnap, OCRInfo info, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginReduceColor(screenSnap, info, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Bitmap EndReduceColor(IAsyncResult result)
        {
            return Channel.EndReduceColor(result);
        }

        private IAsyncResult OnBeginReduceColor(object[] inValues, AsyncCallback callback, object asyncState)
        {
            ScreenSnap screenSnap = (ScreenSnap)inValues[0];
            OCRInfo info = (OCRInfo)inValues[1];
            return BeginReduceColor(screenSnap, info, callback, asyncState);
        }

        private object[] OnEndReduceColor(IAsyncResult result)
        {
            Bitmap retVal = EndReduceColor(result);
            return new object[] { retVal };
        }

        private void OnReduceColorCompleted(object state)
        {
            if (ReduceColorCompleted != null)
            {
                InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
                ReduceColorCompleted(this, new ReduceColorCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ReduceColorAsync(ScreenSnap screenSnap, OCRInfo info)
        {
            ReduceColorAsync(screenSnap, info, null);
        }

        public void ReduceColorAsync(ScreenSnap screenSnap, OCRInfo info, object userState)
        {
            if (onBeginReduceColorDelegate == null)
                onBeginReduceColorDelegate = new BeginOperationDelegate(OnBeginReduceColor);
            if (onEndReduceColorDelegate == null)
                onEndReduceColorDelegate = new EndOperationDelegate(OnEndReduceColor);
            if (onReduceColorCompletedDelegate == null)
                onReduceColorCompletedDelegate = new SendOrPostCallback(OnReduceColorCompleted);
            InvokeAsync(onBeginReduceColorDelegate, new object[] { screenSnap, info }, onEndReduceColorDelegate, onReduceColorCompletedDelegate, userState);
        }
    };
}
