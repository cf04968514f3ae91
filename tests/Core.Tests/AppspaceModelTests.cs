using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using RenneVo.ButtonLib;
using RenneVo.Core;
using Xunit;

namespace Core.Tests
{
    public class AppspaceModelTests
    {
        private static Appspace CreateAppspace()
        {
            Appspace appspace = new Appspace { Namespace = "http://example.test/appspaces", ID = "Crm" };
            RegWin regWin = new RegWin { ID = "Main", ProcessName = "crm", TitleBarText = "Customer.*", TitleBarIncludesRegex = true };
            appspace.RegWins.Add(regWin);
            regWin.Snippets.Add(new Snippet { ID = "Name", Path = "(Root)//Edit[Name='Name']" });
            regWin.Markers.Add(new Marker { ID = "Form", Path = "(Root)//Pane" });

            XModel xmodel = new XModel { ID = "Person", URL = "http://example.test/xmodels/Person" };
            xmodel.AddElement("Name", "Full name", null, false);
            Mapping mapping = Mapping.FromXModel(xmodel);
            regWin.Mappings.Add(mapping);
            mapping.GetMappingElementByID("Name").Binding = new BindingSnippet(regWin.Snippets["Name"].Key);
            return appspace;
        }

        [Fact]
        public void SavedAppspaceLoadsWithItsPartsBoundAndAddressableByKey()
        {
            string xml = Serializers.AppspaceSerializer.SerializeToString(CreateAppspace());
            Appspace loaded = Serializers.AppspaceSerializer.DeserializeFromString(xml);

            RegWin regWin = loaded.GetRegWinByKey("http://example.test/appspaces/Crm/Main");
            Assert.NotNull(regWin);
            Assert.Same(loaded, regWin.BoundToAppspace);
            Assert.True(regWin.TitleBarIncludesRegex);
            Assert.Same(regWin, regWin.Snippets["Name"].BoundToRegWin);
            Assert.Same(regWin.Snippets["Name"], regWin.GetSnippetByKey("http://example.test/appspaces/Crm/Main/Name"));
            Assert.Same(regWin, regWin.Markers["Form"].BoundToRegWin);

            Mapping mapping = regWin.GetMappingByID("Person");
            Assert.Same(regWin, mapping.BoundToRegWin);
            Assert.Equal("http://example.test/xmodels/Person", mapping.URI);
            Assert.Equal("http://example.test/appspaces/Crm/Main/Name", mapping.GetMappingElementByID("Name").Binding.Key);
        }

        [Fact]
        public void RenamingASnippetUpdatesTheMappingBindingsThatUseIt()
        {
            Appspace appspace = CreateAppspace();
            RegWin regWin = appspace.RegWins["Main"];

            regWin.Snippets["Name"].ID = "FullName";

            Assert.Equal("http://example.test/appspaces/Crm/Main/FullName", regWin.GetMappingByID("Person").GetMappingElementByID("Name").Binding.Key);
        }

        [Fact]
        public void RenamingASnippetLeavesBindingsToOtherSnippetsAloneAndRenamingTheAppspaceMovesThem()
        {
            Appspace appspace = CreateAppspace();
            RegWin regWin = appspace.RegWins["Main"];
            regWin.Snippets.Add(new Snippet { ID = "NameFirst", Path = "(Root)//Edit[Name='First']" });
            BindingSnippet binding = new BindingSnippet(regWin.Snippets["NameFirst"].Key);
            regWin.GetMappingByID("Person").GetMappingElementByID("Name").Binding = binding;

            regWin.Snippets["Name"].ID = "FullName";
            Assert.Equal("http://example.test/appspaces/Crm/Main/NameFirst", binding.Key);

            appspace.ID = "Crm2";
            Assert.Equal("http://example.test/appspaces/Crm2/Main/NameFirst", binding.Key);
        }

        [Fact]
        public void AnItemBoundToOneWindowCannotBeAddedToAnother()
        {
            Appspace appspace = CreateAppspace();
            RegWin other = new RegWin { ID = "Other" };
            appspace.RegWins.Add(other);

            Snippet snippet = appspace.RegWins["Main"].Snippets["Name"];

            Assert.ThrowsAny<System.Exception>(() => other.Snippets.Add(snippet));
            appspace.RegWins["Main"].Snippets.Remove(snippet);
            other.Snippets.Add(snippet);
            Assert.Same(other, snippet.BoundToRegWin);
        }

        [Fact]
        public void AClonedWindowStaysInItsAppspaceWithCopiesOfItsParts()
        {
            Appspace appspace = CreateAppspace();
            RegWin main = appspace.RegWins["Main"];

            RegWin clone = (RegWin)main.Clone();
            clone.ID += "_CLONE";

            Assert.Same(appspace, clone.BoundToAppspace);
            Assert.Same(clone, appspace.RegWins["Main_CLONE"]);
            Assert.Equal("http://example.test/appspaces/Crm/Main_CLONE/Name", clone.Snippets["Name"].Key);
            Assert.NotSame(main.Snippets["Name"], clone.Snippets["Name"]);
        }

        [Fact]
        public void ASnippetWithoutAConnectorSaysSoInsteadOfThrowing()
        {
            RegWin regWin = CreateAppspace().RegWins["Main"];
            regWin.Window = new Win32Window(new IntPtr(1));   // found: no call reads the window before the connector
            Snippet snippet = regWin.Snippets["Name"];
            snippet.IsComplex = true;   // no screen link, so Confirm reaches the connector too
            string data, message;
            Dictionary<string, Dictionary<string, string>> output;

            Assert.False(snippet.Extract(out data, out message));
            Assert.Equal("Invalid connector or connector not compiled", message);
            Assert.False(snippet.Confirm("x", out message));
            Assert.Equal("Invalid connector or connector not compiled", message);
            Assert.False(snippet.Connect(null, out output, out message));
            Assert.Equal("Invalid connector or connector not compiled", message);
            Assert.Equal(0, snippet.GetPasteTimeout());
            Assert.False(snippet.IsExtractAllowed || snippet.IsPasteAllowed);
        }

        [Fact]
        public void AUniqueListRefusesARangeThatHoldsAnItemTwice()
        {
            Appspace appspace = new Appspace();
            RwEvent rwEvent = new RwEvent();
            Win32Window window = new Win32Window(new IntPtr(7));
            NodeLink link = (NodeLink)FormatterServices.GetUninitializedObject(typeof(NodeLink));   // no accessibility here to build one

            Assert.Throws<NotSupportedException>(() => AppspaceCollection.Unique(new AppspaceCollection()).AddRange(new[] { appspace, appspace }));
            Assert.Throws<NotSupportedException>(() => AppspaceCollection.Unique(new AppspaceCollection()).AddRange(new AppspaceCollection(new[] { appspace, appspace })));
            Assert.Throws<NotSupportedException>(() => RwEventCollection.Unique(new RwEventCollection()).AddRange(new[] { rwEvent, rwEvent }));
            Assert.Throws<NotSupportedException>(() => RwEventCollection.Unique(new RwEventCollection()).AddRange(new RwEventCollection(new[] { rwEvent, rwEvent })));
            Assert.Throws<NotSupportedException>(() => Win32WindowCollection.Unique(new Win32WindowCollection()).AddRange(new[] { window, new Win32Window(window.hWnd) }));
            Assert.Throws<NotSupportedException>(() => Win32WindowCollection.Unique(new Win32WindowCollection()).AddRange(new Win32WindowCollection(new[] { window, window })));
            Assert.Throws<NotSupportedException>(() => NodeLinkCollection.Unique(new NodeLinkCollection()).AddRange(new[] { link, link }));
            Assert.Throws<NotSupportedException>(() => NodeLinkCollection.Unique(new NodeLinkCollection()).AddRange(new NodeLinkCollection(new[] { link, link })));
        }

        [Fact]
        public void TheOptionsButtonStyleSelectsTheWindowsLocationOfThatPlace()
        {
            RegWin regWin = new RegWin { ID = "Main" };
            regWin.MagicButtonConfig = new MagicButtonConfig(new[]
            {
                new MagicButtonLocation(ButtonAnchorLocations.TopRightInside, 5, 6),
                new MagicButtonLocation(ButtonAnchorLocations.RightTop, 7, 8)
            }, false, false);

            MagicButtonLocation right = regWin.GetPreferredMagicButtonSetting(ButtonAnchorLocations.Right);
            MagicButtonLocation titlebar = regWin.GetPreferredMagicButtonSetting(ButtonAnchorLocations.Titlebar);
            MagicButtonLocation top = regWin.GetPreferredMagicButtonSetting(ButtonAnchorLocations.Top);

            Assert.Equal(7, right.OffsetX);
            Assert.Equal(5, titlebar.OffsetX);
            Assert.Same(regWin.MagicButtonConfig.Locations[0], top);
        }

        [Fact]
        public void AWindowsDefaultButtonLocationsSitAtTheirAnchorsAndMoveWithTheWindow()
        {
            MagicButtonLocation[] locations = new MagicButtonConfig().Locations;   // top, right, title bar
            Size size = new Size(25, 25);   // no button images loaded: the size the buttons then take
            Rectangle window = new Rectangle(100, 200, 400, 300);
            Size frame = SystemInformation.FrameBorderSize;

            // Above the window with its right edge on the window's; beside the window at the top of its right edge; in
            // the title bar left of the three caption buttons, centred in the caption's height.
            Assert.Equal(new Rectangle(475, 175, 25, 25), locations[0].GetButtonBounds(window, size));
            Assert.Equal(new Rectangle(500, 200, 25, 25), locations[1].GetButtonBounds(window, size));
            Assert.Equal(new Rectangle(500 - frame.Width - 3 * SystemInformation.CaptionButtonSize.Width - 25,
                200 + frame.Height + (SystemInformation.CaptionHeight - 25) / 2, 25, 25), locations[2].GetButtonBounds(window, size));

            window.Offset(50, -60);
            Assert.Equal(new Rectangle(525, 115, 25, 25), locations[0].GetButtonBounds(window, size));
        }
    }
}
