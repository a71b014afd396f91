/*
 * Builds the asset master page when it runs. The constructor reads the master's static text once
 * for all instances and registers the two placeholders that asset pages fill. FrameworkInitialize
 * hands that text to the base class and builds the tree, which nests this master in ~/main.master
 * through two content templates. HeadContent holds the assethead placeholder and is written by
 * __RenderContent1. __RenderContent2 writes the asset's header, action links and tab menu from the
 * DsAsset, location and Currentpage fields that assetmaster fills at Init, then renders the first
 * child of the container it is given. The page inspector helpers find optional tracing methods by
 * reflection and do nothing when that assembly cannot be loaded.
 */
#pragma warning disable 1591
// The plumbing of ASP.asset_master that its pieces (asset.master.cs: the head's scripts in __RenderContent1;
// asset_master.cs: the assetdetail placeholder and Content2's builder) lack, written in the generated style:
// constructor, the two placeholders the asset pages fill (assethead, assetdetail), the control tree on
// ~/main.master (HeadContent, MainContent), FrameworkInitialize and the page inspector helpers. The body's
// markup (__RenderContent2) is lost: it is written in its plainest working form, the asset's header with the
// actions the master's script binds (#qrcode, .rescan, .executeNow, .printlocation, #assetlocation with
// #addtolocation), the menu of the asset's tabs (#assetMenuLeft) and the assetdetail placeholder.

namespace ASP {
    
    
    public partial class asset_master : global::assetmaster {
        
        /// <summary>
        /// Holds the head placeholder that __BuildControlassethead creates and fills from the
        /// content page's "assethead" template.
        /// </summary>
        protected global::System.Web.UI.WebControls.ContentPlaceHolder assethead;
        
        /// <summary>
        /// Holds the detail placeholder. A content page reaches it by the "assetdetail" name that
        /// the constructor registers.
        /// </summary>
        protected global::System.Web.UI.WebControls.ContentPlaceHolder assetdetail;
        
        /// <summary>
        /// Holds the content page's assethead template. It is read from ContentTemplates when the
        /// placeholder is built and stays null if no page supplies one.
        /// </summary>
        private global::System.Web.UI.ITemplate @__Template_assethead;
        
        private global::System.Web.UI.ITemplate @__Template_assetdetail;
        
        /// <summary>
        /// Static, so it is shared by every instance of the master. Only the first constructed
        /// instance reads the string resource.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the object returned by ReadStringResource, which assetmaster serves from PageText.
        /// FrameworkInitialize passes it on each time a master is built.
        /// </summary>
        private static object @__stringResource;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_master() {
            this.AppRelativeVirtualPath = "~/asset.master";
            // The flag is set only after the read succeeds, so a read that throws is retried by
            // the next instance.
            if ((global::ASP.asset_master.@__initialized == false)) {
                global::ASP.asset_master.@__stringResource = this.ReadStringResource();
                global::ASP.asset_master.@__initialized = true;
            }
            // ASP.NET matches each asp:Content block of a content page against this list. A
            // ContentPlaceHolderID missing from it makes the page fail with an error that the
            // placeholder cannot be found.
            this.ContentPlaceHolders.Add("assethead");
            this.ContentPlaceHolders.Add("assetdetail");
        }
        
        /// <summary>
        /// TemplateInstance.Single makes ASP.NET instantiate the template's controls once, so the
        /// content page can reach them as fields.
        /// </summary>
        [global::System.Web.UI.TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        [global::System.Web.UI.TemplateInstanceAttribute(global::System.Web.UI.TemplateInstance.Single)]
        public virtual global::System.Web.UI.ITemplate Template_assethead {
            get {
                return this.@__Template_assethead;
            }
            set {
                this.@__Template_assethead = value;
            }
        }
        
        [global::System.Web.UI.TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        [global::System.Web.UI.TemplateInstanceAttribute(global::System.Web.UI.TemplateInstance.Single)]
        public virtual global::System.Web.UI.ITemplate Template_assetdetail {
            get {
                return this.@__Template_assetdetail;
            }
            set {
                this.@__Template_assetdetail = value;
            }
        }
        
        /// <summary>
        /// Gives typed access to the application's global.asax instance. The cast fails if the
        /// running application instance is of another type.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder __BuildControlassethead() {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            this.assethead = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "assethead";
            // ContentTemplates is null when no content templates were added. A content page
            // without an assethead block leaves the entry null, and in both cases the placeholder
            // stays empty.
            if ((this.ContentTemplates != null)) {
                this.__Template_assethead = ((global::System.Web.UI.ITemplate)(this.ContentTemplates["assethead"]));
            }
            if ((this.__Template_assethead != null)) {
                // Builds the template's controls as children of the placeholder, so they render
                // wherever the placeholder renders.
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_assethead);
            }
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.WebControls.ContentPlaceHolder __ctrl1;
            __ctrl1 = this.__BuildControlassethead();
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            // Setting a render delegate replaces the default rendering of children.
            // __RenderContent1 therefore decides where the assethead placeholder appears in the
            // head.
            __ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        
        // The tabs of an asset page: every type has the first ones; Windows (-1), Linux (11) and Mac (13)
        // assets have the scanned tabs of their kind.
        private static readonly string[][] __tabs = new string[][] {
            new string[] { "*", "asset.aspx", "Summary" },
            new string[] { "-1", "comprep.aspx", "Config" },
            new string[] { "-1", "configrep.aspx", "Configuration" },
            new string[] { "-1", "hardware.aspx", "Hardware" },
            new string[] { "-1", "det.aspx", "Details" },
            new string[] { "-1", "softcomp.aspx", "Software" },
            new string[] { "-1", "events.aspx", "Events" },
            new string[] { "-1", "hist.aspx", "History" },
            new string[] { "-1", "history.aspx", "Config history" },
            new string[] { "-1", "scannedpc.aspx", "Last scan" },
            new string[] { "11", "hardwarelinux.aspx", "Hardware" },
            new string[] { "13", "hardwaremac.aspx", "Hardware" },
            new string[] { "13", "softmac.aspx", "Software" },
            new string[] { "*", "errors.aspx", "Scan errors" },
            new string[] { "*", "AssetScanTime.aspx", "Scan time" },
            new string[] { "*", "uptime.aspx", "Uptime" },
            new string[] { "*", "location.aspx", "Location" },
            new string[] { "*", "AssetComments.aspx", "Comments" },
            new string[] { "*", "AssetTickets.aspx", "Tickets" },
            new string[] { "*", "AssetDeployments.aspx", "Deployments" },
            new string[] { "*", "editasset.aspx", "Edit" } };
        
        /// <summary>
        /// Writes the body part of the master. With no asset row it writes only a "New asset"
        /// heading, with no actions or tabs. Both branches open #assetdetailcontent, and the shared
        /// tail closes it after the detail content.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            if ((DsAsset.Rows.Count == 0)) {
                __w.Write("\r\n    <div id=\"assetheader\"><h1 id=\"assetname\">New asset</h1></div>\r\n    <div id=\"assetdetailcontent\">\r\n    ");
            }
            else {
                // Only the first row of DsAsset is used. Values from the database are HTML-encoded
                // before they go into text or attributes.
                System.Data.DataRow asset = DsAsset.Rows[0];
                __w.Write("\r\n    <div id=\"assetheader\">\r\n        <img id=\"assetimage\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/");
                __w.Write(System.Web.HttpUtility.HtmlEncode(asset["AssetTypeIcon16"]));
                __w.Write("\" width=\"16\" height=\"16\" alt=\"\" />\r\n        <h1 id=\"assetname\">");
                __w.Write(System.Web.HttpUtility.HtmlEncode(asset["AssetName"]));
                __w.Write("</h1>\r\n        <span id=\"assettype\">");
                __w.Write(System.Web.HttpUtility.HtmlEncode(asset["AssetTypename"]));
                __w.Write("</span>\r\n        <span id=\"assetlocation\">");
                // With a location row, the header links to that location's asset page and offers
                // Remove. Without one, "Undefined" links to the report of assets without a
                // location, and "Add to location" carries the asset's id and 16-pixel icon.
                if ((location.Rows.Count > 0)) {
                    __w.Write("<a href=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("asset.aspx?AssetID=");
                    __w.Write(location.Rows[0]["AssetID"]);
                    __w.Write("\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(location.Rows[0]["AssetName"]));
                    __w.Write("</a>&nbsp;<a class=\"removelocation\" href=\"#\">Remove</a>");
                }
                else {
                    __w.Write("<a href=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("report.aspx?det=web50nolocation&title=Assets%20without%20a%20location\">Undefined</a>&nbsp;<a id=\"addtolocation\" href=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("AssetActions.aspx?action=addtolocation&assetid=");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(asset["AssetID"]));
                    __w.Write("&icon=");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(asset["AssetTypeIcon16"]));
                    __w.Write("\">Add to location</a>");
                }
                __w.Write("</span>\r\n        <div id=\"assetactions\">\r\n            <a id=\"qrcode\" href=\"#\">QR code</a>\r\n            <a class=\"rescan\" href=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("AssetActions.aspx?action=rescans&AssetIDS=");
                // AssetActions.Rescan reads {"asset id":"scan server"}.
                __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode("{\"" + asset["AssetID"] + "\":\"" + asset["Scanserver"] + "\"}")));
                __w.Write("\">Rescan</a>\r\n            <a class=\"executeNow\" href=\"#\">Deploy</a>\r\n            <a class=\"printlocation\" href=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("PrintPreview.aspx?AssetID=");
                // An asset whose Assettype is "66" prints its own id. Any other asset prints its
                // location's id, or its own id when it has no location.
                __w.Write(System.Web.HttpUtility.HtmlEncode(((asset["Assettype"].ToString() == "66") ? asset["AssetID"] : ((location.Rows.Count > 0) ? location.Rows[0]["AssetID"] : asset["AssetID"]))));
                __w.Write("&type=location\">Print location</a>\r\n        </div>\r\n    </div>\r\n    <div id=\"assetMenuLeft\">\r\n");
                string type = asset["Assettype"].ToString();
                // A tab is shown when its first entry is "*" or equals the asset's type, and tabs
                // keep array order. Type "13" gets 11 tabs: Summary, then the Mac Hardware and
                // Software tabs, then the eight shared tabs from Scan errors to Edit. Type "-1"
                // gets 18 tabs, and any other type gets the 9 shared ones.
                foreach (string[] tab in __tabs) {
                    if (((tab[0] == "*") || (tab[0] == type))) {
                        __w.Write("        <a class=\"assettab");
                        // The tab's file name is turned into the form Currentpage is compared
                        // with. For example, "AssetScanTime.aspx" becomes
                        // "asp.assetscantime_aspx", and only an exact match marks that tab
                        // selected.
                        __w.Write(((Currentpage == ("asp." + tab[1].ToLower().Replace(".", "_"))) ? " selected" : ""));
                        __w.Write("\" href=\"");
                        __w.Write(GARTATRO.General.PathPrefix());
                        __w.Write(tab[1]);
                        __w.Write("?AssetID=");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(asset["AssetID"]));
                        __w.Write("\">");
                        // Tab labels are translated through Tr.Do before they are encoded.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do(tab[2])));
                        __w.Write("</a>\r\n");
                    }
                }
                __w.Write("    </div>\r\n    <div id=\"assetdetailcontent\">\r\n    ");
            }
            // Renders the container's first control inside #assetdetailcontent. The container must
            // have at least one child, or Controls[0] throws.
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n    </div>\r\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.asset_master @__ctrl) {
            // Nests this master inside main.master, so everything it shows must reach the page
            // through main.master's placeholders.
            @__ctrl.MasterPageFile = "~/main.master";
            // The names "HeadContent" and "MainContent" must match placeholders that main.master
            // registers.
            this.AddContentTemplate("HeadContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // The master's only direct child is a line-break literal. All visible output comes
            // from the two content templates.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base initialisation runs first. The string resource pointer is then set before
            // the tree is built, so any render method that writes resource text can find it.
            base.FrameworkInitialize();
            // This call binds to the method that assetmaster hides. That method stores the object
            // for its WriteUTF8ResourceString to pass to PageText.Write, and the offset limit of 0
            // is not used there.
            this.SetStringResourcePointer(global::ASP.asset_master.@__stringResource, 0);
            this.@__BuildControlTree(this);
        }
        
        /// <summary>
        /// These static fields are resolved once, when the type is first used. Each stays null when
        /// the tracing assembly or the named method is not found.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // With throwOnError false, a missing assembly gives null instead of an exception. The
            // third argument keeps the type name match case-sensitive.
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                // GetMethod finds a public method by exact name and returns null if there is none.
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Each wrapper invokes its static helper with a null target, and only when the helper was
        /// found. Without it, the call does nothing.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
    }
}
#pragma warning restore 1591
