/*
 * Renders the relation-types configuration page. The head section holds styles and a script that
 * swaps a row's icon when the table's callback returns data. The main section writes one table row
 * per relation type from the base page's relationTypes table. On first construction the page
 * stores its string resource and file dependencies in static fields. FrameworkInitialize then
 * points the page at that resource, builds the control tree and registers the dependencies. Each
 * write in the main-content render method is wrapped in trace calls, which do nothing when the
 * tracing helper type cannot be loaded.
 */
namespace ASP {
    
    
    /// <summary>
    /// Default class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_relationalmapping_default_aspx : configuration_RelationalMapping_Default, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true once the first instance has filled the two static fields below. Later
        /// constructors skip that work, so all instances share one resource object and one
        /// dependency list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the result of ReadStringResource. FrameworkInitialize hands it to
        /// SetStringResourcePointer, and the WriteUTF8ResourceString calls in the render method
        /// read their text from it by offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// The wrapped list of the five files this page depends on. It is built once in the
        /// constructor and added to every instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Static Fields Initialization Routine
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        public configuration_relationalmapping_default_aspx() {
            // Used only inside the once-only block to build the list passed to
            // GetWrappedFileDependencies.
            string[] dependencies;
            // Set on every instance, before the static check, so each page object knows its own
            // app-relative path whether or not the statics were already filled.
            this.AppRelativeVirtualPath = "~/configuration/RelationalMapping/Default.aspx";
            // The flag is tested and set without any locking, so this block is not written to
            // exclude concurrent constructors.
            if ((global::ASP.configuration_relationalmapping_default_aspx.@__initialized == false)) {
                // Must run before FrameworkInitialize on any instance, because FrameworkInitialize
                // passes this value to SetStringResourcePointer. The constructor always runs
                // first, so the order holds.
                global::ASP.configuration_relationalmapping_default_aspx.@__stringResource = this.ReadStringResource();
                // Five entries: the page, its code-behind, the configuration master, and the main
                // master with its code-behind. Changing the count means resizing this array to
                // match.
                dependencies = new string[5];
                dependencies[0] = "~/configuration/RelationalMapping/Default.aspx";
                dependencies[1] = "~/configuration/RelationalMapping/Default.aspx.cs";
                dependencies[2] = "~/configuration/Config.master";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                global::ASP.configuration_relationalmapping_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last, so the flag only reads true after both static fields have been
                // assigned.
                global::ASP.configuration_relationalmapping_default_aspx.@__initialized = true;
            }
            // Assigned on every construction, outside the once-only block, so each request's
            // instance sets the server script timeout again.
            this.Server.ScriptTimeout = 30000000;
        }
        
        #line hidden
        /// <summary>
        /// BuildControl__control2 building control.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            // Builds the literal that fills the HeadContent placeholder: page title, the lock
            // style and the page script, all sent as one fixed string.
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            // The script keeps changeingimg as the zero-based row index of the last clicked cell
            // with the changeingimg class, or -1 for any other cell. When the table callback's
            // data arrives, it is split on "||" and the third piece, items[2], becomes the
            // first-cell image source. For example, a click in row index 2 selects
            // tr:nth-child(3). A failed split leaves items as an empty string and is swallowed by
            // the try block.
            @__ctrl.Text = @"
    <title>Relational Mapping | Configuration</title>
    <style type=""text/css"">
        
        #addingButtons a{
            margin-left: 10px;
        }
        
        .lock {
            color: grey;
        }
        
    </style>

    <script type=""text/javascript"">

        function ShowLoading() {
            $(""#loadingDialog"").show();
            $(""#loadingDialog2"").show();
        }
        function HideLoading() {
            $(""#loadingDialog"").hide();
            $(""#loadingDialog2"").hide();
        }

        $(document).ready(function () {

            var changeingimg = -1;
            $(document).on('click', '#relationtypestable td', function () {
                if ($(this).hasClass('changeingimg')) changeingimg = $(this).parent().index();
                else changeingimg = -1;
            });

            //set menu act
            $(""#navigationLeft a#relationalmap"").addClass(""active"");

            window.tables = MakeConfigtablesArray(""#relationtypestable"", ""RelationalMappingActions.aspx"", '{""bDestroy"": true}', '', function (data) {
                var items = '';
                try { items = data.split('||');} catch(ex) {}
                if (changeingimg != -1) $(""#relationtypestable tbody tr:nth-child("" + (changeingimg + 1) + "") td:first-child"").find('img').attr('src', '../../images/' + items[2]);
            });
        });

    </script>

";
            // Links the literal to this page as its template control before it is returned and
            // added to the head content.
            @__ctrl.TemplateControl = this;
            // Passes the literal and its source span to the tracing helper. This does nothing when
            // the helper method could not be found.
            this.__PageInspector_SetTraceData(new object[] {
                    @__ctrl,
                    null,
                    431,
                    1442,
                    true});
            return @__ctrl;
        }

        #line default
        #line hidden
        /// <summary>
        /// Looks up the tracing helper type by its assembly-qualified name with throwOnError set to
        /// false. A missing assembly yields null instead of an exception, and the helper then
        /// returns a null MethodInfo.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type tracingHelperType = System.Type.GetType(@"Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((tracingHelperType != null)) {
                return tracingHelperType.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Resolved once, when the type is initialised. The three MethodInfo fields here share that
        /// pattern and stay null when the helper type is absent.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        /// <summary>
        /// Invokes the static helper with the given arguments only when it was found. Otherwise the
        /// call is a no-op, so rendering does not depend on the tracing assembly being present.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        /// <summary>
        /// Opens a trace span. In the render method each call receives the writer, the page path, a
        /// start position, a length, and true for literal text or false for code expressions.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        /// <summary>
        /// Closes the span opened by the previous BeginRenderTracing. The render method keeps these
        /// strictly paired, one End before each new Begin.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        #line hidden
        /// <summary>
        /// BuildControlContent1 building control.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            // Template builder for HeadContent. It creates the head literal and adds it as a
            // parsed child of the container the master page supplies.
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            // AddParsedSubObject is reached through IParserAccessor, which is how parsed children
            // are attached to a control here.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);;
        }

        #line default
        #line hidden
        /// <summary>
        /// BuildControlContent2 building control.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            // MainContent builds no child controls. Instead it installs __RenderContent2 as the
            // container's render delegate, so the relation-types markup is written directly to the
            // output each time the container renders.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));;
        }

        #line default
        #line hidden
        /// <summary>
        /// Streams the main content. The heading and online-help link come first, then the first
        /// resource segment, then one table row per relation type, then two more resource segments
        /// joined by a path prefix. Trace spans run back to back: 1968+209 gives 2177, where the
        /// next span starts, and 2177+25 gives 2202.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Recomputed per row. When true, the row is marked disabled, its cells get the lock
            // class, and the delete link is left out.
            bool builtInYet;
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/configuration/RelationalMapping/Default.aspx",
                    1968,
                    209,
                    true});
            @__w.Write("\r\n    \r\n    <div id=\"relationtypestitle\" class=\"configbartop\">Relation types <a" +
                    " href=\"http://www.docs.example/kb/93/linking-assets-to-other-assets-or-users" +
                    ".html\" class=\"onlinehelp\" target=\"_blank\"><img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/configuration/RelationalMapping/Default.aspx",
                    2177,
                    25,
                    false});
            // The PathPrefix result is written ahead of each relative path: here the help-link
            // icon, and below the add link and the delete action URL.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/configuration/RelationalMapping/Default.aspx",
                    2202,
                    144,
                    true});
            @__w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>On" +
                    "line Help</a></div>\r\n\r\n    <div class=\"content\">\r\n            <a href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/configuration/RelationalMapping/Default.aspx",
                    2346,
                    25,
                    false});
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/configuration/RelationalMapping/Default.aspx",
                    2371,
                    867,
                    true});
            // Writes the first slice of the shared string resource, 867 characters starting at
            // offset 0. The later calls continue from 867 and then from 1370 (867+503), so the
            // three slices lie end to end.
            this.WriteUTF8ResourceString(@__w, 0, 867, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            // Opened before the loop. On the first pass the End call at the top of the loop closes
            // it, or, with an empty table, the End call after the loop does, so the spans stay
            // paired either way.
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/configuration/RelationalMapping/Default.aspx",
                    3238,
                    174,
                    false});
            // One tr per DataRow, in the table's row order. Cells are written in this order: icon,
            // ID, name, reverse name, 10px icon, 16px icon, delete action.
            foreach (System.Data.DataRow relationTypeRow in relationTypes.Rows) {
                // Built-in test on the string form of Standard: "1" from a numeric 1, or "True"
                // from a boolean true. Any other text, such as "0", "False" or lowercase "true",
                // counts as not built-in.
                builtInYet = ((relationTypeRow["Standard"].ToString() == "1") 
                            || (relationTypeRow["Standard"].ToString() == "True"));
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        3412,
                        32,
                        true});
                @__w.Write("\r\n\r\n                        <tr ");
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        3444,
                        19,
                        false});
                // In this branch and in each later one, the span opened for the condition is
                // closed and reopened inside the branch. The span count therefore matches
                // whichever path is taken.
                if (builtInYet) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            3463,
                            17,
                            true});
                    // Built-in rows get class disabled on the tr itself, in addition to the lock
                    // class on their cells.
                    @__w.Write(" class=\"disabled\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            3480,
                            7,
                            false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        3487,
                        5,
                        true});
                @__w.Write(" id=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        3492,
                        25,
                        false});
                // The ID is HTML-encoded before it goes into the id attribute. It is written
                // again, encoded, into the RelationType cell below, so the row id and the visible
                // ID come from the same column.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(relationTypeRow["RelationTypeID"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        3517,
                        66,
                        true});
                @__w.Write("\">\r\n                            \r\n                            <td ");
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        3583,
                        19,
                        false});
                // The lock class greys the cell text through the style rule in the head literal.
                if (builtInYet) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            3602,
                            12,
                            true});
                    @__w.Write("class=\"lock\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            3614,
                            7,
                            false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        3621,
                        24,
                        true});
                @__w.Write("><img src=\"../../images/");
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        3645,
                        29,
                        false});
                // The 16px icon name is appended to the ../../images/ path after encoding. This is
                // the same image the page script replaces when a changeingimg cell was last
                // clicked.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(relationTypeRow["RelationTypeIcon16"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        3674,
                        81,
                        true});
                // Each cell's axis attribute names the field shown in it. For example,
                // RelationType holds RelationTypeID and RelationTypename holds the Name column.
                @__w.Write("\"/></td>\r\n                            <td class=\"dummy lock\" axis=\"RelationType\">" +
                        "");
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        3755,
                        24,
                        false});
                @__w.Write(System.Web.HttpUtility.HtmlEncode(relationTypeRow["RelationTypeID"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        3779,
                        63,
                        true});
                @__w.Write("</td>\r\n                            <td axis=\"RelationTypename\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        3842,
                        19,
                        false});
                if (builtInYet) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            3861,
                            12,
                            true});
                    @__w.Write("class=\"lock\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            3873,
                            7,
                            false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        3880,
                        1,
                        true});
                @__w.Write(">");
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        3881,
                        15,
                        false});
                // The Name column is encoded and written as the cell text, after the optional lock
                // class and the closing bracket of the td.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(relationTypeRow["Name"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        3896,
                        70,
                        true});
                @__w.Write("</td>\r\n                            <td axis=\"RelationTypenameReverse\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        3966,
                        19,
                        false});
                if (builtInYet) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            3985,
                            12,
                            true});
                    @__w.Write("class=\"lock\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            3997,
                            7,
                            false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        4004,
                        1,
                        true});
                @__w.Write(">");
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        4005,
                        22,
                        false});
                // ReverseName fills the RelationTypenameReverse cell, following the same
                // lock-then-encode pattern as the name cell.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(relationTypeRow["ReverseName"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        4027,
                        65,
                        true});
                @__w.Write("</td>\r\n                            <td axis=\"RelationTypeIcon10\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        4092,
                        19,
                        false});
                if (builtInYet) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            4111,
                            12,
                            true});
                    @__w.Write("class=\"lock\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            4123,
                            7,
                            false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        4130,
                        1,
                        true});
                @__w.Write(">");
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        4131,
                        29,
                        false});
                // The 10px icon's file name is shown as text, not as an image, unlike the 16px
                // icon in the first cell.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(relationTypeRow["RelationTypeIcon10"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        4160,
                        72,
                        true});
                // This class attribute always gets a value: lock for built-in rows, changeingimg
                // otherwise. The page script only records a row index for clicks on changeingimg
                // cells, so built-in rows never update their icon.
                @__w.Write("</td>\r\n                            <td axis=\"RelationTypeIcon16\" class=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        4232,
                        19,
                        false});
                if (builtInYet) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            4251,
                            4,
                            true});
                    @__w.Write("lock");
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            4255,
                            13,
                            false});
                }
                else {
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            4268,
                            12,
                            true});
                    @__w.Write("changeingimg");
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            4280,
                            7,
                            false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        4287,
                        2,
                        true});
                @__w.Write("\">");
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        4289,
                        28,
                        false});
                // The 16px icon name is shown as text here, in the cell whose class decides
                // whether clicks are tracked.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(relationTypeRow["RelationTypeIcon16"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        4317,
                        114,
                        true});
                // The action cell is centred and always carries the lock class, whatever the row's
                // built-in state.
                @__w.Write("</td>\r\n                            <td style=\"text-align: center;\" class=\"lock\"" +
                        ">\r\n                                ");
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        4431,
                        59,
                        false});
                // The delete link is written only for rows whose Standard value did not match "1"
                // or "True". Built-in rows get an empty action cell.
                if ((builtInYet == false)) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            4490,
                            47,
                            true});
                    @__w.Write("\r\n                                    <a href=\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            4537,
                            25,
                            false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            4562,
                            197,
                            true});
                    // The link points at the actions page, with rel removerelationtype and the
                    // table-action-deletelink class. The row it sits in carries the relation type
                    // ID as its id.
                    @__w.Write("configuration/RelationalMapping/RelationalMappingActions.aspx\" rel=\"r" +
                            "emoverelationtype\" class=\"table-action-deletelink\"><img src=\"../../images" +
                            "/delete16.png\" /></a>\r\n                                ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/RelationalMapping/Default.aspx",
                            4759,
                            7,
                            false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        4766,
                        91,
                        true});
                // Closes the action cell and the row. The trailing whitespace is the indentation
                // before the next row or the markup after the loop.
                @__w.Write("\r\n                            </td>\r\n\r\n                        </tr>\r\n\r\n   " +
                        "                ");
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                // Opened at the end of each pass. It is closed either by the End call at the start
                // of the next pass or by the one just after the loop.
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/RelationalMapping/Default.aspx",
                        4857,
                        6,
                        false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/configuration/RelationalMapping/Default.aspx",
                    4863,
                    503,
                    true});
            // Second resource slice: 503 characters from offset 867, written after the last row.
            this.WriteUTF8ResourceString(@__w, 867, 503, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/configuration/RelationalMapping/Default.aspx",
                    5366,
                    25,
                    false});
            // A path prefix written between the second and third resource slices, as at the other
            // links on this page.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/configuration/RelationalMapping/Default.aspx",
                    5391,
                    395,
                    true});
            // Final slice: 395 characters from offset 1370, ending at 1765. After this call no
            // trace span is left open.
            this.WriteUTF8ResourceString(@__w, 1370, 395, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
        }

        #line default
        #line hidden
        /// <summary>
        /// Sets page-level options and registers the two content templates. It is called once per
        /// instance from FrameworkInitialize, after the string resource pointer has been set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.configuration_relationalmapping_default_aspx @__ctrl) {
            // Pages use this master, which supplies the HeadContent and MainContent placeholders
            // filled below.
            this.MasterPageFile = "~/Configuration/Config.master";
            this.ResponseEncoding = "utf-8";
            // View state and event validation are both turned off for this page, so no view state
            // is written and posted events are not checked against rendered controls.
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            // Runs before the templates are added, so culture settings are already applied by the
            // time any content is built.
            this.InitializeCulture();
            // HeadContent gets the title, style and script literal through __BuildControlContent1.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            // MainContent gets the render delegate installed by __BuildControlContent2, which
            // writes the table at render time.
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // A whitespace-only literal added directly to the page. With a master page in use, the
            // visible content comes from the two templates above.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"

"));
        }
        
        #line hidden
        /// <summary>
        /// FrameworkInitialize method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // Order matters here. Base initialisation runs first, then the string resource pointer
            // is set, then the control tree is built and the file dependencies are added. The
            // render method's WriteUTF8ResourceString calls depend on the resource pointer being
            // set.
            base.FrameworkInitialize();
            // Points this instance at the shared string resource from offset 0. That is the base
            // that the render method's offsets 0, 867 and 1370 are measured from.
            this.SetStringResourcePointer(global::ASP.configuration_relationalmapping_default_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_relationalmapping_default_aspx.@__fileDependencies);
            // Request input validation is triggered here, after the control tree exists.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// GetTypeHashCode method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant, so every instance of this page type reports the same
            // value.
            return -313968130;
        }
        
        /// <summary>
        /// ProcessRequest method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Delegates straight to the base page, which runs the normal request lifecycle,
            // including FrameworkInitialize and rendering.
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    using System;
    
    
    /// <summary>
    /// FastObjectFactory_app_web_blh2ggv2 class.
    /// </summary>
    /// <remarks>
    /// This class provides methods to create objects fast, without using Reflection.
    /// It was generated automatically by a tool.
    /// Please do no change or remove any of these methods.
    /// </remarks>
    internal class FastObjectFactory_app_web_blh2ggv2 {
        
        /// <summary>
        /// The private constructor keeps this class from being instantiated; only its static
        /// factory methods are meant to be used.
        /// </summary>
        private FastObjectFactory_app_web_blh2ggv2() {
        }
        
        /// <summary>
        /// Create_ASP_configuration_relationalmapping_relationalmappingactions_aspx method.
        /// </summary>
        /// <remarks>
        /// This method provides faster creation of an instance of ASP.configuration_relationalmapping_relationalmappingactions_aspx.
        /// It was generated automatically by a tool.
        /// </remarks>
        private static object Create_ASP_configuration_relationalmapping_relationalmappingactions_aspx() {
            // Returns a new actions page on each call, typed as object.
            return new ASP.configuration_relationalmapping_relationalmappingactions_aspx();
        }
        
        /// <summary>
        /// Create_ASP_configuration_relationalmapping_default_aspx method.
        /// </summary>
        /// <remarks>
        /// This method provides faster creation of an instance of ASP.configuration_relationalmapping_default_aspx.
        /// It was generated automatically by a tool.
        /// </remarks>
        private static object Create_ASP_configuration_relationalmapping_default_aspx() {
            // Returns a new instance of the page above on each call. Its constructor runs, so the
            // static resource and dependency fields are filled on the first call.
            return new ASP.configuration_relationalmapping_default_aspx();
        }
    }
}
