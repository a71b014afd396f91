/*
 * Handles an Ajax request that replaces the whole member list of one role. It reads the role id
 * and a "|||"-separated member string from the request, then deletes the role's rows and inserts
 * one row per member inside a single transaction. After that it refreshes the role and writes a
 * JSON result. The result holds an HTML-encoded preview of at most three members plus "...", and
 * an Emsg flag; on any exception it carries the exception message with Error set instead.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;

#endregion

namespace GARTATRO.CF
{
    public partial class HelpdeskUsersActions
    {
        #region Ajax functions

        public static void ChangeMembers()
        {
            var page = (Page)HttpContext.Current.Handler;
            var ctx = HttpContext.Current;
            var o = new JsReturnObject();
            var returnMsg = "";
            var count = 0;
            try
            {
                // A missing or non-numeric id makes int.Parse throw, so the request ends in the
                // catch block as an error reply.
                var role_id = int.Parse(ctx.Request["id"]);
                var members = ctx.Request["selectedgroups"];

                // RemoveEmptyEntries turns an empty selection into zero members, so the role is
                // left with no rows after the delete.
                var memberList = members.Split(new[] { "|||" }, StringSplitOptions.RemoveEmptyEntries);
                // One connection with a local transaction: SQL CE has no distributed transactions,
                // and a TransactionScope over DB's connection-per-call would need one.
                using (var conn = DB.NewDbConnection((string)CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
                {
                conn.Open();
                using (var tran = conn.BeginTransaction())
                {
                // Deleting before inserting makes this a replace, not a merge; because Commit
                // comes only after every insert, a failing insert leaves the transaction
                // uncommitted and the delete is not kept.
                string sql = "DELETE FROM tsysRoleMembers WHERE RoleID = @roleid";
                var cmd = (System.Data.Common.DbCommand)DB.NewDbCommand(sql, conn);
                cmd.Transaction = (System.Data.Common.DbTransaction)tran;
                DB.AddParameterWithValue(cmd, "@roleid", role_id);
                cmd.ExecuteNonQuery();
                count = 0;
                returnMsg = "";
                foreach (string member in memberList)
                {
                    sql = "INSERT tsysRoleMembers (RoleID, Member) VALUES (@roleid, @member)";
                    cmd = (System.Data.Common.DbCommand)DB.NewDbCommand(sql, conn);
                    cmd.Transaction = (System.Data.Common.DbTransaction)tran;
                    DB.AddParameterWithValue(cmd, "@roleid", role_id);
                    DB.AddParameterWithValue(cmd, "@member", member);
                    cmd.ExecuteNonQuery();
                    // For members a,b,c,d,e the preview is built as "a", ", b", ", c", ", ..." and
                    // count reaches 4, so later members are inserted but not shown; exactly three
                    // members gives "a, b, c" with no ellipsis.
                    if (count >= 4)
                        continue;
                    if (count != 0)
                        returnMsg += ", ";
                    if (count == 3)
                        returnMsg += "...";
                    if (count < 3)
                        returnMsg += member;
                    count++;
                }
                tran.Commit();
                }
                }

                // Runs only after the commit and after the connection is closed.
                WebroleController.UpdateWebRole(role_id);


                // An empty preview means the role now has no members; Emsg then says whether any
                // cached role still has members ("1") or none do ("0").
                if (returnMsg == "")
                {
                    Dictionary<int, Models.WebRole> WebRoleCache = WebroleController.GetCachedWebRoles();
                    if (WebRoleCache.Any(x => x.Value.Members.Count > 0))
                    {
                        o.Emsg = "1";
                    }
                    else
                    {
                        o.Emsg = "0";
                    }
                }
                else
                {
                    o.Emsg = "1";
                }


                o.AddedRows.Add(new[] { HttpUtility.HtmlEncode(returnMsg) });
            }
            catch (Exception e)
            {
                // CustomException is not written to the log file, but its message is still
                // returned to the caller.
                if (e.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(e, "");
                o.Error = true;
                o.Emsg = e.Message;
            }
            // Clearing first ensures the response body holds only the JSON.
            page.Response.Clear();
            page.Response.Write(o.GetJson());
        }
        #endregion
    }
}
