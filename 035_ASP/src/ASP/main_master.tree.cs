/*
 * Builds the master page's fixed control tree in code and exposes its HTML head and the two
 * content placeholders that content pages fill. The constructor registers the placeholder names
 * and, once per process, reads the shared string resource. FrameworkInitialize then calls
 * __BuildControlTree, which assembles the document from top to bottom: the doctype literal, the
 * head, the body with form1 wrapping MainContent, and the closing html literal. Each placeholder
 * builder looks up the content page's template by ID and instantiates it into that placeholder.
 * View state is switched off for the whole master.
 */
#pragma warning disable 1591
// The plumbing of ASP.main_master (constructor, control tree, FrameworkInitialize, page inspector
// helpers), written in the generated style from its 014 siblings (main_master.cs, main_master.2.cs,
// whose base "main" exists nowhere) for 035's code-behind HelpdeskMaster. The markup of the body is
// lost: it holds the server form with the MainContent placeholder that the content pages fill.

namespace ASP {
    
    
    public partial class main_master : global::HelpdeskMaster {
        
        /// <summary>
        /// These control fields are set by the builder methods as each control is created, so they
        /// stay null until FrameworkInitialize has run __BuildControlTree.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlHead master_Head;
        
        protected global::System.Web.UI.HtmlControls.HtmlMeta master_xuaCompatibleMeta;
        
        protected global::System.Web.UI.WebControls.ContentPlaceHolder HeadContent;
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
        
        /// <summary>
        /// This holds the content page's template for HeadContent. __BuildControlHeadContent fills
        /// it from ContentTemplates, and the public Template_HeadContent property reads and writes
        /// it.
        /// </summary>
        private global::System.Web.UI.ITemplate @__Template_HeadContent;
        
        private global::System.Web.UI.ITemplate @__Template_MainContent;
        
        /// <summary>
        /// These statics are shared by every instance. The first constructor loads the string
        /// resource and sets the flag, and later instances reuse the stored object.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public main_master() {
            this.AppRelativeVirtualPath = "~/main.master";
            if ((global::ASP.main_master.@__initialized == false)) {
                global::ASP.main_master.@__stringResource = this.ReadStringResource();
                global::ASP.main_master.@__initialized = true;
            }
            // Names are added in lower case. A content page may only fill placeholders named in
            // this list.
            this.ContentPlaceHolders.Add("headcontent");
            this.ContentPlaceHolders.Add("maincontent");
        }
        
        /// <summary>
        /// TemplateInstance.Single means the template is instantiated once, so controls declared
        /// inside it can be reached as single instances rather than per repeat.
        /// </summary>
        [global::System.Web.UI.TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        [global::System.Web.UI.TemplateInstanceAttribute(global::System.Web.UI.TemplateInstance.Single)]
        public virtual global::System.Web.UI.ITemplate Template_HeadContent {
            get {
                return this.@__Template_HeadContent;
            }
            set {
                this.@__Template_HeadContent = value;
            }
        }
        
        [global::System.Web.UI.TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        [global::System.Web.UI.TemplateInstanceAttribute(global::System.Web.UI.TemplateInstance.Single)]
        public virtual global::System.Web.UI.ITemplate Template_MainContent {
            get {
                return this.@__Template_MainContent;
            }
            set {
                this.@__Template_MainContent = value;
            }
        }
        
        /// <summary>
        /// This casts the running application instance to the global_asax class. If the application
        /// object is some other type, reading this property throws InvalidCastException.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            // This opens the document. The matching close is the literal built by
            // __BuildControl__control9, which __BuildControlTree adds as the last child.
            @__ctrl = new System.Web.UI.LiteralControl("<!DOCTYPE html>\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlMeta __BuildControlmaster_xuaCompatibleMeta() {
            global::System.Web.UI.HtmlControls.HtmlMeta @__ctrl = new global::System.Web.UI.HtmlControls.HtmlMeta();
            this.master_xuaCompatibleMeta = @__ctrl;
            @__ctrl.ID = "master_xuaCompatibleMeta";
            // This meta gets an ID so it is reachable through the master_xuaCompatibleMeta field,
            // unlike the Content-Type meta built by __BuildControl__control3.
            @__ctrl.HttpEquiv = "X-UA-Compatible";
            @__ctrl.Content = "IE=edge";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlMeta __BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlMeta @__ctrl = new global::System.Web.UI.HtmlControls.HtmlMeta();
            @__ctrl.HttpEquiv = "Content-Type";
            @__ctrl.Content = "text/html; charset=utf-8";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.PlaceHolder __BuildControl__control4() {
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl = new global::System.Web.UI.WebControls.PlaceHolder();
            // The placeholder has no children of its own, so all its output comes from the
            // __Render__control4 delegate.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Render__control4));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder __BuildControlHeadContent() {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            this.HeadContent = @__ctrl;
            @__ctrl.ID = "HeadContent";
            // When the content page supplied no templates, or none keyed HeadContent, the template
            // field stays null and the placeholder is left empty.
            if ((this.ContentTemplates != null)) {
                this.__Template_HeadContent = ((global::System.Web.UI.ITemplate)(this.ContentTemplates["HeadContent"]));
            }
            if ((this.__Template_HeadContent != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_HeadContent);
            }
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead __BuildControlmaster_Head() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            this.master_Head = @__ctrl;
            @__ctrl.ID = "master_Head";
            // The head's children are added in output order: the X-UA-Compatible meta, the
            // Content-Type meta, the rendered placeholder, then the HeadContent placeholder.
            global::System.Web.UI.HtmlControls.HtmlMeta @__parser1 = this.__BuildControlmaster_xuaCompatibleMeta();
            global::System.Web.UI.IParserAccessor @__parserAccessor = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parserAccessor.AddParsedSubObject(@__parser1);
            global::System.Web.UI.HtmlControls.HtmlMeta @__parser2 = this.__BuildControl__control3();
            @__parserAccessor.AddParsedSubObject(@__parser2);
            global::System.Web.UI.WebControls.PlaceHolder @__parser3 = this.__BuildControl__control4();
            @__parserAccessor.AddParsedSubObject(@__parser3);
            global::System.Web.UI.WebControls.ContentPlaceHolder @__parser4 = this.__BuildControlHeadContent();
            @__parserAccessor.AddParsedSubObject(@__parser4);
            // The delegate set here writes the head's inner content in place of the default child
            // rendering, so the order above only matters as far as __Rendermaster_Head follows it.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Rendermaster_Head));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            return new System.Web.UI.LiteralControl("\r\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder __BuildControlMainContent() {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            this.MainContent = @__ctrl;
            @__ctrl.ID = "MainContent";
            // This works the same way as HeadContent. A content page without a MainContent
            // template leaves the form empty.
            if ((this.ContentTemplates != null)) {
                this.__Template_MainContent = ((global::System.Web.UI.ITemplate)(this.ContentTemplates["MainContent"]));
            }
            if ((this.__Template_MainContent != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_MainContent);
            }
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // MainContent is the form's only child, so every control a content page puts there
            // sits inside form1 and takes part in its postbacks.
            @__parser.AddParsedSubObject(this.__BuildControlMainContent());
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControl__control6() {
            // The body holds a newline, form1, and another newline.
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("body");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(this.__BuildControlform1());
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control9() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n</html>\r\n");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(main_master @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Both the mode and the flag are turned off, so neither the master nor its children
            // write view state unless a child re-enables it.
            @__ctrl.ViewStateMode = System.Web.UI.ViewStateMode.Disabled;
            @__ctrl.EnableViewState = false;
            // Children must be added in document order because they render in that order: doctype
            // and html, head, newline, body, closing html.
            @__parser.AddParsedSubObject(this.@__BuildControl__control2());
            @__parser.AddParsedSubObject(this.@__BuildControlmaster_Head());
            @__parser.AddParsedSubObject(this.@__BuildControl__control5());
            @__parser.AddParsedSubObject(this.@__BuildControl__control6());
            @__parser.AddParsedSubObject(this.@__BuildControl__control9());
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base class is initialised first, and the string resource pointer is set before
            // the tree is built so the builders can use it.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.main_master.@__stringResource, 0);
            this.@__BuildControlTree(this);
        }
        
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // The type is loaded by name with throwOnError false. If its assembly is not present,
            // this returns null and every method field below stays null.
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Each wrapper calls its static helper only when it was found, so tracing is a no-op when
        /// the helper type is absent.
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
