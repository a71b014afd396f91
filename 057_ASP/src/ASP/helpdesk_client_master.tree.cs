/*
 * Builds the body of the helpdesk client master. The body element holds a server form, and the
 * form holds the MainContent placeholder, filled from the content page's template. The body is
 * written by __RenderBody1 instead of rendering its children directly. A line-break literal
 * supplies the text between head and body.
 */
#pragma warning disable 1591
// The builders that the four pieces of ASP.helpdesk_client_master lack (the tree in .ControlTree.cs calls them):
// __BuildControl__control6, the text between head and body, and __BuildControlBody1, the body whose
// render method __RenderBody1 (helpdesk_client_master.cs) writes the header and renders its first
// child: the server form holding the MainContent placeholder that helpdesk.master fills.

namespace ASP {
    
    
    public partial class helpdesk_client_master : global::helpdesk_Client {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control6() {
            return new System.Web.UI.LiteralControl("\r\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder __BuildControlMainContent() {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            this.MainContent = @__ctrl;
            @__ctrl.ID = "MainContent";
            // ContentTemplates is null when no templates were added, and a content page without a
            // MainContent block leaves the entry null. In either case the placeholder stays empty.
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
            // The form's only child is the placeholder, so every content page's controls end up
            // inside one server form.
            @__parser.AddParsedSubObject(this.__BuildControlMainContent());
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlBody1() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("body");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.__BuildControlform1());
            // With a render delegate set, the form is written only where __RenderBody1 renders it,
            // as the body's first child.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderBody1));
            return @__ctrl;
        }
    }
}
#pragma warning restore 1591
