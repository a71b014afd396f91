/*
 * Handles add and delete requests for scanning exclusions, reading every input from the current
 * HTTP request and writing changes to the exclusion tables through DB. AddException picks one of
 * five exclusion kinds from the "exclusions" field: Windows computer, domain, asset type, IP
 * address or range, or event source and ID. It inserts rows for the posted scan server or, when
 * isGlobal is "true", for each server listed in tsysASServers, and replies with a JSON
 * JsReturnObject whose AddedRows describe the new table rows. DeleteException takes the label from
 * the second column of those rows back as "typeexclusion" and removes the matching row, and both
 * methods call UpdateController.Update with the matching UpdateItem and write a ConfigLog entry
 * after a change.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using Ralvorix;
using System.Data;
using System.Web.UI;
using System.Web.Services;
using System.Web;

namespace GARTATRO.CF
{
    public static partial class ScanningServerActions
    {
        /// <summary>
        /// Dispatches on the "exclusions" request value, "1" to "5". Any other value matches no
        /// branch, so an empty result object is written. Success, validation failures thrown as
        /// CustomException and database errors all end in the single Response.Write at the bottom,
        /// instead of escaping this method as exceptions.
        /// </summary>
        internal static void AddException()
        {
            // Collects Error, Emsg and AddedRows. Each success row holds five strings: icon
            // markup, type label, HTML-encoded value, HTML-encoded comment, and an id that only
            // the event branch fills.
            var result = new JsReturnObject();
            var currentPage = HttpContext.Current.Handler as Page;
            var context = HttpContext.Current;
            try
            {
                // Stays empty unless a duplicate check sets it; the Windows and domain branches
                // read an empty value as success.
                var errorMessage = "";

                var comment = context.Request["comment"];

                // Only the exact string "true" selects the global path; "True", "1" or a missing
                // value all mean the single posted server.
                var isGlobal = (context.Request["isGlobal"] == "true") ? true : false;

                // Scan server used by the non-global Windows, domain and IP inserts, and by the
                // existence checks in the first two.
                var servername = context.Request["servername"];
                //Windows computer


                var addedBy = context.Request["Servername"];
                // Windows computer exclusion: the asset name comes from "excludewindows" and is
                // stored in TsysDonotscan together with a scan server name.
                if (context.Request["exclusions"] == "1")
                {
                    // Looks the asset up on the posted scan server only; the global path below
                    // repeats this check for each server.
                    string existsSql = "SELECT AssetName FROM TsysDonotscan WHERE Servername = @ServerName AND Assetname=@Assetname";
                    var para = new IDbDataParameter[]
                                       {
                                           DB.NewDBParameter("@ServerName",servername),
                                           DB.NewDBParameter("@Assetname",context.Request["excludewindows"])
                                       };
                    // A null scalar means no matching row. The flag is taken before the checksum
                    // test and read again after the insert to decide whether a table row goes
                    // back, so on the global path a row is returned only when the posted server
                    // did not already have the asset.
                    var exists = (DB.ExecuteScalar(existsSql, para) == null) ? false : true;


                    //check if it wasnt sent tough url
                    if (General.ValidChecksum(context.Request["chksm"], context.Request["excludewindows"]))
                    {

                        // Global path: walks every scan server and inserts the exclusion where it
                        // is missing, counting the servers that already had it.
                        if (isGlobal == true)
                        {

                            //check on every scanServer if the exclusion already exists
                            DataTable servers = DB.ExecuteDataset("SELECT ServerName FROM tsysASServers");
                            // Number of servers that already carried this asset; compared with the
                            // server count to choose an error message.
                            int counter = 0;
                            foreach (DataRow scanServer in servers.Rows)
                            {
                                string exSql = "SELECT AssetName FROM TsysDonotscan WHERE Servername = @ServerName AND Assetname=@Assetname";
                                var exPara = new IDbDataParameter[]
                                       {
                                           DB.NewDBParameter("@ServerName",scanServer["ServerName"].ToString()),
                                           DB.NewDBParameter("@Assetname",context.Request["excludewindows"])
                                       };
                                // Same null-means-absent test as above, but keyed by the server
                                // from this row.
                                bool ex = (DB.ExecuteScalar(exSql, exPara) == null) ? false : true;

                                if (!ex)
                                {
                                    string globeSql = "INSERT INTO TsysDonotscan(AssetName, Comment, ServerName) VALUES(@p1, @p2,@p3)";
                                    var globePara = new IDbDataParameter[]
                                    {
                                        DB.NewDBParameter("@p1",context.Request["excludewindows"]), 
                                        DB.NewDBParameter("@p2",comment),
                                        DB.NewDBParameter("@p3",scanServer["ServerName"])
                                    };

                                    // Each insert is its own statement, and no transaction is
                                    // opened in this method around the loop.
                                    DB.ExecuteNonQuery(globeSql, globePara);
                                }
                                else
                                {
                                    counter++;
                                }
                            }

                            // if one element is found, give feedback in a tool tip to the position 
                            if (counter > 0)
                            {
                                // With a single server any hit is an error; with several servers,
                                // only a hit on every one of them is. Example: 3 servers and the
                                // asset already on 1 gives counter 1, no message, inserts on the
                                // other 2 and a success reply; the asset on all 3 gives counter 3,
                                // equal to the row count, so the "all scanservers" message is set.
                                if (servers.Rows.Count == 1)
                                {
                                    errorMessage = "This computer is already excluded.";
                                }
                                else if (servers.Rows.Count > 1 && servers.Rows.Count == counter)
                                {
                                    errorMessage = "This computer is already exluded in all scanservers.";
                                }

                            }

                        }
                        else
                        {
                            //add Windows exclusion to the table if it doesnt exist
                            if (!exists)
                            {
                                // Single-server path inserts only when the earlier lookup found
                                // nothing; otherwise the duplicate message is set and nothing is
                                // written.
                                string sql = "INSERT INTO TsysDonotscan(AssetName, Comment, ServerName) VALUES(@p1, @p2,@p3)";
                                var parameters2 = new IDbDataParameter[]
                               {
                                    DB.NewDBParameter("@p1",context.Request["excludewindows"]), 
                                    DB.NewDBParameter("@p2",comment),
                                    DB.NewDBParameter("@p3",servername)
                               };

                                DB.ExecuteNonQuery(sql, parameters2);
                            }
                            else
                            {
                                errorMessage = "This computer is already excluded.";
                            }


                        }


                        // On success the update for the do-not-scan list is triggered before the
                        // reply row is built.
                        if (string.IsNullOrEmpty(errorMessage))
                        {
                            UpdateController.Update(UpdateItem.DoNotScan);

                            if (!exists)
                            {
                                // The first column is raw img markup, so the user-supplied name
                                // and comment are HTML-encoded before being placed beside it. The
                                // label "Windows Computer" is the value DeleteException later
                                // matches on.
                                result.AddedRows.Add(new[] { "<img src='../../images/cok.gif' width='16' height='16' />", "Windows Computer", HttpUtility.HtmlEncode(context.Request["excludewindows"]), HttpUtility.HtmlEncode(comment), "" });
                            }

                        }
                        else
                        {
                            result.Error = true;
                            // The error text goes back in Emsg with Error set, and no row is
                            // added.
                            result.Emsg = errorMessage;
                        }

                        // Logged whether or not the duplicate check set an error, as long as the
                        // checksum matched.
                        ConfigLog.Write((int)ChangeType.added, "Added Exclusion of type 'Windows computer'. (Scanning exclusions)", User.Current());


                    }

                }
                //add exclusion Domain

                else if (context.Request["exclusions"] == "2")
                {

                    //check if it wasnt sent tough url
                    if (General.ValidChecksum(context.Request["chksm"], context.Request["domainName"]))
                    {

                        // Domain exclusion follows the same flow as the Windows branch, against
                        // tsysDomainExclude and keyed by server name and "domainName".
                        string domainSql = "SELECT DomainName FROM tsysDomainExclude WHERE Servername = @ServerName AND DomainName = @DomainName";
                        var parameters = new IDbDataParameter[]
                                       {
                                           DB.NewDBParameter("@ServerName",servername),
                                           DB.NewDBParameter("@DomainName",context.Request["domainName"])
                                       };
                        // As in the Windows branch, this per-server flag also decides whether a
                        // row is returned after a global insert.
                        var domainExists = (DB.ExecuteScalar(domainSql, parameters) == null) ? false : true;
                        if (isGlobal == true)
                        {
                            //check on every scanServer if the exclusion already exists
                            DataTable servers = DB.ExecuteDataset("SELECT ServerName FROM tsysASServers");
                            // Counts servers that already hold this domain. The messages below
                            // follow the same single-server and all-servers rules as the Windows
                            // branch.
                            int counter = 0;
                            foreach (DataRow scanServer in servers.Rows)
                            {
                                string exSql = "SELECT DomainName FROM tsysDomainExclude WHERE Servername = @ServerName AND DomainName = @DomainName";
                                var exPara = new IDbDataParameter[]
                                       {
                                           DB.NewDBParameter("@ServerName",scanServer["ServerName"].ToString()),
                                           DB.NewDBParameter("@DomainName",context.Request["domainName"])
                                       };
                                bool ex = (DB.ExecuteScalar(exSql, exPara) == null) ? false : true;

                                if (!ex)
                                {
                                    // Column order here is ServerName, DomainName, Comment, so @p1
                                    // is the server and not the value, unlike the Windows insert.
                                    string globeSql = "INSERT INTO tsysDomainExclude(ServerName, DomainName, Comment) VALUES(@p1, @p2, @p3)";
                                    var globePara = new IDbDataParameter[]
                                    {
                                        DB.NewDBParameter("@p1",scanServer["ServerName"]), 
                                        DB.NewDBParameter("@p2",context.Request["domainName"]),
                                        DB.NewDBParameter("@p3",comment)
                                        
                                    };

                                    DB.ExecuteNonQuery(globeSql, globePara);
                                }
                                else
                                {
                                    counter++;
                                }
                            }

                            // if one element is found, give feedback in a tool tip to the position 
                            if (counter > 0)
                            {
                                if (servers.Rows.Count == 1)
                                {
                                    errorMessage = "This domain is already excluded.";
                                }
                                else if (servers.Rows.Count > 1 && servers.Rows.Count == counter)
                                {
                                    errorMessage = "This domain is already exluded in all scanservers.";
                                }

                            }

                        }
                        //add domain exclusion to the table if it doesnt exist
                        else if (!domainExists)
                        {
                            // Reached only for a non-global request on a server that lacks the
                            // domain; an existing pair gets the duplicate message instead.
                            string sql = "INSERT INTO tsysDomainExclude(ServerName, DomainName, Comment) VALUES(@p1, @p2, @p3)";
                            var parameters2 = new IDbDataParameter[]
                               {
                                    DB.NewDBParameter("@p1",servername), 
                                    DB.NewDBParameter("@p2",context.Request["domainName"]),
                                    DB.NewDBParameter("@p3",comment)
                               };

                            DB.ExecuteNonQuery(sql, parameters2);
                        }
                        else
                        {
                            errorMessage = "This domain is already excluded.";
                        }



                        if (string.IsNullOrEmpty(errorMessage))
                        {
                            // Triggers the domain-exclusion update only when no duplicate message
                            // was set.
                            UpdateController.Update(UpdateItem.DomainExclusions);


                            if (!domainExists)
                            {
                                // The label "Domain" is the key DeleteException uses to route the
                                // removal.
                                result.AddedRows.Add(new[] { "<img src='../../images/domain.gif' width='16' height='16' />", "Domain", HttpUtility.HtmlEncode(context.Request["domainName"]), HttpUtility.HtmlEncode(comment), "" });
                            }
                        }
                        else
                        {
                            result.Error = true;
                            result.Emsg = errorMessage;
                        }
                        // Logged on both outcomes once the checksum has matched.
                        ConfigLog.Write((int)ChangeType.added, "Added Exclusion of type 'Domain exclusion'. (Scanning exclusions)", User.Current());


                    }

                }
                //add exclusion Assettype
                else if (context.Request["exclusions"] == "3")
                {
                    // Reused below to hold the icon path built for each reply row.
                    var exists = "";
                    // Counts the non-empty asset types processed; zero after the loop means the
                    // list held only separators.
                    var i = 0;

                    // The asset type branch has no checksum test. A missing "excludedTypes" field
                    // ends here with a CustomException that the general catch turns into Emsg.
                    if (context.Request["excludedTypes"] == null)
                    {
                        throw new CustomException("* " + Tr.Do("Select at least one asset type"));
                        
                    }
                    var excludedTypes = context.Request["excludedTypes"];
                    // Comma-separated asset type ids. Example: "3,,7," splits to "3", "", "7" and
                    // "", so only "3" and "7" are inserted and i ends at 2.
                    var splittedAssettypes = excludedTypes.Split(',');
                    for (int j = 0; j < splittedAssettypes.Length; j++)
                    {
                        //don't insert empty fields (Ex. ",")

                        if (!splittedAssettypes[j].Equals(""))
                        {
                            // No existence check is made for asset types. A repeated pair goes to
                            // the database as it is, and any duplicate-key error it raises is
                            // handled by the SqlException or SqlCeException catch below.
                            if (isGlobal == true)
                            {

                                DataTable servers = DB.ExecuteDataset("SELECT ServerName FROM tsysASServers");
                                foreach (DataRow scanServer in servers.Rows)
                                {
                                    string sql = "insert into tsysAssetTypeExclude(AssetType, ServerName, Comment) VALUES(@assettype,@ScanServer, @Comment)";
                                    var parameters = new IDbDataParameter[]
                                   {
                                        DB.NewDBParameter("@assettype",splittedAssettypes[j]), 
                                        DB.NewDBParameter("@ScanServer",scanServer["ServerName"]),
                                        DB.NewDBParameter("@Comment",comment)
                                   };

                                    // One row per scan server for this type, all with the same
                                    // comment.
                                    DB.ExecuteNonQuery(sql, parameters);
                                }
                            }
                            else
                            {
                                string sql = "insert into tsysAssetTypeExclude(AssetType, ServerName, Comment) VALUES(@assettype,@ScanServer, @Comment)";
                                var parameters = new IDbDataParameter[]
                                   {
                                        DB.NewDBParameter("@assettype",splittedAssettypes[j]), 
                                        DB.NewDBParameter("@ScanServer",addedBy), 
                                        DB.NewDBParameter("@Comment",comment)
                                   };

                                // addedBy comes from the same "Servername" field as servername,
                                // because request key lookup ignores case.
                                DB.ExecuteNonQuery(sql, parameters);
                            }



                            // Called once per non-empty type, so a list of three types triggers
                            // three updates.
                            UpdateController.Update(UpdateItem.AssetTypeExclusions);


                           

                            // Looks up the display name and 16-pixel icon for the reply row. A
                            // type with no row in tsysAssetTypes is still inserted, but returns no
                            // table row.
                            string sqlAsset = "select AssetTypename, AssetTypeIcon16 from tsysAssetTypes where AssetType = @assettype";
                            var parametersAsset = new IDbDataParameter[]
                                   {
                                        DB.NewDBParameter("@assettype",splittedAssettypes[j])
                                   };
                            var assetRow = DB.ExecuteDataset(sqlAsset, parametersAsset);
                            foreach (DataRow buf in assetRow.Rows)
                            {
                                // The icon file name is URL-encoded because it is placed inside
                                // the src attribute; the display name and comment are
                                // HTML-encoded.
                                exists = "../../images/" + HttpUtility.UrlEncode(buf["AssetTypeIcon16"].ToString());
                                    
                                result.AddedRows.Add(new[] { "<img src='" + exists + "' width='16' height='16' />", "Assettype", HttpUtility.HtmlEncode(buf["AssetTypename"].ToString()), HttpUtility.HtmlEncode(comment),"" });
                                
                            }

                            
                            i++;
                        }
                    }
                    // Reached when the field was present but empty or held only commas, for
                    // example ",". Nothing was inserted in that case, because inserts happen only
                    // for non-empty entries.
                    if (i == 0)
                    {
                        throw new CustomException("* " + Tr.Do("This field is required"));
                    }
                    // Logged once for the whole list, not once per type.
                    ConfigLog.Write((int)ChangeType.added, "Added Exclusion of type 'Assettype exclusion'. (Scanning exclusions)", User.Current());

                }
                //add exclusion IP Range
                else if (context.Request["exclusions"] == "4")
                {

                    //check if it wasnt sent tough url
                    if (General.ValidChecksum(context.Request["chksm"], context.Request["IPaddress"]))
                    {

                        // Normalized value that is stored and returned: either a single address or
                        // "from-to".
                        string saveIP = "";
                        // eliminate 0 start of ips
                        string[] tempSplitted = new string[70];
                        // Accepts "a.b.c.d" or "a.b.c.d-e.f.g.h". Validation runs on the raw text,
                        // while the stored form has leading zeros removed; with more than one
                        // dash, only the first two parts are read.
                        var IP = context.Request["IPaddress"];

                        //check if it is an ip or an ip range
                        if (IP.Split('-').Length > 1)
                        {
                            var ipFrom = Regex.Replace(IP.Split('-')[0], "0*([0-9]+)", "${1}");

                            var ipTo = Regex.Replace(IP.Split('-')[1], "0*([0-9]+)", "${1}");

                            //ip format check
                            if (IP.Split('-')[0].Split('.').Length == 4 && IP.Split('-')[1].Split('.').Length == 4)
                            {
                                // Each of the four parts of the start address must parse as an
                                // int, be at most four characters long and not exceed 255. For
                                // example, "0255" passes, while "00255" is rejected by its length.
                                tempSplitted = IP.Split('-')[0].Split('.');
                                for (int counter = 0; counter < 4; counter++)
                                {
                                    bool result2 = int.TryParse(tempSplitted[counter], out var ip);
                                    if (!result2)
                                    {
                                        throw new CustomException("Please enter a valid IP v4 range.");
                                    }
                                    if (tempSplitted[counter].Length > 4)
                                    {
                                        throw new CustomException("Please enter a valid IP v4 range.");
                                    }
                                    if (int.Parse(tempSplitted[counter]) > 255)
                                    {
                                        throw new CustomException("Please enter a valid IP v4 range.");
                                    }
                                }
                                // Same three tests applied to the end address.
                                tempSplitted = IP.Split('-')[1].Split('.');
                                for (int counter = 0; counter < 4; counter++)
                                {
                                    bool result2 = int.TryParse(tempSplitted[counter], out var ip);
                                    if (!result2)
                                    {
                                        throw new CustomException("Please enter a valid IP v4 range.");
                                    }
                                    if (tempSplitted[counter].Length > 4)
                                    {
                                        throw new CustomException("Please enter a valid IP v4 range.");
                                    }
                                    if (int.Parse(tempSplitted[counter]) > 255)
                                    {
                                        throw new CustomException("Please enter a valid IP v4 range.");
                                    }
                                }
                            }
                            else
                            {
                                // If either side lacks exactly four dot-separated parts, the whole
                                // range is rejected.
                                throw new CustomException("Please enter a valid IP v4 range.");
                            }

                            //check if the end ip is bigger then the start of the range 
                            if (int.Parse(IP.Split('-')[0].Split('.')[0]) > int.Parse(IP.Split('-')[1].Split('.')[0]))
                            {
                                throw new CustomException("The end IP should be bigger than the start IP of the range");
                            }
                            if (int.Parse(IP.Split('-')[0].Split('.')[0]) == int.Parse(IP.Split('-')[1].Split('.')[0]))
                            {
                                if (int.Parse(IP.Split('-')[0].Split('.')[1]) > int.Parse(IP.Split('-')[1].Split('.')[1]))
                                {
                                    throw new CustomException("The end IP should be bigger than the start IP of the range");
                                }
                            }
                            if (int.Parse(IP.Split('-')[0].Split('.')[0]) == int.Parse(IP.Split('-')[1].Split('.')[0]))
                            {
                                if (int.Parse(IP.Split('-')[0].Split('.')[1]) == int.Parse(IP.Split('-')[1].Split('.')[1]))
                                {
                                    if (int.Parse(IP.Split('-')[0].Split('.')[2]) > int.Parse(IP.Split('-')[1].Split('.')[2]))
                                    {
                                        throw new CustomException("The end IP should be bigger than the start IP of the range");
                                    }
                                }
                            }
                            if (int.Parse(IP.Split('-')[0].Split('.')[0]) == int.Parse(IP.Split('-')[1].Split('.')[0]))
                            {
                                if (int.Parse(IP.Split('-')[0].Split('.')[1]) == int.Parse(IP.Split('-')[1].Split('.')[1]))
                                {
                                    if (int.Parse(IP.Split('-')[0].Split('.')[2]) == int.Parse(IP.Split('-')[1].Split('.')[2]))
                                    {
                                        if (int.Parse(IP.Split('-')[0].Split('.')[3]) > int.Parse(IP.Split('-')[1].Split('.')[3]))
                                        {
                                            throw new CustomException("The end IP should be bigger than the start IP of the range");
                                        }
                                    }
                                }
                            }


                            saveIP = ipFrom + "-" + ipTo;
                        }
                        else
                        {
                            //check ip format
                            var ipFrom = Regex.Replace(IP.Split('-')[0], "0*([0-9]+)", "${1}");

                            //ip format check
                            if (IP.Split('-')[0].Split('.').Length == 4)
                            {
                                // A single address gets the same per-part checks as a range
                                // endpoint; with no '-' in the input, Split('-')[0] is the whole
                                // string.
                                var values = IP.Split('-')[0].Split('.');
                                for (int counter = 0; counter < 4; counter++)
                                {
                                    bool result2 = int.TryParse(values[counter], out var ip);
                                    if (!result2)
                                    {
                                        throw new CustomException("Please enter a valid IP v4 range.");
                                    }
                                    if (values[counter].Length > 4)
                                    {
                                        throw new CustomException("Please enter a valid IP v4 range.");
                                    }
                                    if (int.Parse(values[counter]) > 255)
                                    {
                                        throw new CustomException("Please enter a valid IP v4 range.");
                                    }
                                }
                            }
                            else
                            {
                                throw new CustomException("Please enter a valid IP v4 range.");
                            }
                            // Single addresses are stored without a dash and zero-stripped, like
                            // range endpoints.
                            saveIP = ipFrom;
                        }


                        // IP rows get no prior existence check. A duplicate surfaces through the
                        // catches below, which hold the IP-specific duplicate message.
                        if (isGlobal == true)
                        {

                            DataTable servers = DB.ExecuteDataset("SELECT ServerName FROM tsysASServers");
                            foreach (DataRow scanServer in servers.Rows)
                            {
                                string sql = "INSERT INTO tsysIPExclude(Servername, IPaddress, Comment) VALUES(@p1,@p2,@p3)";
                                var parameters = new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1",scanServer["ServerName"]), 
                                    DB.NewDBParameter("@p2",saveIP), 
                                    DB.NewDBParameter("@p3",comment)
                                };
                                // Inserted for each scan server in turn; a single reply row is
                                // returned however many servers there are.
                                DB.ExecuteNonQuery(sql, parameters);
                            }

                            result.AddedRows.Add(new[] { "<img src='../../images/network.gif' width='16' height='16' />", "IP Address", HttpUtility.HtmlEncode(saveIP), HttpUtility.HtmlEncode(comment), ""});
                        }
                        else
                        {
                            string sql = "INSERT INTO tsysIPExclude(Servername, IPaddress, Comment) VALUES(@p1,@p2,@p3)";
                            var parameters = new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1",servername), 
                                    DB.NewDBParameter("@p2",saveIP), 
                                    DB.NewDBParameter("@p3",comment)
                                };
                            DB.ExecuteNonQuery(sql, parameters);

                            // The label "IP Address" and the saved, zero-stripped value are what
                            // DeleteException uses to remove the row.
                            result.AddedRows.Add(new[] { "<img src='../../images/network.gif' width='16' height='16' />", "IP Address", HttpUtility.HtmlEncode(saveIP), HttpUtility.HtmlEncode(comment), "" });
                        }

                        

                        // Triggered once after the inserts, on either path.
                        UpdateController.Update(UpdateItem.IpExcluxions);
                        

                        ConfigLog.Write((int)ChangeType.added, "Added Exclusion of type 'IP Address exclusion'. (Scanning exclusions)", User.Current());

                    }

                }

                //add exclusion event
                else if (context.Request["exclusions"] == "5")
                {
                    // Filled by ExecuteInsert with the new row's id, which becomes the fifth
                    // column of the reply row.
                    int id = 0;
                    int eventId = 0;
                    var sourceName = "";
                    // The event branch has no checksum test and no scan server, because the event
                    // ignore insert has no ServerName column.
                    if (string.IsNullOrEmpty(context.Request["EventID"].ToString()))
                    {
                        throw new CustomException("The event ID was not in a correct format");
                    }
                    else
                    {
                        // Example: "4625" passes, while "46a" and "99999999999", which is beyond
                        // the int range, fail TryParse.
                        bool result2 = int.TryParse(context.Request["EventID"], out eventId);
                        if (!result2)
                        {
                            throw new CustomException("The event ID must be a numeric value.");
                        }
                    }

                    sourceName = context.Request["Sourcename"];
                    // The source name is required, but a whitespace-only value passes this test.
                    if (string.IsNullOrEmpty(sourceName))
                    {
                        throw new CustomException("The event name was empty");
                    }


                    string sql2 = "INSERT INTO tsyseventignore(Sourcename, Eventcode, Comment) VALUES(@source,@code, @Comment)";

                    var parameters2 = new IDbDataParameter[]
                                       {
                                           DB.NewDBParameter("@source",sourceName), 
                                           DB.NewDBParameter("@code",eventId), 
                                           DB.NewDBParameter("@Comment",comment)
                                       };

                    // ExecuteInsert is used because the reply needs the id that DeleteException
                    // later receives as "eventid" and deletes by IgnoreID.
                    DB.ExecuteInsert(sql2, out id, parameters2);

                    UpdateController.Update(UpdateItem.EventsIgnore);


                    // Source and id are joined with five spaces for display only; deletion goes by
                    // the id column, not by this text.
                    result.AddedRows.Add(new[] { "<img src='../../images/bugsmall.png' width='16' height='16' />", "Eventsource - Eventid", HttpUtility.HtmlEncode(sourceName + "     " + eventId), HttpUtility.HtmlEncode(comment), id.ToString() });

                    ConfigLog.Write((int)ChangeType.added, "Added Exclusion of type 'Eventsource - Event ID exclusion'. (Scanning exclusions)", User.Current());
                }

            }
            catch (SqlException ex)
            {
                // Database errors from any branch land here, including a duplicate insert from the
                // asset type or IP paths.
                result.Error = true;
                // 2601 and 2627 are SQL Server's duplicate-key errors for a unique index and a
                // primary key. Both get the IP-worded text, whichever branch raised them.
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                {
                    result.Emsg = "This IP address already exists! \n Please enter a unique IP address.";
                }
                else
                {
                    // Other SQL errors are reported as error code and message, and no file log is
                    // written for them.
                    result.Emsg = ex.ErrorCode + ": " + ex.Message;
                }

            }
            catch (SqlCeException ce)
            {
                result.Error = true;
                // The SQL Server Compact path maps native error 25016 to the same duplicate
                // message as the codes above.
                if (ce.Errors[0].NativeError == 25016)
                {
                    result.Emsg = "This IP address already exists! \n Please enter a unique IP address.";
                }
                else
                {
                    result.Emsg = ce.ErrorCode + ": " + ce.Message;
                }
            }
            catch (Exception ex)
            {
                // CustomException carries validation text meant for the user and is not logged;
                // any other exception is written to the error log file first.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                result.Error = true;
                result.Emsg = ex.Message;
                // This one-column row echoes "originalvalue" HTML-encoded, unlike the five-column
                // rows from the success paths.
                result.AddedRows.Add(new[] { HttpUtility.HtmlEncode(context.Request["originalvalue"]) });
            }

            // The JSON reply is written once here for every outcome handled above.
            currentPage.Response.Write(result.GetJson());
        }

        /// <summary>
        /// Removes one exclusion row, routing on "typeexclusion", which must equal the label the
        /// row got in AddException. Unlike AddException it writes no response and catches no
        /// exceptions, so database errors pass to the caller.
        /// </summary>
        private static void DeleteException()
        {
            var context = HttpContext.Current;
            // The server name arrives URL-encoded and is decoded before being used as the delete
            // key.
            var servername = HttpUtility.UrlDecode(context.Request["Servername"]);
            // Set only by a matched branch, so an unknown label deletes nothing and writes no log.
            bool removed = false;
            //windows computer
            if (context.Request["typeexclusion"] == "Windows Computer")
            {
                //exlusion
                string type = context.Request["Type"];
                // Deletes only the pairing on this server; an exclusion added globally stays on
                // every other server.
                string sql = "DELETE FROM TsysDonotscan WHERE AssetName=@p1 AND Servername=@Servername";
                var parameters = new IDbDataParameter[]
                {
                 DB.NewDBParameter("@p1",type), DB.NewDBParameter("@Servername",servername)
                };
                DB.ExecuteNonQuery(sql, parameters);


                UpdateController.Update(UpdateItem.DoNotScan);
                removed = true;
            }
            //domain
            else if (context.Request["typeexclusion"] == "Domain")
            {
                //exclusion
                string type = context.Request["Type"];
                // Same per-server scope as the Windows delete.
                string sql = "DELETE FROM tsysDomainExclude WHERE DomainName = @p1 and ServerName = @p2";
                var parameters = new IDbDataParameter[]
                {
                 DB.NewDBParameter("@p1",type), DB.NewDBParameter("@p2",servername)
                };
                DB.ExecuteNonQuery(sql, parameters);

                UpdateController.Update(UpdateItem.DomainExclusions);
                removed = true;
            }
            //assetType
            else if (context.Request["typeexclusion"] == "Assettype")
            {
                //exclusion
                string type = context.Request["Type"];

                // The client sends the display name, so it is mapped back to the AssetType id that
                // tsysAssetTypeExclude stores.
                string sqlExist = "select AssetType from tsysAssetTypes where AssetTypename = @assettypename";

                var parametersExist = new IDbDataParameter[]
                   {
                        DB.NewDBParameter("@assettypename",type)
                   };

                var assettype = DB.ExecuteScalar(sqlExist, parametersExist);

                // Deletes that asset type on this server only.
                string sql = "delete from tsysAssetTypeExclude where AssetType = @assettype AND ServerName = @ServerName";

                var parameters = new IDbDataParameter[]
                   {
                        DB.NewDBParameter("@assettype",assettype.ToString()),
                        DB.NewDBParameter("@ServerName",servername)
                   };

                DB.ExecuteNonQuery(sql, parameters);
                UpdateController.Update(UpdateItem.AssetTypeExclusions);
                removed = true;
            }
            //IP address
            else if (context.Request["typeexclusion"] == "IP Address")
            {
                //exclusion
                string Ipaddress = context.Request["Type"];
                // Matches the stored text exactly, so the value sent must be the zero-stripped
                // form that AddException saved and returned.
                string sql = "DELETE FROM tsysIPExclude WHERE Servername=@p1 AND IPaddress=@p2";
                var parameters = new IDbDataParameter[]
                            {
                                 DB.NewDBParameter("@p1",servername), DB.NewDBParameter("@p2",Ipaddress)
                            };
                DB.ExecuteNonQuery(sql, parameters);

                UpdateController.Update(UpdateItem.IpExcluxions);
                removed = true;


            }
            //event
            else if (context.Request["typeexclusion"] == "Eventsource - Eventid")
            {
                //exclusion
                var eventid = context.Request["eventid"];
                // Deletes by IgnoreID, the id returned in the fifth reply column when the event
                // exclusion was added; no server filter applies here.
                string sql = "DELETE FROM tsyseventignore WHERE IgnoreID=@p2";
                var parameters = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p2",eventid)
                };
                DB.ExecuteNonQuery(sql, parameters);

                UpdateController.Update(UpdateItem.EventsIgnore);
                removed = true;
            }
            if (removed)
            {
                // The logged type is the raw typeexclusion label, one of the five values matched
                // above.
                ConfigLog.Write((int)ChangeType.deleted, "Deleted exclusion of type '" + context.Request["typeexclusion"] + "'. (Scanning exclusions)", User.Current());
            }

        }
    }
}
