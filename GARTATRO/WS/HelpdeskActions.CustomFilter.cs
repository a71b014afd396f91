/*
 * Builds the payload for one ticket filter as a list of string arrays in RetObj.AddedRows. The
 * filter comes from htblcustomticketfilters and htblcustomticketfilteritems, or from a row kept in
 * the session's "filtertabs" dictionary when istab is true, or is a default when no row is found.
 * For a found filter, the rows are: a header, type-grouped item rows padded so the list holds
 * seven rows, agents, clients, type 7 items, search text and custom field ids. Session tab data is
 * read only while holding the user's TabsLock, and any exception is logged and returned through
 * Error and Emsg rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using System.Data;
using System.Linq;
using System.Web.Mail;
using System.Security.Cryptography;
using System.Net.Mail;
using System.DirectoryServices;
using System.Web.Configuration;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {

        /// <summary>
        /// filterid is a stored filter id, a key into the session tabs when istab is true, or a
        /// negative type number when no stored filter matches.
        /// </summary>
        public static GARTATRO.WS.Exclude.JsReturnObject GetCustomFilterInternal(int filterid, bool istab)
        {
            HttpContext ctx = HttpContext.Current;
            Exclude.JsReturnObject RetObj = new Exclude.JsReturnObject();

            try
            {

                DataTable dt;

                // The cached WebUsers entry for this session supplies the lock, and the tab data
                // is copied out inside it, so the rest of the method works on private tables. A
                // missing session entry throws, and the outer catch handles it.
                lock (((Dictionary<string, WebUser>)Controllers.CacheController.GetFromCache(Enums.CacheItem.WebUsers))[ctx.Session.SessionID].TabsLock)
                {
                    var tabs = ((Dictionary<int, DataRow>)ctx.Session["filtertabs"]);
                    // Clone copies only the schema of the tab's table, so the row values are
                    // copied into a new row at 39 to 41.
                    if (!istab)
                        dt = DB.ExecuteDataset("SELECT * FROM htblcustomticketfilters WHERE filterid=@p1", DB.NewDBParameter("@p1", filterid));
                    else dt = tabs[filterid].Table.Clone();

                    if (istab)
                    {
                        DataRow nr = dt.NewRow();
                        nr.ItemArray = tabs[filterid].ItemArray;
                        dt.Rows.Add(nr);
                    }
                }

                if (dt.Rows.Count == 0)
                {
                    // we come here when not found in db
                    // filterid will contain the -type number instead and can be used to build the default filter for it
                    // we use standard sort/order/tops from dashboard

                    string dsort = User.Current().TicketsSort;

                    // dsort is split into sort and order: when it is longer than two characters,
                    // as in "12A", the sort is "12" and the order is 'A'; otherwise, as in "3D",
                    // the sort is "3" and the order is 'D'.
                    if (filterid == -1)
                    {
                        //Ignored tickets
                        RetObj.AddedRows.Add(new string[] { "Ignored tickets", "", "", "0000100," + (dsort.Length > 2 ? dsort.Substring(0, 2) : dsort.Substring(0, 1)) + "," + (dsort.Length > 2 ? dsort[2] : dsort[1]) + ",100" });
                    }
                    else
                    {
                        //"All tickets"
                        RetObj.AddedRows.Add(new string[] { "All tickets", "", "", "0000000," + (dsort.Length > 2 ? dsort.Substring(0, 2) : dsort.Substring(0, 1)) + "," + (dsort.Length > 2 ? dsort[2] : dsort[1]) + ",100" });
                    }

                    // Nine rows follow the header. Only row 0 is filled, and only when filterid is
                    // not -1, with every ticket state id other than 1; all other rows are empty
                    // arrays.
                    for (int i = 0; i < 9; i++)
                    {
                        if (i == 0 && filterid != -1)
                        {
                            //status filters, always Open
                            List<string> dt1 = new List<string>();
                            DataTable tblss = DB.ExecuteDataset("SELECT ticketstateid FROM htblticketstates WHERE ticketstateid <> 1");
                            foreach (DataRow r in tblss.Rows)
                            {
                                dt1.Add(r[0].ToString());
                            }
                            RetObj.AddedRows.Add(dt1.ToArray());
                        }
                        else
                        {
                            RetObj.AddedRows.Add(new string[] { });
                        }

                    }
                }
                else
                {
                    string _from = "";
                    // Dates are formatted with the user's date format, and a failed cast or format
                    // leaves the value as an empty string.
                    try
                    {
                        if (dt.Rows[0]["datefrom"] != DBNull.Value) _from = ((DateTime)dt.Rows[0]["datefrom"]).ToString(User.Current().DateFormat);
                    }
                    catch (Exception) { }
                    string _to = "";
                    try
                    {
                        if (dt.Rows[0]["dateto"] != DBNull.Value) _to = ((DateTime)dt.Rows[0]["dateto"]).ToString(User.Current().DateFormat);
                    }
                    catch (Exception) { }

                    // The flag string starts with the raw text of the flagged column, followed by
                    // one digit per boolean column. bool.Parse throws on any text other than True
                    // or False, except for unanswered, where an empty value counts as "0".
                    string b1ex = "";
                    b1ex += dt.Rows[0]["flagged"].ToString();
                    b1ex += bool.Parse(dt.Rows[0]["assigned"].ToString()) ? "1" : "0";
                    b1ex += bool.Parse(dt.Rows[0]["unassigned"].ToString()) ? "1" : "0";
                    b1ex += bool.Parse(dt.Rows[0]["related"].ToString()) ? "1" : "0";
                    b1ex += bool.Parse(dt.Rows[0]["spam"].ToString()) ? "1" : "0";
                    b1ex += bool.Parse(dt.Rows[0]["slaovertime"].ToString()) ? "1" : "0";
                    b1ex += bool.Parse(dt.Rows[0]["subscribed"].ToString()) ? "1" : "0";
                    b1ex += bool.Parse(dt.Rows[0]["agentinit"].ToString()) ? "1" : "0";
                    b1ex += (dt.Rows[0]["unanswered"].ToString() == "") ? "0" : bool.Parse(dt.Rows[0]["unanswered"].ToString()) ? "1" : "0";
                    // The header's fourth cell is "flags,sort,order,top".
                    string sortord = b1ex + "," + dt.Rows[0]["sort"] + "," + dt.Rows[0]["order"] + "," + dt.Rows[0]["top"];
                    RetObj.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(dt.Rows[0]["title"].ToString()), _from, _to, sortord });

                    // 1st: statuses
                    DataTable dt2;
                    // The same per-user lock guards the session tab, whose "filters" column holds
                    // a DataTable of items that is copied row by row.
                    lock (((Dictionary<string, WebUser>)Controllers.CacheController.GetFromCache(Enums.CacheItem.WebUsers))[ctx.Session.SessionID].TabsLock)
                    {
                        if (!istab)
                            dt2 = DB.ExecuteDataset("SELECT * FROM htblcustomticketfilteritems WHERE filterid=@p1 ORDER BY [type] ASC", DB.NewDBParameter("@p1", filterid));
                        else dt2 = ((DataTable)((Dictionary<int, DataRow>)ctx.Session["filtertabs"])[filterid]["filters"]).Clone();
                        if (istab)
                        {
                            foreach (DataRow row in ((DataTable)((Dictionary<int, DataRow>)ctx.Session["filtertabs"])[filterid]["filters"]).Rows)
                            {
                                DataRow nr = dt2.NewRow();
                                nr.ItemArray = (object[])row.ItemArray;
                                dt2.Rows.Add(nr);
                            }
                        }
                    }

                    // Items are grouped into rows by type, relying on ascending type order. Passes
                    // i 0 to 4 collect types up to 0, 1, 2, 3 and then 6, and a larger type
                    // flushes the current group. For types [0,0,1,3] the rows are [a,b], [c], []
                    // and then [d] through the flush at 149. Type 7 stops the last pass, leaving
                    // nextidx at the first type 7 item.
                    int nextidx = 0;
                    List<string> tmp = new List<string>();

                    for (int i = 0; i < 5; i++) // 5 filters may be stored
                    {
                        for (int x = nextidx; x < dt2.Rows.Count; x++) // loop items
                        {
                            int findex = (i == 4 ? 6 : i);
                            if (findex < int.Parse(dt2.Rows[x]["type"].ToString()))
                            {
                                RetObj.AddedRows.Add(tmp.ToArray());
                                tmp = new List<string>();
                                break; // current item's type is bigger than the filter idx, so we need a new filter
                            }
                            tmp.Add(dt2.Rows[x]["itemid"].ToString());
                            nextidx++;
                        }

                    }
                    RetObj.AddedRows.Add(tmp.ToArray());


                    // Empty arrays are added until the list holds seven rows, header included.
                    // When seven or more rows already exist, nothing is added.
                    int lastidx = RetObj.AddedRows.Count;
                    for (int i = 0; i < (7 - lastidx); i++)
                    {
                        //add empty filters if not set
                        RetObj.AddedRows.Add(new string[] { });
                    }

                    //add agentids and clientids
                    RetObj.AddedRows.Add(dt.Rows[0]["agents"].ToString().Split(new string[] { "//" }, StringSplitOptions.None));
                    // Ids are separated by "//", and an empty column yields a single empty string.
                    RetObj.AddedRows.Add(dt.Rows[0]["clients"].ToString().Split(new string[] { "//" }, StringSplitOptions.None));


                    // 2nd: the rest
                    tmp = new List<string>();

                    // Each type 7 item is JavaScript-encoded on its own when its itemid already
                    // contains "|||" or the table has no value column. Otherwise the output is the
                    // itemid, then "|||", then the encoded value. nextidx advances once for each
                    // type 7 row.
                    for (int i = nextidx; i < dt2.Rows.Count; i++)
                    {
                        if (dt2.Rows[i]["type"].ToString() != "7") continue;

                        tmp.Add((dt2.Rows[i]["itemid"].ToString().Contains("|||") || !dt2.Columns.Contains("value") ? HttpUtility.JavaScriptStringEncode(dt2.Rows[i]["itemid"].ToString()) : dt2.Rows[i]["itemid"] + "|||" + HttpUtility.JavaScriptStringEncode(dt2.Rows[i]["value"].ToString())));
                        nextidx++;
                    }

                    RetObj.AddedRows.Add(tmp.ToArray());


                    //search text and custom fields
                    RetObj.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(dt.Rows[0]["search"].ToString()) });

                    // Type 8 itemids hold field ids separated by "|", and Int32.Parse throws on
                    // any non-numeric entry. Only fields still found in the custom field cache are
                    // kept and joined with "|". For "4||9", where field 9 no longer exists, the
                    // result is "4".
                    string st = "";
                    for (int i = nextidx; i < dt2.Rows.Count; i++)
                    {
                        if (dt2.Rows[i]["type"].ToString() != "8") continue;
                        if (dt2.Rows[i]["itemid"].ToString() != "")
                        {
                            string[] f = dt2.Rows[i]["itemid"].ToString().Split(new String[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                            foreach (string field in f)
                            {
                                // skip fields that have been deleted
                                if (Controllers.HDCustomFieldController.ExistsInCache(Int32.Parse(field)))
                                {
                                    if (st != "") st += "|";
                                    st += field;
                                    nextidx++;
                                }
                            }

                        }
                    }

                    RetObj.AddedRows.Add(new string[] { st });

                }

                
            }
            catch (Exception ex)
            {
                // Any failure, including a parse error or a missing session key, is logged. The
                // message is returned with Error set, so the caller gets whatever rows were added
                // before the failure.
                ErrorLogging.LogToFile(ex);
                RetObj.Error = true;
                RetObj.Emsg = ex.Message;
            }

            return RetObj;
        }
    }
}
