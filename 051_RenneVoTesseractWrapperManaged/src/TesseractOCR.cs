/*
 * Wraps one native Tesseract engine handle and turns screen regions into recognized text and word
 * rectangles. A constructor creates and initializes the handle from a language or training-file
 * list, and Release frees it. Recognize captures the region or reuses the bitmap cached by
 * SetBitmap, and can run one of three preprocessing pipelines driven by the color lists, the blob
 * size limits and the Configuration. It then hands a Pix to the engine and marshals the returned
 * word blocks into an OCRResult whose MetaData is XML. Locate and Recheck parse that XML back into
 * a BlockDictionary to map regex matches to rectangles or to re-read single characters. The Begin
 * and End methods run Recognize and Locate on the thread pool over the same cached image,
 * configuration and timing fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using RenneVo.SCARCommon;
using RenneVo.TesseractWrapper.Managed.Pix;
using System.Text.RegularExpressions;
using System.Threading;
using AForge;
using AForge.Imaging.Filters;
using AForge.Imaging;
using RenneVo.SCARTesseract.Managed;
using RenneVo.SCARTesseract.Managed.LogHelper;
using System.Security.Cryptography;
using System.Xml;
using System.Diagnostics;

namespace RenneVo.TesseractWrapper.Managed
{
    /// <summary>
    /// Every call on one object shares the cached image and location, the last result, the
    /// configuration and the timing fields. Two calls running at once, for example through
    /// BeginRecognize and Recognize, therefore read and replace the same state.
    /// </summary>
    public class TesseractOCR
    {
        #region Public Properties
        /// <summary>
        /// Native engine handle. It is IntPtr.Zero when creation failed, when the init call
        /// returned false (the constructor then calls Release), or after Release. Recognize checks
        /// for zero before any other work.
        /// </summary>
        public IntPtr Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Set to true only inside a constructor, after the native init call for the created handle
        /// returned true.
        /// </summary>
        public bool IsInitializedSuccess { get; private set; }

        /// <summary>
        /// The default constructor sets this to ENGLISH and the language constructor sets it to the
        /// flags it was given. The training-file constructors leave it at its default value.
        /// </summary>
        public SupportedLanguages SupportedLanguages { get; private set; }

        /// <summary>
        /// Only the default constructor and the language constructor set this. The latter records
        /// the Utility.TessdataPath override when one applies.
        /// </summary>
        public string TrainingDataFolderPath { get; private set; }

        /// <summary>
        /// Set only by the training-file constructors, to the distinct '+'-separated names. It is
        /// assigned before the engine is created, so it is filled even when initialization then
        /// fails.
        /// </summary>
        public List<string> TrainingFiles { get; private set; }

        /// <summary>
        /// When true, each preprocessing pipeline finishes with UniformBlobs. UniformBlobs returns
        /// the MoveBlob list whose offsets Recognize subtracts from word and character positions.
        /// </summary>
        public bool UseNudgeBlobs { get; set; }
        /// <summary>
        /// Enables the ReduceColor and FilterRGB steps in all three preprocessing pipelines.
        /// </summary>
        public bool UseColorFilter { get; set; }
        /// <summary>
        /// Read only by PreprocessImageV2, which inverts the color image before it is turned into a
        /// grayscale Pix.
        /// </summary>
        public bool UseInvert { get; set; }
        #endregion

        #region Private fields

        /// <summary>
        /// Number of colors passed to ReduceColor. A value of 0 or below skips that step, and the
        /// step runs only when UseColorFilter is true.
        /// </summary>
        private int _nColorReduceTo = 0;

        /// <summary>
        /// Bounds stored by SetRGBFilteringRange. The preprocessing steps shown here filter with
        /// _colorList and _filteredRanges.
        /// </summary>
        private int _nMinRed = 0;
        private int _nMaxRed = 0;

        private int _nMinGreen = 0;
        private int _nMaxGreen = 0;

        private int _nMinBlue = 0;
        private int _nMaxBlue = 0;

        /// <summary>
        /// Bounds stored by SetHSLFilteringRange: hue as an integer, saturation and luminance as
        /// floats.
        /// </summary>
        private int _nMinHue = 0;
        private int _nMaxHue = 0;

        private float _nMinSaturation = 0;
        private float _nMaxSaturation = 0;

        private float _nMinLuminance = 0;
        private float _nMaxLuminance = 0;

        /// <summary>
        /// Blob size limits set by SetTextSize. Blob removal runs only when both are greater than
        /// 0. PreprocessImageV2 and V3 multiply them by ZoomFactor when it exceeds 1, while V1 uses
        /// them unscaled because it removes blobs before scaling.
        /// </summary>
        private int _nMinBlobWidth = 0;
        private int _nMinBlobHeight = 0;

        /// <summary>
        /// Owned native handle. Release is the only place it is freed and reset to zero.
        /// </summary>
        private IntPtr _instance = IntPtr.Zero;

        /// <summary>
        /// Color ranges passed to FilterRGB with white as the replacement color, after the
        /// _colorList pass. The language constructor clears them on success.
        /// </summary>
        private List<ColorRange> _filteredRanges = new List<ColorRange>();
        /// <summary>
        /// Exact colors for the first FilterRGB pass. AddColor keeps the list free of entries that
        /// Color.Equals considers equal.
        /// </summary>
        private List<Color> _colorList = new List<Color>();

        /// <summary>
        /// Defaults used until SetConfiguration replaces the object. With ZoomFactor 3.2 the
        /// preprocessed image is enlarged 3.2 times and block coordinates are divided back by 3.2.
        /// ThreshHold 0 selects Otsu or local thresholding instead of a fixed cut.
        /// </summary>
        private Configuration _configuration = new Configuration()
        {
            Sampling = true,
            SaveCaptureImage = false,
            Sharpen = true,
            ZoomFactor = 3.2f,
            ThreshHold = 0,
            TiffFolderPath = string.Empty
        };
        /// <summary>
        /// Bitmap handed over by SetBitmap, which the object then owns. Recognize reuses it only
        /// when asked for the same rectangle as _location; otherwise it disposes it and sets it to
        /// null. A freshly captured screen image is never stored here.
        /// </summary>
        private Bitmap _image = null;
        /// <summary>
        /// Rectangle that the cached bitmap or the last capture belongs to. Recognize compares it
        /// with the requested rectangle to decide between reuse and a new capture.
        /// </summary>
        private System.Drawing.Rectangle _location = new System.Drawing.Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Result of the most recent Recognize call that returned a result object. A call that
        /// returns null leaves it unchanged.
        /// </summary>
        private OCRResult _ocrResult = null;
        /// <summary>
        /// Environment.TickCount values written only by RunRecognize and RunLocate around the
        /// wrapped call. GetTime reports their difference.
        /// </summary>
        private int _startTime;
        private int _endTime;
        #endregion

        #region Constructors

        /// <summary>
        /// Creates a handle and initializes it with the native Init call, which takes no data path
        /// or language string. On success it records English and the current working directory; on
        /// failure Release zeroes the handle so later Recognize calls report the load failure.
        /// </summary>
        public TesseractOCR()
        {
            IsInitializedSuccess = false;

            _instance = SCARCommon.TesseractWrapper.GetInstance().CreateInstance();
            if (_instance != IntPtr.Zero)
            {
                if (SCARCommon.TesseractWrapper.GetInstance().Init(Instance))
                {
                    IsInitializedSuccess = true;
                    SupportedLanguages = SupportedLanguages.ENGLISH;
                    TrainingDataFolderPath = Directory.GetCurrentDirectory();
                }
                else
                {
                    // Frees the handle that was created but could not be initialized, leaving
                    // Instance at IntPtr.Zero and IsInitializedSuccess false.
                    Release();
                }
            }
        }


        /// <summary>
        /// Builds a '+'-joined language string that starts from extraLanguages. Each branch that
        /// applies either starts the string, if it is still empty, or appends '+' and its code. For
        /// example, extraLanguages "deu" followed by only the French branch gives "deu+fra". That
        /// string and the data folder go to InitEx.
        /// </summary>
        public TesseractOCR(string trainingDataFolderPath, SupportedLanguages languagues, string extraLanguages)
        {
            IsInitializedSuccess = false;

            _instance = SCARCommon.TesseractWrapper.GetInstance().CreateInstance();
            if (_instance != IntPtr.Zero)
            {
                var languageFiles = extraLanguages;
                if ((languagues & SupportedLanguages.ENGLISH) == 0)
                {
                    if (languageFiles == string.Empty)
                        languageFiles = "eng";
                    else
                        languageFiles += "+eng";
                }
                if ((languagues & SupportedLanguages.FRENCH) == SupportedLanguages.FRENCH)
                {
                    if (languageFiles == string.Empty)
                        languageFiles = "fra";
                    else
                        languageFiles += "+fra";
                }
                if ((languagues & SupportedLanguages.SPANISH) == SupportedLanguages.SPANISH)
                {
                    if (languageFiles == string.Empty)
                        languageFiles = "spa";
                    else
                        languageFiles += "+spa";
                }

                // A non-empty Utility.TessdataPath replaces the folder given by the caller, with a
                // backslash appended. The replaced value is what TrainingDataFolderPath then
                // records.
                if (!string.IsNullOrEmpty(Utility.TessdataPath))
                    trainingDataFolderPath = Utility.TessdataPath + "\\";

                if (SCARCommon.TesseractWrapper.GetInstance().InitEx(Instance, trainingDataFolderPath, languageFiles))
                {
                    this.IsInitializedSuccess = true;
                    // A successful initialization starts with no color ranges, so ranges added
                    // before are dropped.
                    this._filteredRanges.Clear();
                    this.SupportedLanguages = languagues;
                    this.TrainingDataFolderPath = trainingDataFolderPath;
                }
                else
                {
                    Release();
                }
            }
        }

        /// <summary>
        /// Treats trainingFiles as '+'-separated names and uses "eng" when it is null or empty.
        /// Duplicates are removed in first-seen order, so "eng+fra+eng" becomes "eng+fra", and the
        /// data folder always comes from Utility.TessdataPath plus a backslash.
        /// </summary>
        public TesseractOCR(string trainingFiles)
        {
            if (string.IsNullOrEmpty(trainingFiles))
                trainingFiles = "eng";
            string languageFiles = string.Empty;
            string[] lstTrainingFiles = trainingFiles.Split(new char[] { '+' });
            IsInitializedSuccess = false;
            if (lstTrainingFiles != null)
            {
                // Distinct keeps the first occurrence of each name and drops later repeats.
                lstTrainingFiles = lstTrainingFiles.Distinct().ToArray();
                if (lstTrainingFiles.Count() > 0)
                {
                    TrainingFiles = lstTrainingFiles.ToList();
                    _instance = SCARCommon.TesseractWrapper.GetInstance().CreateInstance();
                    if (_instance != IntPtr.Zero)
                    {
                        string sPathParentTessData = Utility.TessdataPath + "\\";
                        // Re-joins the distinct names with '+', starting the string with the first
                        // name.
                        foreach (string trainFile in lstTrainingFiles)
                        {
                            if (languageFiles == string.Empty)
                                languageFiles = trainFile;
                            else
                                languageFiles = string.Format("{0}+{1}", languageFiles, trainFile);
                        }
                        if (SCARCommon.TesseractWrapper.GetInstance().InitEx(_instance, sPathParentTessData, languageFiles))
                        {
                            IsInitializedSuccess = true;
                        }
                        else
                        {
                            Release();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same name handling as the single-argument constructor. The two flags are forwarded to
        /// InitWithWordPatternList, which initializes the engine instead of InitEx.
        /// </summary>
        public TesseractOCR(string trainingFiles, bool useWordList, bool usePatternList)
        {
            if (string.IsNullOrEmpty(trainingFiles))
                trainingFiles = "eng";
            string pathFiles = string.Empty;
            string[] lstTrainingFiles = trainingFiles.Split(new char[] { '+' });
            IsInitializedSuccess = false;
            if (lstTrainingFiles != null)
            {
                lstTrainingFiles = lstTrainingFiles.Distinct().ToArray();
                if (lstTrainingFiles.Count() > 0)
                {
                    TrainingFiles = lstTrainingFiles.ToList();
                    _instance = SCARCommon.TesseractWrapper.GetInstance().CreateInstance();
                    if (_instance != IntPtr.Zero)
                    {
                        string sPathParentTessData = Utility.TessdataPath + "\\";
                        foreach (string trainFile in lstTrainingFiles)
                        {
                            if (pathFiles == string.Empty)
                                pathFiles = trainFile;
                            else
                                pathFiles = string.Format("{0}+{1}", pathFiles, trainFile);
                        }
                        // Success leaves SupportedLanguages and TrainingDataFolderPath unset; only
                        // TrainingFiles and IsInitializedSuccess describe this setup.
                        if (SCARCommon.TesseractWrapper.GetInstance().InitWithWordPatternList(_instance, sPathParentTessData, pathFiles, useWordList, usePatternList))
                        {
                            IsInitializedSuccess = true;
                        }
                        else
                        {
                            Release();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same name handling as the single-argument constructor. The configFile argument is passed
        /// unchanged to InitWithConfigFile.
        /// </summary>
        public TesseractOCR(string trainingFiles, string configFile)
        {
            if (string.IsNullOrEmpty(trainingFiles))
                trainingFiles = "eng";
            string languageFiles = string.Empty;
            string[] lstTrainingFiles = trainingFiles.Split(new char[] { '+' });
            IsInitializedSuccess = false;
            if (lstTrainingFiles != null)
            {
                lstTrainingFiles = lstTrainingFiles.Distinct().ToArray();
                if (lstTrainingFiles.Count() > 0)
                {
                    TrainingFiles = lstTrainingFiles.ToList();
                    _instance = SCARCommon.TesseractWrapper.GetInstance().CreateInstance();
                    if (_instance != IntPtr.Zero)
                    {
                        string sPathParentTessData = Utility.TessdataPath + "\\";
                        foreach (string trainFile in lstTrainingFiles)
                        {
                            if (languageFiles == string.Empty)
                                languageFiles = trainFile;
                            else
                                languageFiles = string.Format("{0}+{1}", languageFiles, trainFile);
                        }
                        if (SCARCommon.TesseractWrapper.GetInstance().InitWithConfigFile(_instance, sPathParentTessData, languageFiles, configFile))
                        {
                            IsInitializedSuccess = true;
                        }
                        else
                        {
                            Release();
                        }
                    }
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Caches img as the source image for screenCoord and takes ownership of it. A null image
        /// or an empty rectangle leaves the cache as it was. Recognize uses the cached bitmap only
        /// when called with a rectangle equal to screenCoord, and disposes it otherwise.
        /// </summary>
        public void SetBitmap(Bitmap img, System.Drawing.Rectangle screenCoord)
        {
            if (img != null && !screenCoord.IsEmpty)
            {
                if (_image != null)
                {
                    // The previously cached bitmap is disposed here, so a caller must not keep
                    // using a bitmap it passed in earlier.
                    _image.Dispose();
                }
                _image = img;
                _location = screenCoord;
            }
        }

        /// <summary>
        /// Stores the configuration for ZoomFactor, Sharpen and ThreshHold, which drive
        /// preprocessing and coordinate scaling. It also forwards it to the native instance, so
        /// both sides see the same settings.
        /// </summary>
        public void SetConfiguration(Configuration config)
        {
            this._configuration = config;
            SCARCommon.TesseractWrapper.GetInstance().SetConfiguration(_instance, config);
        }

        /// <summary>
        /// Stores the palette size used by the ReduceColor step. It takes effect only while
        /// UseColorFilter is true, and 0 turns it off.
        /// </summary>
        public void ReduceColorTo(int numOfColor)
        {
            _nColorReduceTo = numOfColor;
        }

        public void AddColorRange(ColorRange filterColor)
        {
            _filteredRanges.Add(filterColor);
        }

        public void ClearColorRange()
        {
            _filteredRanges.Clear();
        }

        /// <summary>
        /// An index equal to or above Count is ignored.
        /// </summary>
        public void RemoveColorRange(int index)
        {
            if (index < _filteredRanges.Count)
                _filteredRanges.RemoveAt(index);
        }

        public void AddColors(List<Color> colors)
        {
            if (colors != null && colors.Count > 0)
            {
                foreach (var color in colors)
                {
                    AddColor(color);
                }
            }
        }

        /// <summary>
        /// Appends the color unless the list already holds one equal to it by Color.Equals.
        /// Color.Equals also compares the known-color name, so Color.Red and Color.FromArgb(255, 0,
        /// 0) are stored as separate entries.
        /// </summary>
        public void AddColor(Color color)
        {
            for (int i = 0; i < _colorList.Count; i++)
            {
                if (_colorList[i].Equals(color))
                    return;
            }
            _colorList.Add(color);
        }

        public void ClearColorList()
        {
            _colorList.Clear();
        }

        /// <summary>
        /// Out-of-range indexes, negative or too large, are ignored.
        /// </summary>
        public void RemoveColor(int index)
        {
            if (0 <= index && index < _colorList.Count)
                _colorList.RemoveAt(index);
        }

        public void SetRGBFilteringRange(int minRed, int maxRed, int minGreen, int maxGreen, int minBlue, int maxBlue)
        {
            _nMinRed = minRed;
            _nMaxRed = maxRed;
            _nMinGreen = minGreen;
            _nMaxGreen = maxGreen;
            _nMinBlue = minBlue;
            _nMaxBlue = maxBlue;
        }

        public void SetHSLFilteringRange(int minHue, int maxHue, float minSaturation, float maxSaturation, float minLuminance, float maxLuminance)
        {
            _nMinHue = minHue;
            _nMaxHue = maxHue;
            _nMinSaturation = minSaturation;
            _nMaxSaturation = maxSaturation;
            _nMinLuminance = minLuminance;
            _nMaxLuminance = maxLuminance;
        }

        /// <summary>
        /// Returns the native instance through ReleaseInstance and then zeroes the handle. A second
        /// call does nothing because the handle is already zero.
        /// </summary>
        public void Release()
        {
            if (_instance != IntPtr.Zero)
            {
                SCARCommon.TesseractWrapper.GetInstance().ReleaseInstance(ref _instance);
                _instance = IntPtr.Zero;
            }
        }

        #region Locate,Regcognize for Asynchronous
        /// <summary>
        /// Wraps the arguments in a LocateAsyncResult and queues RunLocate on the thread pool,
        /// returning at once. EndLocate later blocks until RunLocate marks the result complete.
        /// </summary>
        public IAsyncResult BeginLocate(System.Drawing.Rectangle screenCoord, string targetRegex, AsyncCallback callback, object state)
        {
            LocateAsyncResult result = new LocateAsyncResult(screenCoord, targetRegex, callback, state);
            ThreadPool.QueueUserWorkItem(RunLocate, result);
            return result;
        }

        /// <summary>
        /// Queues RunRecognize with the arguments stored in a RecognizeAsyncResult. The background
        /// call always asks for preprocessing with the default preprocess version.
        /// </summary>
        public IAsyncResult BeginRecognize(System.Drawing.Rectangle screenCoord, TesseractVariable[] tessVariables, System.Drawing.Rectangle[] excludeRects, AsyncCallback callback, object state)
        {
            RecognizeAsyncResult result = new RecognizeAsyncResult(screenCoord, tessVariables, excludeRects, callback, state);
            ThreadPool.QueueUserWorkItem(RunRecognize, result);
            return result;
        }

        /// <summary>
        /// Returns null for a null handle or one that did not come from BeginRecognize. Otherwise
        /// it waits on the handle until RunRecognize calls Complete, reads the result and then
        /// disposes the async result. The value is null when Recognize returned null or threw.
        /// </summary>
        public OCRResult EndRecognize(IAsyncResult ar)
        {
            if (ar == null)
                return null;
            RecognizeAsyncResult result = ar as RecognizeAsyncResult;
            if (result == null)
                return null;
            result.Validate();
            result.AsyncWaitHandle.WaitOne();
            OCRResult ret = result.Result;
            result.Dispose();
            return ret;
        }

        /// <summary>
        /// Counterpart of EndRecognize for BeginLocate. It blocks until RunLocate completes and
        /// returns the rectangles, or null when Locate found nothing or threw.
        /// </summary>
        public System.Drawing.Rectangle[] EndLocate(IAsyncResult ar)
        {
            if (ar == null)
                return null;
            LocateAsyncResult result = ar as LocateAsyncResult;
            if (result == null)
                return null;
            result.Validate();
            result.AsyncWaitHandle.WaitOne();
            System.Drawing.Rectangle[] ret = result.Result;
            result.Dispose();
            return ret;
        }
        #endregion

        /// <summary>
        /// Milliseconds between the TickCount values taken around the last async Recognize or
        /// Locate run; synchronous calls do not change them. For example, a start of 1000 and an
        /// end of 1450 give 450. If the wrapped call threw, the end value still belongs to an
        /// earlier run.
        /// </summary>
        public int GetTime()
        {
            return _endTime - _startTime;
        }

        /// <summary>
        /// Recognizes the region with preprocessing and returns null unless the result succeeded
        /// with non-empty Value and MetaData. A null or empty pattern returns the rectangle of
        /// every word. Otherwise each regex match over Value is turned into a start index and a
        /// word count, and looked up in the BlockDictionary.
        /// </summary>
        public System.Drawing.Rectangle[] Locate(System.Drawing.Rectangle screenCoord, string targetRegex)
        {
            OCRResult ocrResult = Recognize(screenCoord, null, null, true);
            if (ocrResult == null || !ocrResult.Success || string.IsNullOrEmpty(ocrResult.Value) || string.IsNullOrEmpty(ocrResult.MetaData))
                return null;
            try
            {
                // A null pattern becomes the empty pattern so the Regex can be built. An invalid
                // pattern throws here and the exception is rethrown to the caller.
                Regex regex = new Regex(targetRegex ?? string.Empty);
                // Rebuilds the word blocks keyed by each word's start index in Value, which is the
                // index space the regex matches use.
                BlockDictionary blockDic = XmlToBlocks(ocrResult.MetaData, ocrResult.Value);
                if (blockDic != null)
                {
                    if (string.IsNullOrEmpty(targetRegex))
                    {
                        System.Drawing.Rectangle[] locationTargets = blockDic.GetAllWordsLocation();
                        return locationTargets;
                    }
                    else
                    {
                        // Matches run over the full recognized text, so a match can span several
                        // words or lines.
                        MatchCollection matches = regex.Matches(ocrResult.Value);
                        if (matches != null && matches.Count > 0)
                        {
                            List<System.Drawing.Rectangle> locationTargets = new List<System.Drawing.Rectangle>();
                            foreach (Match match in matches)
                            {
                                string sValue = match.Value;
                                int startIndex = match.Index;
                                // Advances past leading spaces so startIndex lands on the first
                                // letter of the first word. For example, a match " ab cd" at index
                                // 4 gives startIndex 5, and the trimmed "ab cd" splits into 2
                                // words, so GetWordLocation(5, 2) is asked for.
                                for (int j = 0; j < sValue.Length; j++)
                                {
                                    if (sValue[j] != ' ')
                                        break;
                                    startIndex++;
                                }
                                sValue = sValue.Trim();
                                // The count comes from splitting on single spaces, so two spaces
                                // inside a match produce an empty entry and raise the count by
                                // one.
                                string[] lstStrings = sValue.Split(new char[] { ' ' });
                                if (lstStrings != null && lstStrings.Count() > 0)
                                {
                                    System.Drawing.Rectangle loc = blockDic.GetWordLocation(startIndex, lstStrings.Count());
                                    // Empty rectangles from GetWordLocation are dropped, and the
                                    // method returns null when no match yields a rectangle.
                                    if (!loc.IsEmpty)
                                        locationTargets.Add(loc);
                                }
                            }
                            if (locationTargets.Count > 0)
                                return locationTargets.ToArray();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return null;
        }

        /// <summary>
        /// Produces the OCRResult for screenCoord. It returns a failed result when there is no
        /// engine handle or no image, returns null when the engine gives no output, and otherwise
        /// returns a result whose block rectangles are in screen coordinates. Preprocessing is
        /// applied only when preprocesNeeded is true and the image is not already 8bpp or 1bpp
        /// indexed. Every path that returns a result object also stores it in _ocrResult.
        /// </summary>
        public OCRResult Recognize(System.Drawing.Rectangle screenCoord, TesseractVariable[] tessVariables, System.Drawing.Rectangle[] excludeRects, bool preprocesNeeded = true, PreprocessVersion preprocessVersion = PreprocessVersion.Version1)
        {
            try
            {
                var stopWatch = new Stopwatch();
                Logger.TraceVerbose(string.Format("Recognize text for screen location ({0},{1},{2},{3}), Preprocess Version {4}", screenCoord.Left, screenCoord.Top, screenCoord.Width, screenCoord.Height, preprocessVersion.ToString()));

                // Without a native handle nothing else can run, so a failed result is returned
                // before any capture.
                if (_instance == IntPtr.Zero)
                {
                    OCRResult result = new OCRResult();
                    result.Success = false;
                    result.Message = "Can not load TesseractWrapperNative.dll";
                    _ocrResult = result;
                    return result;
                }

                Bitmap img = null;
                // The cached bitmap is reused only for an equal rectangle. Otherwise the screen is
                // captured, the stale cache is disposed and cleared, and _location is set to the
                // new rectangle, while the captured bitmap itself is not cached.
                if (_image == null || !Equals(_location, screenCoord))
                {
                    img = ImageProcessor.CaptureScreen(screenCoord, false);
                    if (_image != null)
                    {
                        _image.Dispose();
                        _image = null;
                    }
                    _location = screenCoord;
                }
                else
                    img = _image;
                // A null capture is reported as an invalid location.
                if (img == null)
                {
                    OCRResult result = new OCRResult();
                    result.Success = false;
                    result.Message = "The location is invalid";
                    _ocrResult = result;
                    return result;
                }
                // Keeps an unprocessed copy because preprocessing replaces img. The copy is scaled
                // by ZoomFactor into the result's Image, so it has the same scale as the image
                // given to the engine.
                var backupImage = img.Clone(new System.Drawing.Rectangle(0, 0, img.Width, img.Height), img.PixelFormat);
                // Filled by UniformBlobs only when UseNudgeBlobs is on. It stays empty or null
                // otherwise, which skips the offset correction below.
                List<MoveBlob> moveBlobList = new List<MoveBlob>();
                Pix.Pix pix = null;
                if (preprocesNeeded)
                {
                    stopWatch.Start();
                    Logger.TraceVerbose(string.Format("Preprocessing input image..."));

                    // Images that are already 8bpp or 1bpp indexed skip preprocessing entirely.
                    // NoPreprocess and LocalThreadth also leave img unchanged.
                    if (img.PixelFormat != PixelFormat.Format8bppIndexed && img.PixelFormat != PixelFormat.Format1bppIndexed)
                    {
                        switch (preprocessVersion)
                        {
                            case PreprocessVersion.Version1:
                                img = PreprocessImageV1(img, out moveBlobList, excludeRects);
                                break;
                            case PreprocessVersion.Version2:
                                img = PreprocessImageV2(img, out moveBlobList, excludeRects);
                                break;
                            case PreprocessVersion.Version3:
                                img = PreprocessImageV3(img, out moveBlobList, excludeRects);
                                break;
                            case PreprocessVersion.NoPreprocess:
                            case PreprocessVersion.LocalThreadth:
                                break;
                        }
                    }
                    stopWatch.Stop();
                    Logger.TraceVerbose(string.Format("Finished preprocessing input image with {0}", stopWatch.ElapsedMilliseconds));
                }

                stopWatch.Reset();
                stopWatch.Start();
                if (pix == null)
                {
                    // The engine reads a Pix rather than a Bitmap. The Pix is disposed on each of
                    // the three outcome branches that follow the native call.
                    pix = ImageProcessor.ConvertBitmapToPix(img);
                    ImageProcessor.SaveDebugImage(pix, "ConvertTif");
                }
                SCARCommon.TesseractWrapper.GetInstance().SetPix(_instance, pix.Handle);

                // Caller variables are applied to the native instance before every recognition, in
                // array order.
                if (tessVariables != null && tessVariables.Count() > 0)
                {
                    for (int i = 0; i < tessVariables.Count(); i++)
                    {
                        TesseractVariable var = tessVariables[i];
                        SCARCommon.TesseractWrapper.GetInstance().SetVariable(_instance, var.Name, var.Value);
                    }
                }

                // Set on every call, after the caller's variables.
                PreserveInterwordSpacesVariable interWord = new PreserveInterwordSpacesVariable();
                SCARCommon.TesseractWrapper.GetInstance().SetVariable(_instance, interWord.Name, interWord.Value);

                // Passes the screen rectangle to the native call as left, top, right and bottom
                // edges rather than as a width and height.
                RECT rect = new RECT();
                rect.Left = screenCoord.Left;
                rect.Top = screenCoord.Top;
                rect.Right = screenCoord.Right;
                rect.Bottom = screenCoord.Bottom;
                IntPtr output = SCARCommon.TesseractWrapper.GetInstance().Recognize(_instance, rect);
                if (output != IntPtr.Zero)
                {
                    stopWatch.Stop();
                    Logger.TraceVerbose(string.Format("Finished recognizing text. Duration : {0}", stopWatch.ElapsedMilliseconds));
                    stopWatch.Reset();
                    stopWatch.Start();

                    // The native BlockList holds a count, the full text, an image path and a
                    // pointer to a contiguous Block array. Block i is read at Blocks + i *
                    // SizeOf(Block), and its characters are read the same way from Block.Chars.
                    BlockList resultBlockList = (BlockList)Marshal.PtrToStructure(output, typeof(BlockList));
                    if (resultBlockList.Count > 0)
                    {
                        List<WordBlock> lstResutBlocks = new List<WordBlock>();
                        _ocrResult = new OCRResult();
                        _ocrResult.Success = true;
                        // The minimum starts at 100, so any confidence up to 100 can lower it. For
                        // example, block confidences 80 and 95 give a lowest of 80, a highest of
                        // 95 and an average of 87.5.
                        double dCfMax = 0;
                        double dCfSum = 0;
                        double dCfMin = 100;
                        for (int i = 0; i < resultBlockList.Count; i++)
                        {
                            WordBlock resultBlock = new WordBlock();
                            Block block = (Block)Marshal.PtrToStructure(new IntPtr(resultBlockList.Blocks.ToInt64() + i * Marshal.SizeOf(typeof(Block))), typeof(Block));
                            if (block.Confidence > dCfMax)
                            {
                                dCfMax = block.Confidence;
                            }
                            if (block.Confidence < dCfMin)
                            {
                                dCfMin = block.Confidence;
                            }
                            dCfSum += block.Confidence;
                            resultBlock.Text = block.Text;
                            resultBlock.Confidence = block.Confidence;
                            resultBlock.Location = block.Location;
                            resultBlock.Chars = new Character[block.CharCount];
                            for (int j = 0; j < resultBlock.Chars.Length; j++)
                            {
                                IntPtr tempCharPtr = new IntPtr(block.Chars.ToInt64() + j * Marshal.SizeOf(typeof(Character)));
                                resultBlock.Chars[j] = (Character)Marshal.PtrToStructure(tempCharPtr, typeof(Character));
                            }
                            lstResutBlocks.Add(resultBlock);
                        }

                        WordBlock[] resultBlocks = lstResutBlocks.ToArray();
                        for (int i = 0; i < resultBlocks.Length; i++)
                        {
                            // Block rectangles arrive in the pixel space of the image given to the
                            // engine, which is zoomed and possibly nudged, and this loop maps them
                            // back to the screen.
                            RECT originalPosition = resultBlocks[i].Location;
                            Rectangle rectBlock = new Rectangle(originalPosition.Left, originalPosition.Top, originalPosition.Right - originalPosition.Left, originalPosition.Bottom - originalPosition.Top);
                            // Only the first MoveBlob that intersects the block is used. Its
                            // Offset is subtracted from the block's Y and from each character's
                            // Top and Bottom, undoing the vertical shift made by UniformBlobs.
                            if (moveBlobList != null && moveBlobList.Count > 0)
                            {
                                int nOffset = 0;
                                MoveBlob blobFound = null;
                                foreach (MoveBlob blob in moveBlobList)
                                {
                                    Rectangle moveBlob = blob.Location;
                                    if (moveBlob.IntersectsWith(rectBlock))
                                    {
                                        blobFound = blob;
                                        break;
                                    }
                                }
                                if (blobFound != null)
                                {
                                    nOffset = blobFound.Offset;
                                    rectBlock.Y -= nOffset;
                                }

                                //Calculate offset of characters
                                if (nOffset != 0)
                                {
                                    for (int j = 0; j < resultBlocks[i].Chars.Length; j++)
                                    {
                                        RECT charPosition = resultBlocks[i].Chars[j].Location;
                                        charPosition.Top -= nOffset;
                                        charPosition.Bottom -= nOffset;
                                        resultBlocks[i].Chars[j].Location = charPosition;
                                    }
                                }
                            }
                            // Division by ZoomFactor, truncated to int, then a shift by the screen
                            // origin. For example, a block at (320, 64) sized 160x32 with zoom 3.2
                            // becomes (100, 20) sized 50x10, and with screenCoord at (100, 200) it
                            // ends at (200, 220). Only block rectangles are rescaled; character
                            // rectangles keep the engine image coordinates apart from the nudge
                            // offset.
                            rectBlock.X = (int)(rectBlock.X / _configuration.ZoomFactor);
                            rectBlock.Y = (int)(rectBlock.Y / _configuration.ZoomFactor);
                            rectBlock.Width = (int)(rectBlock.Width / _configuration.ZoomFactor);
                            rectBlock.Height = (int)(rectBlock.Height / _configuration.ZoomFactor);

                            rectBlock.X += screenCoord.X;
                            rectBlock.Y += screenCoord.Y;
                            resultBlocks[i].Location = new RECT
                            {
                                Left = rectBlock.Left,
                                Top = rectBlock.Top,
                                Right = rectBlock.Right,
                                Bottom = rectBlock.Bottom
                            };
                        }

                        _ocrResult.LowestConfidence = dCfMin;
                        _ocrResult.HighestConfidence = dCfMax;
                        // The average is taken over the block count reported by the native list.
                        _ocrResult.AverageConfidence = dCfSum / resultBlockList.Count;

                        // Value is the engine's full text, spacing and line breaks included.
                        // XmlToBlocks later relies on that text to compute each word's start
                        // index, so Value and MetaData must come from the same run.
                        _ocrResult.Value = resultBlockList.Value;
                        _ocrResult.MetaData = BlocksToXml(resultBlocks);
                        _ocrResult.ImagePath = resultBlockList.ImagePath;
                        // Image is the scaled copy of the unprocessed input, not the binarized
                        // image that was recognized.
                        _ocrResult.Image = ImageProcessor.ScaleImage(backupImage, _configuration.ZoomFactor);
                        if (moveBlobList != null)
                            moveBlobList.Clear();
                        if (img != null && img != _image)
                        {
                            // When no preprocessing ran, img may be the cached _image, which is
                            // kept so the bitmap held by SetBitmap stays valid.
                            img.Dispose();
                        }
                        if (pix != null)
                        {
                            pix.Dispose();
                        }
                        // Forces a collection after the bitmaps and Pix are disposed, on each of
                        // the three outcome branches.
                        System.GC.Collect();
                        stopWatch.Stop();
                        Logger.TraceVerbose(string.Format("Found text: {0}, Confidence: {1}, Duration: {2}", _ocrResult.Value, _ocrResult.AverageConfidence, stopWatch.ElapsedMilliseconds));
                        Logger.TraceDebug(string.Format("{0}", _ocrResult.MetaData));

                        return _ocrResult;
                    }
                    else
                    {
                        // No blocks means failure, but ImagePath and the scaled input image are
                        // still filled so the caller can inspect what was read.
                        OCRResult result = new OCRResult();
                        result.Success = false;
                        result.Message = "Can not detect any text";
                        _ocrResult = result;
                        _ocrResult.ImagePath = resultBlockList.ImagePath;
                        _ocrResult.Image = ImageProcessor.ScaleImage(backupImage, _configuration.ZoomFactor);
                        if (moveBlobList != null)
                            moveBlobList.Clear();
                        if (img != null && img != _image)
                        {
                            img.Dispose();
                        }
                        if (pix != null)
                        {
                            pix.Dispose();
                        }
                        System.GC.Collect();
                        return result;
                    }
                }
                else
                {
                    // A null native output disposes the working images and returns null without
                    // changing _ocrResult.
                    if (moveBlobList != null)
                        moveBlobList.Clear();
                    if (img != null && img != _image)
                    {
                        img.Dispose();
                    }
                    if (pix != null)
                    {
                        pix.Dispose();
                    }
                    System.GC.Collect();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Refines an existing result in place and returns the same object. A null or empty
        /// parameter list returns it unchanged. LowConfidence replaces weak characters with
        /// ExtraValue, and Character re-recognizes every occurrence of the listed characters from
        /// crops of image. Afterwards Value is rebuilt by concatenating block texts with no
        /// separator and MetaData is serialized again.
        /// </summary>
        public OCRResult Recheck(Bitmap image, System.Drawing.Rectangle location, OCRResult ocrResult, RecheckParameter[] parameters, TesseractVariable[] tessVariables, PreprocessVersion preprocessVersion = PreprocessVersion.Version1)
        {
            try
            {
                if (parameters != null && parameters.Length > 0)
                {
                    // The blocks come from the result's own XML, so ocrResult must be one produced
                    // by Recognize with both MetaData and Value set.
                    BlockDictionary blockDic = XmlToBlocks(ocrResult.MetaData, ocrResult.Value);
                    foreach (var param in parameters)
                    {
                        switch (param.Type)
                        {
                            case RecheckType.LowConfidence:
                                double threshold;
                                // Param.Value is parsed with the current culture. An unparsable
                                // value skips this parameter without changing anything.
                                if (double.TryParse(param.Value, out threshold))
                                {
                                    Logger.TraceVerbose(string.Format("Recheck confidence:{0}", threshold));
                                    //Find charaters have confidence < threshold then replace character by extrachar
                                    for (int i = 0; i < blockDic.Blocks.Length; i++)
                                    {
                                        for (int j = 0; j < blockDic.Blocks[i].Chars.Length; j++)
                                        {
                                            if (blockDic.Blocks[i].Chars[j].Confidence < threshold)
                                            {
                                                blockDic.Blocks[i].Chars[j].Char = param.ExtraValue;
                                                StringBuilder sb = new StringBuilder(blockDic.Blocks[i].Text);
                                                int pos = -1;
                                                // Maps character index j to a position in the block
                                                // text by counting characters that are neither
                                                // spaces nor newlines. For text "a b" and j = 1, 'a'
                                                // is counted at k = 0 and 'b' at k = 2, so position
                                                // 2 is replaced with the first character of
                                                // ExtraValue.
                                                for (int k = 0; k < blockDic.Blocks[i].Text.Length; k++)
                                                {
                                                    if (blockDic.Blocks[i].Text[k] != ' ' && blockDic.Blocks[i].Text[k] != '\n')
                                                        pos++;
                                                    if (pos == j)
                                                    {
                                                        pos = k;
                                                        break;
                                                    }
                                                }
                                                sb[pos] = param.ExtraValue[0];
                                                blockDic.Blocks[i].Text = sb.ToString();
                                            }
                                        }
                                    }
                                }
                                break;
                            case RecheckType.Character:
                                //Recheck each charater in Value parameter
                                string valueString = param.Value;
                                for (int j = 0; j < valueString.Length; j++)
                                {
                                    char charString = valueString[j];
                                    Logger.TraceVerbose(string.Format("Recheck character:{0}", charString));
                                    //Find charaters which matches current charString then recheck this position
                                    for (int i = 0; i < blockDic.Blocks.Length; i++)
                                    {
                                        if (blockDic.Blocks[i].Chars.Any(c => c.Char == charString.ToString()))
                                        {
                                            for (int k = 0; k < blockDic.Blocks[i].Chars.Length; k++)
                                            {
                                                if (blockDic.Blocks[i].Chars[k].Char == charString.ToString())
                                                {
                                                    // Character rectangles are stored in absolute
                                                    // coordinates, and subtracting location's left and
                                                    // top makes them relative to image.
                                                    RECT charLocation = blockDic.Blocks[i].Chars[k].Location;
                                                    //Create image contain character 
                                                    Rectangle rectangIel = new Rectangle(charLocation.Left - location.Left, charLocation.Top - location.Top, charLocation.Right - charLocation.Left, charLocation.Bottom - charLocation.Top);
                                                    // The crop gets a 5-pixel margin on each side,
                                                    // filled with the color of the pixel just above and
                                                    // left of the character, and the glyph is drawn at
                                                    // (5, 5). For example, a 12x20 character gives a
                                                    // 22x30 bitmap.
                                                    Bitmap charImage = new Bitmap(rectangIel.Width + 10, rectangIel.Height + 10);
                                                    Color background = image.GetPixel(rectangIel.Left - 1, rectangIel.Top - 1);
                                                    using (Graphics g = Graphics.FromImage(charImage))
                                                    {
                                                        g.Clear(background);
                                                        g.DrawImage(image, new Rectangle(5, 5, rectangIel.Width, rectangIel.Height), rectangIel, GraphicsUnit.Pixel);
                                                    }
                                                    ImageProcessor.SaveDebugImage(charImage, string.Format("charImage{0}_{1}", i, k));

                                                    //create location of character image relative by whole input image
                                                    Rectangle backupLocation = new Rectangle(rectangIel.Left - 5, rectangIel.Top - 5, rectangIel.Width + 10, rectangIel.Height + 10);
                                                    // SetBitmap disposes the previously cached image and
                                                    // takes ownership of charImage, so each crop is
                                                    // freed by the next SetBitmap or by Recognize.
                                                    SetBitmap(charImage, backupLocation);
                                                    var zoomFactor = _configuration.ZoomFactor;
                                                    // Version2 is run at zoom 1 for the crop, and other
                                                    // versions keep the current factor. The saved factor
                                                    // is put back right after the call, so later
                                                    // recognitions use the configured zoom.
                                                    _configuration.ZoomFactor = preprocessVersion == PreprocessVersion.Version2 ? 1 : zoomFactor;
                                                    var rcValue = Recognize(backupLocation, tessVariables, null, true, preprocessVersion);
                                                    _configuration.ZoomFactor = zoomFactor;
                                                    // Recognize can return null when the engine gives no
                                                    // output, and that case is skipped.
                                                    if (rcValue != null && !string.IsNullOrEmpty(rcValue.Value))
                                                    {                                                        
                                                        // The search for the old character starts at index
                                                        // k, the character's index within Chars.
                                                        int orgPos = blockDic.Blocks[i].Text.IndexOf(blockDic.Blocks[i].Chars[k].Char, k);
                                                        // Only the first character of the new text is kept,
                                                        // with the new run's average confidence as its
                                                        // confidence.
                                                        blockDic.Blocks[i].Chars[k].Char = rcValue.Value.Length >= 1 ? rcValue.Value.Substring(0, 1) : null;
                                                        blockDic.Blocks[i].Chars[k].Confidence = (float)rcValue.AverageConfidence;
                                                        StringBuilder sb = new StringBuilder(blockDic.Blocks[i].Text);
                                                        sb[orgPos] = rcValue.Value[0];
                                                        blockDic.Blocks[i].Text = sb.ToString();
                                                        Logger.TraceVerbose(string.Format("Recheck new value:{0}", rcValue.Value));
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                    }

                    //Combine all text blocks into one
                    string sValue = string.Empty;
                    // Block texts are joined with no separator between them, so any spacing must
                    // already be part of each block's text.
                    for (int i = 0; i < blockDic.Blocks.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(sValue))
                        {
                            sValue = string.Format("{0}{1}", sValue, blockDic.Blocks[i].Text);
                        }
                        else
                        {
                            sValue = blockDic.Blocks[i].Text;
                        }
                    }
                    ocrResult.Value = sValue;
                    ocrResult.MetaData = BlocksToXml(blockDic.Blocks.ToArray());
                }

                return ocrResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Converts bmp to a Pix, asks the engine for its character blobs and turns each native
        /// RECT into a Rectangle using Right minus Left and Bottom minus Top. It returns null for a
        /// null bitmap, a zero pointer or an empty list. The caller keeps ownership of bmp, while
        /// the Pix made here is disposed.
        /// </summary>
        public System.Drawing.Rectangle[] GetCharBlobs(Bitmap bmp)
        {
            if (bmp == null)
                return null;
            System.Drawing.Rectangle[] result = null;
            Pix.Pix pix = ImageProcessor.ConvertBitmapToPix(bmp);
            IntPtr blobListPtr = SCARCommon.TesseractWrapper.GetInstance().GetCharBlobs(_instance, pix.Handle);

            if (blobListPtr != IntPtr.Zero)
            {
                BlobList blobList = (BlobList)Marshal.PtrToStructure(blobListPtr, typeof(BlobList));
                if (blobList.Count > 0)
                {
                    result = new System.Drawing.Rectangle[blobList.Count];
                    for (int i = 0; i < blobList.Count; i++)
                    {
                        // Blob i is read from a contiguous RECT array at Blobs + i * SizeOf(RECT).
                        RECT rec = (RECT)Marshal.PtrToStructure(new IntPtr(blobList.Blobs.ToInt64() + i * Marshal.SizeOf(typeof(RECT))), typeof(RECT));
                        result[i] = new System.Drawing.Rectangle(rec.Left, rec.Top, rec.Right - rec.Left, rec.Bottom - rec.Top);
                    }
                }
            }
            if (pix != null)
            {
                pix.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Serializes the blocks, with their RECT and Character items, into the XML kept in
        /// OCRResult.MetaData, which XmlToBlocks reads back. Null or empty input gives an empty
        /// string, which Locate treats as no result.
        /// </summary>
        private string BlocksToXml(WordBlock[] blocks)
        {
            if (blocks == null || blocks.Count() == 0)
                return string.Empty;
            StringWriter textWriter = new System.IO.StringWriter();
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(WordBlocks), new Type[] { typeof(WordBlock), typeof(RECT), typeof(Character) });

            serializer.Serialize(textWriter, new WordBlocks() { Blocks = blocks });
            string sResult = textWriter.ToString();
            textWriter.Dispose();
            return sResult;
        }

        /// <summary>
        /// Pairs the i-th Block element of the XML with the i-th word of ocrValue to build a
        /// dictionary keyed by each word's start index and length. Words come from splitting
        /// ocrValue on newlines and then single spaces; an empty piece means one more space before
        /// the next word. For "ab  cd\nef" the words are ab, cd and ef at indexes 0, 4 and 7. Null
        /// is returned when either input is empty or no words or Block nodes are found.
        /// </summary>
        private BlockDictionary XmlToBlocks(string xmlBlocks, string ocrValue)
        {
            if (string.IsNullOrEmpty(xmlBlocks) || string.IsNullOrEmpty(ocrValue))
                return null;
            try
            {
                System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                // With no resolver, loading the XML fetches no external DTDs or entities.
                document.XmlResolver = null;
                document.LoadXml(xmlBlocks);
                if (document != null)
                {
                    //count number of raw words
                    List<string> lstWords = new List<string>();
                    List<int> lstSpacing = new List<int>();
                    string[] sTextLines = ocrValue.Split(new char[] { '\n' });
                    if (sTextLines != null && sTextLines.Count() > 0)
                    {
                        foreach (string sLine in sTextLines)
                        {
                            if (!string.IsNullOrEmpty(sLine))
                            {
                                var sWords = sLine.Split(new char[] { ' ' });
                                if (sWords != null && sWords.Count() > 0)
                                {
                                    // A word's spacing counts the separator before it, which is 1
                                    // for the first word of a line and so stands for the newline.
                                    // Each empty piece from a repeated space adds one.
                                    int spacing = 1;
                                    for (int i = 0; i < sWords.Count(); i++)
                                    {
                                        if (!string.IsNullOrEmpty(sWords[i]))
                                        {                                            
                                            lstWords.Add(sWords[i]);
                                            lstSpacing.Add(spacing);
                                            spacing = 1;
                                        }
                                        else
                                        {
                                            spacing++;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    var xmlBlocksNode = document.SelectNodes("//Block");                    
                    if (xmlBlocksNode != null && xmlBlocksNode.Count > 0 && lstWords != null && lstWords.Count > 0 && lstSpacing != null && lstSpacing.Count > 0)
                    {
                        BlockDictionary blockDic = new BlockDictionary();
                        int textIndex = 0;
                        for (int i = 0; i < xmlBlocksNode.Count; i++)
                        {
                            WordBlock block = new WordBlock();
                            block.Text = xmlBlocksNode[i]["Value"].InnerText;
                            // XmlSerializer writes numbers in invariant form, so they are parsed
                            // back the same way whatever the current culture.
                            block.Confidence = (float)Convert.ToDouble(xmlBlocksNode[i]["Confidence"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
                            block.Location = XmlToRECT(xmlBlocksNode[i]["Location"]);
                            var blockChars = xmlBlocksNode[i]["Characters"].SelectNodes("Character");
                            block.Chars = new Character[blockChars.Count];
                            for (int j = 0; j < blockChars.Count; j++)
                            {
                                block.Chars[j].Char = blockChars[j]["Char"].InnerText;
                                block.Chars[j].Confidence = (float)Convert.ToDouble(blockChars[j]["Confidence"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
                                block.Chars[j].Location = XmlToRECT(blockChars[j]["Location"]);
                            }

                            WordPosition key = new WordPosition();
                            key.Index = textIndex;
                            key.Length = lstWords[i].Length;
                            // The next word's index is this word's end plus the separator before
                            // the next word. For "ab  cd", ab at 0 with the next spacing of 2 puts
                            // cd at 4; the last word adds only its own length.
                            if (i < lstWords.Count - 1)
                                textIndex += lstWords[i].Length + lstSpacing[i + 1];
                            else
                                textIndex += lstWords[i].Length;
                            blockDic.AddBlock(key, block);
                        }
                        return blockDic;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return null;
        }

        /// <summary>
        /// The XML stores Left, Top, Width and Height, which become a RECT with Right = Left +
        /// Width and Bottom = Top + Height. A missing element gives an all-zero RECT.
        /// </summary>
        private RECT XmlToRECT(System.Xml.XmlElement xmlRect)
        {
            RECT rect = new RECT();
            rect.Left = 0;
            rect.Top = 0;
            rect.Right = 0;
            rect.Bottom = 0;
            if (xmlRect == null)
                return rect;
            rect.Left = Convert.ToInt32(xmlRect["Left"].InnerText);
            rect.Top = Convert.ToInt32(xmlRect["Top"].InnerText);
            rect.Right = rect.Left + Convert.ToInt32(xmlRect["Width"].InnerText);
            rect.Bottom = rect.Top + Convert.ToInt32(xmlRect["Height"].InnerText);
            return rect;
        }

        #endregion

        #region Color filter
        /// <summary>
        /// Shows the color filter dialog for the screen zone with the current configuration. It
        /// returns the chosen range on OK and null otherwise, without adding the range to the
        /// filter list.
        /// </summary>
        public ColorRange PromptForTextColor(System.Drawing.Rectangle targetScreenZone)
        {
            ColorRange colorRange = null;
            FrmColorFilter frmFilter = new FrmColorFilter(targetScreenZone, _configuration);
            if (frmFilter.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                colorRange = frmFilter.ReturnColorRange;
            }
            return colorRange;
        }
        #endregion

        #region Blob filter

        /// <summary>
        /// Shows the blob filter dialog and reports the chosen maximum width and height. Both are 0
        /// when the dialog is not confirmed, and nothing is stored on the object.
        /// </summary>
        public void PromptForBlobFiltering(System.Drawing.Rectangle targetScreenZone, out int maxWidth, out int maxHeight)
        {
            maxWidth = 0;
            maxHeight = 0;
            FrmBlobFilter frmFilter = new FrmBlobFilter(targetScreenZone, _configuration);
            if (frmFilter.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                maxWidth = frmFilter.MaxWidth;
                maxHeight = frmFilter.MaxHeight;
            }
        }

        /// <summary>
        /// Sets the blob size limits used by RemoveBigBlobs; both must be greater than 0 for that
        /// step to run.
        /// </summary>
        public void SetTextSize(int width, int height)
        {
            _nMinBlobWidth = width;
            _nMinBlobHeight = height;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Moves each block's top and bottom to those of the first intersecting moved blob. Blob
        /// rectangles are first shifted by _location into the blocks' coordinate space. Null or
        /// empty inputs return without changes.
        /// </summary>
        private void CalculateOriginalLocation(ref Block[] resultBlocks, List<Rectangle> moveBlobList)
        {
            if (resultBlocks == null || resultBlocks.Count() == 0 || moveBlobList == null || moveBlobList.Count == 0)
                return;
            List<Rectangle> absoluteBlobList = new List<Rectangle>();
            for (int j = 0; j < moveBlobList.Count; j++)
            {
                Rectangle absoluteBlob = new Rectangle();
                absoluteBlob.X = moveBlobList[j].X + _location.X;
                absoluteBlob.Y = moveBlobList[j].Y + _location.Y;
                absoluteBlob.Width = moveBlobList[j].Width;
                absoluteBlob.Height = moveBlobList[j].Height;
                absoluteBlobList.Add(absoluteBlob);
            }
            for (int i = 0; i < resultBlocks.Count(); i++)
            {
                Rectangle textBlock = new Rectangle(resultBlocks[i].Location.Left, resultBlocks[i].Location.Top, resultBlocks[i].Location.Right - resultBlocks[i].Location.Left, resultBlocks[i].Location.Bottom - resultBlocks[i].Location.Top);
                foreach (Rectangle absoluteBlob in absoluteBlobList)
                {
                    if (!Rectangle.Intersect(textBlock, absoluteBlob).IsEmpty)
                    {
                        resultBlocks[i].Location.Top = absoluteBlob.Top;
                        resultBlocks[i].Location.Bottom = absoluteBlob.Bottom;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Bitmap pipeline, in this order: 24bpp conversion, optional color reduction and
        /// filtering, grayscale, fixed or Otsu threshold, inversion, zone exclusion, big-blob
        /// removal, zoom and optional blob nudging. Zone exclusion and blob removal run before
        /// zooming, so their sizes are in original screen pixels. moveBlobList stays null unless
        /// UseNudgeBlobs is on.
        /// </summary>
        public Bitmap PreprocessImageV1(Bitmap img, out List<MoveBlob> moveBlobList, Rectangle[] excludeZones)
        {
            moveBlobList = null;
            if (img != null)
            {
                if (img.PixelFormat != PixelFormat.Format24bppRgb)
                    img = img.Clone(new System.Drawing.Rectangle(0, 0, img.Width, img.Height), PixelFormat.Format24bppRgb);

                if (UseColorFilter)
                {
                    //reduce color
                    if (_nColorReduceTo > 0)
                    {
                        Logger.TraceDebug("Reduce color to " + _nColorReduceTo.ToString() + " using ColorQuantification");
                        img = ImageProcessor.ReduceColor(img, _nColorReduceTo);
                    }

                    // filter out white
                    Logger.TraceDebug("FilterRGB _colorList");
                    img = ImageProcessor.FilterRGB(img, _colorList, Color.White);

                    if (_filteredRanges.Count > 0)
                    {
                        // filter out white
                        Logger.TraceDebug("FilterRGB _filteredRanges");
                        img = ImageProcessor.FilterRGB(img, _filteredRanges, Color.White);
                    }
                }

                Logger.TraceDebug("GrayScale");
                img = ImageProcessor.GrayScale(img);
                if (_configuration.ThreshHold > 0)
                {
                    Logger.TraceDebug("ThreshHold");
                    img = ImageProcessor.ThreshHold(img, _configuration.ThreshHold);
                }
                else
                {
                    Logger.TraceDebug("OtsuThresHold");
                    img = ImageProcessor.OtsuThresHold(img);
                }
                Logger.TraceDebug("Invert");
                // Inversion is done in place on the thresholded image.
                new Invert().ApplyInPlace(img);

                //exclude some zone
                if (excludeZones != null && excludeZones.Length > 0)
                {
                    Logger.TraceDebug("ExcludeZones");
                    // Excluded zones are applied at scale 1 because the image has not been zoomed
                    // yet.
                    img = ImageProcessor.ExcludeZones(ImageProcessor.ScaleImage(img, 1), excludeZones, 1);
                }

                if (_nMinBlobHeight > 0 && _nMinBlobWidth > 0)
                {
                    Logger.TraceDebug("RemoveBigBlobs");
                    img = ImageProcessor.RemoveBigBlobs(img, _nMinBlobWidth, _nMinBlobHeight);
                }
                // The zoom happens after binarization in this version. In V2 and V3 it happens
                // before thresholding.
                if (_configuration.ZoomFactor != 1)
                {
                    Logger.TraceDebug(string.Format("ScaleImage {0}", _configuration.ZoomFactor));
                    img = ImageProcessor.ScaleImage(img, _configuration.ZoomFactor);
                }

                if (UseNudgeBlobs)
                {
                    Logger.TraceDebug("UniformBlobs");
                    img = ImageProcessor.UniformBlobs(img, out moveBlobList);
                }
            }
            ImageProcessor.SaveDebugImage(img, "PreprocessImageV1");
            return img;
        }

        /// <summary>
        /// Pix-based pipeline: optional color filtering and inversion, then a grayscale Pix that is
        /// zoomed, optionally sharpened and thresholded. The Pix resolution is scaled and the image
        /// is inverted only for automatic thresholding. Zones are excluded at zoomed scale before
        /// conversion back to a Bitmap for blob removal and nudging. Unlike V1 and V3 it does not
        /// check img for null.
        /// </summary>
        public Bitmap PreprocessImageV2(Bitmap img, out List<MoveBlob> moveBlobList, Rectangle[] excludeZones)
        {
            moveBlobList = null;
            if (img.PixelFormat != PixelFormat.Format24bppRgb)
                img = img.Clone(new System.Drawing.Rectangle(0, 0, img.Width, img.Height), PixelFormat.Format24bppRgb);
            if (UseColorFilter)
            {
                //reduce color
                if (_nColorReduceTo > 0)
                {
                    Logger.TraceDebug("Reduce color to " + _nColorReduceTo.ToString() + " using ColorQuantification");
                    img = ImageProcessor.ReduceColor(img, _nColorReduceTo);
                }

                //filter color with white background
                Logger.TraceDebug("FilterRGB _colorList");
                img = ImageProcessor.FilterRGB(img, _colorList, Color.White);
                ImageProcessor.SaveDebugImage(img, "FilterRGB");
                if (_filteredRanges.Count > 0)
                {
                    Logger.TraceDebug("FilterRGB _filteredRanges");
                    img = ImageProcessor.FilterRGB(img, _filteredRanges, Color.White);
                }
            }
            if (UseInvert)
            {
                Logger.TraceDebug("User Invert image");
                img = ImageProcessor.Invert(img);
                ImageProcessor.SaveDebugImage(img, "UseInvert");
            }
            //convert to gray
            Pix.Pix pix = ImageProcessor.ConvertBitmapToPix(img);

            Logger.TraceDebug("ConvertRGBToGray");
            // Each using block disposes the previous Pix once the replacement has been assigned,
            // so only the latest Pix stays alive.
            using (Pix.Pix previous = pix) pix = previous.ConvertRGBToGray(0.0f, 0.0f, 0.0f);
            ImageProcessor.SaveDebugImage(pix, "GrayScaleV3");

            //scale
            if (_configuration.ZoomFactor != 1)
            {
                Logger.TraceDebug("ScaleGray");
                using (Pix.Pix previous = pix) pix = previous.ScaleGray((float)_configuration.ZoomFactor);
                ImageProcessor.SaveDebugImage(pix, "ScaleImageV3");
            }

            if (_configuration.Sharpen)
            {
                Logger.TraceDebug("UnsharpMaskingGray");
                using (Pix.Pix previous = pix) pix = previous.UnsharpMaskingGray(5, 2.5f);
                ImageProcessor.SaveDebugImage(pix, "SharpenV3");
            }

            if (_configuration.ThreshHold > 0)
            {
                Logger.TraceDebug("Threshold");
                using (Pix.Pix previous = pix) pix = previous.Threshold(_configuration.ThreshHold);
            }
            else
            {
                Logger.TraceDebug("OtsuAdaptiveThreshold");
                // The result of OtsuAdaptiveThreshold is not assigned, so it applies only if the
                // call changes pix in place; the copy it returns is freed.
                pix.OtsuAdaptiveThreshold().Dispose();
                ImageProcessor.SaveDebugImage(pix, "OtsuAdaptiveThresholdV3");
            }

            if (_configuration.ZoomFactor != 1)
            {
                // The Pix resolution is scaled by the same factor as its size.
                pix.ScaleResolution((float)_configuration.ZoomFactor);
            }

            // Inversion is tied to automatic thresholding; a fixed ThreshHold leaves the Pix
            // uninverted.
            if (_configuration.ThreshHold == 0)
            {
                Logger.TraceDebug("Invert");
                using (Pix.Pix previous = pix) pix = previous.Invert();
            }

            //exclude some zone
            if (excludeZones != null && excludeZones.Length > 0)
            {
                Logger.TraceDebug("ExcludeZones");
                // The Pix is already zoomed here, so the zones are scaled by ZoomFactor.
                ImageProcessor.ExcludeZones(pix, excludeZones, _configuration.ZoomFactor);
                ImageProcessor.SaveDebugImage(pix, "ExcludeZonesV3");
            }

            // The Pix is disposed as soon as it has been copied back into a Bitmap.
            img = pix.ToBitmap();
            pix.Dispose();
            ImageProcessor.SaveDebugImage(img, "ToBitmapV3");

            // Blob removal needs a binary 8bpp image. With automatic thresholding a fixed cut at
            // 100 is applied first, and a 1bpp result is widened to 8bpp. Limits are multiplied by
            // ZoomFactor when it exceeds 1; for example, 10x14 at zoom 3.2 becomes 32x44.
            if (_nMinBlobHeight > 0 && _nMinBlobWidth > 0)
            {
                if (_configuration.ThreshHold == 0)
                {
                    img = ImageProcessor.ThreshHold(img, 100);
                    ImageProcessor.SaveDebugImage(img, "ThreshHoldV3");
                }

                if (img.PixelFormat == PixelFormat.Format1bppIndexed)
                {
                    img = img.Clone(new System.Drawing.Rectangle(0, 0, img.Width, img.Height), PixelFormat.Format8bppIndexed);
                }
                Logger.TraceDebug("RemoveBigBlobs");
                ImageProcessor.SaveDebugImage(img, "RemoveBigBlobsBefore");
                if (_configuration.ZoomFactor > 1)
                {
                    img = ImageProcessor.RemoveBigBlobs(img, (int)(_nMinBlobWidth * _configuration.ZoomFactor), (int)(_nMinBlobHeight * _configuration.ZoomFactor));
                }
                else
                {
                    img = ImageProcessor.RemoveBigBlobs(img, _nMinBlobWidth, _nMinBlobHeight);
                }
                ImageProcessor.SaveDebugImage(img, "RemoveBigBlobsAfter");
            }

            if (UseNudgeBlobs)
            {
                Logger.TraceDebug("UniformBlobs");
                ImageProcessor.SaveDebugImage(img, "moveBlobBefore");
                img = ImageProcessor.UniformBlobs(img, out moveBlobList);
                ImageProcessor.SaveDebugImage(img, "moveBlobAfter");
            }

            ImageProcessor.SaveDebugImage(img, "PreprocessImageV3");
            return img;
        }


        /// <summary>
        /// Bitmap pipeline: 24bpp conversion and optional color filtering, then GrayScaleV2, gray
        /// zoom, optional Gaussian sharpening, fixed or local thresholding, inversion, zone
        /// exclusion at zoomed scale, big-blob removal with zoomed limits and optional nudging.
        /// moveBlobList stays null unless UseNudgeBlobs is on.
        /// </summary>
        public Bitmap PreprocessImageV3(Bitmap img, out List<MoveBlob> moveBlobList, Rectangle[] excludeZones)
        {
            try
            {
                moveBlobList = null;
                if (img != null)
                {
                    if (img.PixelFormat != PixelFormat.Format24bppRgb)
                        img = img.Clone(new System.Drawing.Rectangle(0, 0, img.Width, img.Height), PixelFormat.Format24bppRgb);

                    if (UseColorFilter)
                    {
                        //reduce color
                        if (_nColorReduceTo > 0)
                        {
                            Logger.TraceDebug("Reduce color to " + _nColorReduceTo.ToString() + " using ColorQuantification");
                            img = ImageProcessor.ReduceColor(img, _nColorReduceTo);
                        }

                        // filter out white
                        Logger.TraceDebug("FilterRGB _colorList");
                        img = ImageProcessor.FilterRGB(img, _colorList, Color.White);

                        if (_filteredRanges.Count > 0)
                        {
                            // filter out white
                            Logger.TraceDebug("FilterRGB _filteredRanges");
                            img = ImageProcessor.FilterRGB(img, _filteredRanges, Color.White);
                        }
                    }

                    Logger.TraceDebug("GrayScale");
                    img = ImageProcessor.GrayScaleV2(img);

                    ImageProcessor.SaveDebugImage(img, "GrayScaleV2");

                    if (_configuration.ZoomFactor != 1)
                    {
                        Logger.TraceDebug(string.Format("ScaleImage {0}", _configuration.ZoomFactor));
                        img = ImageProcessor.ScaleGray(img, _configuration.ZoomFactor);
                        ImageProcessor.SaveDebugImage(img, "ScaleV2");
                    }

                    if (_configuration.Sharpen)
                    {
                        Logger.TraceDebug("Sharpen");
                        img = ImageProcessor.GaussianSharpen(img);
                        ImageProcessor.SaveDebugImage(img, "SharpenV2");
                    }

                    if (_configuration.ThreshHold > 0)
                    {
                        Logger.TraceDebug(string.Format("ThreshHold {0}", _configuration.ThreshHold));
                        img = ImageProcessor.ThreshHold(img, _configuration.ThreshHold);
                    }
                    else
                    {
                        Logger.TraceDebug("LocalThresholding");
                        img = ImageProcessor.LocalThresholding(img);
                        ImageProcessor.SaveDebugImage(img, "LocalThresholdingV2");
                    }
                    Logger.TraceDebug("Invert");
                    new Invert().ApplyInPlace(img);

                    //exclude some zone
                    if (excludeZones != null && excludeZones.Length > 0)
                    {
                        Logger.TraceDebug("ExcludeZones");
                        // The image is already zoomed, so the zones are scaled by ZoomFactor.
                        img = ImageProcessor.ExcludeZones(ImageProcessor.ScaleImage(img, 1), excludeZones, _configuration.ZoomFactor);
                    }

                    if (_nMinBlobHeight > 0 && _nMinBlobWidth > 0)
                    {
                        Logger.TraceDebug("RemoveBigBlobs");
                        ImageProcessor.SaveDebugImage(img, "RemoveBigBlobsBefore");
                        if (_configuration.ZoomFactor > 1)
                        {
                            img = ImageProcessor.RemoveBigBlobs(img, (int)(_nMinBlobWidth * _configuration.ZoomFactor), (int)(_nMinBlobHeight * _configuration.ZoomFactor));
                        }
                        else
                        {
                            img = ImageProcessor.RemoveBigBlobs(img, _nMinBlobWidth, _nMinBlobHeight);
                        }
                        ImageProcessor.SaveDebugImage(img, "RemoveBigBlobsAfter");
                    }

                    if (UseNudgeBlobs)
                    {
                        Logger.TraceDebug("UniformBlobs");
                        ImageProcessor.SaveDebugImage(img, "moveBlobBefore");
                        img = ImageProcessor.UniformBlobs(img, out moveBlobList);
                        ImageProcessor.SaveDebugImage(img, "moveBlobAfter");
                    }

                }
                ImageProcessor.SaveDebugImage(img, "PreprocessImageV2");
                return img;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Estimates a zoom factor from the character height in img. The height is measured from
        /// its blobs, divided by the current ZoomFactor to return to screen pixels, and passed with
        /// the desktop DPI to FontSizeConverter. For example, a blob height of 32 at zoom 3.2 gives
        /// 10 pixels.
        /// </summary>
        public float DetectZoomFactor(Bitmap img)
        {
            //blobs
            int nCharHeight = ImageProcessor.GetCharacterHeight(ImageProcessor.GetBlobs(img));

            //adjust
            nCharHeight = (int)(nCharHeight / _configuration.ZoomFactor);

            //DPI
            float fDPI = 96.0F;

            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                // The DPI is read from a Graphics for the whole screen and truncated to a whole
                // number, replacing the initial 96.
                fDPI = (int)g.DpiX;
            }
            return FontSizeConverter.GetZoomFactor(nCharHeight, fDPI);
        }
        #endregion

        #region Inner Classes
        /// <summary>
        /// Carries the BeginRecognize arguments to the pool thread and the OCRResult back to
        /// EndRecognize.
        /// </summary>
        private class RecognizeAsyncResult : AsyncResult
        {
            internal OCRResult Result;
            internal System.Drawing.Rectangle ScreenCoord;
            internal TesseractVariable[] TessVariables;
            internal System.Drawing.Rectangle[] ExcludeRects;

            internal RecognizeAsyncResult(System.Drawing.Rectangle screenCoord, TesseractVariable[] tessVariables, System.Drawing.Rectangle[] excludeRects, AsyncCallback callback, object state)
                : base(callback, state)
            {
                ScreenCoord = screenCoord;
                TessVariables = tessVariables;
                ExcludeRects = excludeRects;
            }
        }

        /// <summary>
        /// Carries the BeginLocate arguments to the pool thread and the rectangles back to
        /// EndLocate.
        /// </summary>
        private class LocateAsyncResult : AsyncResult
        {
            internal System.Drawing.Rectangle[] Result;
            internal System.Drawing.Rectangle ScreenCoord;
            internal string TargetRegex;

            internal LocateAsyncResult(System.Drawing.Rectangle screenCoord, string targetRegex, AsyncCallback callback, object state)
                : base(callback, state)
            {
                ScreenCoord = screenCoord;
                TargetRegex = targetRegex;
            }
        }


        /// <summary>
        /// Thread-pool body for BeginRecognize. It times the call into the shared tick fields and
        /// calls Complete in finally, so a thread waiting in EndRecognize is released even when
        /// Recognize throws, and Result then stays null.
        /// </summary>
        private void RunRecognize(object state)
        {
            var result = state as RecognizeAsyncResult;
            if (result == null)
                return;
            try
            {
                _startTime = Environment.TickCount;
                result.Result = Recognize(result.ScreenCoord, result.TessVariables, result.ExcludeRects, true);
                _endTime = Environment.TickCount;
            }
            finally
            {
                result.Complete();
            }
        }

        /// <summary>
        /// Thread-pool body for BeginLocate. It uses the same timing fields and the same
        /// finally-based completion as RunRecognize.
        /// </summary>
        private void RunLocate(object state)
        {
            var result = state as LocateAsyncResult;
            if (result == null)
                return;
            try
            {
                _startTime = Environment.TickCount;
                result.Result = Locate(result.ScreenCoord, result.TargetRegex);
                _endTime = Environment.TickCount;
            }
            finally
            {
                result.Complete();
            }
        }
        #endregion
    }
}
