// Stand-in for Vereyon.Web.HtmlSanitizer (static SanitizeHtml and CloseTags, as the program calls them).
// Sanitising is handed on to the HtmlSanitizer package (Ganss.Xss); closing the tags of a cut-off
// snippet is handed on to its HTML parser (AngleSharp).
namespace Vereyon.Web
{
    public static class HtmlSanitizer
    {
        /// <summary>Removes scripts, event handlers and other unsafe markup; the tags in blackList go as well.</summary>
        public static string SanitizeHtml(string html, params string[] blackList)
        {
            var sanitizer = new Ganss.Xss.HtmlSanitizer();
            // The program keeps the inline images of notes and footers as cid: references to their attachments.
            sanitizer.AllowedSchemes.Add("cid");
            foreach (string tag in blackList)
                sanitizer.AllowedTags.Remove(tag);
            return sanitizer.Sanitize(html);
        }

        /// <summary>Closes the tags left open in a snippet cut out of a longer HTML text.</summary>
        public static string CloseTags(string html)
        {
            return new AngleSharp.Html.Parser.HtmlParser().ParseDocument(html).Body.InnerHtml;
        }
    }
}
