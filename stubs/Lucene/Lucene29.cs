// Stand-in for the Lucene.Net 2.9/3.0 API the program calls (Version.LUCENE_29, Analyzer.TokenStream,
// WhitespaceTokenizer, LowerCaseFilter, IndexWriter with MaxFieldLength and Optimize, IndexReader.Open /
// IndexExists / TermDocs, IndexSearcher over a Directory, QueryParser.Operator, NumericField). Only
// Lucene.Net 4.8 is served; every type here hands the work on to it. The names that 4.8 still has
// (IndexWriter, IndexReader, IndexSearcher, QueryParser) are taken from here by `using X = Lucene29.X;`
// in the callers; everything else (Term, TermQuery, BooleanQuery, Document, Field, FSDirectory, ...) is 4.8's own.
using System;
using System.IO;
using Lucene.Net.Analysis;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Util;

namespace Lucene29
{
    public static class Version
    {
        // 3.0 is the oldest behaviour 4.8 still knows.
        public const LuceneVersion LUCENE_29 = LuceneVersion.LUCENE_30;
    }

    /// <summary>An analyzer that builds a new token stream for every field, as 2.9's TokenStream(field, reader) did.</summary>
    public abstract class Analyzer : Lucene.Net.Analysis.Analyzer
    {
        protected Analyzer() : base(new NoReuseStrategy()) { }

        public abstract Lucene.Net.Analysis.TokenStream TokenStream(string fieldName, TextReader reader);

        protected override TokenStreamComponents CreateComponents(string fieldName, TextReader reader)
        {
            return new TokenStreamComponents(null, TokenStream(fieldName, reader));
        }

        public void Close()
        {
            Dispose();
        }

        private sealed class NoReuseStrategy : ReuseStrategy
        {
            public override TokenStreamComponents GetReusableComponents(Lucene.Net.Analysis.Analyzer analyzer, string fieldName) { return null; }
            public override void SetReusableComponents(Lucene.Net.Analysis.Analyzer analyzer, string fieldName, TokenStreamComponents components) { }
        }
    }

    public sealed class WhitespaceTokenizer : TokenFilter
    {
        public WhitespaceTokenizer(TextReader reader) : base(new Lucene.Net.Analysis.Core.WhitespaceTokenizer(Version.LUCENE_29, reader)) { }

        public override bool IncrementToken() { return m_input.IncrementToken(); }
    }

    public sealed class LowerCaseFilter : TokenFilter
    {
        public LowerCaseFilter(Lucene.Net.Analysis.TokenStream input) : base(new Lucene.Net.Analysis.Core.LowerCaseFilter(Version.LUCENE_29, input)) { }

        public override bool IncrementToken() { return m_input.IncrementToken(); }
    }

    public class IndexWriter : Lucene.Net.Index.IndexWriter
    {
        /// <summary>4.8 has no field length limit, so UNLIMITED is the only value.</summary>
        public sealed class MaxFieldLength
        {
            public static readonly MaxFieldLength UNLIMITED = new MaxFieldLength();
        }

        public IndexWriter(Lucene.Net.Store.Directory d, Lucene.Net.Analysis.Analyzer a, bool create, MaxFieldLength mfl)
            : base(d, new IndexWriterConfig(LuceneVersion.LUCENE_48, a) { OpenMode = create ? OpenMode.CREATE : OpenMode.APPEND }) { }

        /// <summary>Opens the index if it exists and creates it otherwise.</summary>
        public IndexWriter(Lucene.Net.Store.Directory d, Lucene.Net.Analysis.Analyzer a, MaxFieldLength mfl)
            : base(d, new IndexWriterConfig(LuceneVersion.LUCENE_48, a) { OpenMode = OpenMode.CREATE_OR_APPEND }) { }

        public void Optimize()
        {
            ForceMerge(1);
        }
    }

    public static class IndexReader
    {
        public static bool IndexExists(Lucene.Net.Store.Directory d)
        {
            return DirectoryReader.IndexExists(d);
        }

        /// <summary>4.8 readers are always read-only; deletes go through IndexWriter.</summary>
        public static DirectoryReader Open(Lucene.Net.Store.Directory d, bool readOnly)
        {
            return DirectoryReader.Open(d);
        }

        /// <summary>TermDocs() with no term: every document that is not deleted.</summary>
        public static TermDocs TermDocs(this Lucene.Net.Index.IndexReader reader)
        {
            return new TermDocs(reader);
        }
    }

    public sealed class TermDocs : IDisposable
    {
        private readonly IBits liveDocs;
        private readonly int maxDoc;
        private int doc = -1;

        internal TermDocs(Lucene.Net.Index.IndexReader reader)
        {
            liveDocs = MultiFields.GetLiveDocs(reader);
            maxDoc = reader.MaxDoc;
        }

        public int Doc { get { return doc; } }

        public bool Next()
        {
            while (++doc < maxDoc)
            {
                if (liveDocs == null || liveDocs.Get(doc))
                    return true;
            }
            return false;
        }

        public void Dispose() { }
    }

    public class IndexSearcher : Lucene.Net.Search.IndexSearcher, IDisposable
    {
        private readonly Lucene.Net.Index.IndexReader ownReader;

        /// <summary>A searcher on a reader it was given leaves that reader open on Dispose, as in 2.9.</summary>
        public IndexSearcher(Lucene.Net.Index.IndexReader r) : base(r) { }

        public IndexSearcher(Lucene.Net.Store.Directory d) : this(d, true) { }

        public IndexSearcher(Lucene.Net.Store.Directory d, bool readOnly) : this(DirectoryReader.Open(d), true) { }

        private IndexSearcher(Lucene.Net.Index.IndexReader r, bool own) : base(r)
        {
            ownReader = r;
        }

        /// <summary>
        /// 2.9 gave stored fields back with their index flags, so a document read here can be added to
        /// another index and stay searchable. 4.8 gives them back stored only; the flags are rebuilt from
        /// the index's field infos (an indexed text field comes back analyzed, a number as NumericField).
        /// </summary>
        public override Document Doc(int docID)
        {
            FieldInfos infos = MultiFields.GetMergedFieldInfos(IndexReader);
            var doc = new Document();
            foreach (IIndexableField f in base.Doc(docID).Fields)
            {
                if (f.GetNumericValue() != null)
                    doc.Add(new NumericField(f.Name, Field.Store.YES, infos.FieldInfo(f.Name).IsIndexed).SetLongValue(((J2N.Numerics.Number)f.GetNumericValue()).ToInt64()));
                else
                    doc.Add(new Field(f.Name, f.GetStringValue(), Field.Store.YES, infos.FieldInfo(f.Name).IsIndexed ? Field.Index.ANALYZED : Field.Index.NO));
            }
            return doc;
        }

        public void Dispose()
        {
            if (ownReader != null)
                ownReader.Dispose();
        }
    }

    public class QueryParser : Lucene.Net.QueryParsers.Classic.QueryParser
    {
        public QueryParser(LuceneVersion matchVersion, string f, Lucene.Net.Analysis.Analyzer a) : base(matchVersion, f, a) { }

        /// <summary>2.9 nested the operator enum in QueryParser; 4.8 has it beside it.</summary>
        public static class Operator
        {
            public const Lucene.Net.QueryParsers.Classic.Operator OR = Lucene.Net.QueryParsers.Classic.Operator.OR;
            public const Lucene.Net.QueryParsers.Classic.Operator AND = Lucene.Net.QueryParsers.Classic.Operator.AND;
        }
    }

    /// <summary>A trie-indexed long field, handed on to 4.8's Int64Field types.</summary>
    public sealed class NumericField : Field
    {
        public NumericField(string name, Store store, bool index)
            : base(name, index ? (store == Store.YES ? Int64Field.TYPE_STORED : Int64Field.TYPE_NOT_STORED) : StoredField.TYPE) { }

        public NumericField SetLongValue(long value)
        {
            FieldsData = J2N.Numerics.Int64.GetInstance(value);
            return this;
        }
    }
}
