using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using RenneVo.DMS.Service.Log;
using RenneVo.SCARCommon;
using RenneVo.TesseractWrapper.Managed;

namespace RenneVo.DMS.Service.Plugins.OCR
{
    /// <summary>
    /// Cache of the OCR service: screen snaps (source bitmaps keyed by ScreenSnap.GUID, each with
    /// an expiry), the processed bitmap of each snap, and the Tesseract instances per setup
    /// (training files, word list, pattern list, variables). The oldest entries are dropped past
    /// MaxScreenSnaps / MaxScreenInfos. Bitmaps handed out are copies the caller owns.
    /// </summary>
    public class CacheManager
    {
        public class CacheBitmap
        {
            public Bitmap Bitmap { get; set; }
            public Rectangle ScreenCoord { get; set; }
            public DateTime Expiry { get; set; }
            public Bitmap ProcessedBitmap { get; set; }
            public string ProcessedInfo { get; set; }
        }

        private static readonly CacheManager _instance = new CacheManager();
        private readonly object _lock = new object();
        private readonly List<KeyValuePair<string, CacheBitmap>> _snaps = new List<KeyValuePair<string, CacheBitmap>>();
        private readonly List<KeyValuePair<string, TesseractOCR>> _tessInstances = new List<KeyValuePair<string, TesseractOCR>>();

        public int MaxScreenSnaps { get; set; } = 50;
        public int MaxScreenInfos { get; set; } = 10;

        public static CacheManager GetInstance()
        {
            return _instance;
        }

        #region Screen snaps
        /// <summary>
        /// Stores the bitmap (taking ownership) under the given snap, or under a new snap when
        /// screenSnap is null or has no GUID.
        /// </summary>
        public ScreenSnap AddBitmap(Bitmap bmp, Rectangle screenCoord, TimeSpan timeout, ScreenSnap screenSnap)
        {
            if (bmp == null)
                return screenSnap;
            if (screenSnap == null || string.IsNullOrEmpty(screenSnap.GUID))
                screenSnap = new ScreenSnap { GUID = Guid.NewGuid().ToString() };
            lock (_lock)
            {
                RemoveSnap(screenSnap.GUID);
                RemoveExpired();
                while (_snaps.Count > 0 && _snaps.Count >= MaxScreenSnaps)
                    RemoveSnap(_snaps[0].Key);
                _snaps.Add(new KeyValuePair<string, CacheBitmap>(screenSnap.GUID, new CacheBitmap
                {
                    Bitmap = bmp,
                    ScreenCoord = screenCoord,
                    Expiry = DateTime.Now + timeout
                }));
            }
            return screenSnap;
        }

        public CacheBitmap GetCacheBitmap(ScreenSnap screenSnap)
        {
            if (screenSnap == null || string.IsNullOrEmpty(screenSnap.GUID))
                return null;
            lock (_lock)
            {
                RemoveExpired();
                return _snaps.Where(p => p.Key == screenSnap.GUID).Select(p => p.Value).FirstOrDefault();
            }
        }

        /// <summary>
        /// Copy of the whole cached bitmap of the snap, or null.
        /// </summary>
        public Bitmap GetBitmapFromCache(ScreenSnap screenSnap)
        {
            CacheBitmap cache = GetCacheBitmap(screenSnap);
            if (cache == null)
                return null;
            lock (_lock)
                return new Bitmap(cache.Bitmap);
        }

        /// <summary>
        /// Copy of the part of the snap that screenCoordinate covers (screen coordinates, for
        /// example after the capture offsets of the OCRInfo); null when the snap is unknown or the
        /// region lies outside it.
        /// </summary>
        public Bitmap GetBitmapFromCache(Rectangle screenCoordinate, ScreenSnap screenSnap, OCRInfo info)
        {
            CacheBitmap cache = GetCacheBitmap(screenSnap);
            if (cache == null)
                return null;
            Rectangle region = Rectangle.Intersect(screenCoordinate, cache.ScreenCoord);
            if (region.Width <= 0 || region.Height <= 0)
                return null;
            region.Offset(-cache.ScreenCoord.X, -cache.ScreenCoord.Y);
            lock (_lock)
            {
                var bmp = new Bitmap(region.Width, region.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                using (Graphics g = Graphics.FromImage(bmp))
                    g.DrawImage(cache.Bitmap, new Rectangle(0, 0, region.Width, region.Height), region, GraphicsUnit.Pixel);
                return bmp;
            }
        }

        public void AddProcessedBitmap(ScreenSnap screenSnap, OCRInfo info, Bitmap bmp)
        {
            CacheBitmap cache = GetCacheBitmap(screenSnap);
            if (cache == null || bmp == null)
                return;
            lock (_lock)
            {
                if (cache.ProcessedBitmap != null)
                    cache.ProcessedBitmap.Dispose();
                cache.ProcessedBitmap = new Bitmap(bmp);
                cache.ProcessedInfo = InfoKey(info);
            }
        }

        public void AddProcessedBitmap(ScreenSnap screenSnap, Bitmap bmp)
        {
            AddProcessedBitmap(screenSnap, null, bmp);
        }

        /// <summary>
        /// The processed bitmap of the snap when it was made with the same settings, else null.
        /// </summary>
        public Bitmap GetProcessedBitmap(ScreenSnap screenSnap, OCRInfo info)
        {
            CacheBitmap cache = GetCacheBitmap(screenSnap);
            lock (_lock)
            {
                if (cache == null || cache.ProcessedBitmap == null || cache.ProcessedInfo != InfoKey(info))
                    return null;
                return new Bitmap(cache.ProcessedBitmap);
            }
        }

        public Bitmap GetProcessedBitmapFromCache(ScreenSnap screenSnap)
        {
            CacheBitmap cache = GetCacheBitmap(screenSnap);
            lock (_lock)
                return cache == null || cache.ProcessedBitmap == null ? null : new Bitmap(cache.ProcessedBitmap);
        }

        public void ClearImageFromCache(ScreenSnap screenSnap)
        {
            if (screenSnap == null || string.IsNullOrEmpty(screenSnap.GUID))
                return;
            lock (_lock)
                RemoveSnap(screenSnap.GUID);
        }

        public int GetTotalCachedImage()
        {
            lock (_lock)
            {
                RemoveExpired();
                return _snaps.Count;
            }
        }

        private void RemoveExpired()
        {
            foreach (var key in _snaps.Where(p => p.Value.Expiry < DateTime.Now).Select(p => p.Key).ToList())
                RemoveSnap(key);
        }

        private void RemoveSnap(string guid)
        {
            int index = _snaps.FindIndex(p => p.Key == guid);
            if (index < 0)
                return;
            CacheBitmap cache = _snaps[index].Value;
            _snaps.RemoveAt(index);
            cache.Bitmap.Dispose();
            if (cache.ProcessedBitmap != null)
                cache.ProcessedBitmap.Dispose();
        }

        private static string InfoKey(OCRInfo info)
        {
            if (info == null)
                return string.Empty;
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(OCRInfo)).Serialize(writer, info);
                return writer.ToString();
            }
        }
        #endregion

        #region Tesseract instances
        /// <summary>
        /// A ready engine for the setup, made on first use; a word or pattern list is written as
        /// &lt;first language&gt;.user-words / .user-patterns in the tessdata folder of the data folder. Null when the engine
        /// cannot start with these training files.
        /// </summary>
        public TesseractOCR GetTesseractOCR(string trainingFiles, string wordList, string patternList, List<TessVar> tessVars)
        {
            string key = string.Join("|", trainingFiles, wordList, patternList,
                string.Join(";", (tessVars ?? new List<TessVar>()).Select(v => v.Name + "=" + v.Value)));
            lock (_lock)
            {
                int index = _tessInstances.FindIndex(p => p.Key == key);
                if (index >= 0)
                {
                    var found = _tessInstances[index];
                    _tessInstances.RemoveAt(index);
                    _tessInstances.Add(found);
                    return found.Value;
                }

                TesseractOCR tessOCR;
                bool useWordList = !string.IsNullOrWhiteSpace(wordList);
                bool usePatternList = !string.IsNullOrWhiteSpace(patternList);
                if (useWordList || usePatternList)
                {
                    WriteListFiles(trainingFiles, useWordList ? wordList : null, usePatternList ? patternList : null);
                    tessOCR = new TesseractOCR(trainingFiles, useWordList, usePatternList);
                }
                else
                {
                    tessOCR = new TesseractOCR(trainingFiles);
                }
                if (!tessOCR.IsInitializedSuccess)
                {
                    LogHelper.Logger.TraceError("Error: cannot initialize tesseract with " + trainingFiles);
                    return null;
                }

                while (_tessInstances.Count > 0 && _tessInstances.Count >= Math.Max(1, MaxScreenInfos))
                {
                    _tessInstances[0].Value.Release();
                    _tessInstances.RemoveAt(0);
                }
                _tessInstances.Add(new KeyValuePair<string, TesseractOCR>(key, tessOCR));
                return tessOCR;
            }
        }

        public int GetTotalTessInstance()
        {
            lock (_lock)
                return _tessInstances.Count;
        }

        private static void WriteListFiles(string trainingFiles, string wordList, string patternList)
        {
            string folder = Path.Combine((Utility.TessdataPath ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar), "tessdata");
            Directory.CreateDirectory(folder);
            char[] separators = { '\r', '\n', ',', ';' };
            string language = (trainingFiles ?? "eng").Split('+')[0];
            if (wordList != null)
                File.WriteAllLines(Path.Combine(folder, language + ".user-words"), wordList.Split(separators, StringSplitOptions.RemoveEmptyEntries));
            if (patternList != null)
                File.WriteAllLines(Path.Combine(folder, language + ".user-patterns"), patternList.Split(separators, StringSplitOptions.RemoveEmptyEntries));
        }
        #endregion
    }
}
