namespace ASP {
    /// <summary>
    /// helpdesk_helpdesk_master class.
    /// 
    /// <para>
    /// Auto-generated from: File.
    /// </para>
    /// </summary>
    public partial class @helpdesk_helpdesk_master : global::helpdesk_helpdesk {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl __BuildControlhdmenubar() {
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;

            #line 79 ""
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlGenericControl("div");
            @hdmenubar = @__ctrl;

            #line default
            #line hidden
            @__ctrl.TemplateControl = this;

            #line 79 ""
            @__ctrl.ID = "hdmenubar";

            #line default
            #line hidden


            #line 78 ""
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "menubar");

            #line default
            #line hidden

            #line 79 ""
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Renderhdmenubar));

            #line default
            #line hidden

            object[] __fileInfo = new object[5];
            __fileInfo[0] = @__ctrl;
            __fileInfo[2] = 6208;
            __fileInfo[3] = 51;
            __fileInfo[4] = false;
            this.__PageInspector_SetTraceData(__fileInfo);

            return @__ctrl;
        }
    }
}
