namespace RenneVo.DMS.ServiceClient.Forms
{
    partial class SCAREditorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelRecognize = new System.Windows.Forms.Panel();
            this.lblRecognitionTiming = new System.Windows.Forms.Label();
            this.btnRecognize = new System.Windows.Forms.Button();
            this.tabControlRecognize = new System.Windows.Forms.TabControl();
            this.tabPageText = new System.Windows.Forms.TabPage();
            this.textBoxRecognizeText = new System.Windows.Forms.TextBox();
            this.tabPageStatus = new System.Windows.Forms.TabPage();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.panelOCRTabsBorder = new System.Windows.Forms.Panel();
            this.tabControlOCR = new System.Windows.Forms.TabControl();
            this.tabPageFilter = new System.Windows.Forms.TabPage();
            this.tabControlFilters = new System.Windows.Forms.TabControl();
            this.tabPageHintNone = new System.Windows.Forms.TabPage();
            this.tabPageHintWordOrPatternList = new System.Windows.Forms.TabPage();
            this.textBoxWordPatternList = new System.Windows.Forms.TextBox();
            this.tabPageHintWhiteOrBlackList = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkUpperAZ = new System.Windows.Forms.CheckBox();
            this.chkSpace = new System.Windows.Forms.CheckBox();
            this.chkLowerAZ = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.chkDigit09 = new System.Windows.Forms.CheckBox();
            this.textBoxWBListOther = new System.Windows.Forms.TextBox();
            this.panelFiltersCombo = new System.Windows.Forms.Panel();
            this.comboFilter = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPageTraining = new System.Windows.Forms.TabPage();
            this.panelTraining = new System.Windows.Forms.Panel();
            this.checkedListBoxTrainingFiles = new System.Windows.Forms.CheckedListBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tabPageVerify = new System.Windows.Forms.TabPage();
            this.txtRecheckCharacters = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tabPageError = new System.Windows.Forms.TabPage();
            this.comboBoxReplacement = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.numericConfidenceLevel = new System.Windows.Forms.NumericUpDown();
            this.tabPageHints = new System.Windows.Forms.TabPage();
            this.updnSpaceHint = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.z = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.chkPlausibilityHint = new System.Windows.Forms.CheckBox();
            this.tabPageVars = new System.Windows.Forms.TabPage();
            this.label19 = new System.Windows.Forms.Label();
            this.textBoxAdvancedVars = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.chkNudgeBlobs = new System.Windows.Forms.CheckBox();
            this.panelRecognizeBorder = new System.Windows.Forms.Panel();
            this.panelPictureBorder = new System.Windows.Forms.Panel();
            this.btnFit = new System.Windows.Forms.Button();
            this.btnShowOriginalProcessed = new System.Windows.Forms.Button();
            this.btnRecapture = new System.Windows.Forms.Button();
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this._btnEditImage = new System.Windows.Forms.Button();
            this.panelProcessingBorder = new System.Windows.Forms.Panel();
            this.tabControlImageProcessing = new System.Windows.Forms.TabControl();
            this.tabPageCaptureArea = new System.Windows.Forms.TabPage();
            this.panelCaptureArea = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this._checkTurnOffSmoothing = new System.Windows.Forms.CheckBox();
            this.linkLabelReset = new System.Windows.Forms.LinkLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.updnOffsetHeight = new System.Windows.Forms.NumericUpDown();
            this.updnOffsetWidth = new System.Windows.Forms.NumericUpDown();
            this.updnOffsetTop = new System.Windows.Forms.NumericUpDown();
            this.updnOffsetLeft = new System.Windows.Forms.NumericUpDown();
            this.tabPageColorFilter = new System.Windows.Forms.TabPage();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panelColorFilter = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkInvert = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this._numericThreshold = new System.Windows.Forms.NumericUpDown();
            this._radioBinaryThreshold = new System.Windows.Forms.RadioButton();
            this._radioAutomaticThreshold = new System.Windows.Forms.RadioButton();
            this.btnSetColors = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.chkColorFilter = new System.Windows.Forms.CheckBox();
            this.tabPageZoom = new System.Windows.Forms.TabPage();
            this.label26 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this._labelScreenDPI = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.numericUpDownZoomFactor = new System.Windows.Forms.NumericUpDown();
            this.lblZoomMessage = new System.Windows.Forms.Label();
            this.tabPageDrop = new System.Windows.Forms.TabPage();
            this.label27 = new System.Windows.Forms.Label();
            this.checkShowExcludeZones = new System.Windows.Forms.CheckBox();
            this._listViewExcludeRects = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.tabPageBlobFilter = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.chkBlobFilter = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panelBlobFilter = new System.Windows.Forms.Panel();
            this.linkLabelShowBlobs = new System.Windows.Forms.LinkLabel();
            this.lblBlobMaxHeight = new System.Windows.Forms.Label();
            this.lblBlobMaxWidth = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.trackBarBlobMaxWidth = new System.Windows.Forms.TrackBar();
            this.label16 = new System.Windows.Forms.Label();
            this.trackBarBlobMaxHeight = new System.Windows.Forms.TrackBar();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.Panel();
            this.timerFitVisibility = new System.Windows.Forms.Timer(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.timerAreaChanged = new System.Windows.Forms.Timer(this.components);
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelRecognize.SuspendLayout();
            this.tabControlRecognize.SuspendLayout();
            this.tabPageText.SuspendLayout();
            this.tabPageStatus.SuspendLayout();
            this.panelOCRTabsBorder.SuspendLayout();
            this.tabControlOCR.SuspendLayout();
            this.tabPageFilter.SuspendLayout();
            this.tabControlFilters.SuspendLayout();
            this.tabPageHintWordOrPatternList.SuspendLayout();
            this.tabPageHintWhiteOrBlackList.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panelFiltersCombo.SuspendLayout();
            this.tabPageTraining.SuspendLayout();
            this.panelTraining.SuspendLayout();
            this.tabPageVerify.SuspendLayout();
            this.tabPageError.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericConfidenceLevel)).BeginInit();
            this.tabPageHints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updnSpaceHint)).BeginInit();
            this.tabPageVars.SuspendLayout();
            this.panelRecognizeBorder.SuspendLayout();
            this.panelPictureBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            this.panelProcessingBorder.SuspendLayout();
            this.tabControlImageProcessing.SuspendLayout();
            this.tabPageCaptureArea.SuspendLayout();
            this.panelCaptureArea.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updnOffsetHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnOffsetWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnOffsetTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnOffsetLeft)).BeginInit();
            this.tabPageColorFilter.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panelColorFilter.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numericThreshold)).BeginInit();
            this.tabPageZoom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomFactor)).BeginInit();
            this.tabPageDrop.SuspendLayout();
            this.tabPageBlobFilter.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panelBlobFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBlobMaxWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBlobMaxHeight)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRecognize
            // 
            this.panelRecognize.BackColor = System.Drawing.SystemColors.Control;
            this.panelRecognize.Controls.Add(this.lblRecognitionTiming);
            this.panelRecognize.Controls.Add(this.btnRecognize);
            this.panelRecognize.Controls.Add(this.tabControlRecognize);
            this.panelRecognize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRecognize.Location = new System.Drawing.Point(0, 0);
            this.panelRecognize.Name = "panelRecognize";
            this.panelRecognize.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.panelRecognize.Size = new System.Drawing.Size(299, 127);
            this.panelRecognize.TabIndex = 5;
            // 
            // lblRecognitionTiming
            // 
            this.lblRecognitionTiming.Location = new System.Drawing.Point(152, 7);
            this.lblRecognitionTiming.Name = "lblRecognitionTiming";
            this.lblRecognitionTiming.Size = new System.Drawing.Size(74, 12);
            this.lblRecognitionTiming.TabIndex = 13;
            this.lblRecognitionTiming.Text = "0000 ms.";
            this.lblRecognitionTiming.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRecognize
            // 
            this.btnRecognize.Location = new System.Drawing.Point(230, 1);
            this.btnRecognize.Name = "btnRecognize";
            this.btnRecognize.Size = new System.Drawing.Size(64, 21);
            this.btnRecognize.TabIndex = 9;
            this.btnRecognize.Text = "Recognize";
            this.btnRecognize.UseVisualStyleBackColor = true;
            this.btnRecognize.Click += new System.EventHandler(this.btnRecognize_Click);
            // 
            // tabControlRecognize
            // 
            this.tabControlRecognize.Controls.Add(this.tabPageText);
            this.tabControlRecognize.Controls.Add(this.tabPageStatus);
            this.tabControlRecognize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlRecognize.Location = new System.Drawing.Point(0, 2);
            this.tabControlRecognize.Name = "tabControlRecognize";
            this.tabControlRecognize.SelectedIndex = 0;
            this.tabControlRecognize.Size = new System.Drawing.Size(299, 123);
            this.tabControlRecognize.TabIndex = 12;
            // 
            // tabPageText
            // 
            this.tabPageText.Controls.Add(this.textBoxRecognizeText);
            this.tabPageText.Location = new System.Drawing.Point(4, 22);
            this.tabPageText.Name = "tabPageText";
            this.tabPageText.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageText.Size = new System.Drawing.Size(291, 97);
            this.tabPageText.TabIndex = 0;
            this.tabPageText.Text = "OCR Result";
            this.tabPageText.UseVisualStyleBackColor = true;
            // 
            // textBoxRecognizeText
            // 
            this.textBoxRecognizeText.BackColor = System.Drawing.Color.White;
            this.textBoxRecognizeText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxRecognizeText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxRecognizeText.Location = new System.Drawing.Point(3, 3);
            this.textBoxRecognizeText.Multiline = true;
            this.textBoxRecognizeText.Name = "textBoxRecognizeText";
            this.textBoxRecognizeText.ReadOnly = true;
            this.textBoxRecognizeText.Size = new System.Drawing.Size(285, 91);
            this.textBoxRecognizeText.TabIndex = 11;
            // 
            // tabPageStatus
            // 
            this.tabPageStatus.Controls.Add(this.txtStatus);
            this.tabPageStatus.Location = new System.Drawing.Point(4, 22);
            this.tabPageStatus.Name = "tabPageStatus";
            this.tabPageStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStatus.Size = new System.Drawing.Size(291, 97);
            this.tabPageStatus.TabIndex = 1;
            this.tabPageStatus.Text = " Status";
            this.tabPageStatus.UseVisualStyleBackColor = true;
            // 
            // txtStatus
            // 
            this.txtStatus.BackColor = System.Drawing.Color.White;
            this.txtStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStatus.Location = new System.Drawing.Point(3, 3);
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(285, 91);
            this.txtStatus.TabIndex = 12;
            // 
            // panelOCRTabsBorder
            // 
            this.panelOCRTabsBorder.BackColor = System.Drawing.SystemColors.Control;
            this.panelOCRTabsBorder.Controls.Add(this.tabControlOCR);
            this.panelOCRTabsBorder.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOCRTabsBorder.Font = new System.Drawing.Font("Tahoma", 8F);
            this.panelOCRTabsBorder.Location = new System.Drawing.Point(6, 16);
            this.panelOCRTabsBorder.Margin = new System.Windows.Forms.Padding(0);
            this.panelOCRTabsBorder.Name = "panelOCRTabsBorder";
            this.panelOCRTabsBorder.Size = new System.Drawing.Size(299, 160);
            this.panelOCRTabsBorder.TabIndex = 4;
            // 
            // tabControlOCR
            // 
            this.tabControlOCR.Controls.Add(this.tabPageFilter);
            this.tabControlOCR.Controls.Add(this.tabPageTraining);
            this.tabControlOCR.Controls.Add(this.tabPageVerify);
            this.tabControlOCR.Controls.Add(this.tabPageError);
            this.tabControlOCR.Controls.Add(this.tabPageHints);
            this.tabControlOCR.Controls.Add(this.tabPageVars);
            this.tabControlOCR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlOCR.Location = new System.Drawing.Point(0, 0);
            this.tabControlOCR.Multiline = true;
            this.tabControlOCR.Name = "tabControlOCR";
            this.tabControlOCR.Padding = new System.Drawing.Point(6, 2);
            this.tabControlOCR.SelectedIndex = 0;
            this.tabControlOCR.Size = new System.Drawing.Size(299, 160);
            this.tabControlOCR.TabIndex = 0;
            this.tabControlOCR.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControlImageProcessing_DrawItem);
            // 
            // tabPageFilter
            // 
            this.tabPageFilter.Controls.Add(this.tabControlFilters);
            this.tabPageFilter.Controls.Add(this.panelFiltersCombo);
            this.tabPageFilter.Location = new System.Drawing.Point(4, 20);
            this.tabPageFilter.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageFilter.Name = "tabPageFilter";
            this.tabPageFilter.Size = new System.Drawing.Size(291, 136);
            this.tabPageFilter.TabIndex = 0;
            this.tabPageFilter.Text = "Filter  ";
            this.tabPageFilter.UseVisualStyleBackColor = true;
            // 
            // tabControlFilters
            // 
            this.tabControlFilters.Alignment = System.Windows.Forms.TabAlignment.Right;
            this.tabControlFilters.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControlFilters.Controls.Add(this.tabPageHintNone);
            this.tabControlFilters.Controls.Add(this.tabPageHintWordOrPatternList);
            this.tabControlFilters.Controls.Add(this.tabPageHintWhiteOrBlackList);
            this.tabControlFilters.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabControlFilters.Location = new System.Drawing.Point(0, 44);
            this.tabControlFilters.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlFilters.Multiline = true;
            this.tabControlFilters.Name = "tabControlFilters";
            this.tabControlFilters.Padding = new System.Drawing.Point(1, 1);
            this.tabControlFilters.SelectedIndex = 0;
            this.tabControlFilters.Size = new System.Drawing.Size(340, 92);
            this.tabControlFilters.TabIndex = 17;
            // 
            // tabPageHintNone
            // 
            this.tabPageHintNone.Location = new System.Drawing.Point(4, 4);
            this.tabPageHintNone.Name = "tabPageHintNone";
            this.tabPageHintNone.Size = new System.Drawing.Size(300, 84);
            this.tabPageHintNone.TabIndex = 4;
            this.tabPageHintNone.Text = "0";
            this.tabPageHintNone.UseVisualStyleBackColor = true;
            // 
            // tabPageHintWordOrPatternList
            // 
            this.tabPageHintWordOrPatternList.Controls.Add(this.textBoxWordPatternList);
            this.tabPageHintWordOrPatternList.Location = new System.Drawing.Point(4, 4);
            this.tabPageHintWordOrPatternList.Name = "tabPageHintWordOrPatternList";
            this.tabPageHintWordOrPatternList.Size = new System.Drawing.Size(300, 84);
            this.tabPageHintWordOrPatternList.TabIndex = 2;
            this.tabPageHintWordOrPatternList.Text = "3";
            this.tabPageHintWordOrPatternList.UseVisualStyleBackColor = true;
            // 
            // textBoxWordPatternList
            // 
            this.textBoxWordPatternList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxWordPatternList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxWordPatternList.Location = new System.Drawing.Point(0, 0);
            this.textBoxWordPatternList.MaximumSize = new System.Drawing.Size(284, 72);
            this.textBoxWordPatternList.Multiline = true;
            this.textBoxWordPatternList.Name = "textBoxWordPatternList";
            this.textBoxWordPatternList.Size = new System.Drawing.Size(284, 72);
            this.textBoxWordPatternList.TabIndex = 0;
            // 
            // tabPageHintWhiteOrBlackList
            // 
            this.tabPageHintWhiteOrBlackList.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageHintWhiteOrBlackList.Controls.Add(this.groupBox3);
            this.tabPageHintWhiteOrBlackList.Location = new System.Drawing.Point(4, 4);
            this.tabPageHintWhiteOrBlackList.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageHintWhiteOrBlackList.Name = "tabPageHintWhiteOrBlackList";
            this.tabPageHintWhiteOrBlackList.Size = new System.Drawing.Size(300, 84);
            this.tabPageHintWhiteOrBlackList.TabIndex = 1;
            this.tabPageHintWhiteOrBlackList.Text = "1";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkUpperAZ);
            this.groupBox3.Controls.Add(this.chkSpace);
            this.groupBox3.Controls.Add(this.chkLowerAZ);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.chkDigit09);
            this.groupBox3.Controls.Add(this.textBoxWBListOther);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.MaximumSize = new System.Drawing.Size(284, 172);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(284, 84);
            this.groupBox3.TabIndex = 23;
            this.groupBox3.TabStop = false;
            // 
            // chkUpperAZ
            // 
            this.chkUpperAZ.AutoSize = true;
            this.chkUpperAZ.Location = new System.Drawing.Point(12, 13);
            this.chkUpperAZ.Name = "chkUpperAZ";
            this.chkUpperAZ.Size = new System.Drawing.Size(140, 17);
            this.chkUpperAZ.TabIndex = 17;
            this.chkUpperAZ.Text = "Upper case A through Z";
            this.chkUpperAZ.UseVisualStyleBackColor = true;
            // 
            // chkSpace
            // 
            this.chkSpace.AutoSize = true;
            this.chkSpace.Location = new System.Drawing.Point(167, 35);
            this.chkSpace.Name = "chkSpace";
            this.chkSpace.Size = new System.Drawing.Size(55, 17);
            this.chkSpace.TabIndex = 22;
            this.chkSpace.Text = "Space";
            this.chkSpace.UseVisualStyleBackColor = true;
            // 
            // chkLowerAZ
            // 
            this.chkLowerAZ.AutoSize = true;
            this.chkLowerAZ.Location = new System.Drawing.Point(12, 35);
            this.chkLowerAZ.Name = "chkLowerAZ";
            this.chkLowerAZ.Size = new System.Drawing.Size(138, 17);
            this.chkLowerAZ.TabIndex = 18;
            this.chkLowerAZ.Text = "Lower case a through z";
            this.chkLowerAZ.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(11, 62);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(39, 13);
            this.label15.TabIndex = 21;
            this.label15.Text = "Other:";
            // 
            // chkDigit09
            // 
            this.chkDigit09.AutoSize = true;
            this.chkDigit09.Location = new System.Drawing.Point(167, 13);
            this.chkDigit09.Name = "chkDigit09";
            this.chkDigit09.Size = new System.Drawing.Size(111, 17);
            this.chkDigit09.TabIndex = 19;
            this.chkDigit09.Text = "Digits 0 through 9";
            this.chkDigit09.UseVisualStyleBackColor = true;
            // 
            // textBoxWBListOther
            // 
            this.textBoxWBListOther.Location = new System.Drawing.Point(53, 59);
            this.textBoxWBListOther.Name = "textBoxWBListOther";
            this.textBoxWBListOther.Size = new System.Drawing.Size(212, 20);
            this.textBoxWBListOther.TabIndex = 20;
            // 
            // panelFiltersCombo
            // 
            this.panelFiltersCombo.BackColor = System.Drawing.SystemColors.Control;
            this.panelFiltersCombo.Controls.Add(this.comboFilter);
            this.panelFiltersCombo.Controls.Add(this.label2);
            this.panelFiltersCombo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFiltersCombo.Location = new System.Drawing.Point(0, 0);
            this.panelFiltersCombo.Name = "panelFiltersCombo";
            this.panelFiltersCombo.Padding = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.panelFiltersCombo.Size = new System.Drawing.Size(291, 44);
            this.panelFiltersCombo.TabIndex = 18;
            // 
            // comboFilter
            // 
            this.comboFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFilter.FormattingEnabled = true;
            this.comboFilter.Items.AddRange(new object[] {
            "None",
            "White List - define characters found in zone",
            "Black List - define characdters not found in zone",
            "Word List - list words found in zone (1 per line)",
            "Pattern List - list regex patterns found in zone (1 per line)"});
            this.comboFilter.Location = new System.Drawing.Point(5, 23);
            this.comboFilter.Name = "comboFilter";
            this.comboFilter.Size = new System.Drawing.Size(282, 21);
            this.comboFilter.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(287, 17);
            this.label2.TabIndex = 22;
            this.label2.Text = "Select one character filter";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tabPageTraining
            // 
            this.tabPageTraining.Controls.Add(this.panelTraining);
            this.tabPageTraining.Location = new System.Drawing.Point(4, 20);
            this.tabPageTraining.Name = "tabPageTraining";
            this.tabPageTraining.Size = new System.Drawing.Size(291, 136);
            this.tabPageTraining.TabIndex = 2;
            this.tabPageTraining.Text = "Training  ";
            this.tabPageTraining.UseVisualStyleBackColor = true;
            // 
            // panelTraining
            // 
            this.panelTraining.BackColor = System.Drawing.SystemColors.Control;
            this.panelTraining.Controls.Add(this.checkedListBoxTrainingFiles);
            this.panelTraining.Controls.Add(this.label17);
            this.panelTraining.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTraining.Location = new System.Drawing.Point(0, 0);
            this.panelTraining.Name = "panelTraining";
            this.panelTraining.Size = new System.Drawing.Size(291, 136);
            this.panelTraining.TabIndex = 0;
            // 
            // checkedListBoxTrainingFiles
            // 
            this.checkedListBoxTrainingFiles.FormattingEnabled = true;
            this.checkedListBoxTrainingFiles.Location = new System.Drawing.Point(22, 27);
            this.checkedListBoxTrainingFiles.Name = "checkedListBoxTrainingFiles";
            this.checkedListBoxTrainingFiles.Size = new System.Drawing.Size(236, 49);
            this.checkedListBoxTrainingFiles.TabIndex = 23;
            // 
            // label17
            // 
            this.label17.Dock = System.Windows.Forms.DockStyle.Top;
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(0, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(291, 17);
            this.label17.TabIndex = 21;
            this.label17.Text = "Selects training file";
            this.label17.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tabPageVerify
            // 
            this.tabPageVerify.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageVerify.Controls.Add(this.txtRecheckCharacters);
            this.tabPageVerify.Controls.Add(this.label20);
            this.tabPageVerify.Location = new System.Drawing.Point(4, 20);
            this.tabPageVerify.Name = "tabPageVerify";
            this.tabPageVerify.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageVerify.Size = new System.Drawing.Size(291, 136);
            this.tabPageVerify.TabIndex = 5;
            this.tabPageVerify.Text = "Verify";
            // 
            // txtRecheckCharacters
            // 
            this.txtRecheckCharacters.Location = new System.Drawing.Point(5, 37);
            this.txtRecheckCharacters.Multiline = true;
            this.txtRecheckCharacters.Name = "txtRecheckCharacters";
            this.txtRecheckCharacters.Size = new System.Drawing.Size(280, 68);
            this.txtRecheckCharacters.TabIndex = 5;
            this.txtRecheckCharacters.TextChanged += new System.EventHandler(this.txtRecheckCharacters_TextChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(5, 16);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(225, 13);
            this.label20.TabIndex = 4;
            this.label20.Text = "Re-read each character below for verification";
            // 
            // tabPageError
            // 
            this.tabPageError.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageError.Controls.Add(this.comboBoxReplacement);
            this.tabPageError.Controls.Add(this.label21);
            this.tabPageError.Controls.Add(this.label22);
            this.tabPageError.Controls.Add(this.numericConfidenceLevel);
            this.tabPageError.Location = new System.Drawing.Point(4, 20);
            this.tabPageError.Name = "tabPageError";
            this.tabPageError.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageError.Size = new System.Drawing.Size(291, 136);
            this.tabPageError.TabIndex = 7;
            this.tabPageError.Text = "Errors";
            // 
            // comboBoxReplacement
            // 
            this.comboBoxReplacement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReplacement.FormatString = "N1";
            this.comboBoxReplacement.FormattingEnabled = true;
            this.comboBoxReplacement.Items.AddRange(new object[] {
            "Asterisk (*)",
            "Space",
            "Question Mark  (?)"});
            this.comboBoxReplacement.Location = new System.Drawing.Point(121, 41);
            this.comboBoxReplacement.Name = "comboBoxReplacement";
            this.comboBoxReplacement.Size = new System.Drawing.Size(125, 21);
            this.comboBoxReplacement.TabIndex = 29;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(5, 13);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(115, 13);
            this.label21.TabIndex = 24;
            this.label21.Text = "Confidence Level (%):";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(5, 44);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(105, 13);
            this.label22.TabIndex = 26;
            this.label22.Text = "Replacement Value :";
            // 
            // numericConfidenceLevel
            // 
            this.numericConfidenceLevel.DecimalPlaces = 2;
            this.numericConfidenceLevel.Location = new System.Drawing.Point(121, 9);
            this.numericConfidenceLevel.Name = "numericConfidenceLevel";
            this.numericConfidenceLevel.Size = new System.Drawing.Size(66, 20);
            this.numericConfidenceLevel.TabIndex = 25;
            // 
            // tabPageHints
            // 
            this.tabPageHints.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageHints.Controls.Add(this.updnSpaceHint);
            this.tabPageHints.Controls.Add(this.label12);
            this.tabPageHints.Controls.Add(this.z);
            this.tabPageHints.Controls.Add(this.label11);
            this.tabPageHints.Controls.Add(this.chkPlausibilityHint);
            this.tabPageHints.Location = new System.Drawing.Point(4, 20);
            this.tabPageHints.Name = "tabPageHints";
            this.tabPageHints.Size = new System.Drawing.Size(291, 136);
            this.tabPageHints.TabIndex = 4;
            this.tabPageHints.Text = "Hints  ";
            // 
            // updnSpaceHint
            // 
            this.updnSpaceHint.DecimalPlaces = 1;
            this.updnSpaceHint.Location = new System.Drawing.Point(180, 67);
            this.updnSpaceHint.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.updnSpaceHint.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.updnSpaceHint.Name = "updnSpaceHint";
            this.updnSpaceHint.Size = new System.Drawing.Size(51, 20);
            this.updnSpaceHint.TabIndex = 22;
            this.updnSpaceHint.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Top;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(0, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(291, 17);
            this.label12.TabIndex = 21;
            this.label12.Text = "Provide hints for recogntion.";
            this.label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // z
            // 
            this.z.AutoSize = true;
            this.z.Location = new System.Drawing.Point(13, 38);
            this.z.Name = "z";
            this.z.Size = new System.Drawing.Size(237, 13);
            this.z.TabIndex = 3;
            this.z.Text = "Don't bother with plausibility (Ex: 4GE not AGE):";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(13, 70);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(164, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "Don't trust spaces less than this:";
            // 
            // chkPlausibilityHint
            // 
            this.chkPlausibilityHint.AutoSize = true;
            this.chkPlausibilityHint.Location = new System.Drawing.Point(257, 38);
            this.chkPlausibilityHint.Name = "chkPlausibilityHint";
            this.chkPlausibilityHint.Size = new System.Drawing.Size(15, 14);
            this.chkPlausibilityHint.TabIndex = 0;
            this.chkPlausibilityHint.UseVisualStyleBackColor = true;
            // 
            // tabPageVars
            // 
            this.tabPageVars.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageVars.Controls.Add(this.label19);
            this.tabPageVars.Controls.Add(this.textBoxAdvancedVars);
            this.tabPageVars.Controls.Add(this.label25);
            this.tabPageVars.Location = new System.Drawing.Point(4, 20);
            this.tabPageVars.Name = "tabPageVars";
            this.tabPageVars.Size = new System.Drawing.Size(291, 136);
            this.tabPageVars.TabIndex = 3;
            this.tabPageVars.Text = "Vars  ";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(18, 102);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(253, 30);
            this.label19.TabIndex = 22;
            this.label19.Text = "** Enter one variable per line in form Name=Value\r\n     Example: segment_penalty_garbage=1.5";
            // 
            // textBoxAdvancedVars
            // 
            this.textBoxAdvancedVars.Location = new System.Drawing.Point(18, 30);
            this.textBoxAdvancedVars.Multiline = true;
            this.textBoxAdvancedVars.Name = "textBoxAdvancedVars";
            this.textBoxAdvancedVars.Size = new System.Drawing.Size(245, 69);
            this.textBoxAdvancedVars.TabIndex = 21;
            // 
            // label25
            // 
            this.label25.Dock = System.Windows.Forms.DockStyle.Top;
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Location = new System.Drawing.Point(0, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(291, 17);
            this.label25.TabIndex = 20;
            this.label25.Text = "Add variables to assist recognition (ADVANCED)";
            this.label25.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // chkNudgeBlobs
            // 
            this.chkNudgeBlobs.AutoSize = true;
            this.chkNudgeBlobs.Location = new System.Drawing.Point(19, 61);
            this.chkNudgeBlobs.Name = "chkNudgeBlobs";
            this.chkNudgeBlobs.Size = new System.Drawing.Size(205, 17);
            this.chkNudgeBlobs.TabIndex = 18;
            this.chkNudgeBlobs.Text = "Nudge blobs into horizontal alignment";
            this.chkNudgeBlobs.UseVisualStyleBackColor = true;
            // 
            // panelRecognizeBorder
            // 
            this.panelRecognizeBorder.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelRecognizeBorder.Controls.Add(this.panelRecognize);
            this.panelRecognizeBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRecognizeBorder.Font = new System.Drawing.Font("Tahoma", 8F);
            this.panelRecognizeBorder.Location = new System.Drawing.Point(6, 176);
            this.panelRecognizeBorder.Name = "panelRecognizeBorder";
            this.panelRecognizeBorder.Size = new System.Drawing.Size(299, 127);
            this.panelRecognizeBorder.TabIndex = 6;
            // 
            // panelPictureBorder
            // 
            this.panelPictureBorder.AutoScroll = true;
            this.panelPictureBorder.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelPictureBorder.Controls.Add(this.btnFit);
            this.panelPictureBorder.Controls.Add(this.btnShowOriginalProcessed);
            this.panelPictureBorder.Controls.Add(this.btnRecapture);
            this.panelPictureBorder.Controls.Add(this.pictureBoxImage);
            this.panelPictureBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPictureBorder.Font = new System.Drawing.Font("Tahoma", 8F);
            this.panelPictureBorder.Location = new System.Drawing.Point(6, 180);
            this.panelPictureBorder.Name = "panelPictureBorder";
            this.panelPictureBorder.Padding = new System.Windows.Forms.Padding(1);
            this.panelPictureBorder.Size = new System.Drawing.Size(299, 161);
            this.panelPictureBorder.TabIndex = 8;
            this.panelPictureBorder.MouseLeave += new System.EventHandler(this.panelPictureBorder_MouseLeave);
            this.panelPictureBorder.MouseHover += new System.EventHandler(this.panelPictureBorder_MouseHover);
            // 
            // btnFit
            // 
            this.btnFit.BackColor = System.Drawing.Color.White;
            this.btnFit.BackgroundImage = global::RenneVo.DMS.ServiceClient.Properties.Resources.Fit;
            this.btnFit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnFit.FlatAppearance.BorderSize = 2;
            this.btnFit.Location = new System.Drawing.Point(6, 6);
            this.btnFit.Name = "btnFit";
            this.btnFit.Size = new System.Drawing.Size(28, 28);
            this.btnFit.TabIndex = 4;
            this.toolTip.SetToolTip(this.btnFit, "=> Fit <=");
            this.btnFit.UseVisualStyleBackColor = false;
            this.btnFit.Visible = false;
            this.btnFit.Click += new System.EventHandler(this.btnFit_Click);
            // 
            // btnShowOriginalProcessed
            // 
            this.btnShowOriginalProcessed.BackColor = System.Drawing.Color.Transparent;
            this.btnShowOriginalProcessed.BackgroundImage = global::RenneVo.DMS.ServiceClient.Properties.Resources.ProcessedOriginal;
            this.btnShowOriginalProcessed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowOriginalProcessed.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnShowOriginalProcessed.FlatAppearance.BorderSize = 2;
            this.btnShowOriginalProcessed.Location = new System.Drawing.Point(74, 6);
            this.btnShowOriginalProcessed.Name = "btnShowOriginalProcessed";
            this.btnShowOriginalProcessed.Size = new System.Drawing.Size(28, 28);
            this.btnShowOriginalProcessed.TabIndex = 7;
            this.toolTip.SetToolTip(this.btnShowOriginalProcessed, "Show Original");
            this.btnShowOriginalProcessed.UseVisualStyleBackColor = false;
            this.btnShowOriginalProcessed.Visible = false;
            this.btnShowOriginalProcessed.Click += new System.EventHandler(this.btnShowOriginalProcessed_Click);
            // 
            // btnRecapture
            // 
            this.btnRecapture.BackColor = System.Drawing.Color.White;
            this.btnRecapture.BackgroundImage = global::RenneVo.DMS.ServiceClient.Properties.Resources.Capture;
            this.btnRecapture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRecapture.FlatAppearance.BorderSize = 2;
            this.btnRecapture.Location = new System.Drawing.Point(40, 6);
            this.btnRecapture.Name = "btnRecapture";
            this.btnRecapture.Size = new System.Drawing.Size(28, 28);
            this.btnRecapture.TabIndex = 5;
            this.toolTip.SetToolTip(this.btnRecapture, "Recapture");
            this.btnRecapture.UseVisualStyleBackColor = false;
            this.btnRecapture.Visible = false;
            this.btnRecapture.Click += new System.EventHandler(this.btnRecapture_Click);
            // 
            // pictureBoxImage
            // 
            this.pictureBoxImage.BackColor = System.Drawing.Color.White;
            this.pictureBoxImage.Location = new System.Drawing.Point(0, 2);
            this.pictureBoxImage.Name = "pictureBoxImage";
            this.pictureBoxImage.Size = new System.Drawing.Size(298, 159);
            this.pictureBoxImage.TabIndex = 2;
            this.pictureBoxImage.TabStop = false;
            this.pictureBoxImage.MouseLeave += new System.EventHandler(this.pictureBoxImage_MouseLeave);
            this.pictureBoxImage.MouseHover += new System.EventHandler(this.pictureBoxImage_MouseHover);
            // 
            // _btnEditImage
            // 
            this._btnEditImage.Location = new System.Drawing.Point(210, 113);
            this._btnEditImage.Name = "_btnEditImage";
            this._btnEditImage.Size = new System.Drawing.Size(78, 24);
            this._btnEditImage.TabIndex = 3;
            this._btnEditImage.Text = "&Set";
            this._btnEditImage.UseVisualStyleBackColor = true;
            this._btnEditImage.Click += new System.EventHandler(this._btnEditImage_Click);
            // 
            // panelProcessingBorder
            // 
            this.panelProcessingBorder.BackColor = System.Drawing.SystemColors.Control;
            this.panelProcessingBorder.Controls.Add(this.tabControlImageProcessing);
            this.panelProcessingBorder.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelProcessingBorder.Font = new System.Drawing.Font("Tahoma", 8F);
            this.panelProcessingBorder.Location = new System.Drawing.Point(6, 12);
            this.panelProcessingBorder.Name = "panelProcessingBorder";
            this.panelProcessingBorder.Size = new System.Drawing.Size(299, 168);
            this.panelProcessingBorder.TabIndex = 7;
            // 
            // tabControlImageProcessing
            // 
            this.tabControlImageProcessing.Controls.Add(this.tabPageCaptureArea);
            this.tabControlImageProcessing.Controls.Add(this.tabPageColorFilter);
            this.tabControlImageProcessing.Controls.Add(this.tabPageZoom);
            this.tabControlImageProcessing.Controls.Add(this.tabPageDrop);
            this.tabControlImageProcessing.Controls.Add(this.tabPageBlobFilter);
            this.tabControlImageProcessing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlImageProcessing.ItemSize = new System.Drawing.Size(65, 18);
            this.tabControlImageProcessing.Location = new System.Drawing.Point(0, 0);
            this.tabControlImageProcessing.Name = "tabControlImageProcessing";
            this.tabControlImageProcessing.SelectedIndex = 0;
            this.tabControlImageProcessing.Size = new System.Drawing.Size(299, 168);
            this.tabControlImageProcessing.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabControlImageProcessing.TabIndex = 0;
            this.tabControlImageProcessing.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControlImageProcessing_DrawItem);
            // 
            // tabPageCaptureArea
            // 
            this.tabPageCaptureArea.Controls.Add(this.panelCaptureArea);
            this.tabPageCaptureArea.Location = new System.Drawing.Point(4, 22);
            this.tabPageCaptureArea.Name = "tabPageCaptureArea";
            this.tabPageCaptureArea.Size = new System.Drawing.Size(291, 142);
            this.tabPageCaptureArea.TabIndex = 0;
            this.tabPageCaptureArea.Text = "Capture";
            this.tabPageCaptureArea.UseVisualStyleBackColor = true;
            // 
            // panelCaptureArea
            // 
            this.panelCaptureArea.Controls.Add(this.label1);
            this.panelCaptureArea.Controls.Add(this.panel6);
            this.panelCaptureArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCaptureArea.Location = new System.Drawing.Point(0, 0);
            this.panelCaptureArea.Name = "panelCaptureArea";
            this.panelCaptureArea.Size = new System.Drawing.Size(291, 142);
            this.panelCaptureArea.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(291, 17);
            this.label1.TabIndex = 20;
            this.label1.Text = "Fine-tune zone by nudging its size/location";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.SystemColors.Control;
            this.panel6.Controls.Add(this._checkTurnOffSmoothing);
            this.panel6.Controls.Add(this.linkLabelReset);
            this.panel6.Controls.Add(this.label7);
            this.panel6.Controls.Add(this.label6);
            this.panel6.Controls.Add(this.label5);
            this.panel6.Controls.Add(this.label4);
            this.panel6.Controls.Add(this.updnOffsetHeight);
            this.panel6.Controls.Add(this.updnOffsetWidth);
            this.panel6.Controls.Add(this.updnOffsetTop);
            this.panel6.Controls.Add(this.updnOffsetLeft);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(291, 142);
            this.panel6.TabIndex = 1;
            // 
            // _checkTurnOffSmoothing
            // 
            this._checkTurnOffSmoothing.AutoSize = true;
            this._checkTurnOffSmoothing.Location = new System.Drawing.Point(19, 110);
            this._checkTurnOffSmoothing.Name = "_checkTurnOffSmoothing";
            this._checkTurnOffSmoothing.Size = new System.Drawing.Size(145, 17);
            this._checkTurnOffSmoothing.TabIndex = 18;
            this._checkTurnOffSmoothing.Text = "Turn Off Font Smoothing";
            this._checkTurnOffSmoothing.UseVisualStyleBackColor = true;
            this._checkTurnOffSmoothing.CheckedChanged += new System.EventHandler(this._checkTurnOffSmoothing_CheckedChanged);
            // 
            // linkLabelReset
            // 
            this.linkLabelReset.AutoSize = true;
            this.linkLabelReset.Location = new System.Drawing.Point(21, 74);
            this.linkLabelReset.Name = "linkLabelReset";
            this.linkLabelReset.Size = new System.Drawing.Size(35, 13);
            this.linkLabelReset.TabIndex = 17;
            this.linkLabelReset.TabStop = true;
            this.linkLabelReset.Text = "Reset";
            this.linkLabelReset.Click += new System.EventHandler(this.linkLabelReset_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(160, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(73, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Offset Width:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Offset Top:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(160, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Offset Height:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Offset Left:";
            // 
            // updnOffsetHeight
            // 
            this.updnOffsetHeight.Location = new System.Drawing.Point(235, 54);
            this.updnOffsetHeight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.updnOffsetHeight.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.updnOffsetHeight.Name = "updnOffsetHeight";
            this.updnOffsetHeight.Size = new System.Drawing.Size(49, 20);
            this.updnOffsetHeight.TabIndex = 12;
            // 
            // updnOffsetWidth
            // 
            this.updnOffsetWidth.Location = new System.Drawing.Point(235, 33);
            this.updnOffsetWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.updnOffsetWidth.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.updnOffsetWidth.Name = "updnOffsetWidth";
            this.updnOffsetWidth.Size = new System.Drawing.Size(49, 20);
            this.updnOffsetWidth.TabIndex = 11;
            // 
            // updnOffsetTop
            // 
            this.updnOffsetTop.Location = new System.Drawing.Point(81, 54);
            this.updnOffsetTop.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.updnOffsetTop.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.updnOffsetTop.Name = "updnOffsetTop";
            this.updnOffsetTop.Size = new System.Drawing.Size(50, 20);
            this.updnOffsetTop.TabIndex = 10;
            // 
            // updnOffsetLeft
            // 
            this.updnOffsetLeft.Location = new System.Drawing.Point(81, 33);
            this.updnOffsetLeft.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.updnOffsetLeft.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.updnOffsetLeft.Name = "updnOffsetLeft";
            this.updnOffsetLeft.Size = new System.Drawing.Size(50, 20);
            this.updnOffsetLeft.TabIndex = 9;
            // 
            // tabPageColorFilter
            // 
            this.tabPageColorFilter.Controls.Add(this.panel7);
            this.tabPageColorFilter.Location = new System.Drawing.Point(4, 22);
            this.tabPageColorFilter.Name = "tabPageColorFilter";
            this.tabPageColorFilter.Size = new System.Drawing.Size(291, 142);
            this.tabPageColorFilter.TabIndex = 1;
            this.tabPageColorFilter.Text = "Colors ";
            this.tabPageColorFilter.UseVisualStyleBackColor = true;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.SystemColors.Control;
            this.panel7.Controls.Add(this.panelColorFilter);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(291, 142);
            this.panel7.TabIndex = 1;
            // 
            // panelColorFilter
            // 
            this.panelColorFilter.Controls.Add(this.label14);
            this.panelColorFilter.Controls.Add(this.label3);
            this.panelColorFilter.Controls.Add(this.chkInvert);
            this.panelColorFilter.Controls.Add(this.panel4);
            this.panelColorFilter.Controls.Add(this.btnSetColors);
            this.panelColorFilter.Controls.Add(this.label24);
            this.panelColorFilter.Controls.Add(this.label23);
            this.panelColorFilter.Controls.Add(this.chkColorFilter);
            this.panelColorFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelColorFilter.Location = new System.Drawing.Point(0, 0);
            this.panelColorFilter.Name = "panelColorFilter";
            this.panelColorFilter.Size = new System.Drawing.Size(291, 142);
            this.panelColorFilter.TabIndex = 17;
            // 
            // label14
            // 
            this.label14.Dock = System.Windows.Forms.DockStyle.Top;
            this.label14.Location = new System.Drawing.Point(0, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(291, 17);
            this.label14.TabIndex = 38;
            this.label14.Text = "Modify colors of captured image";
            this.label14.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 37;
            this.label3.Text = "Invert:";
            // 
            // chkInvert
            // 
            this.chkInvert.AutoSize = true;
            this.chkInvert.Location = new System.Drawing.Point(92, 59);
            this.chkInvert.Name = "chkInvert";
            this.chkInvert.Size = new System.Drawing.Size(15, 14);
            this.chkInvert.TabIndex = 36;
            this.chkInvert.UseVisualStyleBackColor = true;
            this.chkInvert.CheckedChanged += new System.EventHandler(this.chkInvert_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this._numericThreshold);
            this.panel4.Controls.Add(this._radioBinaryThreshold);
            this.panel4.Controls.Add(this._radioAutomaticThreshold);
            this.panel4.Location = new System.Drawing.Point(76, 82);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(209, 54);
            this.panel4.TabIndex = 35;
            // 
            // _numericThreshold
            // 
            this._numericThreshold.Location = new System.Drawing.Point(125, 29);
            this._numericThreshold.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this._numericThreshold.Name = "_numericThreshold";
            this._numericThreshold.Size = new System.Drawing.Size(55, 20);
            this._numericThreshold.TabIndex = 28;
            this._numericThreshold.Value = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this._numericThreshold.ValueChanged += new System.EventHandler(this._numericThreshold_ValueChanged);
            this._numericThreshold.KeyUp += new System.Windows.Forms.KeyEventHandler(this._numericThreshold_KeyUp);
            // 
            // _radioBinaryThreshold
            // 
            this._radioBinaryThreshold.AutoSize = true;
            this._radioBinaryThreshold.Location = new System.Drawing.Point(14, 29);
            this._radioBinaryThreshold.Name = "_radioBinaryThreshold";
            this._radioBinaryThreshold.Size = new System.Drawing.Size(105, 17);
            this._radioBinaryThreshold.TabIndex = 27;
            this._radioBinaryThreshold.TabStop = true;
            this._radioBinaryThreshold.Text = "Binary Threshold";
            this._radioBinaryThreshold.UseVisualStyleBackColor = true;
            this._radioBinaryThreshold.CheckedChanged += new System.EventHandler(this._radioBinaryThreshold_CheckedChanged);
            // 
            // _radioAutomaticThreshold
            // 
            this._radioAutomaticThreshold.AutoSize = true;
            this._radioAutomaticThreshold.Location = new System.Drawing.Point(14, 6);
            this._radioAutomaticThreshold.Name = "_radioAutomaticThreshold";
            this._radioAutomaticThreshold.Size = new System.Drawing.Size(73, 17);
            this._radioAutomaticThreshold.TabIndex = 26;
            this._radioAutomaticThreshold.TabStop = true;
            this._radioAutomaticThreshold.Text = "Automatic";
            this._radioAutomaticThreshold.UseVisualStyleBackColor = true;
            this._radioAutomaticThreshold.CheckedChanged += new System.EventHandler(this._radioAutomaticThreshold_CheckedChanged);
            // 
            // btnSetColors
            // 
            this.btnSetColors.Location = new System.Drawing.Point(126, 31);
            this.btnSetColors.Name = "btnSetColors";
            this.btnSetColors.Size = new System.Drawing.Size(78, 24);
            this.btnSetColors.TabIndex = 34;
            this.btnSetColors.Text = "&Set Colors";
            this.btnSetColors.UseVisualStyleBackColor = true;
            this.btnSetColors.Click += new System.EventHandler(this.btnSetColors_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(4, 81);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(66, 13);
            this.label24.TabIndex = 33;
            this.label24.Text = "Binarization:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(3, 37);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(80, 13);
            this.label23.TabIndex = 32;
            this.label23.Text = "Color Removal:";
            // 
            // chkColorFilter
            // 
            this.chkColorFilter.AutoSize = true;
            this.chkColorFilter.Location = new System.Drawing.Point(92, 36);
            this.chkColorFilter.Name = "chkColorFilter";
            this.chkColorFilter.Size = new System.Drawing.Size(15, 14);
            this.chkColorFilter.TabIndex = 17;
            this.chkColorFilter.UseVisualStyleBackColor = true;
            // 
            // tabPageZoom
            // 
            this.tabPageZoom.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageZoom.Controls.Add(this.label26);
            this.tabPageZoom.Controls.Add(this.linkLabel1);
            this.tabPageZoom.Controls.Add(this._labelScreenDPI);
            this.tabPageZoom.Controls.Add(this.label10);
            this.tabPageZoom.Controls.Add(this.numericUpDownZoomFactor);
            this.tabPageZoom.Controls.Add(this.lblZoomMessage);
            this.tabPageZoom.Location = new System.Drawing.Point(4, 22);
            this.tabPageZoom.Name = "tabPageZoom";
            this.tabPageZoom.Size = new System.Drawing.Size(291, 142);
            this.tabPageZoom.TabIndex = 3;
            this.tabPageZoom.Text = "Zoom  ";
            // 
            // label26
            // 
            this.label26.Dock = System.Windows.Forms.DockStyle.Top;
            this.label26.Location = new System.Drawing.Point(0, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(291, 17);
            this.label26.TabIndex = 39;
            this.label26.Text = "Upscale image for better recognition";
            this.label26.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(192, 80);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(65, 13);
            this.linkLabel1.TabIndex = 29;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Recommend";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // _labelScreenDPI
            // 
            this._labelScreenDPI.AutoSize = true;
            this._labelScreenDPI.Location = new System.Drawing.Point(175, 39);
            this._labelScreenDPI.Name = "_labelScreenDPI";
            this._labelScreenDPI.Size = new System.Drawing.Size(70, 13);
            this._labelScreenDPI.TabIndex = 28;
            this._labelScreenDPI.Text = "at {dpi} DPI*";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(5, 39);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(71, 13);
            this.label10.TabIndex = 27;
            this.label10.Text = "Zoom Factor:";
            // 
            // numericUpDownZoomFactor
            // 
            this.numericUpDownZoomFactor.DecimalPlaces = 2;
            this.numericUpDownZoomFactor.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownZoomFactor.Location = new System.Drawing.Point(82, 35);
            this.numericUpDownZoomFactor.Name = "numericUpDownZoomFactor";
            this.numericUpDownZoomFactor.Size = new System.Drawing.Size(87, 20);
            this.numericUpDownZoomFactor.TabIndex = 26;
            this.numericUpDownZoomFactor.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownZoomFactor.ValueChanged += new System.EventHandler(this.numericUpDownZoomFactor_ValueChanged);
            // 
            // lblZoomMessage
            // 
            this.lblZoomMessage.Location = new System.Drawing.Point(4, 121);
            this.lblZoomMessage.Name = "lblZoomMessage";
            this.lblZoomMessage.Size = new System.Drawing.Size(230, 16);
            this.lblZoomMessage.TabIndex = 23;
            this.lblZoomMessage.Text = "* Zoom not shown due to \"Make Fit\" setting";
            this.lblZoomMessage.Visible = false;
            // 
            // tabPageDrop
            // 
            this.tabPageDrop.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDrop.Controls.Add(this.label27);
            this.tabPageDrop.Controls.Add(this.checkShowExcludeZones);
            this.tabPageDrop.Controls.Add(this._btnEditImage);
            this.tabPageDrop.Controls.Add(this._listViewExcludeRects);
            this.tabPageDrop.Location = new System.Drawing.Point(4, 22);
            this.tabPageDrop.Name = "tabPageDrop";
            this.tabPageDrop.Size = new System.Drawing.Size(291, 142);
            this.tabPageDrop.TabIndex = 7;
            this.tabPageDrop.Text = "Drop";
            // 
            // label27
            // 
            this.label27.Dock = System.Windows.Forms.DockStyle.Top;
            this.label27.Location = new System.Drawing.Point(0, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(291, 17);
            this.label27.TabIndex = 40;
            this.label27.Text = "Define regions to drop out (ignore)";
            this.label27.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // checkShowExcludeZones
            // 
            this.checkShowExcludeZones.AutoSize = true;
            this.checkShowExcludeZones.Enabled = false;
            this.checkShowExcludeZones.Location = new System.Drawing.Point(7, 117);
            this.checkShowExcludeZones.Name = "checkShowExcludeZones";
            this.checkShowExcludeZones.Size = new System.Drawing.Size(110, 17);
            this.checkShowExcludeZones.TabIndex = 4;
            this.checkShowExcludeZones.Text = "Show Drop Zones";
            this.checkShowExcludeZones.UseVisualStyleBackColor = true;
            this.checkShowExcludeZones.CheckedChanged += new System.EventHandler(this.checkShowExcludeZones_CheckedChanged);
            // 
            // _listViewExcludeRects
            // 
            this._listViewExcludeRects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this._listViewExcludeRects.Location = new System.Drawing.Point(6, 25);
            this._listViewExcludeRects.Name = "_listViewExcludeRects";
            this._listViewExcludeRects.Size = new System.Drawing.Size(282, 84);
            this._listViewExcludeRects.TabIndex = 0;
            this._listViewExcludeRects.UseCompatibleStateImageBehavior = false;
            this._listViewExcludeRects.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Zone";
            this.columnHeader1.Width = 59;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Location";
            this.columnHeader2.Width = 266;
            // 
            // tabPageBlobFilter
            // 
            this.tabPageBlobFilter.Controls.Add(this.panel5);
            this.tabPageBlobFilter.Location = new System.Drawing.Point(4, 22);
            this.tabPageBlobFilter.Name = "tabPageBlobFilter";
            this.tabPageBlobFilter.Size = new System.Drawing.Size(291, 142);
            this.tabPageBlobFilter.TabIndex = 2;
            this.tabPageBlobFilter.Text = "Blobs";
            this.tabPageBlobFilter.UseVisualStyleBackColor = true;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.Control;
            this.panel5.Controls.Add(this.chkBlobFilter);
            this.panel5.Controls.Add(this.label9);
            this.panel5.Controls.Add(this.panelBlobFilter);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(291, 142);
            this.panel5.TabIndex = 0;
            // 
            // chkBlobFilter
            // 
            this.chkBlobFilter.AutoSize = true;
            this.chkBlobFilter.Location = new System.Drawing.Point(10, 22);
            this.chkBlobFilter.Name = "chkBlobFilter";
            this.chkBlobFilter.Size = new System.Drawing.Size(94, 17);
            this.chkBlobFilter.TabIndex = 21;
            this.chkBlobFilter.Text = "Use Blob Filter";
            this.chkBlobFilter.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Top;
            this.label9.Location = new System.Drawing.Point(0, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(291, 17);
            this.label9.TabIndex = 20;
            this.label9.Text = "Specify size (in pixels) of blobs to drop out";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // panelBlobFilter
            // 
            this.panelBlobFilter.Controls.Add(this.linkLabelShowBlobs);
            this.panelBlobFilter.Controls.Add(this.chkNudgeBlobs);
            this.panelBlobFilter.Controls.Add(this.lblBlobMaxHeight);
            this.panelBlobFilter.Controls.Add(this.lblBlobMaxWidth);
            this.panelBlobFilter.Controls.Add(this.label13);
            this.panelBlobFilter.Controls.Add(this.trackBarBlobMaxWidth);
            this.panelBlobFilter.Controls.Add(this.label16);
            this.panelBlobFilter.Controls.Add(this.trackBarBlobMaxHeight);
            this.panelBlobFilter.Enabled = false;
            this.panelBlobFilter.Location = new System.Drawing.Point(18, 31);
            this.panelBlobFilter.Name = "panelBlobFilter";
            this.panelBlobFilter.Size = new System.Drawing.Size(270, 136);
            this.panelBlobFilter.TabIndex = 12;
            // 
            // linkLabelShowBlobs
            // 
            this.linkLabelShowBlobs.AutoSize = true;
            this.linkLabelShowBlobs.Location = new System.Drawing.Point(171, 83);
            this.linkLabelShowBlobs.Name = "linkLabelShowBlobs";
            this.linkLabelShowBlobs.Size = new System.Drawing.Size(61, 13);
            this.linkLabelShowBlobs.TabIndex = 19;
            this.linkLabelShowBlobs.TabStop = true;
            this.linkLabelShowBlobs.Text = "Show Blobs";
            this.linkLabelShowBlobs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelShowBlobs_LinkClicked);
            // 
            // lblBlobMaxHeight
            // 
            this.lblBlobMaxHeight.AutoSize = true;
            this.lblBlobMaxHeight.Location = new System.Drawing.Point(213, 41);
            this.lblBlobMaxHeight.Name = "lblBlobMaxHeight";
            this.lblBlobMaxHeight.Size = new System.Drawing.Size(19, 13);
            this.lblBlobMaxHeight.TabIndex = 8;
            this.lblBlobMaxHeight.Text = "30";
            // 
            // lblBlobMaxWidth
            // 
            this.lblBlobMaxWidth.AutoSize = true;
            this.lblBlobMaxWidth.Location = new System.Drawing.Point(213, 14);
            this.lblBlobMaxWidth.Name = "lblBlobMaxWidth";
            this.lblBlobMaxWidth.Size = new System.Drawing.Size(19, 13);
            this.lblBlobMaxWidth.TabIndex = 7;
            this.lblBlobMaxWidth.Text = "30";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(15, 14);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(62, 13);
            this.label13.TabIndex = 3;
            this.label13.Text = "Max Width:";
            // 
            // trackBarBlobMaxWidth
            // 
            this.trackBarBlobMaxWidth.AutoSize = false;
            this.trackBarBlobMaxWidth.Location = new System.Drawing.Point(72, 11);
            this.trackBarBlobMaxWidth.Maximum = 100;
            this.trackBarBlobMaxWidth.Minimum = 1;
            this.trackBarBlobMaxWidth.Name = "trackBarBlobMaxWidth";
            this.trackBarBlobMaxWidth.Size = new System.Drawing.Size(149, 27);
            this.trackBarBlobMaxWidth.TabIndex = 0;
            this.trackBarBlobMaxWidth.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarBlobMaxWidth.Value = 30;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(15, 39);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(65, 13);
            this.label16.TabIndex = 4;
            this.label16.Text = "Max Height:";
            // 
            // trackBarBlobMaxHeight
            // 
            this.trackBarBlobMaxHeight.AutoSize = false;
            this.trackBarBlobMaxHeight.Location = new System.Drawing.Point(72, 37);
            this.trackBarBlobMaxHeight.Maximum = 100;
            this.trackBarBlobMaxHeight.Minimum = 1;
            this.trackBarBlobMaxHeight.Name = "trackBarBlobMaxHeight";
            this.trackBarBlobMaxHeight.Size = new System.Drawing.Size(149, 25);
            this.trackBarBlobMaxHeight.TabIndex = 6;
            this.trackBarBlobMaxHeight.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarBlobMaxHeight.Value = 30;
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(250, -75);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(30, 30);
            this.panel3.TabIndex = 9;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.groupBox1.Controls.Add(this.panelPictureBorder);
            this.groupBox1.Controls.Add(this.panelProcessingBorder);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.groupBox1.Location = new System.Drawing.Point(6, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.groupBox1.Size = new System.Drawing.Size(313, 349);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.Text = " Image Capture and Processing";
            // 
            // groupBox2
            // 
            this.groupBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.groupBox2.Controls.Add(this.panelRecognizeBorder);
            this.groupBox2.Controls.Add(this.panelOCRTabsBorder);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Font = new System.Drawing.Font("Tahoma", 10F);
            this.groupBox2.Location = new System.Drawing.Point(6, 377);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(6, 16, 6, 6);
            this.groupBox2.Size = new System.Drawing.Size(313, 311);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.Text = " Character Recognition";
            // 
            // timerFitVisibility
            // 
            this.timerFitVisibility.Interval = 200;
            this.timerFitVisibility.Tick += new System.EventHandler(this.timerFitVisibility_Tick);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Tahoma", 12F);
            this.label8.ForeColor = System.Drawing.Color.DarkBlue;
            this.label8.Location = new System.Drawing.Point(18, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(227, 19);
            this.label8.TabIndex = 22;
            this.label8.Text = "Screen Capture and Processing";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(6, 365);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(313, 12);
            this.panel1.TabIndex = 23;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Tahoma", 12F);
            this.label18.ForeColor = System.Drawing.Color.DarkBlue;
            this.label18.Location = new System.Drawing.Point(15, 366);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(128, 19);
            this.label18.TabIndex = 24;
            this.label18.Text = "Text Recognition";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(161, 694);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 25;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(244, 694);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 26;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SCAREditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(325, 696);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SCAREditorForm";
            this.Padding = new System.Windows.Forms.Padding(6, 16, 6, 6);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Screen Capture and Recognition";
            this.panelRecognize.ResumeLayout(false);
            this.tabControlRecognize.ResumeLayout(false);
            this.tabPageText.ResumeLayout(false);
            this.tabPageText.PerformLayout();
            this.tabPageStatus.ResumeLayout(false);
            this.tabPageStatus.PerformLayout();
            this.panelOCRTabsBorder.ResumeLayout(false);
            this.tabControlOCR.ResumeLayout(false);
            this.tabPageFilter.ResumeLayout(false);
            this.tabControlFilters.ResumeLayout(false);
            this.tabPageHintWordOrPatternList.ResumeLayout(false);
            this.tabPageHintWordOrPatternList.PerformLayout();
            this.tabPageHintWhiteOrBlackList.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panelFiltersCombo.ResumeLayout(false);
            this.tabPageTraining.ResumeLayout(false);
            this.panelTraining.ResumeLayout(false);
            this.tabPageVerify.ResumeLayout(false);
            this.tabPageVerify.PerformLayout();
            this.tabPageError.ResumeLayout(false);
            this.tabPageError.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericConfidenceLevel)).EndInit();
            this.tabPageHints.ResumeLayout(false);
            this.tabPageHints.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updnSpaceHint)).EndInit();
            this.tabPageVars.ResumeLayout(false);
            this.tabPageVars.PerformLayout();
            this.panelRecognizeBorder.ResumeLayout(false);
            this.panelPictureBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            this.panelProcessingBorder.ResumeLayout(false);
            this.tabControlImageProcessing.ResumeLayout(false);
            this.tabPageCaptureArea.ResumeLayout(false);
            this.panelCaptureArea.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updnOffsetHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnOffsetWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnOffsetTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnOffsetLeft)).EndInit();
            this.tabPageColorFilter.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panelColorFilter.ResumeLayout(false);
            this.panelColorFilter.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numericThreshold)).EndInit();
            this.tabPageZoom.ResumeLayout(false);
            this.tabPageZoom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomFactor)).EndInit();
            this.tabPageDrop.ResumeLayout(false);
            this.tabPageDrop.PerformLayout();
            this.tabPageBlobFilter.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panelBlobFilter.ResumeLayout(false);
            this.panelBlobFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBlobMaxWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBlobMaxHeight)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnRecognize;
        private System.Windows.Forms.Panel panelRecognize;
        private System.Windows.Forms.Panel panelOCRTabsBorder;
        private System.Windows.Forms.TabControl tabControlOCR;
        private System.Windows.Forms.TabPage tabPageFilter;
        private System.Windows.Forms.TabPage tabPageTraining;
        private System.Windows.Forms.Panel panelTraining;
        private System.Windows.Forms.TabPage tabPageVars;
        private System.Windows.Forms.TextBox textBoxRecognizeText;
        private System.Windows.Forms.TabControl tabControlFilters;
        private System.Windows.Forms.TabPage tabPageHintWhiteOrBlackList;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBoxWBListOther;
        private System.Windows.Forms.CheckBox chkDigit09;
        private System.Windows.Forms.CheckBox chkLowerAZ;
        private System.Windows.Forms.CheckBox chkUpperAZ;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TabPage tabPageHintWordOrPatternList;
        private System.Windows.Forms.TabPage tabPageHintNone;
        private System.Windows.Forms.TextBox textBoxWordPatternList;
        private System.Windows.Forms.Panel panelRecognizeBorder;
        private System.Windows.Forms.Panel panelPictureBorder;
        private System.Windows.Forms.PictureBox pictureBoxImage;
        private System.Windows.Forms.Panel panelProcessingBorder;
        private System.Windows.Forms.TabControl tabControlImageProcessing;
        private System.Windows.Forms.TabPage tabPageCaptureArea;
        private System.Windows.Forms.Panel panelCaptureArea;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown updnOffsetHeight;
        private System.Windows.Forms.NumericUpDown updnOffsetWidth;
        private System.Windows.Forms.NumericUpDown updnOffsetTop;
        private System.Windows.Forms.NumericUpDown updnOffsetLeft;
        private System.Windows.Forms.TabPage tabPageColorFilter;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TabPage tabPageBlobFilter;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panelBlobFilter;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TrackBar trackBarBlobMaxWidth;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TrackBar trackBarBlobMaxHeight;
        private System.Windows.Forms.TabPage tabPageZoom;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox chkSpace;
        private System.Windows.Forms.Label lblBlobMaxHeight;
        private System.Windows.Forms.Label lblBlobMaxWidth;
        private System.Windows.Forms.Panel groupBox1;
        private System.Windows.Forms.Panel groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.LinkLabel linkLabelReset;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TabControl tabControlRecognize;
        private System.Windows.Forms.TabPage tabPageText;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TabPage tabPageHints;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label z;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox chkPlausibilityHint;
        private System.Windows.Forms.Button btnFit;
        private System.Windows.Forms.Timer timerFitVisibility;
        private System.Windows.Forms.Panel panelFiltersCombo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboFilter;
        private System.Windows.Forms.NumericUpDown updnSpaceHint;
        private System.Windows.Forms.Panel panelColorFilter;
        private System.Windows.Forms.CheckBox chkColorFilter;
        private System.Windows.Forms.CheckBox chkBlobFilter;
        private System.Windows.Forms.Label lblRecognitionTiming;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timerAreaChanged;
        private System.Windows.Forms.CheckedListBox checkedListBoxTrainingFiles;
        private System.Windows.Forms.TextBox textBoxAdvancedVars;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkNudgeBlobs;
        private System.Windows.Forms.LinkLabel linkLabelShowBlobs;
        private System.Windows.Forms.Label lblZoomMessage;
        private System.Windows.Forms.TabPage tabPageStatus;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtRecheckCharacters;
        private System.Windows.Forms.Button _btnEditImage;
        private System.Windows.Forms.TabPage tabPageDrop;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown numericConfidenceLevel;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ListView _listViewExcludeRects;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ComboBox comboBoxReplacement;
        private System.Windows.Forms.TabPage tabPageVerify;
        private System.Windows.Forms.CheckBox checkShowExcludeZones;
        private System.Windows.Forms.Button btnRecapture;
        private System.Windows.Forms.Button btnShowOriginalProcessed;
        private System.Windows.Forms.TabPage tabPageError;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numericUpDownZoomFactor;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label _labelScreenDPI;
        private System.Windows.Forms.NumericUpDown _numericThreshold;
        private System.Windows.Forms.RadioButton _radioAutomaticThreshold;
        private System.Windows.Forms.RadioButton _radioBinaryThreshold;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button btnSetColors;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox _checkTurnOffSmoothing;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkInvert;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
