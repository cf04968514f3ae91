using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using RenneVo.Core;
using RenneVo.Core.Scripting.Actions;
using RenneVo.Core.StringTransformer;
using RenneVo.Scripting.Actions;
using RenneVo.Scripting.Utilities;
using Xunit;

namespace Core.Tests
{
    public class ScriptingApiTests
    {
        [Fact]
        public void AddressAndNameParsersSplitTheParts()
        {
            var address = new AddressParser("12 Main St|Apt 4||Springfield, IL 62704|USA", "|");
            Assert.Equal("12 Main St", address.Line1);
            Assert.Equal("Apt 4", address.Line2);
            Assert.Equal("Springfield", address.City);
            Assert.Equal("IL", address.State);
            Assert.Equal("62704", address.Zip);
            Assert.Equal("USA", address.Country);

            var name = new PersonNameParser("John Paul Smith Jr");
            Assert.Equal(new[] { "John", "Paul", "Smith" }, new[] { name.First, name.Middle, name.Last });
            var reversed = new PersonNameParser("Smith, John Paul");
            Assert.Equal(new[] { "John", "Paul", "Smith" }, new[] { reversed.First, reversed.Middle, reversed.Last });
        }

        [Fact]
        public void ATransformerStoredAsXmlTransformsTheSameWay()
        {
            var serializer = Serializers.TransformerSerializer;
            var strip = new TransformerStrip { Chars = "$," };
            var regex = new TransformerTransformRegex { Regex = @"(\d+)\.(\d+)", OutputTemplate = "{1} dollars {2} cents" };

            var pipeline = new Pipeline();
            pipeline.Add(serializer.DeserializeFromString(serializer.SerializeToString(strip)));
            pipeline.Add(serializer.DeserializeFromString(serializer.SerializeToString(regex)));

            var data = "$1,234.05";
            foreach (var t in pipeline)
                data = t.Perform(data);
            Assert.Equal("1234 dollars 05 cents", data);
            Assert.Equal("", regex.Perform("no digits"));
        }

        [Fact]
        public void EncryptedActionParametersSurviveAReloadWithoutPlainText()
        {
            var actionKey = "http://rennevo.com/actions/Test" + Guid.NewGuid().ToString("N");
            var saved = RxRegistry.CurrentUser.GetValue("ActionParameters");
            try
            {
                ActionParameterStorage.Current.SetValue(actionKey, "Password", "s3cret-value", true);
                ActionParameterStorage.Current.SetValue(actionKey, "User", "jdoe", false);

                var reloaded = ActionParameterStorage.Load();
                Assert.Equal("s3cret-value", reloaded.GetValue(actionKey, "Password", null));
                Assert.Equal("jdoe", reloaded.GetValue(actionKey, "User", null));
                Assert.Equal("none", reloaded.GetValue(actionKey, "Other", "none"));
                Assert.DoesNotContain("s3cret-value", (string)RxRegistry.CurrentUser.GetValue("ActionParameters"));
            }
            finally
            {
                // The user's own stored parameters are put back.
                if (saved == null) RxRegistry.CurrentUser.DeleteValue("ActionParameters", false);
                else RxRegistry.CurrentUser.SetValue("ActionParameters", saved);
            }
        }

        [Fact]
        public void PasswordParametersAreEncryptedInTheirXml()
        {
            var parameter = new ActionParameter("Password", "Login password", "hunter2", new ParameterFormatterPassword());
            var serializer = new XmlSerializer(typeof(ActionParameter), ParameterFormatter.GetAllTypes());
            var writer = new StringWriter();
            serializer.Serialize(writer, parameter);

            Assert.DoesNotContain("hunter2", writer.ToString());
            var loaded = (ActionParameter)serializer.Deserialize(new StringReader(writer.ToString()));
            Assert.Equal("hunter2", loaded.Value);
        }

        class OneAppspace : IAppspaceCache
        {
            readonly Appspace _appspace;
            public OneAppspace(Appspace appspace) { _appspace = appspace; }
            public bool IsCached(string uri) => true;
            public Appspace GetAppspace(string uri) => _appspace;
            public Appspace[] GetAppspaces() => new[] { _appspace };
        }

        /// <summary>
        /// An action's registered window, MyCRM started from bin/Samples (the scanner leaves out this process's own
        /// windows), placed, maximized, minimized, brought back and focused through RegWinInfo and WindowInfo.
        /// </summary>
        [Fact]
        public void AScriptPlacesAndFocusesItsRegisteredWindow()
        {
            var appspace = new Appspace { ID = "Crm" };
            appspace.RegWins.Add(new RegWin { ID = "Main", TitleBarText = "My CRM" });
            var context = (ActionContext)Activator.CreateInstance(typeof(ActionContext), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { new OneAppspace(appspace), new ActionEngine(new RenneVo.Core.Action()) }, null);
            var start = new ProcessStartInfo("mono", "Samples/RenneVo.MyCRM.exe") { WorkingDirectory = InProgram.Bin, UseShellExecute = false };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var crm = Process.Start(start))
            {
                try
                {
                    RegWinInfo regWin = context.GetRegisteredAppspaces()[0].GetRegWin("Main");
                    Assert.True(context.WaitForRegWin(regWin, 20));
                    var window = new WindowInfo(appspace.RegWins["Main"].Window.HWnd);
                    Assert.False(regWin.IsForegound);
                    window.SetFocus();
                    Assert.True(regWin.IsForegound);

                    regWin.SetPosition(new Point(40, 50), new Size(500, 400));
                    Assert.Equal(new Rectangle(40, 50, 500, 400), regWin.GetPosition());
                    Assert.Equal(new Rectangle(0, 0, 500, 400), window.GetClientRectangle());

                    regWin.Maximize();
                    Assert.True(regWin.IsMaximized);
                    Assert.Equal(Screen.PrimaryScreen.Bounds.Size, window.GetClientRectangle().Size);
                    Assert.Equal(new Rectangle(40, 50, 500, 400), window.GetWindowRectangle());
                    regWin.Normalize();
                    Assert.False(regWin.IsMaximized);
                    Assert.Equal(new Rectangle(0, 0, 500, 400), window.GetClientRectangle());

                    regWin.Minimize();
                    Assert.True(regWin.IsMinimized);
                    Assert.False(regWin.IsForegound);
                    regWin.BringToFront();
                    Assert.False(window.Minimized);
                    Assert.True(window.IsVisible);
                    Assert.True(regWin.IsForegound);
                }
                finally
                {
                    crm.Kill();
                }
            }
        }

        [Fact]
        public void EditItemsRejectValuesOutsideTheirRules()
        {
            var number = new EditItemInt("Count", "How many", 5, true, 1, 10);
            Assert.False(number.IsError);
            number.Value = "11";
            Assert.True(number.IsError);
            Assert.Equal("Number must be in range 1 to 10", number.ErrorMessage);

            var mandatory = new EditItemText("Name", "Your name", "");
            Assert.True(mandatory.IsError);
            Assert.Equal("This item is mandatory", mandatory.ErrorMessage);

            var zip = new EditItemRegex("Zip", "Zip code", "abc", false, @"^\d{5}$", "Five digits");
            Assert.True(zip.IsError);
            Assert.Equal("Five digits", zip.ErrorMessage);
            zip.Value = "";
            Assert.False(zip.IsError);

            var password = new EditItemPassword("Password", "", "abc", true, 6);
            Assert.True(password.IsError);
        }

        [Fact]
        public void SubstringTransformersCopyTheWholeSpanTheyName()
        {
            var between = new TransformerSubstringDelimiter();
            between.StartCopyingAt.Delimiter = ":";
            between.EndCopyingAt.Delimiter = ";";
            Assert.Equal("John", between.Perform("Name: John ; Age: 42"));

            var toEnd = new TransformerSubstringDelimiter();
            toEnd.StartCopyingAt.Delimiter = "=";
            toEnd.EndCopyingAt.Delimiter = "{end}";
            Assert.Equal("42", toEnd.Perform("id=42"));

            var fromRight = new TransformerSubstringPosition { Direction = TransformerSubstringPosition.DirectionEnum.RightToLeft, StartPosition = 0, Length = 0 };
            Assert.Equal("ABCDEFG", fromRight.Perform("ABCDEFG"));
        }

        [Fact]
        public void ReplacingAPipelineStepKeepsItsPlace()
        {
            var pipeline = new Pipeline();
            pipeline.Add(new TransformerStrip { Chars = "$" });
            pipeline.Add(new TransformerStrip { Chars = "," });
            pipeline.Add(new TransformerReplace { Target = " ", ReplaceWith = "" });
            pipeline.CurrentIndex = 1;

            var replacement = new TransformerStrip { Chars = "." };
            pipeline.Replace(replacement);
            Assert.Same(replacement, pipeline[1]);
            Assert.Equal(3, pipeline.Count);
        }

        [Fact]
        public void ATextPartAddedAgainTakesItsNewPlace()
        {
            var definition = new TextParsingDefinition("John Smith");
            definition.Add("Name", 0, 4, null);
            definition.Add("Name", 5, 5, null);
            Assert.Equal("Smith", definition.GetValue("Name"));
        }
    }
}
