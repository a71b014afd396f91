/*
 * Serves a JavaScript file whose text is built on each request from fixed script fragments and
 * values worked out on the server. The first instance of the type loads a shared string resource
 * and a dependency list into static fields. FrameworkInitialize then points the page at that
 * resource and installs __Render__control1 as its render method, which writes fragments and values
 * to the response writer in source order. Fixed text comes either from inline literals or from
 * byte ranges of the resource; the dynamic pieces are a path prefix, translated labels, the
 * current user's ID and date formats, and numbers picked by a customheader request value. Whether
 * the current user is an agent decides which of two script blocks is written, and every span is
 * wrapped in tracing calls that do nothing unless a tracing type can be found by reflection.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    
    /// <summary>
    /// A page that sends script rather than markup. It implements both IRequiresSessionState and
    /// IReadOnlySessionState, so session data can be read while the script is built but is not
    /// locked for writing. Its static fields are filled once and shared by every instance.
    /// Rendering goes through a single delegate and no child controls.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class js_client_master_js_aspx : global::GARTATRO.NoViewStatePage, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        /// <summary>
        /// Guards the one-time setup in the constructor. It starts false and becomes true after the
        /// first instance has stored the resource and dependency objects, and it never goes back to
        /// false.
        /// </summary>
        static bool __initialized;
        
        /// <summary>
        /// Pointer to the shared string resource that holds the long fixed script fragments.
        /// WriteUTF8ResourceString reads byte ranges from it, so it must be set before rendering
        /// starts; FrameworkInitialize hands it to the page for that reason.
        /// </summary>
        static object __stringResource;
        
        /// <summary>
        /// Wrapped dependency list, built once from the page's own virtual path and attached to
        /// every instance in FrameworkInitialize.
        /// </summary>
        static object __fileDependencies;
        
        /// <summary>
        /// Resolved once when the type is first used. It stays null when the tracing type cannot be
        /// loaded, and in that case every begin-tracing call below does nothing.
        /// </summary>
        static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Counterpart of the begin-tracing method. It is loaded the same way and is likewise null
        /// when the tracing assembly is absent.
        /// </summary>
        static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Constructor. It sets the virtual path and fills the shared static fields on first use
        /// only. The script timeout is set on every construction, so it applies to each request and
        /// not only to the first.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_client_master_js_aspx() {
            // Identifies this page by its virtual path. That same path is the single entry in the
            // dependency list built below.
            this.AppRelativeVirtualPath = "~/js/Client.master.js.aspx";
            // Only the first instance pays for reading the resource and wrapping the dependencies.
            // Later instances find the flag set and reuse the static objects.
            if ((global::ASP.js_client_master_js_aspx.__initialized == false)) {
                global::ASP.js_client_master_js_aspx.__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/js/Client.master.js.aspx";
                // Wraps the one-element path list into the form that AddWrappedFileDependencies
                // expects. That call in FrameworkInitialize links each instance to
                // ~/js/Client.master.js.aspx.
                global::ASP.js_client_master_js_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.js_client_master_js_aspx.__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 allows about 347 days (30000000 /
            // 86400) before the request times out. This only matters if the runtime enforces the
            // timeout.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Typed view of the request profile. The cast throws InvalidCastException if
        /// Context.Profile holds an object that is not a DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false turns off automatic wiring of page event handlers by method name.
        /// Nothing is shown that handles page events, so all output comes from the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Typed access to the application object of this request. The cast fails at runtime if the
        /// application instance is not a global_asax.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Sets up the response and the render hook. It is called from FrameworkInitialize after
        /// the resource pointer is set, because the render delegate reads from that resource.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.js_client_master_js_aspx __ctrl) {
            // Sets the response type to JavaScript and its encoding to UTF-8. The resource
            // fragments are written as UTF-8 bytes, so the encoding must stay UTF-8 or non-ASCII
            // text would be garbled.
            __ctrl.ContentType = "text/javascript";
            __ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are both switched off. A script response has no form
            // to post back, so neither has anything to protect or restore.
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Runs culture setup before the render delegate is installed, so translated labels and
            // formats written during rendering are produced under the request's culture.
            this.InitializeCulture();
            // Replaces normal child-control rendering with __Render__control1. The whole response
            // body is whatever that method writes to the HtmlTextWriter.
            __ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes the script in a fixed order, alternating fixed text with server values. Each span
        /// is wrapped in begin/end tracing with a position and a length, and these chain end to
        /// end: 226 + 269 = 495, 495 + 25 = 520. The final flag is true on spans that write fixed
        /// text and false on spans that run code. The parameterContainer argument is not used.
        /// </summary>
        private void __Render__control1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            // The first traced span covers the Expires assignment, which writes no output. The
            // tracing calls still run around it.
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        166,
                        30,
                        false});
            // HttpResponse.Expires is given in minutes, so 10080 lets the script be cached for 7
            // days (10080 / 60 / 24). The whole body, including the per-user values written below,
            // falls under this expiry.
            this.Response.Expires = 10080;
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Fixed-text spans marked true either copy a byte range from the shared resource or
            // write an inline literal. This span is a resource copy whose length, 269, equals the
            // span length given here.
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        226,
                        269,
                        true});
            // Copies 269 bytes starting at offset 180650. The next resource read starts at 180919
            // (180650 + 269), so resource reads are consecutive and in the same order as the
            // source.
            this.WriteUTF8ResourceString(__w, 180650, 269, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        495,
                        25,
                        false});
            // Writes the value of GARTATRO.General.PathPrefix() into the script. Across this
            // method it is placed before relative paths such as images/star.png and
            // helpdesk/Ticket.aspx, so every URL in the script is built from it.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        520,
                        738,
                        true});
            // The next resource read begins at 181657 = 180919 + 738. The two inline literals
            // written in between do not use any resource bytes, so only WriteUTF8ResourceString
            // moves the offset forward.
            this.WriteUTF8ResourceString(__w, 180919, 738, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        1258,
                        46,
                        false});
            // The HttpRequest indexer searches several request collections by key. A missing key
            // gives null, and null or any text other than exactly "1" writes "10"; only "1" writes
            // "0". The number lands inside a parenthesised term of a CSS offset that the next
            // literal closes.
            __w.Write((Request["customheader"] == "1") ? "0" : "10");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        1304,
                        98,
                        true});
            // Closes the previous offset with ") + 'px'" and starts the arrow offset for the
            // unassigned-tickets menu. The script then reads "userwidth + 199 - (" followed by the
            // next number; for example, without customheader it becomes userwidth + 199 - (20) +
            // 'px'.
            __w.Write(") + \'px\'});\r\n    $(\'#unassignedticketsdiv .rightmenuitemarrow\').css({\'right\' : userwidth + " +
                    "199 - (");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        1402,
                        46,
                        false});
            // Same test as above with different numbers. "1" gives 0 and anything else, including
            // no value, gives 20, which is subtracted inside the parentheses opened by the literal
            // before it.
            __w.Write((Request["customheader"] == "1") ? "0" : "20");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        1448,
                        107,
                        true});
            // Starts the arrow position for the email-server-errors menu as "userwidth + 232 +
            // parseInt('". The number written next sits inside the quoted parseInt argument.
            __w.Write(") + \'px\'});\r\n    $(\'#emailservererrorsdiv .rightmenuitemarrow\').css({\'right\' : use" +
                    "rwidth + 232 + parseInt(\'");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        1555,
                        46,
                        false});
            // The choice here is reversed: "1" writes 14 and anything else writes 0. In the script
            // that means userwidth + 232 + parseInt('14') with a custom header, or parseInt('0')
            // without one.
            __w.Write((Request["customheader"] == "1") ? "14" : "0");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        1601,
                        795,
                        true});
            // 795 bytes from offset 181657. After this read the next offset is 182452, which is
            // where the agent branch's first resource read starts.
            this.WriteUTF8ResourceString(__w, 181657, 795, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        2396,
                        39,
                        false});
            // Splits the script into two blocks. An agent gets the notification, ticket and
            // event-reminder code built on $.getJSON; any other user gets a single $.get to
            // helpdesk/SessionHeartbeat.ashx. Only one of the two blocks appears in a given
            // response.
            if (GARTATRO.User.Current().IsAgent()) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            2435,
                            29,
                            true});
                // Opens the agent block's first request. The quoted URL is the path prefix
                // followed by the resource text read next.
                __w.Write("\r\n                $.getJSON(\'");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            2464,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            2489,
                            278,
                            true});
                // Continues the script up to the point where the user ID is inserted. Its 278
                // bytes take the resource offset from 182452 to 182730.
                this.WriteUTF8ResourceString(__w, 182452, 278, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            2767,
                            31,
                            false});
                // Inserts the current user's ID after passing it through HttpUtility.HtmlEncode,
                // so characters such as < and & are turned into HTML entities before they reach
                // the script text.
                __w.Write(HttpUtility.HtmlEncode(GARTATRO.User.Current().UserID));
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            2798,
                            1102,
                            true});
                // The longest fragment in this part of the agent block, 1102 bytes from offset
                // 182730. It leads into the markup for notification rows, which continues with an
                // image path built from the prefix.
                this.WriteUTF8ResourceString(__w, 182730, 1102, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            3900,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            3925,
                            152,
                            true});
                // Picks the bell icon in the browser: a new notification gets images/bell.png and
                // one that is not new gets images/bell_grey.png, because '_grey' is added only
                // when this.IsNew is false. The image starts hidden, and the literal then opens
                // the src of a "clear" image.
                __w.Write("images/bell\' + (this.IsNew ? \'\' : \'_grey\') + \'.png\" align=\"top\" style=" +
                        "\"margin: 1px 7px 7px; visibility: hidden;\"\\/><br\\/><img title=\"clear\" alt=\"\" sr" +
                        "c=\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            4077,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            4102,
                            213,
                            true});
                // Finishes the tick image that has the notificationcheck class and closes the row.
                // It then starts the link cell; its href takes the path prefix next, and the
                // stoppropagation class is set on the link.
                __w.Write("images/tick.png\" class=\"notificationcheck btn\" align=\"top\" style=\"margin: 1px" +
                        " 7px 7px;\"\\/><\\/td><\\/tr>\');\r\n                        text = \'<td width=\"100" +
                        "%\"><a class=\"stoppropagation\" style=\"display: block;\" href=\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            4315,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            4340,
                            417,
                            true});
                this.WriteUTF8ResourceString(__w, 183832, 417, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            4757,
                            23,
                            false});
                // Writes the translation of "by" as returned by GARTATRO.Tr.Do. The text goes
                // straight into the script without escaping, so a translation that contains a
                // quote character changes the script's syntax.
                __w.Write(GARTATRO.Tr.Do("by"));
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            4780,
                            122,
                            true});
                // The author's name is escaped in the browser by setting it as the text of a
                // detached div and reading back its HTML. When lastdate is an empty string the row
                // shows its full date, formatted with the pattern written next.
                __w.Write(" <b>\' + $(\'<div/>\').text(this.Name).html() + \'<\\/b>\') + \'<\\/div><div style=\"font-size: 11px;\">@" +
                        "\' + (lastdate == \'\' ? $.dateFormat.date(this.Date, \"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            4902,
                            37,
                            false});
                // Inserts the current user's date-and-time pattern inside a double-quoted argument
                // to $.dateFormat.date, so that pattern decides how notification dates look.
                __w.Write(GARTATRO.User.Current().DateFormatTime);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            4939,
                            645,
                            true});
                this.WriteUTF8ResourceString(__w, 184249, 645, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            5584,
                            38,
                            false});
                // Text shown when the agent has no notifications, followed by a period and the end
                // of the row. The same translated phrase is written again later, outside the agent
                // block.
                __w.Write(GARTATRO.Tr.Do("No notifications"));
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            5622,
                            100,
                            true});
                // After the list is built, the script replaces the src of the notifications menu
                // image. The new path starts with the prefix written next.
                __w.Write(".<\\/td><\\/tr>\');\r\n                    }\r\n                    $(\'#notificati" +
                        "ons a img\').attr(\'src\', \'");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            5722,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            5747,
                            464,
                            true});
                this.WriteUTF8ResourceString(__w, 184894, 464, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            6211,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            6236,
                            170,
                            true});
                // Marks a new ticket with the 16-by-16 images/star.png icon and then opens the
                // cell that links to the ticket. Later fragments add that cell's text to the table
                // variable.
                __w.Write("images/star.png\" alt=\"New\" width=\"16\" height=\"16\"\\/><\\/td>\';\r\n        " +
                        "                table += \'<td width=\"100%\"><a class=\"stoppropagation\" style=\"d" +
                        "isplay: block;\" href=\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            6406,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            6431,
                            254,
                            true});
                // Builds the ticket link from helpdesk/Ticket.aspx?tid= and the TicketID. The
                // subject is escaped through a div's text and html the same way as author names,
                // then the script starts a coloured line using TypeColor.
                __w.Write("helpdesk/Ticket.aspx?tid=\' + this.TicketID + \'\"><b style=\"width: 100%;\">#\' + " +
                        "this.TicketID + \': \' + $(\'<div/>\').text(this.Subject).html() + \'<\\/b>\';\r\n                        table " +
                        "+= \'<div style=\"margin-top: 5px; color:\' + this.TypeColor + \';\"><img align=\"absbo" +
                        "ttom\" alt=\"\" src=\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            6685,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            6710,
                            238,
                            true});
                // The type icon path is helpdesk/icons/ plus the Icon value. The type name is
                // escaped in the browser, and the ticket date is formatted with the user's
                // date-time pattern, which is inserted next.
                __w.Write("helpdesk/icons/\' + this.Icon + \'\" width=\"16\" height=\"16\"\\/>&nbsp;\' + $(\'<" +
                        "div/>\').text(this.TypeName).html() + \'<\\/div>\';\r\n                        table " +
                        "+= \'<div style=\"font-size: 11px; margin-top: 5px;\">@\' + $.dateFormat.date(this.Da" +
                        "te, \"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            6948,
                            37,
                            false});
                __w.Write(GARTATRO.User.Current().DateFormatTime);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            6985,
                            760,
                            true});
                this.WriteUTF8ResourceString(__w, 185358, 760, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            7745,
                            34,
                            false});
                // Row text used when there are no unassigned tickets. It is written from Tr.Do
                // without escaping, like the other labels.
                __w.Write(GARTATRO.Tr.Do("No new tickets"));
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            7779,
                            198,
                            true});
                // Closes the ticket table, appends it to #unassignedticketsdiv, and begins setting
                // a new image src on the unassigned-tickets menu link, with the path prefix
                // written next.
                __w.Write(".<\\/td><\\/tr>\';\r\n                    }\r\n                    $(\'#unassigned" +
                        "ticketsdiv\').append(table + \'<\\/tbody><\\/table><\\/div>\');\r\n                " +
                        "    $(\'#unassignedtickets > a img\').attr(\'src\', \'");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            7977,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            8002,
                            493,
                            true});
                // Resource reads keep running in order: 186118 + 493 = 186611, which is the offset
                // of the next read. Each read is separated from the next by one path-prefix write.
                this.WriteUTF8ResourceString(__w, 186118, 493, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            8495,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            8520,
                            527,
                            true});
                this.WriteUTF8ResourceString(__w, 186611, 527, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            9047,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            9072,
                            416,
                            true});
                this.WriteUTF8ResourceString(__w, 187138, 416, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            9488,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            9513,
                            442,
                            true});
                this.WriteUTF8ResourceString(__w, 187554, 442, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            9955,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            9980,
                            329,
                            true});
                this.WriteUTF8ResourceString(__w, 187996, 329, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            10309,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            10334,
                            318,
                            true});
                this.WriteUTF8ResourceString(__w, 188325, 318, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            10652,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            10677,
                            509,
                            true});
                this.WriteUTF8ResourceString(__w, 188643, 509, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            11186,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            11211,
                            1822,
                            true});
                // 1822 bytes from offset 189152, the largest single read in the agent block. The
                // script text it produces leads into a choice of date format for reminder dates.
                this.WriteUTF8ResourceString(__w, 189152, 1822, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            13033,
                            37,
                            false});
                // The user's full moment.js-style format is written into the first branch of a
                // JavaScript if. The literal after it closes that branch and sets nextDateFormat
                // in the else branch.
                __w.Write(GARTATRO.User.Current().JMomentFormat);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            13070,
                            91,
                            true});
                // Closes the quoted format, opens the else branch and starts the assignment of
                // nextDateFormat. The short time pattern written next becomes its value.
                __w.Write("\';\r\n                            }else {\r\n                                nex" +
                        "tDateFormat = \'");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            13161,
                            46,
                            false});
                // In the else branch, nextDateFormat gets the user's short time pattern, so the
                // full format and the short time format end up in different branches of the same
                // test.
                __w.Write(GARTATRO.User.Current().JMomentShortTimeFormat);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            13207,
                            625,
                            true});
                this.WriteUTF8ResourceString(__w, 190974, 625, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            13832,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            13857,
                            686,
                            true});
                this.WriteUTF8ResourceString(__w, 191599, 686, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            14543,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            14568,
                            721,
                            true});
                this.WriteUTF8ResourceString(__w, 192285, 721, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            15289,
                            28,
                            false});
                // Label shown for events that last the whole day. It is written again further down
                // for another display of events.
                __w.Write(GARTATRO.Tr.Do("all day"));
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            15317,
                            402,
                            true});
                this.WriteUTF8ResourceString(__w, 193006, 402, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            15719,
                            23,
                            false});
                __w.Write(GARTATRO.Tr.Do("by"));
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            15742,
                            210,
                            true});
                // Shows the reminder owner's name, escaped through a div's text, and starts the
                // reminder time, which is formatted with moment using the user's short time
                // pattern written next.
                __w.Write(" \' + $(\'<div/>\').text(data.EventReminders[j].User.Name).html() + \'</b>.\';\r\n                            " +
                        "    event += \'<b style=\"color: #334499; font-weight: normal; font-size: 11px;\">@\' " +
                        "+ new moment(data.EventReminders[j].Date).format(\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            15952,
                            45,
                            false});
                __w.Write(GARTATRO.User.Current().JMomentShortTimeFormat);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            15997,
                            698,
                            true});
                this.WriteUTF8ResourceString(__w, 193408, 698, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            16695,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            16720,
                            524,
                            true});
                this.WriteUTF8ResourceString(__w, 194106, 524, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            17244,
                            28,
                            false});
                __w.Write(GARTATRO.Tr.Do("all day"));
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            17272,
                            989,
                            true});
                this.WriteUTF8ResourceString(__w, 194630, 989, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            18261,
                            27,
                            false});
                // Translated button label for postponing a reminder. Dismiss follows after a
                // 270-byte fragment.
                __w.Write(GARTATRO.Tr.Do("Snooze"));
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            18288,
                            270,
                            true});
                this.WriteUTF8ResourceString(__w, 195619, 270, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            18558,
                            28,
                            false});
                // Translated label for the button that closes a reminder.
                __w.Write(GARTATRO.Tr.Do("Dismiss"));
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            18586,
                            1407,
                            true});
                // 1407 bytes from offset 195889 end the agent block's fixed text. The next
                // resource read, after the branch, starts at 197296 = 195889 + 1407.
                this.WriteUTF8ResourceString(__w, 195889, 1407, true);
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                // Opens tracing for the closing span at 19993 with length 27. That span is ended
                // by the shared call after the if/else, so both branches leave exactly one span
                // open for it to close.
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            19993,
                            27,
                            false});
            }
            else {
                // Closes the span opened before the agent test. The agent branch closes the same
                // span at the top of its own block.
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            20020,
                            25,
                            true});
                // For users who are not agents the script sends a single GET to a heartbeat
                // handler instead of loading notifications.
                __w.Write("\r\n                $.get(\'");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            20045,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            20070,
                            48,
                            true});
                // Finishes the heartbeat URL as helpdesk/SessionHeartbeat.ashx after the prefix.
                // The result of the GET is not used by this fragment.
                __w.Write("helpdesk/SessionHeartbeat.ashx\'); \r\n            ");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/js/Client.master.js.aspx",
                            20118,
                            7,
                            false});
            }
            // Closes whichever span the branch opened last: 19993 with length 27 for agents, or
            // 20118 with length 7 otherwise. The next span starts at 20125 in both cases (19993 +
            // 27 + 105 bytes of agent source before it, or 20118 + 7).
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        20125,
                        33,
                        true});
            // From here the output is the same for every user. It closes a JavaScript block and
            // adds an else that sends another GET, whose URL starts with the prefix.
            __w.Write("\r\n        }\r\n        else $.get(\'");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        20158,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        20183,
                        426,
                        true});
            // 426 bytes from offset 197296, the first resource read shared by both branches.
            this.WriteUTF8ResourceString(__w, 197296, 426, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        20609,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        20634,
                        655,
                        true});
            this.WriteUTF8ResourceString(__w, 197722, 655, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        21289,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        21314,
                        1365,
                        true});
            // Source positions jump after this span: 21314 + 1365 = 22679, but the next span
            // starts at 23501, so 822 characters of the source produce no output. The resource
            // offset still continues without a gap, because 198377 + 1365 = 199742.
            this.WriteUTF8ResourceString(__w, 198377, 1365, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Two resource reads follow each other directly with no server value between them.
            // They stay separate because a stretch of source that writes nothing lies between
            // their spans.
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        23501,
                        1018,
                        true});
            this.WriteUTF8ResourceString(__w, 199742, 1018, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        24519,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        24544,
                        543,
                        true});
            this.WriteUTF8ResourceString(__w, 200760, 543, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        25087,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        25112,
                        355,
                        true});
            this.WriteUTF8ResourceString(__w, 201303, 355, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Another jump with no output: 25112 + 355 = 25467, yet this span starts at 25921. The
            // resource reads stay consecutive at 201303 + 355 = 201658.
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        25921,
                        320,
                        true});
            this.WriteUTF8ResourceString(__w, 201658, 320, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        26241,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        26266,
                        398,
                        true});
            this.WriteUTF8ResourceString(__w, 201978, 398, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        26664,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        26689,
                        865,
                        true});
            this.WriteUTF8ResourceString(__w, 202376, 865, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        27554,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        27579,
                        53,
                        true});
            // Builds the jumptoticket action URL for helpdesk/HelpdeskActions.aspx and opens a
            // second quoted argument, which is filled with the translated prompt.
            __w.Write("helpdesk/HelpdeskActions.aspx?action=jumptoticket\', \'");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        27632,
                        36,
                        false});
            // The translated "Go to ticket nr" text goes into that second argument. Since Tr.Do
            // output is not escaped, a quote in the translation would end the string early.
            __w.Write(GARTATRO.Tr.Do("Go to ticket nr"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        27668,
                        117,
                        true});
            // The callback parses the response text with JSON.parse. When Error is falsy it sends
            // the browser to a URL that starts with the prefix; the rest of the URL and the error
            // handling come from the next fragment.
            __w.Write("\', function (data) {\r\n        var dat = JSON.parse(data);\r\n        if (!dat.Error" +
                    ") {\r\n            window.location = \'");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        27785,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        27810,
                        883,
                        true});
            // 883 bytes from offset 203241, which finish the jump-to-ticket callback and continue
            // into more script.
            this.WriteUTF8ResourceString(__w, 203241, 883, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        28693,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        28718,
                        375,
                        true});
            this.WriteUTF8ResourceString(__w, 204124, 375, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        29093,
                        38,
                        false});
            // Writes the "No notifications" text a second time, now in the part of the script that
            // every user receives, not only agents.
            __w.Write(GARTATRO.Tr.Do("No notifications"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        29131,
                        69,
                        true});
            // Ends the empty-notifications row and again replaces the src of the notifications
            // menu image, using the prefix written next.
            __w.Write(".<\\/td><\\/tr>\');\r\n            $(\'#notifications a img\').attr(\'src\', \'");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        29200,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        29225,
                        776,
                        true});
            // 776 bytes from offset 204499. The next read starts at 205275 = 204499 + 776.
            this.WriteUTF8ResourceString(__w, 204499, 776, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        30001,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        30026,
                        366,
                        true});
            // Last resource read, 366 bytes from offset 205275. Everything after it is written
            // from inline literals and the prefix.
            this.WriteUTF8ResourceString(__w, 205275, 366, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        30392,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/js/Client.master.js.aspx",
                        30417,
                        96,
                        true});
            // Last fragment: it requests the inactiveagenterror action on
            // helpdesk/HelpdeskActions2.aspx, then removes the parent element of the clicked item
            // and closes the handler with "});".
            __w.Write("helpdesk/HelpdeskActions2.aspx?action=inactiveagenterror\');\r\n    $(this).pare" +
                    "nt().remove();\r\n});");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        
        /// <summary>
        /// Loads a tracing method by name through reflection. It runs only during static field
        /// setup, once for each of the two names.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // Type.GetType is called with throwOnError and ignoreCase both false. A missing
            // assembly or type therefore gives null instead of an exception, and the page renders
            // the same either way.
            System.Type type = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Vis" +
                    "ualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyTok" +
                    "en=b03f5f7f11d50a3a", false, false);
            // Returns null when the type is not found, and GetMethod also returns null when no
            // public method has the given name. Either null makes the tracing wrapper do nothing.
            if ((type != null)) {
                return type.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Calls the begin-tracing helper when it was found. The method is static, so Invoke gets a
        /// null target, and the array passes the writer, source path, position, length and
        /// fixed-text flag.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.js_client_master_js_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.js_client_master_js_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Counterpart of the begin call. It passes only the writer and likewise does nothing when
        /// the method could not be loaded.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.js_client_master_js_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.js_client_master_js_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Prepares each page instance. The order matters: the resource pointer must be set before
        /// __BuildControlTree installs a render method that reads from it, and request validation
        /// is turned on before rendering reads request values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Runs the base setup first, so the settings made below are not overwritten by it.
            base.FrameworkInitialize();
            // Points the page at the shared resource starting at offset 0. The offsets passed to
            // WriteUTF8ResourceString, such as 180650, are counted from this start.
            this.SetStringResourcePointer(global::ASP.js_client_master_js_aspx.__stringResource, 0);
            // Passes the page itself as the control to configure, so content type, encoding and
            // the render delegate are all set on this instance.
            this.__BuildControlTree(this);
            // Attaches the dependency object built once in the constructor. Every instance shares
            // that same object.
            this.AddWrappedFileDependencies(global::ASP.js_client_master_js_aspx.__fileDependencies);
            // Turns on ASP.NET request validation for collections read after this point. The
            // customheader lookup during rendering is checked when it is read, and a value that
            // fails the check raises an exception.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed number, identical for every instance of this type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1892615788;
        }
        
        /// <summary>
        /// Entry point for handling a request through IHttpHandler. It only forwards to
        /// Page.ProcessRequest, which runs the page lifecycle, including FrameworkInitialize and
        /// the render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
