/*
 * Loads and saves the per-language texts of many helpdesk configuration records, chosen by the
 * request's "type" and "id" values. On the first request (not a postback), Load reads the base row
 * with a fixed language 1 plus every row of the matching "Lang" table. It returns them through its
 * ref parameters as a map from language number to text values, together with the captions of those
 * values. On postback it reads the posted fields lang{n}, lang{n}x and lang{n}xx for each Language
 * value. For kb, template and e-mail template texts it first turns embedded or linked images into
 * files and cid references. It then deletes and re-inserts the Lang rows, updates the base row
 * from the language-1 fields, logs the change, refreshes caches and writes a JSON result to the
 * response. KbFilePath and TemplateFilePath keep the names of saved images inside their target
 * folders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.WS.Exclude;


namespace GARTATRO.CF
{
    /// <summary>
    /// Stateless helper class: every method works on HttpContext.Current, so it can only run inside
    /// an ASP.NET request whose handler is a Page.
    /// </summary>
    public static class HdConfigActions
    {
        /// <summary>
        /// Maps an image file name to a full path inside ~/Knowledgebase/kbfiles and throws unless
        /// the resolved path is a file strictly inside that folder. Example: "..\\x.png" resolves
        /// to the Knowledgebase folder itself, fails the prefix test and throws.
        /// </summary>
        private static string KbFilePath(string filename)
        {
            string basepath = HttpContext.Current.Server.MapPath("~/Knowledgebase/");
            // The trailing separator makes the prefix test match only real children; without it a
            // sibling folder whose name starts with "kbfiles" would also pass.
            string folder = Path.GetFullPath(Path.Combine(basepath, "kbfiles")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Path.GetFullPath collapses any "." and ".." segments before the check, so the
            // comparison sees where the name really leads.
            string fullpath = Path.GetFullPath(basepath + General.CombinePath("kbfiles", filename));
            // The length test rejects a name that resolves to the folder itself, such as an empty
            // name; the prefix test ignores case, matching Windows paths.
            if (!fullpath.StartsWith(folder, StringComparison.OrdinalIgnoreCase) || fullpath.Length == folder.Length)
            {
                // The message mentions images because both callers in this class use these helpers
                // only to save decoded images.
                throw new Exception("Invalid image file name");
            }
            return fullpath;
        }

        /// <summary>
        /// Same containment check as KbFilePath, for ~/helpdesk/templatefiles. Here the name is
        /// appended straight to the folder path, which already ends with a separator.
        /// </summary>
        private static string TemplateFilePath(string filename)
        {
            string folder = Path.GetFullPath(HttpContext.Current.Server.MapPath("~/helpdesk/templatefiles/")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The save code passes names of the form "_{id}_{alt text}", so an alt text holding
            // ".." segments ends up here and is rejected when it leaves the folder.
            string fullpath = Path.GetFullPath(folder + filename);
            if (!fullpath.StartsWith(folder, StringComparison.OrdinalIgnoreCase) || fullpath.Length == folder.Length)
            {
                throw new Exception("Invalid image file name");
            }
            return fullpath;
        }

        /// <summary>
        /// On first load it fills langdata and cols for the page to render. On postback it leaves
        /// both untouched and answers with JSON written straight to the response. For the database
        /// types, langdata maps each language number to that language's text values in column
        /// order, and cols holds one caption per value. On save, a language's first, second and
        /// third values are read back from lang{n}, lang{n}x and lang{n}xx.
        /// </summary>
        public static void Load(Object sender, EventArgs e, ref Dictionary<int, string[]> langdata, ref List<string> cols)
        {
            // The handler is cast to Page, so calling this from a request whose handler is not a
            // Page throws InvalidCastException.
            if (!((Page)HttpContext.Current.Handler).IsPostBack)
            {
                // cols is recreated on every load. A type that matches no case leaves it empty and
                // leaves langdata as the caller passed it.
                cols = new List<string>();
                string sql = null;
                IDbDataParameter[] pars = null;
                // Each database case runs a parameterized query whose @p1 is the raw "id" request
                // value.
                string lng = HttpContext.Current.Request["type"];
                switch (lng)
                {
                    case "tickettype":
                        // The UNION gives the base table's row the constant language 1 and adds
                        // every row from the Lang table. ToDictionary throws on a repeated key, so
                        // the Lang table must hold no row for language 1 and at most one row per
                        // language.
                        sql = "SELECT 1 AS [language], typename FROM htbltickettypes WHERE tickettypeid = @p1 UNION ALL " + "SELECT [language], typename FROM htbltickettypesLang WHERE tickettypeid = @p1 " + "ORDER BY [language] ASC";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        // Field<int>(0) needs the language column to be a non-null int, and
                        // Field<string> needs the text columns to be strings. The array keeps the
                        // SELECT column order, which the captions in cols follow.
                        langdata = DB.ExecuteDataset(sql, pars).AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1) });
                        cols.Add("Name");
                        break;
                    case "ticketstate":
                        sql = "SELECT 1 AS [language], statename FROM htblticketstates WHERE ticketstateid = @p1 UNION ALL " + "SELECT [language], statename FROM htblticketstatesLang WHERE ticketstateid = @p1 " + "ORDER BY [language] ASC";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        langdata = DB.ExecuteDataset(sql, pars).AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1) });
                        cols.Add("Name");
                        break;
                    case "priority":
                        sql = "SELECT 1 AS [language], name FROM htblpriorities WHERE priority = @p1 UNION ALL " + "SELECT [language], name FROM htblprioritiesLang WHERE priority = @p1 " + "ORDER BY [language] ASC";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        langdata = DB.ExecuteDataset(sql, pars).AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1) });
                        cols.Add("Name");
                        break;
                    case "customfield":
                        // Custom fields carry two values per language, the name and the label
                        // text; the label text is saved from lang{n}x.
                        sql = "SELECT 1 AS [language], name, labeltext FROM htblcustomfields WHERE fieldid = @p1 UNION ALL " + "SELECT [language], name, labeltext FROM htblcustomfieldsLang WHERE fieldid = @p1 " + "ORDER BY [language] ASC";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        // Name goes to index 0 and label text to index 1, matching the two
                        // captions added below.
                        langdata = DB.ExecuteDataset(sql, pars).AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1), b.Field<string>(2) });
                        cols.Add("Name");
                        cols.Add("Info");
                        break;
                    case "scheduletype":
                        sql = "SELECT 1 AS [language], name FROM htblscheduletypes WHERE typeid = @p1 UNION ALL " + "SELECT [language], name FROM htblscheduletypesLang WHERE typeid = @p1 " + "ORDER BY [language] ASC";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        langdata = DB.ExecuteDataset(sql, pars).AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1) });
                        cols.Add("Name");
                        break;
                    case "dispatching":
                        sql = "SELECT 1 AS [language], name FROM htblspecialrules WHERE ruleid = @p1 UNION ALL " + "SELECT [language], name FROM htblspecialrulesLang WHERE ruleid = @p1 " + "ORDER BY [language] ASC";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        langdata = DB.ExecuteDataset(sql, pars).AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1) });
                        cols.Add("Name");
                        break;
                    case "agentteam":
                        sql = "SELECT 1 AS [language], teamname FROM htblteams WHERE teamid = @p1 UNION ALL " + "SELECT [language], teamname FROM htblteamsLang WHERE teamid = @p1 " + "ORDER BY [language] ASC";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        langdata = DB.ExecuteDataset(sql, pars).AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1) });
                        cols.Add("Teamname");
                        break;
                    case "kbcategory":
                        sql = "SELECT 1 AS [language], name FROM htblknowledgebasecategories WHERE categoryid = @p1 UNION ALL " + "SELECT [language], name FROM htblknowledgebasecategoriesLang WHERE categoryid = @p1 " + "ORDER BY [language] ASC";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        langdata = DB.ExecuteDataset(sql, pars).AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1) });
                        cols.Add("Title");
                        break;
                    case "template":
                        // Template texts go through a DataTable, not straight into the dictionary,
                        // because image references in the text column are rewritten before the
                        // dictionary is built.
                        sql = "SELECT 1 AS [language], name, [text] FROM htbltemplates WHERE templateid = @p1 UNION ALL " + "SELECT [language], name, [text] FROM htbltemplatesLang WHERE templateid = @p1 " + "ORDER BY [language] ASC";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        DataTable langlist = DB.ExecuteDataset(sql, pars);
                        cols.Add("Name");
                        cols.Add("Text");
                        // Stored template texts name their images as src="cid:[draggedimg]@NAME".
                        // This loop swaps each one for a browser URL of the saved file so the
                        // editor can show it.
                        foreach (DataRow lang in langlist.Rows)
                        {
                            // ToString turns a DBNull text into an empty string, which the loop
                            // then passes through unchanged.
                            string nr = lang["text"].ToString();
                            string repl = "";
                            int start = 0;
                            // Each pass searches only the unread tail from start and stops when no
                            // marker is left. Every match moves start past its closing quote, so a
                            // marker is never read twice.
                            while (nr.Substring(start, nr.Length - start).IndexOf("src=\"cid:[draggedimg]@") > -1)
                            {
                                var iindex = nr.Substring(start, nr.Length - start).IndexOf("src=\"cid:[draggedimg]@") + start;
                                // The closing quote is searched from 15 characters past
                                // `src="cid:`, which still lies inside the marker; the marker
                                // holds no quote after that point, so the first quote found ends
                                // the image name.
                                var ilast = nr.Substring(iindex + 15).IndexOf('"') + iindex + 15;
                                // Offset 5 is just after `src="` and offset 22 is the first
                                // character after the 22-character marker. Example: with id 7,
                                // src="cid:[draggedimg]@a.png" becomes
                                // src="{General.PathPrefix()}helpdesk/templatefiles/_7_a.png".
                                repl += nr.Substring(start, iindex + 5 - start) + General.PathPrefix() + "helpdesk/templatefiles/_" + HttpContext.Current.Request["id"] + "_" + nr.Substring(iindex + 22, ilast - (iindex + 22)) + "\"";
                                start = ilast + 1;
                            }
                            // The text after the last marker, or the whole text when there is
                            // none, is appended unchanged.
                            repl += nr.Substring(start, nr.Length - start);
                            // The row is edited in the in-memory DataTable only; nothing is
                            // written back to the database here.
                            lang["text"] = repl;
                        }

                        // Same key and value shape as the other two-column cases, but built from
                        // the rewritten rows.
                        langdata = langlist.AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1), b.Field<string>(2) });
                        break;
                    case "kb":
                        sql = "SELECT 1 AS [language], name, message FROM htblknowledgebase WHERE kbid = @p1 UNION ALL " + "SELECT [language], name, message FROM htblknowledgebaseLang WHERE kbid = @p1 " + "ORDER BY [language] ASC";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        langdata = DB.ExecuteDataset(sql, pars).AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1), b.Field<string>(2) });
                        cols.Add("Title");
                        cols.Add("Text");
                        break;
                    case "emailaccount":
                        sql = "SELECT 1 AS [language], displayname FROM htblemailaccounts WHERE accountid = @p1 UNION ALL " + "SELECT [language], displayname FROM htblemailaccountsLang WHERE accountid = @p1 " + "ORDER BY [language] ASC";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        langdata = DB.ExecuteDataset(sql, pars).AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1) });
                        cols.Add("Displayname");
                        break;
                    case "emailtemplate":
                    case "emailtemplatein":
                        // Both e-mail template kinds read the same tables and have three values
                        // per language: name, subject and text.
                        sql = "SELECT 1 AS [language], name, subject, [text] FROM htblemailtemplates WHERE templateid = @p1 UNION ALL " + "SELECT [language], name, subject, [text] FROM htblemailtemplatesLang WHERE templateid = @p1 " + "ORDER BY [language] ASC";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        DataTable itm = DB.ExecuteDataset(sql, pars);
                        // Stored e-mail texts reference their images as src="cid:CONTENTID". Each
                        // one is turned into a relative link to the attachment download action so
                        // the editor can show the image.
                        foreach (DataRow it in itm.Rows)
                        {
                            string nr = it["text"].ToString();
                            string rep = "";
                            string fid = "";
                            int start = 0;
                            // `src="cid:` is 9 characters long, so iindex + 9 is the first
                            // character of the content id and ilast is the index of its closing
                            // quote.
                            while (nr.Substring(start, nr.Length - start).IndexOf("src=\"cid:") > -1)
                            {
                                int iindex = nr.Substring(start, nr.Length - start).IndexOf("src=\"cid:") + start;
                                var ilast = nr.Substring(iindex + 9).IndexOf('"') + iindex + 9;
                                int itag = nr.Substring(iindex + 9).IndexOf(">") + iindex + 9;
                                var ialtin = nr.Substring(0, itag).LastIndexOf("alt=\"");
                                string alttxt = ialtin == -1 ? "" : (nr.Substring(ialtin + 5, nr.Substring(ialtin + 5).IndexOf('"')));
                                if (alttxt == "")
                                {
                                    alttxt = nr.Substring(iindex + 9, ilast - iindex - 9);
                                }
                                fid = "";
                                // The file uid comes from the attachment row with this content id
                                // and template id. When no row matches, Rows[0] throws, the empty
                                // catch swallows it, and the link is written with an empty
                                // fileuid.
                                try
                                {
                                    fid = DB.ExecuteDataset("select uid from htblfiles inner join htblemailtemplatesattachements on htblemailtemplatesattachements.fileid = htblfiles.fileid where htblemailtemplatesattachements.contentid = @p1 AND htblemailtemplatesattachements.templateid = @p2", new[] { DB.NewDBParameter("@p1", nr.Substring(iindex + 9, ilast - iindex - 9)), DB.NewDBParameter("@p2", HttpContext.Current.Request["id"]) }).Rows[0][0].ToString();
                                }
                                catch
                                {
                                }
                                // The link keeps `src="` and replaces everything up to the closing
                                // quote. Example: src="cid:C" becomes
                                // src="HelpdeskEmailActions.aspx?action=getemailtemplateattachment&fileuid=U&templateid=7".
                                // The save branch below parses this same form back.
                                rep += nr.Substring(start, iindex + 5 - start) + "HelpdeskEmailActions.aspx?action=getemailtemplateattachment&fileuid=" + fid + "&templateid=" + HttpContext.Current.Request["id"] + "\"";
                                start = ilast + 1;
                            }
                            rep += nr.Substring(start, nr.Length - start);
                            it["text"] = rep;
                        }
                        // Index 0 is the name, 1 the subject and 2 the rewritten text; on save
                        // they come from lang{n}, lang{n}x and lang{n}xx.
                        langdata = itm.AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1), b.Field<string>(2), b.Field<string>(3) });
                        cols.Add("Name");
                        cols.Add("Subject");
                        cols.Add("Text");
                        break;
                    case "news":
                        // News keeps a description and a text per language; the save path runs the
                        // text through the HTML sanitizer.
                        sql = "SELECT 1 AS [language], description, [text] FROM htblnews WHERE newsid = @p1 UNION ALL " + "SELECT [language], description, [text] FROM htblnewsLang WHERE newsid = @p1 " + "ORDER BY [language] ASC";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        langdata = DB.ExecuteDataset(sql, pars).AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1), b.Field<string>(2) });
                        cols.Add("Description");
                        cols.Add("Text");
                        break;
                    case "report":
                        sql = "SELECT 1 AS [language], title FROM htblreports WHERE reportid = @p1 UNION ALL " + "SELECT [language], title FROM htblreportsLang WHERE reportid = @p1 " + "ORDER BY [language] ASC";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        langdata = DB.ExecuteDataset(sql, pars).AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1) });
                        // The caption is lowercase here, unlike most other cases; the page shows
                        // it as given.
                        cols.Add("title");
                        break;
                    case "shortcut":
                        sql = "SELECT 1 AS [language], effect FROM htblshortcuts WHERE keyid = @p1 UNION ALL " + "SELECT [language], effect FROM htblshortcutsLang WHERE keyid = @p1 " + "ORDER BY [language] ASC";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        langdata = DB.ExecuteDataset(sql, pars).AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1) });
                        cols.Add("effect");
                        break;
                    case "source":
                        sql = "SELECT 1 AS [language], name, description FROM htblsource WHERE sourceid = @p1 UNION ALL " + "SELECT [language], name, description FROM htblsourceLang WHERE sourceid = @p1 " + "ORDER BY [language] ASC";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        langdata = DB.ExecuteDataset(sql, pars).AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1), b.Field<string>(2) });
                        cols.Add("name");
                        cols.Add("description");
                        break;
                    case "autoclosemessage":
                        // The constant empty "dummy" column takes the first value slot, so the two
                        // messages sit at indexes 1 and 2. On save they are read from lang{n}x and
                        // lang{n}xx. This query has no ORDER BY, so entries follow the order the
                        // database returns.
                        sql = "SELECT 1 AS [language], '' AS dummy, message1, message2 FROM htblautomaticclose WHERE autocloseid = @p1 UNION ALL " + "SELECT [language], '' AS dummy, message1, message2 FROM htblautomaticcloseLang WHERE autocloseid = @p1";
                        pars = new[] { DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]) };
                        langdata = DB.ExecuteDataset(sql, pars).AsEnumerable().ToDictionary(a => a.Field<int>(0), b => new[] { b.Field<string>(1), b.Field<string>(2), b.Field<string>(3) });
                        cols.Add("dummy");
                        cols.Add("First message");
                        cols.Add("Second message");
                        break;
                    case "translations":
                        // Looks up the url-decoded id in the application-wide "Translations"
                        // Hashtable and takes its Trans array. A missing key gives null, and
                        // reading Trans then throws NullReferenceException.
                        string[] phrase = ((Tr.Translation)((System.Collections.Hashtable)HttpContext.Current.Application["Translations"])[HttpUtility.UrlDecode(HttpContext.Current.Request["id"])]).Trans;
                        // Keys here are the 0-based array positions, not language numbers as in
                        // the database cases. Example: Trans = {"A","B"} gives {0:["A"], 1:["B"]}.
                        langdata = phrase.Select((x, i) => new { Idx = i, Val = x }).ToDictionary(a => a.Idx, b => new[] { b.Val });
                        cols.Add("Text");
                        break;
                }
            }
            else
            {
                // Collects the result of the save. Every exception in the block below is caught
                // and turned into Error and Emsg, and the JSON is written in either case.
                JsReturnObject day = new JsReturnObject();
                try
                {
                    // The SQL texts stay empty for a type with no case below. Parameter names are
                    // shared by all types: delete uses @p1 = id; insert uses @p1 = id, @p2 =
                    // language number, @p3 = lang{n}, @p4 = processed lang{n}x, @p5 = processed
                    // lang{n}xx; update uses @p2 = id, @p1 = lang1, @p3 = first processed x value,
                    // @p4 = English xx value, @p6 = current user id.
                    string deletesql = "";
                    string insertsql = "";
                    string updatesql = "";
                    // Collects the cache areas that hold this record's texts; they are reloaded
                    // only after all database writes below succeed.
                    var cacheitems = new List<CacheItem>();

                    switch (HttpContext.Current.Request["type"])
                    {
                        case "tickettype":
                            deletesql = "DELETE FROM htbltickettypeslang WHERE tickettypeid = @p1";
                            insertsql = "INSERT htbltickettypeslang (tickettypeid, [language], typename) VALUES (@p1,@p2,@p3)";
                            updatesql = "UPDATE htbltickettypes SET typename = @p1 WHERE tickettypeid = @p2";
                            cacheitems.Add(CacheItem.TicketType);
                            break;
                        case "ticketstate":
                            deletesql = "DELETE FROM htblticketstatesLang WHERE ticketstateid = @p1";
                            insertsql = "INSERT htblticketstatesLang (ticketstateid, [language], statename) VALUES (@p1,@p2,@p3)";
                            updatesql = "UPDATE htblticketstates SET statename = @p1 WHERE ticketstateid = @p2";
                            cacheitems.Add(CacheItem.TicketState);
                            break;
                        case "priority":
                            deletesql = "DELETE FROM htblprioritiesLang WHERE priority = @p1";
                            insertsql = "INSERT htblprioritiesLang (priority, [language], name) VALUES (@p1,@p2,@p3)";
                            updatesql = "UPDATE htblpriorities SET name = @p1 WHERE priority = @p2";
                            cacheitems.Add(CacheItem.Priority);
                            break;
                        case "customfield":
                            deletesql = "DELETE FROM htblcustomfieldsLang WHERE fieldid = @p1";
                            insertsql = "INSERT htblcustomfieldsLang (fieldid, [language], name, labeltext) VALUES (@p1,@p2,@p3,@p4)";
                            // The label text comes from @p3, which on update is the processed
                            // lang1x value.
                            updatesql = "UPDATE htblcustomfields SET name = @p1, labeltext = @p3 WHERE fieldid = @p2";
                            cacheitems.Add(CacheItem.HDCustomField);
                            // Custom field names are also refreshed in the ticket type cache, so
                            // that cache is reloaded too.
                            cacheitems.Add(CacheItem.TicketType);
                            break;
                        case "scheduletype":
                            deletesql = "DELETE FROM htblscheduletypesLang WHERE typeid = @p1";
                            insertsql = "INSERT htblscheduletypesLang (typeid, [language], name) VALUES (@p1,@p2,@p3)";
                            updatesql = "UPDATE htblscheduletypes SET name = @p1 WHERE typeid = @p2";
                            cacheitems.Add(CacheItem.EventType);
                            break;
                        case "dispatching":
                            deletesql = "DELETE FROM htblspecialrulesLang WHERE ruleid = @p1";
                            insertsql = "INSERT htblspecialrulesLang (ruleid, [language], name) VALUES (@p1,@p2,@p3)";
                            updatesql = "UPDATE htblspecialrules SET name = @p1 WHERE ruleid = @p2";
                            break;
                        case "agentteam":
                            deletesql = "DELETE FROM htblteamsLang WHERE teamid = @p1";
                            insertsql = "INSERT htblteamsLang (teamid, [language], teamname) VALUES (@p1,@p2,@p3)";
                            updatesql = "UPDATE htblteams SET teamname = @p1 WHERE teamid = @p2";
                            cacheitems.Add(CacheItem.Team);
                            break;
                        case "kbcategory":
                            deletesql = "DELETE FROM htblknowledgebasecategoriesLang WHERE categoryid = @p1";
                            insertsql = "INSERT htblknowledgebasecategoriesLang (categoryid, [language], name) VALUES (@p1,@p2,@p3)";
                            updatesql = "UPDATE htblknowledgebasecategories SET name = @p1 WHERE categoryid = @p2";
                            cacheitems.Add(CacheItem.KBCategory);
                            // Knowledge base articles show their category names, so the article
                            // cache is reloaded with the category cache.
                            cacheitems.Add(CacheItem.KBArticle);
                            break;
                        case "template":
                            deletesql = "DELETE FROM htbltemplatesLang WHERE templateid = @p1";
                            insertsql = "INSERT htbltemplatesLang (templateid, [language], name, [text]) VALUES (@p1,@p2,@p3,@p4)";
                            // The template text in @p3 is the lang1x value after the image
                            // rewriting done in the template branch below.
                            updatesql = "UPDATE htbltemplates SET name = @p1, [text] = @p3 WHERE templateid = @p2";
                            break;
                        case "kb":
                            deletesql = "DELETE FROM htblknowledgebaseLang WHERE kbid = @p1";
                            insertsql = "INSERT htblknowledgebaseLang (kbid, [language], name, message) VALUES (@p1,@p2,@p3,@p4)";
                            // The kb update also stamps the change time and the saving user (@p6).
                            // The result row built at the end reads that change time back from the
                            // article cache.
                            updatesql = "UPDATE htblknowledgebase SET name = @p1, message = @p3, altered = GETDATE(), alteredby = @p6 WHERE kbid = @p2";
                            cacheitems.Add(CacheItem.KBArticle);
                            break;
                        case "emailaccount":
                            deletesql = "DELETE FROM htblemailaccountsLang WHERE accountid = @p1";
                            insertsql = "INSERT htblemailaccountsLang (accountid, [language], displayname) VALUES (@p1,@p2,@p3)";
                            updatesql = "UPDATE htblemailaccounts SET displayname = @p1 WHERE accountid = @p2";
                            break;
                        case "emailtemplate":
                            deletesql = "DELETE FROM htblemailtemplatesLang WHERE templateid = @p1";
                            insertsql = "INSERT htblemailtemplatesLang (templateid, [language], name, subject, [text]) VALUES (@p1,@p2,@p3,@p4,@p5)";
                            updatesql = "UPDATE htblemailtemplates SET name = @p1, subject = @p3, [text] = @p4 WHERE templateid = @p2";
                            break;
                        // Saves exactly like "emailtemplate"; the two types differ only in logging
                        // and update notification further down.
                        case "emailtemplatein":
                            deletesql = "DELETE FROM htblemailtemplatesLang WHERE templateid = @p1";
                            insertsql = "INSERT htblemailtemplatesLang (templateid, [language], name, subject, [text]) VALUES (@p1,@p2,@p3,@p4,@p5)";
                            updatesql = "UPDATE htblemailtemplates SET name = @p1, subject = @p3, [text] = @p4 WHERE templateid = @p2";
                            break;
                        case "news":
                            deletesql = "DELETE FROM htblnewsLang WHERE newsid = @p1";
                            insertsql = "INSERT htblnewsLang (newsid, [language], description, [text]) VALUES (@p1,@p2,@p3,@p4)";
                            updatesql = "UPDATE htblnews SET description = @p1, [text] = @p3 WHERE newsid = @p2";
                            cacheitems.Add(CacheItem.News);
                            break;
                        case "report":
                            deletesql = "DELETE FROM htblreportsLang WHERE reportid = @p1";
                            insertsql = "INSERT htblreportsLang (reportid, [language], title) VALUES (@p1,@p2,@p3)";
                            updatesql = "UPDATE htblreports SET title = @p1 WHERE reportid = @p2";
                            cacheitems.Add(CacheItem.HDReport);
                            break;
                        case "shortcut":
                            deletesql = "DELETE FROM htblshortcutsLang WHERE keyid = @p1";
                            insertsql = "INSERT htblshortcutsLang (keyid, [language], effect) VALUES (@p1,@p2,@p3)";
                            updatesql = "UPDATE htblshortcuts SET effect = @p1 WHERE keyid = @p2";
                            cacheitems.Add(CacheItem.HDShortcut);
                            break;
                        case "source":
                            deletesql = "DELETE FROM htblsourcelang WHERE sourceid = @p1";
                            insertsql = "INSERT htblsourcelang (sourceid, [language], name, description) VALUES (@p1,@p2,@p3,@p4)";
                            updatesql = "UPDATE htblsource SET name= @p1, description=@p3 WHERE sourceid = @p2";
                            cacheitems.Add(CacheItem.HDSource);
                            break;
                        case "autoclosemessage":
                            deletesql = "DELETE FROM htblautomaticcloseLang WHERE autocloseid = @p1";
                            // The messages bind to @p4 and @p5 here and to @p3 and @p4 in the
                            // update, so they come from the lang{n}x and lang{n}xx fields. The
                            // dummy value in lang{n} is not stored.
                            insertsql = "INSERT htblautomaticcloseLang (autocloseid, [language], message1, message2) VALUES (@p1,@p2,@p4,@p5)";
                            updatesql = "UPDATE htblautomaticclose SET message1 = @p3, message2 = @p4, lastedited = GETDATE() WHERE autocloseid = @p2";
                            break;
                    }
                    // All Lang rows of this record are deleted first, so the loop below rebuilds
                    // the full set from the posted fields instead of merging with old rows.
                    DB.ExecuteNonQuery(deletesql, DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]));
                    // Holds the processed lang{n}x value per language at index (int)lan - 1. This
                    // only fits if the Language values run 1..N without gaps; otherwise the store
                    // below throws IndexOutOfRangeException.
                    var imgs = new string[Enum.GetValues(typeof(Language)).Length];
                    foreach (Language lan in Enum.GetValues(typeof(Language)))
                    {
                        // A missing field counts as an empty string, so the Lang row is still
                        // inserted, with empty text.
                        string ktx = HttpContext.Current.Request["lang" + (int)lan + "x"] ?? "";
                        if (HttpContext.Current.Request["type"] == "kb")
                        {
                            // MapPath("~") may already end with a backslash, so the doubled
                            // separator is collapsed. The folder is created here because
                            // KbFilePath only builds and checks paths.
                            var path = HttpContext.Current.Server.MapPath("~") + "\\Knowledgebase\\kbfiles\\";
                            path = path.Replace("\\\\", "\\");
                            if (!Directory.Exists(path))
                            {
                                Directory.CreateDirectory(path);
                            }
                            string repl = "";
                            int start = 0;
                            int first;
                            // First pass for kb text: existing images that point to
                            // ../../Knowledgebase/kbfiles/ are turned back into cid references.
                            // That prefix plus `src="` is 33 characters, so first + 33 is the file
                            // name. Example: src="../../Knowledgebase/kbfiles/12_a.png" becomes
                            // src="cid:12_a.png".
                            while ((first = ktx.Substring(start, ktx.Length - start).IndexOf("src=\"../../Knowledgebase/kbfiles/")) > -1)
                            {
                                first += start;
                                // The closing-quote search starts 15 characters in, still inside
                                // the fixed prefix, so it finds the quote that ends the file name.
                                var second = ktx.Substring(first + 15).IndexOf('"') + first + 15;
                                var third = ktx.Substring(first + 15).IndexOf(">") + first + 15;
                                repl += ktx.Substring(start, first + 5 - start) + "cid:" + ktx.Substring(first + 33, second - (first + 33)) + "\"";
                                start = second + 1;
                            }
                            // The first pass builds repl from ktx. ktx is then emptied and becomes
                            // the output of the second pass.
                            repl += ktx.Substring(start, ktx.Length - start);
                            ktx = "";
                            start = 0;
                            // Second pass: each inline data URI image is decoded, saved as a file
                            // and replaced by a cid reference. `src="data:image/` is 16
                            // characters, so first + 16 is where the media subtype such as "png"
                            // starts.
                            while ((first = repl.Substring(start, repl.Length - start).IndexOf("src=\"data:image/")) > -1)
                            {
                                first += start;
                                try
                                {
                                    // The subtype ends at the next ';'. When there is none,
                                    // IndexOf gives -1, Substring throws, and the catch below
                                    // copies the text through unchanged.
                                    string type = repl.Substring(first + 16, repl.Substring(first + 16).IndexOf(';'));
                                    // A subtype that contains `src="` means the ';' was found past
                                    // another image tag, so this match is not a well-formed data
                                    // URI. The throw sends it down the copy-through path.
                                    if (type.Contains("src=\""))
                                    {
                                        throw new Exception("Possible other image tag");
                                    }
                                    var second = repl.Substring(first + 15).IndexOf('"') + first + 15;
                                    var third = repl.Substring(first + 15).IndexOf(">") + first + 15;
                                    // The name comes from the nearest alt=" attribute before the
                                    // end of the tag.
                                    var ialtin = repl.Substring(0, third).LastIndexOf("alt=\"");
                                    string alttxt = ialtin == -1 ? "" : (repl.Substring(ialtin + 5, repl.Substring(ialtin + 5).IndexOf('"')));
                                    if (alttxt == "")
                                    {
                                        // Without an alt text, a new GUID name is used with the
                                        // subtype as extension, and "jpeg" is shortened to "jpg".
                                        // Example: "3f...e1.png".
                                        alttxt = System.Guid.NewGuid() + "." + (type == "jpeg" ? "jpg" : type);
                                    }
                                    // The Base64 payload starts 8 characters after the ';',
                                    // skipping ";base64,", and runs up to the closing quote.
                                    // Invalid Base64 throws FormatException and takes the catch
                                    // path.
                                    var image = new MemoryStream(Convert.FromBase64String(repl.Substring(repl.Substring(first).IndexOf(';') + first + 8, second - (repl.Substring(first).IndexOf(';') + first + 8))));
                                    try
                                    {
                                        // Image.FromStream throws for bytes that are not a
                                        // readable image. The file is saved as "{id}_{alt text}".
                                        // A non-numeric id, or a name that KbFilePath rejects,
                                        // also throws into the catch.
                                        var ims = System.Drawing.Image.FromStream(image);
                                        ims.Save(KbFilePath(int.Parse(HttpContext.Current.Request["id"]) + "_" + alttxt));
                                    }
                                    finally
                                    {
                                        image.Dispose();
                                    }
                                    // The data URI is replaced by src="cid:{id}_{alt text}", the
                                    // same form the first pass produces for already stored files.
                                    ktx += repl.Substring(start, first + 5 - start) + "cid:" + int.Parse(HttpContext.Current.Request["id"]) + "_" + alttxt + "\"";
                                    start = second + 1;
                                }
                                catch
                                {
                                    // On any failure the text up to the end of `src="data:image/`
                                    // is copied unchanged and the search resumes after it. This
                                    // guarantees progress, so the loop cannot spin on the same
                                    // match.
                                    ktx += repl.Substring(start, first + 16 - start);
                                    start = first + 16;
                                }
                            }
                            ktx += repl.Substring(start, repl.Length - start);
                            // Sanitizing runs last, on the fully rewritten kb text, so the stored
                            // HTML is the sanitizer's output.
                            ktx = Vereyon.Web.HtmlSanitizer.SanitizeHtml(ktx);
                        }
                        else if (HttpContext.Current.Request["type"] == "template")
                        {
                            // Template images are saved under ~/helpdesk/templatefiles, the folder
                            // Load points its rewritten URLs at.
                            var path = HttpContext.Current.Server.MapPath("~") + "\\helpdesk\\templatefiles\\";
                            if (!Directory.Exists(path))
                            {
                                Directory.CreateDirectory(path);
                            }
                            string repl = "";
                            int start = 0;
                            int first;
                            // Same data URI decoding as the kb branch, but files are saved as
                            // "_{id}_{alt text}" and referenced as src="cid:[draggedimg]@{alt
                            // text}", the form Load expands on the next read.
                            while ((first = ktx.Substring(start, ktx.Length - start).IndexOf("src=\"data:image/")) > -1)
                            {
                                first += start;
                                try
                                {
                                    string type = ktx.Substring(first + 16, ktx.Substring(first + 16).IndexOf(';'));
                                    if (type.Contains("src=\""))
                                    {
                                        throw new Exception("Possible other image tag");
                                    }
                                    var second = ktx.Substring(first + 15).IndexOf('"') + first + 15;
                                    var third = ktx.Substring(first + 15).IndexOf(">") + first + 15;
                                    var ialtin = ktx.Substring(0, third).LastIndexOf("alt=\"");
                                    string alttxt = ialtin == -1 ? "" : (ktx.Substring(ialtin + 5, ktx.Substring(ialtin + 5).IndexOf('"')));
                                    if (alttxt == "")
                                    {
                                        alttxt = System.Guid.NewGuid() + "." + (type == "jpeg" ? "jpg" : type);
                                    }
                                    var image = new MemoryStream(Convert.FromBase64String(ktx.Substring(ktx.Substring(first).IndexOf(';') + first + 8, second - (ktx.Substring(first).IndexOf(';') + first + 8))));
                                    try
                                    {
                                        var ims = System.Drawing.Image.FromStream(image);
                                        ims.Save(TemplateFilePath("_" + int.Parse(HttpContext.Current.Request["id"]) + "_" + alttxt));
                                    }
                                    finally
                                    {
                                        image.Dispose();
                                    }
                                    repl += ktx.Substring(start, first + 5 - start) + "cid:[draggedimg]@" + alttxt + "\"";
                                    start = second + 1;
                                }
                                catch
                                {
                                    // The failure path is the same as in kb: the marker is copied
                                    // through and the search continues after it.
                                    repl += ktx.Substring(start, first + 16 - start);
                                    start = first + 16;
                                }
                            }
                            repl += ktx.Substring(start, ktx.Length - start);
                            var repl2 = "";
                            start = 0;
                            // Second pass for templates: URLs that Load produced for stored files
                            // are turned back into the stored cid form, so an unchanged template
                            // round-trips.
                            while ((first = repl.Substring(start, repl.Length - start).IndexOf("src=\"" + General.PathPrefix() + "helpdesk/templatefiles/")) > -1)
                            {
                                first += start;
                                var second = repl.Substring(first + 15).IndexOf('"') + first + 15;
                                var third = repl.Substring(first + 15).IndexOf(">") + first + 15;
                                var ialtin = repl.Substring(0, third).LastIndexOf("alt=\"");
                                // fsrc is the whole src value, from just after `src="` up to the
                                // closing quote.
                                var fsrc = repl.Substring(first + 5, second - (first + 5));
                                var fpre = General.PathPrefix() + "helpdesk/templatefiles/_" + HttpContext.Current.Request["id"] + "_";
                                // When the URL has this record's "_{id}_" prefix, the file name
                                // after it is used. Otherwise the nearest alt text is used, or an
                                // empty name. Example: with id 7, ".../templatefiles/_7_a.png"
                                // gives "a.png" and the reference src="cid:[draggedimg]@a.png".
                                string alttxt = fsrc.StartsWith(fpre, StringComparison.Ordinal) ? fsrc.Substring(fpre.Length) : (ialtin == -1 ? "" : (repl.Substring(ialtin + 5, repl.Substring(ialtin + 5).IndexOf('"'))));
                                repl2 += repl.Substring(start, first + 5 - start) + "cid:[draggedimg]@" + alttxt + "\"";
                                start = second + 1;
                            }
                            repl2 += repl.Substring(start, repl.Length - start);
                            ktx = repl2;
                        }
                        // For types other than kb and template, the raw lang{n}x value is stored
                        // unchanged.
                        imgs[(int)lan - 1] = ktx;
                    }

                    var compositetexts = new Dictionary<Language, string>();
                    var emailtextout = new Dictionary<Language, string>();

                    if (HttpContext.Current.Request["type"] == "emailtemplatein" || HttpContext.Current.Request["type"] == "emailtemplate")
                    {
                        foreach (Language lan in Enum.GetValues(typeof(Language)))
                        {
                            // The lang{n}xx field carries each language's e-mail body.
                            compositetexts.Add(lan, HttpContext.Current.Request["lang" + (int)lan + "xx"] ?? "");
                        }
                        foreach (var ind in compositetexts)
                        {
                            var path = (HttpContext.Current.Server.MapPath("~") + "\\helpdesk\\files\\").Replace("\\\\", "\\");
                            var nr = ind.Value;
                            var repl = "";
                            int start = 0;
                            int first = 0;
                            var attlist = new Dictionary<string, byte[]>();
                            var repltxt = new Dictionary<string, string>();
                            // replace the inline image data with cid references and keep the raw data to save it as an image
                            while ((first = nr.Substring(start, nr.Length - start).IndexOf("src=\"data:image/")) > -1)
                            {
                                // Each inline data URI image is given a temporary content id
                                // "cid:{alt}@{random}", and its decoded bytes are kept in attlist
                                // under that key. The bytes are saved only after all link forms
                                // below are rewritten.
                                first += start;
                                try
                                {
                                    var type = nr.Substring(first + 16, nr.Substring(first + 16).IndexOf(';'));
                                    if (type.Contains("src=\""))
                                    {
                                        throw new Exception("Possible other image tag");
                                    }
                                    var second = nr.Substring(first + 15).IndexOf('"') + first + 15;
                                    var third = nr.Substring(first + 15).IndexOf(">") + first + 15;
                                    var ialtin = nr.Substring(0, third).LastIndexOf("alt=\"");
                                    string alttxt = ialtin == -1 ? "" : (nr.Substring(ialtin + 5, nr.Substring(ialtin + 5).IndexOf('"')));
                                    if (alttxt == "")
                                    {
                                        alttxt = Guid.NewGuid() + "." + (type == "jpeg" ? "jpg" : type);
                                    }
                                    var clguid = Guid.NewGuid();
                                    // The random part is the first 8 hex digits of two separate
                                    // GUIDs joined by a dot, so every embedded image gets a
                                    // distinct key even when alt texts repeat.
                                    string clnm = clguid.ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);
                                    alttxt = alttxt.Replace(" ","");
                                    // Only the Base64 decoding is checked here. A payload that is
                                    // Base64 but not an image fails later, in Image.FromStream.
                                    attlist.Add("cid:" + alttxt + "@" + clnm, Convert.FromBase64String(nr.Substring(nr.Substring(first).IndexOf(';') + first + 8, second - (nr.Substring(first).IndexOf(';') + first + 8))));
                                    repl += nr.Substring(start, first + 5 - start) + "cid:" + alttxt + "@" + clnm + "\"";
                                    start = second + 1;
                                }
                                catch
                                {
                                    repl += nr.Substring(start, first + 16 - start);
                                    start = first + 16;
                                }
                            }
                            repl += nr.Substring(start, nr.Length - start);
                            nr = repl;
                            repl = "";
                            start = 0;
                            // replace absolute links to stored attachments (escaped ampersand) with the content id found in the db
                            while ((first = nr.Substring(start, nr.Length - start).IndexOf("src=\"" + HttpContext.Current.Request.Url.GetLeftPart(System.UriPartial.Authority) + "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=getemailtemplateattachment&amp;fileuid=")) > -1)
                            {
                                // Absolute links to the attachment download action, with the
                                // ampersand escaped as &amp;, are turned back into cid references.
                                // first is moved past `src="` and the URL prefix to where the file
                                // uid starts.
                                var srcindex = first + start;
                                first += (HttpContext.Current.Request.Url.GetLeftPart(System.UriPartial.Authority) + "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=getemailtemplateattachment&amp;fileuid=").Length + start + 5;
                                var second = nr.Substring(first + 15).IndexOf('"') + first + 15;
                                // The uid ends at the next '&', which begins the "&templateid="
                                // part that Load appends after it.
                                var ibef = nr.Substring(first + 15).IndexOf('&') + first + 15;
                                // The content id is looked up by file uid alone, and the first row
                                // is used. When nothing matches, the reference becomes an empty
                                // "cid:".
                                var contentids = DB.ExecuteDataset("SELECT htblemailtemplatesattachements.contentid FROM htblemailtemplatesattachements INNER JOIN htblfiles ON htblemailtemplatesattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1", DB.NewDBParameter("@p1", nr.Substring(first, ibef - first)));
                                repl += nr.Substring(start, srcindex + 5 - start) + "cid:" + (contentids.Rows.Count > 0 ? contentids.Rows[0]["contentid"].ToString() : "") + "\"";
                                start = second + 1;
                            }
                            repl += nr.Substring(start, nr.Length - start);
                            nr = "";
                            start = 0;
                            // same as above, with a plain ampersand
                            while ((first = repl.Substring(start, repl.Length - start).IndexOf("src=\"" + HttpContext.Current.Request.Url.GetLeftPart(System.UriPartial.Authority) + "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=getemailtemplateattachment&fileuid=")) > -1)
                            {
                                // The same conversion for absolute links with a plain ampersand.
                                // The text alternates between the nr and repl buffers from one
                                // pass to the next.
                                var srcindex = first + start;
                                first += (HttpContext.Current.Request.Url.GetLeftPart(System.UriPartial.Authority) + "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=getemailtemplateattachment&fileuid=").Length + start + 5;
                                var second = repl.Substring(first + 15).IndexOf('"') + first + 15;
                                var ibef = repl.Substring(first + 15).IndexOf('&') + first + 15;
                                var contentids = DB.ExecuteDataset("SELECT htblemailtemplatesattachements.contentid FROM htblemailtemplatesattachements INNER JOIN htblfiles ON htblemailtemplatesattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1", DB.NewDBParameter("@p1", repl.Substring(first, ibef - first)));
                                nr += repl.Substring(start, srcindex + 5 - start) + "cid:" + (contentids.Rows.Count > 0 ? contentids.Rows[0]["contentid"].ToString() : "") + "\"";
                                start = second + 1;
                            }
                            nr += repl.Substring(start, repl.Length - start);
                            repl = "";
                            start = 0;
                            // relative links with an escaped ampersand
                            while ((first = nr.Substring(start, nr.Length - start).IndexOf("src=\"HelpdeskEmailActions.aspx?action=getemailtemplateattachment&amp;fileuid=")) > -1)
                            {
                                // The same conversion for the relative link form that Load writes.
                                // The escaped prefix after `src="` is 72 characters long, so first
                                // lands on the uid.
                                var srcindex = first + start;
                                first += 72 + start + 5;
                                var second = nr.Substring(first + 15).IndexOf('"') + first + 15;
                                var ibef = nr.Substring(first + 15).IndexOf('&') + first + 15;
                                var contentids = DB.ExecuteDataset("SELECT htblemailtemplatesattachements.contentid FROM htblemailtemplatesattachements INNER JOIN htblfiles ON htblemailtemplatesattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1", DB.NewDBParameter("@p1", nr.Substring(first, ibef - first)));
                                repl += nr.Substring(start, srcindex + 5 - start) + "cid:" + (contentids.Rows.Count > 0 ? contentids.Rows[0]["contentid"].ToString() : "") + "\"";
                                start = second + 1;
                            }
                            repl += nr.Substring(start, nr.Length - start);
                            nr = "";
                            start = 0;
                            // relative links with a plain ampersand
                            while ((first = repl.Substring(start, repl.Length - start).IndexOf("src=\"HelpdeskEmailActions.aspx?action=getemailtemplateattachment&fileuid=")) > -1)
                            {
                                // The relative form with a plain ampersand, whose prefix is 68
                                // characters long.
                                var srcindex = first + start;
                                first += 68 + start + 5;
                                var second = repl.Substring(first + 15).IndexOf('"') + first + 15;
                                var ibef = repl.Substring(first + 15).IndexOf('&') + first + 15;
                                var contentids = DB.ExecuteDataset("SELECT htblemailtemplatesattachements.contentid FROM htblemailtemplatesattachements INNER JOIN htblfiles ON htblemailtemplatesattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1", DB.NewDBParameter("@p1", repl.Substring(first, ibef - first)));
                                nr += repl.Substring(start, srcindex + 5 - start) + "cid:" + (contentids.Rows.Count > 0 ? contentids.Rows[0]["contentid"].ToString() : "") + "\"";
                                start = second + 1;
                            }
                            nr += repl.Substring(start, repl.Length - start);
                            var attid = new Dictionary<string, string>();
                            if (attlist.Count > 0)
                            {
                                foreach (var attit in attlist)
                                {
                                    // save the raw byte array content as an image and register it in the db 
                                    var sha = new SHA1CryptoServiceProvider();
                                    // Each kept image is validated, stored once per content hash,
                                    // and linked to this template. Its temporary content id is
                                    // then mapped to the final one.
                                    try
                                    {
                                        var ms = new MemoryStream(attit.Value);
                                        try
                                        {
                                            // A payload that is not an image makes FromStream
                                            // throw. No catch stands between here and the outer
                                            // catch, so the save ends with an error response.
                                            var ims = System.Drawing.Image.FromStream(ms);
                                            // The position is reset because FromStream has read
                                            // the stream; the hash must cover all of the bytes.
                                            ms.Position = 0;
                                            var sb = new StringBuilder();
                                            foreach (byte b in sha.ComputeHash(ms))
                                            {
                                                // The SHA-1 digest becomes a 40-character lowercase
                                                // hex string, the form stored in and matched against
                                                // bithash.
                                                sb.Append(b.ToString("x2").ToLower());
                                            }
                                            var myhash = sb.ToString();
                                            var dt = DB.ExecuteDataset("SELECT fileid, uid from htblfiles WHERE bithash=@bithash", DB.NewDBParameter("@bithash", myhash));
                                            string newfilename = System.Guid.NewGuid().ToString();
                                            bool writeablefile = true;
                                            // An existing file row with the same hash is reused,
                                            // and its uid becomes the file name. The image is
                                            // rewritten only when that file is missing on disk.
                                            if (dt.Rows.Count != 0)
                                            {
                                                newfilename = dt.Rows[0]["uid"].ToString();
                                                if (File.Exists(path + newfilename))
                                                {
                                                    writeablefile = false;
                                                }
                                            }
                                            string langat = attit.Key.Substring(4, attit.Key.LastIndexOf("@") - 4);
                                            if (writeablefile)
                                            {
                                                ims.Save(path + newfilename);
                                                if (dt.Rows.Count > 0) // if the file exists in the db, but the actual image is not re-uploaded as above.
                                                {
                                                    DB.ExecuteNonQuery("UPDATE htblfiles SET uploaded = getdate() WHERE fileid = @p1", DB.NewDBParameter("@p1", dt.Rows[0]["fileid"]));
                                                }
                                            }
                                            int newid;
                                            if (dt.Rows.Count == 0) // upon upload, save the file data to the htblfiles table so that we have references later to look up
                                            {
                                                DB.ExecuteInsert("INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, getdate())", out newid, DB.NewDBParameter("@uid", newfilename), DB.NewDBParameter("@bithash", myhash));
                                            }
                                            else
                                            {
                                                // A reused row's fileid is parsed from its text
                                                // form; a new row's id comes from ExecuteInsert.
                                                newid = int.Parse(dt.Rows[0]["fileid"].ToString());
                                            }
                                            try
                                            {
                                                DB.ExecuteDataset("INSERT INTO htblemailtemplatesattachements(templateid,fileid,contentid,mediatype,filename) VALUES(@templateid,@fileid,@contentid,@mediatype,@filename)", DB.NewDBParameter("@templateid", HttpContext.Current.Request["id"]), DB.NewDBParameter("@fileid", newid), DB.NewDBParameter("@contentid", newid + "." + newid + attit.Key.Substring(4 + langat.Length)), DB.NewDBParameter("@mediatype", General.GetImageContentType(ims)), DB.NewDBParameter("@filename", langat.Length > 256 ? langat.Substring(0, 256) : langat));
                                                // keep the replacement string for the temporary cid in the text
                                                repltxt.Add(attit.Key, "cid:" + newid + "." + newid + attit.Key.Substring(4 + langat.Length));
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        finally
                                        {
                                            ms.Dispose();
                                        }
                                    }
                                    finally
                                    {
                                        sha.Dispose();
                                    }
                                }
                            }
                            // now, we replace the temp txt with correct paths matching the db records
                            foreach (var pair in repltxt)
                            {
                                // Plain string replacement swaps each temporary content id in the
                                // body for its final one.
                                nr = nr.Replace(pair.Key, pair.Value);
                            }
                            // The body is trimmed before it is stored for this language.
                            emailtextout.Add(ind.Key, nr.Trim());
                        }
                    }
                    else
                    {
                        foreach (Language lan in Enum.GetValues(typeof(Language)))
                        {
                            // Other types store lang{n}xx unchanged. For types whose SQL has no
                            // @p5, the value is passed but not used.
                            emailtextout.Add(lan, HttpContext.Current.Request["lang" + (int)lan + "xx"] ?? "");
                        }
                    }
                    // save all data
                    foreach (Language lan in Enum.GetValues(typeof(Language)))
                    {
                        // Language.Eng gets no Lang row; its texts are written to the base row by
                        // the update below. Only news has its @p5 text run through the sanitizer.
                        if (lan != Language.Eng)
                        {
                            DB.ExecuteNonQuery(insertsql, DB.NewDBParameter("@p1", HttpContext.Current.Request["id"]), DB.NewDBParameter("@p2", (int)lan), DB.NewDBParameter("@p3", HttpContext.Current.Request["lang" + (int)lan] ?? ""), DB.NewDBParameter("@p4", imgs[(int)lan - 1]), DB.NewDBParameter("@p5", HttpContext.Current.Request["type"] == "news" ? Vereyon.Web.HtmlSanitizer.SanitizeHtml(emailtextout[lan]) : emailtextout[lan]));
                        }
                    }
                    // The base row's current name is read before the update, so the log entry can
                    // show the value before the change.
                    var beforet = "";
                    switch (HttpContext.Current.Request["type"])
                    {
                        case "news":
                            const string selnewsprevsql = "Select description from htblnews where newsid = @newsid";
                            beforet = (string)DB.ExecuteScalar(selnewsprevsql, DB.NewDBParameter("@newsid", HttpContext.Current.Request["id"]));
                            break;
                        case "shortcut":
                            const string selshortcutprevsql = "Select effect from htblshortcuts where keyid = @keyid";
                            beforet = (string)DB.ExecuteScalar(selshortcutprevsql, DB.NewDBParameter("@keyid", HttpContext.Current.Request["id"]));
                            break;
                        case "scheduletype":
                            const string selscheduletypeprevsql = "Select name from htblscheduletypes where typeid = @typeid";
                            beforet = (string)DB.ExecuteScalar(selscheduletypeprevsql, DB.NewDBParameter("@typeid", HttpContext.Current.Request["id"]));
                            break;
                        case "emailaccount":
                            const string selemailaccountprevsql = "Select displayname from htblemailaccounts where accountid = @accountid";
                            beforet = (string)DB.ExecuteScalar(selemailaccountprevsql, DB.NewDBParameter("@accountid", HttpContext.Current.Request["id"]));
                            break;
                        case "agentteam":
                            const string selagentteamprevsql = "Select teamname from htblteams where teamid = @teamid";
                            beforet = (string)DB.ExecuteScalar(selagentteamprevsql, DB.NewDBParameter("@teamid", HttpContext.Current.Request["id"]));
                            break;
                        case "tickettype":
                            const string seltickettypeprevsql = "Select typename from htbltickettypes where tickettypeid = @tickettypeid";
                            beforet = (string)DB.ExecuteScalar(seltickettypeprevsql, DB.NewDBParameter("@tickettypeid", HttpContext.Current.Request["id"]));
                            break;
                        case "ticketstate":
                            const string selticketstateprevsql = "Select statename from htblticketstates where ticketstateid = @ticketstateid";
                            beforet = (string)DB.ExecuteScalar(selticketstateprevsql, DB.NewDBParameter("@ticketstateid", HttpContext.Current.Request["id"]));
                            break;
                        case "priority":
                            const string selpriorityprevsql = "Select name from htblpriorities where priority = @id";
                            beforet = (string)DB.ExecuteScalar(selpriorityprevsql, DB.NewDBParameter("@id", HttpContext.Current.Request["id"]));
                            break;
                        case "template":
                            const string seltemplateprevsql = "select name from htbltemplates where templateid = @id";
                            beforet = (string)DB.ExecuteScalar(seltemplateprevsql, DB.NewDBParameter("@id", HttpContext.Current.Request["id"]));
                            break;
                    }

                    // The base row takes @p1 from lang1, @p3 from the first processed lang{n}x
                    // value (sanitized for news) and @p4 from the English body. Each statement
                    // uses only the parameters its SQL names.
                    DB.ExecuteNonQuery(updatesql, DB.NewDBParameter("@p2", HttpContext.Current.Request["id"]), DB.NewDBParameter("@p1", HttpContext.Current.Request["lang1"] ?? ""), DB.NewDBParameter("@p3", HttpContext.Current.Request["type"] == "news" ? Vereyon.Web.HtmlSanitizer.SanitizeHtml(imgs[0]) : imgs[0]), DB.NewDBParameter("@p4", emailtextout[Language.Eng]), DB.NewDBParameter("@p6", User.Current().UserID));

                    // Logs the change for the listed types; "emailtemplatein" and any unlisted
                    // types are not logged. E-mail account, auto-close and outgoing template
                    // changes also notify UpdateController.
                    switch (HttpContext.Current.Request["type"])
                    {
                        case "news":
                            ConfigLog.Write((int)ChangeType.updated, "Altered row with description '" + beforet + "' in news table. (News)", beforet, HttpContext.Current.Request["lang1"], User.Current());
                            break;
                        case "shortcut":
                            ConfigLog.Write((int)ChangeType.updated, "Altered 'effect' text field for a specific language. (General)", beforet, HttpContext.Current.Request["lang1"], User.Current());
                            break;
                        case "scheduletype":
                            ConfigLog.Write((int)ChangeType.updated, "Altered 'Name' for a specific event type. (Events)", beforet, HttpContext.Current.Request["lang1"], User.Current());
                            break;
                        case "emailaccount":
                            ConfigLog.Write((int)ChangeType.updated, "Altered 'Displayname' for a specific e-mail account. (E-mail account)", beforet, HttpContext.Current.Request["lang1"], User.Current());
                            UpdateController.Update(UpdateItem.HelpDeskMailConfig);
                            break;
                        case "autoclosemessage":
                            ConfigLog.Write((int)ChangeType.updated, "Altered an 'Automatic ticket closing' rule. (Automatic ticket closing)", User.Current());
                            UpdateController.Update(UpdateItem.HelpDeskMailConfig);
                            break;
                        case "emailtemplate":
                            ConfigLog.Write((int)ChangeType.updated, "Altered an 'Outgoing e-mail' template. (Outgoing e-mail templates)", User.Current());
                            UpdateController.Update(UpdateItem.OutgoingEmailTemplates);
                            break;
                        case "agentteam":
                            ConfigLog.Write((int)ChangeType.updated, "Altered helpdesk teamname language data: '" + beforet + "'. (Helpdesk teams)", beforet, HttpContext.Current.Request["lang1"], User.Current());
                            break;
                        case "tickettype":
                            ConfigLog.Write((int)ChangeType.updated, "Altered ticket type name language data: '" + beforet + "'. (Ticket types)", beforet, HttpContext.Current.Request["lang1"], User.Current());
                            break;
                        case "customfield":
                            ConfigLog.Write((int)ChangeType.updated, "Altered custom field language data. (Ticket custom fields)", HttpContext.Current.Request["lang1"], User.Current());
                            break;
                        case "ticketstate":
                            ConfigLog.Write((int)ChangeType.updated, "Altered language data for ticket name: '" + beforet + "'. (Ticket states)", beforet, HttpContext.Current.Request["lang1"], User.Current());
                            break;
                        case "priority":
                            ConfigLog.Write((int)ChangeType.updated, "Altered language data for ticket priority '" + beforet + "'. (Ticket priorities)", beforet, HttpContext.Current.Request["lang1"], User.Current());
                            break;
                        case "template":
                            ConfigLog.Write((int)ChangeType.updated, "Altered language data for ticket template '" + beforet + "'. (Ticket templates)", beforet, HttpContext.Current.Request["lang1"], User.Current());
                            break;
                    }
                    // Caches are refilled only after every write above has succeeded, so they load
                    // the new texts.
                    if (cacheitems.Count > 0)
                    {
                        CacheController.FillCache(cacheitems, true);
                    }
                    if (HttpContext.Current.Request["type"] == "kb")
                    {
                        // The kb article's search index is rebuilt from its newly saved texts.
                        KnowledgebaseActions.updateSearchIndex(int.Parse(HttpContext.Current.Request["id"]));
                    }
                    // For custom fields the response also returns the submitted label text
                    // (lang1x) so the page can show it.
                    string cfld = HttpContext.Current.Request["type"] == "customfield" ? HttpContext.Current.Request["lang1x"] : "";
                    var cktykl = HttpContext.Current.Request["type"] == "kb" ? ClientController.GetCachedClient(User.Current().UserID).Name + "|||" + KBArticleController.GetCachedArticle(int.Parse(HttpContext.Current.Request["id"])).Altered.ToString(User.Current().DateFormatTime) : "";
                    // The single result row holds three HTML-encoded strings: the base name, the
                    // custom field label and the kb change information, with empty strings where
                    // they do not apply.
                    day.AddedRows.Add(new[] {HttpUtility.HtmlEncode(HttpContext.Current.Request["lang1"]), HttpUtility.HtmlEncode(cfld), HttpUtility.HtmlEncode(cktykl)});
                }
                catch (Exception ex)
                {
                    // Only an exact CustomException skips the error file; its subclasses are still
                    // logged. Every error's message is returned to the page.
                    if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    {
                        ErrorLogging.LogToFile(ex, "");
                    }
                    day.Error = true;
                    day.Emsg = ex.Message;
                }
                // The JSON is written both after success and after a caught error, so the postback
                // always gets a JSON answer.
                Page page = (Page)HttpContext.Current.Handler;
                page.Response.Write(day.GetJson());
            }
        }
    }
}
