/*
 * Adds, edits and removes active-scanning targets for a scanning server, and adds and removes
 * domain exclusions. The targets are Active Directory domains, with their OU and site filters, and
 * workgroups. Each handler reads form fields from the request and writes rows through
 * parameterized DB calls. It then passes UpdateController.Update the UpdateItem values for the
 * tables it touched. The add and update handlers return a JsReturnObject whose AddedRows hold
 * ready-made HTML cells for the client's targets table. Domain rows are written only when the
 * posted checksum validates against the domain names. Duplicate-key database errors become user
 * messages; other failures are logged unless they are exactly CustomException, and the posted
 * original value is echoed back as a one-cell row.
 */
namespace GARTATRO.CF
{
    using GARTATRO;
    using GARTATRO.Controllers;
    using GARTATRO.Enums;
    using GARTATRO.Exceptions;
    using GARTATRO.WS.Exclude;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    using System.Web;

    public static partial class ScanningServerActions
    {
        /// <summary>
        /// Stores the OU filters, then the site filters, then the domain row for one server. The
        /// checksum gate covers only the domain row and the response row, so with a bad checksum
        /// the OU and site rows are still written and an empty, non-error result comes back. On
        /// success, AddedRows gets one 14-cell row laid out like the one AddWorkgroupTarget builds.
        /// </summary>
        private static JsReturnObject AddDomainTarget(HttpContext context)
        {
            JsReturnObject jsret = new JsReturnObject();
            try
            {
                // Only the server name gets an extra UrlDecode on top of the decoding the request
                // collection already applies; the other fields are used as received.
                string serverName = HttpUtility.UrlDecode(context.Request["Servername"]);
                string domainDNS = context.Request["DomDNS"];
                string netbiosdomain = context.Request["DomNetbios"];
                string description = context.Request["Description"];
                // A ticked HTML checkbox posts "on"; any other value, or an absent field (null),
                // stores 0.
                int enabledCheck = (context.Request["enabledcheck"] == "on") ? 1 : 0;
                string ous = context.Request["ous"];
                char[] chArray1 = new char[] { '$' };
                // OUs arrive as one '$'-separated string. A trailing '$' gives an empty entry,
                // which the filter below skips. A missing "ous" field throws here, and the general
                // catch handles it.
                string[] ouList = ous.Split(chArray1);
                string[] domainParts = domainDNS.Split(new char[] { '.' });
                string domainSuffix = "";
                // Builds the LDAP suffix with a leading comma, e.g. "corp.example.com" becomes
                // ",dc=corp,dc=example,dc=com". Because of that comma, Replace only strips the
                // suffix where it follows another component.
                foreach (string part in domainParts)
                {
                    domainSuffix += ",";
                    domainSuffix = domainSuffix + "dc=" + part;
                }
                domainSuffix = domainSuffix.Trim().ToLower();
                foreach (string ou in ouList)
                {
                    // Skips entries that are empty or hold nothing but the suffix and commas. For
                    // example, "" and ",DC=corp,DC=example,DC=com" are dropped, while "OU=Sales"
                    // is kept.
                    if (ou.ToLower().Replace(domainSuffix, "").Replace(",", "").Trim() != "")
                    {
                        // Strips every copy of the suffix and appends exactly one. With the suffix
                        // ",dc=corp,dc=example,dc=com", both "OU=Sales" and
                        // "ou=sales,dc=corp,dc=example,dc=com" are stored as
                        // "ou=sales,dc=corp,dc=example,dc=com".
                        string tmpOU = ou.Trim().ToLower().Replace(domainSuffix, "") + domainSuffix;
                        string sql = "INSERT INTO tsysASOU(OU, Servername) VALUES(@p1,@p2)";
                        IDbDataParameter[] dbParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", tmpOU), DB.NewDBParameter("@p2", serverName) };
                        DB.ExecuteNonQuery(sql, dbParams);
                    }
                }
                UpdateItem[] items = new UpdateItem[] { UpdateItem.AsOU };
                // Runs after the OU loop even if no OU was inserted.
                UpdateController.Update(items);
                string sitelist = context.Request["sites"];
                char[] chArray2 = new char[] { '$' };
                string[] get = sitelist.Split(chArray2);
                for (int j = 0; j < get.Length; j++)
                {
                    string site = get[j];
                    // Each site row is keyed by the NetBIOS name; UpdateDomainTarget later finds
                    // and deletes a domain's sites by that name.
                    if (site != "")
                    {
                        string sql = "INSERT INTO tsysASSites(Servername, Sitename, NetbiosName) VALUES(@p1,@p2,@p3)";
                        IDbDataParameter[] dbParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", site), DB.NewDBParameter("@p3", netbiosdomain) };
                        DB.ExecuteNonQuery(sql, dbParams);
                    }
                }
                UpdateItem[] itemArray2 = new UpdateItem[] { UpdateItem.ASSites };
                UpdateController.Update(itemArray2);
                // The checksum is checked over the DNS name and the NetBIOS name joined with no
                // separator.
                if (General.ValidChecksum(context.Request["chksm"], domainDNS + netbiosdomain))
                {
                    string sql = "INSERT INTO tsysASDomains(Servername, Domainname, Netbiosname, Description, Enabled) VALUES(@p1,@p2,@p3,@Description,@p4)";
                    IDbDataParameter[] dbParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", domainDNS), DB.NewDBParameter("@p3", netbiosdomain), DB.NewDBParameter("@Description", description), DB.NewDBParameter("@p4", enabledCheck) };
                    DB.ExecuteNonQuery(sql, dbParams);
                    UpdateItem[] itemArray3 = new UpdateItem[] { UpdateItem.AsDomains, UpdateItem.DomainUserScanning };
                    UpdateController.Update(itemArray3);
                    // type=1 in these links marks a domain target, where AddWorkgroupTarget uses
                    // type=2. The scan-now link's UniqueInfo is the DNS name alone, and the button
                    // gets disabled='disabled' when the target is saved as not enabled.
                    string[] textArray1 = new string[] { "<a href='ScanningServerActions.aspx?action=scantargetnow&amp;type=1&amp;UniqueInfo=", HttpUtility.UrlEncode(domainDNS), "&amp;Servername=", HttpUtility.UrlEncode(serverName), "' ", (enabledCheck == 0) ? "disabled='disabled'" : "", " class='btn scannow scanbtn'><img alt='' src='", General.PathPrefix(), "images/scannow.png' align='absbottom' width='10' height='10' style='padding-top: 2px;'>&nbsp;Scan now</a>" };
                    // The options and edit links identify the domain as "dns|||netbios"; both
                    // names are URL-encoded separately so the "|||" separator survives.
                    string[] textArray2 = new string[] { "<span class='lock'><a href='ShowOptions.aspx?type=ActiveScanning&amp;at=1&amp;Domain=", HttpUtility.UrlEncode(domainDNS), "|||", HttpUtility.UrlEncode(netbiosdomain), "&amp;Servername=", HttpUtility.UrlEncode(serverName), "' class='ShowAssetGroupOptions showdetails'><img width='9' height='9' src='", General.PathPrefix(), "images/expand.gif' style='padding-top:1px'/>&nbsp;Show options</a></span>" };
                    string[] textArray3 = new string[] { "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=1&UniqueInfo=", HttpUtility.UrlEncode(domainDNS), "|||", HttpUtility.UrlEncode(netbiosdomain), "&amp;Servername=", HttpUtility.UrlEncode(serverName), "' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='", General.PathPrefix(), "images/edit.png'/></a>" };
                    // Fourteen cells: the scan link, server, the "dns|||netbios" key, the enabled
                    // checkbox, the icon, the type label, the display name, the description, the
                    // scan method, options, an empty cell, edit, delete and an empty cell. The
                    // display cell "dns(NETBIOS)" is the form that UpdateDomainTarget later parses
                    // from UniqueInformation.
                    jsret.AddedRows.Add(new string[] { string.Concat(textArray1), HttpUtility.HtmlEncode(serverName), HttpUtility.HtmlEncode(domainDNS + "|||" + netbiosdomain), "<input type='checkbox' class='checkenabled activescanningenabled' name='chkEnabled' " + RetURLChecked(enabledCheck) + " title='Enabled'/>", "<img src='" + General.PathPrefix() + "images/domain.gif' width='16' height='16'>", "Active Directory Domain", HttpUtility.HtmlEncode(domainDNS + "(" + netbiosdomain.ToUpper() + ")"), HttpUtility.HtmlEncode(description), "Active scanning", string.Concat(textArray2), "", string.Concat(textArray3), "<a class='actDelScanTarget' href='#' rel='actDelScanTarget'><img src='" + General.PathPrefix() + "images/delete16.png'></a>", "" });
                    ConfigLog.Write((int)ChangeType.added, "Added Scanning target of type 'Active directory domain' with name '" + domainDNS + "'. (Scanning targets)", User.Current());
                }
            }
            catch (SqlException exc)
            {
                jsret.Error = true;
                // Errors 2601 and 2627 are SQL Server's duplicate-key errors for a unique index
                // and a primary key. Only the first error in the collection is checked. This
                // handler neither logs to file nor echoes the original value.
                if ((exc.Errors[0].Number == 2601) || (exc.Errors[0].Number == 2627))
                {
                    jsret.Emsg = "This DNS name already exists! \n Please enter a unique DNS name.";
                }
                else
                {
                    jsret.Emsg = exc.ErrorCode + ": " + exc.Message;
                }
            }
            catch (SqlCeException exc)
            {
                jsret.Error = true;
                // Maps the SQL Server Compact error number to the same duplicate message that the
                // SQL Server branch uses.
                if (exc.Errors[0].NativeError == 25016)
                {
                    jsret.Emsg = "This DNS name already exists! \n Please enter a unique DNS name.";
                }
                else
                {
                    jsret.Emsg = exc.ErrorCode + ": " + exc.Message;
                }
            }
            catch (Exception ex)
            {
                // Compares the exact type, so exceptions derived from CustomException are still
                // written to the log file.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jsret.Error = true;
                jsret.Emsg = ex.Message;
                List<string[]> addedRows = jsret.AddedRows;
                // Echoes the posted "originalvalue", HTML-encoded, as a one-cell row alongside the
                // error.
                string[] args = new string[] { HttpUtility.HtmlEncode(context.Request["originalvalue"]) };
                addedRows.Add(args);
            }
            return jsret;
        }

        /// <summary>
        /// Rewrites one workgroup row, found by the server name and the old workgroup name posted
        /// as UniqueInformation. The server name fills both SET and WHERE, so it never changes
        /// here. If no row matches, nothing is updated and no error is reported. The result is one
        /// 5-cell row: name, description, new key, edit link and "0" or "1".
        /// </summary>
        private static JsReturnObject UpdateWorkgroupTarget(HttpContext context)
        {
            HttpContext c = context;
            JsReturnObject jsret = new JsReturnObject();
            try
            {
                string workgroupName = c.Request["workgroup"];
                string serverName = HttpUtility.UrlDecode(c.Request["Servername"]);
                string uniqueInformation = c.Request["UniqueInformation"];
                string description = c.Request["Description"];
                // Reads "enabled", while the add form uses "enabledcheck"; "on" means enabled.
                int enabledCheck = (c.Request["enabled"] == "on") ? 1 : 0;
                string query = "UPDATE tsysASWorkgroups SET Servername=@p1, Workgroup=@p2, Description=@p4, enabled=@p5 WHERE Servername=@p1 AND Workgroup=@p3";
                IDbDataParameter[] dbParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", workgroupName), DB.NewDBParameter("@p3", uniqueInformation), DB.NewDBParameter("@p4", description), DB.NewDBParameter("@p5", enabledCheck) };
                DB.ExecuteNonQuery(query, dbParams);
                // Passes AsDomains as well as AsWorkgroups, though only the workgroup table was
                // written.
                UpdateItem[] items = new UpdateItem[] { UpdateItem.AsDomains, UpdateItem.AsWorkgroups };
                UpdateController.Update(items);
                jsret.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(workgroupName), HttpUtility.HtmlEncode(description), HttpUtility.HtmlEncode(workgroupName), "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=2&UniqueInfo=" + HttpUtility.UrlEncode(workgroupName) + "&amp;Servername=" + HttpUtility.UrlEncode(serverName) + "' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='" + General.PathPrefix() + "images/edit.png'/></a>", enabledCheck.ToString() });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jsret.Error = true;
                jsret.Emsg = ex.Message;
                List<string[]> addedRows = jsret.AddedRows;
                // The error path echoes UniqueInformation, the old name, rather than
                // "originalvalue".
                string[] textArray3 = new string[] { HttpUtility.HtmlEncode(c.Request["UniqueInformation"]) };
                addedRows.Add(textArray3);
            }
            return jsret;
        }

        /// <summary>
        /// Replaces a domain's OU, site and domain rows by deleting the old rows and inserting the
        /// new ones, in that order. failedItem names the current phase so a duplicate-key error can
        /// say which part clashed. The old names come from UniqueInformation and the new ones from
        /// the form, so this also renames the domain. Success returns the same 5-cell row shape as
        /// UpdateWorkgroupTarget.
        /// </summary>
        private static JsReturnObject UpdateDomainTarget(HttpContext context)
        {
            // Set to "Site Filter" and then "DNS name" before each later phase, so the duplicate
            // message names the phase whose statement failed.
            string failedItem = "OU Filter";
            JsReturnObject jsret = new JsReturnObject();
            try
            {
                string serverName = HttpUtility.UrlDecode(context.Request["Servername"]);
                string domainDNS = context.Request["DomDNS"];
                // The NetBIOS field is "Netbiosdomain" here, not the "DomNetbios" the add form
                // posts.
                string netbiosdomain = context.Request["Netbiosdomain"];
                string description = context.Request["Description"];
                int enabledCheck = (context.Request["enabled"] == "on") ? 1 : 0;
                string[] ouList = context.Request["ous"].Split(new char[] { '$' });
                List<string> newOUs = new List<string>();
                string[] domainParts = domainDNS.Split(new char[] { '.' });
                string domainSuffix = "";
                foreach (string part in domainParts)
                {
                    domainSuffix += ",";
                    domainSuffix = domainSuffix + "dc=" + part;
                }
                domainSuffix = domainSuffix.Trim().ToLower();
                // Uses the same OU normalization as AddDomainTarget. The results are collected
                // first and inserted only after the old OUs are deleted.
                foreach (string ou in ouList)
                {
                    if (ou.ToLower().Replace(domainSuffix, "").Replace(",", "").Trim() != "")
                    {
                        newOUs.Add(ou.Trim().ToLower().Replace(domainSuffix, "") + domainSuffix);
                    }
                }
                // UniqueInformation must look like "dns(NETBIOS)", e.g. "corp.example.com(CORP)"
                // gives "corp.example.com" and "CORP". Without a '(' the next line throws
                // IndexOutOfRangeException before anything is deleted.
                string oldDomain = context.Request["UniqueInformation"].Split(new char[] { '(' })[0];
                string oldNetbios = context.Request["UniqueInformation"].Split(new char[] { '(' })[1].Split(new char[] { ')' })[0];
                string deleteOUs = "DELETE FROM tsysASOU WHERE OU like @p1 AND OU NOT LIKE @p3 AND Servername=@p2";
                // The whole old DNS name makes up the pattern as a suffix:
                // "corp.example.com" gives "%,dc=corp,dc=example,dc=com". OUs of child domains,
                // which have another dc= part before it, are kept.
                string ouPattern = "%,dc=" + oldDomain.Trim().ToLower().Replace(".", ",dc=");
                // @p3 swaps ouPattern's leading '%' for "%dc=%", e.g.
                // "%dc=%,dc=corp,dc=example,dc=com". So "ou=sales,dc=corp,dc=example,dc=com"
                // matches @p1 but not @p3, and is deleted.
                IDbDataParameter[] deleteOUParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", ouPattern), DB.NewDBParameter("@p2", serverName), DB.NewDBParameter("@p3", "%dc=%" + ouPattern.Substring(1)) };
                DB.ExecuteNonQuery(deleteOUs, deleteOUParams);
                foreach (string ou in newOUs)
                {
                    string sql = "INSERT INTO tsysASOU(OU, Servername) VALUES(@p1,@p2)";
                    IDbDataParameter[] dbParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", ou), DB.NewDBParameter("@p2", serverName) };
                    DB.ExecuteNonQuery(sql, dbParams);
                }
                failedItem = "Site Filter";
                // Old sites are found by the old NetBIOS name, and the new ones are stored under
                // the posted NetBIOS name.
                string deleteSites = "DELETE FROM tsysASSites WHERE NetbiosName=@p1 AND Servername=@p2";
                IDbDataParameter[] deleteSiteParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", oldNetbios), DB.NewDBParameter("@p2", serverName) };
                DB.ExecuteNonQuery(deleteSites, deleteSiteParams);
                string[] siteList = context.Request["sites"].Split(new char[] { '$' });
                foreach (string site in siteList)
                {
                    if (site != "")
                    {
                        string sql = "INSERT INTO tsysASSites(Servername, Sitename, NetbiosName) VALUES(@p1,@p2,@p3)";
                        IDbDataParameter[] dbParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", site), DB.NewDBParameter("@p3", netbiosdomain) };
                        DB.ExecuteNonQuery(sql, dbParams);
                    }
                }
                failedItem = "DNS name";
                // The old domain row is removed before the checksum gate. Only a valid checksum
                // inserts the replacement row and adds a response row.
                string deleteDomain = "DELETE FROM tsysASDomains WHERE Domainname=@p1 AND Servername=@p2";
                IDbDataParameter[] deleteDomainParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", oldDomain), DB.NewDBParameter("@p2", serverName) };
                DB.ExecuteNonQuery(deleteDomain, deleteDomainParams);
                if (General.ValidChecksum(context.Request["chksm"], domainDNS + netbiosdomain))
                {
                    string sql = "INSERT INTO tsysASDomains(Servername, Domainname, Netbiosname, Description, Enabled) VALUES(@p1,@p2,@p3,@Description,@p4)";
                    IDbDataParameter[] dbParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", serverName), DB.NewDBParameter("@p2", domainDNS), DB.NewDBParameter("@p3", netbiosdomain), DB.NewDBParameter("@Description", description), DB.NewDBParameter("@p4", enabledCheck) };
                    DB.ExecuteNonQuery(sql, dbParams);
                    UpdateItem[] domainItems = new UpdateItem[] { UpdateItem.AsDomains, UpdateItem.DomainUserScanning };
                    UpdateController.Update(domainItems);
                    string[] editLink = new string[] { "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=1&UniqueInfo=", HttpUtility.UrlEncode(domainDNS), "|||", HttpUtility.UrlEncode(netbiosdomain), "&amp;Servername=", HttpUtility.UrlEncode(serverName), "' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='../../images/edit.png'/></a>" };
                    // Five cells: "dns(NETBIOS)", description, the "dns|||netbios" key, edit link
                    // and the enabled flag as "0" or "1".
                    jsret.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(domainDNS + "(" + netbiosdomain.ToUpper() + ")"), HttpUtility.HtmlEncode(description), HttpUtility.HtmlEncode(domainDNS + "|||" + netbiosdomain), string.Concat(editLink), enabledCheck.ToString() });
                }
                // Runs whether or not the checksum validated, after all three phases.
                UpdateItem[] items = new UpdateItem[] { UpdateItem.AsOU, UpdateItem.ASSites, UpdateItem.AsDomains };
                UpdateController.Update(items);
            }
            catch (SqlException exc)
            {
                jsret.Error = true;
                if ((exc.Errors[0].Number == 2601) || (exc.Errors[0].Number == 2627))
                {
                    // Only SQL Server duplicate-key errors get the phase-specific message; other
                    // SQL errors show the code and message text.
                    jsret.Emsg = "This " + failedItem + " already exists! \n Please enter a unique DNS name.";
                }
                else
                {
                    jsret.Emsg = exc.ErrorCode + ": " + exc.Message;
                }
            }
            catch (SqlCeException exc)
            {
                jsret.Error = true;
                if (exc.Errors[0].NativeError == 25016)
                {
                    jsret.Emsg = "This " + failedItem + " already exists! \n Please enter a unique DNS name.";
                }
                else
                {
                    jsret.Emsg = exc.ErrorCode + ": " + exc.Message;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jsret.Error = true;
                jsret.Emsg = ex.Message;
                List<string[]> addedRows = jsret.AddedRows;
                string[] args = new string[] { HttpUtility.HtmlEncode(context.Request["originalvalue"]) };
                addedRows.Add(args);
            }
            return jsret;
        }

        /// <summary>
        /// Deletes the workgroup named by UniqueInfo for the server and returns nothing to the
        /// client. A missing row deletes nothing, and database errors propagate to the caller.
        /// </summary>
        private static void DeleteWorkgroupTarget(HttpContext context)
        {
            HttpContext c = context;
            string uniqueinformation = c.Request["UniqueInfo"];
            string servername = HttpUtility.UrlDecode(c.Request["Servername"]);
            string query = "DELETE FROM tsysASWorkgroups WHERE Servername=@p1 AND Workgroup=@p2";
            IDbDataParameter[] dbParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", uniqueinformation) };
            DB.ExecuteNonQuery(query, dbParams);
            UpdateItem[] items = new UpdateItem[] { UpdateItem.AsDomains, UpdateItem.AsWorkgroups };
            UpdateController.Update(items);
        }

        /// <summary>
        /// Inserts one workgroup target with no checksum gate. On success it returns one 14-cell
        /// row laid out like the domain row from AddDomainTarget.
        /// </summary>
        private static JsReturnObject AddWorkgroupTarget(HttpContext context)
        {
            JsReturnObject jsret = new JsReturnObject();
            string servername = HttpUtility.UrlDecode(context.Request["Servername"]);
            string workgroupName = context.Request["WorkgroupTxt"];
            string description = context.Request["Description"];
            int enabledCheck = context.Request["enabledcheck"] == "on" ? 1 : 0;
            try
            {
                string query = "INSERT INTO tsysASWorkgroups(Servername, Workgroup, Description, Enabled) VALUES(@p1,@p2,@p3,@p4)";
                IDbDataParameter[] dbParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", workgroupName), DB.NewDBParameter("@p3", description), DB.NewDBParameter("@p4", enabledCheck) };
                DB.ExecuteNonQuery(query, dbParams);
                UpdateItem[] items = new UpdateItem[] { UpdateItem.AsWorkgroups };
                UpdateController.Update(items);
                // type=2 marks a workgroup target. rel carries the HTML-encoded name, and the
                // button is disabled when the target is saved as not enabled.
                string[] scanNowLink = new string[] { "<a href='ScanningServerActions.aspx?action=scantargetnow&amp;type=2&amp;UniqueInfo=", HttpUtility.UrlEncode(workgroupName), "&amp;Servername=", HttpUtility.UrlEncode(servername), "' rel='", HttpUtility.HtmlEncode(workgroupName), "' ", (enabledCheck == 0) ? "disabled='disabled'" : "", " class='btn scannow scanbtn'><img alt='' src='", General.PathPrefix(), "images/scannow.png' align='absbottom' width='10' height='10' style='padding-top: 2px;'>&nbsp;Scan now</a>" };
                string[] editLink = new string[] { "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=2&UniqueInfo=", HttpUtility.UrlEncode(workgroupName), "&amp;Servername=", HttpUtility.UrlEncode(servername), "' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='", General.PathPrefix(), "images/edit.png'/></a>" };
                // The options cell and the cell after it are empty, and the scan method reads
                // "Autoscan" rather than "Active scanning".
                jsret.AddedRows.Add(new string[] { string.Concat(scanNowLink), HttpUtility.HtmlEncode(servername), HttpUtility.HtmlEncode(workgroupName), "<input type='checkbox' class='checkenabled workgroupscanningenabled' name='chkEnabled' " + RetURLChecked(enabledCheck) + " title='Enabled'/>", "<img src='" + General.PathPrefix() + "images/workgroup.png' width='16' height='16'>", "Workgroup", HttpUtility.HtmlEncode(workgroupName), HttpUtility.HtmlEncode(description), "Autoscan", "", "", string.Concat(editLink), "<a class='actDelScanTarget' href='#' rel='actDelScanTarget'><img src='" + General.PathPrefix() + "images/delete16.png'></a>", "" });
                ConfigLog.Write((int)ChangeType.added, "Added Scanning target of type 'Workgroup' with name '" + workgroupName + "'. (Scanning targets)", User.Current());
            }
            catch (SqlException exc)
            {
                jsret.Error = true;
                if ((exc.Errors[0].Number == 2601) || (exc.Errors[0].Number == 2627))
                {
                    // A duplicate workgroup insert lands here, via SQL Server's errors 2601 and
                    // 2627 or the Compact error number below.
                    jsret.Emsg = "This workgroup already exists! \n Please enter a unique workgroup.";
                }
                else
                {
                    jsret.Emsg = exc.ErrorCode + ": " + exc.Message;
                }
            }
            catch (SqlCeException exc)
            {
                jsret.Error = true;
                if (exc.Errors[0].NativeError == 25016)
                {
                    jsret.Emsg = "This workgroup already exists! \n Please enter a unique workgroup.";
                }
                else
                {
                    jsret.Emsg = exc.ErrorCode + ": " + exc.Message;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jsret.Error = true;
                jsret.Emsg = ex.Message;
                List<string[]> addedRows = jsret.AddedRows;
                string[] textArray8 = new string[] { HttpUtility.HtmlEncode(context.Request["originalvalue"]) };
                addedRows.Add(textArray8);
            }
            return jsret;
        }

        /// <summary>
        /// Reads the request through HttpContext.Current and writes the JSON result straight to the
        /// current Page's response instead of returning it. The cast of Handler to Page sits
        /// outside the try block, so a non-Page handler makes this method throw.
        /// </summary>
        private static void ExcludeDomain()
        {
            JsReturnObject jsret = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            System.Web.UI.Page hh = (System.Web.UI.Page)HttpContext.Current.Handler;
            try
            {
                string servername = HttpUtility.UrlDecode(context.Request["Servername"]);
                string domain = context.Request["domainToExclude"];
                // Only the exact string "true" selects global mode.
                bool @global = context.Request["isGlobal"] == "true";
                string errorMessage = "";
                // The checksum covers the domain name alone. If it fails, nothing is written and
                // an empty, non-error JSON object is sent.
                if (General.ValidChecksum(context.Request["chksm"], domain))
                {
                    string query = "SELECT DomainName FROM tsysDomainExclude WHERE Servername = @ServerName AND DomainName = @DomainName";
                    IDbDataParameter[] dbparams = new IDbDataParameter[] { DB.NewDBParameter("@ServerName", servername), DB.NewDBParameter("@DomainName", domain) };
                    // Checks only the requesting server. The flag is computed in global mode too,
                    // where it later decides whether a row is returned.
                    bool exclusionexists = DB.ExecuteScalar(query, dbparams) != null;
                    if (@global)
                    {
                        // Global mode gives every server in tsysASServers the exclusion, inserting
                        // only where it is missing and counting the servers that already had it.
                        DataTable servers = DB.ExecuteDataset("SELECT ServerName FROM tsysASServers", new IDbDataParameter[0]);
                        int exclusionExistsCount = 0;
                        foreach (DataRow dataRow in servers.Rows)
                        {
                            string sqlExclusion = "SELECT DomainName FROM tsysDomainExclude WHERE Servername = @ServerName AND DomainName = @DomainName";
                            IDbDataParameter[] dbExclusionParams = new IDbDataParameter[] { DB.NewDBParameter("@ServerName", dataRow["ServerName"].ToString()), DB.NewDBParameter("@DomainName", domain) };
                            if (DB.ExecuteScalar(sqlExclusion, dbExclusionParams) == null)
                            {
                                string sqlInsert = "INSERT INTO tsysDomainExclude(ServerName, DomainName) VALUES(@p1, @p2)";
                                IDbDataParameter[] dbInsertParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", dataRow["ServerName"]), DB.NewDBParameter("@p2", domain) };
                                DB.ExecuteNonQuery(sqlInsert, dbInsertParams);
                            }
                            else
                            {
                                exclusionExistsCount++;
                            }
                        }
                        // Reports an error only when there is one server and it already had the
                        // exclusion, or when every server already had it. For example, with 3
                        // servers and 1 existing, two rows are inserted and no error is set; with
                        // 3 of 3 existing, the "all scanservers" message is returned. With no
                        // servers at all, nothing is inserted and no error is set.
                        if (exclusionExistsCount > 0)
                        {
                            if (servers.Rows.Count == 1)
                            {
                                errorMessage = "This domain is already excluded.";
                            }
                            else if ((servers.Rows.Count > 1) && (servers.Rows.Count == exclusionExistsCount))
                            {
                                errorMessage = "This domain is already exluded in all scanservers.";
                            }
                        }
                    }
                    else if (!exclusionexists)
                    {
                        string sqlInsert = "INSERT INTO tsysDomainExclude(ServerName, DomainName) VALUES(@p1, @p2)";
                        IDbDataParameter[] dbInsertParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", domain) };
                        DB.ExecuteNonQuery(sqlInsert, dbInsertParams);
                    }
                    else
                    {
                        errorMessage = "This domain is already excluded.";
                    }
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        UpdateItem[] items = new UpdateItem[] { UpdateItem.DomainExclusions };
                        UpdateController.Update(items);
                        // The domain goes back as a row only if the requesting server lacked the
                        // exclusion. In global mode a partial success where this server already
                        // had it returns no row.
                        if (!exclusionexists)
                        {
                            string[] addedRow = new string[] { HttpUtility.HtmlEncode(domain) };
                            jsret.AddedRows.Add(addedRow);
                        }
                    }
                    else
                    {
                        jsret.Error = true;
                        jsret.Emsg = errorMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jsret.Error = true;
                jsret.Emsg = ex.Message;
                List<string[]> addedRows = jsret.AddedRows;
                string[] textArray1 = new string[] { HttpUtility.HtmlEncode(context.Request["originalvalue"]) };
                addedRows.Add(textArray1);
            }
            // Writes exactly one JSON object per call, on success, on checksum failure and after a
            // caught exception.
            hh.Response.Write(jsret.GetJson());
        }

        /// <summary>
        /// Deletes the exclusion for one domain on one server, then passes DomainExclusions to
        /// UpdateController.Update. Nothing is written to the response, and any database exception
        /// propagates to the caller.
        /// </summary>
        internal static void RemoveDomainExclusion()
        {
            IDbDataParameter[] dbParams;
            HttpContext context = HttpContext.Current;
            string servername = HttpUtility.UrlDecode(context.Request["Servername"]);
            string domain = context.Request["Domain"];
            string query = "DELETE FROM tsysDomainExclude WHERE DomainName = @p1 and ServerName = @p2";
            dbParams = new IDbDataParameter[] { DB.NewDBParameter("@p1", domain), DB.NewDBParameter("@p2", servername) };
            DB.ExecuteNonQuery(query, dbParams);
            UpdateItem[] items = new UpdateItem[] { UpdateItem.DomainExclusions };
            UpdateController.Update(items);
        }
    }
}
