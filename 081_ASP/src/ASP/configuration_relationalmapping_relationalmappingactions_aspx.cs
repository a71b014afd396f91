/*
 * Defines the relation type page on top of its code-behind class. The constructor wraps the .aspx
 * and .cs files as dependencies once per application domain. FrameworkInitialize then builds a
 * form of four text boxes, all made by the shared __BuildControl factory, and installs
 * __Render__control1 as the page's renderer. That renderer checks the configuration permission,
 * sends no-cache headers and writes the form only on a GET whose action is addrelationtype, so
 * every other request gets no form. View state and event validation are off for the page.
 */
namespace ASP {
    
    
    /// <summary>
    /// RelationalMappingActions class: the generated class of ~/configuration/RelationalMapping/RelationalMappingActions.aspx,
    /// lost from the part (its factory, FastObjectFactory_app_web_blh2ggv2 in ASP/Default.aspx.cs, creates it); written in
    /// the generated style from the page's markup (RelationalMappingActions.aspx): the "addrelationtype" popup form.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_relationalmapping_relationalmappingactions_aspx : configuration_RelationalMapping_RelationalMappingActions, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// The four text box fields are assigned in __BuildControlForm1, so the code-behind can
        /// read their posted text.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox name;
        
        protected global::System.Web.UI.WebControls.TextBox reversename;
        
        protected global::System.Web.UI.WebControls.TextBox icon10;
        
        protected global::System.Web.UI.WebControls.TextBox icon16;
        
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        /// Static flag: only the first instance wraps the dependency list, and later ones reuse
        /// __fileDependencies.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public configuration_relationalmapping_relationalmappingactions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configuration/RelationalMapping/RelationalMappingActions.aspx";
            if ((global::ASP.configuration_relationalmapping_relationalmappingactions_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/configuration/RelationalMapping/RelationalMappingActions.aspx";
                dependencies[1] = "~/configuration/RelationalMapping/RelationalMappingActions.aspx.cs";
                // A change to either the page or its code file invalidates the compiled page.
                global::ASP.configuration_relationalmapping_relationalmappingactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_relationalmapping_relationalmappingactions_aspx.@__initialized = true;
            }
            // Raises the request time limit; ASP.NET applies it only when debug compilation is
            // off.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControl(string id, string value) {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = id;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            if ((value != null)) {
                ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("value", value);
            }
            @__ctrl.CssClass = "required";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Literals and text boxes are added in display order: each label comes before its box,
            // and a clearing break separates the rows.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        <label style=\"width:90px;\">Name: </label>\r\n        "));
            this.name = this.@__BuildControl("name", null);
            @__parser.AddParsedSubObject(this.name);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        <br class=\"clear\" />\r\n         <label style=\"width:90px;\">Reverse Name: </label>\r\n        "));
            this.reversename = this.@__BuildControl("reversename", null);
            @__parser.AddParsedSubObject(this.reversename);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        <br class=\"clear\" />\r\n        <label style=\"width:90px;\">Icon 10x10: </label>\r\n        "));
            this.icon10 = this.@__BuildControl("icon10", "network10.png");
            @__parser.AddParsedSubObject(this.icon10);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        <br class=\"clear\"/>\r\n        <label style=\"width:90px;\">Icon 16x16: </label>\r\n        "));
            this.icon16 = this.@__BuildControl("icon16", "network16.png");
            @__parser.AddParsedSubObject(this.icon16);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(configuration_relationalmapping_relationalmappingactions_aspx @__ctrl) {
            // The page posts without view state or event validation, so posted values are not
            // checked against the rendered form.
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The form is the page's only child, which is why the renderer can reach it as
            // Controls[0].
            @__parser.AddParsedSubObject(this.@__BuildControlForm1());
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The markup names Permission.System, which the core's Permission has not: configuration rights, as the
            // code-behind checks.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
            // No-cache headers and an expiry already in the past keep browsers and proxies from
            // reusing the popup.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            // A postback or any other action writes nothing here; for instance, a POST with
            // action=addrelationtype gets no form back.
            if (Request["action"] == "addrelationtype" && !IsPostBack)
            {
                @__w.Write("\r\n    ");
                parameterContainer.Controls[0].RenderControl(@__w);
                @__w.Write("\r\n");
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_relationalmapping_relationalmappingactions_aspx.@__fileDependencies);
            // Request validation rejects markup-like values in the posted fields when they are
            // read.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Fixed type identifier the runtime compares, as in view state checks.
            return -1526214931;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
