/*
 * Serves the popup forms of the helpdesk setup screen. The page builds all seven forms as children
 * in a fixed order, each through the shared __BuildControlPopup factory. __Render__control1 then
 * writes only the form at the index of the requested action, and only on the first request. Form1,
 * Form3 and addslafrm write their inner HTML from render delegates, and frmaddexclusion holds a
 * static literal. Form2 builds 21 day controls and assigns them to named fields. The field names
 * posted by each form are the names the actions read.
 */
#pragma warning disable 1591
// The generated plumbing that ASP.configuration_helpdesksetup_helpdesksetupactions_aspx (helpdesksetupactions.aspx.cs:
// __RenderForm2, the frmaddscheduletype, addshownrelationfrm and Form3 builders) lacks, written in the generated style:
// the builders of Form1 (add agent exclusion: agentid, agentname), frmaddexclusion (selectedtype, itemid, itemname),
// Form2 (add zone) with its 21 day controls in the order __RenderForm2 renders them, addslafrm (the fields AddSLA reads),
// the missing __RenderForm3 (add deadline: time, deadlinetype, description, image), the control tree, whose render shows
// the form of the requested action on its first GET (the postback runs the action), FrameworkInitialize,
// GetTypeHashCode, ProcessRequest and the page inspector helpers.

namespace ASP {
    
    
    public partial class configuration_helpdesksetup_helpdesksetupactions_aspx : System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// These statics are shared by every instance and set once by the first constructor: the
        /// string resource and the wrapped list of the page and code file it depends on.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        private static object @__stringResource;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_helpdesksetup_helpdesksetupactions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx";
            if ((global::ASP.configuration_helpdesksetup_helpdesksetupactions_aspx.@__initialized == false)) {
                global::ASP.configuration_helpdesksetup_helpdesksetupactions_aspx.@__stringResource = this.ReadStringResource();
                // Both the markup file and its code file are listed, so a change to either counts
                // as a change to the page's dependencies.
                dependencies = new string[2];
                dependencies[0] = "~/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx";
                dependencies[1] = "~/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx.cs";
                global::ASP.configuration_helpdesksetup_helpdesksetupactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_helpdesksetup_helpdesksetupactions_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlPopup(string id, System.Web.UI.RenderMethod render) {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            @__ctrl.ID = id;
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            if ((render != null)) {
                @__ctrl.SetRenderMethodDelegate(render);
            }
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            // The form is stored in its field before being returned, so the page can reach Form1
            // by name and through its child index.
            this.Form1 = this.@__BuildControlPopup("Form1", new System.Web.UI.RenderMethod(this.@__RenderForm1));
            return this.Form1;
        }
        
        private void @__RenderForm1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    <table cellpadding=\"2\">\r\n        <tr>\r\n            <td>Agent:</td>\r\n            <td><select id=\"agentid\" name=\"agentid\" onchange=\"document.getElementById(\'agentname\').value = this.options[this.selectedIndex].text;\">\r\n");
            // Agents already present in htblassignexclusions with type 1 are left out, so an agent
            // cannot be excluded twice from this list. Rows are ordered by user name.
            System.Data.DataTable agents = GARTATRO.DB.ExecuteDataset("SELECT htblagents.agentid, htblusers.name FROM htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid WHERE htblagents.agentid NOT IN (SELECT typeid FROM htblassignexclusions WHERE [type] = 1) ORDER BY htblusers.name");
            foreach (System.Data.DataRow agent in agents.Rows) {
                @__w.Write("                <option value=\"" + agent["agentid"] + "\">" + System.Web.HttpUtility.HtmlEncode(agent["name"]) + "</option>\r\n");
            }
            // The hidden agentname starts with the first agent's name, matching the select's
            // default option, and the onchange handler keeps it in step. With no agents, both the
            // select and the hidden value are empty.
            @__w.Write("            </select></td>\r\n        </tr>\r\n    </table>\r\n    <input type=\"hidden\" id=\"agentname\" name=\"agentname\" value=\"" + (agents.Rows.Count > 0 ? System.Web.HttpUtility.HtmlAttributeEncode(agents.Rows[0]["name"].ToString()) : "") + "\"/>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmaddexclusion() {
            // With no render delegate, this form renders its single literal child. Its type values
            // 2 to 5 sit alongside agent exclusions, which use type 1 in the query above.
            this.frmaddexclusion = this.@__BuildControlPopup("frmaddexclusion", null);
            ((System.Web.UI.IParserAccessor)(this.frmaddexclusion)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <table cellpadding=\"2\">\r\n        <tr>\r\n            <td>Type:</td>\r\n            <td><select id=\"selectedtype\" name=\"selectedtype\">\r\n                <option value=\"2\">Agent team</option>\r\n                <option value=\"3\">Ticket type</option>\r\n                <option value=\"4\">Ticket state</option>\r\n                <option value=\"5\">Ticket priority</option>\r\n            </select></td>\r\n        </tr>\r\n        <tr>\r\n            <td>Id:</td>\r\n            <td><input type=\"text\" id=\"itemid\" name=\"itemid\" class=\"required\"/></td>\r\n        </tr>\r\n        <tr>\r\n            <td>Name:</td>\r\n            <td><input type=\"text\" id=\"itemname\" name=\"itemname\"/></td>\r\n        </tr>\r\n    </table>\r\n"));
            return this.frmaddexclusion;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm2() {
            // The day controls are added as parsed children, so they become Form2's child controls
            // in the order added and __RenderForm2 can render them from that collection.
            this.Form2 = this.@__BuildControlPopup("Form2", new System.Web.UI.RenderMethod(this.@__RenderForm2));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(this.Form2));
            string[] days = new string[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" };
            string[] names = new string[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };
            System.Web.UI.Control[] built = new System.Web.UI.Control[21];
            // Each day adds three controls in a fixed order: checkbox, start time, end time. For
            // Wednesday, i is 2, so built[6], built[7] and built[8] are chWed, txtWed and txtWed2.
            for (int i = 0; i < 7; i++) {
                System.Web.UI.WebControls.CheckBox ch = new System.Web.UI.WebControls.CheckBox();
                // Any skin from the page's theme is applied to the checkbox before its own
                // properties are set.
                ch.ApplyStyleSheetSkin(this);
                ch.ID = "ch" + days[i];
                ch.Text = names[i];
                // Only the first five days (Monday to Friday) start checked. Every day starts at
                // 08:00 to 17:00.
                ch.Checked = (i < 5);
                System.Web.UI.HtmlControls.HtmlInputText txt = new System.Web.UI.HtmlControls.HtmlInputText();
                txt.ID = "txt" + days[i];
                txt.Value = "08:00";
                ((System.Web.UI.IAttributeAccessor)(txt)).SetAttribute("class", "time");
                System.Web.UI.HtmlControls.HtmlInputText txt2 = new System.Web.UI.HtmlControls.HtmlInputText();
                txt2.ID = "txt" + days[i] + "2";
                txt2.Value = "17:00";
                ((System.Web.UI.IAttributeAccessor)(txt2)).SetAttribute("class", "time");
                built[3 * i] = ch;
                built[3 * i + 1] = txt;
                built[3 * i + 2] = txt2;
                @__parser.AddParsedSubObject(ch);
                @__parser.AddParsedSubObject(txt);
                @__parser.AddParsedSubObject(txt2);
            }
            // The fields are assigned from the array after the loop. Their indexes must stay 3*i,
            // 3*i+1 and 3*i+2 for the day order in the days array.
            this.chMon = (System.Web.UI.WebControls.CheckBox)built[0]; this.txtMon = (System.Web.UI.HtmlControls.HtmlInputText)built[1]; this.txtMon2 = (System.Web.UI.HtmlControls.HtmlInputText)built[2];
            this.chTue = (System.Web.UI.WebControls.CheckBox)built[3]; this.txtTue = (System.Web.UI.HtmlControls.HtmlInputText)built[4]; this.txtTue2 = (System.Web.UI.HtmlControls.HtmlInputText)built[5];
            this.chWed = (System.Web.UI.WebControls.CheckBox)built[6]; this.txtWed = (System.Web.UI.HtmlControls.HtmlInputText)built[7]; this.txtWed2 = (System.Web.UI.HtmlControls.HtmlInputText)built[8];
            this.chThu = (System.Web.UI.WebControls.CheckBox)built[9]; this.txtThu = (System.Web.UI.HtmlControls.HtmlInputText)built[10]; this.txtThu2 = (System.Web.UI.HtmlControls.HtmlInputText)built[11];
            this.chFri = (System.Web.UI.WebControls.CheckBox)built[12]; this.txtFri = (System.Web.UI.HtmlControls.HtmlInputText)built[13]; this.txtFri2 = (System.Web.UI.HtmlControls.HtmlInputText)built[14];
            this.chSat = (System.Web.UI.WebControls.CheckBox)built[15]; this.txtSat = (System.Web.UI.HtmlControls.HtmlInputText)built[16]; this.txtSat2 = (System.Web.UI.HtmlControls.HtmlInputText)built[17];
            this.chSun = (System.Web.UI.WebControls.CheckBox)built[18]; this.txtSun = (System.Web.UI.HtmlControls.HtmlInputText)built[19]; this.txtSun2 = (System.Web.UI.HtmlControls.HtmlInputText)built[20];
            return this.Form2;
        }
        
        private void @__RenderForm3(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The deadlinetype option values are the number of minutes in one unit: 1 for minutes,
            // 60 for hours, 1440 for days. Hours is preselected.
            @__w.Write("\r\n    <table cellpadding=\"2\">\r\n        <tr>\r\n            <td>Time:</td>\r\n            <td><input type=\"text\" id=\"time\" name=\"time\" class=\"required digits\"/>\r\n                <select id=\"deadlinetype\" name=\"deadlinetype\"><option value=\"1\">minutes</option><option value=\"60\" selected=\"selected\">hours</option><option value=\"1440\">days</option></select></td>\r\n        </tr>\r\n        <tr>\r\n            <td>Description:</td>\r\n            <td><input type=\"text\" id=\"description\" name=\"description\"/></td>\r\n        </tr>\r\n        <tr>\r\n            <td>Icon:</td>\r\n            <td><select id=\"image\" name=\"image\">\r\n");
            System.IO.DirectoryInfo icons = new System.IO.DirectoryInfo(this.Server.MapPath("~/helpdesk/icons"));
            // If the icons folder does not exist, the image select is written with no options.
            if (icons.Exists) {
                foreach (System.IO.FileInfo icon in icons.GetFiles()) {
                    @__w.Write("                <option value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(icon.Name) + "\">" + System.Web.HttpUtility.HtmlEncode(icon.Name) + "</option>\r\n");
                }
            }
            @__w.Write("            </select></td>\r\n        </tr>\r\n    </table>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControladdslafrm() {
            // The SLA popup is built like Form1: stored in its field and rendered entirely by its
            // delegate.
            this.addslafrm = this.@__BuildControlPopup("addslafrm", new System.Web.UI.RenderMethod(this.@__Renderaddslafrm));
            return this.addslafrm;
        }
        
        private void @__Renderaddslafrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Here "hours" is the select of calendar (0) versus business (1) hours. It is separate
            // from the numbered hours1 and hours2 inputs below.
            @__w.Write("\r\n    <table cellpadding=\"2\">\r\n        <tr><td>Name:</td><td><input type=\"text\" id=\"name\" name=\"name\" class=\"required\"/></td></tr>\r\n        <tr><td>Hours:</td><td><select id=\"hours\" name=\"hours\"><option value=\"0\">Calendar hours</option><option value=\"1\">Business hours</option></select></td></tr>\r\n");
            string[] times = new string[] { "Initial response", "Resolve" };
            // i runs 1 and 2, giving days1, hours1 and minutes1 for the initial response, and
            // days2, hours2 and minutes2 for resolve. Each starts at 0.
            for (int i = 1; i < 3; i++) {
                @__w.Write("        <tr><td>" + times[i - 1] + ":</td><td><input type=\"text\" id=\"days" + i + "\" name=\"days" + i + "\" value=\"0\" class=\"digits\"/> days <input type=\"text\" id=\"hours" + i + "\" name=\"hours" + i + "\" value=\"0\" class=\"digits\"/> hours <input type=\"text\" id=\"minutes" + i + "\" name=\"minutes" + i + "\" value=\"0\" class=\"digits\"/> minutes</td></tr>\r\n");
            }
            // Each selection list is posted as a hidden field that starts empty. Anything that
            // fills them must keep these exact names.
            foreach (string selected in new string[] { "selectedslatypes", "selectedslapriorities", "selectedslasources", "selectedslaclients", "selectedslacompanies", "selectedsladeps" }) {
                @__w.Write("        <tr><td colspan=\"2\"><input type=\"hidden\" id=\"" + selected + "\" name=\"" + selected + "\" value=\"\"/></td></tr>\r\n");
            }
            // The enabled checkbox starts checked and has no value attribute, so when checked the
            // browser posts it as "on".
            @__w.Write("        <tr><td><input type=\"checkbox\" id=\"enabled\" name=\"enabled\" checked=\"checked\"/></td><td><label for=\"enabled\">Enabled</label></td></tr>\r\n    </table>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(configuration_helpdesksetup_helpdesksetupactions_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The order of these adds sets the child indexes 0 to 6 that __Render__control1 uses.
            // It must match the order of its actions array.
            @__parser.AddParsedSubObject(this.@__BuildControlForm1());
            @__parser.AddParsedSubObject(this.@__BuildControlfrmaddexclusion());
            @__parser.AddParsedSubObject(this.@__BuildControlfrmaddscheduletype());
            @__parser.AddParsedSubObject(this.@__BuildControlForm2());
            @__parser.AddParsedSubObject(this.@__BuildControladdshownrelationfrm());
            @__parser.AddParsedSubObject(this.@__BuildControlForm3());
            @__parser.AddParsedSubObject(this.@__BuildControladdslafrm());
            // With the render replaced, none of the forms appear unless __Render__control1 renders
            // them explicitly.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The forms are shown on the first GET of their action; the postback runs the action.
            string[] actions = new string[] { "addagentexclusion", "addexclusion", "addscheduletype", "addzone", "addshownrelations", "adddeadline", "addsla" };
            for (int i = 0; i < actions.Length; i++) {
                // Request["action"] is looked up across query string, form, cookies and server
                // variables. With no matching action, or on a postback, nothing is written. For
                // example, action=addzone on a GET renders index 3, which is Form2.
                if (Request["action"] == actions[i] && !IsPostBack) {
                    parameterContainer.Controls[i].RenderControl(@__w);
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The tree is built before file dependencies are added and request validation is
            // turned on, so all form fields exist before any input is read.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.configuration_helpdesksetup_helpdesksetupactions_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_helpdesksetup_helpdesksetupactions_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // This returns a fixed value identifying this page type.
            return -1279834126;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // If the helper assembly cannot be loaded, this returns null instead of throwing, and
            // GetMethod likewise returns null for an unknown name.
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Each wrapper invokes its static helper with a null target only when the helper was
        /// found.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
    }
}
#pragma warning restore 1591
