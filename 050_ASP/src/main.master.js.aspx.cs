/*
 * Builds a JavaScript response on each request by writing a fixed sequence of text spans to the
 * output. While the static flag is still unset, the constructor loads shared static data.
 * ProcessRequest hands the request to the base page, which calls FrameworkInitialize to attach the
 * stored text, the render delegate and the template dependency, and later runs __Render__control1.
 * That method alternates stored text blocks with per-request values: escaped query values,
 * resolved URLs, a path prefix and settings of the current user. The query values agent,
 * canconfigure and servers decide which script sections are written at all. Each written span is
 * bracketed by optional tracing calls located through reflection.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    /// <summary>
    /// Handles the request itself as an IHttpHandler. IReadOnlySessionState gives the page read
    /// access to session state without asking for write access. All output comes from the render
    /// delegate wired in __BuildControlTree, so the page has no child controls of its own to
    /// render.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class js_main_master_js_aspx : GARTATRO.NoViewStatePage, IReadOnlySessionState, IRequiresSessionState, IHttpHandler {
        
        /// <summary>
        /// Static, so one flag is shared by every instance in the application domain. The
        /// constructor sets it last, after both other static fields have been assigned, so an
        /// instance that sees true finds the resource and dependency values already in place.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the value returned by ReadStringResource. FrameworkInitialize passes it to
        /// SetStringResourcePointer with offset 0, and every WriteUTF8ResourceString call in the
        /// render method reads its text from this block by offset and byte count.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list for the single template path, built once in the
        /// constructor and handed to AddWrappedFileDependencies by each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Assigned by a static initializer, so the lookup runs once when the type is initialized,
        /// before any constructor. It stays null when the tracing assembly cannot be loaded or has
        /// no public method of that name, and the Begin wrapper then does nothing.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Looked up independently of the Begin method in the same way. The End wrapper checks this
        /// field by itself, so each wrapper decides on its own whether to call anything.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_main_master_js_aspx() {
            this.AppRelativeVirtualPath = "~/js/main.master.js.aspx";
            // Only the first instance that finds the flag false reads the string resource and
            // builds the dependency list. Later instances reuse the static values. There is no
            // lock, so instances created at the same moment during the first requests may each run
            // this block and assign equivalent values.
            if ((js_main_master_js_aspx.@__initialized == false)) {
                js_main_master_js_aspx.@__stringResource = this.@ReadStringResource();
                js_main_master_js_aspx.@__fileDependencies = this.@GetWrappedFileDependencies(new string[] {
                        "~/js/main.master.js.aspx"});
                js_main_master_js_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds. 30,000,000 seconds divided by 86,400 seconds
            // per day is about 347 days, so in practice the request is not cut off for running
            // long.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Casts the context's profile to DefaultProfile on every read. If the configured profile
        /// object is of another type, the cast throws InvalidCastException at the point of use, not
        /// when the page is created.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops the base page from binding handler methods such as Page_Load by
        /// name, so no lifecycle handlers run from naming convention. The output depends only on
        /// the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Casts the context's application object to the global_asax type on each read. An
        /// application instance of any other type would make this getter throw
        /// InvalidCastException.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.js_main_master_js_aspx @__ctrl) {
            // The browser and any script tag that loads this URL receive the body as JavaScript
            // rather than HTML.
            @__ctrl.ContentType = "text/javascript";
            // UTF-8 matches the WriteUTF8ResourceString calls in the render method, which write
            // stored text as UTF-8 bytes. With another encoding, the inline writes would be
            // encoded differently from the stored blocks.
            @__ctrl.ResponseEncoding = "utf-8";
            // The response is a script with no form, so there is no view state to save and no
            // postback events to validate. Turning both off keeps hidden fields and validation
            // data out of the script body.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Culture is set up here, before any rendering. This matters because the render method
            // writes the output of Tr.Do and the user's date format strings into the script.
            this.@InitializeCulture();
            // Registering a render delegate makes the page call __Render__control1 to produce its
            // output instead of rendering a child control collection.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole script in one fixed order. Literal text comes either from inline Write
        /// calls or from WriteUTF8ResourceString reads of the stored block. Computed values are
        /// written between them. C# if blocks wrap runs of these spans, so a test near the top can
        /// decide whether hundreds of bytes further down are written.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            #line 166 "/js/main.master.js.aspx"

            // The arguments are the writer, the template path, the start position and length of
            // the span in the template, and a flag. In this method the flag is true on spans that
            // write fixed text and false on spans that run code or write computed values; here 30
            // characters at position 166 hold the Expires statement.
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 166, 30, false);
            
            #line default
            #line hidden
            #line 166 "/js/main.master.js.aspx"
 // Response.Expires is in minutes: 10080 / 60 / 24 = 7, so the script is marked to expire a week
 // after it is served. It is set before any script text is written.
 Response.Expires = 10080; 
            
            #line default
            #line hidden
            // Closes the span opened by the Begin call just above. Begin and End calls alternate
            // throughout this method, so spans never overlap.
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 226, 631, true);
            
            #line 226 "/js/main.master.js.aspx"
            // Writes 631 bytes from offset 413896 of the stored block as UTF-8. The next stored
            // read, inside the canconfigure block, starts at 413896 + 631 = 414527, so the stored
            // blocks follow one another in render order. The 631 also matches the length in the
            // tracing call above.
            this.WriteUTF8ResourceString(@__w, 413896, 631, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 857, 27, false);
            
            #line 857 "/js/main.master.js.aspx"
            // JavaScriptStringEncode escapes quotes, backslashes and control characters in the
            // webversion request value, so the value cannot end the quoted script string it is
            // written into. A missing value gives an empty string. The literal that follows begins
            // with &callback=?', so this value ends a quoted URL in a JSONP request.
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(Request["webversion"]));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 884, 255, true);
            // Finishes the JSONP request options with the fixed callback name 'callback'. The
            // success handler reads website and service from the response, then opens the
            // double-quoted string that receives webversion again as thisw.
            @__w.Write("&callback=?\',\r\n            dataType: \"jsonp\",\r\n            jsonpCallback: \'callback\',\r\n            success" +
                    ": function(data) {\r\n        \r\n                var website = data.website;\r\n        " +
                    "        var service = data.service;\r\n                var thisw = \"");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 1139, 28, false);
            
            #line 1139 "/js/main.master.js.aspx"
            // Second write of the same request value, this time inside a double-quoted string.
            // JavaScriptStringEncode escapes double quotes as well as single quotes, so the same
            // call works for both kinds of quoting.
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(Request["webversion"]));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 1167, 141, true);
            // Closes the thisw string, copies window.serviceversions into thiss and starts
            // serviceOutDated as false. The code that sets or reads serviceOutDated comes from the
            // stored block written inside the canconfigure test.
            @__w.Write("\";\r\n                var thiss = window.serviceversions;\r\n                var serviceOu" +
                    "tDated = false;\r\n                    \r\n                ");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 1308, 60, false);
            
            #line 1308 "/js/main.master.js.aspx"
            // Compares the raw request value with the string "1". A missing parameter gives null,
            // which is not equal, and values such as "true" or " 1" also fail, so only the exact
            // text 1 writes the update-check section down to the closing brace below.
            if (Request["canconfigure"] == "1") { 
                
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 1368, 380, true);
            
            #line 1368 "/js/main.master.js.aspx"
            // Reads the 380 bytes that start where the previous stored read ended: 413896 + 631 =
            // 414527. It is written only inside the canconfigure block.
            this.WriteUTF8ResourceString(@__w, 414527, 380, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 1748, 35, false);
            
            #line 1748 "/js/main.master.js.aspx"
            // ResolveUrl turns the application-relative ~/Upgrade.aspx into a path the browser can
            // request, whatever folder this script is served from. The query string is appended by
            // the next literal.
            @__w.Write(this.ResolveUrl("~/Upgrade.aspx"));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 1783, 18, true);
            // Starts the upgrade query. The w parameter gets the escaped webversion written by the
            // next span.
            @__w.Write("?action=upgrade&w=");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 1801, 28, false);
            
            #line 1801 "/js/main.master.js.aspx"
            // Third write of webversion, here as the value of the w query parameter. The escaping
            // keeps it inside the quoted string but does not percent-encode it.
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(Request["webversion"]));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 1829, 191, true);
            // Adds s as the URL-encoded JSON of thiss, and nw and ns as the website and service
            // values from the JSONP response. It then passes a title, undefined and 500 to the
            // popup call and closes the surrounding script blocks.
            @__w.Write("&s=\"+encodeURIComponent(JSON.stringify(thiss))+\"&nw=\"+website + \"&ns=\"+se" +
                    "rvice, \"Ralvorix update found\", undefined, 500);\r\n                        }\r\n      " +
                    "              }\r\n                ");
            __PageInspector_EndRenderTracing(@__w);
            // The closing brace after this Begin call ends the canconfigure block. When the test
            // above is false, control jumps from the test straight to the End call after the
            // brace, which closes the Begin made just before the test, so the tracing calls still
            // alternate.
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 2020, 7, false);
            
            #line 2020 "/js/main.master.js.aspx"
             } 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 2027, 63, true);
            // Written on every request, whatever canconfigure holds. It opens a GET whose URL is
            // the resolved Upgrade.aspx followed by the lastupdatecheck action.
            @__w.Write(" \r\n                //update last check\r\n                $.get(\"");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 2090, 35, false);
            
            #line 2090 "/js/main.master.js.aspx"
            // Resolves the same application-relative path as the upgrade link above, so both
            // requests go to the same page.
            @__w.Write(this.ResolveUrl("~/Upgrade.aspx"));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 2125, 246, true);
            // Ends the JSONP success handler and the surrounding if. The else-if that follows runs
            // when window.browsercheck is set. It opens Standardpopup for Internet Explorer
            // versions below 8, unless the browsercheck cookie is "0"; the popup URL starts with
            // the path prefix written next.
            @__w.Write("?action=lastupdatecheck\");\r\n            }\r\n        });\r\n    }\r\n    else if (wind" +
                    "ow.browsercheck){      \r\n        if($.browser.msie && ($.browser.version < 8)" +
                    ") {\r\n            if (getCookie(\"browsercheck\") != \"0\") {\r\n                Stan" +
                    "dardpopup(\"");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 2371, 26, false);
            
            #line 2371 "/js/main.master.js.aspx"
            // The prefix is written as returned, with no encoding. Each later PathPrefix call in
            // this method is followed by a literal that continues with a relative path such as
            // helpdesk/ or images/, so the prefix forms the start of each such URL.
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 2397, 401, true);
            
            #line 2397 "/js/main.master.js.aspx"
            // Starts at 414527 + 380 = 414907. That is right after the canconfigure block's stored
            // text, even though that block may not have been written on this request. Stored
            // offsets follow the template's order, not the order of what is actually written.
            this.WriteUTF8ResourceString(@__w, 414907, 401, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 2798, 26, false);
            
            #line 2798 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 2824, 247, true);
            // Ends the popup with WebrolesChanges.aspx and its title. It then binds a click
            // handler on a#userdetails that cancels navigation and, when #userdetailsdiv is
            // hidden, loads content into it from a URL that starts with the next prefix.
            @__w.Write("WebrolesChanges.aspx\", \"Web Role Changes\");\r\n    }\r\n\r\n    $(\"a#userdetails\")." +
                    "on(\"click\", function (event) {\r\n        event.preventDefault();\r\n\r\n\r\n        i" +
                    "f ($(\"#userdetailsdiv\").css(\"display\") == \"none\") {\r\n            $(\"#userdetai" +
                    "lsdiv\").load(\"");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 3071, 26, false);
            
            #line 3071 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 3097, 8718, true);
            
            #line 3097 "/js/main.master.js.aspx"
            // The largest single write in this method: 8718 bytes starting at 414907 + 401 =
            // 415308.
            this.WriteUTF8ResourceString(@__w, 415308, 8718, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 11815, 25, false);
            
            #line 11815 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 11840, 161, true);
            // Builds a request to customdata/ plus window.banner and shows the response in
            // CustomConfirmdialog. When the user confirms, the script posts to the next prefix's
            // AssetActions.aspx to record the banner as shown.
            @__w.Write("customdata/\' + window.banner, function(data) {\r\n            CustomConfirmdialog(d" +
                    "ata, function(conf) {\r\n                if (conf) {\r\n                    $.post(\'" +
                    "");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 12001, 25, false);
            
            #line 12001 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 12026, 83, true);
            // When the dialog is declined, the script sends the browser to login.aspx?lo=1 under
            // the next prefix instead of recording the banner.
            @__w.Write("AssetActions.aspx?action=bannershown\');\r\n                } else window.location = " +
                    "\'");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 12109, 25, false);
            
            #line 12109 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 12134, 35, true);
            // Ends the dialog callback and opens a single-quoted argument that receives the
            // authentication flag written next.
            @__w.Write("login.aspx?lo=1\';\r\n            }, \'");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 12169, 47, false);
            
            #line 12169 "/js/main.master.js.aspx"
            // Writes the digit 3 for users whose CustomAuth is true and 2 otherwise, as the last
            // argument of CustomConfirmdialog. User.Current() is called again at each later use in
            // this method rather than kept in a local.
            @__w.Write(GARTATRO.User.Current().CustomAuth ? "3" : "2");
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 12216, 3111, true);
            
            #line 12216 "/js/main.master.js.aspx"
            // 3111 bytes from 415308 + 8718 = 424026.
            this.WriteUTF8ResourceString(@__w, 424026, 3111, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 15327, 82, false);
            
            #line 15327 "/js/main.master.js.aspx"
            // Outer gate for the cache-refresh section. The || stops at the first true test, so
            // canconfigure is not read when agent is "1". Example: agent=0 and canconfigure=1
            // makes the test true. When both fail, the else branch further down writes only a
            // session heartbeat request.
            if (Request["agent"] == "1" || Request["canconfigure"] == "1") { 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 15409, 25, true);
            // Opens a getJSON call whose URL is the prefix followed by helpdesk/RefreshCache.aspx.
            // The callback body is built from the spans that follow, some of them gated again by
            // agent.
            @__w.Write("\r\n            $.getJSON(\'");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 15434, 25, false);
            
            #line 15434 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 15459, 67, true);
            @__w.Write("helpdesk/RefreshCache.aspx\', function(data) {\r\n                    ");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 15526, 33, false);
            
            #line 15526 "/js/main.master.js.aspx"
                      // Nested inside the outer gate. Only agent=1 writes the notification, ticket
                      // and event-reminder script that runs up to the matching closing brace. A
                      // request with only canconfigure=1 skips straight from here to that brace.
                      if (Request["agent"] == "1") { 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 15559, 307, true);
            
            #line 15559 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 427137, 307, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 15866, 31, false);
            
            #line 15866 "/js/main.master.js.aspx"
            // HtmlEncode turns characters such as <, >, & and double quotes in the current user's
            // ID into HTML entities before the ID is placed in the script text.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().UserID));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 15897, 1131, true);
            
            #line 15897 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 427444, 1131, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 17028, 25, false);
            
            #line 17028 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 17053, 152, true);
            // Chooses bell.png or bell_grey.png by each notification's IsNew value and starts the
            // clear button image whose path begins with the next prefix.
            @__w.Write("images/bell\' + (this.IsNew ? \'\' : \'_grey\') + \'.png\" align=\"top\" style=\"marg" +
                    "in: 1px 7px 7px; visibility: hidden;\"\\/><br\\/><img title=\"clear\" alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 17205, 25, false);
            
            #line 17205 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 17230, 213, true);
            @__w.Write("images/tick.png\" class=\"notificationcheck btn\" align=\"top\" style=\"margin: 1px " +
                    "7px 7px;\"\\/><\\/td><\\/tr>\');\r\n                        text = \'<td width=\"100%\"><" +
                    "a class=\"stoppropagation\" style=\"display: block;\" href=\"");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 17443, 25, false);
            
            #line 17443 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 17468, 419, true);
            
            #line 17468 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 428575, 419, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 17887, 23, false);
            
            #line 17887 "/js/main.master.js.aspx"
            // Writes the value returned by Tr.Do for "by" as it is. The literal after it continues
            // a single-quoted script string, so the returned text becomes part of that string,
            // followed by the notification's Name in bold.
            @__w.Write(GARTATRO.Tr.Do("by", true));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 17910, 122, true);
            // When lastdate is empty, the notification date is formatted with $.dateFormat.date.
            // The format string is the current user's DateFormatTime, written next inside double
            // quotes.
            @__w.Write(" <b>\' + this.Name + \'<\\/b>\') + \'<\\/div><div style=\"font-size: 11px;\">@\' + (la" +
                    "stdate == \'\' ? $.dateFormat.date(this.Date, \"");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 18032, 37, false);
            
            #line 18032 "/js/main.master.js.aspx"
            // Written without encoding, so the user's format string appears exactly as stored
            // inside the double-quoted argument opened by the literal above.
            @__w.Write(GARTATRO.User.Current().DateFormatTime);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 18069, 702, true);
            
            #line 18069 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 428994, 702, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 18771, 38, false);
            
            #line 18771 "/js/main.master.js.aspx"
            // Fills the table cell shown when the notification list is empty. The literal after it
            // closes that row and starts setting the notifications icon src from the next prefix.
            @__w.Write(GARTATRO.Tr.Do("No notifications", true));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 18809, 124, true);
            @__w.Write(".<\\/td><\\/tr>\');\r\n                    }\r\n                    \r\n              " +
                    "      $(\'#notifications > a img\').attr(\'src\', \'");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 18933, 25, false);
            
            #line 18933 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 18958, 437, true);
            
            #line 18958 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 429696, 437, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 19395, 25, false);
            
            #line 19395 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 19420, 147, true);
            // Marks new tickets with images/star.png. Each ticket row then links to
            // helpdesk/Ticket.aspx with the ticket's TicketID under the next prefix.
            @__w.Write("images/star.png\" alt=\"New\"\\/><\\/td>\';\r\n                        table += \'<td" +
                    " width=\"100%\"><a class=\"stoppropagation\" style=\"display: block;\" href=\"");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 19567, 25, false);
            
            #line 19567 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 19592, 254, true);
            // Shows the ticket as # plus TicketID and Subject in bold. It then opens a line
            // coloured with the ticket's TypeColor that holds its type icon.
            @__w.Write("helpdesk/Ticket.aspx?tid=\' + this.TicketID + \'\"><b style=\"width: 100%;\">#\' + " +
                    "this.TicketID + \': \' + this.Subject + \'<\\/b>\';\r\n                        table += \'<" +
                    "div style=\"margin-top: 5px; color:\' + this.TypeColor + \';\"><img align=\"absbotto" +
                    "m\" alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 19846, 25, false);
            
            #line 19846 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 19871, 215, true);
            // Uses the Icon value as a file name under helpdesk/icons/. The type name is passed
            // through $('<div/>').text().html(), which turns it into HTML-escaped text before
            // insertion, and the date is formatted with the user's DateFormatTime.
            @__w.Write("helpdesk/icons/\' + this.Icon + \'\"\\/>&nbsp;\' + $(\'<div/>\').text(this.TypeName).h" +
                    "tml() + \'<\\/div>\';\r\n                        table += \'<div style=\"font-size: 11" +
                    "px; margin-top: 5px;\">@\' + $.dateFormat.date(this.Date, \"");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 20086, 37, false);
            
            #line 20086 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.User.Current().DateFormatTime);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 20123, 786, true);
            
            #line 20123 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 430133, 786, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 20909, 34, false);
            
            #line 20909 "/js/main.master.js.aspx"
            // Text for the empty-ticket case, written the same way as the empty-notification text
            // above.
            @__w.Write(GARTATRO.Tr.Do("No new tickets", true));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 20943, 287, true);
            
            #line 20943 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 430919, 287, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 21230, 25, false);
            
            #line 21230 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 21255, 1797, true);
            
            #line 21255 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 431206, 1797, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 23052, 37, false);
            
            #line 23052 "/js/main.master.js.aspx"
            // The first of two moment.js format strings. The literal after it shows that
            // JMomentFormat is assigned in the branch before "}else {", and JMomentShortTimeFormat
            // in the else branch.
            @__w.Write(GARTATRO.User.Current().JMomentFormat);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 23089, 91, true);
            @__w.Write("\';\r\n                            }else {\r\n                                next" +
                    "DateFormat = \'");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 23180, 46, false);
            
            #line 23180 "/js/main.master.js.aspx"
            // Assigned to nextDateFormat in the else branch opened by the literal above. Like the
            // other format values, it is written without encoding inside a single-quoted string.
            @__w.Write(GARTATRO.User.Current().JMomentShortTimeFormat);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 23226, 625, true);
            
            #line 23226 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 433003, 625, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 23851, 25, false);
            
            #line 23851 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 23876, 686, true);
            
            #line 23876 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 433628, 686, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 24562, 25, false);
            
            #line 24562 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 24587, 722, true);
            
            #line 24587 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 434314, 722, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 25309, 28, false);
            
            #line 25309 "/js/main.master.js.aspx"
            // Label written into the event markup for reminders that last all day. The same call
            // appears again further down for the second group of event entries.
            @__w.Write(GARTATRO.Tr.Do("all day", true));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 25337, 402, true);
            
            #line 25337 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 435036, 402, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 25739, 23, false);
            
            #line 25739 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.Tr.Do("by", true));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 25762, 210, true);
            // Adds the reminder owner's name in bold and then the reminder time. The time is
            // formatted with moment using the user's short time format, written by the next span.
            @__w.Write(" \' + data.EventReminders[j].User.Name + \'</b>.\';\r\n                       " +
                    "         event += \'<b style=\"color: #334499; font-weight: normal; font-size: 11p" +
                    "x;\">@\' + new moment(data.EventReminders[j].Date).format(\"");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 25972, 45, false);
            
            #line 25972 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.User.Current().JMomentShortTimeFormat);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 26017, 698, true);
            
            #line 26017 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 435438, 698, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 26715, 25, false);
            
            #line 26715 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 26740, 524, true);
            
            #line 26740 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 436136, 524, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 27264, 28, false);
            
            #line 27264 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.Tr.Do("all day", true));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 27292, 990, true);
            
            #line 27292 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 436660, 990, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 28282, 27, false);
            
            #line 28282 "/js/main.master.js.aspx"
            // Labels for the two reminder actions are written separately: Snooze here and Dismiss
            // after the next stored block.
            @__w.Write(GARTATRO.Tr.Do("Snooze", true));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 28309, 283, true);
            
            #line 28309 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 437650, 283, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 28592, 28, false);
            
            #line 28592 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.Tr.Do("Dismiss", true));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 28620, 1225, true);
            
            #line 28620 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 437933, 1225, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            // The closing brace after this Begin call ends the agent-only block. When agent is not
            // "1", control jumps from the test to the End call after the brace.
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 29845, 6, false);
            
            #line 29845 "/js/main.master.js.aspx"
                      } 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 29851, 427, true);
            
            #line 29851 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 439158, 427, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 30278, 25, false);
            
            #line 30278 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 30303, 478, true);
            
            #line 30303 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 439585, 478, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 30781, 25, false);
            
            #line 30781 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 30806, 396, true);
            
            #line 30806 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 440063, 396, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 31202, 25, false);
            
            #line 31202 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 31227, 396, true);
            
            #line 31227 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 440459, 396, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 31623, 25, false);
            
            #line 31623 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 31648, 279, true);
            
            #line 31648 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 440855, 279, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 31927, 25, false);
            
            #line 31927 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 31952, 268, true);
            
            #line 31952 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 441134, 268, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 32220, 25, false);
            
            #line 32220 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 32245, 567, true);
            
            #line 32245 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 441402, 567, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 32812, 25, false);
            
            #line 32812 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 32837, 145, true);
            // When mail server errors are present, the script sets the error icon to
            // images/globe--exclamation.png under the prefix. Otherwise it hides
            // #mailservererrors.
            @__w.Write("images/globe--exclamation.png\');\r\n                        }\r\n                 " +
                    "       else $(\'#mailservererrors\').hide(); \r\n\r\n                    ");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 32982, 68, false);
            
            #line 32982 "/js/main.master.js.aspx"
                    // Uses the same test as the enclosing gate and covers the run of
                    // prefix-and-stored-block pairs that follows, ending with the agent-dependent
                    // arrow position and the double closing brace below.
                    if (Request["agent"] == "1" || Request["canconfigure"] == "1") { 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 33050, 560, true);
            
            #line 33050 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 441969, 560, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 33610, 25, false);
            
            #line 33610 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 33635, 326, true);
            
            #line 33635 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 442529, 326, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 33961, 25, false);
            
            #line 33961 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 33986, 414, true);
            
            #line 33986 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 442855, 414, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 34400, 25, false);
            
            #line 34400 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 34425, 347, true);
            
            #line 34425 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 443269, 347, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 34772, 25, false);
            
            #line 34772 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 34797, 351, true);
            
            #line 34797 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 443616, 351, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 35148, 25, false);
            
            #line 35148 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 35173, 353, true);
            
            #line 35173 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 443967, 353, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 35526, 25, false);
            
            #line 35526 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 35551, 358, true);
            
            #line 35551 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 444320, 358, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 35909, 25, false);
            
            #line 35909 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 35934, 349, true);
            
            #line 35934 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 444678, 349, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 36283, 25, false);
            
            #line 36283 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 36308, 353, true);
            
            #line 36308 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 445027, 353, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 36661, 25, false);
            
            #line 36661 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 36686, 366, true);
            
            #line 36686 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 445380, 366, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 37052, 25, false);
            
            #line 37052 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 37077, 757, true);
            
            #line 37077 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 445746, 757, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 37834, 35, false);
            
            #line 37834 "/js/main.master.js.aspx"
                    // Chooses between two hard-coded pixel pairs for the scan-server error arrow,
                    // depending on whether the request comes from an agent.
                    if (Request["agent"] == "1") { 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 37869, 201, true);
            // Agent case. With userwidth 100 and #mailservererrors hidden, right becomes 100 + 219
            // = 319px. With it shown, 100 + 252 = 352px.
            @__w.Write("\r\n                            $(\'#scanservererrorsdiv .rightmenuitemarrow\')" +
                    ".css({ \'right\': userwidth + ($(\'#mailservererrors\').css(\'display\') == \'none\' ?" +
                    " 219 : 252) + \'px\' });\r\n                        ");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 38070, 13, false);
            
            #line 38070 "/js/main.master.js.aspx"
                             } else { 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 38083, 201, true);
            // Non-agent case with the same inputs: 100 + 106 = 206px when #mailservererrors is
            // hidden, or 100 + 140 = 240px when it is shown.
            @__w.Write("\r\n                            $(\'#scanservererrorsdiv .rightmenuitemarrow\')" +
                    ".css({ \'right\': userwidth + ($(\'#mailservererrors\').css(\'display\') == \'none\' ?" +
                    " 106 : 140) + \'px\' });\r\n                        ");
            __PageInspector_EndRenderTracing(@__w);
            // The two closing braces after this Begin call end the agent if/else and then the
            // block opened by the repeated agent-or-canconfigure test, in that order.
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 38284, 31, false);
            
            #line 38284 "/js/main.master.js.aspx"
                    } } 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 38315, 211, true);
            // Shows or hides every .buildingindex element according to data.BuildingIndex, calls
            // notificationsListDisplay and closes the getJSON callback opened after the outer
            // gate.
            @__w.Write("\r\n\r\n                    if (data.BuildingIndex) $(\'.buildingindex\').show();\r\n   " +
                    "                 else $(\'.buildingindex\').hide();\r\n\r\n                    notific" +
                    "ationsListDisplay();\r\n            });\r\n            ");
            __PageInspector_EndRenderTracing(@__w);
            // The code after this Begin call closes the outer gate and opens its else branch,
            // which runs only when neither agent nor canconfigure is "1".
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 38526, 27, false);
            
            #line 38526 "/js/main.master.js.aspx"
             } else { 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 38553, 25, true);
            @__w.Write("\r\n                $.get(\'");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 38578, 25, false);
            
            #line 38578 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 38603, 47, true);
            // In that else branch, the only script written is a GET to
            // helpdesk/SessionHeartbeat.ashx under the prefix. No response handler is attached.
            @__w.Write("helpdesk/SessionHeartbeat.ashx\');\r\n            ");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 38650, 7, false);
            
            #line 38650 "/js/main.master.js.aspx"
             } 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 38657, 33, true);
            // Written on every request. The else here belongs to the script's own condition, not
            // to any C# branch above, and starts a GET whose URL begins with the next prefix.
            @__w.Write("\r\n        }\r\n        else $.get(\'");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 38690, 25, false);
            
            #line 38690 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 38715, 482, true);
            
            #line 38715 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 446503, 482, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 39197, 25, false);
            
            #line 39197 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 39222, 655, true);
            
            #line 39222 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 446985, 655, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 39877, 25, false);
            
            #line 39877 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 39902, 1044, true);
            
            #line 39902 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 447640, 1044, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            // The template position jumps from 39902 + 1044 = 40946 to 41768, while the stored
            // offset continues from 447640 + 1044 = 448684. Nothing is written for that stretch of
            // the template.
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 41768, 922, true);
            
            #line 41768 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 448684, 922, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 42690, 25, false);
            
            #line 42690 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 42715, 507, true);
            
            #line 42715 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 449606, 507, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 43222, 25, false);
            
            #line 43222 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 43247, 589, true);
            
            #line 43247 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 450113, 589, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 43836, 25, false);
            
            #line 43836 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 43861, 258, true);
            
            #line 43861 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 450702, 258, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 44119, 25, false);
            
            #line 44119 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 44144, 268, true);
            
            #line 44144 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 450960, 268, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 44412, 42, false);
            
            #line 44412 "/js/main.master.js.aspx"
            // The literal after it adds an exclamation mark and, in the script's else branch,
            // opens the html() call for #ticketsearcherrinmenu that receives the Empty text.
            @__w.Write(GARTATRO.Tr.Do("Not enough characters", true));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 44454, 70, true);
            @__w.Write("!\');\r\n        } else {\r\n            $(\'#ticketsearcherrinmenu\').html(\'");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 44524, 26, false);
            
            #line 44524 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.Tr.Do("Empty", true));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 44550, 982, true);
            
            #line 44550 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 451228, 982, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 45532, 25, false);
            
            #line 45532 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 45557, 85, true);
            // Shows a spinner from img/spinnerSmall.gif, shows #kbsearchinmenuerr and opens a POST
            // whose URL starts with the next prefix.
            @__w.Write("img/spinnerSmall.gif\"/>\');\r\n        $(\'#kbsearchinmenuerr\').show();\r\n        $.p" +
                    "ost(\'");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 45642, 25, false);
            
            #line 45642 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 45667, 241, true);
            // Sends the knowledge base search text as search. The text is first HTML-escaped
            // through a detached div and then URL-encoded with encodeURIComponent. Once the POST
            // completes, the browser goes to a URL beginning with the next prefix.
            @__w.Write("Knowledgebase/KnowledgebasePageActions.aspx?action=setkbsearch\', \r\n        {\r" +
                    "\n            search: encodeURIComponent($(\'<div/>\').text($(\'#kbsearchinmenu" +
                    "\').val()).html())\r\n        }).done( function(msg) { \r\n                window.loc" +
                    "ation = \'");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 45908, 25, false);
            
            #line 45908 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 45933, 1683, true);
            
            #line 45933 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 452210, 1683, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 47616, 25, false);
            
            #line 47616 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 47641, 412, true);
            
            #line 47641 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 453893, 412, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 48053, 25, false);
            
            #line 48053 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 48078, 1152, true);
            
            #line 48078 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 454305, 1152, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 49230, 47, false);
            
            #line 49230 "/js/main.master.js.aspx"
            // Int32.Parse accepts surrounding whitespace, so servers=" 2 " writes the 7544-byte
            // block below, while 1, 0 or a negative number skip it. A missing servers value makes
            // Int32.Parse throw ArgumentNullException, and non-numeric text throws
            // FormatException, so the request fails partway through the output.
            if (Int32.Parse(Request["servers"]) > 1) { 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 49277, 7544, true);
            
            #line 49277 "/js/main.master.js.aspx"
            // Written only when servers is above 1. Its offset 455457 follows 454305 + 1152, and
            // the next stored read starts at 455457 + 7544 = 463001 whether or not this block was
            // written.
            this.WriteUTF8ResourceString(@__w, 455457, 7544, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 56821, 7, false);
            
            #line 56821 "/js/main.master.js.aspx"
             } 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 56828, 112, true);
            // Binds a mousedown handler on #gototicket that cancels the default action and opens
            // StandardDialog. The dialog's URL is the prefix plus the jumptoticket action, and its
            // title is the Tr.Do value written next.
            @__w.Write("\r\n     \r\n$(document).on(\'mousedown\', \'#gototicket\', function(e) {\r\n    e.prevent" +
                    "Default();\r\n    StandardDialog(\'");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 56940, 25, false);
            
            #line 56940 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 56965, 53, true);
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=jumptoticket\', \'");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 57018, 33, false);
            
            #line 57018 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.Tr.Do("Go to ticket", true));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 57051, 128, true);
            // Parses the dialog's reply as JSON. If Error is not set, a middle click (e.which ==
            // 2) opens the ticket page for dat.Emsg in a new tab.
            @__w.Write("\', function (data) {\r\n        var dat = JSON.parse(data);\r\n        if (!dat.Erro" +
                    "r) {\r\n            if(e.which == 2) window.open(\'");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 57179, 25, false);
            
            #line 57179 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 57204, 87, true);
            // Any other button navigates the current window to the same ticket URL built from the
            // prefix and dat.Emsg.
            @__w.Write("helpdesk/ticket.aspx?tid=\' + dat.Emsg, \'_blank\');\r\n            else window.locat" +
                    "ion = \'");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 57291, 25, false);
            
            #line 57291 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 57316, 1002, true);
            
            #line 57316 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 463001, 1002, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 58318, 40, false);
            
            #line 58318 "/js/main.master.js.aspx"
             // Exactly one of two stored blocks is written. Agent=1 writes 410 bytes from 464003;
             // any other value writes 384 bytes from 464003 + 410 = 464413. The read after the
             // branch always starts at 464413 + 384 = 464797.
             if (Request["agent"] == "1") { 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 58358, 410, true);
            
            #line 58358 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 464003, 410, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 58768, 12, false);
            
            #line 58768 "/js/main.master.js.aspx"
                      } else { 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 58780, 384, true);
            
            #line 58780 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 464413, 384, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 59164, 5, false);
            
            #line 59164 "/js/main.master.js.aspx"
                      } 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 59169, 464, true);
            
            #line 59169 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 464797, 464, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 59633, 25, false);
            
            #line 59633 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 59658, 395, true);
            
            #line 59658 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 465261, 395, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 60053, 38, false);
            
            #line 60053 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.Tr.Do("No notifications", true));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 60091, 73, true);
            // Closes the empty-notification row and starts resetting the src of the notifications
            // icon to an image under the next prefix.
            @__w.Write(".<\\/td><\\/tr>\');\r\n                $(\'#notifications a img\').attr(\'src\', \'");
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 60164, 25, false);
            
            #line 60164 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 60189, 821, true);
            
            #line 60189 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 465656, 821, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 61010, 25, false);
            
            #line 61010 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 61035, 366, true);
            
            #line 61035 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 466477, 366, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 61401, 25, false);
            
            #line 61401 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 61426, 838, true);
            
            #line 61426 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 466843, 838, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 62264, 25, false);
            
            #line 62264 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 62289, 471, true);
            
            #line 62289 "/js/main.master.js.aspx"
            this.WriteUTF8ResourceString(@__w, 467681, 471, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 62760, 25, false);
            
            #line 62760 "/js/main.master.js.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
            __PageInspector_BeginRenderTracing(@__w, "/js/main.master.js.aspx", 62785, 936, true);
            
            #line 62785 "/js/main.master.js.aspx"
            // Last write of the response: 936 bytes from 468152, ending at offset 469088 of the
            // stored block.
            this.WriteUTF8ResourceString(@__w, 468152, 936, true);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(@__w);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base implementation runs first. The static resource pointer must then be set
            // before the render delegate can read from it, and that delegate only runs later in
            // the page lifecycle.
            base.FrameworkInitialize();
            // Points this instance at the shared block loaded in the constructor, starting at
            // offset 0. Every WriteUTF8ResourceString offset in the render method is counted from
            // there.
            this.SetStringResourcePointer(js_main_master_js_aspx.@__stringResource, 0);
            // Sets the content type, encoding and render delegate on this same instance.
            this.@__BuildControlTree(this);
            // Registers the dependency list built in the constructor, which names only the
            // template path, with this instance.
            this.AddWrappedFileDependencies(js_main_master_js_aspx.@__fileDependencies);
            // Turns on request validation for the form, query string and cookie collections. The
            // check runs when those collections are first read, so the first Request[...] lookup
            // in the render method can throw HttpRequestValidationException if a value fails
            // validation.
            this.Request.ValidateInput();
        }

        /// <summary>
        /// Looks up a public method by name on the Page Inspector tracing type. A null result from
        /// either step means the tracing wrappers do nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
        {
            // The throwOnError argument is false, so an assembly that cannot be found or loaded
            // gives null rather than an exception. The second false asks for a case-sensitive type
            // name.
            Type type = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if (type != null)
            {
                return type.GetMethod(helperName);
            }

            return null;
        }

        /// <summary>
        /// The params array is passed straight to Invoke with a null target, since the traced
        /// method is static. A call such as (w, path, 166, 30, false) therefore becomes a
        /// five-element argument array holding boxed numbers and a boxed bool.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(params Object[] parameters)
        {
            if (__PageInspector_BeginRenderTracingMethod != null)
            {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Called with only the writer. When no End method was found, the call costs a null check
        /// and the allocation of the params array.
        /// </summary>
        private void __PageInspector_EndRenderTracing(params Object[] parameters)
        {
            if (__PageInspector_EndRenderTracingMethod != null)
            {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int @GetTypeHashCode() {
            // Returns a fixed constant, so every instance and every call gives the same value.
            return 1946064946;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void @ProcessRequest(System.Web.HttpContext context) {
            // Entry point of the IHttpHandler. The base page runs the full lifecycle from here,
            // calling FrameworkInitialize first and the render delegate later.
            base.ProcessRequest(context);
        }
    }
}
