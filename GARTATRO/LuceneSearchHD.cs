/*
 * Keeps a full-text index of tickets on disk under App_Data/tickets_index, and when
 * Application["HdLuceneRamReady"] holds 1 it applies each change to an in-memory copy as well and
 * searches that copy. AddUpdateLuceneIndex turns DataTable rows into documents keyed on ticketid;
 * ClearLuceneIndexRecords, ClearLuceneIndex and Optimize change or merge the index. Search breaks
 * the user's text into elements with SplitSearchQuery, builds a boolean query with optional
 * per-user filters, and returns rows through ToDataRows keyed on ticketid. HighlightRow reuses the
 * same split to mark matches. Every method that reads the ready flag needs HttpContext.Current and
 * a boxed int in that flag, because the cast to int fails on null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene29;
using IndexReader = Lucene29.IndexReader;
using IndexSearcher = Lucene29.IndexSearcher;
using IndexWriter = Lucene29.IndexWriter;
using QueryParser = Lucene29.QueryParser;
using Version = Lucene29.Version;

namespace GARTATRO
{
    internal static class LuceneSearchHD
    {
        /// <summary>
        /// Opened lazily by GetLuceneDirectory and then shared by every caller in the process for
        /// as long as it runs.
        /// </summary>
        private static FSDirectory _luceneDir;
        /// <summary>
        /// Joined by plain concatenation, so the base directory must end with a separator.
        /// </summary>
        private static readonly string _luceneDexPath = AppDomain.CurrentDomain.BaseDirectory + "App_Data/tickets_index";
        /// <summary>
        /// Upper limit on hits per search. ToDataRows can return fewer rows, because it keeps only
        /// one row per ticketid.
        /// </summary>
        private static readonly int _maxSearchHits = 10001;

        /// <summary>
        /// The FSDirectory is opened once and cached. A write lock left over from before the start is
        /// removed when the directory is first opened, not on later calls, where it is a running writer's.
        /// </summary>
        private static FSDirectory GetLuceneDirectory()
        {
            if (_luceneDir == null)
            {
                _luceneDir = FSDirectory.Open(new DirectoryInfo(_luceneDexPath));
                if (IndexWriter.IsLocked(_luceneDir))
                {
                    IndexWriter.Unlock(_luceneDir);
                }
            }
            return _luceneDir;
        }

        /// <summary>
        /// Lives in Application["HdLuceneRam"], so every request shares one in-memory index,
        /// created on first use. Calling this needs a current HttpContext.
        /// </summary>
        private static RAMDirectory GetRamDirectory()
        {
            if (HttpContext.Current.Application["HdLuceneRam"] == null)
            {
                HttpContext.Current.Application["HdLuceneRam"] = new RAMDirectory();
            }
            return (RAMDirectory)HttpContext.Current.Application["HdLuceneRam"];
        }

        /// <summary>
        /// Replaces tickets in the disk index. Passing deletePrevious as true starts a new, empty
        /// index. Every row needs a ticketid column; a missing one throws when the first row is
        /// read.
        /// </summary>
        internal static void AddUpdateLuceneIndex(DataTable dataTable, bool deletePrevious)
        {
            var analyzer = new StandardAnalyzer();
            var writer = new IndexWriter(GetLuceneDirectory(), analyzer, deletePrevious, IndexWriter.MaxFieldLength.UNLIMITED);

            try
            {
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // All deletions are issued before any add, so the new documents are not
                    // removed by the delete for their own ticketid.
                    TermQuery tmpQuer = new TermQuery(new Term("ticketid", dataTable.Rows[i]["ticketid"].ToString()));
                    writer.DeleteDocuments(tmpQuer);
                }

                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    var doc = new Document();
                    // This copy is not analyzed, so the TermQuery on ticketid matches it exactly.
                    // The column loop below adds a second, analyzed ticketid field, and
                    // Document.Get returns this first one.
                    doc.Add(new Field("ticketid", dataTable.Rows[i]["ticketid"].ToString(), Field.Store.YES, Field.Index.NOT_ANALYZED));

                    foreach (DataColumn col in dataTable.Columns)
                    {
                        // Tick columns become numeric long fields. The cell must hold a boxed
                        // long; an int or DBNull makes the cast throw.
                        if (col.ColumnName == "followupticks" || col.ColumnName == "dateticks" || col.ColumnName == "slaticks" || col.ColumnName == "updatedticks")
                        {
                            NumericField field = new NumericField(col.ColumnName, Field.Store.YES, true).SetLongValue((long)dataTable.Rows[i][col.ColumnName]);
                            field.Boost = 1.0f;
                            doc.Add(field);
                        }
                        else
                        {
                            // Tags are stripped from note1 to note3, and the names, emails and
                            // subject are HTML-encoded. The encoded text is also what gets stored
                            // and later returned by a search. Every other column is stored as its
                            // ToString value, and all of them are analyzed.
                            var field = new Field(col.ColumnName,
                                col.ColumnName == "note1" || col.ColumnName == "note2" || col.ColumnName == "note3" ? StripHTML(dataTable.Rows[i][col.ColumnName].ToString())
                                : col.ColumnName == "subject" || col.ColumnName == "agentemail" || col.ColumnName == "agentname" || col.ColumnName == "clientemail" || col.ColumnName == "clientname" ? System.Web.HttpUtility.HtmlEncode(dataTable.Rows[i][col.ColumnName].ToString())
                                : dataTable.Rows[i][col.ColumnName].ToString(), Field.Store.YES, Field.Index.ANALYZED);

                            // Index-time weighting: a hit in ticketid or subject counts three
                            // times, a hit in note3 twice and any other field once.
                            switch (col.ColumnName)
                            {
                                case "ticketid":
                                case "subject":
                                    field.Boost = 3;
                                    break;
                                case "note3":
                                    field.Boost = 2;
                                    break;
                                default:
                                    field.Boost = 1;
                                    break;
                            }

                            doc.Add(field);
                        }
                    }

                    writer.AddDocument(doc);

                    // A separate RAM writer with create set to false is opened and closed for each
                    // row. That writer appends to the shared in-memory index and does not replace
                    // it.
                    if ((int)HttpContext.Current.Application["HdLuceneRamReady"] == 1)
                    {
                        using (IndexWriter ramWriter = new IndexWriter(GetRamDirectory(), analyzer, false, IndexWriter.MaxFieldLength.UNLIMITED))
                        {
                            ramWriter.AddDocument(doc);
                        }
                    }
                }
            }
            catch
            {
                // The analyzer and writer are closed before the exception is rethrown, so the
                // write lock on the disk index is released.
                analyzer.Close();
                writer.Dispose();
                throw;
            }

            analyzer.Close();
            writer.Dispose();
        }

        /// <summary>
        /// Removes every document whose ticketid equals one of the given ids, on disk and in RAM
        /// when that copy is ready. Any exception in the try block is discarded, and the writer is
        /// disposed afterwards in either case.
        /// </summary>
        internal static void ClearLuceneIndexRecords(string[] delTIDs)
        {
            var analyzer = new StandardAnalyzer();
            var writer = new IndexWriter(GetLuceneDirectory(), analyzer, false, IndexWriter.MaxFieldLength.UNLIMITED);

            try
            {
                // Each id is a SHOULD clause, so the query matches any of the ids. An empty array
                // gives a query with no clauses, which deletes nothing.
                var bq = new BooleanQuery();
                foreach (var ticketid in delTIDs)
                {
                    TermQuery tq = new TermQuery(new Term("ticketid", ticketid));
                    bq.Add(tq, Occur.SHOULD);
                }
                writer.DeleteDocuments(bq);

                if ((int)HttpContext.Current.Application["HdLuceneRamReady"] == 1)
                {
                    using (IndexWriter ramWriter = new IndexWriter(GetRamDirectory(), analyzer, false, IndexWriter.MaxFieldLength.UNLIMITED))
                    {
                        ramWriter.DeleteDocuments(bq);
                    }
                }
            }
            catch (Exception)
            {
            }

            analyzer.Close();
            writer.Dispose();
        }

        /// <summary>
        /// Adds ids to the shared list in Application["ClearIndexRecord"]. Duplicates are kept, and
        /// Concat builds a new list instead of changing the old one.
        /// Application["lock_ClearIndexRecord"] must already hold an object. Monitor.Enter throws
        /// on null, and then isLockTaken stays false, so the finally block does not call Exit.
        /// </summary>
        internal static void QueueClearIndexRecords(string[] ticketIDs)
        {
            var context = HttpContext.Current;

            var isLockTaken = false;
            object lockObject = null;

            try
            {
                // The lock object is captured inside the Enter call, so the finally block exits
                // the same object it entered.
                Monitor.Enter(lockObject = context.Application["lock_ClearIndexRecord"], ref isLockTaken);

                if (context.Application["ClearIndexRecord"] == null)
                    context.Application["ClearIndexRecord"] = new List<string>(ticketIDs);
                else
                    context.Application["ClearIndexRecord"] = ((List<string>)context.Application["ClearIndexRecord"]).Concat(ticketIDs).ToList();
            }
            finally
            {
                if (isLockTaken)
                    Monitor.Exit(lockObject);
            }
        }

        /// <summary>
        /// Hands the queued ids to the caller and empties the queue under the same lock as
        /// QueueClearIndexRecords, so each queued batch goes to only one taker. If nothing is
        /// queued, it returns an empty list.
        /// </summary>
        internal static List<string> TakeQueuedClearIndexRecords()
        {
            var context = HttpContext.Current;
            var recordsToClear = new List<string>();

            var isLockTaken = false;
            object lockObject = null;

            try
            {
                Monitor.Enter(lockObject = context.Application["lock_ClearIndexRecord"], ref isLockTaken);

                if (context.Application["ClearIndexRecord"] != null)
                {
                    // The ids are copied before the Application entry is set to null, so the
                    // caller owns its own list.
                    recordsToClear = new List<string>((List<string>)context.Application["ClearIndexRecord"]);
                    context.Application["ClearIndexRecord"] = null;
                }
            }
            finally
            {
                if (isLockTaken)
                    Monitor.Exit(lockObject);
            }

            return recordsToClear;
        }

        /// <summary>
        /// Empties the index and returns false if the work inside try fails. The writer is opened
        /// outside the try, so a failure to open it throws and does not return false.
        /// </summary>
        internal static bool ClearLuceneIndex()
        {
            var analyzer = new StandardAnalyzer();
            // With create set to true the writer already starts an empty index, and DeleteAll
            // below also clears anything buffered.
            var writer = new IndexWriter(GetLuceneDirectory(), analyzer, true, IndexWriter.MaxFieldLength.UNLIMITED);

            try
            {
                writer.DeleteAll();

                if ((int)HttpContext.Current.Application["HdLuceneRamReady"] == 1)
                {
                    using (IndexWriter ramWriter = new IndexWriter(GetRamDirectory(), analyzer, false, IndexWriter.MaxFieldLength.UNLIMITED))
                    {
                        ramWriter.DeleteAll();
                    }
                }
            }
            catch
            {
                analyzer.Close();
                writer.Dispose();
                return false;
            }
            analyzer.Close();
            writer.Dispose();
            return true;
        }

        /// <summary>
        /// This constructor has no create flag, so it opens the existing index and does not wipe
        /// it. Errors are logged and not rethrown, and the writer is still disposed.
        /// </summary>
        internal static void Optimize()
        {
            var analyzer = new StandardAnalyzer();
            var writer = new IndexWriter(GetLuceneDirectory(), analyzer, IndexWriter.MaxFieldLength.UNLIMITED);

            try
            {
                writer.Optimize();

                if ((int)HttpContext.Current.Application["HdLuceneRamReady"] == 1)
                {
                    using (IndexWriter ramWriter = new IndexWriter(GetRamDirectory(), analyzer, false, IndexWriter.MaxFieldLength.UNLIMITED))
                    {
                        ramWriter.Optimize();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
            }

            analyzer.Close();
            writer.Dispose();
        }

        /// <summary>
        /// Leading wildcards are allowed because Search builds patterns such as "*x42x*" and
        /// "?print".
        /// </summary>
        private static Query ParseQuery(string searchQuery, QueryParser parser)
        {
            parser.AllowLeadingWildcard = true;

            try
            {
                return parser.Parse(searchQuery.Trim());
            }
            catch (ParseException)
            {
                // If the raw text does not parse, it is parsed again with every special character
                // escaped, so it is read literally. This second parse can still throw.
                return parser.Parse(QueryParser.Escape(searchQuery.Trim()));
            }
        }

        /// <summary>
        /// Builds one query in layers. Every search element must match, any listed text field can
        /// satisfy an element, and then access filters are added with MUST. The most relevant
        /// documents are loaded and turned into rows.
        /// </summary>
        private static Dictionary<string, DataRow> Search(string[] searchQuery, bool isPublic, bool isMyTicket, int[] classIds, string[] departmentIds, WebUser checkUser, string highlightTerm, bool helpdeskAPI)
        {
            // Only the disk index is checked, so without index files the result is empty even when
            // the RAM copy is ready.
            if (!IndexReader.IndexExists(GetLuceneDirectory()))
                return new Dictionary<string, DataRow>();

            var analyzer = new StandardAnalyzer();

            // The disk searcher is opened read-only. The RAM copy is used only while the ready
            // flag is 1.
            var searcher = (int)HttpContext.Current.Application["HdLuceneRamReady"] == 1 ? new IndexSearcher(GetRamDirectory()) : new IndexSearcher(GetLuceneDirectory(), true);

            var docs = new List<Document>();

            // This static limit affects every BooleanQuery in the process. It is raised because
            // SCORING_BOOLEAN_QUERY_REWRITE expands a wildcard into one clause per matching term.
            BooleanQuery.MaxClauseCount = int.MaxValue - 1;

            try
            {
                var noteSearchField = new string[] { "agentemail", "agentname", "clientemail", "clientname", "note1", "note2", "note3", "subject", "subscribersdata", "ccusers" };

                var searchFields = noteSearchField.ToList();
                // Non-public searches skip note2 and subscribersdata, just as HighlightRow adds
                // note2 only when isPublic is true.
                if (!isPublic)
                {
                    searchFields.Remove("note2");
                    searchFields.Remove("subscribersdata");
                }

                var q = new BooleanQuery();

                // Elements are combined with AND and fields with OR. For the elements
                // ["\"printer\"", "net*"], a ticket must match printer in some field and net* in
                // some field.
                foreach (string strSearchQuery in searchQuery)
                {
                    var subquery = new BooleanQuery();
                    foreach (var searchField in searchFields)
                    {
                        var parser = new QueryParser(Version.LUCENE_29, searchField, analyzer);

                        parser.MultiTermRewriteMethod = MultiTermQuery.SCORING_BOOLEAN_QUERY_REWRITE;
                        parser.DefaultOperator = QueryParser.Operator.OR;

                        Query tmpQuery = ParseQuery(strSearchQuery, parser);
                        subquery.Add(tmpQuery, Occur.SHOULD);

                        // Adds a quoted form in which only the first '*' becomes '?'. For example,
                        // net* also yields "\"net?\"".
                        if (strSearchQuery.Contains("*"))
                        {
                            tmpQuery = ParseQuery("\"" + new Regex("\\*").Replace(strSearchQuery, "?", 1) + "\"", parser);

                            subquery.Add(tmpQuery, Occur.SHOULD);
                        }
                        else if (!strSearchQuery.Contains(" ") && strSearchQuery.Length > 3 && strSearchQuery[0] == '"' && strSearchQuery[strSearchQuery.Length - 1] == '"')
                        {
                            tmpQuery = ParseQuery("?" + strSearchQuery.Replace("\"", ""), parser);

                            subquery.Add(tmpQuery, Occur.SHOULD);

                            tmpQuery = ParseQuery(strSearchQuery.Replace("\"", "") + "?", parser);

                            subquery.Add(tmpQuery, Occur.SHOULD);

                            tmpQuery = ParseQuery("?" + strSearchQuery.Replace("\"", "") + "?", parser);

                            subquery.Add(tmpQuery, Occur.SHOULD);
                        }
                    }

                    q.Add(subquery, Occur.MUST);
                }

                var privateDepartmentSearch = new BooleanQuery();

                privateDepartmentSearch.Add(q, Occur.MUST);

                // The user comes from checkUser or from the cached WebUsers map for this session.
                // If neither yields one, webUser stays null. The next line then throws, and the
                // catch block rethrows after cleanup.
                WebUser webUser;
                if (checkUser != null)
                    webUser = checkUser;
                else
                    ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers)).TryGetValue(HttpContext.Current.Session.SessionID, out webUser);

                // An end user with a non-zero id sees only tickets whose fromuserid equals their
                // id or whose userrelations contains x<id>x. With id 4, "*x4x*" does not match
                // "x42x", because the id sits between the x delimiters.
                if (!webUser.IsAgent() && webUser.UserID != 0)
                {
                    var enduserCheck = new BooleanQuery();

                    var parser = new QueryParser(Version.LUCENE_29, "fromuserid", analyzer);
                    var tmpQuery = ParseQuery(webUser.UserID.ToString(), parser);

                    enduserCheck.Add(tmpQuery, Occur.SHOULD);

                    parser = new QueryParser(Version.LUCENE_29, "userrelations", analyzer);
                    tmpQuery = ParseQuery("*x" + webUser.UserID + "x*", parser);

                    enduserCheck.Add(tmpQuery, Occur.SHOULD);

                    privateDepartmentSearch.Add(enduserCheck, Occur.MUST);
                }

                //Filter private or certain departments
                if (isMyTicket)
                {
                    // In my-ticket mode a ticket must match at least one of these: a listed
                    // teamid, a listed tickettypeid, the user's own fromuserid or userrelations,
                    // and for agents also agentid or subscribers. classIds and departmentIds must
                    // be non-null, since their Length is read.
                    var privateDepartmentFilterPart2 = new BooleanQuery();

                    if (classIds.Length > 0)
                    {
                        var parser = new QueryParser(Version.LUCENE_29, "teamid", analyzer);

                        parser.MultiTermRewriteMethod = MultiTermQuery.SCORING_BOOLEAN_QUERY_REWRITE;
                        parser.DefaultOperator = QueryParser.Operator.OR;

                        // The ids are joined with spaces and parsed with OR as the default
                        // operator. For example, {3, 7} becomes "3 7", which means teamid:3 OR
                        // teamid:7.
                        string temp = "";
                        foreach (var departmentid in classIds)
                        {
                            if (temp != "")
                                temp += " ";
                            temp += departmentid;
                        }

                        if (temp.Trim() != "")
                        {
                            Query tmpQuery = ParseQuery(temp, parser);

                            privateDepartmentFilterPart2.Add(tmpQuery, Occur.SHOULD);
                        }
                    }

                    if (departmentIds.Length > 0)
                    {
                        var parser = new QueryParser(Version.LUCENE_29, "tickettypeid", analyzer);

                        parser.MultiTermRewriteMethod = MultiTermQuery.SCORING_BOOLEAN_QUERY_REWRITE;
                        parser.DefaultOperator = QueryParser.Operator.OR;

                        string temp = "";
                        foreach (var departmentid in departmentIds)
                        {
                            if (temp != "")
                                temp += " ";
                            temp += departmentid;
                        }

                        if (temp.Trim() != "")
                        {
                            Query tmpQuery = ParseQuery(temp, parser);

                            privateDepartmentFilterPart2.Add(tmpQuery, Occur.SHOULD);
                        }
                    }

                    var parser2 = new QueryParser(Version.LUCENE_29, "fromuserid", analyzer);
                    var tmpQuery2 = ParseQuery(webUser.UserID.ToString(), parser2);

                    privateDepartmentFilterPart2.Add(tmpQuery2, Occur.SHOULD);

                    parser2 = new QueryParser(Version.LUCENE_29, "userrelations", analyzer);

                    tmpQuery2 = ParseQuery("*x" + webUser.UserID + "x*", parser2);

                    privateDepartmentFilterPart2.Add(tmpQuery2, Occur.SHOULD);

                    if (webUser.IsAgent())
                    {
                        parser2 = new QueryParser(Version.LUCENE_29, "agentid", analyzer);

                        tmpQuery2 = ParseQuery(webUser.AgentID.ToString(), parser2);

                        privateDepartmentFilterPart2.Add(tmpQuery2, Occur.SHOULD);

                        parser2 = new QueryParser(Version.LUCENE_29, "subscribers", analyzer);

                        tmpQuery2 = ParseQuery("*x" + webUser.AgentID + "x*", parser2);

                        privateDepartmentFilterPart2.Add(tmpQuery2, Occur.SHOULD);
                    }

                    privateDepartmentSearch.Add(privateDepartmentFilterPart2, Occur.MUST);
                }

                // Results are ordered by relevance, and stored documents are loaded in that order.
                // ToDataRows therefore keeps the best-scoring document for each ticketid.
                var hits = searcher.Search(privateDepartmentSearch, null, _maxSearchHits, Sort.RELEVANCE);
                foreach (var hit in hits.ScoreDocs)
                {
                    var document = searcher.Doc(hit.Doc);
                    docs.Add(document);
                }
            }
            catch
            {
                analyzer.Close();
                searcher.Dispose();
                throw;
            }

            analyzer.Close();
            searcher.Dispose();
            return ToDataRows(docs);
        }

        /// <summary>
        /// The query is split before its length is checked. An empty query returns an empty
        /// dictionary without touching the index.
        /// </summary>
        internal static Dictionary<string, DataRow> Search(string searchQuery, bool isPublic, bool isMyTicket, int[] classIds, string[] departmentIds, WebUser checkUser, string highlightTerm)
        {
            var searchElements = SplitSearchQuery(searchQuery);

            if (searchQuery.Length == 0)
                return new Dictionary<string, DataRow>();

            return Search(searchElements, isPublic, isMyTicket, classIds, departmentIds, checkUser, highlightTerm, false);
        }

        /// <summary>
        /// Turns raw input into query elements. Three cases are possible: input containing a quote
        /// is split into quoted runs and words; input without '*' becomes one quoted phrase;
        /// otherwise each word is kept by itself. Null or empty input gives an empty array.
        /// </summary>
        private static string[] SplitSearchQuery(string query)
        {
            if (string.IsNullOrEmpty(query))
            {
                return new string[0];
            }

            // '&amp;' is decoded back to '&', and '%' is treated as a wildcard, so "net%" searches
            // as "net*".
            query = query.Replace("&amp;", "&");
            query = query.Replace('%', '*');

            var list = new List<string>();

            // For example, `"red car" blue*` becomes ["\"red car\"", "blue*"]. Elements in this
            // branch are not escaped.
            if (query.Contains('"'))
            {
                list = Regex.Matches(query, @"[\""].+?[\""]|[^ ]+").Cast<Match>().Select(m => m.Value).ToList();
            }
            else if (query.IndexOf("*") == -1)
            {
                // Without quotes or wildcards, the whole input is one escaped phrase, so `red car`
                // becomes "\"red car\"".
                list.Add("\"" + QueryParser.Escape(query) + "\"");
            }
            else
            {
                foreach (var subStr in query.Split(' '))
                {
                    // No quote can reach this branch, so the quote test is always false here and
                    // only words longer than two characters are kept. For example, "ab net*
                    // printer" yields "net*" and "\"printer\"".
                    if ((subStr.Length > 1 || int.TryParse(subStr, out var tmp)) &&
                        (query.IndexOf("\"") > -1 || subStr.Length > 2))
                    {
                        if (subStr.IndexOf("*") == -1)
                        {
                            list.Add("\"" + QueryParser.Escape(subStr) + "\"");
                        }
                        else
                        {
                            list.Add(QueryParser.Escape(subStr).Replace("\\*", "*"));
                        }
                    }
                }
            }

            var retVlaue = new List<string>();

            for (int i = 0; i < list.Count; i++)
            {
                // Each pass collapses pairs only, so "***" becomes "**". Elements that end up as a
                // bare "*" or a lone quote are dropped.
                list[i] = list[i].Replace("**", "*");
                if (list[i] != "*" && list[i] != "\"")
                {
                    retVlaue.Add(list[i]);
                }
            }

            return retVlaue.ToArray();
        }

        /// <summary>
        /// Rebuilds a regex from the same elements: Lucene escape backslashes and quotes are
        /// removed, and the text is regex-escaped. Each '*' is replaced by an inline ignore-case
        /// flag, so "net*" becomes "net(?i)". The row is changed in place: noteHighlight gets a
        /// snippet, and subject, clientname and agentname get marked copies.
        /// </summary>
        internal static DataRow HighlightRow(string searchQuery, DataRow dataRow, bool isPublic)
        {
            var searchElements = SplitSearchQuery(searchQuery);
            for (int i = 0; i < searchElements.Length; i++)
            {
                searchElements[i] = Regex.Escape(Regex.Replace(searchElements[i], @"\\(.)", "$1").Replace("\"", "")).Replace(@"\*", "(?i)");
            }
            string regexPattern = string.Join("|", searchElements);

            // note1, note3 and, for public searches only, note2 are joined directly into one text.
            // The snippet can therefore span the boundary between two notes.
            string note = dataRow["note1"].ToString() + dataRow["note3"].ToString() + (isPublic ? dataRow["note2"].ToString() : "");

            dataRow["noteHighlight"] = ExtractString(regexPattern, note, false);
            dataRow["subject"] = ExtractString(regexPattern, dataRow["subject"].ToString(), true);
            dataRow["clientname"] = ExtractString(regexPattern, dataRow["clientname"].ToString(), true);
            dataRow["agentname"] = ExtractString(regexPattern, dataRow["agentname"].ToString(), true);

            return dataRow;
        }

        /// <summary>
        /// Marks only the first regex match. In highlight mode the whole input is returned with
        /// that match wrapped in a span, or unchanged if nothing matches. In snippet mode it
        /// returns up to 120 characters on each side of the match, or an empty string if nothing
        /// matches. Any exception yields an empty string and is logged.
        /// </summary>
        private static string ExtractString(string regexPattern, string input, bool highlightOnly)
        {
            try
            {
                var matches = Regex.Matches(input, regexPattern, RegexOptions.IgnoreCase);
                if (matches.Count > 0)
                {
                    // The position is found by searching for the exact matched text, so the first
                    // occurrence of that text is the one marked.
                    int indexOf = input.IndexOf(matches[0].Value, StringComparison.InvariantCulture);
                    if (highlightOnly)
                    {
                        input = (indexOf > 0 ? input.Substring(0, indexOf) : "") +
                            @"<span style=""background:#E1DFE0;"">" + matches[0].Value + "</span>" +
                            input.Substring(indexOf + matches[0].Value.Length, input.Length - indexOf - matches[0].Value.Length);
                    }
                    else
                    {
                        // For example, with a match at 50 of length 5 in a 300-character input:
                        // startIndex is -70, so the 50 characters before the match are kept.
                        // endEnd is 175, so characters 55 to 174 follow the match. In a
                        // 100-character input, only characters 55 to 99 follow.
                        int startIndex = indexOf - 120;
                        int endEnd = indexOf + 120 + matches[0].Value.Length;
                        input = input.Substring(startIndex >= 0 ? startIndex : 0, startIndex >= 0 ? 120 : 120 + startIndex) +
                             @"<span style=""background:#E1DFE0;"">" + matches[0].Value + "</span>" +
                             (indexOf + matches[0].Value.Length + 1 > input.Length ? "" : input.Substring(indexOf + matches[0].Value.Length, (endEnd + 1 > input.Length ? input.Length : endEnd) - (indexOf + matches[0].Value.Length)));
                    }
                }
                else if (!highlightOnly)
                    input = "";
            }
            catch (Exception ex)
            {
                // The input is cleared on failure, so in highlight mode the caller's field becomes
                // empty rather than keeping its text.
                input = "";
                ErrorLogging.LogToFile(ex, "");
            }

            return input;
        }

        /// <summary>
        /// Every document in the disk index becomes a row, one per ticketid.
        /// </summary>
        internal static Dictionary<string, DataRow> GetAllIndexRecords()
        {
            return ToDataRows(GetAllDocuments());
        }

        /// <summary>
        /// Reads every document from the disk index, never from the RAM copy. An empty folder
        /// returns an empty list, and Directory.GetFiles throws if the folder does not exist.
        /// </summary>
        internal static List<Document> GetAllDocuments()
        {
            if (!System.IO.Directory.GetFiles(_luceneDexPath).Any())
            {
                return new List<Document>();
            }

            var searcher = new IndexSearcher(GetLuceneDirectory(), false);
            var reader = IndexReader.Open(GetLuceneDirectory(), false);
            var docs = new List<Document>();

            // Each document number produced by this enumerator is loaded through the searcher,
            // which is opened on the same directory.
            var termDocs = reader.TermDocs();

            while (termDocs.Next())
            {
                docs.Add(searcher.Doc(termDocs.Doc));
            }

            termDocs.Dispose();
            reader.Dispose();
            searcher.Dispose();
            return docs;
        }

        /// <summary>
        /// These are the columns of the rows that searches return. The numeric tick fields are not
        /// listed, so they are not returned.
        /// </summary>
        private static List<string> GetSearchFields()
        {
            return new List<string>
            {
                "agentemail",
                "agentid",
                "agentname",
                "agentuserdomain",
                "agentuserid",
                "agentusername",
                "ccusers",
                "clientemail",
                "clientname",
                "clientuserdomain",
                "clientusername",
                "fromuserid",
                "note1",
                "note2",
                "note3",
                "notemakers",
                "subject",
                "subscribers",
                "subscribersdata",
                "teamid",
                "ticketid",
                "tickettypeid",
                "userrelations"
            };
        }

        /// <summary>
        /// Builds detached rows: they come from NewRow and are never added to the table. Every
        /// value is a string taken from Document.Get, which returns the first stored value of a
        /// field.
        /// </summary>
        private static Dictionary<string, DataRow> ToDataRows(List<Document> docs)
        {
            var searchfileds = GetSearchFields();
            // The list has 23 names, so noteHighlight is added as column index 23, right after
            // them.
            int noteHighlightIndex = searchfileds.Count;

            var dataTable = new DataTable();
            var results = new Dictionary<string, DataRow>();

            foreach (string columnName in searchfileds)
                dataTable.Columns.Add(columnName, typeof(string));

            dataTable.Columns.Add("noteHighlight", typeof(string));

            foreach (Document doc in docs)
            {
                DataRow dataRow = dataTable.NewRow();

                for (int i = 0; i < dataTable.Columns.Count; i++)
                    dataRow[i] = doc.Get(dataTable.Columns[i].ColumnName);  

                // The first document for each ticketid wins, and later documents with the same id
                // are skipped.
                if(!results.ContainsKey(dataRow["ticketid"].ToString()))
                {
                    dataRow[noteHighlightIndex] = doc.Get("noteHighlight");
                    results.Add(dataRow["ticketid"].ToString(), dataRow);
                }
            }

            return results;
        }

        /// <summary>
        /// Opens a separate directory handle with a simple file lock factory and removes the write
        /// lock from the index folder. The cached directory is not involved.
        /// </summary>
        internal static void ResetFileLock()
        {
            //reset file lock

            var directory = new DirectoryInfo(_luceneDexPath);
            var searchFSDirectory = FSDirectory.Open(directory, new SimpleFSLockFactory(directory));
            IndexWriter.Unlock(searchFSDirectory);
        }

        /// <summary>
        /// Removes each non-greedy &lt;...&gt; run, so "&lt;b&gt;hi&lt;/b&gt;" becomes "hi".
        /// Because '.' does not match a newline, a tag that spans lines is left in place.
        /// </summary>
        private static string StripHTML(string HTMLText)
        {
            if (HTMLText == null)
                return "";

            return Regex.Replace(HTMLText, @"<.*?>", String.Empty); //HTMLText is the string
        }

        /// <summary>
        /// Creates a new, empty in-memory index in Application state and copies every stored disk
        /// document into it. The ready flag is not changed here.
        /// </summary>
        internal static void LoadIndexIntoRam()
        {
            using (var analyzer = new StandardAnalyzer())
            using (var writer = new IndexWriter(GetRamDirectory(), analyzer, true, IndexWriter.MaxFieldLength.UNLIMITED))
            {
                var docs = GetAllDocuments();
                foreach (var d in docs)
                {
                    writer.AddDocument(d);
                }
            }
        }
    }
}
