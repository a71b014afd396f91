/*
 * Creates the "assetdetail" content placeholder for this master page and fills it from the page's
 * matching content template, if there is one. The second method adds that placeholder to a given
 * container and sets __RenderContent2 as the container's render method, so the placeholder must
 * exist before rendering.
 */
namespace ASP {
    
    
    public partial class asset_master : global::assetmaster {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder __BuildControlassetdetail() {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            this.assetdetail = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "assetdetail";
            // With no content templates supplied, the lookup is skipped.
            if ((this.ContentTemplates != null)) {
                this.__Template_assetdetail = ((global::System.Web.UI.ITemplate)(this.ContentTemplates["assetdetail"]));
            }
            // Without an "assetdetail" template the placeholder is still returned and added, but
            // it stays empty.
            if ((this.__Template_assetdetail != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_assetdetail);
            }
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        149357,
                        58,
                        false});
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent2(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.WebControls.ContentPlaceHolder __ctrl1;
            __ctrl1 = this.__BuildControlassetdetail();
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            // The container now renders through this delegate instead of its default child
            // rendering.
            __ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__RenderContent2));
        }
    }
}
