using System;
using System.ComponentModel;
using System.Drawing;
using RenneVo.SCARCommon;
using OCRResult = RenneVo.Common.OCRResult;

namespace RenneVo.DMS.ServiceClient.OCRService
{
    /// <summary>
    /// Completed-event arguments of the OCRServiceClient *Async calls: Result is the operation's
    /// return value (the last of the results the End call gave).
    /// </summary>
    public class OCRServiceCompletedEventArgs<T> : AsyncCompletedEventArgs
    {
        private readonly object[] _results;

        public OCRServiceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            _results = results;
        }

        public T Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (T)_results[_results.Length - 1];
            }
        }

        protected object GetResult(int index)
        {
            RaiseExceptionIfNecessary();
            return _results[index];
        }
    }

    public class LocateCompletedEventArgs : OCRServiceCompletedEventArgs<Rectangle[]>
    {
        public LocateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class RecognizeCompletedEventArgs : OCRServiceCompletedEventArgs<OCRResult>
    {
        public RecognizeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class ScreenSnapCompletedEventArgs : OCRServiceCompletedEventArgs<ScreenSnap>
    {
        public ScreenSnapCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class LocateRegExCompletedEventArgs : OCRServiceCompletedEventArgs<Rectangle[]>
    {
        public LocateRegExCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class RecognizeForOCRResultCompletedEventArgs : OCRServiceCompletedEventArgs<OCRResult>
    {
        public RecognizeForOCRResultCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class RecheckCompletedEventArgs : OCRServiceCompletedEventArgs<OCRResult>
    {
        public RecheckCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class RecognizeTextCompletedEventArgs : OCRServiceCompletedEventArgs<string>
    {
        public RecognizeTextCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class ScreenCaptureCompletedEventArgs : OCRServiceCompletedEventArgs<Bitmap>
    {
        public ScreenCaptureCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class ScreenCaptureAndRecognizeCompletedEventArgs : OCRServiceCompletedEventArgs<OCRResult>
    {
        public ScreenCaptureAndRecognizeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class RecognizeWithSCARInfoCompletedEventArgs : OCRServiceCompletedEventArgs<OCRResult>
    {
        public RecognizeWithSCARInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetTrainingFilesCompletedEventArgs : OCRServiceCompletedEventArgs<string[]>
    {
        public GetTrainingFilesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetServiceStatusCompletedEventArgs : OCRServiceCompletedEventArgs<ServiceStatus>
    {
        public GetServiceStatusCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetSourceImageCompletedEventArgs : OCRServiceCompletedEventArgs<Bitmap>
    {
        public GetSourceImageCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetOriginalImageCompletedEventArgs : OCRServiceCompletedEventArgs<Bitmap>
    {
        public GetOriginalImageCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetZoomFactorCompletedEventArgs : OCRServiceCompletedEventArgs<float>
    {
        public GetZoomFactorCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class ReduceColorCompletedEventArgs : OCRServiceCompletedEventArgs<Bitmap>
    {
        public ReduceColorCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class ScreenCaptureAndShowBlobsCompletedEventArgs : OCRServiceCompletedEventArgs<Bitmap>
    {
        public ScreenCaptureAndShowBlobsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }

        public Rectangle[] blobList
        {
            get { return (Rectangle[])GetResult(0); }
        }
    }
}
