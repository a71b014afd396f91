/*
 * Writes a block of head markup for the main master page straight to an HtmlTextWriter: a favicon
 * link, several stylesheet links, a long run of script tags, one inline script, and a final
 * stylesheet link. Each URL is built from consecutive writes: first GARTATRO.General.PathPrefix(),
 * then a fixed relative path, and for many URLs a query string holding the HTML-encoded result of
 * GARTATRO.General.GetWebversion(false). The inline script copies
 * GARTATRO.User.Current().DateFormat into window.dateFormat. Each write sits between a
 * __PageInspector_BeginRenderTracing call and a __PageInspector_EndRenderTracing call. The quotes
 * and closing tags of one element are written by the literal that follows its value, so the writes
 * only form valid markup in this exact order.
 */
namespace ASP {
    public partial class main_master : global::HelpdeskMaster {
        
        /// <summary>
        /// Produces output only through __w. It returns nothing and sets no fields here, so the
        /// markup exists only in whatever the caller's writer is attached to. Every piece appears
        /// in call order, with no branching or loops, so each request writes the same sequence of
        /// tags. Only the values returned by PathPrefix(), GetWebversion(false) and the current
        /// user's DateFormat can differ.
        /// </summary>
        private void __Render__control4(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The integer arguments chain from one Begin call to the next. Here 1035 + 38 = 1073,
            // which is the third argument of the next Begin call, and 1073 + 26 = 1099 is the one
            // after that. The flag is true around fixed string literals and false around
            // expression output such as PathPrefix() or GetWebversion(false). Keep both rules if a
            // write is added or removed.
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1035,
                        38,
                        true});
            // Starts with a line break and four spaces, then opens the favicon link's href. The
            // opening double quote is left unclosed so that the PathPrefix() text written next
            // becomes the start of the URL. The literal is 38 characters, matching the preceding
            // Begin call's fourth argument. The same match holds for every literal below; for
            // example, "css/style.aspx?" is 15 characters and its Begin call passes 15.
            __w.Write("\r\n    <link rel=\"shortcut icon\" href=\"");
            // An End call receives only the writer, so pairing depends purely on order: each End
            // closes the Begin directly before it. No exceptions are caught here. If a write,
            // PathPrefix(), GetWebversion(false) or User.Current() throws, the exception leaves
            // the method before the matching End runs, and the head is left partly written.
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1073,
                        26,
                        false});
            // PathPrefix() is written as is, with no HtmlEncode, unlike the version text. It is
            // called again for every URL in this method rather than once and reused. Its text is
            // joined directly to relative paths such as "favicon.ico" that have no leading slash,
            // so any separator between the prefix and the path has to come from PathPrefix()
            // itself.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1099,
                        86,
                        true});
            // Finishes the favicon element by closing the href quote and adding the icon type. It
            // then begins the first stylesheet link and again leaves its href quote open for the
            // next PathPrefix() write.
            __w.Write("favicon.ico\" type=\"image/x-icon\" />\r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1185,
                        26,
                        false});
            // Same prefix write as for the favicon. With a prefix P, the stylesheet URL becomes P
            // followed directly by css/style.aspx.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1211,
                        15,
                        true});
            // The path ends in a bare question mark, so the next write becomes the entire query
            // string. With a version text V, the href ends in css/style.aspx?V. No parameter name
            // is used here, unlike the main.master.css.aspx URL at the end of the method.
            __w.Write("css/style.aspx?");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1226,
                        29,
                        false});
            // GetWebversion(false) is passed through HttpUtility.HtmlEncode because it lands
            // inside a double-quoted attribute. An ampersand or double quote in the returned text
            // is written as an entity instead of raw characters. The same call is repeated for
            // every versioned URL below, so each URL carries whatever that call returns at the
            // moment it is written.
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1255,
                        55,
                        true});
            // Closes the style.aspx link with a space before the self-closing slash. It then opens
            // the href of the jQuery UI theme stylesheet link.
            __w.Write("\" />\r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1310,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1336,
                        43,
                        true});
            // Theme stylesheet path under the css/ralvorix folder, ending in a bare question mark
            // so the following encoded version text forms its query string.
            __w.Write("css/ralvorix/jquery-ui-1.10.1.custom.css?");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1379,
                        29,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1408,
                        22,
                        true});
            // Closes the theme link and begins a link element whose href comes before its rel and
            // type attributes. This is a different attribute order from the two links above, but
            // the same kind of element.
            __w.Write("\" />\r\n    <link href=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1430,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1456,
                        82,
                        true});
            // The cleditor stylesheet gets no version query. This literal closes the href right
            // after the path and then adds rel and type, so the URL is the same whatever
            // GetWebversion(false) returns. The same holds for tableMultiselect.css and for
            // several scripts below that have no question mark in their path.
            __w.Write("cleditor/jquery.cleditor.css\" rel=\"stylesheet\" type=\"text/css\"/>\r\n    <link href=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1538,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1563,
                        25,
                        true});
            // Versioned like style.aspx: the bare question mark is followed by the encoded version
            // text, giving css/bootstrap-select.css?V for a version V.
            __w.Write("css/bootstrap-select.css?");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1588,
                        29,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1617,
                        55,
                        true});
            // Closes the bootstrap-select link with a space after the self-closing tag before the
            // line break. The literal is still 55 characters, matching its Begin call, then the
            // next link's href is opened.
            __w.Write("\" rel=\"stylesheet\" type=\"text/css\"/> \r\n    <link href=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1672,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1697,
                        79,
                        true});
            // Closes the unversioned tableMultiselect link. From here the output switches from
            // link tags to script tags. Browsers run classic script tags without async or defer in
            // document order, so the order of the blocks below is the order in which these scripts
            // run on the page.
            __w.Write("css/tableMultiselect.css\" rel=\"stylesheet\" type=\"text/css\"/>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1776,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1802,
                        23,
                        true});
            // jQuery 1.9.1 is the first script written, so in page order it runs before every
            // later script tag in this method. It carries a bare version query like the
            // stylesheets.
            __w.Write("js/jquery-1.9.1.min.js?");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1825,
                        29,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1854,
                        75,
                        true});
            // Closes the jQuery tag with both a type and a language attribute. It then opens the
            // next script's src, leaving the quote open for the prefix.
            __w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1929,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1955,
                        25,
                        true});
            // Versioned path for the jquery.browser script, loaded directly after jQuery itself.
            __w.Write("js/jquery.browser.min.js?");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        1980,
                        29,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2009,
                        77,
                        true});
            // The next script tag puts type before src, whereas the earlier tags put src first.
            // Only the attribute order differs, and the src quote is again left open for the
            // prefix.
            __w.Write("\" type=\"text/javascript\"></script> \r\n    <script type=\"text/javascript\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2086,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2111,
                        37,
                        true});
            // The cleditor script is requested through a .js.aspx path with a bare version query,
            // so the URL ends jquery.cleditor.min.js.aspx?V for a version V.
            __w.Write("cleditor/jquery.cleditor.min.js.aspx?");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2148,
                        29,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2177,
                        30,
                        true});
            // Closes the cleditor tag with no type attribute at all, only the closing quote and
            // end tag, then opens the next script's src.
            __w.Write("\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2207,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2232,
                        69,
                        true});
            // DragUpload.js has no version query: the literal closes the src right after the path
            // and adds the type attribute.
            __w.Write("js/DragUpload.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2301,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2326,
                        28,
                        true});
            // The MultiFile script is another .js.aspx path with a bare version query appended by
            // the next write.
            __w.Write("js/jquery.MultiFile.js.aspx?");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2354,
                        29,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2383,
                        53,
                        true});
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2436,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2461,
                        78,
                        true});
            // The first of three unversioned visibility scripts, written in the order fallback,
            // core, timers. Reordering these blocks changes the order in which the three run in
            // the browser.
            __w.Write("js/visibility.fallback.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2539,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2564,
                        74,
                        true});
            // Second visibility script, written after the fallback file and before the timers
            // file.
            __w.Write("js/visibility.core.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2638,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2663,
                        76,
                        true});
            // Third and last visibility script. It closes its own tag and opens the src of the
            // next script.
            __w.Write("js/visibility.timers.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2739,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2764,
                        22,
                        true});
            // Script under an odd name, taken as it stands, served from a .js.aspx path with a
            // bare version query.
            __w.Write("js/ralvorix.js.aspx?");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2786,
                        29,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2815,
                        75,
                        true});
            // Closes the versioned script with type and language attributes, the same closing
            // literal used after jQuery.
            __w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2890,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2915,
                        34,
                        true});
            // Minified jQuery UI script with a bare version query. In page order it comes after
            // jQuery, jquery.browser and the visibility scripts, and after the .js.aspx script
            // just above it.
            __w.Write("js/jquery-ui-1.10.1.custom.min.js?");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2949,
                        29,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        2978,
                        75,
                        true});
            __w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3053,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3078,
                        24,
                        true});
            // DataTables script, versioned the same way, loaded after jQuery UI.
            __w.Write("js/jquery.dataTables.js?");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3102,
                        29,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3131,
                        75,
                        true});
            __w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3206,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3231,
                        34,
                        true});
            // The validation plugin is served from a .js.aspx path with a bare version query. The
            // additional-methods script near the end of the method is written after it.
            __w.Write("js/jquery.validate_1-11-1.js.aspx?");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3265,
                        29,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3294,
                        75,
                        true});
            __w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3369,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3394,
                        123,
                        true});
            // Closes the unversioned jquery.form script tag, then opens an inline script and
            // starts a JavaScript string assignment to window.dateFormat. The string's opening
            // double quote is left unclosed for the value written next. The literal is 123
            // characters, matching its Begin call.
            __w.Write("js/jquery.form.min.js\" type=\"text/javascript\"></script>\r\n    <script type=\"text/javascript\">\r\n        window.dateFormat = \"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3517,
                        31,
                        false});
            // DateFormat goes into the script text as is, between the JavaScript quotes, with no
            // HtmlEncode or other encoding applied in this call. So window.dateFormat in the
            // browser receives exactly the characters this property returns. If User.Current()
            // returned null, reading DateFormat would throw a NullReferenceException and output
            // would stop midway through the inline script.
            __w.Write(GARTATRO.User.Current().DateFormat);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3548,
                        36,
                        true});
            // Closes the string and the inline script, then opens the next external script's src.
            // Scripts written after this point run after the assignment and so see
            // window.dateFormat set; the scripts above run before it exists.
            __w.Write("\";\r\n    </script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3584,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3609,
                        38,
                        true});
            // The timepicker add-on is another .js.aspx path with a bare version query. It is
            // written after the window.dateFormat assignment and after jQuery UI.
            __w.Write("js/jquery-ui-timepicker-addon.js.aspx?");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3647,
                        29,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3676,
                        53,
                        true});
            // Closes the timepicker tag with a type attribute only, then opens the numeric
            // plugin's src.
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3729,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3754,
                        73,
                        true});
            // Unversioned numeric input script, closed with a type attribute right after its path.
            __w.Write("js/jquery.numeric.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3827,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3852,
                        68,
                        true});
            // Unversioned TabsV script; its URL does not depend on GetWebversion(false).
            __w.Write("js/TabsV.min.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3920,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        3945,
                        69,
                        true});
            // Unversioned moment script, closed immediately after its path.
            __w.Write("js/moment.min.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4014,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4039,
                        28,
                        true});
            // The bootstrap-select script is a .js.aspx path with a bare version query, the script
            // counterpart of the bootstrap-select stylesheet near the top.
            __w.Write("js/bootstrap-select.js.aspx?");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4067,
                        29,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4096,
                        53,
                        true});
            // Closes the bootstrap-select script with a type attribute and opens the next script's
            // src.
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4149,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4174,
                        69,
                        true});
            // Unversioned dateFormat script, written after the inline window.dateFormat assignment
            // in page order.
            __w.Write("js/dateFormat.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4243,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4268,
                        76,
                        true});
            // Unversioned jQuery dateFormat plugin, following the plain dateFormat script.
            __w.Write("js/jquery.dateFormat.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4344,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4369,
                        92,
                        true});
            // Closes another unversioned moment.min.js tag, then opens a script tag that puts type
            // before src for the datepicker script.
            __w.Write("js/moment.min.js\" type=\"text/javascript\"></script>\r\n    <script type=\"text/javascript\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4461,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4486,
                        41,
                        true});
            // The datepicker script is a .js.aspx path with a bare version query, written after
            // the window.dateFormat assignment and after jQuery UI.
            __w.Write("js/jquery.ui.datepicker-variable.js.aspx?");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4527,
                        29,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4556,
                        30,
                        true});
            // Closes the datepicker tag with no type attribute, matching the attribute order
            // chosen when it was opened, and opens the next script's src.
            __w.Write("\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4586,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4611,
                        37,
                        true});
            // The additional validation methods script gets a bare version query. It comes after
            // the validation plugin written earlier, so in page order it runs once that plugin has
            // loaded.
            __w.Write("js/Validate-additional-methods-v6.js?");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4648,
                        29,
                        false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4677,
                        85,
                        true});
            // Switches from scripts back to a stylesheet. This last link is written after all the
            // scripts rather than with the other stylesheets at the top of the method.
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4762,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4787,
                        36,
                        true});
            // Unlike every other versioned URL here, this one names its query parameter. With a
            // version text V, the href ends css/main.master.css.aspx?webversion=V instead of a
            // bare ?V.
            __w.Write("css/main.master.css.aspx?webversion=");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4823,
                        29,
                        false});
            // Last encoded version write; it fills the webversion parameter value of the final
            // stylesheet URL.
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/main.master",
                        4852,
                        9,
                        true});
            // Closes the last link with no space before the self-closing slash. It then writes a
            // line break and four spaces with no element after them, so the writer is left
            // indented for whatever is written next. The final End call closes the last range,
            // which started at 4852 with length 9.
            __w.Write("\"/>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
    }
}
