/*
 * Edits one OCR zone configuration in a modal dialog: it snapshots the screen region given by a
 * position handler, previews it raw or processed, and lets the user tune offsets, colors,
 * binarization, zoom, drop zones, blobs, character filters, training files and engine variables,
 * then test recognition. PromptForEdit hands a clone of the settings to Init, which fills the
 * controls while IsLoading is set and wires most handlers. Each handler then writes its control's
 * value into that copy and usually calls RecaptureImage, which redraws the preview from the cached
 * ScreenSnap through the shared OCRClient instance.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RenneVo.SCARClient;
using RenneVo.SCARCommon;
using OCRResult = RenneVo.Common.OCRResult;
using RenneVo.DMS.ServiceClient.OCRClient;
using RenneVo.DMS.ServiceClient.OCRService;
using RenneVo.DMS.ServiceClient.Properties;
using System.Text.RegularExpressions;
using ImageEditor = RenneVo.SCARClient.ImageEditor;

#endregion

namespace RenneVo.DMS.ServiceClient.Forms
{
    public partial class SCAREditorForm
        : Form
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SCAREditorForm"/> class.
        /// </summary>
        private SCAREditorForm()
        {
            // InitializeComponent must run first: every later line reads or writes
            // designer-created controls.
            InitializeComponent();

            // Puts the dialog's bottom-right corner on the primary screen's working-area corner;
            // StartPosition is Manual in the designer, so this Location is used as set.
            Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - Width, Screen.PrimaryScreen.WorkingArea.Bottom - Height);
            FormClosing += SCAREditorForm_FormClosing;


            // The filter tab control is made 400 pixels wider than its host panel, which pushes
            // its right-aligned button tabs out of view, so comboFilter_SelectedIndexChanged
            // selects its pages.
            tabControlFilters.Dock = DockStyle.Left;
            tabControlFilters.Size = new Size(panelOCRTabsBorder.Width + 400, panelOCRTabsBorder.Height);

            checkedListBoxTrainingFiles.Items.Clear();
            // The training-file list is filled here, before Init runs, because Init checks items
            // by matching their text against saved or default names.
            var allTrainigFiles = TempGetAllTrainingFiles();

            if (allTrainigFiles != null && allTrainigFiles.Length > 0)
            {
                checkedListBoxTrainingFiles.Items.AddRange(allTrainigFiles);
            }

            // Init sets this flag again before calling SetFit.
            isFitCheched = true;
            float dpiX;
            // Graphics.FromHwnd needs the window handle, so reading Handle creates it now; with a
            // horizontal DPI of 96 the label reads "at 96 DPI*".
            using (var graphics = Graphics.FromHwnd(Handle))
            {
                dpiX = graphics.DpiX;
                _labelScreenDPI.Text = string.Format("at {0} DPI*", dpiX);
            }
        }

        private void SCAREditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the SCAR info.
        /// </summary>
        /// <value>The SCAR info.</value>
        public OCRInfo OCRInfo { get; set; }

        /// <summary>
        /// Supplies the current screen rectangle of the zone; every capture, recognition and editor
        /// call asks it for the location again, so it must be set by Init before any handler runs.
        /// </summary>
        private ISCARPositionHandler PositionHandler { get; set; }
        /// <summary>
        /// Cached screen snapshot reused by every preview and recognition call; it is set to null
        /// only by RecaptureImage(true), and is otherwise created on first use.
        /// </summary>
        private ScreenSnap ScreenSnap { get; set; }
        /// <summary>
        /// These four runs are used both to build a white/black list from the checkboxes and to
        /// split a saved list back into them, so changing one changes both directions.
        /// </summary>
        private const string UPPER_AZ = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const string LOWER_AZ = "abcdefghijklmnopqrstuvwxyz";
        private const string DIGIT_09 = "0123456789";
        private const string SPACE = " ";
        /// <summary>
        /// Result of the last Recognize call; ReCheck passes it back to the client so only the
        /// listed characters are re-read.
        /// </summary>
        private OCRResult _OcrResult;


        /// <summary>
        /// True while Init copies settings into controls; most handlers test it so control changes
        /// made during loading do not write back into OCRInfo or trigger recaptures.
        /// </summary>
        private bool IsLoading = false;
        /// <summary>
        /// Chooses the preview: true shows the processed capture, false the source image.
        /// </summary>
        private bool _IsShowProcessed = true;
        /// <summary>
        /// Holds the mode the next SetFit call applies (true = zoom to fit the panel); SetFit
        /// inverts it after each call.
        /// </summary>
        private bool isFitCheched = false;
        /// <summary>
        /// Last visibility applied to the overlay buttons, so SetFitButtonVisibilty only touches
        /// them when the mouse state changes.
        /// </summary>
        private bool IsButtonVisible = false;

        private Bitmap _sourceBitmap = null;
        /// <summary>
        /// Array copy of the drop-zone rectangles, refreshed on load and after the image editor
        /// closes.
        /// </summary>
        private Rectangle[] _excludeZones = null;
        #endregion

        #region Methods
        /// <summary>
        /// Prompts for edit.
        /// </summary>
        /// <param name="scarInfo">The ocr info.</param>
        /// <param name="positionHandler"></param>
        /// <returns></returns>
        public static OCRInfo PromptForEdit(OCRInfo scarInfo, ISCARPositionHandler positionHandler)
        {
            // The using block disposes the form once the result has been read.
            using (var form = new SCAREditorForm())
            {
            // The form edits a clone, so the caller's instance is not handed to the form; Cancel
            // or closing returns null and the caller keeps its own settings.
            form.Init((OCRInfo)scarInfo.Clone(), positionHandler);


            if(form.ShowDialog() != DialogResult.OK)
            {
                return null;
            }

            return form.OCRInfo;
            }
        }

        /// <summary>
        /// Inits the specified SCAR info.
        /// </summary>
        /// <param name="scarInfo">The SCAR info.</param>
        /// <param name="positionHandler"></param>
        private void Init(OCRInfo scarInfo, ISCARPositionHandler positionHandler)
        {
            // Set before any control value changes so the guarded handlers ignore the assignments
            // below; cleared only on the last line of Init.
            IsLoading = true;
            IsButtonVisible = false;
            PositionHandler = positionHandler;
            OCRInfo = scarInfo;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
            // saved offsets must lie within -1000..1000.
            updnOffsetTop.Value = scarInfo.CaptureAreaOffsetTop;
            updnOffsetLeft.Value = scarInfo.CaptureAreaOffsetLeft;
            updnOffsetWidth.Value = scarInfo.CaptureAreaOffsetWidth;
            updnOffsetHeight.Value = scarInfo.CaptureAreaOffsetHeight;
            // Blob sizes are only loaded when the filter is on; otherwise both trackbars keep
            // their designer value of 30. Their range is 1..100, and their ValueChanged handler is
            // not yet attached, so the labels are set by hand.
            if (scarInfo.UseBlobFilter)
            {
                trackBarBlobMaxHeight.Value = scarInfo.BlobMaxHeight;
                trackBarBlobMaxWidth.Value = scarInfo.BlobMaxWidth;
                lblBlobMaxHeight.Text = trackBarBlobMaxHeight.Value.ToString();
                lblBlobMaxWidth.Text = trackBarBlobMaxWidth.Value.ToString();
                
            }

            numericUpDownZoomFactor.Value = (decimal)scarInfo.ZoomFactor;
            _checkTurnOffSmoothing.Checked = scarInfo.TurnOffSmoothing;
            // A threshold above zero means a fixed binary threshold (the spinner allows 0..255);
            // zero or less selects automatic binarization.
            if(scarInfo.ThresHold > 0)
            {
                _radioBinaryThreshold.Checked = true;
                _radioAutomaticThreshold.Checked = false;
                _numericThreshold.Enabled = true;
                _numericThreshold.Value = scarInfo.ThresHold;
            }
            else
            {
                _radioBinaryThreshold.Checked = false;
                _radioAutomaticThreshold.Checked = true;
                _numericThreshold.Enabled = false;
            }



            // With no saved list, the default names are checked if present; ItemCheck is wired
            // later, so these checks leave TrainingFiles null until the user changes a box.
            if(scarInfo.TrainingFiles == null)
            {
                var defaultTrainingFiles = TempGetDefaultTrainingFileIndex();

                foreach (var trainingFile in defaultTrainingFiles)
                {
                                            
                    for (var i = 0; i < checkedListBoxTrainingFiles.Items.Count; i++)
                    {
                        if ((string)checkedListBoxTrainingFiles.Items[i] == trainingFile)
                        {
                            checkedListBoxTrainingFiles.SetItemChecked(i, true);
                        }
                    }
                }
            }
            else
            {
                // Saved names are joined with '+'; "eng+engCommonScreenFonts" checks both items,
                // empty parts are dropped and names not in the list are ignored.
                var strTrainingFiles = scarInfo.TrainingFiles.Split(new[] { '+' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var trainingFile in strTrainingFiles)
                {
                    for (var i = 0; i < checkedListBoxTrainingFiles.Items.Count; i++)
                    {
                        if ((string)checkedListBoxTrainingFiles.Items[i] == trainingFile)
                        {
                            checkedListBoxTrainingFiles.SetItemChecked(i, true);
                        }
                    }

                }
            }
            numericConfidenceLevel.Value = (decimal)scarInfo.Confidencelevel;
            // The index selects Asterisk (0), Space (1) or Question Mark (2); a value outside
            // -1..2 throws.
            comboBoxReplacement.SelectedIndex = scarInfo.Replacement;
            txtRecheckCharacters.Text = scarInfo.Verify;
            chkPlausibilityHint.Checked = scarInfo.PlausibleHint;
            // decimal.Parse uses the current culture and throws on null or non-numeric text; the
            // parsed value must lie in 0.5..10.
            updnSpaceHint.Value = decimal.Parse(scarInfo.SpaceHint);


            var tessvars = "";
            // These four variables are kept out of the text box because other code maintains them
            // (the white and black lists in WBListChanged); textBoxAdvancedVars_TextChanged
            // preserves the same four when rebuilding the list.
            foreach (var tessVar in scarInfo.TessVars)
            {
                if(tessVar.Name == "tosp_min_sane_kn_sp" ||
                    tessVar.Name == "tessedit_unrej_any_wd" ||
                    tessVar.Name == "tessedit_char_whitelist" ||
                    tessVar.Name == "tessedit_char_blacklist")
                    continue;

                // Produces one Name=Value line per variable, the same format
                // textBoxAdvancedVars_TextChanged parses back.
                tessvars += tessVar.Name + "=" + tessVar.Value + "\r\n";
            }

            textBoxAdvancedVars.Text = tessvars;


            // Debounce for offset edits: CaptureAreaChanged restarts this 500 ms timer and the
            // tick recaptures once the user pauses.
            timerAreaChanged.Interval = 500;
            timerAreaChanged.Tick += TimerAreaChangedTick;


            // Handlers are attached only now, after most controls hold their saved values, so
            // those earlier assignments cannot fire them.
            textBoxWordPatternList.TextChanged += WordPatternListChanged;
            chkUpperAZ.CheckedChanged += WBListChanged;
            chkSpace.CheckedChanged += WBListChanged;
            chkLowerAZ.CheckedChanged += WBListChanged;
            chkDigit09.CheckedChanged += WBListChanged;
            textBoxWBListOther.TextChanged += WBListChanged;

            comboFilter.SelectedIndexChanged += comboFilter_SelectedIndexChanged;

            checkedListBoxTrainingFiles.ItemCheck += checkedListBoxTrainingFiles_ItemCheck;
            updnSpaceHint.ValueChanged += numericUpDown1_ValueChanged;
            chkPlausibilityHint.CheckedChanged += chkPlausibilityHint_CheckedChanged;
            textBoxAdvancedVars.TextChanged += textBoxAdvancedVars_TextChanged;
            updnOffsetHeight.ValueChanged += CaptureAreaChanged;
            updnOffsetWidth.ValueChanged += CaptureAreaChanged;
            updnOffsetTop.ValueChanged += CaptureAreaChanged;
            updnOffsetLeft.ValueChanged += CaptureAreaChanged;

            chkColorFilter.CheckedChanged += chkColorFilter_CheckedChanged;
            chkBlobFilter.CheckedChanged += chkBlobFilter_CheckedChanged;

            trackBarBlobMaxWidth.ValueChanged += BlobTrackbarValueChanged;
            trackBarBlobMaxHeight.ValueChanged += BlobTrackbarValueChanged;
            chkNudgeBlobs.CheckedChanged += chkNudgeBlobs_CheckedChanged;
            numericConfidenceLevel.ValueChanged += numericConfidenceLevel_ValueChanged;
            comboBoxReplacement.SelectedIndexChanged += comboBoxReplacement_SelectedIndexChanged;


            // These assignments do fire the handlers just attached, but the handlers return early
            // because IsLoading is still true.
            chkColorFilter.Checked = scarInfo.UseColorFilter;
            chkBlobFilter.Checked = scarInfo.UseBlobFilter;
            // Nudging is only shown as on when the blob filter is also on.
            chkNudgeBlobs.Checked = scarInfo.UseNudgeBlobs && scarInfo.UseBlobFilter;
            chkInvert.Checked = scarInfo.UseInvert;

            LoadExcludedZone();


            panelBlobFilter.Enabled = chkBlobFilter.Checked;
            btnSetColors.Enabled = chkColorFilter.Checked;



            // Only one filter is kept: the first non-empty of white, black, word and pattern list
            // wins. Setting SelectedIndex fires comboFilter_SelectedIndexChanged, which has no
            // IsLoading guard and nulls the other three lists in OCRInfo.
            if(!string.IsNullOrEmpty(scarInfo.WhiteList))
            {

                comboFilter.SelectedIndex = 1;
                // Runs after the combo handler already filled the checkboxes from the same list;
                // the checkbox handlers ignore both passes while loading.
                FillWBList(scarInfo.WhiteList);
            }
            else if(!string.IsNullOrEmpty(scarInfo.BlackList))
            {
                comboFilter.SelectedIndex = 2;
                FillWBList(scarInfo.BlackList);
            }
            else if(!string.IsNullOrEmpty(scarInfo.WordList))
            {
                comboFilter.SelectedIndex = 3;
                textBoxWordPatternList.Text = scarInfo.WordList;
            }
            else if(!string.IsNullOrEmpty(scarInfo.PatternList))
            {
                comboFilter.SelectedIndex = 4;
                textBoxWordPatternList.Text = scarInfo.PatternList;
            }
            else
            {
                comboFilter.SelectedIndex = 0;
            }

            // The first capture takes a new snapshot, since ScreenSnap is still null; the AutoZoom
            // step below relies on it.
            RecaptureImage();

            // RecaptureImage's RefreshPictureBox leaves the flag in an arbitrary state, so it is
            // forced to true to open the preview in fit mode.
            isFitCheched = true;
            SetFit();
            SetZoomMessageVisibility();

            if(OCRInfo.AutoZoom)
            {
                // With AutoZoom on, the stored factor is replaced by one computed from the fresh
                // snapshot; ValueChanged is suppressed while loading, so OCRInfo is updated
                // explicitly.
                var factor = OCRClient.OCRClient.Instance.GetZoomFactor(ScreenSnap, OCRInfo);
                numericUpDownZoomFactor.Value = Convert.ToDecimal(factor);
                OCRInfo.ZoomFactor = factor;
            }
            // Starts polling the cursor so the overlay buttons appear and hide with the mouse.
            timerFitVisibility.Start();
            IsLoading = false;
        }

        private void LoadExcludedZone()
        {
            _listViewExcludeRects.Items.Clear();

            if (OCRInfo.ExcludeZones != null && OCRInfo.ExcludeZones.Count > 0)
            {
                // Rows are numbered from 1 and list "X, Y, Width, Height"; a zone at (10,5) sized
                // 40x12 shows as "1 | 10, 5, 40, 12".
                _excludeZones = OCRInfo.ExcludeZones.ToArray();
                // Load Exclude zones if has
                for (var i = 0; i < OCRInfo.ExcludeZones.Count; i++)
                {
                    var rect = OCRInfo.ExcludeZones[i];
                    var item = new ListViewItem((i+1).ToString());
                    item.SubItems.Add($"{rect.X}, {rect.Y}, {rect.Width}, {rect.Height}");
                    _listViewExcludeRects.Items.Add(item);
                }
                checkShowExcludeZones.Enabled = true;
            }
            else
            {
                // With no zones the checkbox is disabled and the show flag is cleared, so the last
                // line always unchecks it in this case.
                checkShowExcludeZones.Enabled = false;
                checkShowExcludeZones.Checked = false;
                OCRInfo.ShowExcludeZones = false;
            }

            checkShowExcludeZones.Checked = OCRInfo.ShowExcludeZones;
        }
        
        /// <summary>
        /// Stores the index of the chosen replacement character, not the character itself.
        /// </summary>
        private void comboBoxReplacement_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!IsLoading)
                OCRInfo.Replacement = comboBoxReplacement.SelectedIndex;
        }

        private void numericConfidenceLevel_ValueChanged(object sender, EventArgs e)
        {
            if (!IsLoading)
                OCRInfo.Confidencelevel = (float)numericConfidenceLevel.Value;
        }

        /// <summary>
        /// Recaptures the image.
        /// </summary>
        private void RecaptureImage(bool recapture = false, bool showBlobs = false)
        {
            // Dropping the cached snapshot forces a new screen grab below; other callers reuse the
            // existing one.
            if (recapture)
                ScreenSnap = null;

            // The link text records the blob-view state: any call without showBlobs resets it to
            // "Show Blobs", so a later setting change turns the blob overlay off.
            if(showBlobs)
                linkLabelShowBlobs.Text = "Hide Blobs";
            else
                linkLabelShowBlobs.Text = "Show Blobs";

            var rect = PositionHandler.GetCurrentLocation();

            if (ScreenSnap == null)
                ScreenSnap = OCRClient.OCRClient.Instance.ScreenSnap(rect, TimeSpan.FromSeconds(600), OCRInfo.TurnOffSmoothing);

            Bitmap bitmap = null;

            if(_IsShowProcessed)
            {
                if(showBlobs)
                {
                    Rectangle[] blobs;
                    bitmap = OCRClient.OCRClient.Instance.ScreenCaptureAndShowBlobs(rect, ScreenSnap, out blobs, OCRInfo, true); 
                }
                else
                {
                    bitmap = OCRClient.OCRClient.Instance.ScreenCapture(rect, ScreenSnap, OCRInfo);
                }
                
            }
            else
                bitmap = OCRClient.OCRClient.Instance.GetSourceImage(ScreenSnap, OCRInfo);

            // A null bitmap leaves the previous image on screen, but the layout and status are
            // still refreshed.
            if (bitmap != null)
                pictureBoxImage.Image = bitmap;

            // RefreshPictureBox reapplies the current fit or actual-size layout to the new image
            // size.
            RefreshPictureBox();
            RefreshStatus();
        }

        /// <summary>
        /// Concatenates the checked runs in a fixed order, then the free text; upper case plus
        /// digits plus "#" gives "ABC...Z0123456789#".
        /// </summary>
        private string CreateWBList()
        {
            var whiteList = "";

            if (chkUpperAZ.Checked)
                whiteList += UPPER_AZ;
            if (chkLowerAZ.Checked)
                whiteList += LOWER_AZ;
            if (chkDigit09.Checked)
                whiteList += DIGIT_09;
            if (chkSpace.Checked)
                whiteList += SPACE;
            // The Other text is appended as typed, so duplicates of checked characters are kept.
            whiteList += textBoxWBListOther.Text;

            return whiteList;
        }

        /// <summary>
        /// Inverse of CreateWBList: each full run found is removed and its box checked, and the
        /// remainder goes to Other; "ABC" alone stays in Other because only the complete alphabet
        /// counts.
        /// </summary>
        private void FillWBList(string charList)
        {
            chkLowerAZ.Checked = false;
            chkUpperAZ.Checked = false;
            chkDigit09.Checked = false;
            chkSpace.Checked = false;

            // A null list leaves all boxes cleared but keeps the Other text unchanged.
            if (charList == null)
                return;

            if (charList.Contains(UPPER_AZ))
            {
                charList = charList.Replace(UPPER_AZ, "");
                chkUpperAZ.Checked = true;
            }
            if (charList.Contains(LOWER_AZ))
            {
                charList = charList.Replace(LOWER_AZ, "");
                chkLowerAZ.Checked = true;
            }
            if (charList.Contains(DIGIT_09))
            {
                charList = charList.Replace(DIGIT_09, "");
                chkDigit09.Checked = true;
            }
            if (charList.Contains(SPACE))
            {
                // Every space is removed, not just one, so any space anywhere checks the Space
                // box.
                charList = charList.Replace(SPACE, "");
                chkSpace.Checked = true;
            }
            textBoxWBListOther.Text = charList;
        }

        /// <summary>
        /// Comboes the filter_ selected index changed.
        /// </summary>
        private void comboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item text decides the branch, so editing the designer item strings must keep the
            // key words "None", "White List", "Black List", "Word List" and "Pattern List".
            var filter = (string)comboFilter.SelectedItem;

            if (filter == null)
                return;

            if (filter.Contains("None"))
            {
                tabControlFilters.SelectedTab = tabPageHintNone;
                OCRInfo.WhiteList = null;
                OCRInfo.WordList = null;
                OCRInfo.PatternList = null;
                OCRInfo.BlackList = null;
            }
            else if (filter.Contains("White List"))
            {
                tabControlFilters.SelectedTab = tabPageHintWhiteOrBlackList;
                // The selected list is reloaded into the controls and every other list is cleared
                // in OCRInfo, so only one filter type is ever saved.
                FillWBList(OCRInfo.WhiteList);
                OCRInfo.BlackList = null;
                OCRInfo.WordList = null;
                OCRInfo.PatternList = null;

            }
            else if (filter.Contains("Black List"))
            {
                tabControlFilters.SelectedTab = tabPageHintWhiteOrBlackList;
                FillWBList(OCRInfo.BlackList);
                OCRInfo.WhiteList = null;
                OCRInfo.WordList = null;
                OCRInfo.PatternList = null;
            }
            else if (filter.Contains("Word List"))
            {
                tabControlFilters.SelectedTab = tabPageHintWordOrPatternList;
                textBoxWordPatternList.Text = OCRInfo.WordList;
                OCRInfo.WhiteList = null;
                OCRInfo.BlackList = null;
                OCRInfo.PatternList = null;

            }
            else if (filter.Contains("Pattern List"))
            {
                tabControlFilters.SelectedTab = tabPageHintWordOrPatternList;
                textBoxWordPatternList.Text = OCRInfo.PatternList;
                OCRInfo.WhiteList = null;
                OCRInfo.BlackList = null;
                OCRInfo.WordList = null;
            }


        }

        /// <summary>
        /// Blobs the trackbar value changed.
        /// </summary>
        private void BlobTrackbarValueChanged(object sender, EventArgs e)
        {
            if (!IsLoading)
            {
                // Both trackbars share this handler; the sender picks which label and dimension to
                // update before the preview is redrawn.
                if (sender == trackBarBlobMaxHeight)
                {
                    lblBlobMaxHeight.Text = trackBarBlobMaxHeight.Value.ToString();
                    OCRInfo.BlobMaxHeight = trackBarBlobMaxHeight.Value;
                }
                else
                {
                    lblBlobMaxWidth.Text = trackBarBlobMaxWidth.Value.ToString();
                    OCRInfo.BlobMaxWidth = trackBarBlobMaxWidth.Value;
                }
                RecaptureImage();
            }
        }

        private void WBListChanged(object sender, EventArgs e)
        {
            if (!IsLoading)
            {
                // Index 1 is White List and 2 is Black List in comboFilter's item order; the list
                // is saved both on OCRInfo and as an engine variable, added on first use and
                // updated afterwards.
                if (comboFilter.SelectedIndex == 1) // White List
                {
                    OCRInfo.WhiteList = CreateWBList();

                    var whitelist = GetWhiteListFromVars();
                    if (whitelist == null)
                        OCRInfo.TessVars.Add(new TessVar
                        {
                            Name = "tessedit_char_whitelist",
                            Value = OCRInfo.WhiteList
                        });
                    else
                        whitelist.Value = OCRInfo.WhiteList;

                    // Returns so a white-list edit never touches the black-list variable.
                    return;

                }
                if (comboFilter.SelectedIndex == 2) // Black List
                {
                    OCRInfo.BlackList = CreateWBList();

                    var blacklist = GetBlackListFromVars();
                    if (blacklist == null)
                        OCRInfo.TessVars.Add(new TessVar
                        {
                            Name = "tessedit_char_blacklist",
                            Value = OCRInfo.BlackList
                        });
                    else
                        blacklist.Value = OCRInfo.BlackList;

                    return;
                }
                
            }
        }

        private void WordPatternListChanged(object sender, EventArgs e)
        {
            if (!IsLoading)
            {
                // Word and pattern lists share one text box; the combo index decides which
                // property receives its text.
                if (comboFilter.SelectedIndex == 3)
                {
                    OCRInfo.WordList = textBoxWordPatternList.Text;
                    return;
                }
                if (comboFilter.SelectedIndex == 4)
                {
                    OCRInfo.PatternList = textBoxWordPatternList.Text;
                    return;
                }

            }
        }

        /// <summary>
        /// Captures the area changed.
        /// </summary>
        private void CaptureAreaChanged(object sender, EventArgs e)
        {
            if (!IsLoading)
            {
                // Stopping and restarting resets the countdown, so rapid spinner clicks give a
                // single recapture 500 ms after the last one.
                if (timerAreaChanged.Enabled)
                    timerAreaChanged.Stop();

                timerAreaChanged.Start();

                // Unchecking runs chkColorFilter_CheckedChanged, which clears the chosen colors
                // and recaptures, because the new area may contain different pixels.
                if (chkColorFilter.Checked)
                    chkColorFilter.Checked = false;

                // All four spinners share this handler; only the sender's offset is copied.
                if (sender == updnOffsetLeft)
                    OCRInfo.CaptureAreaOffsetLeft = (int)updnOffsetLeft.Value;
                if (sender == updnOffsetTop)
                    OCRInfo.CaptureAreaOffsetTop = (int)updnOffsetTop.Value;
                if (sender == updnOffsetWidth)
                    OCRInfo.CaptureAreaOffsetWidth = (int)updnOffsetWidth.Value;
                if (sender == updnOffsetHeight)
                    OCRInfo.CaptureAreaOffsetHeight = (int)updnOffsetHeight.Value;
                    


                timerAreaChanged.Start();
            }
        }

        public Color[] GetAvailableColors()
        {
            List<Color> colorList = new List<Color>();

            var demo = new OCRInfo();
            demo.UseZoomFactor = false;
            demo.UseNudgeBlobs = false;
            var rect = PositionHandler.GetCurrentLocation();
            // Reads each pixel of the source image once and keeps each distinct color in
            // first-seen order; a 300x50 image costs 15,000 GetPixel calls.
            var bitmap = OCRClient.OCRClient.Instance.GetSourceImage(ScreenSnap, OCRInfo);

            if (bitmap != null)
            {
                var colorDict = new Dictionary<Color, Color>();

                for (int i = 0; i < bitmap.Width; i++)
                {
                    for (int j = 0; j < bitmap.Height; j++)
                    {
                        var color = bitmap.GetPixel(i, j);
                        // The dictionary gives constant-time duplicate checks while the list keeps
                        // the scan order.
                        if (!colorDict.ContainsKey(color))
                        {
                            colorDict.Add(color, color);
                            colorList.Add(color);
                        }
                    }
                }
                colorDict.Clear();
            }


            return colorList.ToArray();

        }

        public string[] TempGetAllTrainingFiles()
        {
            return OCRClient.OCRClient.Instance.GetTrainingFiles();

        }

        public string[] TempGetDefaultTrainingFileIndex()
        {
            // Names checked when a zone has no saved training files; Init only checks them if they
            // appear in the client's file list.
            return new[] { "eng", "engCommonScreenFonts" };
        }

        private void linkLabelReset_Click(object sender, EventArgs e)
        {
            // Each assignment fires CaptureAreaChanged, so the four resets collapse into one
            // recapture through the debounce timer.
            updnOffsetHeight.Value = 0;
            updnOffsetWidth.Value = 0;
            updnOffsetTop.Value = 0;
            updnOffsetLeft.Value = 0;

        }

        #region Fit Control
        private void pictureBoxImage_MouseHover(object sender, EventArgs e)
        {
            // Hover shows the overlay buttons immediately; the 200 ms timer hides them again once
            // the cursor leaves the panel.
            btnFit.Visible = true;
            btnRecapture.Visible = true;
            btnShowOriginalProcessed.Visible = true;
            timerFitVisibility.Start();
        }

        private void pictureBoxImage_MouseLeave(object sender, EventArgs e)
        {
            SetFitButtonVisibilty();
        }

        private void btnFit_Click(object sender, EventArgs e)
        {
            SetFit();
        }

        #region Show/Hide Controls

        /// <summary>
        /// Set the visibility of the zoom message if required.
        /// </summary>
        private void SetZoomMessageVisibility()
        {
            // The zoom note shows only when zoom is enabled and the flag currently points at fit
            // mode, i.e. right after actual-size mode was applied.
            lblZoomMessage.Visible = OCRInfo != null && OCRInfo.UseZoomFactor && isFitCheched;
        }
        
        /// <summary>
        /// Set the state of SmoothTextManually
        /// </summary>
        /// <param name="value">Smooth text manually</param>
        private void SetSmoothTextManually(bool value)
        {
            OCRInfo.SmoothTextManually = value;
            OCRClient.OCRClient.Instance.SetSmoothTextManually(value);
        }

        private void RefreshPictureBox()
        {
            // The flag names the opposite of the mode last applied, so flipping it first makes
            // SetFit reapply the current mode to the new image; SetFit flips it back.
            isFitCheched = !isFitCheched;
            SetFit();
        }

        /// <summary>
        /// Set fit
        /// </summary>
        private void SetFit()
        {
            if (isFitCheched)
            {
                // Fit mode stretches the picture box over the whole panel and lets Zoom scaling
                // keep the aspect ratio, so no scrollbars are needed.
                panelPictureBorder.AutoScroll = false;
                pictureBoxImage.Size = panelPictureBorder.Size;
                pictureBoxImage.Location = new Point(0, 0);
                pictureBoxImage.SizeMode = PictureBoxSizeMode.Zoom;
                toolTip.SetToolTip(btnFit, "<= Fit =>");
            }
            else
            {
                lblZoomMessage.Visible = true;
                // Actual-size mode sizes the box to the image and scrolls; a smaller image is
                // centred, e.g. a 100-pixel-wide image in a 299-pixel panel starts at 149 - 50 =
                // 99.
                panelPictureBorder.AutoScroll = true;
                pictureBoxImage.SizeMode = PictureBoxSizeMode.AutoSize;
                pictureBoxImage.Location = new Point(0, 0);
                if (pictureBoxImage.Image != null && pictureBoxImage.Image.Width < panelPictureBorder.Width)
                    pictureBoxImage.Left = panelPictureBorder.Width / 2 - pictureBoxImage.Image.Width / 2;
                if (pictureBoxImage.Image != null && pictureBoxImage.Image.Height < panelPictureBorder.Height)
                    pictureBoxImage.Top = panelPictureBorder.Height / 2 - pictureBoxImage.Image.Height / 2;
                toolTip.SetToolTip(btnFit, "=> Fit <=");
            }
            // Flipped after applying, so the next button click switches modes.
            isFitCheched = !isFitCheched;
            SetZoomMessageVisibility();
        }

        private void timerFitVisibility_Tick(object sender, EventArgs e)
        {
            SetFitButtonVisibilty();
        }

        private bool SetFitButtonVisibilty()
        {
            bool isOverPictureBox = IsMouseOverPictureBox();
            if (isOverPictureBox != IsButtonVisible)
            {
                IsButtonVisible = isOverPictureBox;
                btnFit.Visible = isOverPictureBox;
                btnRecapture.Visible = isOverPictureBox;
                btnShowOriginalProcessed.Visible = isOverPictureBox;
            }
            return isOverPictureBox;
        }

        private bool IsMouseOverPictureBox()
        {
            // Compares the cursor's screen position with the panel's screen rectangle, so the
            // overlay buttons count as inside the panel too.
            return panelPictureBorder.RectangleToScreen(panelPictureBorder.ClientRectangle).Contains(Cursor.Position);
        }
        #endregion

        #endregion Show/Hide Controls

        private void chkPlausibilityHint_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsLoading)
                OCRInfo.PlausibleHint = chkPlausibilityHint.Checked;
        }

        private TessVar GetWhiteListFromVars()
        {
            return OCRInfo.TessVars.Find(var => var.Name == "tessedit_char_whitelist");
        }

        private TessVar GetBlackListFromVars()
        {
            return OCRInfo.TessVars.Find(var => var.Name == "tessedit_char_blacklist");
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // Runs without an IsLoading check; it is attached after Init sets the spinner, so
            // loading does not trigger it.
            OCRInfo.SpaceHint = updnSpaceHint.Value.ToString();
        }

        private void chkColorFilter_CheckedChanged(object sender, EventArgs e)
        {
            if(!IsLoading)
            {
                // Turning the color filter off discards the chosen colors and reduction count, so
                // re-enabling it needs Set Colors again.
                if (!chkColorFilter.Checked)
                {
                    OCRInfo.UseColorFilter = false;
                    OCRInfo.SelectedColors.Clear();
                    OCRInfo.ReduceColorTo = 0;
                    btnSetColors.Enabled = false;
                }
                else
                {
                    btnSetColors.Enabled = true;
                }

                RecaptureImage();
            }
        }

        private void chkBlobFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsLoading)
            {
                panelBlobFilter.Enabled = chkBlobFilter.Checked;
                // Any toggle of the blob filter turns nudging off; if it was on, its own handler
                // also writes OCRInfo and recaptures.
                chkNudgeBlobs.Checked = false;
                OCRInfo.UseBlobFilter = chkBlobFilter.Checked;

                RecaptureImage();
            }
        }

        private void btnRecognize_Click(object sender, EventArgs e)
        {
           Recognize();
        }

        private void ReCheck()
        {
            textBoxRecognizeText.Text = "Working...";
            textBoxRecognizeText.ForeColor = SystemColors.ControlDark;

            // DoEvents lets "Working..." paint before the blocking client call.
            Application.DoEvents();
            var sw = new Stopwatch();
            sw.Start();
            // Each character becomes its own recheck parameter, so "0O" sends two parameters, "0"
            // and "O".
            var parameterCollection = txtRecheckCharacters.Text.ToCharArray();
            var parameterList = new List<RecheckParameter>();

            if (parameterCollection != null)
            {
                foreach (var item in parameterCollection)
                {
                    var parameter = new RecheckParameter();
                    parameter.Type = RecheckType.StringValue;
                    parameter.Value = item.ToString();
                    
                    parameterList.Add(parameter);
                }
            }
            string text = string.Empty;
            // Without a snapshot nothing is sent and the result box is cleared.
            if( ScreenSnap != null)
            {
                var location = PositionHandler.GetCurrentLocation();
                var item = OCRClient.OCRClient.Instance.Recheck(ScreenSnap, location, _OcrResult, parameterList.ToArray(), OCRInfo);
                if(item != null)
                    text = item.Value;

            }

            sw.Stop();
            lblRecognitionTiming.Text = sw.ElapsedMilliseconds + "ms";


            textBoxRecognizeText.Text = text;
            textBoxRecognizeText.ForeColor = Color.Black;
            RefreshStatus();
        }

        private void Recognize()
        {
            textBoxRecognizeText.Text = "Working...";
            textBoxRecognizeText.ForeColor = SystemColors.ControlDark;

            Application.DoEvents();
            var sw = new Stopwatch();
            sw.Start();

            var location = PositionHandler.GetCurrentLocation();
            var status = OCRClient.OCRClient.Instance.GetServiceStatus();
            if (status != null)
            {
                Console.WriteLine("CachedImageCount: " + status.CachedImageCount);
                Console.WriteLine("TotalRecognizeCount: " + status.TotalRecognizeCount);
                Console.WriteLine("CachedScreenInfoCount: " + status.CachedScreenInfoCount);
                // Memory is reported in KB by integer division, so 2,048,000 bytes prints 2000 KB.
                Console.WriteLine("UsingMemory : " + (status.UsingMemory / 1024) + " KB");
            }
            string text = string.Empty;
            // With a cached snapshot, recognition reuses it so the text matches the preview;
            // otherwise the client captures and recognizes in one call.
            if(ScreenSnap != null)
            {
                // The full result is kept for ReCheck, not only its text.
                _OcrResult = OCRClient.OCRClient.Instance.RecognizeForOCRResult(location, ScreenSnap, OCRInfo);
                if (_OcrResult != null)
                    text = _OcrResult.Value;
                    
            }
            else
            {
                _OcrResult = OCRClient.OCRClient.Instance.ScreenCaptureAndRecognize(location, OCRInfo);
                if (_OcrResult != null)
                    text = _OcrResult.Value;
            }

            sw.Stop();
            lblRecognitionTiming.Text = (sw.ElapsedMilliseconds).ToString() + "ms";


            textBoxRecognizeText.Text = text;
            textBoxRecognizeText.ForeColor = Color.Black;

            RefreshStatus();
        }
        #region Status
        public void RefreshStatus()
        {
            var status = OCRClient.OCRClient.Instance.GetServiceStatus();
            txtStatus.Text = (status != null ? status.ToString() : string.Empty);
        }
        #endregion
        private void btnSort_Click(object sender, EventArgs e)
        {
            
        }

        private void tabControlImageProcessing_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabControl ctrl = (TabControl)sender;
            Font f;
            Brush bClr;
            // Only the selected tab is drawn bold and underlined; every tab uses black text
            // centred in its bounds.
            if (e.State == DrawItemState.Selected)
            {
                f = new Font(ctrl.Font, FontStyle.Underline | FontStyle.Bold);
                bClr = Brushes.Black;
            }
            else
            {
                f = ctrl.Font;
                bClr = Brushes.Black;
            }

            var fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Center;
            fmt.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(ctrl.TabPages[e.Index].Text, f, bClr, e.Bounds, fmt);
        }

        public void TimerAreaChangedTick(object sender, EventArgs e)
        {
            // Stopped first so a pause produces exactly one recapture per burst of changes.
            timerAreaChanged.Stop();
            RecaptureImage();
        }

        private void checkedListBoxTrainingFiles_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            if (!IsLoading)
            {
                // ItemCheck fires before the box changes, so CheckedIndices still has the old
                // state and the new value is applied from e.NewValue.
                var checkedItems = new List<int>();

                foreach (var index in checkedListBoxTrainingFiles.CheckedIndices)
                {
                    checkedItems.Add((int)index);
                }

                if (checkedItems.Contains(e.Index) && e.NewValue == CheckState.Unchecked)
                {
                    checkedItems.Remove(e.Index);
                }
                else if (e.NewValue == CheckState.Checked && !checkedItems.Contains(e.Index))
                {
                    // A newly checked item goes last, so with items 0 and 2 checked, checking 1
                    // gives the order 0, 2, 1 in the saved "+"-joined string.
                    checkedItems.Add(e.Index);
                }
                var strTrainedFilesValue = "";
                for (var i = 0; i < checkedItems.Count; i++)
                {
                    var index = checkedItems[i];
                    var item = (string)checkedListBoxTrainingFiles.Items[index];
                    strTrainedFilesValue += item;
                    if (i < checkedItems.Count - 1)
                    {
                        strTrainedFilesValue += "+";
                    }
                }

                OCRInfo.TrainingFiles = strTrainedFilesValue;
                
            }
        }
        #endregion

        private void textBoxAdvancedVars_TextChanged(object sender, EventArgs e)
        {
            if (!IsLoading)
            {
                var spaceHint = OCRInfo.SpaceHint;
                var plausibleHint = OCRInfo.PlausibleHint;

                // Removes every user variable but keeps the four managed ones, then re-adds
                // whatever the text now contains; the whole list is rebuilt on each keystroke.
                OCRInfo.TessVars.RemoveAll(tv =>
                                       tv.Name != "tosp_min_sane_kn_sp" &&
                                       tv.Name != "tessedit_unrej_any_wd" &&
                                       tv.Name != "tessedit_char_whitelist" &&
                                       tv.Name != "tessedit_char_blacklist");

                // Each line of the form "Name = Value" yields one variable with surrounding spaces
                // trimmed; "a = 1\r\nb=2" gives a/1 and b/2, and lines without "=" are skipped.
                foreach (Match match in Regex.Matches(textBoxAdvancedVars.Text, @"(.{1,}?)\s{0,}=[ \t]{0,}(.{1,}?)\s{0,}(\r\n|$)"))
                {
                    OCRInfo.TessVars.Add(new TessVar{ Name = match.Groups[1].Value, Value = match.Groups[2].Value});
                }

                // The two hint values read before the rebuild are assigned back afterwards, so
                // their setters run again with the new list in place.
                OCRInfo.SpaceHint = spaceHint;
                OCRInfo.PlausibleHint = plausibleHint;

            }
        }

        private void chkNudgeBlobs_CheckedChanged(object sender, EventArgs e)
        {
            if(!IsLoading)
            {
                OCRInfo.UseNudgeBlobs = chkNudgeBlobs.Checked;

                RecaptureImage();
            }
        }

        private void linkLabelShowBlobs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link text tells which state to switch to; RecaptureImage then relabels it.
            var showBlobs = linkLabelShowBlobs.Text.StartsWith("Show");
            RecaptureImage(false, showBlobs);

        }


        private void _btnEditImage_Click(object sender, EventArgs e)
        {
            var rect = PositionHandler.GetCurrentLocation();
            // A missing snapshot is taken here with smoothing left on, unlike RecaptureImage,
            // which uses the saved setting.
            if (ScreenSnap == null)
                ScreenSnap = OCRClient.OCRClient.Instance.ScreenSnap(rect, TimeSpan.FromSeconds(600), false);
            _sourceBitmap = OCRClient.OCRClient.Instance.GetOriginalImage(rect, ScreenSnap, OCRInfo);
            if (OCRInfo.ExcludeZones == null)
                OCRInfo.ExcludeZones = new List<Rectangle>();
            // The editor gets an array copy of the zones, so OCRInfo changes only when OK is
            // pressed.
            var form = new ImageEditor(_sourceBitmap, OCRInfo.ExcludeZones.ToArray());
            if(form.ShowDialog() == DialogResult.OK)
            {
                form_EditImageFormClosing(form);
            }

        }

        private void form_EditImageFormClosing(ImageEditor sender)
        {
            // The editor's rectangles replace the stored ones; an empty or null result clears
            // every drop zone.
            _excludeZones = sender.GetRects();
            OCRInfo.ExcludeZones.Clear();
            if (_excludeZones != null && _excludeZones.Length > 0)
                OCRInfo.ExcludeZones.AddRange(_excludeZones);

            _listViewExcludeRects.Items.Clear();

            // Rebuilds the list rows in the same format as LoadExcludedZone and toggles the show
            // option on whether any zone remains.
            if (OCRInfo.ExcludeZones != null && OCRInfo.ExcludeZones.Count > 0)
            {
                // Load Exclude zones if has
                for (var i = 0; i < OCRInfo.ExcludeZones.Count; i++)
                {
                    var rect = OCRInfo.ExcludeZones[i];
                    var item = new ListViewItem((i + 1).ToString());
                    item.SubItems.Add($"{rect.X}, {rect.Y}, {rect.Width}, {rect.Height}");
                    _listViewExcludeRects.Items.Add(item);
                }
                checkShowExcludeZones.Enabled = true;
            }
            else
            {
                checkShowExcludeZones.Enabled = false;
                checkShowExcludeZones.Checked = false;
                OCRInfo.ShowExcludeZones = false;
            }

            RecaptureImage();
        }

        private void checkShowExcludeZones_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.IsLoading)
            {
                OCRInfo.ShowExcludeZones = checkShowExcludeZones.Checked;
                this.RecaptureImage();
            }
        }

        private void chkInvert_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsLoading)
            {
                OCRInfo.UseInvert = chkInvert.Checked;
                RecaptureImage();
            }
        }

        private void btnRecapture_Click(object sender, EventArgs e)
        {
            RecaptureImage(true);
        }

        private void btnShowOriginalProcessed_Click(object sender, EventArgs e)
        {
            // Toggles between processed and original preview; the tooltip names the view the next
            // click switches to.
            if(!_IsShowProcessed)
            {
                _IsShowProcessed = true;
                toolTip.Show("Show Orignal", btnShowOriginalProcessed);
            }
            else
            {
                _IsShowProcessed = false;
                toolTip.Show("Show Processed", btnShowOriginalProcessed);
            }
            SetFitButtonVisibilty();
            RecaptureImage();
        }

        /// <summary>
        /// Switches to the original image only; it never switches back to processed.
        /// </summary>
        private void chkShowOriginal_CheckedChanged(object sender, EventArgs e)
        {
            if(_IsShowProcessed)
            {
                _IsShowProcessed = false;
                SetFitButtonVisibilty();
                RecaptureImage();
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Asks the client for a factor from the current snapshot; accepting it also sets
            // AutoZoom so the next Init recomputes it.
            var factor = OCRClient.OCRClient.Instance.GetZoomFactor(ScreenSnap, OCRInfo);
            if (MessageBox.Show($"Based on the current state of sample image, the best zoom factor is {factor}, do you want to use it?", "",
                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The spinner keeps its default 0..100 range, so a factor outside it throws here.
                numericUpDownZoomFactor.Value = Convert.ToDecimal(factor);
                OCRInfo.ZoomFactor = factor;
                OCRInfo.AutoZoom = true;
            }
        }

        private void numericUpDownZoomFactor_ValueChanged(object sender, EventArgs e)
        {
            if (!IsLoading)
                OCRInfo.ZoomFactor = (double)numericUpDownZoomFactor.Value;
        }

        private void _checkTurnOffSmoothing_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsLoading)
            {
                // Smoothing is applied when the screen is grabbed, so the snapshot is retaken and
                // the color selection is dropped.
                OCRInfo.TurnOffSmoothing = _checkTurnOffSmoothing.Checked;
                if (chkColorFilter.Checked)
                    chkColorFilter.Checked = false;
                RecaptureImage(true);
            }
        }

        private void _radioBinaryThreshold_CheckedChanged(object sender, EventArgs e)
        {
            // Both radios fire CheckedChanged on each switch; the Checked test lets only the newly
            // chosen one act.
            if(!IsLoading && _radioBinaryThreshold.Checked)
            {
                OCRInfo.ThresHold = (int)_numericThreshold.Value;
                _numericThreshold.Enabled = true;
                RecaptureImage();
            }
        }

        private void _radioAutomaticThreshold_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsLoading && _radioAutomaticThreshold.Checked)
            {
                // Zero is the value Init reads as automatic binarization.
                OCRInfo.ThresHold = 0;
                _numericThreshold.Enabled = false;
                RecaptureImage();
            }
        }

        private void _numericThreshold_ValueChanged(object sender, EventArgs e)
        {
            if(!IsLoading)
            {
                OCRInfo.ThresHold = (int)_numericThreshold.Value;
                RecaptureImage();
            }
        }
        
        private void _numericThreshold_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs on every key release and, unlike the ValueChanged handler, without an IsLoading
            // check.
            OCRInfo.ThresHold = (int)_numericThreshold.Value;
            RecaptureImage();
        }

        private void btnSetColors_Click(object sender, EventArgs e)
        {
            var location = PositionHandler.GetCurrentLocation();
            if (ScreenSnap == null)
                ScreenSnap = OCRClient.OCRClient.Instance.ScreenSnap(location, TimeSpan.FromSeconds(600), false);
            // The color dialog works from the same snapshot and settings; only the three color
            // fields are copied back on OK.
            var form = new ColorFilter(location, ScreenSnap, OCRInfo);
            if (form.ShowDialog() == DialogResult.OK)
            {
                OCRInfo.UseColorFilter = form.OCRInfo.UseColorFilter;
                OCRInfo.ReduceColorTo = form.OCRInfo.ReduceColorTo;
                OCRInfo.SelectedColors = form.OCRInfo.SelectedColors;
                RecaptureImage();
            }
        }

        private void panelPictureBorder_MouseLeave(object sender, EventArgs e)
        {
            Console.WriteLine("mouse leave");
            SetFitButtonVisibilty();
        }

        private void panelPictureBorder_MouseHover(object sender, EventArgs e)
        {
            Console.WriteLine("mouse hover");
            SetFitButtonVisibilty();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Closing with OK makes PromptForEdit return the edited copy.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void txtRecheckCharacters_TextChanged(object sender, EventArgs e)
        {
            if(!IsLoading)
            {
                // Saves the characters to re-read; ReCheck sends each one as a separate parameter.
                OCRInfo.Verify = txtRecheckCharacters.Text;
            }
        }
    }
}
