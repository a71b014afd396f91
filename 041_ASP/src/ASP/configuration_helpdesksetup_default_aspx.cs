/*
 * Renders the ASP.NET page at ~/configuration/HelpdeskSetup/Default.aspx. The constructor records
 * the page's app-relative path, loads a shared string resource and a wrapped file-dependency list
 * once per application domain, and sets the request's script timeout. __BuildControlContent1 and
 * __BuildControlContent2 hand rendering of a given control to a render method, and
 * __RenderContent1 writes head markup by interleaving inline literal text, byte ranges from the
 * string resource and the application path prefix in a fixed order. Every write is bracketed by
 * begin and end tracing calls, which invoke a helper found by reflection when one is set and
 * otherwise do nothing.
 */
namespace ASP {
    using ASP;
    using System;
    using System.Configuration;
    using System.Diagnostics;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.WebControls.Expressions;
    using Ralvorix;
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    // The code-behind is GARTATRO.configuration_HelpdeskSetup_Default (041_ASP/src/GARTATRO/Default.aspx.cs); the global class of
    // that name (084_ASP) is the HelpdeskEmail page's misnamed code-behind.
    public partial class configuration_helpdesksetup_default_aspx : global::GARTATRO.configuration_HelpdeskSetup_Default, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances of the page class. It is false until the first constructor run
        /// has filled __stringResource and __fileDependencies, and after that every later instance
        /// skips the loading block and reuses those two statics.
        /// </summary>
        static bool @__initialized;
        
        /// <summary>
        /// Holds what ReadStringResource returns for this page. Because the field is static, the
        /// resource is read once for the page class rather than once per request.
        /// </summary>
        static object @__stringResource;
        
        /// <summary>
        /// Set in the same first-run block as __stringResource, from the five app-relative paths
        /// listed in the constructor: the page markup, the two master pages, the master's code file
        /// and the page's code file.
        /// </summary>
        static object @__fileDependencies;
        
        /// <summary>
        /// Runs for each page instance that ASP.NET creates to serve a request. The first two steps
        /// depend on the static fields, and the timeout step is repeated for every instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_helpdesksetup_default_aspx() {
            // Assigned before anything else, so that TemplateControl members which resolve
            // relative paths against this page's location already have it during the rest of
            // construction.
            this.AppRelativeVirtualPath = "~/configuration/HelpdeskSetup/Default.aspx";
            // Only the first instance reaches the loading block, and later ones fall straight
            // through to the timeout.
            if ((ASP.configuration_helpdesksetup_default_aspx.@__initialized == false)) {
                ASP.configuration_helpdesksetup_default_aspx.@__stringResource = this.ReadStringResource();
                // The paths use the ~/ app-relative form, and the page's own markup file comes
                // first in the array.
                ASP.configuration_helpdesksetup_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/configuration/HelpdeskSetup/Default.aspx",
                            "~/configuration/Config.master",
                            "~/main.master",
                            "~/main.master.cs",
                            "~/configuration/HelpdeskSetup/Default.aspx.cs"});
                // Raised only after both statics have been assigned, so the flag is set once the
                // resource and the dependency list hold values.
                ASP.configuration_helpdesksetup_default_aspx.@__initialized = true;
            }
            // Set on every construction, outside the first-run block, because it applies to the
            // current request rather than to the class. HttpServerUtility.ScriptTimeout is
            // measured in seconds, so this asks for 30,000,000 seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Adds no child controls. It only replaces the given control's normal child rendering with
        /// __RenderContent1, so when that control renders, ASP.NET calls __RenderContent1 with the
        /// writer and the control itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            // A RenderMethod delegate needs the signature (HtmlTextWriter, Control), which
            // __RenderContent1 matches.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the head-area markup: a title, a colour-picker stylesheet link, script references
        /// and long blocks of inline script. parameterContainer is the control the delegate was
        /// attached to and is not read here. The output is one text stream, cut wherever a path
        /// prefix must be inserted. The pieces must therefore stay in exactly this order: each
        /// literal ends in the middle of an attribute or string, for example at href=" or src=',
        /// and the next write supplies the prefix that begins the URL.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Each begin call passes the writer, the markup path, a start and a length, and a
            // flag. The flag is true for literal spans and false for the PathPrefix spans. The
            // starts and lengths tile the markup with no gaps: 632 + 128 = 760, which is where the
            // next 25-long expression span begins.
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 632, 128, true);
            // Short literal text is written inline as C# string constants, and the longer
            // stretches further down are copied from the string resource.
            @__w.Write("\r\n    <title>General Helpdesk Settings | Configuration</title>\r\n    <link rel=\"st" +
                    "ylesheet\" media=\"screen\" type=\"text/css\" href=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 760, 25, false);
            // The return value is written as-is by HtmlTextWriter.Write, directly after the
            // opening quote of the href attribute that the previous literal left open.
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 785, 77, true);
            // Completes the stylesheet URL with css/colorpicker/colorpicker.css and then opens a
            // script tag's src attribute for the next prefix. The span 785 + 77 = 862 lines up
            // with the next trace start.
            @__w.Write("css/colorpicker/colorpicker.css\" />\r\n    <script type=\"text/javascript\" sr" +
                    "c=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 862, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 887, 6099, true);
            // WriteUTF8ResourceString copies a byte range of the page's UTF-8 string resource to
            // the writer, here offset 0 and length 6099. Its length equals the traced literal
            // length of 6099 starting at 887. The resource ranges also tile with no gaps: this one
            // ends at 6099, where the next starts, and 6099 + 2355 = 8454 gives the start after
            // that.
            this.WriteUTF8ResourceString(@__w, 0, 6099, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 6986, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 7011, 2355, true);
            this.WriteUTF8ResourceString(@__w, 6099, 2355, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 9366, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 9391, 817, true);
            // The traced start 9391 exceeds the resource offset 8454 by 937. That difference is
            // the first 887 positions of markup plus the two 25-long PathPrefix spans at 6986 and
            // 9366, none of which are stored in the resource.
            this.WriteUTF8ResourceString(@__w, 8454, 817, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 10208, 26, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 10234, 350, true);
            // Same chaining: 8454 + 817 = 9271. The trace length of 350 matches the resource
            // length, so changing one without the other would misalign every later range.
            this.WriteUTF8ResourceString(@__w, 9271, 350, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 10584, 26, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 10610, 193, true);
            // Finishes a script call that fetches configuration/HelpdeskSetup/ShowDays.aspx with
            // action=get and the element's zoneid data value. In its else branch the script starts
            // an img tag whose src begins with the next prefix write.
            @__w.Write("configuration/HelpdeskSetup/ShowDays.aspx?acti" +
                    "on=get&zoneid=\' + element.data(\'zoneid\'), function (eee) { });\r\n            } else" +
                    " {\r\n                $(this).html(\"<img width=\'9\' height=\'9\' src=\'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 10803, 26, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 10829, 328, true);
            this.WriteUTF8ResourceString(@__w, 9621, 328, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 11157, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 11182, 340, true);
            this.WriteUTF8ResourceString(@__w, 9949, 340, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 11522, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 11547, 139, true);
            // Builds the delete-zone link, which targets HelpdeskSetupActions.aspx with
            // action=deletezone and carries rel="deletezone". The literal stops at src=" so that
            // the next prefix starts the icon URL.
            @__w.Write("configuration/HelpdeskSetup/HelpdeskSetupActio" +
                    "ns.aspx?action=deletezone\" rel=\"deletezone\" class=\"table-action-deletelink\"" +
                    "><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 11686, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 11711, 609, true);
            this.WriteUTF8ResourceString(@__w, 10289, 609, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 12320, 26, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 12346, 222, true);
            // Script fragment: it writes a collapse icon with "Show days", changes the toggle's
            // own text to "Hide all days", and in the else branch starts another icon inside each
            // .zonedays element under the element whose id equals this link's rel.
            @__w.Write("images/collapse.gif\' style=\'padding-top:1px\'/>&nbsp;Show days\");\r\n               " +
                    " $(this).html(\"Hide all days\");\r\n            } else {\r\n                $(" +
                    "\"#\" + this.rel + \" .zonedays\").html(\"<img width=\'9\' height=\'9\' src=\'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 12568, 26, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 12594, 569, true);
            this.WriteUTF8ResourceString(@__w, 10898, 569, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 13163, 26, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 13189, 829, true);
            this.WriteUTF8ResourceString(@__w, 11467, 829, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 14018, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 14043, 1007, true);
            this.WriteUTF8ResourceString(@__w, 12296, 1007, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 15050, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 15075, 316, true);
            this.WriteUTF8ResourceString(@__w, 13303, 316, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 15391, 25, false);
            // Uses the same writer as the other calls: __w and @__w name one parameter, because
            // the @ prefix in C# is not part of an identifier.
            __w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 15416, 1371, true);
            this.WriteUTF8ResourceString(@__w, 13619, 1371, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 16787, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 16812, 202, true);
            // Puts a 32×32 spinner image in place, sets the next element's height to 30px and
            // shows it, then starts a 9×9 icon whose src comes from the next prefix.
            @__w.Write("img/spinner.gif\" width=\"32\" height=\"32\"/>\');\r\n                element" +
                    ".next().css(\'height\', \'30px\');\r\n                $(this).next().show();\r\n       " +
                    "         $(this).html(\'<img width=\"9\" height=\"9\" src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 17014, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 17039, 107, true);
            // Sets the toggle text to "Hide targets" and opens a load(' call on the next element,
            // whose URL begins with the prefix written next.
            @__w.Write("images/collapse.gif\" style=\"padding-top:2px;\"/>&nbsp;Hide targets\');\r\n       " +
                    "         $(this).next().load(\'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 17146, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 17171, 399, true);
            // 14990 + 399 = 15389, the start of the next range.
            this.WriteUTF8ResourceString(@__w, 14990, 399, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 17570, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 17595, 1699, true);
            this.WriteUTF8ResourceString(@__w, 15389, 1699, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 19294, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 19319, 1142, true);
            this.WriteUTF8ResourceString(@__w, 17088, 1142, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 20461, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 20486, 1137, true);
            this.WriteUTF8ResourceString(@__w, 18230, 1137, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 21623, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 21648, 495, true);
            this.WriteUTF8ResourceString(@__w, 19367, 495, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 22143, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 22168, 599, true);
            this.WriteUTF8ResourceString(@__w, 19862, 599, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 22767, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 22792, 195, true);
            // Passes helpdesk/HelpdeskActions.aspx?action=selectclient, the title 'Select user'
            // and a callback. The callback parses the reply with $.parseJSON and, when ret.Error
            // is falsy, starts a $.post whose URL begins with the next prefix.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=selectclie" +
                    "nt\', \'Select user\', function (data) {\r\n                var ret = $.parseJSO" +
                    "N(data);\r\n                if (!ret.Error) {\r\n                    $.post(\'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 22987, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 23012, 551, true);
            this.WriteUTF8ResourceString(@__w, 20461, 551, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 23563, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 23588, 169, true);
            // Builds a table row from ret.AddedRows[i], with element 1 followed by element 2 in
            // parentheses as the cell text, and a delete link of class delslaclient. Closing tags
            // are written as <\/td> so that the sequence </ never appears inside the inline
            // script's string literals, where an HTML parser could end the script block early.
            @__w.Write("images/user.png\" width=\"16\" height=\"16\"\\/><\\/td><td>\' + ret.AddedRows[i]" +
                    "[1] + \' (\' + ret.AddedRows[i][2] + \')<\\/td><td><a href=\"#\" class=\"delslaclient\"" +
                    "><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 23757, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 23782, 417, true);
            this.WriteUTF8ResourceString(@__w, 21012, 417, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 24199, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 24224, 219, true);
            // Company row: a user icon cell, an empty required text input with classes slacompany
            // and stylish, and a delslacompany delete link, escaped the same way as the client
            // row.
            @__w.Write("images/domain.gif\" width=\"16\" height=\"16\"\\/><\\/td><td><input type=\"text\"" +
                    " class=\"required slacompany stylish\" style=\"border: 1px solid #CCCCCC; margin:" +
                    " 0px;\"/><\\/td><td><a href=\"#\" class=\"delslacompany\"><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 24443, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 24468, 793, true);
            this.WriteUTF8ResourceString(@__w, 21429, 793, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 25261, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 25286, 520, true);
            this.WriteUTF8ResourceString(@__w, 22222, 520, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 25806, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 25831, 226, true);
            // Department row, the same shape as the company row, with classes sladepartment and
            // delsladepartment.
            @__w.Write("images/company.png\" width=\"16\" height=\"16\"\\/><\\/td><td><input type=" +
                    "\"text\" class=\"required sladepartment stylish\" style=\"border: 1px solid #CCCCC" +
                    "C; margin: 0px;\"/><\\/td><td><a href=\"#\" class=\"delsladepartment\"><img alt=\"\" sr" +
                    "c=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 26057, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 26082, 777, true);
            this.WriteUTF8ResourceString(@__w, 22742, 777, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 26859, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 26884, 2784, true);
            // The last ranges are the largest, at 2784, 3618 and 3463. They still chain: 23519 +
            // 2784 = 26303, which is the offset of the next call.
            this.WriteUTF8ResourceString(@__w, 23519, 2784, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 29668, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 29693, 3618, true);
            this.WriteUTF8ResourceString(@__w, 26303, 3618, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 33311, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 33336, 3463, true);
            // 26303 + 3618 = 29921, matching this offset, and this range ends at 33384.
            this.WriteUTF8ResourceString(@__w, 29921, 3463, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 36799, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 36824, 2160, true);
            this.WriteUTF8ResourceString(@__w, 33384, 2160, true);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 38984, 25, false);
            @__w.Write(global::GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/configuration/HelpdeskSetup/Default.aspx", 39009, 1623, true);
            // Final range: 35544 + 1623 = 37167. No write follows, so the rendered region ends
            // with this block.
            this.WriteUTF8ResourceString(@__w, 35544, 1623, true);
            __PageInspector_EndRenderTracing(__w);
        }
        
        /// <summary>
        /// Resolves the tracing helper type by its assembly-qualified name and returns the public
        /// method called helperName. Type.GetType is called with throwOnError false, so a missing
        /// or non-matching assembly gives null instead of an exception. GetMethod returns null when
        /// no public method of that name exists.
        /// </summary>
        static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // One assembly-qualified name split across literals. The version, culture and public
            // key token inside it must all match for the type to resolve. The last two arguments
            // turn off exceptions and case-insensitive lookup.
            var helpers = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelper" +
				"s, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutr" +
				"al, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // A null type means tracing is unavailable, which is a normal outcome here and not an
            // error.
            if ((helpers != null)) {
                return helpers.GetMethod(helperName);
            }
            return null;
        }
            
        
        /// <summary>
        /// Forwards its arguments to the method held in __PageInspector_BeginRenderTracingMethod.
        /// Invoke with a null target calls a static method, and the params array becomes its
        /// argument list, so the five values from __RenderContent1 must match that method's
        /// parameters in order and type.
        /// </summary>
        void __PageInspector_BeginRenderTracing(params object[] parameters) {
            // When no helper is set the call does nothing, so the page's output is the same with
            // or without tracing.
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Counterpart called after each write with only the writer. __RenderContent1 pairs every
        /// begin with exactly one end, around a single write.
        /// </summary>
        void __PageInspector_EndRenderTracing(params object[] parameters) {
            // The same null guard as the begin wrapper, so a missing end helper also turns into a
            // no-op.
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Attaches __RenderContent2 to the given control in the same way that
        /// __BuildControlContent1 attaches __RenderContent1, replacing that control's child
        /// rendering with the delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
    }
}
#pragma warning restore 1591
