/*
 * Builds the page's popup form control: one method creates an HtmlForm, stores it in the Form2
 * member, tags it with the popup CSS class and sizing style, hooks up the method that renders its
 * contents, and passes trace data for the new control to __PageInspector_SetTraceData before
 * returning it.
 */
namespace ASP {
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Hosting;
    using System.Web.Util;

    using System.Data.SqlClient;

    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, System.Web.IHttpHandler {
        #line hidden
           
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm2() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            // Form2 is set before the form is configured, so the member and the returned value are
            // the same instance.
            this.Form2 = @__ctrl;
            @__ctrl.ID = "Form2";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:500px; height: auto;  min-height: 450px;");
            // The form's contents are written by __RenderForm2 when the form renders.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderForm2));
            // Slot 0 holds the new form and slot 1 stays null. Slots 2 to 4 hold fixed values that
            // are passed unchanged to __PageInspector_SetTraceData.
            object[] __stackTrace = new object[5];
            __stackTrace[0] = @__ctrl;
            __stackTrace[2] = 53252;
            __stackTrace[3] = 110;
            __stackTrace[4] = false;
            __PageInspector_SetTraceData(__stackTrace);
            return @__ctrl;
        }
    }
}
