using System.Data;

namespace GARTATRO.CF
{
    /// <summary>
    /// ~/configuration/RelationalMapping/Default.aspx: the relation types between assets (tsysAssetRelationTypes);
    /// the built-in ones (Standard = 1) are shown locked.
    /// </summary>
    public static class RelationalMapping
    {
        public static void Load(ref DataTable relationTypes)
        {
            relationTypes = DB.ExecuteDataset("SELECT RelationTypeID, Name, ReverseName, RelationTypeIcon10, RelationTypeIcon16, Standard " +
                "FROM tsysAssetRelationTypes ORDER BY Standard DESC, Name");
        }
    }
}
