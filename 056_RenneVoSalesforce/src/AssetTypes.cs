namespace RenneVo.Salesforce
{
    /// <summary>
    /// Asset kinds kept on the server; the record's type field holds the member's name.
    /// </summary>
    public enum AssetTypes
    {
        Action,
        Appspace,
        XModel,
        Block
    }
}
