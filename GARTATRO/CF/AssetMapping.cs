using System.Data;
using System.Web;
using Newtonsoft.Json;

namespace GARTATRO.CF
{
    /// <summary>
    /// ~/configuration/AssetMapping/getJson.aspx: the device mappings (SNMP OID -> asset type and model) as JSON,
    /// one object a mapping with the asset type's name and icon, for the table of the asset mapping page.
    /// </summary>
    public static class AssetMapping
    {
        public static void Load()
        {
            var context = HttpContext.Current;
            DataTable mappings = DB.ExecuteDataset("SELECT tsysOIDLookup.OID, tsysOIDLookup.AssetType, tsysAssetTypes.AssetTypename, " +
                "tsysAssetTypes.AssetTypeIcon16, tsysOIDLookup.Model FROM tsysOIDLookup LEFT OUTER JOIN tsysAssetTypes " +
                "ON tsysAssetTypes.AssetType = tsysOIDLookup.AssetType ORDER BY tsysOIDLookup.OID");

            context.Response.ContentType = "application/json";
            context.Response.Write(JsonConvert.SerializeObject(mappings));
        }
    }
}
