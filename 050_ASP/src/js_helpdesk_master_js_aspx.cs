/*
 * Produces the JavaScript served at ~/js/helpdesk.master.js.aspx. Each request writes a script to
 * the response that splices request values, the current user's language and date format, a URL
 * prefix and translated messages into fixed script text. The constructor loads the page's string
 * resource and file dependency into static fields once per type. FrameworkInitialize then attaches
 * that resource to the instance, installs __Render__control1 as the render delegate and turns on
 * request validation before rendering reads Request. The render method alternates fixed text,
 * taken from string literals or from offset and size slices of the resource, with computed values.
 * It wraps every piece in Begin and End tracing calls, which do nothing unless a tracing helper
 * type was found when the type was initialized.
 */
namespace ASP {
    
    
    /// <summary>
    ///js_helpdesk_master_js_aspx 的ASP.NET 应用程序
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class js_helpdesk_master_js_aspx : global::GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance. The first constructor to run sets it after filling the two
        /// fields below, so later constructions skip ReadStringResource and
        /// GetWrappedFileDependencies.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// The page's string resource block. WriteUTF8ResourceString reads slices of it by offset
        /// and size. The constructor fills it once, and FrameworkInitialize attaches it to each
        /// instance with offset 0.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of a one-element dependency list holding only this page's own virtual path.
        /// FrameworkInitialize adds it to every instance.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_helpdesk_master_js_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/js/helpdesk.master.js.aspx";
            if ((ASP.js_helpdesk_master_js_aspx.@__initialized == false)) {
                ASP.js_helpdesk_master_js_aspx.@__stringResource = this.ReadStringResource();
                // The array holds exactly one entry, this page's own path, so the only file the
                // page records as a dependency is itself.
                dependencies = new string[1];
                dependencies[0] = "~/js/helpdesk.master.js.aspx";
                ASP.js_helpdesk_master_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.js_helpdesk_master_js_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30,000,000 allows about 347 days (30,000,000 /
            // 86,400 ≈ 347.2) before the request times out. This line runs on every construction,
            // not only the first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Typed access to the request's profile. The explicit cast throws InvalidCastException if
        /// the context holds a profile of another type, and passes null through unchanged.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops the page framework from wiring Page_Load-style methods by name, so
        /// only explicitly attached handlers run. All output here comes from the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Typed access to the running application object. It follows the same cast rule as
        /// Profile: a mismatched type throws, and null stays null.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.js_helpdesk_master_js_aspx @__ctrl) {
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture runs here, during initialization and well before rendering. Any
            // culture it sets is in place when the render delegate writes translated text.
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole script in order. Each segment sits between a Begin call, whose
        /// five-element array holds the writer, this page's virtual path, a start, a length and a
        /// flag, and an End call holding only the writer. The flag is true for fixed text and false
        /// for code. Starts usually chain: 274 + 235 = 509, which is the next start.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // A new array is built for every call rather than reused, because Begin takes five
            // arguments and End takes one. Each array is handed whole to the helper as its
            // argument list.
            object[] parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 166;
            parameters[3] = 30;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
    // Expires is measured in minutes, so 10080 lets clients cache this script for 7 days (10080 /
    // 60 / 24 = 7). It is set inside the first traced span, before any script text is written.
    Response.Expires = 10080;

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 274;
            parameters[3] = 235;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // The JavaScript object numbers the custom field types from Textbox 0 to MultiSelect
            // 12. The text stops right after var webaccess = ' so that the next write fills in the
            // quoted value.
            @__w.Write("\r\n\r\nvar customFieldTypes = {Textbox : 0, Textarea : 1, Date : 2, Checkbox : 3, Combobox : 4" +
                    ", Radiobuttons : 5, Hyperlink : 6, Currency : 7, Numeric : 8, Time : 9, ColorCom" +
                    "bobox : 10, DateTime : 11, MultiSelect : 12};\r\nvar webaccess = \'");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 509;
            parameters[3] = 19;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            // Request["aa"] looks through query, form, cookie and server variable values. The
            // HTML-encoded result lands between quotes, so webaccess becomes true only for the
            // exact text 1. With aa=1 the script reads '1' == '1' and webaccess is true. With aa
            // absent, nothing is written, giving '' == '1' and false.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["aa"]));

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 528;
            parameters[3] = 187;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Opens the document-ready handler. When window.askforemail is set, it calls
            // StandardDialog with a URL that the next two writes build from PathPrefix and the
            // submitemail action of HelpdeskActions.aspx.
            @__w.Write("\' == \'1\' ? true : false;\r\nvar nrjump = \'\';\r\nvar shorcutignore = false;\r\nvar shuvt" +
                    "abs = 0;\r\n\r\n$(document).ready(function() {\r\n\r\n    if(window.askforemail) \r\n   " +
                    " {\r\n        StandardDialog(\'");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 715;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            // No separator is added between this value and the relative path
            // helpdesk/HelpdeskActions.aspx written next. The prefix therefore supplies every
            // leading part of the URL, including any trailing slash.
            @__w.Write(GARTATRO.General.PathPrefix());

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 740;
            parameters[3] = 51;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Closes the URL string and opens the quote for StandardDialog's next argument, which
            // is the translated title written after it.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=submitemail\',\'");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 791;
            parameters[3] = 36;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            // The translated text goes straight into a single-quoted script string, as the
            // StandardDialog title.
            @__w.Write(GARTATRO.Tr.Do("Getting Started", true));

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 827;
            parameters[3] = 170;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // The dialog callback parses its reply as JSON. A first AddedRows cell of '-1' marks
            // an address that is already on record; in that case the callback opens
            // CustomConfirmdialog, whose question the next writes assemble.
            @__w.Write("\',function(data){\r\n            data = JSON.parse(data);\r\n            if (data.Ad" +
                    "dedRows[0][0] == \'-1\') {\r\n                var test;\r\n                CustomConfir" +
                    "mdialog(\'");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 997;
            parameters[3] = 67;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            // Tr.Do is called here with one argument, while the neighbouring calls pass true as
            // well. This message and the next are joined by '. ' and end in '?', forming a single
            // confirm question.
            @__w.Write(GARTATRO.Tr.Do("This email-address is already found in the database"));

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 1064;
            parameters[3] = 2;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Separator written between the two translated sentences of the confirm question.
            @__w.Write(". ");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 1066;
            parameters[3] = 76;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            @__w.Write(GARTATRO.Tr.Do("Do you want to ask an administrator to assign it to you", true));

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 1142;
            parameters[3] = 124;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // If the user confirms, the script posts to a URL built from PathPrefix. The callback
            // stores the answer in test before checking it.
            @__w.Write("?\', function(conf2) {\r\n                    test = conf2;\r\n                    if (" +
                    "conf2) {\r\n                        $.post(\'");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 1266;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            @__w.Write(GARTATRO.General.PathPrefix());

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 1291;
            parameters[3] = 143;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // The post goes to the asksubmitemail action of HelpdeskActions2.aspx, a different
            // page from the submitemail call above. It sends the address taken from
            // AddedRows[0][1], and on success shows CustomAlert with the text and title written
            // next.
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=asksubmitemail\', { email: data.Added" +
                    "Rows[0][1] }, function() {\r\n                            CustomAlert(\'");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 1434;
            parameters[3] = 44;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            // Alert message; a '.' and the opening quote of the title argument follow it.
            @__w.Write(GARTATRO.Tr.Do("A request has been sent", true));

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 1478;
            parameters[3] = 5;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            @__w.Write(".\', \'");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 1483;
            parameters[3] = 24;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
                                             // Alert title. The same 'Info' translation is written
                                             // again a few segments later for the second alert.
                                             @__w.Write(GARTATRO.Tr.Do("Info", true));

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 1507;
            parameters[3] = 347;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Offset 192600 and size 347 pick a slice of the resource attached in
            // FrameworkInitialize; 347 is also the length in the tracing array. Slices follow each
            // other in the resource: the next one starts at 192600 + 347 = 192947.
            this.WriteUTF8ResourceString(@__w, 192600, 347, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 1854;
            parameters[3] = 106;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            // Message for an address that belongs to another user. It is followed by '!' and the
            // 'Info' title inside the same alert call.
            @__w.Write(GARTATRO.Tr.Do("This email-address is already assigned to another user! Please enter another email-address"));

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 1960;
            parameters[3] = 5;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Ends the message string and opens the quote for the title argument.
            @__w.Write("!\', \'");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 1965;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
                                                                               @__w.Write(GARTATRO.Tr.Do("Info", true));

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 1990;
            parameters[3] = 182;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // When AddedRows does not report '-1', the page reloads. The handler then sets
            // #hdMenuLeft's height to the window height minus a pixel offset that the next write
            // chooses.
            @__w.Write("\', \'info\');\r\n                return false;\r\n            }\r\n            else w" +
                    "indow.location.reload();\r\n        });\r\n    }\r\n\r\n    $(\'#hdMenuLeft\').css(\'hei" +
                    "ght\', $(window).height() - \'");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 2172;
            parameters[3] = 79;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            // 136 applies only when aa is not 1 and customheader is 1; every other case gives 104.
            // For example, aa=1 with customheader=1 gives 104, and aa absent with customheader=1
            // gives 136. The same test appears twice further down, so all three should change
            // together.
            @__w.Write(Request["aa"] != "1" && Request["customheader"] == "1" ? "136" : "104");

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 2251;
            parameters[3] = 34;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Adds the px unit to the subtracted offset and closes the css call.
            @__w.Write("\' + \'px\');\r\n                \r\n    ");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 2285;
            parameters[3] = 34;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
             // The agent=1 test decides whether the open-ticket tab is moved before or after the
             // last item of #tickettabs. The tracing calls straddle the braces, but Begin and End
             // still alternate on both paths. With agent=1 the order is End, Begin, write, End,
             // then Begin for the else span, closed by the End after the branch.
             if (Request["agent"] == "1") { 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 2319;
            parameters[3] = 89;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Agent view: the tab's grandparent element is placed just before the last list item.
            @__w.Write("\r\n        $(\'#tickettabs > li:last\').before($(\'.opentickettab\').parent().parent" +
                    "());\r\n    ");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 2408;
            parameters[3] = 18;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
             } else { 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 2426;
            parameters[3] = 88;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Non-agent view: the same element is inserted after the last list item.
            @__w.Write("\r\n        $(\'#tickettabs > li:last\').after($(\'.opentickettab\').parent().parent" +
                    "());\r\n    ");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 2514;
            parameters[3] = 5;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
             } 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 2519;
            parameters[3] = 211;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Runs for both views once the tab is placed. It shows the tab's inner div, triggers a
            // window resize so size-dependent handlers run again, and removes #tickstonewtab when
            // $.browser.chrome is set.
            @__w.Write("\r\n    $(\'.opentickettab\').parent().parent().find(\'div\').show();\r\n\r\n          " +
                    "      \r\n    $(window).trigger(\'resize\');\r\n                \r\n    if($.browser." +
                    "chrome) $(\'#tickstonewtab\').remove();\r\n            \r\n    ");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 2730;
            parameters[3] = 34;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
             // Second agent=1 block, with no else. When the test fails, control jumps to the End
             // call after the closing brace, which closes the Begin issued just before this if.
             if (Request["agent"] == "1") { 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 2764;
            parameters[3] = 1017;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Agent-only script. The PathPrefix writes between resource slices 192947 and 193964
            // and the literal that follows build URLs inside it. That part ends by loading
            // helpdesk/Tickets.aspx?fid= with an incrementing teller counter, then sets
            // window.isActive.
            this.WriteUTF8ResourceString(@__w, 192947, 1017, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 3781;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
              // Prefix for a URL inside the agent-only slice; the path itself continues in the
              // next slice.
              @__w.Write(GARTATRO.General.PathPrefix()); 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 3806;
            parameters[3] = 567;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Continues the agent script. It follows directly from the previous slice in the
            // resource, since 192947 + 1017 = 193964.
            this.WriteUTF8ResourceString(@__w, 193964, 567, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 4373;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
              @__w.Write(GARTATRO.General.PathPrefix()); 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 4398;
            parameters[3] = 178;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // The fid value comes from teller++, so each load within the page gets a different
            // number. This literal also closes the handlers that the agent slices opened.
            @__w.Write("helpdesk/Tickets.aspx?fid=\' + (teller++));\r\n\t                    });\r\n\t       " +
                    "         }\r\n\t            });\r\n                window.isActive = true;\r\n\t        " +
                    "}\r\n        });\r\n    ");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 4576;
            parameters[3] = 6;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
             } 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 4582;
            parameters[3] = 687;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // This slice and the rest of the script are written for every request, whatever the
            // agent value.
            this.WriteUTF8ResourceString(@__w, 194531, 687, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 5269;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
              // Prefix for a URL that the preceding slice opens and the following slice continues.
              @__w.Write(GARTATRO.General.PathPrefix()); 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 5294;
            parameters[3] = 774;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Fixed slice 195218 with size 774; it begins where the previous slice ended, 194531 +
            // 687 = 195218.
            this.WriteUTF8ResourceString(@__w, 195218, 774, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 6068;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
              // Another URL prefix. The relative path that follows is at the start of slice
              // 195992.
              @__w.Write(GARTATRO.General.PathPrefix()); 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 6093;
            parameters[3] = 307;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // This slice ends partway through an expression; the offset written next completes a
            // window-height calculation.
            this.WriteUTF8ResourceString(@__w, 195992, 307, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 6400;
            parameters[3] = 79;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            // Same aa/customheader test as for #hdMenuLeft, here for the height set at the end of
            // the preceding slice.
            @__w.Write(Request["aa"] != "1" && Request["customheader"] == "1" ? "136" : "104");

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 6479;
            parameters[3] = 69;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Closes that height with px, then starts the #filtersdiv height with its own offset.
            @__w.Write("\' + \'px\');\r\n    $(\'#filtersdiv\').css(\'height\', $(window).height() - \'");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 6548;
            parameters[3] = 79;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            // #filtersdiv subtracts 135 or 102 under the same test. For example, aa=0 with
            // customheader=1 gives 135, and customheader absent gives 102.
            @__w.Write(Request["aa"] != "1" && Request["customheader"] == "1" ? "135" : "102");

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 6627;
            parameters[3] = 720;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Slice of size 720 that ends inside a translation lookup. The language code written
            // next becomes the key.
            this.WriteUTF8ResourceString(@__w, 196299, 720, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 7347;
            parameters[3] = 27;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            // The user's HTML-encoded language code is written four times as a key. The first two
            // choose field.NameTranslations[lang] when that entry exists and otherwise fall back
            // to field.Name. The last two do the same lookup for the label text.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().Lang));

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 7374;
            parameters[3] = 51;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Closes the existence check and opens the assignment that uses the same language key.
            @__w.Write("\"]) {\r\n        fieldName = field.NameTranslations[\"");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 7425;
            parameters[3] = 27;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().Lang));

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 7452;
            parameters[3] = 120;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Name fallback and start of the label-text lookup, which tests LabelTextTranslations
            // with the language key.
            @__w.Write("\"];\r\n    } else {\r\n        fieldName = field.Name;\r\n    }\r\n\r\n    var labelTe" +
                    "xt;\r\n\r\n    if (field.LabelTextTranslations[\"");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 7572;
            parameters[3] = 27;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().Lang));

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 7599;
            parameters[3] = 56;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Assigns the translated label text when the key exists; the key is written next.
            @__w.Write("\"]) {\r\n        labelText = field.LabelTextTranslations[\"");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 7655;
            parameters[3] = 27;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().Lang));

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 7682;
            parameters[3] = 3146;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Large fixed slice of size 3146 at 197019. It continues the resource directly, and
            // the next slice starts at 197019 + 3146 = 200165.
            this.WriteUTF8ResourceString(@__w, 197019, 3146, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 10828;
            parameters[3] = 34;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
              // 'None selected' text, written twice in all, for two places in the surrounding
              // script.
              @__w.Write(GARTATRO.Tr.Do("None selected", true)); 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 10862;
            parameters[3] = 1186;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Slice of size 1186 between the two 'None selected' writes.
            this.WriteUTF8ResourceString(@__w, 200165, 1186, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 12048;
            parameters[3] = 34;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
              @__w.Write(GARTATRO.Tr.Do("None selected", true)); 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 12082;
            parameters[3] = 511;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Slice of size 511; its offset 201351 equals 200165 + 1186.
            this.WriteUTF8ResourceString(@__w, 201351, 511, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 12593;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
              // Prefix for a URL whose path begins the next slice.
              @__w.Write(GARTATRO.General.PathPrefix()); 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 12618;
            parameters[3] = 1475;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Two fixed slices in a row. In the resource they chain, 201862 + 1475 = 203337, but
            // the tracing start jumps from 14093 (12618 + 1475) to 14556. Tracing spans therefore
            // do not always chain.
            this.WriteUTF8ResourceString(@__w, 201862, 1475, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 14556;
            parameters[3] = 3261;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            this.WriteUTF8ResourceString(@__w, 203337, 3261, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 17817;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
              // Prefix for another URL, completed by slice 206598.
              @__w.Write(GARTATRO.General.PathPrefix()); 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 17842;
            parameters[3] = 493;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            this.WriteUTF8ResourceString(@__w, 206598, 493, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 18335;
            parameters[3] = 36;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            // The user's JDateFormat is written here as is, and HTML-encoded for the date-time
            // picker below. The text in between closes the date picker options, with firstDay
            // taken from window.firstDayOfWeek, and defines setTimePickers and setDateTimePickers.
            @__w.Write(GARTATRO.User.Current().JDateFormat);

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 18371;
            parameters[3] = 240;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            @__w.Write("\',\r\n        firstDay: window.firstDayOfWeek\r\n    });\r\n}\r\n\r\nfunction setTimePick" +
                    "ers() {\r\n    $(\".timepicker\").LSTimePicker();\r\n}\r\n            \r\nfunction setDate" +
                    "TimePickers() {\r\n    $(\".datetimepicker\").datetimepicker({\r\n        dateFormat: \'");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 18611;
            parameters[3] = 34;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            // dateFormat option of the .datetimepicker setup, inside a single-quoted string.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().JDateFormat));

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 18645;
            parameters[3] = 1030;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Slice of size 1030 at 207091; 206598 + 493 = 207091, so it directly follows the
            // slice before the date format.
            this.WriteUTF8ResourceString(@__w, 207091, 1030, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 19675;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            // Prefix for a URL whose path starts the 9923-size slice that follows.
            @__w.Write(GARTATRO.General.PathPrefix());

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 19700;
            parameters[3] = 9923;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Slice of size 9923 at 208121. It ends where the IsAgent value is spliced in, at
            // 208121 + 9923 = 218044.
            this.WriteUTF8ResourceString(@__w, 208121, 9923, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 29623;
            parameters[3] = 32;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
             // The value returned by IsAgent() for the current user is written at this point of
             // the script.
             @__w.Write(GARTATRO.User.Current().IsAgent());

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 29655;
            parameters[3] = 598;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Slice of size 598 between the IsAgent value and the next URL prefix.
            this.WriteUTF8ResourceString(@__w, 218044, 598, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 30253;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
             // Prefix for a URL whose path begins slice 218642.
             @__w.Write(GARTATRO.General.PathPrefix());

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 30278;
            parameters[3] = 7810;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Slice of size 7810 at 218642, which is 218044 + 598.
            this.WriteUTF8ResourceString(@__w, 218642, 7810, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 38088;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
             // Prefix for a URL whose path begins the largest slice.
             @__w.Write(GARTATRO.General.PathPrefix());

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 38113;
            parameters[3] = 16452;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Largest fixed slice, size 16452, running from 226452 to 242904, where the agent-only
            // slice starts.
            this.WriteUTF8ResourceString(@__w, 226452, 16452, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 54565;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
              // Icon path prefix. The handler that ends here sets images/closesmall.png, and the
              // mouseout handler that follows restores images/close.png for .closefiltertab,
              // .closetab and .closingtab.
              @__w.Write(GARTATRO.General.PathPrefix()); 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 54590;
            parameters[3] = 153;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            @__w.Write("images/closesmall.png\'); \r\n});\r\n$(document).on(\'mouseout\', \'.closefiltertab, .cl" +
                    "osetab, .closingtab\', function() {\r\n    $(this).find(\'img\').attr(\'src\', \'");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 54743;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
              @__w.Write(GARTATRO.General.PathPrefix()); 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 54768;
            parameters[3] = 41;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Ends the mouseout handler, and with it the icon swap, before the last
            // agent-dependent block.
            @__w.Write("images/close.png\'); \r\n});\r\n            \r\n");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 54809;
            parameters[3] = 36;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
             // Third agent=1 block. The if and its brace take two lines, but the tracing rule is
             // unchanged: the Begin before it is closed either inside the branch or by the End
             // after the closing brace.
             if (Request["agent"] == "1")
{ 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 54845;
            parameters[3] = 1185;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Agent-only slice of size 1185 at 242904. The slice after the branch starts at 242904
            // + 1185 = 244089 whether or not this one is written.
            this.WriteUTF8ResourceString(@__w, 242904, 1185, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 56030;
            parameters[3] = 7;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
             }

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 56037;
            parameters[3] = 978;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Written for every request. It ends inside a table row string that the translated 'No
            // notifications' text completes.
            this.WriteUTF8ResourceString(@__w, 244089, 978, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 57015;
            parameters[3] = 38;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
              // The translated text sits in a table cell string. The closing tags that follow are
              // backslash-escaped, so JavaScript reads them as </td></tr>.
              @__w.Write(GARTATRO.Tr.Do("No notifications", true)); 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 57053;
            parameters[3] = 61;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // After appending the empty row, the script sets the notifications link image to
            // images/bell_grey.png under PathPrefix.
            @__w.Write(".<\\/td><\\/tr>\');\r\n    $(\'#notifications a img\').attr(\'src\', \'");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 57114;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            // Prefix for the grey bell image path written next.
            @__w.Write(GARTATRO.General.PathPrefix());

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 57139;
            parameters[3] = 196;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Closes the notifications function and defines disableUnassinged. That function hides
            // the #unassignedtickets span, appends a padded row to the table in
            // #unassignedticketsdiv and then swaps the link image.
            @__w.Write("images/bell_grey.png\');\r\n}\r\n        \r\nfunction disableUnassinged() {\r\n    $(\'#una" +
                    "ssignedtickets span\').hide();\r\n    $(\'#unassignedticketsdiv table tbody\').append(" +
                    "\'<tr><td style=\"padding-left:5px\">");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 57335;
            parameters[3] = 43;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
              // Translated empty-state text for the unassigned tickets table, inside the same kind
              // of escaped row string.
              @__w.Write(GARTATRO.Tr.Do("No Unassigned Tickets", true)); 

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 57378;
            parameters[3] = 65;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Closes that row and starts the src value of the unassigned tickets link image.
            @__w.Write(".<\\/td><\\/tr>\');\r\n    $(\'#unassignedtickets a img\').attr(\'src\', \'");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 57443;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            
            // Prefix for the image path that opens the last slice.
            @__w.Write(GARTATRO.General.PathPrefix());

            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/helpdesk.master.js.aspx";
            parameters[2] = 57468;
            parameters[3] = 800;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Final slice, size 800. It ends at 245067 + 800 = 245867 in the resource and closes
            // the script.
            this.WriteUTF8ResourceString(@__w, 245067, 800, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
        }
        
        /// <summary>
        /// Looks up the tracing helper type by assembly-qualified name, with throwOnError and
        /// ignoreCase both false. An absent type or assembly yields null instead of an exception.
        /// The result is the named public method, or null, and null leaves that tracing call
        /// switched off.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Micro" +
                    "soft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral," +
                    " PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Calls the static helper with the array elements as its arguments, so the array must
        /// match the helper's parameter list. With no helper loaded, the call does nothing and
        /// rendering output is unaffected.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((ASP.js_helpdesk_master_js_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.js_helpdesk_master_js_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Counterpart to Begin; it receives a one-element array holding only the writer.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((ASP.js_helpdesk_master_js_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                ASP.js_helpdesk_master_js_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.js_helpdesk_master_js_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.js_helpdesk_master_js_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1962993123;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Static initializers run when the type is first used. If the helper type is missing, both
        /// MethodInfo fields stay null and every tracing call in the render method is skipped.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = ASP.js_helpdesk_master_js_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Resolved from the same helper type as BeginRenderTracing. The Begin and End wrappers
        /// check their fields separately.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = ASP.js_helpdesk_master_js_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
    }
}
