/*
 * Splits text only on whitespace and lowercases each token, for every field, so punctuation stays
 * attached: "Printer," is indexed as "printer,".
 */
using System.IO;
using Lucene29;

namespace GARTATRO
{
    public sealed class StandardAnalyzer : Analyzer
    {
        public StandardAnalyzer() { }

        public override Lucene.Net.Analysis.TokenStream TokenStream(string fieldName, TextReader reader)
        {
            Lucene.Net.Analysis.TokenStream result = null;
            result = new WhitespaceTokenizer(reader);
            result = new LowerCaseFilter(result);
            return result;
        }
    }
}
