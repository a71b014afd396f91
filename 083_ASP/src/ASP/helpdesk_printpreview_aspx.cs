/*
 * Renders a print-ready ticket page entirely in __Render__control1, reading fields that the base
 * class helpdesk_PrintPreview supplies: an access flag, the ticket row, logo, dates, counts and
 * related tables. The page has no child controls. The constructor reads the string resource once
 * per application domain, and FrameworkInitialize wires it in before installing the renderer. The
 * output is a full HTML document whose body asks the browser to print on load. Each detail line is
 * written through Row, which passes the label through Tr.Do and encodes the value. When agent is
 * set, extra rows and internal notes appear.
 */
#pragma warning disable 1591
// ASP.helpdesk_printpreview_aspx: the generated class of /helpdesk/PrintPreview.aspx, whose markup is lost (030's copy derives from another
// product's Ralvorix.UserPage with Ralvorix.LabelControl fields, which this code-behind never
// fills). Written in the generated style: constructor, control tree with one render method,
// FrameworkInitialize, GetTypeHashCode, ProcessRequest. The render writes the code-behind's data.

namespace ASP {
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class helpdesk_printpreview_aspx : global::helpdesk_PrintPreview, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag, so only the first instance reads the string resource.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public helpdesk_printpreview_aspx() {
            this.AppRelativeVirtualPath = "~/helpdesk/PrintPreview.aspx";
            if ((global::ASP.helpdesk_printpreview_aspx.@__initialized == false)) {
                global::ASP.helpdesk_printpreview_aspx.@__stringResource = this.ReadStringResource();
                global::ASP.helpdesk_printpreview_aspx.@__initialized = true;
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(helpdesk_printpreview_aspx @__ctrl) {
            // No controls are added; the delegate alone produces the response body.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.helpdesk_printpreview_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Request validation applies to values read from the request after this point.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1532716120;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The onload print also runs on the error page.
            @__w.Write("<!DOCTYPE html>\r\n<html>\r\n<head><title>" + GARTATRO.Tr.Do("Print preview") + "</title></head>\r\n<body onload=\"window.print();\">\r\n");
            // Without access, or with no ticket row, only the error text is written and the method
            // returns, so nothing below reads Rows[0] of an empty table.
            if (!hasaccess || ticketdetails == null || ticketdetails.Rows.Count == 0) {
                @__w.Write("<p id=\"ticketerror\" style=\"color: red;\">" + GARTATRO.Tr.Do("This ticket does not exist.") + "</p>\r\n</body>\r\n</html>");
                return;
            }
            System.Data.DataRow t = ticketdetails.Rows[0];
            // The logo image appears only for a non-empty hdlogo, whose file name is encoded for
            // the attribute.
            if (hdlogo != "")
                @__w.Write("<img id=\"logo\" src=\"" + GARTATRO.General.PathPrefix() + "helpdesk/logo/" + System.Web.HttpUtility.HtmlAttributeEncode(hdlogo) + "\" alt=\"\"/>\r\n");
            // The ticket ID is written as it is and the subject is HTML-encoded; ticket 42 with
            // subject "Printer" gives "#42: Printer".
            @__w.Write("<h1 id=\"ticketsubject\">#" + t["ticketid"] + ": " + System.Web.HttpUtility.HtmlEncode(t["subject"]) + "</h1>\r\n<table id=\"ticketdetails\">\r\n");
            Row(@__w, "Ticket state", "ticketstate", t["statename"]);
            Row(@__w, "Ticket type", "tickettype", t["typename"]);
            Row(@__w, "Priority", "ticketpriority", t["priorityname"]);
            Row(@__w, "Agent team", "ticketteam", t["teamname"]);
            // An empty agentid, which a database null also gives through ToString, shows Tr.Do of
            // "Unassigned" instead of a name.
            Row(@__w, "Agent", "ticketagent", t["agentid"].ToString() == "" ? GARTATRO.Tr.Do("Unassigned") : t["agentname"]);
            Row(@__w, "User", "ticketuser", t["fromname"].ToString() != "" ? t["fromname"] : t["fromuserdomain"] + "\\" + t["fromusername"]);
            // Both dates use the current user's date-and-time format; the ticket date is cast
            // straight to DateTime.
            Row(@__w, "Created", "ticketdate", ((System.DateTime)t["date"]).ToString(GARTATRO.User.Current().DateFormatTime));
            Row(@__w, "Last update", "ticketupdated", updated.ToString(GARTATRO.User.Current().DateFormatTime));
            if (agent) {
                // For example, 3 tickets give "3 (first date - last date)" in the user's date
                // format, while 0 gives just "0".
                Row(@__w, "Tickets of this user", "nroftickets", nroftickets + (nroftickets > 0 ? " (" + firstticket.ToString(GARTATRO.User.Current().DateFormat) + " - " + lastticket.ToString(GARTATRO.User.Current().DateFormat) + ")" : ""));
                if (lastupdater != null && lastupdater.Rows.Count > 0)
                    Row(@__w, "Last updated by", "lastupdater", lastupdater.Rows[0]["name"]);
            }
            if (ccusers != null && ccusers.Rows.Count > 0) {
                string cc = "";
                foreach (System.Data.DataRow u in ccusers.Rows)
                    cc += (cc == "" ? "" : ", ") + (u["name"].ToString() != "" ? u["name"] : u["userdomain"] + "\\" + u["username"]);
                Row(@__w, "CC", "ccusers", cc);
            }
            if (assets != null)
                foreach (System.Data.DataRow a in assets.Rows)
                    Row(@__w, "Asset", "asset" + a["assetid"], a["AssetName"]);
            if (schedule != null)
                foreach (System.Data.DataRow s in schedule.Rows)
                    Row(@__w, "Event", "event" + s["scheduleid"], s["title"] + " (" + s["date"] + ")");
            if (customfields != null)
                foreach (System.Data.DataRow cf in customfields.Rows)
                    Row(@__w, cf["labeltext"].ToString(), "customfield" + cf["fieldid"], cf["data"]);
            @__w.Write("</table>\r\n<div id=\"ticketdescription\">" + t["description"] + "</div>\r\n<div id=\"notes\">\r\n");
            // Note dates that are DateTime values use the user's date-and-time format; any other
            // value is written as its string, and both are encoded.
            if (notes != null)
                foreach (System.Data.DataRow n in notes.Rows)
                    // Internal notes (notetype 2) are printed for agents only.
                    if (agent || n["notetype"].ToString() != "2")
                        @__w.Write("    <div class=\"note notetype" + n["notetype"] + "\" data-id=\"" + n["noteid"] + "\"><p><b>" + System.Web.HttpUtility.HtmlEncode(n["Displayname"]) + "</b> " + System.Web.HttpUtility.HtmlEncode(n["date"] is System.DateTime ? ((System.DateTime)n["date"]).ToString(GARTATRO.User.Current().DateFormatTime) : n["date"].ToString()) + "</p><div class=\"notetext\">" + n["note"] + "</div></div>\r\n");
            @__w.Write("</div>\r\n</body>\r\n</html>");
        }
        
        /// <summary>
        /// Writes one table row: the label goes through Tr.Do and the value through HtmlEncode,
        /// while the id is written unencoded; callers here pass fixed names, some with a record key
        /// appended.
        /// </summary>
        private static void Row(System.Web.UI.HtmlTextWriter @__w, string label, string id, object value) {
            @__w.Write("    <tr><td>" + GARTATRO.Tr.Do(label) + "</td><td id=\"" + id + "\">" + System.Web.HttpUtility.HtmlEncode(value) + "</td></tr>\r\n");
        }
    }
}
#pragma warning restore 1591
