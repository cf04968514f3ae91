using System;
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
    public void SubstringStepsCutTheSameTextInTheWizardAndInTheGeneratedConnector()
    {
        var appspace = new Appspace { ID = "Tests" };
        var regWin = new RegWin { ID = "Main" };
        appspace.RegWins.Add(regWin);
        using (var wizard = new CWizForm { RegWin = regWin })
        {
            var delimiters = new ProcessSubstringDelimiterExtract(wizard);
            delimiters.StartCopyingAt.Delimiter = ":";
            delimiters.EndCopyingAt.Delimiter = ";";
            wizard.ExtractStrategy = new ExtractStrategyAccessibleValue(wizard);
            wizard.ExtractProcess = delimiters;
            wizard.PasteStrategy = new PasteStrategyAccessibleChecked(wizard);
            wizard.PasteProcess = new ProcessSubstringPositionPaste(wizard) { Direction = ProcessSubstringPosition.DirectionEnum.RightToLeft };
            wizard.MacroStrategy = new MacroStrategyNone(wizard);
            wizard.Identity = new IdentityCWizItem(wizard) { ConnectorID = "Generated" };

            var connector = new Connector { Code = wizard.Identity.GetCode() };
            connector.Compile();
            Assert.True(connector.IsValid, connector.Code);
            Type generated = connector.Runtime.GetType();

            // The field between the two delimiters, trimmed as the step's Trim setting says.
            Assert.Equal("John Smith", delimiters.Perform("Name: John Smith; Age: 42"));
            Assert.Equal(" John Smith", generated.GetMethod("FindSubstring").Invoke(null, new object[] { "Name: John Smith; Age: 42", 1, ":", 1, false, 1, ";", 1, false }));
            // Right to left from the last character (position 0) with length -1: the whole text.
            Assert.Equal("ABCDEFG", ProcessSubstringPosition.Substring("ABCDEFG", 0, -1, ProcessSubstringPosition.DirectionEnum.RightToLeft));
            object rightToLeft = Enum.Parse(generated.GetNestedType("DirectionEnum"), "RightToLeft");
            Assert.Equal("ABCDEFG", generated.GetMethod("Substring").Invoke(null, new object[] { "ABCDEFG", 0, -1, rightToLeft }));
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
