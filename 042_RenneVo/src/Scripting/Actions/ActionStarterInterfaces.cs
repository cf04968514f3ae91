namespace RenneVo.Scripting.Actions
{
    /// <summary>
    /// Base of the IStartBy* interfaces: marks an action runtime as startable by one or more triggers.
    /// </summary>
    public interface IActionStarter
    {
    }

    /// <summary>
    /// Marks an action runtime whose appspace wizard must also create the wizard's connectors.
    /// </summary>
    public interface IRequiresWizardConnectors
    {
    }
}
