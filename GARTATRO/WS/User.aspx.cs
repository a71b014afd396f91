/*
 * Builds the data for one directory user's detail page, identified by the request's username and
 * an optional userdomain. It returns the results through out and ref parameters, so the page's own
 * Load handler has to call this first and bind the tables afterwards. It checks the user's custom
 * picture and removes any leftover temporary capture. It then loads the stored AD record, logon
 * computers, the action lists and path, asset relations, group memberships, manager and direct
 * reports, and the helpdesk account. When the helpdesk is enabled, it also loads the tickets the
 * current viewer may see for that account.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.IO;
using System.Drawing.Imaging;
using GARTATRO.Enums;


namespace GARTATRO.WS
{
    public static class Useraspx
    {
        /// <summary>
        /// Page_ load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void Load(object sender, System.EventArgs e, out DataTable dsAdvanced, out DataTable dsBasic,
            out string actionpath, out DataTable dsuser, out DataTable logoncomputers, HtmlHead header,
            ref DataTable dsAssetUserRelations, ref bool existsInDatabase, ref DataTable dsADgroups,
            ref DataTable manager,
            ref DataTable underlings, ref DataTable hduserdata, ref DataTable tickets, ref bool customimg)
        {
            var context = HttpContext.Current;
            // The domain falls back to the machine's AD domain, or to the machine name outside a
            // domain, so local accounts are still looked up by a non-null domain.
            string userdomain = context.Request["userdomain"] ??
                                (NetUtil.IsInDomain() ? NetUtil.GetDomain() : Environment.MachineName);
            HttpServerUtility server = context.Server;

            // The picture path is built as userpictures/domain/username and has no extension, so
            // the checks below append ".jpg" or "(temp).jpg" to it.
            string userPicturePath = server.MapPath("~/" + General.CombinePath("userpictures", userdomain, context.Request["username"]));
            customimg = File.Exists(userPicturePath + ".jpg");
            //remove temp captures
            if (File.Exists(userPicturePath + "(temp).jpg"))
            {
                File.Delete(userPicturePath + "(temp).jpg");
            }

            string sqlstring = "SELECT tblADusers.*, tblADObjects.LastScanned, Lastchanged FROM  tblADusers LEFT OUTER JOIN tblADObjects ON tblADusers.ADObjectID = tblADObjects.ADObjectID WHERE (tblADusers.Username = @username) AND (tblADusers.Userdomain = @userdomain)";
            dsuser = DB.ExecuteDataset(sqlstring, true, DB.NewDBParameter("@username", context.Request["username"]), DB.NewDBParameter("@userdomain", userdomain));
            logoncomputers = DB.ExecuteObject("Web50searchuserlogon", true, DB.NewDBParameter("@username", context.Request["username"]),
                DB.NewDBParameter("@userdomain", userdomain));
            dsBasic = DB.ExecuteObject("Web50userActionsB", true);
            dsAdvanced = DB.ExecuteObject("Web50userActionsA", true);
            var sysconfig = DB.ExecuteDataset("SELECT      TOP 1 Actionpath  FROM          TsysConfig", true);
            // Assumes TsysConfig holds at least one row; Rows[0] throws on an empty table.
            actionpath = sysconfig.Rows[0]["actionpath"].ToString();
            // Forces a trailing backslash so callers can append a file name directly, for example
            // "C:\Actions" becomes "C:\Actions\".
            if (Strings.Right(actionpath, 1) != @"\")
            {
                actionpath = actionpath + @"\";
            }

            // An unknown user still gets a placeholder row holding only the name and domain, so
            // the title line and every later Rows[0] read work, while existsInDatabase tells the
            // page that no scanned data exists.
            if (dsuser.Rows.Count == 0)
            {
                existsInDatabase = false;
                DataRow dr = dsuser.NewRow();
                dr["username"] = context.Request["username"];
                dr["userdomain"] = userdomain;
                dsuser.Rows.Add(dr);
            }
            else
            {
                existsInDatabase = true;
            }
            // The title is HTML-encoded because both parts come straight from the request when the
            // user isn't stored.
            header.Title = HttpUtility.HtmlEncode(dsuser.Rows[0]["userdomain"] + "\\" + dsuser.Rows[0]["username"]);

            string sqlstring1 = "SELECT TOP 100000 tblAssetUserRelations.RelationID, tblAssetUserRelations.Comments, tblAssetUserRelations.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 AS icon, tsysAssetRelationTypes.ReverseName AS Type, tsysAssetRelationTypes.RelationTypeIcon16 AS iconType, tblAssetUserRelations.StartDate FROM tsysAssetRelationTypes INNER JOIN tblAssetUserRelations INNER JOIN tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType ON tblAssetUserRelations.AssetID = tblAssets.AssetID ON tsysAssetRelationTypes.RelationTypeID = tblAssetUserRelations.Type WHERE tblAssetUserRelations.Username=@username AND tblAssetUserRelations.Userdomain=@domain ORDER BY tblAssetUserRelations.StartDate ASC";

            dsAssetUserRelations = DB.ExecuteDataset(sqlstring1, true, DB.NewDBParameter("@username", context.Request["username"]), DB.NewDBParameter("@domain", userdomain));

            // COALESCE shows the group's sAMAccountName when no tblADGroups row supplies a
            // friendly name.
            dsADgroups = DB.ExecuteDataset(@"SELECT  COALESCE(tblADGroups.name, tblADObjects_1.sAMAccountName)  AS groupname, tblADObjects_1.ADObjectID AS id,
tblADGroups.Description
FROM tblADMembership 
INNER JOIN tblADObjects ON tblADMembership.ChildAdObjectID = tblADObjects.ADObjectID 
INNER JOIN tblADObjects AS tblADObjects_1 ON tblADMembership.ParentAdObjectID = tblADObjects_1.ADObjectID 
INNER JOIN tblADusers ON tblADObjects.ADObjectID = tblADusers.ADObjectID
left outer join tblADGroups on tblADGroups.ADObjectID=tblADObjects_1.ADObjectID 
                    WHERE (tblADusers.Userdomain = @p1) AND (tblADusers.Username = @p2)  ORDER BY groupname", true,
                DB.NewDBParameter("@p1", userdomain), DB.NewDBParameter("@p2", context.Request["username"]));
            // Finds the row whose ADObjectID equals this user's ManagerADObjectId, giving zero
            // rows or one manager row.
            manager =
                DB.ExecuteDataset(@"SELECT tblADusers.Username, tblADusers.Userdomain, tblADusers.Displayname FROM tblADusers INNER JOIN
                                        tblADusers AS tblADusers_1 ON tblADusers.ADObjectID = tblADusers_1.ManagerADObjectId
                                        WHERE (tblADusers_1.Userdomain = @userdomain) AND (tblADusers_1.Username = @username)", true,
                    DB.NewDBParameter("@username", context.Request["username"]), DB.NewDBParameter("@userdomain", userdomain));


            // The reverse of the manager join: every user whose ManagerADObjectId points at this
            // user, sorted by display name.
            underlings =
                DB.ExecuteDataset(@"SELECT tblADusers_1.Username, tblADusers_1.Userdomain, tblADusers_1.Displayname FROM tblADusers INNER JOIN
                                            tblADusers AS tblADusers_1 ON tblADusers.ADObjectID = tblADusers_1.ManagerADObjectId
                                            WHERE (tblADusers.Username = @username) AND (tblADusers.Userdomain = @userdomain) ORDER BY tblADusers_1.Displayname",
                    true, DB.NewDBParameter("@username", context.Request["username"]), DB.NewDBParameter("@userdomain", userdomain));

            hduserdata = DB.ExecuteDataset("SELECT htblusers.* FROM htblusers WHERE username = @p1 AND userdomain = @p2", true, DB.NewDBParameter("@p1", context.Request["username"]), DB.NewDBParameter("@p2", userdomain));
            // Tickets are only read when the user has a helpdesk account and the helpdesk setup
            // flag is off; otherwise tickets keeps whatever value the caller passed in.
            if ((hduserdata.Rows.Count > 0) &&
                (!((bool)((DataTable)context.Application["hdsetup"]).Rows[0]["disablehelpdesk"])))
            {
                // A non-agent only sees tickets when viewing their own account: ones they raised
                // plus ones they are linked to through htblticketuserrelation, excluding spam.
                if ((User.Current().IsAgent() == false) &&
                    (hduserdata.Rows[0]["userid"].ToString() == User.Current().UserID.ToString()))
                {
                    tickets =
                        DB.ExecuteDataset(
                            @"SELECT * FROM htblticket WHERE (fromuserid = @p1 OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1)) AND spam <> 1 ORDER by date DESC",
                            true, DB.NewDBParameter("@p1", hduserdata.Rows[0]["userid"]));
                }
                else if (User.Current().IsAgent())
                {
                    // Agents without AccessAllTickets get the team join and an extra filter, so
                    // they see a ticket only if one of its teams is theirs, it is assigned to
                    // them, or they raised it.
                    bool restrictedAccess = !User.Current().IsInRole(Permission.AccessAllTickets);
                    tickets =
                        DB.ExecuteDataset(@"SELECT htblticket.* FROM htblticket " + (restrictedAccess ? "INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid " : "") +
                        "WHERE (htblticket.fromuserid = @p1 OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1)) AND htblticket.spam <> 1 " + (restrictedAccess ? "AND (htblticketteam.teamid IN(SELECT teamid FROM htblagentteam WHERE agentid = @aid) OR htblticket.agentid = @aid OR htblticket.fromuserid = @uid) " : "") + "ORDER by date DESC", true, DB.NewDBParameter("@p1", hduserdata.Rows[0]["userid"]),
                        DB.NewDBParameter("@aid", User.Current().AgentID), DB.NewDBParameter("@uid", User.Current().UserID));
                }
                else
                {
                    // A non-agent viewing someone else's account gets an empty table, not the
                    // caller's value.
                    tickets = new DataTable();
                }
            }
        }
    }
}
