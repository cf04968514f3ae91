using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.Core.FindIts
{
    /// <summary>
    /// Runs a FindIt package against its search area and lists the matches, the selected one
    /// marked. Edit also lets the package's settings and target zone be changed; OK keeps them.
    /// </summary>
    public class FindItTestForm : Form
    {
        readonly FindItPackage _package;
        readonly ISearchRectangleProvider _provider;
        readonly bool _editable;
        readonly NumericUpDown _confidence = new NumericUpDown { Minimum = 1, Maximum = 100, Width = 60 };
        readonly ComboBox _selector = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
        readonly ComboBox _coordinates = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
        readonly CheckBox _hidden = new CheckBox { Text = "Hidden Snapshot", AutoSize = true };
        readonly ListBox _matches = new ListBox { Dock = DockStyle.Fill };
        readonly Label _status = new Label { Dock = DockStyle.Bottom, Height = 20 };

        FindItTestForm(FindItPackage package, ISearchRectangleProvider provider, bool editable)
        {
            _package = package;
            _provider = provider;
            _editable = editable;
            Text = editable ? "FindIt Test / Edit" : "FindIt Test";
            ClientSize = new Size(520, 320);
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;

            _selector.Items.AddRange(new FindItResultSelector[] { new FindItResultSelectorHighConfidence(), new FindItResultSelectorTopMost(),
                new FindItResultSelectorBottomMost(), new FindItResultSelectorLeftMost(), new FindItResultSelectorRightMost() });
            _coordinates.Items.AddRange(new object[] { FindItPackage.ScreenLinkCoordinateProviderTypes.InnerMatchRectangle,
                FindItPackage.ScreenLinkCoordinateProviderTypes.RememberedScreenLink });
            _confidence.Value = Math.Max(1, Math.Min(100, package.Confidence));
            _hidden.Checked = package.UseAdvancedSnapshotMode;
            _coordinates.SelectedItem = package.ScreenLinkCoordinates;
            foreach (FindItResultSelector s in _selector.Items)
                if (package.Selector != null && s.GetType() == package.Selector.GetType())
                    _selector.SelectedItem = s;

            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 64 };
            top.Controls.Add(new Label { Text = "Confidence", AutoSize = true, Margin = new Padding(3, 6, 3, 3) });
            top.Controls.Add(_confidence);
            top.Controls.Add(_selector);
            top.Controls.Add(_coordinates);
            top.Controls.Add(_hidden);
            Button find = new Button { Text = "Find" };
            find.Click += (s, e) => Find();
            top.Controls.Add(find);
            Button zone = new Button { Text = "Edit Zone", Enabled = editable && package.Targets.Count > 0 };
            zone.Click += (s, e) => FindItPopOutForm.Edit(_package.Targets[0], null);
            top.Controls.Add(zone);
            foreach (Control c in new Control[] { _confidence, _selector, _coordinates, _hidden })
                c.Enabled = editable;

            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = editable ? "Cancel" : "Close", DialogResult = DialogResult.Cancel };
            bottom.Controls.Add(cancel);
            CancelButton = cancel;
            if (editable)
            {
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                bottom.Controls.Add(ok);
                AcceptButton = ok;
            }

            _matches.SelectedIndexChanged += (s, e) => ShowMatch(_matches.SelectedItem as FindItResultMatch);
            Controls.Add(_matches);
            Controls.Add(_status);
            Controls.Add(bottom);
            Controls.Add(top);
        }

        /// <summary>
        /// The dialog works on a copy of the package; OK copies its settings and targets back.
        /// </summary>
        public static bool Edit(FindItPackage package, ISearchRectangleProvider provider, bool findNow)
        {
            FindItPackage copy = (FindItPackage)package.Clone();
            using (FindItTestForm f = new FindItTestForm(copy, provider, true))
            {
                if (findNow)
                    f.Shown += (s, e) => f.Find();
                if (f.ShowDialog() != DialogResult.OK)
                    return false;
                f.ApplySettings();
                package.Confidence = copy.Confidence;
                package.Selector = copy.Selector;
                package.ScreenLinkCoordinates = copy.ScreenLinkCoordinates;
                package.UseAdvancedSnapshotMode = copy.UseAdvancedSnapshotMode;
                package.Targets = copy.Targets;
                return true;
            }
        }

        public static void View(FindItPackage package, FindIt findIt)
        {
            using (FindItTestForm f = new FindItTestForm(package, findIt, false))
            {
                f.Shown += (s, e) => f.Find();
                f.ShowDialog();
            }
        }

        void ApplySettings()
        {
            _package.Confidence = (int)_confidence.Value;
            _package.UseAdvancedSnapshotMode = _hidden.Checked;
            if (_selector.SelectedItem != null)
                _package.Selector = (FindItResultSelector)_selector.SelectedItem;
            if (_coordinates.SelectedItem != null)
                _package.ScreenLinkCoordinates = (FindItPackage.ScreenLinkCoordinateProviderTypes)_coordinates.SelectedItem;
        }

        void Find()
        {
            _matches.Items.Clear();
            if (_package.Targets.Count == 0)
            {
                _status.Text = "No target image";
                return;
            }
            if (_editable)
                ApplySettings();
            _provider.PrepForSearch();
            FindItRuntime runtime = new FindItRuntime(_package, _provider);
            runtime.Find();
            foreach (FindItResultMatch match in runtime.Matches)
            {
                match.Tag = ReferenceEquals(match, runtime.Selected);
                _matches.Items.Add(match);
            }
            _status.Text = runtime.Matches.Count == 0 ? "Not found" : runtime.Matches.Count + " match(es)";
            if (runtime.Selected != null)
                _matches.SelectedItem = runtime.Selected;
        }

        void ShowMatch(FindItResultMatch match)
        {
            if (match == null)
                return;
            FindItResultOverlayForm.ShowIt(match.OuterMatchScreenLocation, match.MatchingTarget.Image, match.MatchingTarget.InnerRectangle,
                match.MatchingTarget.InnerPoint, _provider.GetSearchRectangle());
        }
    }
}
