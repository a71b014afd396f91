using System.Data;
using System.Web;

namespace GARTATRO
{
    /// <summary>
    /// The asset an asset page shows (?AssetID of the request), as the tab ~/AssetTickets.aspx reads it:
    /// Current() for the request's asset, SelectTickets() for the helpdesk tickets linked to it (htblticketasset).
    /// </summary>
    public class Asset
    {
        public int AssetID;

        public static Asset Current()
        {
            Asset asset = new Asset();
            int.TryParse(HttpContext.Current.Request["AssetID"], out asset.AssetID);
            return asset;
        }

        /// <summary>The asset's tickets, newest first, with their type, state and the user who sent them.</summary>
        public DataTable SelectTickets()
        {
            return DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.date, htblticket.subject, htbltickettypes.typename, htbltickettypes.icon,
                htblticketstates.statename, htblticketstates.color, htblusers.name, htblusers.username AS hdusername, htblusers.userdomain AS hduserdomain
                FROM htblticketasset INNER JOIN htblticket ON htblticket.ticketid = htblticketasset.ticketid
                LEFT OUTER JOIN htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid
                LEFT OUTER JOIN htblticketstates ON htblticketstates.ticketstateid = htblticket.ticketstateid
                LEFT OUTER JOIN htblusers ON htblusers.userid = htblticket.fromuserid
                WHERE htblticketasset.assetid = @assetid ORDER BY htblticket.date DESC", DB.NewDBParameter("@assetid", AssetID));
        }
    }
}
