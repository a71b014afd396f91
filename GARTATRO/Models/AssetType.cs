namespace GARTATRO.Models
{
    /// <summary>
    /// Type numbers the code compares with: Windows is asset type -1 (tblAssets.Assettype), user
    /// is the type of a user in the quick search results (type 4, as goto.aspx reads it).
    /// </summary>
    public enum AssetType
    {
        Windows = -1,
        user = 4
    }
}
