using RenneVo.Extensibility;
using Xunit;

namespace CoreUi.Tests
{
    public class AppspaceWizardTests
    {
        [Fact]
        public void TheExtensibilityFactoryCreatesTheWizardOnItsLoadingPage()
        {
            IAppspaceWizard wizard = AppspaceWizardFactory.Create();

            Assert.IsType<RenneVo.Core.AppspaceWizard.AppspaceWizardControl>(wizard.GetControl());
            Assert.Equal(0, wizard.Step);
            Assert.False(wizard.IsBackEnabled);
            Assert.False(wizard.IsNextEnabled);
        }
    }
}
