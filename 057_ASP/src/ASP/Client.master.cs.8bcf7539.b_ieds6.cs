/*
 * Writes the head of the helpdesk client master page into an HtmlTextWriter. It emits, in order: a
 * small script with the user's date format and the configured request-size limit, the master
 * stylesheet link, an optional inline style block, the master script include, a document-ready
 * handler that may show a banner, per-shortcut key tests, and a notificationsInit function. Values
 * come from GARTATRO.User.Current(), the Application and Session stores, and the inherited
 * hdheader, hdSettings, hdshortcuts and hdcache members. Each chunk sits between Begin and End
 * tracing calls, so output order follows the call order exactly. Two sections read shared caches
 * under Monitor locks released in finally blocks.
 */
namespace ASP {
    
    public partial class helpdesk_client_master : global::helpdesk_Client {
        
        /// <summary>
        /// Renders the head content into __w in one pass. parameterContainer supplies child
        /// controls that are rendered at two fixed points by index, 0 to 2 and then 3, so it must
        /// hold at least four controls or the Controls[3] lookup throws. The method returns
        /// nothing. Anything reading the writer afterwards sees the text in exactly the order of
        /// the Write calls below. Any exception not caught inside, such as a failed conversion of a
        /// settings column, stops the rendering part-way through.
        /// </summary>
        private void __RenderHead1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            // tids, cdate and countcheck are assigned and used only inside the notifications
            // section further down, which sets them again on each call before its loop starts.
            global::System.Collections.Generic.List<int> tids;
            string cdate;
            int countcheck;
            // Both lock holders start null and are assigned inside their Monitor.Enter calls. Each
            // finally block therefore exits exactly the object that was entered, even though the
            // lock expression is evaluated only once.
            object __lock_object = null;
            object __lock_object_0 = null;
            // The writer is wrapped in a one-element array because the tracing calls take an
            // object array; every later call builds its own new array rather than reusing this
            // one.
            object[] __pageInspectorArgs = new object[1];
            __pageInspectorArgs[0] = __w;
            // Tracing is ended before the first three child controls render, so their output falls
            // outside any traced chunk; the Begin call after them starts tracing again for the
            // literal text that follows.
            __PageInspector_EndRenderTracing(__pageInspectorArgs);
            // Controls 0 to 2 render first, so their markup comes before the dateFormat script in
            // the head; moving these calls changes that order in the emitted page.
            parameterContainer.Controls[0].RenderControl(__w);
            parameterContainer.Controls[1].RenderControl(__w);
            parameterContainer.Controls[2].RenderControl(__w);
            // Each Begin call carries the page path, a start offset, a length and a flag that is
            // true for fixed text and false for computed values. Offsets run on without gaps: this
            // chunk starts at 3967 and is 70 characters long, which matches the literal written
            // next, and the following chunk starts at 3967 + 70 = 4037.
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 3967, 70, true});
            // Opens an inline script and starts a double-quoted JavaScript string that the next
            // write fills with the user's date format.
            __w.Write("\r\n\r\n    <script type=\"text/javascript\">\r\n        window.dateFormat = \"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 4037, 31, false});
            // The date format is HTML-encoded, not JavaScript-encoded, so a double quote in it is
            // written as &quot; and does not end the script string it sits in.
            __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::GARTATRO.User.Current().DateFormat));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 4068, 34, true});
            // Closes the dateFormat assignment and opens a single-quoted string for maxFileSize.
            // The closing quote comes from a later write outside the try, so it is emitted whether
            // or not the lookup succeeds.
            __w.Write("\";\r\n        window.maxFileSize = \'");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 4102, 9, false});
            // The configuration lookup is wrapped so that any exception, such as a null section
            // leading to a NullReferenceException or a failed cast, is swallowed. In that case
            // nothing is written between the quotes and window.maxFileSize becomes an empty string
            // on the client.
            try {

            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 4111, 105, false});
            // MaxRequestLength is the httpRuntime maxRequestLength setting, which ASP.NET measures
            // in kilobytes. It is written as a plain integer, so the client receives the limit in
            // kilobytes rather than bytes.
            __w.Write(((global::System.Web.Configuration.HttpRuntimeSection)(global::System.Configuration.ConfigurationManager.GetSection("system.web/httpRuntime"))).MaxRequestLength);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 4216, 14, false});
            }
            catch {
            }
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 4230, 23, true});
            // Closes the maxFileSize string and the first script element; because this write sits
            // after the try/catch it runs even when the configuration lookup threw.
            __w.Write("\';\r\n    </script>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            // The fourth child control renders between the inline script and the stylesheet link.
            parameterContainer.Controls[3].RenderControl(__w);
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 4334, 55, true});
            // Begins a link tag whose href is built from PathPrefix, a fixed relative path and two
            // query values.
            __w.Write("\r\n        <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 4389, 25, false});
            // PathPrefix is written unencoded as the start of the URL. The fixed paths appended
            // after it start without a slash, so the prefix supplies any separator that every
            // asset and navigation URL in this head needs.
            __w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 4414, 40, true});
            // The stylesheet is requested from an .aspx handler rather than a static file, and its
            // customheader and webversion query values make the URL differ whenever either value
            // changes.
            __w.Write("css/Client.master.css.aspx?customheader=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 4454, 74, false});
            // customheader is 1 or 0 from the first hdheader row. The column goes through its
            // string form, so it must read as True or False, in any case and with optional
            // surrounding spaces. An empty or numeric string throws FormatException and stops the
            // render. An hdheader table with no rows already fails at Rows[0].
            __w.Write(global::System.Convert.ToBoolean(global::System.Convert.ToString(hdheader.Rows[0]["customheader"])) ? "1" : "0");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 4528, 12, true});
            // webversion is the second query value of the stylesheet URL.
            __w.Write("&webversion=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 4540, 29, false});
            // GetWebversion(false) is HTML-encoded because it is written inside the href
            // attribute.
            __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 4569, 14, true});
            // Closes the href attribute and the self-closing link tag.
            __w.Write("\" />\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 4583, 76, false});
            // The inline style block is emitted only when customheader is true. This test re-reads
            // the same column used for the stylesheet query value, so the same conversion rules
            // and failure cases apply. When it is false, nothing more about the header look is
            // written here.
            if (global::System.Convert.ToBoolean(global::System.Convert.ToString(hdheader.Rows[0]["customheader"]))) {
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 4659, 103, true});
                // Opens a style element and the .grtop rule. The rule body is either a single
                // colour or a set of gradient declarations, depending on singlebg.
                __w.Write("\r\n            <style type=\"text/css\">\r\n                .grtop \r\n                {\r\n                    ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 4762, 84, false});
                // With singlebg true, only background-color from colorbg is written. Otherwise
                // colorgradient1 and colorgradient2 feed several gradient declarations, with
                // colorgradient1 also used as the plain background colour.
                if (global::System.Convert.ToBoolean(global::System.Convert.ToString(hdheader.Rows[0]["singlebg"]))) {
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 4846, 44, true});
                    __w.Write("\r\n                        background-color: ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 4890, 34, false});
                    // Column values are HTML-encoded before they enter CSS. For a plain hex colour
                    // such as #336699 the encoding changes nothing, so the rule reads
                    // background-color: #336699;.
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorbg"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 4924, 23, true});
                    __w.Write(";\r\n                    ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 4947, 36, false});
                }
                else {
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 4983, 44, true});
                    __w.Write("\r\n                        background-color: ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5027, 41, false});
                    // colorgradient1 is written first as the plain background-color, so a browser
                    // that understands none of the gradient forms below still shows the start
                    // colour.
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient1"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5068, 98, true});
                    // In every gradient declaration that follows, colorgradient1 is the start
                    // (top) colour and colorgradient2 the end (bottom) colour. Keeping that order
                    // in each form keeps the direction the same across browsers.
                    __w.Write(";\r\n                        background-image: -webkit-gradient(linear, left top, left bottom, from(");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5166, 41, false});
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient1"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5207, 6, true});
                    __w.Write("), to(");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5213, 41, false});
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient2"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5254, 100, true});
                    // The background-image forms run from the older prefixed syntaxes to the
                    // standard linear-gradient. In CSS the last declaration a browser understands
                    // wins, so the standard form, written last, takes precedence wherever it is
                    // supported.
                    __w.Write(")); /* Chrome, Safari 4+ */\r\n                        background-image: -webkit-linear-gradient(top, ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5354, 41, false});
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient1"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5395, 2, true});
                    __w.Write(", ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5397, 41, false});
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient2"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5438, 115, true});
                    __w.Write("); /* Chrome 10-25, iOS 5+, Safari 5.1+ */\r\n                        background-image:    -moz-linear-gradient(top, ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5553, 41, false});
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient1"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5594, 2, true});
                    __w.Write(", ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5596, 41, false});
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient2"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5637, 102, true});
                    __w.Write("); /* Firefox 3.6-15 */\r\n                        background-image:         linear-gradient(to bottom, ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5739, 41, false});
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient1"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5780, 2, true});
                    __w.Write(", ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5782, 41, false});
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient2"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5823, 162, true});
                    // The filter and -ms-filter forms take the two colours as startColorstr and
                    // endColorstr. The -ms-filter form wraps its whole progid value in double
                    // quotes, and the closing quote comes in the literal after the second colour.
                    __w.Write("); /* Chrome 26, Firefox 16+, IE 10+, Opera 12.10+ */  \r\n                        filter:  progid:DXImageTransform.Microsoft.gradient(GradientType=0,startColorstr=");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 5985, 41, false});
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient1"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 6026, 14, true});
                    __w.Write(", endColorstr=");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 6040, 41, false});
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient2"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 6081, 126, true});
                    __w.Write("); /* IE6 & IE7 */\r\n\t                    -ms-filter: \"progid:DXImageTransform.Microsoft.gradient(GradientType=0,startColorstr=");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 6207, 41, false});
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient1"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 6248, 14, true});
                    __w.Write(", endColorstr=");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 6262, 41, false});
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient2"]));
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 6303, 35, true});
                    __w.Write(")\"; /* IE8 */\r\n                    ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 6338, 7, false});
                }
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 6345, 108, true});
                // Closes .grtop and opens the #hdtitle rule, whose colour, shadow and font come
                // from the same first hdheader row.
                __w.Write("\r\n                }\r\n            \r\n                #hdtitle \r\n                {\r\n                    color: ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 6453, 36, false});
                // colortext is written HTML-encoded as the title colour.
                __w.Write(global::System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colortext"]));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 6489, 36, true});
                __w.Write(";\r\n                    text-shadow: ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 6525, 84, false});
                // nameshadow chooses between a fixed shadow value and an empty string. When it is
                // false the rule becomes text-shadow: ; which is an empty declaration.
                __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Convert.ToBoolean(global::System.Convert.ToString(hdheader.Rows[0]["nameshadow"])) ? "2px 1px #888888" : ""));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 6609, 36, true});
                __w.Write(";\r\n                    font-family: ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 6645, 31, false});
                // font is written HTML-encoded as the font-family value, so a list such as Arial,
                // sans-serif passes through unchanged.
                __w.Write(global::System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["font"]));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 6676, 53, true});
                // Closes the #hdtitle rule and the style element opened in the customheader
                // branch.
                __w.Write("; \r\n                }\r\n            </style>\r\n        ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 6729, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 6736, 19, true});
            // Opens the script include for the master script, again built from PathPrefix, a fixed
            // path and a series of query values.
            __w.Write("\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 6755, 25, false});
            __w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 6780, 38, true});
            // Like the stylesheet, the master script comes from an .aspx handler and receives
            // per-request state only through this query string.
            __w.Write("js/Client.master.js.aspx?customheader=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 6818, 70, false});
            // The value written for the customheader parameter of this script URL is taken from
            // the singlebg column, as 1 or 0, and goes through the same string-to-bool conversion
            // as the other flags.
            __w.Write(global::System.Convert.ToBoolean(global::System.Convert.ToString(hdheader.Rows[0]["singlebg"])) ? "1" : "0");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 6888, 7, true});
            __w.Write("&agent=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 6895, 43, false});
            // agent is 1 when the current user's IsAgent() is true and 0 otherwise.
            __w.Write(global::GARTATRO.User.Current().IsAgent() ? "1" : "0");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 6938, 5, true});
            __w.Write("&uid=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 6943, 31, false});
            // UserID is written as is. Together with agent, dt, lang and the version values, it
            // makes the script URL differ from user to user.
            __w.Write(global::GARTATRO.User.Current().UserID);
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 6974, 3, true});
            __w.Write("&dt");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 6977, 59, false});
            // DateFormatTime is URL-encoded because it sits in the query string; for example
            // dd/MM/yyyy HH:mm becomes dd%2fMM%2fyyyy+HH%3amm.
            __w.Write(global::System.Web.HttpUtility.UrlEncode(global::GARTATRO.User.Current().DateFormatTime));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 7036, 6, true});
            __w.Write("&lang=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 7042, 31, false});
            // Lang is cast to int, so the query carries the numeric enum value rather than its
            // name.
            __w.Write((int)global::GARTATRO.User.Current().Lang);
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 7073, 12, true});
            __w.Write("&langupdate=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 7085, 47, false});
            // Application["LanguageUpdate"] is read with ToString(), so a missing entry throws
            // NullReferenceException and stops the render.
            __w.Write(this.Application["LanguageUpdate"].ToString());
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 7132, 12, true});
            __w.Write("&webversion=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 7144, 29, false});
            // The same web version value that ends the stylesheet URL also ends the script URL.
            __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 7173, 125, true});
            // Closes the include, opens a second inline script and starts a jQuery document-ready
            // handler. The handler's closing text is written later whether or not the banner code
            // is emitted.
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(function() {\r\n            ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 7298, 97, false});
            // Banner code is emitted only while Session["bannershown"] is null and
            // Application["banner"] is a non-empty string. The session test runs first, so once
            // the session holds a bannershown value the Application entry is not read at all.
            if ((object.ReferenceEquals(this.Session["bannershown"], null) && (this.Application["banner"].ToString() != ""))) {
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 7395, 25, true});
                // The emitted script fetches the banner content with $.get and passes it to
                // CustomConfirmdialog.
                __w.Write("\r\n                $.get(\'");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 7420, 25, false});
                // The banner URL, the action URL and the login URL emitted in this block each
                // start with PathPrefix.
                __w.Write(global::GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 7445, 11, true});
                __w.Write("customdata/");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 7456, 39, false});
                // The banner setting is written raw as the file name under customdata/, inside
                // single quotes.
                __w.Write(this.Application["banner"].ToString());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 7495, 158, true});
                // On confirmation the client posts action=bannershown to HelpdeskActions2.aspx. On
                // refusal it sets window.location to login.aspx?lo=1.
                __w.Write("\', function(data) {\r\n                    CustomConfirmdialog(data, function(conf) {\r\n                        if (conf) {\r\n                            $.post(\'");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 7653, 25, false});
                __w.Write(global::GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 7678, 104, true});
                __w.Write("helpdesk/HelpdeskActions2.aspx?action=bannershown\');\r\n                        } else window.location = \'");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 7782, 25, false});
                __w.Write(global::GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 7807, 42, true});
                __w.Write("login.aspx?lo=1\';\r\n                    }, ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 7849, 44, false});
                // The last argument passed to CustomConfirmdialog is 3 when the current user's
                // CustomAuth is true and 2 otherwise.
                __w.Write(global::GARTATRO.User.Current().CustomAuth ? "3" : "2");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 7893, 37, true});
                __w.Write(");\r\n                });\r\n            ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 7930, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 7937, 25, true});
            // Closes the document-ready handler; the shortcut code and notificationsInit that
            // follow stay inside the same script element.
            __w.Write("\r\n        });\r\n\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 7962, 219, false});
            // Shortcut code is emitted only when the first hdSettings row has shortcuts true. The
            // inner test reduces to: not an agent, or an agent whose Session["agentconfig"] table
            // has shortcuts true in its first row. Non-agents never touch agentconfig. For agents
            // it must be a DataTable with at least one row, or the cast or Rows[0] throws.
            if (global::System.Convert.ToBoolean(global::System.Convert.ToString(hdSettings.Rows[0]["shortcuts"]))) {
                if ((!global::GARTATRO.User.Current().IsAgent() || ((global::GARTATRO.User.Current().IsAgent() 
                            && global::System.Convert.ToBoolean(global::System.Convert.ToString(((global::System.Data.DataTable)(this.Session["agentconfig"])).Rows[0]["shortcuts"]))) 
                            == true))) {
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 8181, 639, true});
                    // Writes a 639-character stored text chunk from the page resources, then one
                    // key test per shortcut. The chunk, the per-shortcut tests and the closing
                    // text further down must stay in this order for the emitted braces to nest.
                    this.WriteUTF8ResourceString(__w, 23292, 639, true);
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 8820, 79, false});
                    // Each value in hdshortcuts emits an if that compares e.which with its Code,
                    // followed by the action chosen by ShortcutID. For example, Code 72 with
                    // ShortcutID 1 emits if (e.which == '72') { window.location =
                    // '<prefix>helpdesk/Default.aspx'; }.
                    foreach (GARTATRO.Models.HDShortcut shortcut in hdshortcuts.Values) {
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(
                            new object[] { 
                                __w, "/helpdesk/Client.master", 8899, 42, true});
                        // Code is written raw between single quotes, so the comparison with
                        // e.which relies on JavaScript's loose equality between a number and a
                        // string.
                        __w.Write("\r\n                        if (e.which == \'");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(
                            new object[] { 
                                __w, "/helpdesk/Client.master", 8941, 20, false});
                        __w.Write(shortcut.Code);
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(
                            new object[] { 
                                __w, "/helpdesk/Client.master", 8961, 34, true});
                        __w.Write("\') {\r\n                            ");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(
                            new object[] { 
                                __w, "/helpdesk/Client.master", 8995, 78, false});
                        // The switch fills the body of the emitted if. An ID not listed here, or a
                        // listed case whose condition fails, leaves the braces empty, so that key
                        // does nothing on the client.
                        switch (shortcut.ShortcutID) {
                            case 1:
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 9073, 19, true});
                                // Case 1 sets window.location to helpdesk/Default.aspx under
                                // PathPrefix.
                                __w.Write("window.location = \'");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 9092, 25, false});
                                __w.Write(global::GARTATRO.General.PathPrefix());
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 9117, 23, true});
                                __w.Write("helpdesk/Default.aspx\';");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 9140, 55, false});
                                break;
                            // Case 2 opens Tickets.aspx with fid set to the first element of
                            // Session["prevtabs"]. That entry must hold an int array with at least
                            // one element when the page renders, otherwise the cast or the index
                            // throws.
                            case 2:
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 9195, 19, true});
                                __w.Write("window.location = \'");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 9214, 25, false});
                                __w.Write(global::GARTATRO.General.PathPrefix());
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 9239, 26, true});
                                __w.Write("helpdesk/Tickets.aspx?fid=");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 9265, 38, false});
                                __w.Write(((int[])(this.Session["prevtabs"]))[0]);
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 9303, 2, true});
                                __w.Write("\';");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 9305, 90, false});
                                break;
                            // Case 3 emits the schedule.aspx redirect only for agents; for other
                            // users the key test is emitted with an empty body.
                            case 3:
                                if (global::GARTATRO.User.Current().IsAgent()) {
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 9395, 73, true});
                                    __w.Write("\r\n                                                    window.location = \'");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 9468, 25, false});
                                    __w.Write(global::GARTATRO.General.PathPrefix());
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 9493, 74, true});
                                    __w.Write("helpdesk/schedule.aspx\';\r\n                                                ");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 9567, 216, false});
                                }
                                break;
                            // Case 4 emits a redirect to Default.aspx, the same URL as case 1. It
                            // does so only when kbenabled is true and either kbagentonly is false
                            // or the user is an agent; otherwise the body stays empty.
                            case 4:
                                if (global::System.Convert.ToBoolean(global::System.Convert.ToString(hdSettings.Rows[0]["kbenabled"]))) {
                                    if ((!global::System.Convert.ToBoolean(global::System.Convert.ToString(hdSettings.Rows[0]["kbagentonly"])) || global::GARTATRO.User.Current().IsAgent())) {
                                        __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                        __PageInspector_BeginRenderTracing(
                                            new object[] { 
                                                __w, "/helpdesk/Client.master", 9783, 73, true});
                                        __w.Write("\r\n                                                    window.location = \'");
                                        __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                        __PageInspector_BeginRenderTracing(
                                            new object[] { 
                                                __w, "/helpdesk/Client.master", 9856, 25, false});
                                        __w.Write(global::GARTATRO.General.PathPrefix());
                                        __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                        __PageInspector_BeginRenderTracing(
                                            new object[] { 
                                                __w, "/helpdesk/Client.master", 9881, 73, true});
                                        __w.Write("helpdesk/Default.aspx\';\r\n                                                ");
                                        __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                        __PageInspector_BeginRenderTracing(
                                            new object[] { 
                                                __w, "/helpdesk/Client.master", 9954, 60, false});
                                    }
                                }
                                break;
                            // Case 5 opens NewTicket.aspx with tid taken from
                            // SessionObjects["newticket"]. SessionObjects is cast to
                            // Dictionary<string, object> and the entry is unboxed to int, so a
                            // missing key or a non-int value throws KeyNotFoundException or
                            // InvalidCastException.
                            case 5:
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 10014, 19, true});
                                __w.Write("window.location = \'");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 10033, 25, false});
                                __w.Write(global::GARTATRO.General.PathPrefix());
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 10058, 28, true});
                                __w.Write("helpdesk/NewTicket.aspx?tid=");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 10086, 52, false});
                                __w.Write(((int)(((global::System.Collections.Generic.Dictionary<string, object>)(global::GARTATRO.User.Current().SessionObjects))["newticket"])));
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 10138, 2, true});
                                __w.Write("\';");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 10140, 55, false});
                                break;
                            // Case 6 opens a StandardDialog on
                            // GlobalActions.aspx?action=shortcutinfo. Its title is the Tr.Do
                            // result, written into a single-quoted script string without encoding.
                            case 6:
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 10195, 16, true});
                                __w.Write("StandardDialog(\'");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 10211, 25, false});
                                __w.Write(global::GARTATRO.General.PathPrefix());
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 10236, 42, true});
                                __w.Write("GlobalActions.aspx?action=shortcutinfo\', \'");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 10278, 45, false});
                                __w.Write(global::GARTATRO.Tr.Do("Helpdesk shortcuts info", true));
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 10323, 3, true});
                                __w.Write("\');");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 10326, 165, false});
                                break;
                            // Cases 7 and 8 move to the previous or next tab relative to the
                            // element with class selectedtab. Users with the WebsiteAccess
                            // permission get code that works on the selected tab's parent; other
                            // users get code that works on the tab's own siblings. Either way, the
                            // redirect happens only when a neighbouring tab exists.
                            case 7:
                                if (global::GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess)) {
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 10491, 165, true});
                                    // This form steps up to the selected tab's parent, searches
                                    // the parent's previous sibling for a notselectedtab, and
                                    // takes the href of the anchors matching a:first-child inside
                                    // it.
                                    __w.Write("if($(\'.selectedtab\').parent().prev().find(\'.notselectedtab\').length > 0) { window.location " +
                                            "= $(\'.selectedtab\').parent().prev().find(\'a:first-child\').attr(\'href\'); } ");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 10656, 62, false});
                                }
                                else {
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 10718, 139, true});
                                    // This form expects tabs as direct siblings and moves only
                                    // when the previous sibling itself has class notselectedtab.
                                    __w.Write("if($(\'.selectedtab\').prev().hasClass(\'notselectedtab\')) { window.location = $(\'." +
                                            "selectedtab\').prev().find(\'a:first-child\').attr(\'href\'); } ");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 10857, 215, false});
                                }
                                break;
                            case 8:
                                if (global::GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess)) {
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 11072, 165, true});
                                    __w.Write("if($(\'.selectedtab\').parent().next().find(\'.notselectedtab\').length > 0) { window.l" +
                                            "ocation = $(\'.selectedtab\').parent().next().find(\'a:first-child\').attr(\'href\'); } ");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 11237, 62, false});
                                }
                                else {
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 11299, 139, true});
                                    __w.Write("if($(\'.selectedtab\').next().hasClass(\'notselectedtab\')) { window.location = $(\'.sel" +
                                            "ectedtab\').next().find(\'a:first-child\').attr(\'href\'); } ");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 11438, 103, false});
                                }
                                break;
                            // Cases 9 and 10 trigger clicks on #closeticket2 and
                            // #editticketdetails. On a page without such an element the jQuery
                            // selection is empty and the key does nothing.
                            case 9:
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 11541, 36, true});
                                __w.Write("$(\'#closeticket2\').trigger(\'click\');");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 11577, 56, false});
                                break;
                            case 10:
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 11633, 41, true});
                                __w.Write("$(\'#editticketdetails\').trigger(\'click\');");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 11674, 55, false});
                                break;
                            // Case 11 opens a StandardDialog on
                            // HelpdeskActions.aspx?action=jumptoticket, titled by Tr.Do. Its
                            // callback parses the reply as JSON and, when dat.Error is falsy, sets
                            // a URL that starts with PathPrefix and continues with a
                            // 1018-character stored text chunk.
                            case 11:
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 11729, 66, true});
                                __w.Write("\r\n                                                StandardDialog(\'");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 11795, 25, false});
                                __w.Write(global::GARTATRO.General.PathPrefix());
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 11820, 53, true});
                                __w.Write("helpdesk/HelpdeskActions.aspx?action=jumptoticket\', \'");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 11873, 36, false});
                                __w.Write(global::GARTATRO.Tr.Do("Go to ticket nr", true));
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 11909, 249, true});
                                // The callback receives the dialog's reply text; JSON.parse throws
                                // on the client if that text is not valid JSON.
                                __w.Write("\', function (data) {\r\n                                                    var dat = JSON.parse(data);\r\n                                                    if (!dat.Error) {\r\n                                                        window.location = \'");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 12158, 25, false});
                                __w.Write(global::GARTATRO.General.PathPrefix());
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 12183, 1018, true});
                                this.WriteUTF8ResourceString(__w, 23931, 1018, true);
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(
                                    new object[] { 
                                        __w, "/helpdesk/Client.master", 13201, 89, false});
                                break;
                        }
                        // Closes the if block emitted for the current shortcut, once per
                        // iteration.
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(
                            new object[] { 
                                __w, "/helpdesk/Client.master", 13290, 49, true});
                        __w.Write("\r\n                        }\r\n                    ");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(
                            new object[] { 
                                __w, "/helpdesk/Client.master", 13339, 7, false});
                    }
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 13346, 120, true});
                    // Writes the closing braces after the per-shortcut tests, plus a setTimeout
                    // that sets shorcutignore back to false after 1000 ms.
                    __w.Write("\r\n                }\r\n                setTimeout(function() { shorcutignore = false; }, 10" +
                            "00);\r\n            });\r\n        ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 13466, 6, false});
                }
            }
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 13472, 44, true});
            // notificationsInit is declared for every user, but both parts of its body are emitted
            // only for agents, so for other users it is an empty function.
            __w.Write("\r\n\r\n\r\n        function notificationsInit() {");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(
                new object[] { 
                    __w, "/helpdesk/Client.master", 13516, 110, false});
            {
                // Notification rows are emitted only for agents and only when
                // hdcache.Notifications has at least one entry; this Count check runs before the
                // lock is taken.
                if (global::GARTATRO.User.Current().IsAgent() && (hdcache.Notifications.Count > 0)) {
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 13626, 45, true});
                    // Declares the client variable text once; each notification block reassigns it
                    // while building its row.
                    __w.Write("\r\n                var text;\r\n                ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(
                        new object[] { 
                            __w, "/helpdesk/Client.master", 13671, 686, false});

                    // tids starts empty on each render and collects ticket IDs whose later
                    // notifications are skipped.
                    tids = new global::System.Collections.Generic.List<int>();
                    cdate = "";
                    countcheck = 1;
                    bool lockTaken = false;
                    try {
                        // The loop over Notifications runs while holding NotificationLock, so any
                        // code taking the same lock waits until every row has been written. The
                        // finally block releases the lock even if a write throws.
                        System.Threading.Monitor.Enter(__lock_object = hdcache.NotificationLock, ref lockTaken);
                        foreach (GARTATRO.Models.Notification n in hdcache.Notifications.Values) {
                            // A notification is handled only when its TicketID is not yet in tids.
                            // One whose UserID matches the current user writes no row and adds its
                            // ticket to tids; notifications by others write a row without adding
                            // to tids. For ticket 5 in the order other, own, other, the first
                            // writes a row, the second adds 5 and the third is skipped. The order
                            // own, other writes nothing.
                            if ((countcheck <= 200) && !tids.Contains(n.TicketID)) {
                                if ((n.UserID == global::GARTATRO.User.Current().UserID)) {
                                    tids.Add(n.TicketID);
                                }
                                else {
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 14357, 49, true});
                                    __w.Write("\r\n                        var noti = JSON.parse(\"");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 14406, 82, false});
                                    // The whole notification is serialized with Json.NET and then
                                    // JavaScript-string-encoded, so it can sit inside the
                                    // double-quoted argument of JSON.parse. The parsed object is
                                    // later passed to makeTicketHistoryItem.
                                    __w.Write(global::System.Web.HttpUtility.JavaScriptStringEncode(Newtonsoft.Json.JsonConvert.SerializeObject(n)));
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 14488, 69, true});
                                    // Builds a table row whose rel and data-tid attributes carry
                                    // the ticket ID. Its first cell holds a hidden bell image and
                                    // a tick image with class notificationcheck.
                                    __w.Write("\");\r\n                        var tr = $(\'<tr class=\"popup\" rel=\"hdi||");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 14557, 26, false});
                                    __w.Write(n.TicketID);
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 14583, 12, true});
                                    __w.Write("\" data-tid=\"");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 14595, 26, false});
                                    __w.Write(n.TicketID);
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 14621, 36, true});
                                    __w.Write("\"><td valign=\"top\"><img alt=\"\" src=\"");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 14657, 25, false});
                                    __w.Write(global::GARTATRO.General.PathPrefix());
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 14682, 17, true});
                                    // The bell file name is chosen on the client by comparing the
                                    // ticket ID text with '1': ticket 1 gets bell.png and any
                                    // other ticket gets bell_grey.png.
                                    __w.Write("images/bell\' + (\'");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 14699, 26, false});
                                    __w.Write(n.TicketID);
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 14725, 134, true});
                                    __w.Write("\' == \'1\' ? \'\' : \'_grey\') + \'.png\" align=\"top\" style=\"margin: 1px 7px 7px; visibilit" +
                                            "y: hidden;\"\\/><br\\/><img title=\"clear\" alt=\"\" src=\"");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 14859, 25, false});
                                    __w.Write(global::GARTATRO.General.PathPrefix());
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 14884, 205, true});
                                    // Closing tags inside the script strings are written as <\/,
                                    // so the text never contains the literal sequence that would
                                    // end the script element early.
                                    __w.Write("images/tick.png\" class=\"notificationcheck btn\" align=\"top\" style=\"margin: 1px 7px 7px;\"\\/><\\/td><\\/tr>\');\r\n                text = \'<td width=\"100%\"><a class=\"stoppropagation\" style=\"display: block;\" href=\"");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15089, 25, false});
                                    __w.Write(global::GARTATRO.General.PathPrefix());
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15114, 25, true});
                                    // The second cell's link, with class stoppropagation, points
                                    // to Ticket.aspx for this ticket.
                                    __w.Write("helpdesk/Ticket.aspx?tid=");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15139, 26, false});
                                    __w.Write(n.TicketID);
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15165, 38, true});
                                    // The link title shows # followed by the ticket ID and the
                                    // subject.
                                    __w.Write("\"><div><b class=\"notificationtitle\"\">#");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15203, 26, false});
                                    __w.Write(n.TicketID);
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15229, 2, true});
                                    __w.Write(": ");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15231, 63, false});
                                    // Subject and Name are JavaScript-string-encoded first,
                                    // because they sit in single-quoted script strings. They are
                                    // then HTML-encoded, because those strings are inserted into
                                    // the page as markup.
                                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Web.HttpUtility.JavaScriptStringEncode(n.Subject)));
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15294, 158, true});
                                    __w.Write("<\\/b><\\/div><div>\';\r\n                        text += makeTicketHistoryItem(noti);\r\n                        text += \'<\\/div><div class=\"notificationhistoryid\">");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15452, 27, false});
                                    // HistoryID goes into a div with class notificationhistoryid,
                                    // after the history text built by makeTicketHistoryItem.
                                    __w.Write(n.HistoryID);
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15479, 68, true});
                                    __w.Write("<\\/div>\';            \r\n                tr.append(text + \'<div>\' + ((");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15547, 25, false});
                                    // TypeID is written into a client-side test: when it equals
                                    // 19, the "by" part is left out. Otherwise the translated word
                                    // and the bold name follow.
                                    __w.Write(n.TypeID);
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15572, 16, true});
                                    __w.Write(" == 19 ? \'\' : \' ");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15588, 23, false});
                                    __w.Write(global::GARTATRO.Tr.Do("by", true));
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15611, 4, true});
                                    __w.Write(" <b>");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15615, 60, false});
                                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Web.HttpUtility.JavaScriptStringEncode(n.Name)));
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15675, 49, true});
                                    __w.Write("<\\/b>\') + \'<\\/div><div style=\"font-size: 11px;\">@");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15724, 122, false});
                                    // cdate is still the empty string set before the loop, so the
                                    // date comes from n.Date, formatted with the user's
                                    // DateFormatTime under the invariant culture and written
                                    // without encoding.
                                    __w.Write(cdate == "" ? n.Date.ToString(global::GARTATRO.User.Current().DateFormatTime, System.Globalization.CultureInfo.InvariantCulture) : cdate);
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15846, 124, true});
                                    // Each finished row is appended to the tbody of the table
                                    // inside #notificationsdiv, in the iteration order of
                                    // Notifications.Values.
                                    __w.Write("<\\/div><\\/a><\\/td>\') + \'<\\/div>\');\r\n                        $(\'#notificationsdiv table tbody\').append(tr);\r\n                ");
                                    __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                    __PageInspector_BeginRenderTracing(
                                        new object[] { 
                                            __w, "/helpdesk/Client.master", 15970, 250, false});
                                }
                            }
                        }
                    }
                    finally {
                        // Exit runs only if Enter actually acquired the lock, so a failure inside
                        // Enter does not lead to an unbalanced Exit.
                        if (lockTaken) System.Threading.Monitor.Exit(__lock_object);
                    }
                }
                // Filter tab code is emitted for every agent, whether or not any notifications
                // existed.
                if (global::GARTATRO.User.Current().IsAgent()) {

                    bool lockTaken_0 = false;
                    try {
                        // While holding the current user's TabsLock, the loop iterates
                        // hdcache.Filtertabs and emits one block per entry. The key is appended to
                        // filtertab to form an element id, and the integer value is shown next to
                        // that tab.
                        System.Threading.Monitor.Enter(__lock_object_0 = global::GARTATRO.User.Current().TabsLock, ref lockTaken_0);
                        foreach (System.Collections.Generic.KeyValuePair<string, int> s in hdcache.Filtertabs) {
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16220, 38, true});
                            // The emitted code does nothing when #filtertab<key> is absent or its
                            // parent has class selectedtab.
                            __w.Write("\r\n                    if($(\'#filtertab");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16258, 14, false});
                            __w.Write(s.Key);
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16272, 32, true});
                            __w.Write("\').length > 0) if(!$(\'#filtertab");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16304, 14, false});
                            __w.Write(s.Key);
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16318, 81, true});
                            __w.Write("\').parent().hasClass(\'selectedtab\')) {\r\n                        if ($(\'#filte" +
                                    "rtab");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16399, 14, false});
                            __w.Write(s.Key);
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16413, 84, true});
                            // If the tab has no otherfilteramount span yet, a span reading "
                            // (value)" is appended; the parent test is repeated inside, so it
                            // still applies at that point.
                            __w.Write(" .otherfilteramount\').length === 0) {\r\n                            if(!$(\'#filt" +
                                    "ertab");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16497, 14, false});
                            __w.Write(s.Key);
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16511, 50, true});
                            __w.Write("\').parent().hasClass(\'selectedtab\')) $(\'#filtertab");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16561, 14, false});
                            __w.Write(s.Key);
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16575, 45, true});
                            __w.Write("\').append(\'<span class=\"otherfilteramount\"> (");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16620, 16, false});
                            // The value is written raw into the span text.
                            __w.Write(s.Value);
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16636, 134, true});
                            // Otherwise the client reads the number in the existing span, removes
                            // any earlier otherfilteramountchange span and shows the difference. A
                            // span showing (5) with a value of 8 gives addage 3 and appends " +3".
                            // A value of 3 gives -2 and appends " -2". An equal value appends
                            // nothing.
                            __w.Write(")</span>\');\r\n                        }\r\n                        else {\r\n    " +
                                    "                        var total = parseInt($(\'#filtertab");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16770, 14, false});
                            __w.Write(s.Key);
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16784, 107, true});
                            __w.Write(" .otherfilteramount\').html().replace(\'(\', \'\').replace(\')\', \'\'));\r\n               " +
                                    "             $(\'#filtertab");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16891, 14, false});
                            __w.Write(s.Key);
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16905, 90, true});
                            __w.Write(" .otherfilteramountchange\').remove();\r\n                            var addag" +
                                    "e = parseInt(\'");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 16995, 16, false});
                            // The value is written inside quotes and parsed again on the client
                            // with parseInt, so addage is computed as a number.
                            __w.Write(s.Value);
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 17011, 71, true});
                            __w.Write("\') - total;\r\n                            if (addage != 0) $(\'#filtertab");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 17082, 14, false});
                            __w.Write(s.Key);
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 17096, 164, true});
                            __w.Write("\').append(\'<span class=\"otherfilteramountchange\"> \' + (addage > 0 ? \'+\' : \'\') +" +
                                    " addage + \'</span>\');\r\n                        }\r\n                    }\r\n     " +
                                    "       ");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(
                                new object[] { 
                                    __w, "/helpdesk/Client.master", 17260, 33, false});
                        }
                    }
                    finally {
                        // Releases TabsLock only if it was taken; the filter loop holds it for its
                        // whole length.
                        if (lockTaken_0) System.Threading.Monitor.Exit(__lock_object_0);
                    }
                }
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 17293, 28, true});
                // Closes notificationsInit and the inline script element; this text is written for
                // every user.
                __w.Write("\r\n    }\r\n    </script>\r\n    ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(
                    new object[] { 
                        __w, "/helpdesk/Client.master", 17321, 7, false});
            }
        }
    }
}
