/*
 * Builds the form for the permission-adding popup. The single method creates an HtmlForm and
 * stores it in the page's frmaddpermission field. It sets the form's ID, name, post method,
 * multipart encoding, CSS class and fixed width, then hands its rendering to
 * __Renderfrmaddpermission before returning it.
 */
namespace ASP {
    using System.Diagnostics;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler {
        
        #pragma warning disable 1591
        
        /// <summary>
        /// Each call makes a new form and overwrites frmaddpermission, so the field holds the form
        /// built most recently.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmaddpermission() {
            
            #line 156 "configuration\HelpdeskUsers\HelpdeskUsersActions.aspx"
    
    System.Web.UI.HtmlControls.HtmlForm @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

#line default
#line hidden
            
            #line 156 "configuration\HelpdeskUsers\HelpdeskUsersActions.aspx"
    // The field is set before the form is configured, so other page code that uses
    // frmaddpermission reaches this same instance.
    this.frmaddpermission = @__ctrl;

#line default
#line hidden
            
            #line 156 "configuration\HelpdeskUsers\HelpdeskUsersActions.aspx"
    @__ctrl.ID = "frmaddpermission";

#line default
#line hidden
            
            #line 156 "configuration\HelpdeskUsers\HelpdeskUsersActions.aspx"
    @__ctrl.Method = "post";

#line default
#line hidden
            
            #line 156 "configuration\HelpdeskUsers\HelpdeskUsersActions.aspx"
    @__ctrl.Name = "frmaddpermission";

#line default
#line hidden
            
            #line 156 "configuration\HelpdeskUsers\HelpdeskUsersActions.aspx"
    ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");

#line default
#line hidden
            
            #line 156 "configuration\HelpdeskUsers\HelpdeskUsersActions.aspx"
    // Multipart encoding lets the form post file inputs; with the default encoding the browser
    // would not send file contents.
    @__ctrl.Enctype = "multipart/form-data";

#line default
#line hidden
            
            #line 156 "configuration\HelpdeskUsers\HelpdeskUsersActions.aspx"
    ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 400px;");

#line default
#line hidden
            
            #line 156 "configuration\HelpdeskUsers\HelpdeskUsersActions.aspx"
    // The form's body is written by __Renderfrmaddpermission, so the markup inside the form comes
    // from that method.
    @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmaddpermission));

#line default
#line hidden
            
            #line 156 "configuration\HelpdeskUsers\HelpdeskUsersActions.aspx"
 __PageInspector_SetTraceData(new object[] { @__ctrl, null, 30104, 156, false }); 
            return @__ctrl;
        }
    }
}
#pragma warning restore 1591
