/*
 * Handles helpdesk web-service actions that change which custom fields, users and assets are
 * attached to a ticket, or that list assets that could be attached. Each action reads its input
 * from the current HTTP request and builds an Exclude.JsReturnObject. It writes that object back
 * as JSON on the current page's response, including when it caught an error. The actions that
 * change a ticket repeat one sequence: check access and edit rights, change the link table, read
 * the ticket's current state, insert a htblhistory row, then stamp htblticket with the new history
 * id and time. Settings come from the shared "hdsetup" DataTable in application state, always read
 * from row 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using System.Data;
using System.Web.UI;
using System.Web.Script.Serialization;


using GARTATRO.Exceptions;

using GARTATRO.Controllers;


using System.Web.UI.WebControls;

namespace GARTATRO.WS
{
  public partial class HelpdeskActions
    {
        /// <summary>
        /// Adds a custom field to a ticket and returns the field data
        /// </summary>
        private static void addcustomfield()
        {
            //Output class 
            HttpContext request = HttpContext.Current;
            // The return object collects result rows in AddedRows and carries Error and Emsg. It
            // is written as JSON at the very end of the method whether the try block succeeded or
            // not.
            var output = new Exclude.JsReturnObject();
            // The current handler is cast to Page so the method can write to and end its response
            // directly; it assumes the request runs inside a Page.
            var page = (Page)HttpContext.Current.Handler;          

            try
            {
                //make list of parameters
                int ticketid = int.Parse(request.Request["tid"]);

                // Access is checked before fieldid is even parsed. This method uses the
                // single-argument HasTicketAccess overload, unlike the other actions, which choose
                // an overload from the hdsetup flags.
                bool hasaccess = GARTATRO.Controllers.TicketController.HasTicketAccess(ticketid);
                if(!hasaccess)
                {
                    // Response.End stops the request here, so a user without access gets no JSON
                    // and nothing is inserted.
                    page.Response.End();
                }

                // A missing or non-numeric fieldid throws from int.Parse. The catch block then
                // reports it in the JSON, and no rows have been written yet.
                int fieldid = int.Parse(request.Request["fieldid"]);             


                // This only links the field to the ticket. The field's definition is read back
                // from htblcustomfields further down.
                var sqladdcf = @"INSERT INTO htblticketcustomfield(fieldid,ticketid) VALUES(@fieldid,@tid)";

                IDbDataParameter[] addcf = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@tid", ticketid),
                    DB.NewDBParameter("@fieldid", fieldid)
                };

                // The link row is written before the history lookup. If a later step throws, this
                // insert stays in place and the JSON reports the error.
                DB.ExecuteNonQuery(sqladdcf, addcf);

                //Select the previously entered history
                var sqlhist = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";

                // The ticket id is passed as a parameter and not placed in the SQL text. Every
                // query in this file builds its values the same way.
                IDbDataParameter[] hh = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1",ticketid)
                };

                //Fetch ticket status etc.                
                DataTable dsh = DB.ExecuteDataset(sqlhist, hh);

                // histid starts at 0 and is overwritten by DB.ExecuteInsert through its out
                // parameter with the id of the new history row.
                int histid = 0;
                // The history row copies the ticket's current state, team, agent and requester
                // from the lookup above, records the acting user in userid and the added field in
                // fieldid, and always sets status to 1.
                var hlsql = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, fieldid, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)";
              

                // Each value is read from row 0 of the lookup, so the ticket must exist and have a
                // row in htblticketteam for the INNER JOIN to return anything; otherwise Rows[0]
                // throws and the catch reports it.
                IDbDataParameter[] dp = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", User.Current().UserID),
                    DB.NewDBParameter("@p2",ticketid),
                    DB.NewDBParameter("@p3",(int)GARTATRO.Enums.HistoryType.AddCustomField),
                    DB.NewDBParameter("@p4",dsh.Rows[0]["ticketstateid"]),
                    DB.NewDBParameter("@p5",dsh.Rows[0]["tickettypeid"]),
                    DB.NewDBParameter("@p6",dsh.Rows[0]["priority"]),
                    DB.NewDBParameter("@p7",dsh.Rows[0]["teamid"]),
                    DB.NewDBParameter("@p8",dsh.Rows[0]["agentid"]),
                    DB.NewDBParameter("@p9",dsh.Rows[0]["fromuserid"]),
                    DB.NewDBParameter("@p10",fieldid)                    
                };
                // The history row must be inserted before the ticket update below, because that
                // update needs its generated id.
                DB.ExecuteInsert(hlsql, out histid, dp);

                //Update ticket updated column to reflect update
                var sql =@"UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";

                IDbDataParameter[] dp2 = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@tid",ticketid),
                    DB.NewDBParameter("@p1",histid)
                };
                // The ticket's updated time and its histid pointer both move to the entry just
                // logged.
                DB.ExecuteNonQuery(sql, dp2);


                //After upload, fetch new data and return it to datatable
                var queryString = "SELECT fieldid,name,type,labeltext,defvalue,editable FROM htblcustomfields WHERE fieldid=@fieldid";


                IDbDataParameter[] dp3 = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@fieldid", fieldid)
                };


                // The field definition is read back by fieldid so the client can render the newly
                // attached field without a second request.
                DataTable addedData = DB.ExecuteDataset(queryString, dp3);


                // The array has one slot per selected column (six here), in the order the SELECT
                // lists them.
                string[] stringdata = new string[addedData.Columns.Count];


                foreach (DataColumn column in addedData.Columns)
                {
                    // Only row 0 is used, since fieldid selects a single definition. Values are
                    // converted with ToString and are not HTML-encoded here, unlike the rows built
                    // in getassets.
                    stringdata[column.Ordinal] = addedData.Rows[0][column].ToString();
                }

                

                //Add to list
                output.AddedRows.Add(stringdata);
            }
            catch (Exception ex)
            {
                // Only the exact type CustomException skips file logging; any other exception,
                // including a subclass, is logged. In both cases the message goes back to the
                // client.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                // Error set to true tells the client to read Emsg as an error message rather than
                // as data.
                output.Error = true;
                output.Emsg = ex.Message;
            }
            
            // The response is written after the try/catch, so the client gets the JSON object on
            // success and on caught failures alike.
            page.Response.Write(output.GetJson());
        }

        /// <summary>
        /// Searches the assets that can be linked to a ticket
        /// </summary>
        private static void getassets()
        {
            //Output class 
            HttpContext request = HttpContext.Current;
            // On success this method returns one string array per asset in AddedRows and reuses
            // Emsg to carry the total match count, which the client can use for paging.
            var output = new Exclude.JsReturnObject();
            var page = (Page)HttpContext.Current.Handler;
            
            try
            {
                //Get values
                int ticketid = int.Parse(request.Request["tid"]);
                // The search text is wrapped in % wildcards for the LIKE clauses, so "web" matches
                // any Domain or AssetName that contains "web". The paging lines below turn page
                // and length into a start offset: page 3 with length 20 gives (3 * 20) - 20 = 40.
                // pagestart and pagesize are then passed to every DB.ExecuteDataset call below.
                string filter = "%" + request.Request["s"] + "%";
                
                //Paging values
                int pagesize = Int32.Parse(request.Request["length"]);
                //Row 1 = (PageNumber*PageSize) - (PageSize-1)
                int pagestart = (Int32.Parse(request.Request["page"]) * pagesize) - pagesize;              
               

                //Get search result from database
                DataTable dsGetAssets;

                bool selectunrelated;
                // bool.TryParse leaves selectunrelated false when the stored value is missing or
                // cannot be parsed as a boolean. That false value sends non-agents into the
                // restricted branch.
                bool.TryParse(((DataTable)request.Application["hdsetup"]).Rows[0]["selectunrelated"].ToString(), out selectunrelated);                


                // Non-agents only see assets related to themselves unless selectunrelated is on.
                // Agents, and everyone when selectunrelated is on, go to the unrestricted search
                // in the else branch.
                if (!selectunrelated && !User.Current().IsAgent())
                {

                    bool selectsamelocation;
                    bool.TryParse(((DataTable)request.Application["hdsetup"]).Rows[0]["selectsamelocation"].ToString(), out selectsamelocation);

                    // Without selectsamelocation, the list is limited to assets directly tied to
                    // the current user by a relation type listed in htblshownclientrelations.
                    if (!selectsamelocation)
                    {

                        // The FROM and WHERE part is kept in its own string so the page query and
                        // the count query apply exactly the same conditions.
                        var sqlfrom = @"FROM tblAssetUserRelations INNER JOIN tblAssets ON tblAssetUserRelations.AssetID = tblAssets.AssetID
                                                INNER JOIN TsysAssetTypes ON TsysAssetTypes.AssetType = tblAssets.AssetType
                                                WHERE (tblAssetUserRelations.Userdomain = @p1) AND (tblAssetUserRelations.Username = @p2) 
                                                AND (tblAssetUserRelations.Type IN (SELECT RelationTypeID FROM htblshownclientrelations))";

                        // In this branch the search filter and ticket id are not applied; the
                        // user's domain and name alone select the rows.
                        var sql = @"SELECT tblAssets.AssetID, tblAssets.Domain, tblAssets.IPAddress, tblAssets.Assettype, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon " + sqlfrom;

                        IDbDataParameter[] dp = new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", User.Current().UserDomain),
                            DB.NewDBParameter("@p2", User.Current().UserName)                            
                        };

                        // The same ExecuteDataset overload is called with the offset and page size
                        // from above in every branch, so paging is done by the DB helper and not
                        // in this method.
                        dsGetAssets = DB.ExecuteDataset(sql, pagestart, pagesize, true, dp);

                        // A fresh parameter array is built for the count query rather than reusing
                        // dp.
                        IDbDataParameter[] dpcount = new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", User.Current().UserDomain),
                            DB.NewDBParameter("@p2", User.Current().UserName)
                        };

                        // The count is cast straight to int and turned into a string in Emsg. On
                        // success the client receives the total number of rows here, not an error
                        // text.
                        output.Emsg = ((int)DB.ExecuteScalar("SELECT count(tblAssets.AssetID) " + sqlfrom, true, dpcount)).ToString();
                    }
                    else
                    {
                        // Two sets are combined with UNION. The first holds assets whose parent is
                        // also the parent (via relation Type = 14) of one of the user's own
                        // assets, leaving out the user's own assets. The second adds the user's
                        // own assets, with IPAddress returned empty and Assettype returned as 0.
                        // The whole union is wrapped as derivedtbl_1 so it can be sorted and
                        // counted.
                        string sqlfrom = @"(SELECT tblAssets.AssetID, tblAssets.Domain, tblAssets.IPAddress, 
                                        tblAssets.Assettype, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon FROM tblAssets 
                                                        INNER JOIN tblAssetRelations ON tblAssetRelations.ChildAssetID = tblAssets.AssetID
                                                        INNER JOIN TsysAssetTypes ON TsysAssetTypes.AssetType = tblAssets.AssetType
                                                        WHERE      (tblAssetRelations.ParentAssetID IN
                                                                                  (SELECT     ParentAssetID
                                                                                    FROM          tblAssetRelations AS tblAssetRelations_1
                                                                                    WHERE      (Type = 14) AND (ChildAssetID IN
                                                                                                               (SELECT     tblAssets_1.AssetID
                                                                                                                 FROM          tblAssetUserRelations INNER JOIN
                                                                                                                                        tblAssets AS tblAssets_1 ON tblAssetUserRelations.AssetID = tblAssets_1.AssetID
                                                                                                                 WHERE      (tblAssetUserRelations.Userdomain = @p1) AND (tblAssetUserRelations.Username = @p2) AND 
                                                                                                                                        (tblAssetUserRelations.Type IN
                                                                                                                                            (SELECT     RelationTypeID
                                                                                                                                              FROM          htblshownclientrelations)))))) AND (tblAssets.AssetID NOT IN
                                                                                  (SELECT     tblAssets_2.AssetID
                                                                                    FROM          tblAssetUserRelations AS tblAssetUserRelations_1 INNER JOIN
                                                                                                           tblAssets AS tblAssets_2 ON tblAssetUserRelations_1.AssetID = tblAssets_2.AssetID
                                                                                    WHERE      (tblAssetUserRelations_1.Userdomain = @p1) AND (tblAssetUserRelations_1.Username = @p2) AND 
                                                                                                           (tblAssetUserRelations_1.Type IN
                                                                                                               (SELECT     RelationTypeID
                                                                                                                 FROM          htblshownclientrelations AS htblshownclientrelations_1))))
                                                       UNION
                                                       SELECT TOP 1000000    tblAssets_3.AssetID, tblAssets_3.Domain, '' AS IPAddress, 0 AS Assettype, tblAssets_3.AssetName, TsysAssetTypes_2.AssetTypeIcon10 AS icon FROM tblAssetUserRelations AS tblAssetUserRelations_2 
                                                        INNER JOIN tblAssets AS tblAssets_3 ON tblAssetUserRelations_2.AssetID = tblAssets_3.AssetID
                                                        INNER JOIN TsysAssetTypes AS TsysAssetTypes_2  ON TsysAssetTypes_2.AssetType = tblAssets_3.AssetType
                                                       WHERE     (tblAssetUserRelations_2.Userdomain = @p1) AND (tblAssetUserRelations_2.Username = @p2) AND (tblAssetUserRelations_2.Type IN
                                                                                 (SELECT     RelationTypeID
                                                                                   FROM          htblshownclientrelations AS htblshownclientrelations_2))) AS derivedtbl_1";

                        // Sorting by AssetName happens on the derived table, after the UNION.
                        string sql = @"SELECT AssetID, Domain, IPAddress, Assettype, AssetName, icon FROM " + sqlfrom + " ORDER BY AssetName";

                        IDbDataParameter[] dp = new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", User.Current().UserDomain),
                            DB.NewDBParameter("@p2", User.Current().UserName)
                        };
                        
                        dsGetAssets = DB.ExecuteDataset(sql, pagestart, pagesize, true, dp);

                        IDbDataParameter[] dpcount = new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", User.Current().UserDomain),
                            DB.NewDBParameter("@p2", User.Current().UserName)
                        };

                        // The count runs over the same derived table, so it matches the number of
                        // rows the paged query can return across all pages.
                        output.Emsg = ((int)DB.ExecuteScalar("SELECT count(AssetID) FROM " + sqlfrom,true,dpcount)).ToString();

                    }

                }

                else
                {
                    
                    // This search leaves out assets already linked to the ticket in
                    // htblticketasset and matches the wildcard filter against Domain or AssetName.
                    // The icon column keeps its name AssetTypeIcon10, while the other branches
                    // alias it as icon.
                    var sql = @"SELECT tblAssets.AssetID, tblAssets.Domain, tblAssets.IPAddress, 
                                        tblAssets.Assettype, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10
                                        FROM         tblAssets INNER JOIN
                                                              tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType 
                                        WHERE AssetID NOT IN (SELECT AssetID FROM htblticketasset WHERE ticketid=@tid) AND (Domain LIKE @search OR AssetName LIKE @search) ORDER BY tblAssets.AssetName ASC";

                    // Here ticketid and the search filter are both used; they are the only inputs
                    // to this branch besides paging.
                    IDbDataParameter[] dp = new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@tid",ticketid),
                        DB.NewDBParameter("@search",filter)
                    };

                    dsGetAssets = DB.ExecuteDataset(sql, pagestart, pagesize, true, dp);

                    IDbDataParameter[] dpcount = new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@tid",ticketid),
                        DB.NewDBParameter("@search",filter)
                    };

                    // The count repeats the WHERE clause of the query above, so the total ignores
                    // paging but honours the same exclusions and filter.
                    output.Emsg = ((int)DB.ExecuteScalar("SELECT count(AssetID) FROM tblAssets WHERE AssetID NOT IN (SELECT AssetID FROM htblticketasset WHERE ticketid=@tid) AND (Domain LIKE @search OR AssetName LIKE @search)",true,dpcount)).ToString();
                }

                // Rows of every branch are sent as positional string arrays, so the client relies
                // on column order, not column names.
                foreach (DataRow dataRow in dsGetAssets.Rows)
                {
                    string[] stringdata = new string[dsGetAssets.Columns.Count];
                    foreach (DataColumn column in dsGetAssets.Columns)
                    {
                        // Each cell is HTML-encoded. An asset name such as a<b reaches the client
                        // as a&lt;b, so it can be inserted into markup as plain text.
                        stringdata[column.Ordinal] = HttpUtility.HtmlEncode(dataRow[column.Ordinal].ToString());
                    }
                    output.AddedRows.Add(stringdata);
                }


            }
            catch (Exception ex)
            {
                // As in the other actions, only an exact CustomException escapes file logging. Its
                // message replaces the count that Emsg would otherwise hold.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                output.Error = true;
                output.Emsg = ex.Message;
            }

            // On both success and caught error the JSON goes out here; the client tells them apart
            // by the Error flag.
            page.Response.Write(output.GetJson());
        }
        
        #region Ticket

        //Set user given / agent id
        private static void assignuser()
        {
            //Output class 
            HttpContext request = HttpContext.Current;
            var output = new Exclude.JsReturnObject();
            var page = (Page)HttpContext.Current.Handler;

            try
            {
                // tid must be an integer; a bad value throws before any check and is reported
                // through the catch block.
                int ticketid = int.Parse(request.Request["tid"]);
                // uid is kept as a string. It is parsed to int only for the existence check below
                // and passed as a string to the history insert and the ticket update.
                string userid = request.Request["uid"];

                var app = (DataTable)request.Application["hdsetup"];

                //Test if the user has ticket right when viewing only user related tickets
                bool ticketaccess = false;
                // The hdsetup flags are compared to the exact text "True". If either setting is
                // on, the two-argument HasTicketAccess overload is called with false; otherwise
                // the single-argument overload is used.
                if (app.Rows[0]["selectunrelated"].ToString() == "True" || app.Rows[0]["selectsamelocation"].ToString() == "True")
                {
                    ticketaccess = GARTATRO.Controllers.TicketController.HasTicketAccess(ticketid, false);
                }
                else
                {
                    ticketaccess = GARTATRO.Controllers.TicketController.HasTicketAccess(ticketid);
                }
                if (!ticketaccess)
                {
                    // Without access the response simply ends, with no error message.
                    page.Response.End();
                }

                // Access alone is not enough to change the ticket. Edit rights are checked
                // separately, and a refusal is a CustomException, so the client sees the message
                // and nothing is written to the log file.
                if (!TicketController.HasEditRights(ticketid))
                {
                    throw new CustomException("You have no edit rights to ticket: #" + ticketid);
                }

                // int.Parse runs on uid here, so a non-numeric uid throws at this point. A numeric
                // uid that matches no row in htblusers is turned into a readable CustomException.
                if (DB.ExecuteDataset("SELECT userid FROM htblusers WHERE userid = @p1", true, DB.NewDBParameter("@p1", int.Parse(userid))).Rows.Count == 0)
                {
                    throw new CustomException("The user doesn't exist.");
                }

                //Select the previously entered history
                var sqlhist = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";

                IDbDataParameter[] dph1 = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1",ticketid)
                };

                //Fetch ticket status etc.                
                DataTable dsh = DB.ExecuteDataset(sqlhist,dph1);

                int histid = 0;
                // The history row stores the ticket's previous requester (fromuserid, read before
                // the update) in userid2 and the newly assigned user in userid3, so both sides of
                // the change are recorded.
                var hlsql = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, userid3, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)";
                
                //Insert into history table
                IDbDataParameter[] dph2 = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1",User.Current().UserID),
                    DB.NewDBParameter("@p2",ticketid),
                    DB.NewDBParameter("@p3",(int)GARTATRO.Enums.HistoryType.AssignUser),
                    DB.NewDBParameter("@p4",dsh.Rows[0]["ticketstateid"]),
                    DB.NewDBParameter("@p5",dsh.Rows[0]["tickettypeid"]),
                    DB.NewDBParameter("@p6",dsh.Rows[0]["priority"]),
                    DB.NewDBParameter("@p7",dsh.Rows[0]["teamid"]),
                    DB.NewDBParameter("@p8",dsh.Rows[0]["agentid"]),
                    DB.NewDBParameter("@p9",dsh.Rows[0]["fromuserid"]),
                    DB.NewDBParameter("@p10",userid)
                };
                // The history entry is written first so its id can be stored on the ticket by the
                // update that follows.
                DB.ExecuteInsert(hlsql, out histid, dph2);

                //Update ticket to reflect the new user
                var sql = @"UPDATE htblticket SET fromuserid=@userid, updated = getdate(), histid = @p1 WHERE ticketid=@tid";
                
                IDbDataParameter[] dp = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@tid",ticketid),
                    DB.NewDBParameter("@userid",userid),
                    DB.NewDBParameter("@p1",histid)
                };

                // fromuserid is replaced with the new user in the same statement that stamps the
                // time and history id. After this update, GetTicketMosaicThumbnails(ticketid,
                // true) is called as the last step, and only if every earlier step succeeded.
                DB.ExecuteNonQuery(sql, dp);

                //Check if we need to send notification
                GetTicketMosaicThumbnails(ticketid, true);


            }
            catch (Exception ex)
            {
                // In this method Error and Emsg are set before the logging check; the resulting
                // JSON is the same as in the methods that log first.
                output.Error = true;
                output.Emsg = ex.Message;

                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
            }
            

            
            // On success the JSON carries no rows; the client only needs to see that Error is
            // false.
            page.Response.Write(output.GetJson());
        }

        /// <summary>
        /// Remove an asset from the ticket
        /// </summary>
        private static void removeasset()
        {
            //Output class 
            HttpContext request = HttpContext.Current;
            var output = new Exclude.JsReturnObject();
            var page = (Page)HttpContext.Current.Handler;

            try
            {
                //make list of parameters
                int ticketid = int.Parse(request.Request["tid"]);
                // Both ids must be integers. A parse failure happens before the access check and
                // is reported as an error in the JSON.
                int assetid = int.Parse(request.Request["assetid"]);

                var app = (DataTable)request.Application["hdsetup"];
                
                //Test if the user has ticket right when viewing only user related tickets
                bool ticketaccess = false;
                // The access check mirrors assignuser: if either hdsetup flag is the string
                // "True", the overload that takes false is used.
                if(app.Rows[0]["selectunrelated"].ToString() == "True" || app.Rows[0]["selectsamelocation"].ToString() == "True")
                {
                    ticketaccess = GARTATRO.Controllers.TicketController.HasTicketAccess(ticketid, false);
                }
                else
                {
                    ticketaccess = GARTATRO.Controllers.TicketController.HasTicketAccess(ticketid);
                }
                if(!ticketaccess)
                {
                    page.Response.End();
                }

                // Edit rights are required before the delete. A user who may view the ticket but
                // not edit it gets a CustomException message.
                if (!TicketController.HasEditRights(ticketid))
                {
                    throw new CustomException("You have no edit rights to ticket: #" + ticketid);
                }


                // The delete matches on both ids, so only the link between this ticket and this
                // asset is removed. If no such link exists it deletes nothing, and the history
                // entry is still written below.
                var sqldelass = @"DELETE FROM htblticketasset WHERE ticketid=@tid AND assetid=@assetid";

                IDbDataParameter[] dp0 = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@assetid",assetid),
                    DB.NewDBParameter("@tid",ticketid)
                };

                // The link is removed before the history lookup. If the lookup or insert later
                // fails, the removal stays in place.
                DB.ExecuteNonQuery(sqldelass, dp0);

                //Select the previously entered history
                var sqlhist = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                
                //Fetch ticket status etc.
                IDbDataParameter[] dph = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1",ticketid)
                };

                DataTable dsh = DB.ExecuteDataset(sqlhist, dph);

                int histid = 0;
                // The removed asset's id goes into the assetid column, and typeid marks the entry
                // as an asset removal.
                var hlsql = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, assetid, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)";
                
                IDbDataParameter[] dphl = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1",User.Current().UserID),
                    DB.NewDBParameter("@p2",ticketid),
                    DB.NewDBParameter("@p3",(int)GARTATRO.Enums.HistoryType.AssetRemoved),
                    DB.NewDBParameter("@p4",dsh.Rows[0]["ticketstateid"]),
                    DB.NewDBParameter("@p5",dsh.Rows[0]["tickettypeid"]),
                    DB.NewDBParameter("@p6",dsh.Rows[0]["priority"]),
                    DB.NewDBParameter("@p7",dsh.Rows[0]["teamid"]),
                    DB.NewDBParameter("@p8",dsh.Rows[0]["agentid"]),
                    DB.NewDBParameter("@p9",dsh.Rows[0]["fromuserid"]),
                    DB.NewDBParameter("@p10",assetid)
                };

                // The new history id comes back through histid and is stored on the ticket below.
                DB.ExecuteInsert(hlsql, out histid, dphl);

                //Update ticket updated column to reflect update
                var sql = @"UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                
                IDbDataParameter[] dpt = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@tid",ticketid),
                    DB.NewDBParameter("@p1",histid)
                };

                // The ticket's updated time and histid now point at the removal entry.
                DB.ExecuteNonQuery(sql, dpt);
                
            }
            catch (Exception ex)
            {
                output.Error = true;
                output.Emsg = ex.Message;

                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
            }
            // No rows are returned; the client only needs to see whether the removal failed.
            page.Response.Write(output.GetJson());
        }

        /// <summary>
        /// Add the selected assets to the selected tickets
        /// </summary>
        private static void add_asset()
        {
            HttpContext request = HttpContext.Current;
            var output = new Exclude.JsReturnObject();


            var page = (Page)HttpContext.Current.Handler;

            try
            {
                //make list of parameters
                
                JavaScriptSerializer ser = new JavaScriptSerializer();

                // Despite the parameter name, agentlist holds the asset ids to attach. Each entry
                // is used as @assetid below and is sent to the database as a string.
                var agentlist = ser.Deserialize<List<string>>(request.Request["agentid"]);
                // The request key is the translated word for "Add" with its first letter
                // capitalised. The dictionary's keys are the ticket ids; each must parse as an
                // int.
                var taskdata = ser.Deserialize<Dictionary<string, string>>(request.Request[Strings.UCaseFirst(Tr.Do("Add"))]);

                var app = (DataTable)request.Application["hdsetup"];
                

                //Confirm user has rights to all tickets before proceding to add assets
                var noedit = new StringBuilder();
                // Edit rights are checked for every ticket before any asset is added. For tickets
                // 5 and 9 failing, noedit becomes "#5, #9, " and TrimEnd cuts it to "#5, #9" for
                // the message.
                bool hasrights = true;
                foreach (KeyValuePair<string, string> ticket in taskdata)
                {
                    int ticketid = int.Parse(ticket.Key);

                    if (!TicketController.HasEditRights(ticketid))
                    {
                        noedit.Append("#" + ticketid + ", ");
                        hasrights = false;
                    }
                }

                if (!hasrights)
                {
                    // One CustomException lists all refused tickets at once, so nothing has been
                    // written when it is thrown.
                    throw new CustomException("You have no edit rights to ticket: " + noedit.ToString().TrimEnd(new[] { ',', ' ' }));
                }



                // The access flag is reassigned for each ticket; it is not combined across
                // tickets.
                bool ticketaccess = false;

                foreach (KeyValuePair<string, string> item in taskdata)
                {
                    //Test if the user has ticket right when viewing only user related tickets                    
                    if (app.Rows[0]["selectunrelated"].ToString() == "True" || app.Rows[0]["selectsamelocation"].ToString() == "True")
                    {
                        // Access is checked per ticket as the loop reaches it, with the same
                        // overload choice as in assignuser and removeasset.
                        ticketaccess = GARTATRO.Controllers.TicketController.HasTicketAccess(int.Parse(item.Key),false);
                    }
                    else
                    {
                        ticketaccess = GARTATRO.Controllers.TicketController.HasTicketAccess(int.Parse(item.Key));
                    }
                    // The response ends at the first ticket without access. Tickets handled
                    // earlier in the loop keep the assets already added to them.
                    if (!ticketaccess)
                    {
                        page.Response.End();
                    }

                    //Go trough all assets and add them to the ticket
                    foreach (string agent in agentlist)
                    {
                        //if asset already exists, dont add it
                        var hasassetsql = @"SELECT ticketid FROM htblticketasset WHERE ticketid = @tid AND assetid = @assetid";

                        // The duplicate check binds both ids for this ticket and asset pair.
                        IDbDataParameter[] dpa = new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@assetid",agent),
                            DB.NewDBParameter("@tid",item.Key)
                        };

                        DataTable dsha = DB.ExecuteDataset(hasassetsql,dpa);

                        // Only pairs not yet linked are inserted. A duplicate is skipped
                        // completely: it gets no history entry and is not added to AddedRows.
                        if (dsha.Rows.Count == 0)
                        {
                            //Add asset to the ticket
                            const string sql = @"INSERT INTO htblticketasset(ticketid,assetid) VALUES(@tid,@assetid)";
                            
                            IDbDataParameter[] dpb = new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@assetid",agent),
                                DB.NewDBParameter("@tid",item.Key)
                            };

                            // The link row is inserted before the asset details are fetched and
                            // before the history entry is written.
                            DB.ExecuteNonQuery(sql, dpb);

                            //Update ticket updated column to reflect update
                            const string sql2 = @"UPDATE htblticket SET updated = getdate() WHERE ticketid = @p1";

                            IDbDataParameter[] dpc = new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@p1",item.Key)
                            };

                            // This first update stamps only the time. histid is set by the second
                            // update further down, once the history row exists.
                            DB.ExecuteNonQuery(sql2, dpc);

                            //Fetch asset info
                            const string sqlasset = @"SELECT tblAssets.AssetUnique, tblAssets.Domain, tblAssets.Username, tblAssets.Userdomain, tblAssets.FQDN, tblAssets.IPAddress, tblAssets.IPNumeric, tblAssets.SiteID, tblAssets.Scanserver, tblAssets.OScode, tblAssets.SP, tblAssets.Description, tblAssets.Descriptionlock, tblAssets.Assettype, tblAssets.AssetTypeLock, tblAssets.AssetName, tblAssets.AssetNameLock, tblAssets.Mac, tblAssets.Firstseen, tblAssets.Lastseen, tblAssets.Lasttried, tblAssets.Lasttriggered, tblAssets.LastScheduled, tblAssets.LastActiveScan, tblAssets.LastIPScan, tblAssets.LastLsPush, tblAssets.LastSaved, tblAssets.Uptime, tblAssets.Memory, tblAssets.NrProcessors, tblAssets.Processor, tblAssets.ServiceVersion, tblAssets.LsPushVersion, tblAssets.lastWorkgroupScan, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon16, tsysAssetTypes.AssetTypeIcon10, tsysAssetTypes.AssetTypeIcon48 FROM         tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType WHERE assetID=@assetid";
                            
                            IDbDataParameter[] dpd = new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@assetid",agent)
                            };

                            DataTable dsassetinfo = DB.ExecuteDataset(sqlasset, dpd);


                            // Each added asset is returned as [assetid, AssetName,
                            // AssetTypeIcon10]. The full asset query returns many more columns,
                            // but only these two are read, and only from row 0, so the asset id
                            // must exist in tblAssets.
                            output.AddedRows.Add(new[] { agent, dsassetinfo.Rows[0]["AssetName"].ToString(), dsassetinfo.Rows[0]["AssetTypeIcon10"].ToString() });

                            //Log to history
                            var sqlhist = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                    htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                        
                            //Fetch ticket status etc.
                            IDbDataParameter[] dph4 = new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@p1",item.Key)
                            };

                            // Ticket state is read again for every added asset, so each history
                            // row reflects the ticket as it is at that moment.
                            DataTable dsh = DB.ExecuteDataset(sqlhist,dph4);


                            int histid = 0;
                            // Each added asset gets its own history row, with typeid marking an
                            // asset addition and the asset id in the assetid column.
                            var hlsql = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, assetid, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)";


                            IDbDataParameter[] dph5 = new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@p1",User.Current().UserID),
                                DB.NewDBParameter("@p2",item.Key),
                                DB.NewDBParameter("@p3",(int)GARTATRO.Enums.HistoryType.AssetAdded),
                                DB.NewDBParameter("@p4",dsh.Rows[0]["ticketstateid"]),
                                DB.NewDBParameter("@p5",dsh.Rows[0]["tickettypeid"]),
                                DB.NewDBParameter("@p6",dsh.Rows[0]["priority"]),
                                DB.NewDBParameter("@p7",dsh.Rows[0]["teamid"]),
                                DB.NewDBParameter("@p8",dsh.Rows[0]["agentid"]),
                                DB.NewDBParameter("@p9",dsh.Rows[0]["fromuserid"]),
                                DB.NewDBParameter("@p10",agent)
                            };

                            // histid receives the id of the row just inserted. It is a new local
                            // on every pass through the loop, so no id carries over to the next
                            // asset.
                            DB.ExecuteInsert(hlsql, out histid, dph5);

                            //Update ticket updated column to reflect update
                            var sql3 = @"UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";

                            IDbDataParameter[] dph2 = new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@tid",item.Key),
                                DB.NewDBParameter("@p1",histid)
                            };

                            // The ticket's histid ends up pointing at the history entry of the
                            // last asset added to that ticket.
                            DB.ExecuteNonQuery(sql3, dph2);


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure partway through leaves the assets already added in place. AddedRows
                // still holds their rows when the error is returned.
                output.Error = true;
                output.Emsg = ex.Message;

                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
            }

            // The JSON lists every asset actually added across all tickets, in processing order,
            // with Error set if the loop stopped on a caught exception.
            page.Response.Write(output.GetJson());
        }
        #endregion
    }

	

}
