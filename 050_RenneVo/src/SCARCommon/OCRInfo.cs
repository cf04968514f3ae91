/*
 * Holds the settings for one OCR run: capture-area offsets, zoom, blob and color filters, training
 * files, word and pattern lists, and engine variables. WhiteList, BlackList, PlausibleHint and
 * SpaceHint keep no field of their own; they read and write named entries in the TessVars list, so
 * that list is the shared state behind them. For XML serialization, TessVars and SelectedColors
 * are skipped and travel instead through an array property and a text property. SpaceHint is
 * scaled by ZoomFactor on write and divided by it on read, so ZoomFactor must be set first. Clone
 * gives the copy its own TessVars entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace RenneVo.SCARCommon
{
    public class OCRInfo : ICloneable
    {
        public OCRInfo()
        {
            SmoothTextManually = false;
            BlobMaxHeight = 30;
            BlobMaxWidth = 30;
            UseBlobFilter = true;
            ZoomFactor = 3.2d;
            AutoZoom = false;
            TurnOffSmoothing = false;
            UseInvert = false;
            ThresHold = 0;
            SelectedColors = new List<Color>();
            // TessVars must exist before the SpaceHint, PlausibleHint, WhiteList and BlackList
            // assignments below, since their setters look up and change entries in it.
            TessVars = new List<TessVar>();
            // With ZoomFactor already 3.2, this stores about 5.12 under the space-hint variable,
            // and reading SpaceHint divides it back to about 1.6.
            SpaceHint = "1.6";
            TrainingFiles = "eng+engCommonScreenFonts";
            SaveTiffImage = false;
            // Each construction touches the file system: the screenshots folder is created if it
            // is missing, along with any missing parent folders.
            TiffFolderPath = Utility.TessdataPath + @"\screenshots\";
            if (!Directory.Exists(TiffFolderPath))
                Directory.CreateDirectory(TiffFolderPath);
            RecheckParas = new List<RecheckParameter>();
            Confidencelevel = 0.0f;
            Replacement = 0;
            Verify = string.Empty;
            // With no entry present, false adds nothing, and the empty strings below add no
            // whitelist or blacklist entries either, so a new instance holds only the space-hint
            // variable.
            PlausibleHint = false;
            WhiteList = string.Empty;
            BlackList = string.Empty;
            PatternList = string.Empty;
            WordList = string.Empty;
            ExcludeZones = new List<Rectangle>();
            ShowExcludeZones = false;

            CaptureAreaOffsetLeft = 0;
            CaptureAreaOffsetTop = 0;
            CaptureAreaOffsetWidth = 0;
            CaptureAreaOffsetHeight = 0;
            UseZoomFactor = true;

        }
        public int CaptureAreaOffsetLeft { get; set; }
        public int CaptureAreaOffsetTop { get; set; }
        public int CaptureAreaOffsetWidth { get; set; }
        public int CaptureAreaOffsetHeight { get; set; }

        public int BlobMaxWidth { get; set; }
        public int BlobMaxHeight { get; set; }
        public double ZoomFactor { get; set; }
        public string TrainingFiles { get; set; }
        /// <summary>
        /// Travels through TessVarsSerialized, so saved data replaces the constructor's defaults
        /// instead of being appended to them.
        /// </summary>
        [XmlIgnore()]
        public List<TessVar> TessVars { get; set; }
        [XmlArray("TessVars")]
        [System.Runtime.Serialization.IgnoreDataMember]
        public TessVar[] TessVarsSerialized
        {
            get
            {
                return TessVars.ToArray();
            }
            set
            {
                // Deserialization runs after the constructor, so assigning a new list drops the
                // default space-hint entry rather than adding a second one. A null array throws
                // here.
                TessVars = new List<TessVar>(value);
            }
        }
        public string WordList { get; set; }
        public string PatternList { get; set; }
        public List<RecheckParameter> RecheckParas { get; set; }
        public string Verify { get; set; }
        public bool TurnOffSmoothing { get; set; }
        public int ThresHold { get; set; }
        public bool UseInvert { get; set; }
        public bool SmoothTextManually { get; set; }
        public bool SaveTiffImage { get; set; }
        public string TiffFolderPath { get; set; }
        public bool UseColorFilter { get; set; }
        public bool UseBlobFilter { get; set; }
        public bool UseZoomFactor { get; set; }
        /// <summary>
        /// Not set in the constructor, so new instances start with nudging off.
        /// </summary>
        private bool _useNudgeBlobs = false;
        public bool UseNudgeBlobs
        {
            get
            {
                return _useNudgeBlobs;
            }
            set
            {
                _useNudgeBlobs = value;
            }
        }
        public List<Rectangle> ExcludeZones { get; set; }
        public bool ShowExcludeZones { get; set; }

        public int Replacement { get; set; }
        public float Confidencelevel { get; set; }
        public int ReduceColorTo { get; set; }
        [XmlIgnore()]
        public List<Color> SelectedColors { get; set; }
        /// <summary>
        /// Each color becomes a group ending in a comma; opaque red gives "A=255 R=255 G=0 B=0,".
        /// Deserialization runs after the constructor, so the setter's Clear replaces rather than
        /// adds to the initial list.
        /// </summary>
        public string SelectedColorsSerialized
        {
            get
            {
                String color = "";
                foreach (Color c in SelectedColors)
                {
                    color += String.Format("A={0} R={1} G={2} B={3},", c.A, c.R, c.G, c.B);
                }
                return color;
            }

            set
            {
                SelectedColors.Clear();
                if (String.IsNullOrEmpty(value))
                    return;
                // Text that fails the pattern is skipped. The pattern allows values up to 999, but
                // Color.FromArgb throws ArgumentException for any component above 255.
                MatchCollection matches = Regex.Matches(value, @"A=(\d{1,3})\sR=(\d{1,3})\sG=(\d{1,3})\sB=(\d{1,3})");
                foreach(Match m in matches){
                    SelectedColors.Add(Color.FromArgb(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value), int.Parse(m.Groups[4].Value)));
                }
            }
        }

        public const string VAR_WHITELIST = "tessedit_char_whitelist";
        public const string VAR_BLACKLIST = "tessedit_char_blacklist";
        public const string VAR_PLAUSIBLEHINT = "tessedit_unrej_any_wd";
        public const string VAR_SPACEHINT = "tosp_min_sane_kn_sp";

        /// <summary>
        /// True when an entry with this name exists, whatever its value. The setter adds an entry
        /// with value "1" or removes the first match, and leaves the list alone when it already
        /// agrees.
        /// </summary>
        public bool PlausibleHint
        {
            get
            {
                return GetPlausibleHintFromVars() != null;
            }
            set
            {
                TessVar var = GetPlausibleHintFromVars();
                if (var == null)
                {
                    if (value)
                    {
                        TessVars.Add(new TessVar { Name = VAR_PLAUSIBLEHINT, Value = "1" });                        
                    }
                    //// Else did not have it and didnt need to do anything
                }
                else
                {
                    if (!value)
                    {
                        TessVars.Remove(var);
                    }
                    //// Else had it and did not need to do anything
                }
            }
        }
        /// <summary>
        /// The constructor sets this to false, overriding this initial true.
        /// </summary>
        private bool _autozoom = true;
        public bool AutoZoom
        {
            get
            {
                return _autozoom;
            }
            set
            {
                _autozoom = value;
            }
        }
        public bool IsDefault
        {
            get
            {
                return false;
            }
        }
        public string SpaceHint
        {
            get
            {
                TessVar var = GetSpaceHintFromVars();

                // The stored number is divided by the current ZoomFactor, so changing the zoom
                // after setting the hint changes what is read. With 5.12 stored and zoom later set
                // to 2, this returns 2.56. Parsing and formatting use the current culture.
                return (var == null) ? null : ((double.Parse(var.Value) / ZoomFactor)).ToString();
            }
            set
            {
                // A null or empty value removes an existing entry. Any other value is parsed,
                // multiplied by ZoomFactor and stored as text, updating the entry in place when
                // one exists.
                TessVar var = GetSpaceHintFromVars();
                if (var == null)
                {
                    if (!String.IsNullOrEmpty(value))
                        TessVars.Add(new TessVar { Name = VAR_SPACEHINT, Value = (double.Parse(value) * ZoomFactor).ToString() });
                    ////Else Old Var didnt exist and no value passed in.  Do Nothing
                }
                else
                {
                    if (String.IsNullOrEmpty(value))
                        TessVars.Remove(var);
                    else
                    {
                        if (!String.IsNullOrEmpty(value))
                            var.Value = (double.Parse(value) * ZoomFactor).ToString();
                        else
                            TessVars.Remove(var);
                    }
                }
            }
        }

        private TessVar GetPlausibleHintFromVars()
        {
            // List.Find returns the first matching entry, or null when none matches.
            return TessVars.Find(var => { return var.Name == VAR_PLAUSIBLEHINT; });            
        }
        private TessVar GetSpaceHintFromVars()
        {
            TessVar var = TessVars.Find(item => { return item.Name == VAR_SPACEHINT; });
            if (var == null)
            {
                return null;
            }
            else
                return var;
        }
        public string WhiteList
        {
            get
            {
                // A null list reads as an empty whitelist instead of throwing.
                if (TessVars == null)
                    return "";
                foreach (TessVar var in TessVars)
                {
                    if (var.Name == VAR_WHITELIST)
                    {
                        return var.Value;
                    }
                }
                return "";
            }
            set
            {
                // The loop walks a snapshot array, so removing from TessVars inside it does not
                // break enumeration. Only the first entry with this name is updated or removed
                // before returning; an empty value with no entry changes nothing.
                foreach (TessVar var in TessVars.ToArray())
                {
                    if (var.Name == VAR_WHITELIST)
                    {
                        if (String.IsNullOrEmpty(value))
                        {
                            TessVars.Remove(var);
                        }
                        else
                        {
                            var.Value = value;
                        }
                        return;
                    }
                }
                if (!String.IsNullOrEmpty(value))
                {
                    TessVars.Add(new TessVar { Name = VAR_WHITELIST, Value = value });
                }
            }
        }

        public string BlackList
        {
            get
            {
                if (TessVars == null)
                {
                    return "";
                }
                foreach (TessVar var in TessVars)
                {
                    if (var.Name == VAR_BLACKLIST)
                    {
                        return var.Value;
                    }
                }
                return "";
            }
            set
            {
                // Same rules as the WhiteList setter, applied to the blacklist variable.
                foreach (TessVar var in TessVars.ToArray())
                {
                    if (var.Name == VAR_BLACKLIST)
                    {
                        if (String.IsNullOrEmpty(value))
                        {
                            TessVars.Remove(var);
                        }
                        else
                        {
                            var.Value = value;
                        }
                        return;
                    }
                }
                if (!String.IsNullOrEmpty(value))
                {
                    TessVars.Add(new TessVar { Name = VAR_BLACKLIST, Value = value });
                }
            }
        }

        public object Clone()
        {
            // MemberwiseClone shares the SelectedColors, RecheckParas and ExcludeZones lists with
            // the original. Only TessVars is rebuilt, with each entry cloned, so editing the
            // copy's engine variables leaves the source untouched.
            OCRInfo ocr = (OCRInfo)this.MemberwiseClone();
            ocr.TessVars = new List<TessVar>();
            foreach (TessVar var in this.TessVars) {
                ocr.TessVars.Add((TessVar)var.Clone());
            } 
            return ocr;
        }
    }
    /// <summary>
    /// Carries only a GUID string.
    /// </summary>
    public class ScreenSnap
    {
        public string GUID { get; set; }

    }
}
