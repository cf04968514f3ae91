using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace RenneVo.SCARCommon
{
    /// <summary>
    /// One process-wide entry point into the Tesseract engine (libtesseract through its C API).
    /// Each instance handle is a TessBaseAPI; Recognize and GetCharBlobs hand back native
    /// BlockList / BlobList structures that stay valid until the next call on the same handle or
    /// its release.
    /// </summary>
    public class TesseractWrapper
    {
        private const string TessDll = "libtesseract.so.5";
        private const string LeptDll = "liblept.so.5";
        private const int RIL_WORD = 3;
        private const int RIL_SYMBOL = 4;

        private static readonly TesseractWrapper _instance = new TesseractWrapper();
        private readonly Dictionary<IntPtr, InstanceData> _data = new Dictionary<IntPtr, InstanceData>();

        private class InstanceData
        {
            public Configuration Configuration;
            public IntPtr Pix;
            public List<IntPtr> Output = new List<IntPtr>();
        }

        public static TesseractWrapper GetInstance()
        {
            return _instance;
        }

        public IntPtr CreateInstance()
        {
            IntPtr handle = TessBaseAPICreate();
            if (handle != IntPtr.Zero)
            {
                lock (_data)
                    _data[handle] = new InstanceData();
            }
            return handle;
        }

        public bool Init(IntPtr handle)
        {
            return TessBaseAPIInit3(handle, null, "eng") == 0;
        }

        public bool InitEx(IntPtr handle, string dataPath, string languages)
        {
            return TessBaseAPIInit3(handle, ToTessdataFolder(dataPath), languages) == 0;
        }

        /// <summary>
        /// Loads &lt;lang&gt;.user-words / &lt;lang&gt;.user-patterns (lang: the first language) from the
        /// tessdata subfolder of the data folder when asked.
        /// </summary>
        public bool InitWithWordPatternList(IntPtr handle, string dataPath, string languages, bool useWordList, bool usePatternList)
        {
            var names = new List<string>();
            var values = new List<string>();
            string listPrefix = Path.Combine(ToLocalPath(dataPath), "tessdata", languages.Split('+')[0]);
            if (useWordList)
            {
                names.Add("user_words_file");
                values.Add(listPrefix + ".user-words");
            }
            if (usePatternList)
            {
                names.Add("user_patterns_file");
                values.Add(listPrefix + ".user-patterns");
            }
            return TessBaseAPIInit4(handle, ToTessdataFolder(dataPath), languages, 3, null, 0,
                names.ToArray(), values.ToArray(), (UIntPtr)names.Count, false) == 0;
        }

        public bool InitWithConfigFile(IntPtr handle, string dataPath, string languages, string configFile)
        {
            string[] configs = string.IsNullOrEmpty(configFile) ? null : new[] { configFile };
            return TessBaseAPIInit4(handle, ToTessdataFolder(dataPath), languages, 3, configs, configs == null ? 0 : 1,
                null, null, UIntPtr.Zero, false) == 0;
        }

        public void SetConfiguration(IntPtr handle, Configuration config)
        {
            InstanceData data = GetData(handle);
            if (data != null)
                data.Configuration = config;
        }

        public void SetPix(IntPtr handle, IntPtr pix)
        {
            InstanceData data = GetData(handle);
            if (data != null)
                data.Pix = pix;
            TessBaseAPISetImage2(handle, pix);
        }

        public void SetVariable(IntPtr handle, string name, string value)
        {
            TessBaseAPISetVariable(handle, name, value);
        }

        /// <summary>
        /// Recognizes the image set by SetPix. Returns a BlockList* with one Block per word and one
        /// Character per symbol (positions in image pixels), or IntPtr.Zero when the engine fails.
        /// </summary>
        public IntPtr Recognize(IntPtr handle, RECT screenRect)
        {
            InstanceData data = GetData(handle);
            if (data == null || TessBaseAPIRecognize(handle, IntPtr.Zero) != 0)
                return IntPtr.Zero;
            FreeOutput(data);

            var blockList = new BlockList { Value = string.Empty, ImagePath = string.Empty };
            IntPtr textPtr = TessBaseAPIGetUTF8Text(handle);
            if (textPtr != IntPtr.Zero)
            {
                blockList.Value = PtrToUtf8(textPtr);
                TessDeleteText(textPtr);
            }
            if (data.Configuration.SaveCaptureImage && !string.IsNullOrEmpty(data.Configuration.TiffFolderPath) && data.Pix != IntPtr.Zero)
            {
                blockList.ImagePath = Path.Combine(data.Configuration.TiffFolderPath, string.Format("capture_{0:yyyyMMddHHmmssfff}.tif", DateTime.Now));
                pixWrite(blockList.ImagePath, data.Pix, 4); // IFF_TIFF
            }

            var blocks = new List<Block>();
            var chars = new List<Character>();
            var charCounts = new List<int>();
            IntPtr it = TessBaseAPIGetIterator(handle);
            if (it != IntPtr.Zero)
            {
                IntPtr page = TessResultIteratorGetPageIterator(it);
                do
                {
                    if (TessPageIteratorIsAtBeginningOf(page, RIL_WORD) != 0)
                    {
                        blocks.Add(new Block
                        {
                            Text = GetText(it, RIL_WORD),
                            Confidence = TessResultIteratorConfidence(it, RIL_WORD),
                            Location = GetBox(page, RIL_WORD)
                        });
                        charCounts.Add(0);
                    }
                    if (blocks.Count == 0)
                        continue;
                    chars.Add(new Character
                    {
                        Char = GetText(it, RIL_SYMBOL),
                        Confidence = TessResultIteratorConfidence(it, RIL_SYMBOL),
                        Location = GetBox(page, RIL_SYMBOL)
                    });
                    charCounts[charCounts.Count - 1]++;
                } while (TessResultIteratorNext(it, RIL_SYMBOL) != 0);
                TessResultIteratorDelete(it);
            }

            int charSize = Marshal.SizeOf(typeof(Character));
            int blockSize = Marshal.SizeOf(typeof(Block));
            int charIndex = 0;
            IntPtr blockArray = Alloc(data, Math.Max(1, blocks.Count) * blockSize);
            for (int i = 0; i < blocks.Count; i++)
            {
                Block block = blocks[i];
                block.CharCount = charCounts[i];
                block.Chars = Alloc(data, Math.Max(1, block.CharCount) * charSize);
                for (int j = 0; j < block.CharCount; j++)
                    Marshal.StructureToPtr(chars[charIndex++], new IntPtr(block.Chars.ToInt64() + j * charSize), false);
                Marshal.StructureToPtr(block, new IntPtr(blockArray.ToInt64() + i * blockSize), false);
            }
            blockList.Count = blocks.Count;
            blockList.Blocks = blockArray;
            IntPtr output = Alloc(data, Marshal.SizeOf(typeof(BlockList)));
            Marshal.StructureToPtr(blockList, output, false);
            return output;
        }

        /// <summary>
        /// Returns a BlobList* of the connected components of the image, or IntPtr.Zero.
        /// </summary>
        public IntPtr GetCharBlobs(IntPtr handle, IntPtr pix)
        {
            InstanceData data = GetData(handle);
            if (data == null)
                return IntPtr.Zero;
            TessBaseAPISetImage2(handle, pix);
            IntPtr boxa = TessBaseAPIGetConnectedComponents(handle, IntPtr.Zero);
            if (boxa == IntPtr.Zero)
                return IntPtr.Zero;
            FreeOutput(data);
            int count = boxaGetCount(boxa);
            int rectSize = Marshal.SizeOf(typeof(RECT));
            IntPtr rects = Alloc(data, Math.Max(1, count) * rectSize);
            for (int i = 0; i < count; i++)
            {
                int x, y, w, h;
                boxaGetBoxGeometry(boxa, i, out x, out y, out w, out h);
                Marshal.StructureToPtr(new RECT { Left = x, Top = y, Right = x + w, Bottom = y + h }, new IntPtr(rects.ToInt64() + i * rectSize), false);
            }
            boxaDestroy(ref boxa);
            IntPtr output = Alloc(data, Marshal.SizeOf(typeof(BlobList)));
            Marshal.StructureToPtr(new BlobList { Count = count, Blobs = rects }, output, false);
            return output;
        }

        public void ReleaseInstance(ref IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return;
            InstanceData data = GetData(handle);
            if (data != null)
            {
                FreeOutput(data);
                lock (_data)
                    _data.Remove(handle);
            }
            TessBaseAPIEnd(handle);
            TessBaseAPIDelete(handle);
            handle = IntPtr.Zero;
        }

        #region Helpers
        /// <summary>
        /// The engine wants the folder holding the .traineddata files; callers pass the data folder
        /// (with its tessdata subfolder) in the Windows form "folder\". When neither holds training
        /// files, null lets the engine use its installed data folder.
        /// </summary>
        private static string ToTessdataFolder(string dataPath)
        {
            if (string.IsNullOrEmpty(dataPath))
                return null;
            string path = ToLocalPath(dataPath);
            foreach (string folder in new[] { Path.Combine(path, "tessdata"), path })
            {
                if (Directory.Exists(folder) && Directory.GetFiles(folder, "*.traineddata").Length > 0)
                    return folder;
            }
            return null;
        }

        private static string ToLocalPath(string path)
        {
            return (path ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
        }

        private InstanceData GetData(IntPtr handle)
        {
            lock (_data)
            {
                InstanceData data;
                return _data.TryGetValue(handle, out data) ? data : null;
            }
        }

        private static IntPtr Alloc(InstanceData data, int size)
        {
            IntPtr p = Marshal.AllocHGlobal(size);
            data.Output.Add(p);
            return p;
        }

        private static void FreeOutput(InstanceData data)
        {
            foreach (IntPtr p in data.Output)
                Marshal.FreeHGlobal(p);
            data.Output.Clear();
        }

        private static string GetText(IntPtr it, int level)
        {
            IntPtr p = TessResultIteratorGetUTF8Text(it, level);
            if (p == IntPtr.Zero)
                return string.Empty;
            string s = PtrToUtf8(p);
            TessDeleteText(p);
            return s;
        }

        private static RECT GetBox(IntPtr page, int level)
        {
            int left, top, right, bottom;
            TessPageIteratorBoundingBox(page, level, out left, out top, out right, out bottom);
            return new RECT { Left = left, Top = top, Right = right, Bottom = bottom };
        }

        private static string PtrToUtf8(IntPtr p)
        {
            int len = 0;
            while (Marshal.ReadByte(p, len) != 0)
                len++;
            byte[] bytes = new byte[len];
            Marshal.Copy(p, bytes, 0, len);
            return Encoding.UTF8.GetString(bytes);
        }
        #endregion

        #region Native
        [DllImport(TessDll)] private static extern IntPtr TessBaseAPICreate();
        [DllImport(TessDll)] private static extern int TessBaseAPIInit3(IntPtr handle, string datapath, string language);
        [DllImport(TessDll)]
        private static extern int TessBaseAPIInit4(IntPtr handle, string datapath, string language, int oem,
            string[] configs, int configsSize, string[] varsVec, string[] varsValues, UIntPtr varsVecSize, bool setOnlyNonDebugParams);
        [DllImport(TessDll)] private static extern void TessBaseAPISetImage2(IntPtr handle, IntPtr pix);
        [DllImport(TessDll)] private static extern int TessBaseAPISetVariable(IntPtr handle, string name, string value);
        [DllImport(TessDll)] private static extern int TessBaseAPIRecognize(IntPtr handle, IntPtr monitor);
        [DllImport(TessDll)] private static extern IntPtr TessBaseAPIGetUTF8Text(IntPtr handle);
        [DllImport(TessDll)] private static extern IntPtr TessBaseAPIGetIterator(IntPtr handle);
        [DllImport(TessDll)] private static extern IntPtr TessBaseAPIGetConnectedComponents(IntPtr handle, IntPtr pixa);
        [DllImport(TessDll)] private static extern void TessBaseAPIEnd(IntPtr handle);
        [DllImport(TessDll)] private static extern void TessBaseAPIDelete(IntPtr handle);
        [DllImport(TessDll)] private static extern void TessDeleteText(IntPtr text);
        [DllImport(TessDll)] private static extern IntPtr TessResultIteratorGetPageIterator(IntPtr it);
        [DllImport(TessDll)] private static extern IntPtr TessResultIteratorGetUTF8Text(IntPtr it, int level);
        [DllImport(TessDll)] private static extern float TessResultIteratorConfidence(IntPtr it, int level);
        [DllImport(TessDll)] private static extern int TessResultIteratorNext(IntPtr it, int level);
        [DllImport(TessDll)] private static extern void TessResultIteratorDelete(IntPtr it);
        [DllImport(TessDll)] private static extern int TessPageIteratorIsAtBeginningOf(IntPtr it, int level);
        [DllImport(TessDll)] private static extern int TessPageIteratorBoundingBox(IntPtr it, int level, out int left, out int top, out int right, out int bottom);
        [DllImport(LeptDll)] private static extern int boxaGetCount(IntPtr boxa);
        [DllImport(LeptDll)] private static extern int boxaGetBoxGeometry(IntPtr boxa, int index, out int x, out int y, out int w, out int h);
        [DllImport(LeptDll)] private static extern void boxaDestroy(ref IntPtr boxa);
        [DllImport(LeptDll)] private static extern int pixWrite(string filename, IntPtr pix, int format);
        #endregion
    }
}
