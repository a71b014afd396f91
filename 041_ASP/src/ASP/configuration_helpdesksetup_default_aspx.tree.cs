/*
 * Builds the helpdesk setup page as two content templates placed into ~/main.master's HeadContent
 * and MainContent placeholders. __RenderContent2 writes the page body: one settings table of named
 * inputs, then one table per list (deadlines, shown client relations, agent and other exclusions,
 * zones, business hours, schedule types, SLAs). It reads from the Ds* tables, businesshours and
 * DicEventTypes. Those must be filled before render, because this code only reads them.
 * FrameworkInitialize builds the tree, registers file dependencies and turns on request
 * validation.
 */
#pragma warning disable 1591
// The generated plumbing that ASP.configuration_helpdesksetup_default_aspx (configuration_helpdesksetup_default_aspx.cs:
// ctor, __BuildControlContent1/__RenderContent1, __BuildControlContent2) lacks, written in the generated style: the lost
// __RenderContent2 (the page body: the settings and the lists that WS.HelpdeskSetup.Load fills - deadlines, shown client
// relations, exclusions, zones with their ShowDays.aspx link, business hours, schedule types, SLAs - in their plainest
// form), the control tree with its two contents, FrameworkInitialize, GetTypeHashCode, ProcessRequest and the page
// inspector fields. ~/configuration/Config.master is lost: the contents go straight into ~/main.master's placeholders.

namespace ASP {
    
    
    public partial class configuration_helpdesksetup_default_aspx : System.Web.SessionState.IRequiresSessionState {
        
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    <h1>General Helpdesk Settings</h1>\r\n    <table id=\"tblsettings\">\r\n");
            // Each setting becomes a text input whose id and data-field equal the column name. A
            // column missing from the setup row gives an empty value instead of an exception.
            foreach (string field in new string[] { "disablehelpdesk", "attachmentsfolder", "maxkbarticles", "kbattachmentstop", "assigntype", "pasteventsdeletion", "interfacelinkhostname" }) {
                @__w.Write("        <tr><td>" + field + "</td><td><input type=\"text\" id=\"" + field + "\" data-field=\"" + field + "\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(this.DsSetup.Table.Columns.Contains(field) ? this.DsSetup[field].ToString() : "") + "\"/></td></tr>\r\n");
            }
            @__w.Write("    </table>\r\n    <table id=\"tbldeadlines\">\r\n");
            foreach (System.Data.DataRow deadline in this.DsDeadlines.Rows) {
                // Each row carries its deadlineid both as data-id and in a delete link to
                // HelpdeskSetupActions.aspx. The icon path matches the ~/helpdesk/icons folder
                // that the add-deadline form lists.
                @__w.Write("        <tr data-id=\"" + deadline["deadlineid"] + "\"><td><img alt=\"\" src=\"" + global::GARTATRO.General.PathPrefix() + "helpdesk/icons/" + System.Web.HttpUtility.HtmlAttributeEncode(deadline["image"].ToString()) + "\"/></td><td>" + deadline["time"] + "</td><td>" + System.Web.HttpUtility.HtmlEncode(deadline["description"]) + "</td><td><a href=\"HelpdeskSetupActions.aspx?action=deletedeadline&amp;deadlineid=" + deadline["deadlineid"] + "\" rel=\"deletedeadline\" class=\"table-action-deletelink\">delete</a></td></tr>\r\n");
            }
            @__w.Write("    </table>\r\n    <a href=\"HelpdeskSetupActions.aspx?action=adddeadline\">Add deadline</a>\r\n    <table id=\"tblshownrelations\">\r\n");
            foreach (System.Data.DataRow relation in this.DsShownClientRelations.Rows) {
                @__w.Write("        <tr data-id=\"" + relation["RelationTypeID"] + "\"><td>" + System.Web.HttpUtility.HtmlEncode(relation["Name"]) + "</td></tr>\r\n");
            }
            @__w.Write("    </table>\r\n    <table id=\"tblexclusions\">\r\n");
            // Agent exclusions print a fixed "Agent" label, while other exclusions print their own
            // type column. Both write into the same tblexclusions table.
            foreach (System.Data.DataRow exclusion in this.DsAgentExclusions.Rows) {
                @__w.Write("        <tr data-id=\"" + exclusion["assignexclusionid"] + "\"><td>Agent</td><td>" + System.Web.HttpUtility.HtmlEncode(exclusion["name"]) + "</td></tr>\r\n");
            }
            foreach (System.Data.DataRow exclusion in this.DsOtherExclusions.Rows) {
                @__w.Write("        <tr data-id=\"" + exclusion["assignexclusionid"] + "\"><td>" + exclusion["type"] + "</td><td>" + System.Web.HttpUtility.HtmlEncode(exclusion["name"]) + "</td></tr>\r\n");
            }
            @__w.Write("    </table>\r\n    <table id=\"tblzones\">\r\n");
            foreach (System.Data.DataRow zone in this.DsZones.Rows) {
                // All zone radios share the name defaultzone, so a browser allows only one to be
                // selected. The days link passes the zone's id to ShowDays.aspx.
                @__w.Write("        <tr data-zoneid=\"" + zone["zoneid"] + "\"><td>" + System.Web.HttpUtility.HtmlEncode(zone["name"]) + "</td><td>" + System.Web.HttpUtility.HtmlEncode(zone["timezone"]) + "</td><td>" + System.Web.HttpUtility.HtmlEncode(zone["country"]) + "</td><td>" + System.Web.HttpUtility.HtmlEncode(zone["dateformat"]) + "</td><td><input type=\"radio\" name=\"defaultzone\" " + this.ConvertChecked(zone["default"].ToString()) + "/></td><td><a href=\"ShowDays.aspx?zoneid=" + zone["zoneid"] + "\">days</a></td></tr>\r\n");
            }
            @__w.Write("    </table>\r\n    <table id=\"tblbusinesshours\">\r\n");
            // When businesshours is null the table stays empty. Otherwise each day needs three
            // keys, for example "mon", "mon2" and "monnot", feeding inputs hours[businessmon],
            // hours[businessmon2] and hours[noworkmon].
            if ((this.businesshours != null)) {
                foreach (string day in new string[] { "mon", "tue", "wed", "thu", "fri", "sat", "sun" }) {
                    @__w.Write("        <tr><td>" + day + "</td><td><input type=\"text\" name=\"hours[business" + day + "]\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(this.businesshours[day].ToString()) + "\"/></td><td><input type=\"text\" name=\"hours[business" + day + "2]\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(this.businesshours[day + "2"].ToString()) + "\"/></td><td><input type=\"checkbox\" name=\"hours[nowork" + day + "]\" value=\"1\" " + this.ConvertChecked(this.businesshours[day + "not"].ToString()) + "/></td></tr>\r\n");
                }
            }
            @__w.Write("    </table>\r\n    <table id=\"tblscheduletypes\">\r\n");
            // Schedule types come from the dictionary: the key becomes data-id and the model's
            // Name is the encoded label.
            foreach (System.Collections.Generic.KeyValuePair<int, GARTATRO.Models.EventType> type in this.DicEventTypes) {
                @__w.Write("        <tr data-id=\"" + type.Key + "\"><td>" + System.Web.HttpUtility.HtmlEncode(type.Value.Name) + "</td></tr>\r\n");
            }
            @__w.Write("    </table>\r\n    <table id=\"tblslas\">\r\n");
            foreach (System.Data.DataRow sla in this.DsSLAs.Rows) {
                @__w.Write("        <tr data-id=\"" + sla["slaid"] + "\"><td>" + System.Web.HttpUtility.HtmlEncode(sla["name"]) + "</td><td>" + sla["initial"] + "</td><td>" + sla["resolved"] + "</td><td>" + this.ConvertChecked(sla["enabled"].ToString()) + "</td></tr>\r\n");
            }
            @__w.Write("    </table>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(configuration_helpdesksetup_default_aspx @__ctrl) {
            @__ctrl.Title = "";
            // The master file must be set before its placeholders are filled. The two content
            // templates are keyed by the placeholder IDs HeadContent and MainContent.
            @__ctrl.MasterPageFile = "~/main.master";
            this.InitializeCulture();
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // This newline literal is the page's only direct child. All visible content comes
            // through the two templates.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The string resource pointer is set before the tree is built, and file dependencies
            // are added after it.
            this.SetStringResourcePointer(global::ASP.configuration_helpdesksetup_default_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_helpdesksetup_default_aspx.@__fileDependencies);
            // ValidateInput marks the request's input collections for validation, so values read
            // from the form, query string or cookies are checked when accessed later.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // This returns a fixed value identifying this page type.
            return 1932479146;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// These stay null when the tracing helper type cannot be loaded, which turns the tracing
        /// calls into no-ops.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
#pragma warning restore 1591
