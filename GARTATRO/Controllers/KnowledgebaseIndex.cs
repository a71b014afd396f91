/*
 * Keeps a Lucene index of knowledge base articles on disk and searches it. AddArticles and
 * RemoveArticle write through OpenWriter. OpenWriter uses the same StandardAnalyzer that Search
 * parses queries with, so indexed and searched words are split alike. Every public method holds
 * IndexLock while it has the index directory open, so within this process a search never overlaps
 * a write. Documents are keyed by the kbid field: writes replace or delete by that term, and
 * Search reads kbid back with categoryid, the first name line and the message text to build its
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using GARTATRO.Models;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// The knowledge base search index (App_Data/kbs_index, Lucene): one document per article with
    /// its id, category, names and plain-text messages in every language.
    /// </summary>
    public static class KnowledgebaseIndex
    {
        /// <summary>
        /// Shared by all three public methods; it only serialises callers inside this process.
        /// </summary>
        private static readonly object IndexLock = new object();

        private static string IndexPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory + "App_Data/kbs_index"; }
        }

        private static IndexWriter OpenWriter(FSDirectory dir, bool create)
        {
            var config = new IndexWriterConfig(LuceneVersion.LUCENE_48, new Lucene.Net.Analysis.Standard.StandardAnalyzer(LuceneVersion.LUCENE_48));
            // CREATE discards whatever index the folder holds, while CREATE_OR_APPEND keeps it, or
            // starts one when there is none.
            config.OpenMode = create ? OpenMode.CREATE : OpenMode.CREATE_OR_APPEND;
            return new IndexWriter(dir, config);
        }

        private static string PlainText(string html)
        {
            // Each tag becomes a space so the words on either side stay apart, then entities are
            // decoded: "<p>a&amp;b</p>" gives " a&b ".
            return HttpUtility.HtmlDecode(Regex.Replace(html ?? "", "<[^>]*>", " "));
        }

        /// <summary>
        /// Adds or replaces the articles in the index; create starts a new, empty index first.
        /// Null entries (articles no longer cached) are skipped.
        /// </summary>
        public static void AddArticles(Dictionary<int, KBArticle> articles, bool create)
        {
            lock (IndexLock)
            {
                using (var dir = FSDirectory.Open(new DirectoryInfo(IndexPath)))
                using (var writer = OpenWriter(dir, create))
                {
                    foreach (KBArticle article in articles.Values)
                    {
                        if (article == null)
                            continue;
                        var doc = new Document();
                        doc.Add(new StringField("kbid", article.KBArticleID.ToString(), Field.Store.YES));
                        // An article without a category is stored as "0", which Search parses back
                        // as category 0.
                        doc.Add(new StringField("categoryid", article.Category == null ? "0" : article.Category.KBCatergoryID.ToString(), Field.Store.YES));
                        // Name and its translations are deduplicated and joined with " \n", so the
                        // first line is the article's own Name: "Printer" with translation
                        // "Drucker" gives "Printer \nDrucker", which Search splits and trims back
                        // to "Printer".
                        doc.Add(new TextField("name", string.Join(" \n", new[] { article.Name }.Concat(article.NameTranslations.Values).Distinct()), Field.Store.YES));
                        // Stored as plain text so Search can cut highlight snippets from it.
                        doc.Add(new TextField("message", string.Join(" \n", new[] { article.Message }.Concat(article.MessageTranslations.Values).Distinct().Select(PlainText)), Field.Store.YES));
                        // Deletes any document with the same kbid before adding this one, so
                        // re-adding an article leaves a single copy.
                        writer.UpdateDocument(new Term("kbid", article.KBArticleID.ToString()), doc);
                    }
                    // One commit for the whole batch makes the changes visible to readers opened
                    // afterwards.
                    writer.Commit();
                }
            }
        }

        public static void RemoveArticle(string id)
        {
            lock (IndexLock)
            {
                // No index folder means nothing was indexed, so there is nothing to delete.
                if (!System.IO.Directory.Exists(IndexPath))
                    return;
                using (var dir = FSDirectory.Open(new DirectoryInfo(IndexPath)))
                using (var writer = OpenWriter(dir, false))
                {
                    writer.DeleteDocuments(new Term("kbid", id));
                    writer.Commit();
                }
            }
        }

        /// <summary>
        /// Finds articles whose name or message holds the words searched for, best match first
        /// (at most 100). Each row holds kbid, categoryid, Highlight (a piece of the message around
        /// the first word found) and HighlightName (the name, or "" when the name does not match).
        /// </summary>
        public static DataTable Search(string query)
        {
            var result = new DataTable();
            result.Columns.Add("kbid", typeof(int));
            result.Columns.Add("categoryid", typeof(int));
            result.Columns.Add("Highlight", typeof(string));
            result.Columns.Add("HighlightName", typeof(string));
            if (string.IsNullOrWhiteSpace(query) || !System.IO.Directory.Exists(IndexPath))
                return result;

            // Lower-cased words used only to place the highlight and test the name: "Reset
            // password!" gives reset and password, and the empty pieces Split leaves at the ends
            // are dropped.
            var words = Regex.Split(query.ToLowerInvariant(), @"\W+").Where(w => w != "").ToList();
            lock (IndexLock)
            {
                using (var dir = FSDirectory.Open(new DirectoryInfo(IndexPath)))
                {
                    if (!DirectoryReader.IndexExists(dir))
                        return result;
                    using (var reader = DirectoryReader.Open(dir))
                    {
                        var parser = new MultiFieldQueryParser(LuceneVersion.LUCENE_48, new[] { "name", "message" }, new Lucene.Net.Analysis.Standard.StandardAnalyzer(LuceneVersion.LUCENE_48));
                        // AND makes every term required, and each term may match in either name or
                        // message.
                        parser.DefaultOperator = Operator.AND;
                        var searcher = new IndexSearcher(reader);
                        // Escape makes query syntax characters such as + - : match as text instead
                        // of acting as operators.
                        foreach (ScoreDoc hit in searcher.Search(parser.Parse(QueryParserBase.Escape(query)), 100).ScoreDocs)
                        {
                            Document doc = searcher.Doc(hit.Doc);
                            string name = doc.Get("name").Split('\n')[0].Trim();
                            string message = doc.Get("message");
                            // Earliest offset of any search word in the message, or 0 when none
                            // occurs there, as when the hit came from the name.
                            int pos = words.Select(w => message.IndexOf(w, StringComparison.OrdinalIgnoreCase)).Where(p => p >= 0).DefaultIfEmpty(0).Min();
                            // The snippet starts up to 75 characters before that word and runs at
                            // most 200: pos 300 gives characters 225 to 424, while pos 40 starts
                            // at 0. Runs of whitespace, newlines included, become single spaces.
                            int start = Math.Max(0, pos - 75);
                            result.Rows.Add(int.Parse(doc.Get("kbid")), int.Parse(doc.Get("categoryid")),
                                Regex.Replace(message.Substring(start, Math.Min(200, message.Length - start)), @"\s+", " ").Trim(),
                                words.Any(w => name.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0) ? name : "");
                        }
                    }
                }
            }
            return result;
        }
    }
}
