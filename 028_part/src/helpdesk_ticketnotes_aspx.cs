#pragma warning disable 1591
// ASP.helpdesk_ticketnotes_aspx: the generated class of /helpdesk/TicketNotes.aspx, whose markup is lost (030's copy derives from another
// product's Ralvorix.UserPage with Ralvorix.LabelControl fields, which this code-behind never
// fills). Written in the generated style: constructor, control tree with one render method,
// FrameworkInitialize, GetTypeHashCode, ProcessRequest. The render writes the code-behind's data.

namespace ASP {
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class helpdesk_ticketnotes_aspx : global::helpdesk_TicketNotes, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public helpdesk_ticketnotes_aspx() {
            this.AppRelativeVirtualPath = "~/helpdesk/TicketNotes.aspx";
            if ((global::ASP.helpdesk_ticketnotes_aspx.@__initialized == false)) {
                global::ASP.helpdesk_ticketnotes_aspx.@__stringResource = this.ReadStringResource();
                global::ASP.helpdesk_ticketnotes_aspx.@__initialized = true;
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(helpdesk_ticketnotes_aspx @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.helpdesk_ticketnotes_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 884201731;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // One page of the ticket's notes, as the ticket page lists them; a ticket that is unknown or
            // out of the user's reach has no rows.
            if (ticketdata == null || ticketdata.Rows.Count == 0) {
                @__w.Write("<p id=\"ticketerror\" style=\"color: red;\">" + GARTATRO.Tr.Do("This ticket does not exist.") + "</p>");
                return;
            }
            @__w.Write("<div id=\"notes\" data-id=\"" + ticketdata.Rows[0]["ticketid"] + "\">\r\n");
            foreach (System.Data.DataRow n in notes.Rows)
                @__w.Write("    <div class=\"note notetype" + n["notetype"] + "\" data-id=\"" + n["noteid"] + "\"><p class=\"noteheader\"><b>" + System.Web.HttpUtility.HtmlEncode(n["Displayname"]) + "</b> " + System.Web.HttpUtility.HtmlEncode(n["date"] is System.DateTime ? ((System.DateTime)n["date"]).ToString(GARTATRO.User.Current().DateFormatTime) : n["date"].ToString()) + "</p><div class=\"notetext\">" + n["note"] + "</div></div>\r\n");
            @__w.Write("</div>\r\n");
        }
    }
}
#pragma warning restore 1591
