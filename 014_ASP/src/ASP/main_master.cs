/*
 * Builds part of a master page's control tree: the page head and a content placeholder inside it.
 * The head builder creates the head control, adds its child controls in a fixed order (the
 * placeholder builder supplies the last one), and hands its rendering to a delegate. Each builder
 * stores the new control in a field and records trace data before returning it.
 */
namespace ASP {
    
    
    /// <summary>
    /// main_master class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class main_master : global::main {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder __BuildControlHeadContent() {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            this.HeadContent = @__ctrl;
            @__ctrl.ID = "HeadContent";
            // The template is looked up under the same key as the placeholder's ID; if nothing is
            // found, the placeholder is returned with no children.
            if ((this.ContentTemplates != null)) {
                this.__Template_HeadContent = ((global::System.Web.UI.ITemplate)(this.ContentTemplates["HeadContent"]));
            }
            if ((this.__Template_HeadContent != null)) {
                // Creates the template's contents as children of this placeholder.
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_HeadContent);
            }
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 4885, 81, false });
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead __BuildControlmaster_Head() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            this.master_Head = @__ctrl;
            @__ctrl.ID = "master_Head";
            global::System.Web.UI.HtmlControls.HtmlMeta @__parser1 = this.__BuildControlmaster_xuaCompatibleMeta();
            global::System.Web.UI.IParserAccessor @__parserAccessor = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // The order of these add calls sets the order of the head's child controls.
            @__parserAccessor.AddParsedSubObject(@__parser1);
            global::System.Web.UI.HtmlControls.HtmlMeta @__parser2 = this.__BuildControl__control3();
            @__parserAccessor.AddParsedSubObject(@__parser2);
            global::System.Web.UI.WebControls.PlaceHolder @__parser3 = this.__BuildControl__control4();
            @__parserAccessor.AddParsedSubObject(@__parser3);
            global::System.Web.UI.WebControls.ContentPlaceHolder @__parser4 = this.__BuildControlHeadContent();
            @__parserAccessor.AddParsedSubObject(@__parser4);
            // Rendering of the head's children now goes through __Rendermaster_Head instead of the
            // default child rendering.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Rendermaster_Head));
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 736, 39, false });
            return @__ctrl;
        }
    }
}
