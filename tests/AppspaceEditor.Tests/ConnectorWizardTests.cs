using RenneVo.AppspaceEditor.ConnectorWizard;
using RenneVo.Core;
using Xunit;

public class ConnectorWizardTests
{
    [Fact]
    public void WizardChoicesGenerateAConnectorThatCompiles()
    {
        var appspace = new Appspace { ID = "Tests" };
        var regWin = new RegWin { ID = "Main" };
        appspace.RegWins.Add(regWin);
        using (var wizard = new CWizForm { RegWin = regWin })
        {
            wizard.ExtractStrategy = new ExtractStrategyAccessibleValue(wizard);
            wizard.ExtractProcess = new ProcessSubstringPositionExtract(wizard);
            wizard.PasteStrategy = new PasteStrategyAccessibleChecked(wizard);
            wizard.PasteProcess = new ProcessDictionaryPaste(wizard);
            wizard.MacroStrategy = new MacroStrategyNone(wizard);
            wizard.Identity = new IdentityCWizItem(wizard) { ConnectorID = "Generated" };

            var connector = new Connector { Code = wizard.Identity.GetCode() };
            connector.Compile();

            Assert.True(connector.IsValid, connector.Code);
        }
    }

    [Fact]
    public void USStateTurnsNamesAndCodesIntoTheChosenFormAndLeavesOthers()
    {
        Assert.Equal("NY", ProcessTransformUSState.TransformUSState(" new york ", true));
        Assert.Equal("New York", ProcessTransformUSState.TransformUSState("ny", false));
        Assert.Equal("Nowhere", ProcessTransformUSState.TransformUSState("Nowhere", true));
    }
}
