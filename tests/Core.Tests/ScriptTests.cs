using System;
using System.IO;
using RenneVo.Core;
using RenneVo.Scripting.Connectors;
using Xunit;

namespace Core.Tests
{
    public class ScriptTests
    {
        [Fact]
        public void AConnectorScriptCompilesIntoItsRuntime()
        {
            Connector connector = new Connector();
            connector.Code =
                "using RenneVo.Scripting.Connectors;\n" +
                "namespace Test { public class PlainText : ConnectorRuntime { public override string GetDescription() { return \"Plain text\"; } } }\n";

            ScriptError[] errors;
            Assert.True(connector.Compile(out errors));
            Assert.Empty(errors);
            Assert.True(connector.IsValid);
            Assert.NotNull(connector.Runtime);
            Assert.Equal("Plain text", connector.Description);
        }

        [Fact]
        public void CompileErrorsAndWrongBaseTypesAreReported()
        {
            Connector broken = new Connector();
            broken.Code = "namespace Test { public class Broken { int x = ; } }";
            ScriptError[] errors;
            Assert.False(broken.Compile(out errors));
            Assert.NotEmpty(errors);
            Assert.False(broken.IsValid);

            Connector notAConnector = new Connector();
            notAConnector.Code = "namespace Test { public class Other { } }";
            Assert.False(notAConnector.Compile(out errors));
            Assert.Equal("RXC5002", errors[0].ErrorNumber);
        }

        [Fact]
        public void APasteConfirmationComparesWhatItsNameKeeps()
        {
            Assert.True(ConnectorRuntime.ConfirmIgnoreCaseLetterDigitOnly("ab-12 c", "AB12C"));
            Assert.False(ConnectorRuntime.ConfirmIgnoreCaseLetterDigitOnly("ab-12 c", "AB13C"));
        }

        [Fact]
        public void AConnectorThatCannotBeWrittenFailsItsSave()
        {
            // A description cut in the middle of an emoji: XML cannot hold its lone surrogate.
            Connector connector = new Connector { ID = "Cut", Description = "Names \ud83d\ude00".Substring(0, 7) };
            string file = Path.GetTempFileName();
            try
            {
                Assert.Throws<InvalidOperationException>(() => Connector.SerializeIntoFile(file, connector));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
