/*
 * Picks text out of a screen rectangle by trying up to three scraping methods (OCR, text scraping
 * and accessibility) in the order of each method's configured priority, stopping at the first that
 * yields non-empty text. SCARScrapeInfo carries the rectangle, the per-method settings and on/off
 * flags. The two public entry points sort the enabled methods by priority and call the private
 * OCRScrape, TextScrape or AccessibilityScrape helpers, which turn the RECT into a Rectangle and
 * forward to the OCRClient, TextScraperClient or AccessibilityClient singletons.
 * ScrapeTextForScrapeResult returns a SCARScrapeResult holding the winning method's raw result,
 * while ScrapeText returns only the string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;
using RenneVo.DMS.ServiceClient.OCRClient;
using RenneVo.DMS.ServiceClient.OCRService;
using RenneVo.DMS.ServiceClient.TextScraperClient;
using RenneVo.Common;
using RenneVo.Common.TextScraper;
using RenneVo.SCARCommon;
using RenneVo.DMS.ServiceClient.AccessibilityClient;

namespace RenneVo.DMS.ServiceClient
{
    /// <summary>
    /// Reached only through Instance, because the constructor is private. It holds no state of its
    /// own, so each call works from the SCARScrapeInfo it is given and the shared client
    /// singletons.
    /// </summary>
    public class SCARServiceClient
    {
        private SCARServiceClient()
        {
        }

        /// <summary>
        /// Created lazily on the first read of Instance and returned on every later read.
        /// </summary>
        private static SCARServiceClient _instance;

        public static SCARServiceClient Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SCARServiceClient();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Tags stored as values in the priority dictionary. The loops compare against these same
        /// strings to choose a helper, and any tag that is neither OCR nor TextScrape falls to the
        /// accessibility branch.
        /// </summary>
        private const string OCR = "OCR";
        private const string TEXTSCRAPE = "TextScrape";
        private const string ACCESSIBILITY = "Accessibility";

        /// <summary>
        /// Returns null for a null info. Otherwise the enabled methods are tried in ascending
        /// Priority order; the first whose result has non-empty text fills its own result property
        /// and Value, and the loop stops, so at most one of the three result properties is set. If
        /// none yields text, the fresh SCARScrapeResult is returned with Value string.Empty. Unlike
        /// ScrapeText, a TextResult whose Success is false is not an error here; only its text is
        /// checked.
        /// </summary>
        public SCARScrapeResult ScrapeTextForScrapeResult(SCARScrapeInfo info)
        {
            try
            {
                if (info != null)
                {
                    SCARScrapeResult screc = new SCARScrapeResult();

                    // Keys are priorities, so iteration runs lowest number first; with the
                    // defaults set by the info classes the order is Accessibility (0), TextScrape
                    // (1), OCR (2). Two enabled methods with the same priority make Add throw
                    // ArgumentException, which leaves this method.
                    var sortedScrapeDic = new SortedDictionary<int, string>();

                    // A method takes part only when its settings object is present and its flag is
                    // set; a method left out here is never called.
                    if (info.OCRScrapeInfo != null && info.IsUseOCR)
                    {
                        sortedScrapeDic.Add(info.OCRScrapeInfo.Priority, OCR);
                    }

                    if (info.TextScrapeInfo != null && info.IsUseTextScrape)
                    {
                        sortedScrapeDic.Add(info.TextScrapeInfo.Priority, TEXTSCRAPE);
                    }

                    if (info.AccessibilityScrapeInfo != null && info.IsUseAccessibility)
                    {
                        sortedScrapeDic.Add(info.AccessibilityScrapeInfo.Priority, ACCESSIBILITY);
                    }

                    foreach (var item in sortedScrapeDic)
                    {
                        if (item.Value == OCR)
                        {
                            // OCRScrape may store a new screen snapshot on info.OCRScrapeInfo, so
                            // the caller's object is changed by this call.
                            var result = OCRScrape(info.ScreenCoordinate, info.OCRScrapeInfo);

                            if (result != null && !string.IsNullOrEmpty(result.Value))
                            {
                                screc.OCRResult = result;
                                screc.Value = result.Value;
                                break;
                            }
                        }
                        else if (item.Value == TEXTSCRAPE)
                        {
                            var result = TextScrape(info.ScreenCoordinate, info.TextScrapeInfo);
                            // Like the OCR and Accessibility branches, this only stops trying
                            // further methods once the TextResult yields non-empty text.
                            if (result != null && result.TextResult != null
                                    && !string.IsNullOrEmpty(result.TextResult.Value))
                            {
                                screc.TextScrapeResult = result;
                                screc.Value = result.TextResult.Value;
                                break;
                            }
                        }
                        else
                        {
                            var accRes = AccessibilityScrape(info.ScreenCoordinate, info.AccessibilityScrapeInfo);
                            if (accRes != null && accRes.TextResult != null
                                    && !string.IsNullOrEmpty(accRes.TextResult.Value))
                            {
                                screc.AccessibilityScrapeResult = accRes;
                                screc.Value = accRes.TextResult.Value;
                                break;
                            }
                        }
                    }

                    return screc;
                }

                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same priority walk as ScrapeTextForScrapeResult, but only the text is returned. Each
        /// method tried overwrites scrapeText, so when none yields non-empty text the value from
        /// the last method tried is returned, which may be empty or null; with no method enabled
        /// the result is string.Empty. A text-scrape result whose Success is false throws an
        /// Exception carrying its Message, ending the walk even if later methods could have found
        /// text.
        /// </summary>
        public string ScrapeText(SCARScrapeInfo info)
        {
            try
            {
                if (info != null)
                {
                    string scrapeText = string.Empty;

                    var sortedScrapeDic = new SortedDictionary<int, string>();

                    if (info.OCRScrapeInfo != null && info.IsUseOCR)
                    {
                        sortedScrapeDic.Add(info.OCRScrapeInfo.Priority, OCR);
                    }

                    if (info.TextScrapeInfo != null && info.IsUseTextScrape)
                    {
                        sortedScrapeDic.Add(info.TextScrapeInfo.Priority, TEXTSCRAPE);
                    }

                    if (info.AccessibilityScrapeInfo != null && info.IsUseAccessibility)
                    {
                        sortedScrapeDic.Add(info.AccessibilityScrapeInfo.Priority, ACCESSIBILITY);
                    }

                    foreach (var item in sortedScrapeDic)
                    {
                        if (item.Value == OCR)
                        {
                            var result = OCRScrape(info.ScreenCoordinate, info.OCRScrapeInfo);

                            // A null OCR result leaves scrapeText as it was and moves on to the
                            // next method.
                            if (result != null)
                            {
                                scrapeText = result.Value;
                                if (!string.IsNullOrEmpty(scrapeText))
                                {
                                    break;
                                }
                            }
                        }
                        else if (item.Value == TEXTSCRAPE)
                        {
                            var result = TextScrape(info.ScreenCoordinate, info.TextScrapeInfo);

                            if (result != null && result.TextResult != null)
                            {
                                // Only this branch checks Success. TextScraperClient sets Success
                                // false when it has no connection or its retries are used up, so
                                // an unreachable host surfaces here as an exception rather than a
                                // fall-through to the next method.
                                if (!result.TextResult.Success)
                                {
                                    throw new Exception(result.TextResult.Message);
                                }

                                scrapeText = result.TextResult.Value;
                                if (!string.IsNullOrEmpty(scrapeText))
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            var accRes = AccessibilityScrape(info.ScreenCoordinate, info.AccessibilityScrapeInfo);

                            if (accRes != null && accRes.TextResult != null)
                            {
                                scrapeText = accRes.TextResult.Value;
                                if (!string.IsNullOrEmpty(scrapeText))
                                {
                                    break;
                                }
                            }
                        }
                    }

                    return scrapeText;
                }

                // A null info gives an empty string here, where ScrapeTextForScrapeResult gives
                // null.
                return string.Empty;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Scrape text by TextScrape library
        /// </summary>
        /// <param name="screencoordinate"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private TextScrapeResult TextScrape(RECT screencoordinate, TextScrapeInfo info)
        {
            try
            {
                TextScrapeResult result = new TextScrapeResult();
                // The redraw mode is sent to the text-scraper service before every scrape, so the
                // service uses the mode from the TextScrapeInfo passed in even if an earlier
                // caller set another.
                TextScraperClient.TextScraperClient.Instance.SetConfiguration(info.RedrawWindowType);

                // Built from RECT's Left, Top, Width and Height, so the service receives the same
                // area in System.Drawing form.
                System.Drawing.Rectangle coordinate = new System.Drawing.Rectangle(screencoordinate.Left,
                    screencoordinate.Top, screencoordinate.Width, screencoordinate.Height);

                // Recognize and any unlisted RecognizeType both scrape the whole rectangle;
                // SearchRegex and SearchText also pass SearchValue to the service.
                switch (info.RecognizeType)
                {
                    case RecognizeType.Recognize:
                        TextResult ocrResult = TextScraperClient.TextScraperClient.Instance.ScrapeText(coordinate);
                        result.TextResult = ocrResult;
                        break;
                    case RecognizeType.SearchRegex:
                        TextResult regexResult = TextScraperClient.TextScraperClient.Instance.ScrapeAndFindRegex(coordinate, info.SearchValue);
                        result.TextResult = regexResult;
                        break;
                    case RecognizeType.SearchText:
                        TextResult txtResult = TextScraperClient.TextScraperClient.Instance.ScrapeAndFindText(coordinate, info.SearchValue);
                        result.TextResult = txtResult;
                        break;
                    default:
                        TextResult deft = TextScraperClient.TextScraperClient.Instance.ScrapeText(coordinate);
                        result.TextResult = deft;
                        break;
                }

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Scrape text by OCR library
        /// </summary>
        /// <param name="screencoordinate"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private OCRResult OCRScrape(RECT screencoordinate, OCRScrapeInfo info)
        {
            try
            {
                Rectangle rec = new Rectangle(screencoordinate.Left,
                    screencoordinate.Top, screencoordinate.Width, screencoordinate.Height);

                // A snapshot is taken only when none is stored yet, and it is then kept on info,
                // so a later call with the same OCRScrapeInfo recognizes the earlier image instead
                // of capturing the screen again; setting ScreenSnap back to null forces a fresh
                // capture.
                if (info.ScreenSnap == null)
                {
                    info.ScreenSnap = OCRClient.OCRClient.Instance.ScreenSnap(rec, TimeSpan.FromMinutes(10), false);
                }

                // Recognition receives the rectangle, the snapshot and the caller's OCRInfo
                // settings together.
                return OCRClient.OCRClient.Instance.RecognizeForOCRResult(rec, info.ScreenSnap, info.OCRInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Scrape text by Accessibility library
        /// </summary>
        /// <param name="screencoordinate"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private AccessibilityScrapeResult AccessibilityScrape(RECT screencoordinate, AccessibilityScrapeInfo info)
        {
            try
            {
                AccessibilityScrapeResult result = new AccessibilityScrapeResult();

                System.Drawing.Rectangle coordinate = new System.Drawing.Rectangle(screencoordinate.Left,
                    screencoordinate.Top, screencoordinate.Width, screencoordinate.Height);

                // There is no SearchText case here, so SearchText, like any other unlisted type,
                // falls to default and scrapes the whole rectangle without using SearchValue.
                switch (info.RecognizeType)
                {
                    case RecognizeType.Recognize:
                        TextResult ocrResult = AccessibilityClient.AccessibilityClient.Instance.ScrapeText(coordinate);
                        result.TextResult = ocrResult;
                        break;
                    case RecognizeType.SearchRegex:
                        TextResult regexResult = AccessibilityClient.AccessibilityClient.Instance.ScrapeAndFindRegex(coordinate, info.SearchValue);
                        result.TextResult = regexResult;
                        break;
                    default:
                        TextResult deft = AccessibilityClient.AccessibilityClient.Instance.ScrapeText(coordinate);
                        result.TextResult = deft;
                        break;
                }

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

    /// <summary>
    /// The scrape result for TextScrape
    /// </summary>
    [Serializable]
    public class TextScrapeResult
    {
        public TextScrapeResult()
        {
        }

        /// <summary>
        /// Acquire the TextResult
        /// </summary>
        [XmlElement("TextResult", IsNullable = true)]
        public TextResult TextResult { get; set; }
    }

    /// <summary>
    /// The scrape result for Accessibility
    /// </summary>
    [Serializable]
    public class AccessibilityScrapeResult
    {
        /// <summary>
        /// Acquire the TextResult
        /// </summary>
        [XmlElement("TextResult", IsNullable = true)]
        public TextResult TextResult { get; set; }

        /// <summary>
        /// All words from the element
        /// </summary>
        [XmlElement("Texts", IsNullable = true)]
        public string[] Texts { get; set; }
    }

    /// <summary>
    /// SCAR textscrape result from module and algorithm(OCR, TextScrape, Accessibility)
    /// </summary>
    [Serializable]
    public class SCARScrapeResult
    {
        /// <summary>
        /// All three method results start null and Value empty, which is exactly what
        /// ScrapeTextForScrapeResult returns when no method yields text.
        /// </summary>
        public SCARScrapeResult()
        {
            OCRResult = null;
            TextScrapeResult = null;
            AccessibilityScrapeResult = null;

            Value = string.Empty;
        }

        /// <summary>
        /// Get TextScrape result, could be null.
        /// </summary>
        [XmlElement("TextScrapeResult", IsNullable = true)]
        public TextScrapeResult TextScrapeResult { get; set; }

        /// <summary>
        /// Get OCR result, could be null.
        /// </summary>
        [XmlElement("OCRResult", IsNullable = true)]
        public OCRResult OCRResult { get; set; }

        /// <summary>
        /// Get Accessibility result, could be null.
        /// </summary>
        [XmlElement("AccessibilityScrapeResult", IsNullable = true)]
        public AccessibilityScrapeResult AccessibilityScrapeResult { get; set; }

        /// <summary>
        /// The final result value
        /// </summary>
        public string Value { get; set; }
    }

    /// <summary>
    /// SCAR textscrape info from user config
    /// </summary>
    [Serializable]
    public class SCARScrapeInfo
    {
        /// <summary>
        /// Every method starts enabled with default settings whose priorities (Accessibility 0,
        /// TextScrape 1, OCR 2) are distinct, so a default info never hits a duplicate key in the
        /// priority sort and tries accessibility first.
        /// </summary>
        public SCARScrapeInfo()
        {
            IsUseOCR = true;
            IsUseTextScrape = true;
            IsUseAccessibility = true;

            OCRScrapeInfo = new OCRScrapeInfo();
            TextScrapeInfo = new TextScrapeInfo();
            AccessibilityScrapeInfo = new AccessibilityScrapeInfo();
        }

        /// <summary>
        /// The scrape region
        /// </summary>
        public RECT ScreenCoordinate { get; set; }

        /// <summary>
        /// The configure information for Text Scrape
        /// </summary>
        [XmlElement("TextScrapeInfo", IsNullable = true)]
        public TextScrapeInfo TextScrapeInfo { get; set; }

        /// <summary>
        /// The configure information for OCR
        /// </summary>
        [XmlElement("OCRScrapeInfo", IsNullable = true)]
        public OCRScrapeInfo OCRScrapeInfo { get; set; }

        /// <summary>
        /// The configure information for Accessibility
        /// </summary>
        [XmlElement("AccessibilityScrapeInfo", IsNullable = true)]
        public AccessibilityScrapeInfo AccessibilityScrapeInfo { get; set; }

        /// <summary>
        /// marker up user use Text Scrape, priority is not null.
        /// </summary>
        public bool IsUseTextScrape { get; set; }

        /// <summary>
        /// marker up user use OCR, priority is not null.
        /// </summary>
        public bool IsUseOCR { get; set; }

        /// <summary>
        /// marker up user use Accessibility, priority is not null.
        /// </summary>
        public bool IsUseAccessibility { get; set; }
    }

    /// <summary>
    /// The information for Text Scrape
    /// </summary>
    [Serializable]
    public class TextScrapeInfo
    {
        /// <summary>
        /// Priority 1 places text scraping between accessibility (0) and OCR (2) by default; the
        /// search modes receive an empty SearchValue unless one is set.
        /// </summary>
        public TextScrapeInfo()
        {
            Priority = 1;
            SearchValue = string.Empty;

            RedrawWindowType = RedrawWindowType.IMMEDIATE;
            RecognizeType = RecognizeType.Recognize;
        }

        /// <summary>
        /// Acquire or set the Priority.
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// Acquire or set the RecognizeType.
        /// </summary>
        [XmlElement("RecognizeType")]
        public RecognizeType RecognizeType { get; set; }

        /// <summary>
        /// Acquire or set the RedrawWindowType.
        /// </summary>
        [XmlElement("RedrawWindowType")]
        public RedrawWindowType RedrawWindowType { get; set; }

        /// <summary>
        /// Acquire or set the SearchValue.
        /// </summary>
        [XmlElement("SearchValue", IsNullable = true)]
        public string SearchValue { get; set; }
    }

    /// <summary>
    /// The information for OCR
    /// </summary>
    [Serializable]
    public class OCRScrapeInfo
    {
        /// <summary>
        /// Priority 2 makes OCR the last default method; ScreenSnap starts null so the first
        /// OCRScrape captures the screen.
        /// </summary>
        public OCRScrapeInfo()
        {
            Priority = 2;
            ScreenSnap = null;
            OCRInfo = new SCARCommon.OCRInfo();
        }

        /// <summary>
        /// Acquire or set the Priority.
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// Acquire or set the ScreenSnap.
        /// </summary>
        public ScreenSnap ScreenSnap { get; set; }

        /// <summary>
        /// Acquire or set the OCRInfo.
        /// </summary>
        public SCARCommon.OCRInfo OCRInfo { get; set; }
    }

    /// <summary>
    /// The information for Accessibility
    /// </summary>
    [Serializable]
    public class AccessibilityScrapeInfo
    {
        /// <summary>
        /// Priority 0 makes accessibility the first method tried by default.
        /// </summary>
        public AccessibilityScrapeInfo()
        {
            Priority = 0;
            RecognizeType = RecognizeType.Recognize;
            SearchValue = string.Empty;
        }

        /// <summary>
        /// Acquire or set the Priority.
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// Acquire or set the RecognizeType.
        /// </summary>
        [XmlElement("RecognizeType")]
        public RecognizeType RecognizeType { get; set; }

        /// <summary>
        /// Acquire or set the SearchValue.
        /// </summary>
        public string SearchValue { get; set; }
    }
}
