/*
 * A single WCF service object captures screen regions, preprocesses them and reads text from them
 * with cached Tesseract engines, and it also streams its own log messages to subscribed clients.
 * Most calls take a rectangle, a ScreenSnap handle and an OCRInfo. CalculateScreenCoordinate
 * shifts the rectangle by the OCRInfo offsets. CacheManager then supplies the source or processed
 * bitmap and an engine, which is configured from the OCRInfo before Recognize, Locate or Recheck
 * runs. The wrapper's result is converted to the common OCRResult with CRLF line endings. The
 * _tessOCR field keeps the last engine fetched, and the End methods, RecognizeCallBack and
 * GetZoomFactor depend on it still being the engine that their Begin or configuring call used.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using RenneVo.Common.Logger;
using RenneVo.SCARCommon;
using RenneVo.SCARTesseract.Managed;
using RenneVo.TesseractWrapper.Managed;
using RenneVo.DMS.Service.Log;
using OCRResult = RenneVo.Common.OCRResult;

namespace RenneVo.DMS.Service.Plugins.OCR
{
	/// <summary>
	/// With a single instance, every client and every call share this one object, so _tessOCR,
	/// _ocrResult and the subscriber map are common to all sessions.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
	public class OCRService : IOCRService
	{
		#region Member variables
		/// <summary>
		/// Holds the engine most recently fetched from CacheManager. Each configuring method
		/// replaces it, while EndLocate, EndRecognize, RecognizeCallBack and GetZoomFactor use
		/// whatever it refers to at that moment.
		/// </summary>
		private TesseractOCR _tessOCR;
		/// <summary>
		/// RecognizeCallBack writes this and ScreenCaptureAndRecognize reads it after its wait.
		/// Several methods clear it at their start so it never carries a previous result into a new
		/// call.
		/// </summary>
		private OCRResult _ocrResult;
		/// <summary>
		/// Counts calls to RecognizeForOCRResult that get past its DataFolder and null checks.
		/// GetServiceStatus reports it; direct calls to ScreenCaptureAndRecognize do not add to it.
		/// </summary>
		private int _totalRecognizeTextCount;
		/// <summary>
		/// Guards _subscribers for Subscribe, UnSubscribe and OnSendLog. OnSendLog runs for every
		/// log message, on whatever thread logs it.
		/// </summary>
		private readonly object _subcriberLock = new object();
		
		/// <summary>
		/// Manual-reset event that starts unsignaled. ScreenCaptureAndRecognize resets it and
		/// blocks on it, and RecognizeCallBack sets it.
		/// </summary>
		private readonly System.Threading.ManualResetEvent _waitEvent = new System.Threading.ManualResetEvent(false);
		/// <summary>
		/// Maps each subscriber to its duplex callback channel. OnSendLog drops entries whose
		/// channel is no longer Opened.
		/// </summary>
		private readonly Dictionary<Subscriber, IEventNotificationCallback>	_subscribers = new Dictionary<Subscriber, IEventNotificationCallback>();
		/// <summary>
		/// Engine that began each pending BeginRecognizeWithSCARInfo operation, keyed by its
		/// IAsyncResult; EndRecognizeWithSCARInfo takes the entry out.
		/// </summary>
		private readonly Dictionary<IAsyncResult, TesseractOCR> _pendingEngines = new Dictionary<IAsyncResult, TesseractOCR>();

		#endregion

		#region Contructor and Desctructor
		/// <summary>
		/// Constructor
		/// </summary>
		public OCRService()
		{
			// Any failure in logging or registry setup is rethrown, so the exception propagates
			// out of the constructor.
			try
			{
				// Logging is set up first so the registry-driven setters below can log. The file
				// and callback sinks each receive all five message types.
				LogHelper.InitLog(LogType.Debugview);
				LogHelper.SubcribeLog(LogType.File, MessageType.Info | MessageType.Warning | MessageType.Error | MessageType.Debug | MessageType.Verbose);
				LogHelper.SubcribeLog(LogType.Callback, MessageType.Info | MessageType.Warning | MessageType.Error | MessageType.Debug | MessageType.Verbose);
				// The as-cast yields null when the callback sink is not a CallBackLogger. In that
				// case no log forwarding to clients is wired up.
				CallBackLogger log = LogHelper.GetSubcribeLog(LogType.Callback) as CallBackLogger;
				// Set event to send logs to all subscribers
				if (log != null)
					log.OnReceiveLog += OnSendLog;

				// Set DataFolder, MaxScreenInfos, MaxScreenSnaps from key registry
				string dataFolder = RxRegistry.DataFolder;
				// Registry values are applied only when present. An empty folder, or a count of
				// zero or less, is skipped and the current cache defaults stay in place.
				if(!String.IsNullOrEmpty(dataFolder))
				{
					LogHelper.Logger.TraceInfo("-------Set DataFolder from registry: " + dataFolder);
					SetDataFolder(dataFolder);
				}

				int cacheInfos = RxRegistry.MaxScreenInfos;
				if (cacheInfos > 0)
				{
					LogHelper.Logger.TraceInfo("-------Set MaxScreenInfos from registry: " + cacheInfos);
					SetMaxScreenInfos(cacheInfos);
				}

				int cacheSnaps = RxRegistry.MaxScreenSnaps;
				if (cacheSnaps > 0)
				{
					LogHelper.Logger.TraceInfo("-------Set MaxScreenSnaps from registry: " + cacheSnaps);
					SetMaxScreenSnaps(cacheSnaps);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#region Handle method from OCRService interface

		#region Set datafolder
		/// <summary>
		/// Set Data folder to get tessdata and logfile (if any)
		/// </summary>
		/// <param name="dataFolder"></param>
		public void SetDataFolder(string dataFolder)
		{
			// An empty folder shows a message box and returns without touching Utility.DataFolder.
			if (string.IsNullOrEmpty(dataFolder))
			{
				MessageBox.Show("DataFolder is empty. Please set valid DataFolder in order to run Service.");
				return;
			}

			// Comparing with the current value means that setting the same path again does not
			// recreate the tessdata folder or reinitialise the logs. This happens, for example,
			// when the constructor and then a client pass the same folder.
			if (dataFolder != Utility.DataFolder) // reset when changes
			{
				if (!System.IO.Directory.Exists(dataFolder))
				{
					MessageBox.Show("DataFolder: " + dataFolder + " does not exist. Please set valid DataFolder in order to run Service.");
					return;
				}

				// The folder is assigned before CreateTessdataFolder and Logger.Init so both of
				// them use the new path.
				Utility.DataFolder = dataFolder;
				Utility.CreateTessdataFolder();
				LogHelper.Logger.Init();       // Re-init logs				
			}
		}
		#endregion

		#region Types of events of Scar service client need to subscribe

		/// <summary>
		/// Allow client to subscribe for notification. Only if client subscribe, when server send log, all client subscribing will receive log
		/// </summary>
		/// <param name="subID"></param>
		public void Subscribe(Guid subID)
		{
			// The callback channel comes from the current operation context, so this only works
			// when it is called as a service operation over a duplex channel.
			var client = OperationContext.Current.GetCallbackChannel<IEventNotificationCallback>();
			lock (_subcriberLock)
			{
				// The key carries only SubID. If the dictionary already contains an equal key, the
				// first channel is kept and the new one is ignored.
				var subscriber = new Subscriber
				{
					SubID = subID,
				};
				if (!_subscribers.ContainsKey(subscriber))
				{
					_subscribers.Add(subscriber, client);
				}
			}
		}

		
		/// <summary>
		/// Unscribe, client will not receive log from server anymore
		/// </summary>
		/// <param name="subID"></param>
		public void UnSubscribe(Guid subID)
		{
			lock (_subcriberLock)
			{
				// The match is made by SubID rather than by key equality, and only the first match
				// is removed. An unknown ID changes nothing.
				IEnumerable<Subscriber> subList = _subscribers.Keys.Where(c => c.SubID == subID);
				if (subList.Count() > 0)
				{
					_subscribers.Remove(subList.First());
				}
			}
		}

		#endregion
				


		#region Enable and disable log
		/// <summary>
		/// Enable log
		/// </summary>
		/// <param name="types"></param>
		public void EnableLog(MessageType types)
		{
			// Adds the given types to the callback and file sinks only. The Debugview sink set up
			// in the constructor is not affected.
			LogHelper.SubcribeLog(LogType.Callback, types);
			LogHelper.SubcribeLog(LogType.File, types);
		}

		/// <summary>
		/// Disable log
		/// </summary>
		/// <param name="types"></param>
		public void DisableLog(MessageType types)
		{
			LogHelper.UnSubcribeLog(LogType.Callback, types);
			LogHelper.UnSubcribeLog(LogType.File, types);
		}
		#endregion

		#region Set process id
		public void SetClientProcessID(int processID)
		{
			// Hands the client's process ID to the ClientMonitor singleton.
			ClientMonitor.Instance.AddClientProcessId(processID);
		}
		#endregion


		#region Async locate and recognize

		#region Async LocateRegEx
		public IAsyncResult BeginLocate(Rectangle screenCoord, string targetRegex, AsyncCallback callback, object state)
		{
			// Uses the instance an earlier call stored in _tessOCR; before any such call, the
			// cached engine for a default OCRInfo.
			if (_tessOCR == null)
			{
				OCRInfo info = new OCRInfo();
				_tessOCR = CacheManager.GetInstance().GetTesseractOCR(info.TrainingFiles, info.WordList, info.PatternList, info.TessVars);
			}
			// The returned IAsyncResult belongs to this engine. EndLocate must be called while
			// _tessOCR still refers to it, and any configuring call in between replaces it.
			return _tessOCR.BeginLocate(screenCoord, targetRegex, callback, state);
		}

		public Rectangle[] EndLocate(IAsyncResult ar)
		{
			// Depends on _tessOCR being the engine that BeginLocate started.
			return _tessOCR.EndLocate(ar);
		}
		#endregion


		#region Async Recognize
		public IAsyncResult BeginRecognize(Rectangle screenCoord, AsyncCallback callback, object state)
		{
			// Passes null variables and exclude zones, so only the instance's current
			// configuration applies. Before any other recognition call, the engine for a default
			// OCRInfo is used, as in BeginLocate.
			if (_tessOCR == null)
			{
				OCRInfo info = new OCRInfo();
				_tessOCR = CacheManager.GetInstance().GetTesseractOCR(info.TrainingFiles, info.WordList, info.PatternList, info.TessVars);
			}
			return _tessOCR.BeginRecognize(screenCoord, null, null, callback, state);
		}

		public OCRResult EndRecognize(IAsyncResult ar)
		{
			// Has the same dependency on _tessOCR as EndLocate. ConvertResult passes a null result
			// through as null.
			RenneVo.TesseractWrapper.Managed.OCRResult o_result = _tessOCR.EndRecognize(ar);
			return ConvertResult(o_result);
		}

		#endregion

		#endregion

		#region Core functions


		#region ScreenSnap methods

		/// <summary>
		/// Capture the screen at the given location and add the image to the cache.
		/// </summary>
		/// <param name="screenCoordinate"></param>
		/// <param name="timeOut">time the image is kept in the cache</param>
		/// <returns></returns>
		public ScreenSnap ScreenSnap(Rectangle screenCoordinate, TimeSpan timeOut, bool SmoothOffBeforeCapture = false)
		{
			LogHelper.Logger.TraceInfo(string.Format("Get screen snap at location {0} {1} {2} {3}",
				screenCoordinate.Left,
				screenCoordinate.Top,
				screenCoordinate.Width,
				screenCoordinate.Height));

			// SmoothOffBeforeCapture is forwarded to the capture. The coordinates are used as
			// given, because no OCRInfo offsets apply here.
			Bitmap bmp = ImageProcessor.CaptureScreen(screenCoordinate, SmoothOffBeforeCapture);
			if (bmp != null)
			{
				// The cache creates and returns the ScreenSnap handle, because null is passed as
				// the snapshot. Later calls pass that handle back to find this bitmap.
				return CacheManager.GetInstance().AddBitmap(bmp, screenCoordinate, timeOut, null);
			}

			LogHelper.Logger.TraceInfo(string.Format("Error: cannot capture screen at location {0} {1} {2} {3}",
				screenCoordinate.Left,
				screenCoordinate.Top,
				screenCoordinate.Width,
				screenCoordinate.Height));
			// A failed capture returns null. The failure is logged at Info level.
			return null;
		}
		#endregion

		#region Locate word according to patten

		public Rectangle[] LocateRegEx(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, string targetRegex)
		{
			LogHelper.Logger.TraceInfo("----------Start LocateRegEx");
			if (info == null)
			{
				LogHelper.Logger.TraceError("Error: OCRInfo parameter is null");
				return null;
			}

			// Offsets are applied first, so the cache lookup, SetBitmap and Locate all see the
			// adjusted rectangle.
			CalculateScreenCoordinate(ref screenCoordinate, info);

			_ocrResult = null;
			// An empty training-file value is replaced with "eng" and written back into the
			// caller's OCRInfo.
			if (string.IsNullOrEmpty(info.TrainingFiles))
				info.TrainingFiles = "eng";
			
			// The engine is looked up from these four OCRInfo values and may be an instance that
			// earlier calls already configured.
			_tessOCR = CacheManager.GetInstance().GetTesseractOCR(info.TrainingFiles, info.WordList, info.PatternList, info.TessVars);
			
			if (_tessOCR == null)
			{
				LogHelper.Logger.TraceError("Error: tesseract instance is null");
				return null;
			}

			// This copy is taken after the adjustment, so here both names hold the adjusted
			// rectangle.
			Rectangle screenCoord = screenCoordinate;
			LogHelper.Logger.TraceInfo(string.Format("Recognize at screen location {0} {1} {2} {3}",
				screenCoord.Left, 
				screenCoord.Top, 
				screenCoord.Width, 
				screenCoord.Height));

			var config = new RenneVo.SCARCommon.Configuration
			{
				Sampling = true,
				SaveCaptureImage = info.SaveTiffImage,
				Sharpen = true,
				TiffFolderPath = info.TiffFolderPath
			};

			// A zoom of 1.0 is used whenever UseZoomFactor is off, whatever ZoomFactor holds.
			if(info.UseZoomFactor)
				config.ZoomFactor = info.ZoomFactor;
			else
				config.ZoomFactor = 1.0;

			config.ThreshHold = info.ThresHold;
			_tessOCR.SetConfiguration(config);			
			
			// The colour list is cleared before any colours are added, so colours set on this
			// cached engine by an earlier call do not carry over.
			_tessOCR.ClearColorList();
			_tessOCR.UseColorFilter = info.UseColorFilter;
			if(info.UseColorFilter)
				_tessOCR.AddColors(info.SelectedColors);

			// SetTextSize(0, 0) is applied when blob filtering is off, which resets any size
			// limits an earlier call left on the shared engine.
			if (info.UseBlobFilter)
				_tessOCR.SetTextSize(info.BlobMaxWidth, info.BlobMaxHeight);
			else
				_tessOCR.SetTextSize(0, 0);
			
			// Process TesseractVariable		
			var tessVars = new List<TesseractVariable>();
			if (info.TessVars != null && info.TessVars.Count > 0)
			{
				foreach (TessVar var1 in info.TessVars)
				{
					var tessVar = new TesseractVariable {Name = var1.Name, Value = var1.Value};
					tessVars.Add(tessVar);
				}
			}

			// A cached source bitmap, when one exists, is handed to the engine together with the
			// adjusted coordinates before Locate runs.
			Bitmap srcBmp = CacheManager.GetInstance().GetBitmapFromCache(screenCoordinate, screenSnap, info);
			if (srcBmp != null)
			{
				_tessOCR.SetBitmap(srcBmp, screenCoordinate);
			}

			return _tessOCR.Locate(screenCoord, targetRegex);


			
		}
		#endregion

		#region Capture and process
		/// <summary>
		/// Returns the processed, inverted image for display, with optional blob and exclude-zone
		/// overlays. On a processed-cache hit, capture, engine lookup and configuration are all
		/// skipped, and _tessOCR keeps its current value.
		/// </summary>
		private Bitmap CaptureAndProcessImage(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, bool showBlobs, out List<Rectangle> blobList)
		{
			try
			{
				LogHelper.Logger.TraceVerbose("----------Start capture and process image");
				// The out parameter is assigned first because the early null return below must
				// still leave it set.
				blobList = null;

				if (info == null)
				{
					LogHelper.Logger.TraceError("Error: OCRInfo parameter is null");
					return null;
				}

				// If image has been processed, simply get cached processed bitmap
				Bitmap bmp = CacheManager.GetInstance().GetProcessedBitmap(screenSnap, info);
				Rectangle screenCoord = screenCoordinate;
				if (bmp == null)
				{
					// Get source bitmap
					bmp = CacheManager.GetInstance().GetBitmapFromCache(screenCoordinate, screenSnap, info);
					if (bmp == null)
					{
						LogHelper.Logger.TraceInfo(string.Format("Capture screen location {0} {1} {2} {3}",
							screenCoord.Left,
							screenCoord.Top,
							screenCoord.Width,
							screenCoord.Height));

						bmp = ImageProcessor.CaptureScreen(screenCoord, info.TurnOffSmoothing);
					}

					// Save Debug image
					ImageProcessor.SaveDebugImage(bmp, "cacheImage");
					
					_tessOCR = CacheManager.GetInstance().GetTesseractOCR(info.TrainingFiles, info.WordList, info.PatternList, info.TessVars);

					if (_tessOCR == null)
					{
						// The captured bitmap is disposed before the null return, because nothing
						// else holds it.
						bmp.Dispose();
						System.GC.Collect();
						LogHelper.Logger.TraceError("Error: tesseract instance is null");
						return null;
					}


					var moveBlobs = new List<MoveBlob>();

					var config = new RenneVo.SCARCommon.Configuration
					{
						Sampling = true,
						SaveCaptureImage = info.SaveTiffImage,
						Sharpen = true,
						TiffFolderPath = info.TiffFolderPath
					};

					if (info.UseZoomFactor)
						config.ZoomFactor = info.ZoomFactor;
					else
						config.ZoomFactor = 1.0;

					config.ThreshHold = info.ThresHold;

					// Set configuration
					_tessOCR.SetConfiguration(config);
					// Nudging blobs takes effect only when blob filtering is also on.
					_tessOCR.UseNudgeBlobs = info.UseNudgeBlobs && info.UseBlobFilter;

					// Set filter RGB
					_tessOCR.ClearColorList();
					_tessOCR.UseInvert = info.UseInvert;
					_tessOCR.UseColorFilter = info.UseColorFilter;
					if (info.UseColorFilter)
						_tessOCR.AddColors(info.SelectedColors);

					// Set filter blob size
					if (info.UseBlobFilter)
						_tessOCR.SetTextSize(info.BlobMaxWidth, info.BlobMaxHeight);
					else
						_tessOCR.SetTextSize(0, 0);

					// Set reduce color
					_tessOCR.ReduceColorTo(info.ReduceColorTo);
					
					// Preprocess image
					bmp = _tessOCR.PreprocessImageV2(bmp, out moveBlobs, info.ExcludeZones.ToArray());

					// The processed image is stored under this ScreenSnap and OCRInfo, so the next
					// call with the same pair takes the cache-hit branch above.
					CacheManager.GetInstance().AddProcessedBitmap(screenSnap, info, bmp);
				}

				// get blobs
				if (showBlobs)
				{
					LogHelper.Logger.TraceInfo("Return blobList");
					ImageProcessor.DetectBlobs(bmp, out blobList);
				}
				else
					blobList = null;

					
				// Inversion runs on every path, after the processed image has been cached.
				bmp = ImageProcessor.Invert(bmp);

				// Draw blobs
				if (blobList != null && blobList.Count > 0)
				{
					// Detected blobs are drawn in red, and exclude zones below in blue.
					ImageProcessor.DrawBlobs(bmp, blobList, Brushes.Red);
					
				}

				// Exclude zones are drawn only when ShowExcludeZones is set and the list is
				// non-empty.
				if (info.ShowExcludeZones && info.ExcludeZones != null && info.ExcludeZones.Count > 0)
				{
					var realExcludeAreas = new List<Rectangle>();
					foreach (Rectangle exclude in info.ExcludeZones)
					{
						var realRect = exclude;
						if (info.UseZoomFactor)
						{
							// Exclude zones are given in unzoomed coordinates, so they are scaled
							// to the processed image. For example, zone (10, 20, 30, 40) at zoom
							// 2.0 becomes (20, 40, 60, 80), and the int cast truncates, so 15 ×
							// 1.5 gives 22.
							realRect.X = (int) (exclude.X * info.ZoomFactor);
							realRect.Y = (int) (exclude.Y * info.ZoomFactor);
							realRect.Width = (int) (exclude.Width * info.ZoomFactor);
							realRect.Height = (int) (exclude.Height * info.ZoomFactor);
						}

						realExcludeAreas.Add(realRect);
					}
					ImageProcessor.DrawBlobs(bmp, realExcludeAreas, Brushes.Blue);
				}

				LogHelper.Logger.TraceVerbose("----------End capture and process image");
				return bmp;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion		

		#region Capture and recognize
		/// <summary>
		/// Recognises text in one region. Without a usable ScreenSnap it falls back to a live
		/// synchronous capture. Otherwise it works on the cached source, runs recognition, builds
		/// recheck parameters and rechecks the result. Null means the DataFolder is missing, info
		/// is null, or capture, engine lookup or recognition failed.
		/// </summary>
		public OCRResult RecognizeForOCRResult(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info)
		{
			if (!System.IO.Directory.Exists(Utility.DataFolder))
			{
				MessageBox.Show("DataFolder does not exist. Please set valid DataFolder in order to run Service.", "Error");
				return null;
			}
			if (info == null)
			{
				return null;
			}

			// Counted before any recognition happens, so failed attempts are included.
			_totalRecognizeTextCount++;

			// calculate screen coordinate
			Rectangle screenCoord = screenCoordinate;
			// screenCoord keeps the unadjusted rectangle. ScreenCaptureAndRecognize and the live
			// captures below receive it, and ScreenCaptureAndRecognize applies the offsets itself.
			// Passing the adjusted rectangle there would apply the offsets twice.
			CalculateScreenCoordinate(ref screenCoordinate, info);
			// If not smooth off
			if (screenSnap == null || string.IsNullOrEmpty(screenSnap.GUID))
			{
				// A null result falls through to the final return null.
				OCRResult result =ScreenCaptureAndRecognize(screenCoord, info);
				if(result != null)
				{
					return result;
				}
			}
			else
			{
				// The cache lookup uses the adjusted rectangle.
				Bitmap srcImage = CacheManager.GetInstance().GetBitmapFromCache(screenCoordinate, screenSnap, info);
				if (srcImage == null)
				{

					LogHelper.Logger.TraceInfo(string.Format("Image is not existing in cache. Capture screen location {0} {1} {2} {3}",
						screenCoord.Left,
						screenCoord.Top,
						screenCoord.Width,
						screenCoord.Height));
					
					
					// A cache miss captures the unadjusted area, stores it for 600 seconds under
					// the caller's ScreenSnap, and then re-reads it through the same adjusted
					// lookup as the hit path.
					srcImage = ImageProcessor.CaptureScreen(screenCoord, info.TurnOffSmoothing);
					CacheManager.GetInstance().AddBitmap(srcImage, screenCoord, TimeSpan.FromSeconds(600), screenSnap);
					srcImage = CacheManager.GetInstance().GetBitmapFromCache(screenCoordinate, screenSnap, info);
				}
				if (srcImage != null)
				{
					_tessOCR = CacheManager.GetInstance().GetTesseractOCR(info.TrainingFiles, info.WordList, info.PatternList, info.TessVars);
					if (_tessOCR == null)
					{
						srcImage.Dispose();
						System.GC.Collect();
						LogHelper.Logger.TraceError("Error: tesseract instance is null");
						return null;
					}

					// The engine receives the source image and the adjusted rectangle before it is
					// configured, and Recognize later uses that same rectangle.
					_tessOCR.SetBitmap(srcImage, screenCoordinate);

					var config = new RenneVo.SCARCommon.Configuration
					{
						Sampling = true,
						SaveCaptureImage = info.SaveTiffImage,
						Sharpen = true,
						TiffFolderPath = info.TiffFolderPath,
					};
					if (info.UseZoomFactor)
						config.ZoomFactor = info.ZoomFactor;
					else
						config.ZoomFactor = 1.0;

					config.ThreshHold = info.ThresHold;
					_tessOCR.SetConfiguration(config);
					_tessOCR.UseNudgeBlobs = info.UseNudgeBlobs && info.UseBlobFilter;


					_tessOCR.ClearColorList();
					_tessOCR.UseInvert = info.UseInvert;
					_tessOCR.UseColorFilter = info.UseColorFilter;

					if (info.UseColorFilter)
						_tessOCR.AddColors(info.SelectedColors);
					if (info.UseBlobFilter)
						_tessOCR.SetTextSize(info.BlobMaxWidth, info.BlobMaxHeight);
					else
						_tessOCR.SetTextSize(0, 0);
					// Process TesseractVariable		
					var tessVars = new List<TesseractVariable>();
					if (info.TessVars != null && info.TessVars.Count > 0)
					{
						foreach (TessVar var1 in info.TessVars)
						{
							var tessVar = new TesseractVariable { Name = var1.Name, Value = var1.Value };
							tessVars.Add(tessVar);
						}
					}

					// This path always uses preprocessing Version2.
					PreprocessVersion ppVersion = PreprocessVersion.Version2;
					RenneVo.TesseractWrapper.Managed.OCRResult result = _tessOCR.Recognize(screenCoordinate, tessVars.ToArray(), info.ExcludeZones.ToArray(), true, ppVersion);
					// cache processed bitmap
					CacheManager.GetInstance().AddProcessedBitmap(screenSnap, result.Image);

					float confidenceLevel = info.Confidencelevel;
					string replacement = GetReplacement(info.Replacement);
					// RecheckParas on the caller's OCRInfo is replaced on every call, so
					// parameters from earlier calls never accumulate.
					info.RecheckParas = new List<RecheckParameter>();
					// GetReplacement never returns an empty string, so only Confidencelevel > 0
					// decides this. For example, a level of 60 with the QuestionMark index adds
					// ConfidenceLevelUnder "60" with the replacement "?".
					if (confidenceLevel > 0 && replacement != "")
					{

						var para1 = new RecheckParameter
						{
							Type = RecheckType.ConfidenceLevelUnder,
							Value = confidenceLevel.ToString(),
							ExtraValue = replacement
						};
						info.RecheckParas.Add(para1);
					}

					// Get verify text
					char[] verifyChars = info.Verify != null ? info.Verify.ToCharArray() : null;
					if (verifyChars != null)
					{
						foreach (char verifyChar in verifyChars)
						{
							var para = new RecheckParameter
							{
								Type = RecheckType.Verify,
								Value = verifyChar.ToString()
							};
							info.RecheckParas.Add(para);
						}
					}

					// The recheck runs over the whole processed image that recognition returned,
					// starting at origin (0, 0).
					if (info.RecheckParas != null && info.RecheckParas.Count > 0)
					{
						result = _tessOCR.Recheck(result.Image,
							new Rectangle(
							0,
							0,
							result.Image.Width,
							result.Image.Height
							),
							result,
							info.RecheckParas.ToArray(),
							tessVars.ToArray(),
							ppVersion);
					}

					// The source bitmap is disposed only after recognition and recheck have used
					// the engine's copy of the image.
					srcImage.Dispose();
					System.GC.Collect();
					if (result != null)
					{
						OCRResult ocrResult = ConvertResult(result);
						return ocrResult;
					}
				}
			}

			return null;
		}


		/// <summary>
		/// Turns every failure from RecognizeForOCRResult into an empty string rather than null.
		/// </summary>
		public string RecognizeText(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info)
		{
			OCRResult result = RecognizeForOCRResult(screenCoordinate, screenSnap, info);
			if (result != null)
				return result.Value;
			
			return string.Empty;
		}
		#endregion

		#region Recheck
		public OCRResult Recheck(ScreenSnap screenSnap, Rectangle location, OCRResult ocrResult, RecheckParameter[] parameters, OCRInfo info)
		{
			// Works on the processed image cached for this snapshot. If there is none, it captures
			// the raw screen area, which is not preprocessed.
			Bitmap bmp = CacheManager.GetInstance().GetProcessedBitmapFromCache(screenSnap);

			if (bmp == null)
			{
				LogHelper.Logger.TraceInfo(string.Format("Image is not existing in cache. Capture screen location {0} {1} {2} {3}",
					location.Left,
					location.Top,
					location.Width,
					location.Height));
					// Capture screen

				bmp = ImageProcessor.CaptureScreen(location, info.TurnOffSmoothing);
			}

			if (bmp != null)
			{
				// Process TesseractVariable		
				var tessVars = new List<TesseractVariable>();
				if (info.TessVars != null && info.TessVars.Count > 0)
				{
					foreach (TessVar var1 in info.TessVars)
					{
						var tessVar = new TesseractVariable { Name = var1.Name, Value = var1.Value };
						tessVars.Add(tessVar);
					}
				}

				// The caller's result is converted back to the wrapper type, and its line endings
				// are normalised on the way.
				RenneVo.TesseractWrapper.Managed.OCRResult result = ConvertToTessOCRResult(ocrResult);
				PreprocessVersion ppVersion = PreprocessVersion.Version2;
				// The engine is fetched from the OCRInfo values, and a null engine makes the
				// method return null.
				_tessOCR = CacheManager.GetInstance().GetTesseractOCR(info.TrainingFiles, info.WordList, info.PatternList, info.TessVars);
				if (_tessOCR == null)
				{
					LogHelper.Logger.TraceError("Error: tesseract instance is null");
					return null;
				}
				// The recheck covers the whole bitmap, whichever source it came from.
				result = _tessOCR.Recheck(bmp,
										new Rectangle(
											0,
											0,
											bmp.Width,
											bmp.Height
										),
										result,
										parameters,
										tessVars.ToArray(),
										ppVersion);
				ocrResult = ConvertResult(result);

				return ocrResult;
			}
			return null;
		}
		#endregion
		#region Cache
		public void ClearImageFromCache(ScreenSnap screenSnap)
		{
			// Delegates removal of this snapshot's cached images to CacheManager.
			CacheManager.GetInstance().ClearImageFromCache(screenSnap);
		}



		#endregion

		#region Screen capture
		/// <summary>
		/// The offsets are applied here because CaptureAndProcessImage does not apply them itself.
		/// The blob list is not requested and is discarded.
		/// </summary>
		public Bitmap ScreenCapture(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info)
		{
			List<Rectangle> blobList = null;
			CalculateScreenCoordinate(ref screenCoordinate, info);
			return CaptureAndProcessImage(screenCoordinate, screenSnap, info, false, out blobList);

		}

		public Bitmap ScreenCaptureAndShowBlobs(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info, bool showBlobs, out List<Rectangle> blobList)
		{
			// calculate screen coordinate
			CalculateScreenCoordinate(ref screenCoordinate, info);
			return CaptureAndProcessImage(screenCoordinate, screenSnap, info, showBlobs, out blobList);
		}

		/// <summary>
		/// Runs an asynchronous recognition and waits for it, turning it into a blocking call. It
		/// returns whatever RecognizeCallBack stored in _ocrResult.
		/// </summary>
		public OCRResult ScreenCaptureAndRecognize(Rectangle screenCoordinate, OCRInfo info)
		{
			LogHelper.Logger.TraceVerbose("----------Start capture and recognize");

			if(info == null)
			{
				LogHelper.Logger.TraceError("Error: OCRInfo parameter is null");
				return null;
			}


			_ocrResult = null;
			// As in LocateRegEx, an empty training-file value becomes "eng" in the caller's
			// OCRInfo.
			if (string.IsNullOrEmpty(info.TrainingFiles))
				info.TrainingFiles = "eng";

			// calculate screen coordinate
			CalculateScreenCoordinate(ref screenCoordinate, info);


			// Written to _tessOCR because RecognizeCallBack reads the engine from that field to
			// end the operation.
			_tessOCR = CacheManager.GetInstance().GetTesseractOCR(info.TrainingFiles, info.WordList, info.PatternList, info.TessVars);

			if (_tessOCR == null)
			{
				LogHelper.Logger.TraceError("Error: tesseract instance is null");
				return null;
			}

			Rectangle screenCoord = screenCoordinate;
			LogHelper.Logger.TraceInfo(string.Format("Recognize at screen location {0} {1} {2} {3}",
				screenCoord.Left,
				screenCoord.Top,
				screenCoord.Width,
				screenCoord.Height));

			var config = new RenneVo.SCARCommon.Configuration
			{
				Sampling = true,
				SaveCaptureImage = info.SaveTiffImage,
				Sharpen = true,
				TiffFolderPath = info.TiffFolderPath
			};
			if (info.UseZoomFactor)
				config.ZoomFactor = info.ZoomFactor;
			else
				config.ZoomFactor = 1.0;

			config.ThreshHold = info.ThresHold;
			_tessOCR.SetConfiguration(config);
			_tessOCR.UseNudgeBlobs = info.UseNudgeBlobs && info.UseBlobFilter;
			_tessOCR.ClearColorList();
			_tessOCR.UseColorFilter = info.UseColorFilter;
			
			if (info.UseColorFilter)
				_tessOCR.AddColors(info.SelectedColors);
			if (info.UseBlobFilter)
				_tessOCR.SetTextSize(info.BlobMaxWidth, info.BlobMaxHeight);
			else
				_tessOCR.SetTextSize(0, 0);
			
			// Process TesseractVariable		
			var tessVars = new List<TesseractVariable>();
			if (info.TessVars != null && info.TessVars.Count > 0)
			{
				foreach (TessVar var1 in info.TessVars)
				{
					var tessVar = new TesseractVariable { Name = var1.Name, Value = var1.Value };
					tessVars.Add(tessVar);
				}
			}

			

			// Resetting before Begin keeps an earlier signal from releasing the wait below before
			// this run finishes.
			_waitEvent.Reset();
			
			LogHelper.Logger.TraceVerbose("Start recognizing text");

			var state = new object();
			// The returned IAsyncResult is ignored. RecognizeCallBack ends the operation using the
			// IAsyncResult it receives.
			_tessOCR.BeginRecognize(screenCoord,
				tessVars.ToArray(),
				info.ExcludeZones.ToArray(),
				RecognizeCallBack,
				state);

			LogHelper.Logger.TraceVerbose("Waiting for the ocr result");
			// Blocks with no timeout until RecognizeCallBack sets the event.
			_waitEvent.WaitOne();

			LogHelper.Logger.TraceVerbose("----------End capture and recognize");
			return _ocrResult;
		}


		/// <summary>
		/// Returns null when info is null or no engine is available, and in that case there is
		/// nothing to pass to EndRecognizeWithSCARInfo.
		/// </summary>
		public IAsyncResult BeginRecognizeWithSCARInfo(Rectangle screenCoordinate, OCRInfo info, AsyncCallback callback, object state)
		{
			if (info == null)
			{
				return null;
			}

			// Training files are defaulted before the engine lookup, and the offsets are applied
			// only after it.
			_ocrResult = null;
			if (string.IsNullOrEmpty(info.TrainingFiles))
				info.TrainingFiles = "eng";

			_tessOCR = CacheManager.GetInstance().GetTesseractOCR(info.TrainingFiles, info.WordList, info.PatternList, info.TessVars);

			if (_tessOCR == null)
			{
				return null;
			}

			// calculate screen coordinate
			CalculateScreenCoordinate(ref screenCoordinate, info);

			Rectangle screenCoord = screenCoordinate;
			var config = new RenneVo.SCARCommon.Configuration
			{
				Sampling = true,
				SaveCaptureImage = info.SaveTiffImage,
				Sharpen = true,
				TiffFolderPath = info.TiffFolderPath
			};
			if (info.UseZoomFactor)
				config.ZoomFactor = info.ZoomFactor;
			else
				config.ZoomFactor = 1.0;

			config.ThreshHold = info.ThresHold;
			_tessOCR.SetConfiguration(config);
			_tessOCR.ClearColorList();
			_tessOCR.UseColorFilter = info.UseColorFilter;

			if (info.UseColorFilter)
				_tessOCR.AddColors(info.SelectedColors);
			if (info.UseBlobFilter)
				_tessOCR.SetTextSize(info.BlobMaxWidth, info.BlobMaxHeight);
			else
				_tessOCR.SetTextSize(0, 0);
			// Process TesseractVariable		
			var tessVars = new List<TesseractVariable>();
			if (info.TessVars != null && info.TessVars.Count > 0)
			{
				foreach (TessVar var1 in info.TessVars)
				{
					var tessVar = new TesseractVariable { Name = var1.Name, Value = var1.Value };
					tessVars.Add(tessVar);
				}
			}


			// The local copy keeps the engine tied to this operation even if a later call replaces
			// _tessOCR before the operation ends.
			TesseractOCR tessOCR = _tessOCR;
			AsyncCallback engineCallback = null;
			// With a callback, the engine is recorded inside the wrapper before the caller's
			// callback runs, so an End call made from within the callback finds it.
			if (callback != null)
				engineCallback = a =>
				{
					lock (_pendingEngines)
						_pendingEngines[a] = tessOCR;
					callback(a);
				};

			IAsyncResult ar = tessOCR.BeginRecognize(screenCoord,
				tessVars.ToArray(),
				info.ExcludeZones.ToArray(),
				engineCallback,
				state);
			// Without a callback, the engine is recorded after Begin returns.
			if (callback == null && ar != null)
				lock (_pendingEngines)
					_pendingEngines[ar] = tessOCR;
			return ar;
		}

		public OCRResult EndRecognizeWithSCARInfo(IAsyncResult ar)
		{
			TesseractOCR tessOCR;
			lock (_pendingEngines)
			{
				// An IAsyncResult that was never recorded falls back to the engine currently in
				// _tessOCR.
				if (_pendingEngines.TryGetValue(ar, out tessOCR))
					_pendingEngines.Remove(ar);
				else
					tessOCR = _tessOCR;
			}
			RenneVo.TesseractWrapper.Managed.OCRResult o_result = tessOCR.EndRecognize(ar);
			return ConvertResult(o_result);
		}

		#endregion

		#region Set direct text smooth - Should use
		public void SetSmoothTextManually(bool isSetManually)
		{
			// Stored on ImageProcessor only; this method does not change the OS setting.
			ImageProcessor.IsSetSmoothTextManually = isSetManually;
		}

		/// <summary>
		/// Windows font smoothing is changed only on Vista or later. With isOn true, smoothing is
		/// switched off if it is currently on. With isOn false, it is switched back on if it is
		/// currently off.
		/// </summary>
		public void SetSmoothText(bool isOn)
		{
			if (isOn)
			{
				if (ImageProcessor.IsVistaOrLater)
				{
					int isSetManually = 0;
					// SPI_GETFONTSMOOTHING writes a nonzero value when smoothing is enabled.
					WindowWrapper.SystemParametersInfo(SPI.SPI_GETFONTSMOOTHING, 0, ref isSetManually, 0);

					if (isSetManually > 0)
					{
						int value = 0;
						// For SPI_SETFONTSMOOTHING, uiParam carries the new state: 0 disables
						// smoothing here, and 1 enables it in the branch below.
						WindowWrapper.SystemParametersInfo(SPI.SPI_SETFONTSMOOTHING, 0, ref value, 0);
						WindowWrapper.InvalidateRect(IntPtr.Zero, IntPtr.Zero, false); // This is to respond to user change immediately
					}
				}
			}
			else
			{
				if (ImageProcessor.IsVistaOrLater)
				{
					int isSetManually = 0;
					WindowWrapper.SystemParametersInfo(SPI.SPI_GETFONTSMOOTHING, 0, ref isSetManually, 0);
					if (isSetManually == 0)
					{
						int value = 0;
						WindowWrapper.SystemParametersInfo(SPI.SPI_SETFONTSMOOTHING, 1, ref value, 0);
						WindowWrapper.InvalidateRect(IntPtr.Zero, IntPtr.Zero, false); // This is to respond to user change immediately
					}
				}
			}
		}
		#endregion
		#region Get training files
		public string[] GetTrainingFiles()
		{
			// Looks in the tessdata folder under Utility.TessdataPath.
			string folder = Utility.TessdataPath + "\\tessdata";
			if (System.IO.Directory.Exists(folder))
			{
				string[] files = System.IO.Directory.GetFiles(folder, "*.traineddata");
				if (files != null && files.Count() > 0)
				{
					List<string> trainedFiles = new List<string>();
					foreach (string str in files)
					{
						// Strips the directory and the last extension, so
						// "...\tessdata\eng.traineddata" yields "eng".
						string temp = str.Substring(str.LastIndexOf('\\') + 1);

						temp = temp.Substring(0, temp.LastIndexOf('.'));
						// Get trained data name
						trainedFiles.Add(temp);
					}

					return trainedFiles.ToArray();
				}
			}
			// Null means the folder is missing or contains no .traineddata files.
			return null;
		}
		#endregion

		#endregion

		#endregion

		#region Support methods
		public void SetMaxScreenSnaps(int num)
		{
			// Negative values are logged as errors and ignored. Zero is accepted here, although
			// the constructor skips it.
			if (num < 0)
			{
				LogHelper.Logger.TraceError("Set max ScreenSnap : " + num);
				return;
			}
			CacheManager.GetInstance().MaxScreenSnaps = num;
			LogHelper.Logger.TraceInfo("Set max ScreenSnap : " + num);
		}

		public void SetMaxScreenInfos(int num)
		{
			if (num < 0)
			{
				LogHelper.Logger.TraceError("Set max screen info : " + num);
				return;
			}
			// Same rule as SetMaxScreenSnaps: negatives are logged and ignored, and zero is
			// accepted.
			CacheManager.GetInstance().MaxScreenInfos = num;
			LogHelper.Logger.TraceInfo("Set max screen info : " + num);
		}

		public ServiceStatus GetServiceStatus()
		{
			// Reports cache counts and limits, the recognition counter and the process working set
			// in bytes.
			return new ServiceStatus
			{
				CachedImageCount = CacheManager.GetInstance().GetTotalCachedImage(),
				CachedScreenInfoCount = CacheManager.GetInstance().GetTotalTessInstance(),
				TotalRecognizeCount = _totalRecognizeTextCount,
				UsingMemory = Process.GetCurrentProcess().WorkingSet64,
				MaxCachedImage = CacheManager.GetInstance().MaxScreenSnaps,
				MaxCachedScreenInfo = CacheManager.GetInstance().MaxScreenInfos
			};
		}

		public void Ping()
		{
			LogHelper.Logger.TraceDebug("----------Client pings");
		}

		public Bitmap GetSourceImage(ScreenSnap screenSnap, OCRInfo info)
		{
			// Get source image
			Bitmap bmp = CacheManager.GetInstance().GetBitmapFromCache(screenSnap);
			
			return bmp;
		}

		public Bitmap GetOriginalImage(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info)
		{
			// calculate screen coordinate
			Rectangle screenCoord = screenCoordinate;
			// As in RecognizeForOCRResult, the cache lookup uses the adjusted rectangle and a live
			// capture uses the unadjusted one.
			CalculateScreenCoordinate(ref screenCoordinate, info);

			Bitmap bmp = CacheManager.GetInstance().GetBitmapFromCache(screenCoordinate, screenSnap, info);
			if (bmp == null)
			{
				LogHelper.Logger.TraceInfo(string.Format("Image is not existing in cache. Capture screen location {0} {1} {2} {3}",
						screenCoord.Left,
						screenCoord.Top,
						screenCoord.Width,
						screenCoord.Height));

				bmp = ImageProcessor.CaptureScreen(screenCoord, info.TurnOffSmoothing);
				// A cache miss stores the capture for 600 seconds under the given ScreenSnap and
				// re-reads it through the cache.
				CacheManager.GetInstance().AddBitmap(bmp, screenCoord, TimeSpan.FromSeconds(600), screenSnap);
				bmp = CacheManager.GetInstance().GetBitmapFromCache(screenCoordinate, screenSnap, info);
			}
			
			return bmp;
		}

		public Bitmap ReduceColor(ScreenSnap screenSnap, OCRInfo info)
		{
			// Get screen coordinate
			Rectangle screenCoordinate = CacheManager.GetInstance().GetCacheBitmap(screenSnap).ScreenCoord;
			CalculateScreenCoordinate(ref screenCoordinate, info);

			Bitmap bmp = CacheManager.GetInstance().GetBitmapFromCache(screenCoordinate, screenSnap, info);
			


			// Reduce color			
			if (info.ReduceColorTo > 0)
				bmp = ImageProcessor.ReduceColor(bmp, info.ReduceColorTo);

			// Filter color
			if (info.UseColorFilter)
				bmp = ImageProcessor.FilterRGB(bmp, info.SelectedColors, Color.White);

			return bmp;
		}

		/// <summary>
		/// Detect the zoom factor of the cached image
		/// </summary>
		/// <param name="screenSnap"></param>
		/// <param name="info"></param>
		/// <returns></returns>
		public float GetZoomFactor(ScreenSnap screenSnap, OCRInfo info)
		{
			Bitmap bmp = CacheManager.GetInstance().GetBitmapFromCache(screenSnap);
			if(bmp != null)
			{
				List<MoveBlob> moveBlobs = new List<MoveBlob>();
				// Uses the engine left in _tessOCR by an earlier call. The text size is set to
				// 30×30 for this one preprocessing pass and then reset to 0, 0 so later calls do
				// not inherit it.
				_tessOCR.SetTextSize(30,30);
				bmp = _tessOCR.PreprocessImageV2(bmp, out moveBlobs, info.ExcludeZones.ToArray());
				_tessOCR.SetTextSize(0,0);
				return _tessOCR.DetectZoomFactor(bmp);
			}
			// 1.0 is returned when no cached bitmap exists for the snapshot.
			return (float)1.0;
		}
		#endregion

		
		#region private methods

		/// <summary>
		/// Maps a ReplacementType index to a replacement string. Underscore maps to a space, and
		/// any unknown index gives "*".
		/// </summary>
		private string GetReplacement(int index)
		{
			switch (index)
			{
				case (int)ReplacementType.Asterisk:
					return "*";
				case (int)ReplacementType.Underscore:
					return " ";
				case (int)ReplacementType.QuestionMark:
					return "?";
				default:
					return "*";
			}
		}

		/// <summary>
		/// Shifts and resizes the rectangle in place by the OCRInfo offsets. For example, (100,
		/// 200, 50, 20) with left 5, top -3, width 10 and height 6 becomes (105, 197, 60, 26). Each
		/// rectangle must pass through this only once.
		/// </summary>
		private void CalculateScreenCoordinate(ref Rectangle screenCoordinate, OCRInfo scarInfo)
		{
			screenCoordinate.Location = new Point(screenCoordinate.Left + scarInfo.CaptureAreaOffsetLeft, screenCoordinate.Top + scarInfo.CaptureAreaOffsetTop);
			screenCoordinate.Width += scarInfo.CaptureAreaOffsetWidth;
			screenCoordinate.Height += scarInfo.CaptureAreaOffsetHeight;
		}

		private void RecognizeCallBack(IAsyncResult ar)
		{
			 // Ends the operation on the engine in _tessOCR, then publishes the result and
			 // releases ScreenCaptureAndRecognize.
			 RenneVo.TesseractWrapper.Managed.OCRResult result = _tessOCR.EndRecognize(ar);
			_ocrResult = ConvertResult(result);
			_waitEvent.Set();
		}

		/// <summary>
		/// Normalises line endings to CRLF. Null is returned unchanged. "a\r\nb\nc" becomes
		/// "a\r\nb\r\nc", and a lone "\r" is dropped, so "a\rb" becomes "ab".
		/// </summary>
		private string EnsureCarriageReturnLineFeed(string s)
		{
			if (s == null)
				return s;
			s = s.Replace("\r", "");
			s = s.Replace("\n", "\r\n");
			return s;
		}

		private RenneVo.TesseractWrapper.Managed.OCRResult ConvertToTessOCRResult(OCRResult result)
		{
			// Copies the scalar fields and normalises Value. No image is carried across.
			return new RenneVo.TesseractWrapper.Managed.OCRResult
			{
				AverageConfidence = result.AverageConfidence,
				HighestConfidence = result.HighestConfidence,
				ImagePath = result.ImagePath,
				LowestConfidence = result.LowestConfidence,
				Message = result.Message,
				MetaData = result.MetaData,
				Success = result.Success,
				Value = EnsureCarriageReturnLineFeed(result.Value)
			};
		}

		/// <summary>
		/// Mirror of ConvertToTessOCRResult, except that a null input gives null.
		/// </summary>
		private OCRResult ConvertResult(RenneVo.TesseractWrapper.Managed.OCRResult result)
		{
			if (result == null)
				return null;
			return new OCRResult
			{
				AverageConfidence = result.AverageConfidence,
				HighestConfidence = result.HighestConfidence,
				ImagePath = result.ImagePath,
				LowestConfidence = result.LowestConfidence,
				Message = result.Message,
				MetaData = result.MetaData,
				Success = result.Success,
				Value = EnsureCarriageReturnLineFeed(result.Value)
			};
		}

		/// <summary>
		/// Forwards each log message to every subscriber whose channel is open. Closed or faulted
		/// subscribers are collected and removed after the loop, because the dictionary cannot
		/// change while it is being enumerated.
		/// </summary>
		private void OnSendLog(object sender, LogEventArgs e)
		{
			lock (_subcriberLock)
			{

			
				var notifiedList = new List<Subscriber>();
				foreach (KeyValuePair<Subscriber, IEventNotificationCallback> pair in _subscribers)
				{
					Subscriber subscriber = pair.Key;
					IEventNotificationCallback client = pair.Value;
					if (((ICommunicationObject)client).State == CommunicationState.Opened)
					{
						client.OnSendLog(e.Type, e.Message);
					}
					else
					{
						notifiedList.Add(subscriber);
					}
				}
				if (notifiedList.Count > 0)
				{
					foreach (Subscriber subscriber in notifiedList)
					{
						_subscribers.Remove(subscriber);
					}
				}
			}
		}

		#endregion

		#region Static method
		/// <summary>
		/// Maps a smoothing mode to a preprocessing version. HardwareSmooth depends on whether OS
		/// smoothing is currently on, and any value not listed stays Version1.
		/// </summary>
		public static PreprocessVersion GetPreprocessVersion(SmoothProcessType type)
		{
			PreprocessVersion ppVersion = PreprocessVersion.Version1;
			switch (type)
			{
				case SmoothProcessType.None:
					ppVersion = PreprocessVersion.Version1;
					break;
				case SmoothProcessType.HardwareSmooth:
					if (!ImageProcessor.IsSmoothOn)
						ppVersion = PreprocessVersion.Version1; // Hardware smooth of OS is off-> use special pp
					else
						ppVersion = PreprocessVersion.Version2;
					break;
				case SmoothProcessType.DirectTextSmooth:
					ppVersion = PreprocessVersion.Version2;
					break;
				case SmoothProcessType.DirectTextSmoothSpecial:
					ppVersion = PreprocessVersion.Version1;
					break;
				case SmoothProcessType.DirectTextSmoothOrdinary:
					ppVersion = PreprocessVersion.Version3;
				break;
			}
			return ppVersion;
		}
		#endregion

		// This is called when Service deletes all save registry data
		public static void DeleteAllCrashedSavedData()
		{
			// Delegates to RxRegistry the removal of saved data for the current user.
			RxRegistry.DeleteCurrentUserData();
		}
	}
}
