namespace RenneVo.Core
{
    // Element types named only by the typed collection interfaces in DataTypes.cs (IParticipantList,
    // IPathItemList, IPathSubstitutionList, INodeDebugList); no code creates or reads them.

    public class Participant
    {
    }

    public class PathItem
    {
    }

    public class PathSubstitution
    {
    }

    public class DebugNode
    {
    }
}
