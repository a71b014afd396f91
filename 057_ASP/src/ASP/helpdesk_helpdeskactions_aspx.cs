/*
 * Builds the posting form called edittickfrm for the helpdesk actions page and turns off the
 * warning about public members without XML doc comments. The method creates an HtmlForm, stores it
 * in the page's edittickfrm field, sets its ID, method, encoding, class and inline style, and
 * routes its rendering through __Renderedittickfrm. It then passes the form to
 * __PageInspector_SetTraceData and returns it.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    ///helpdesk_helpdeskactions_aspx
    ///</summary>
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, global::System.Web.IHttpHandler {
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControledittickfrm() {
            
            #line 161 "C:\inetpub\wwwroot\helpdesk\helpdeskactions.aspx"
            
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            #line default
            #line hidden
            
            #line 161 "C:\inetpub\wwwroot\helpdesk\helpdeskactions.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            
            #line default
            #line hidden
            
            #line 161 "C:\inetpub\wwwroot\helpdesk\helpdeskactions.aspx"
            // The field is set before any attribute, so page code using edittickfrm holds the very
            // form configured below.
            this.edittickfrm = @__ctrl;
            
            #line default
            #line hidden
            
            #line 161 "C:\inetpub\wwwroot\helpdesk\helpdeskactions.aspx"
            @__ctrl.ID = "edittickfrm";
            
            #line default
            #line hidden
            
            #line 161 "C:\inetpub\wwwroot\helpdesk\helpdeskactions.aspx"
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            // HtmlForm has no class property, so class and style go through IAttributeAccessor as
            // plain attributes.
            global::System.Web.UI.IAttributeAccessor __tmp = ((global::System.Web.UI.IAttributeAccessor)(@__ctrl));
            
            #line 161 "C:\inetpub\wwwroot\helpdesk\helpdeskactions.aspx"
            __tmp.SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            
            #line 161 "C:\inetpub\wwwroot\helpdesk\helpdeskactions.aspx"
            // The multipart/form-data encoding lets the posted form carry file uploads as well as
            // fields.
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            global::System.Web.UI.IAttributeAccessor __tmp_1 = ((global::System.Web.UI.IAttributeAccessor)(@__ctrl));
            
            #line 161 "C:\inetpub\wwwroot\helpdesk\helpdeskactions.aspx"
            __tmp_1.SetAttribute("style", "padding: 10px; width: 100%; white-space: nowrap");
            
            #line default
            #line hidden
            
            #line 161 "C:\inetpub\wwwroot\helpdesk\helpdeskactions.aspx"
            // Hands the form's inner markup to __Renderedittickfrm when the form is written out.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Renderedittickfrm));
            
            #line default
            #line hidden
        object[] __pageInspectorParam = new object[] { @__ctrl, null, 79987, 161, false };
        global::System.Web.UI.HtmlControls.HtmlForm ret = @__ctrl;
        #line 161 "C:\inetpub\wwwroot\helpdesk\helpdeskactions.aspx"
        __PageInspector_SetTraceData(__pageInspectorParam);
        // Returns the same instance already stored in edittickfrm.
        return ret;
        #line default
        #line hidden
        }
    }
}

#pragma warning restore 1591
