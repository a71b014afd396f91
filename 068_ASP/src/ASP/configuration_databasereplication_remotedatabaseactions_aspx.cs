/*
 * Builds and renders the add or edit form for one remote database entry, on top of the code-behind
 * class it extends. FrameworkInitialize calls __BuildControlTree, which creates the multipart post
 * form Form4, adds it as a parsed child and hooks __Render__control1 as the page renderer. At
 * render time __Render__control1 outputs the form only on a non-postback request whose action
 * value is editRemoteDatabase or addRemoteDatabase. __RenderForm4 then writes the fields, filling
 * them from the first row of RemoteDatabase in edit mode and listing timeschedules as options,
 * with tracing calls around each block.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_databasereplication_remotedatabaseactions_aspx : global::configuration_DatabaseReplication_RemoteDatabaseActions, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by every instance: the first constructor run builds
        /// __fileDependencies and sets it, and later instances reuse that list.
        /// </summary>
        static bool __initialized;
        
        /// <summary>
        /// Wrapped dependency list for the .aspx file and its code-behind, built once in the
        /// constructor and registered on each request in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_databasereplication_remotedatabaseactions_aspx() {
            this.AppRelativeVirtualPath = "~/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            if ((global::ASP.configuration_databasereplication_remotedatabaseactions_aspx.__initialized == false)) {
                global::ASP.configuration_databasereplication_remotedatabaseactions_aspx.__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                    "~/configuration/DatabaseReplication/RemoteDatabaseActions.aspx",
                    "~/configuration/DatabaseReplication/RemoteDatabaseActions.aspx.cs"});
                global::ASP.configuration_databasereplication_remotedatabaseactions_aspx.__initialized = true;
            }
            // Applied on every construction, not only the first; ScriptTimeout is measured in
            // seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm4() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form4 = @__ctrl;
            @__ctrl.ID = "Form4";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderForm4));
            __PageInspector_SetTraceData(@__ctrl, 549, 76, false);
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form body as a table of six field rows: address, port, password, description,
        /// schedule and enabled. In edit mode every pre-filled value reads RemoteDatabase.Rows[0],
        /// so that table needs at least one row then. Each value from RemoteDatabase or
        /// timeschedules is HTML-encoded before it is written.
        /// </summary>
        private void __RenderForm4(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(__w);
            // Each Begin and End pair brackets one literal or code block; the previous span is
            // ended before the next one starts.
            __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 625, 202, true);
            __w.Write("\r\n      \r\n    <table>\r\n        <tr>\r\n            <td><label for=\"exclude\">I" +
                    "P or DNS address:</label></td>\r\n            <td><input ID=\"ipordns\" name=\"" +
                    "IPDNS\" class=\"required stylish\" style=\"width: 200px\" ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 827, 51, false);
            // Edit mode only: writes a value attribute inside the still-open input tag, so it
            // lands before the closing /> written below.
            if (Request["action"] == "editRemoteDatabase") {
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 878, 8, true);
                __w.Write(" value=\"");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 886, 38, false);
                // The object overload of HtmlEncode converts the cell to text, so a DBNull cell
                // becomes an empty value.
                __w.Write(System.Web.HttpUtility.HtmlEncode(RemoteDatabase.Rows[0]["IP/DNS"]));
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 924, 2, true);
                __w.Write("\" ");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 926, 6, false);
            }
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 932, 199, true);
            __w.Write("/></td>\r\n        </tr>\r\n        <tr>\r\n            <td><label for=\"port\">Port:" +
                    " </label></td>\r\n            <td><input type=\"text\" id=\"addport\" name=\"port\" c" +
                    "lass=\"stylish required\" style=\"width: 200px\" ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 1131, 51, false);
            // Same pattern as the address field: in add mode the port input is rendered with no
            // value.
            if (Request["action"] == "editRemoteDatabase") {
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 1182, 8, true);
                __w.Write(" value=\"");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 1190, 36, false);
                __w.Write(System.Web.HttpUtility.HtmlEncode(RemoteDatabase.Rows[0]["port"]));
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 1226, 2, true);
                __w.Write("\" ");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 1228, 6, false);
            }
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 1234, 232, true);
            __w.Write(" /></td>\r\n        </tr>\r\n        <tr>\r\n            <td><label for=\"port\">" +
                    "Password: </label></td>\r\n            <td><input type=\"password\" id=\"passw" +
                    "ord\" name=\"password\" class=\"stylish required\" autocomplete=\"off\" style=\"wid" +
                    "th: 200px\" ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 1466, 51, false);
            // The stored password is never written out. Edit mode shows a fixed five-asterisk
            // placeholder that the onfocus handler clears, so a form posted without touching the
            // field sends the placeholder text.
            if (Request["action"] == "editRemoteDatabase") {
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 1517, 40, true);
                __w.Write(" onfocus=\"this.value=\'\';\" value=\"*****\" ");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 1557, 6, false);
            }
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 1563, 212, true);
            __w.Write("/></td>\r\n        </tr>\r\n        <tr>\r\n            <td><label for=\"descriptio" +
                    "n\">Description: </label></td>\r\n            <td><textarea id=\"AddDescription\" n" +
                    "ame=\"description\" rows=\"3\" cols=\"17\" style=\"width: 200px\">");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 1775, 51, false);
            // A textarea has no value attribute, so the stored description is written between the
            // opening and closing tags.
            if (Request["action"] == "editRemoteDatabase") {
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 1826, 43, false);
                __w.Write(System.Web.HttpUtility.HtmlEncode(RemoteDatabase.Rows[0]["Description"]));
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 1869, 5, false);
            }
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 1874, 186, true);
            __w.Write(@"</textarea></td>
        </tr>
        <tr>
            <td><label for=""schedule"">Schedule: </label></td>
            <td>    
            <select name=""schedule"">
                ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2060, 244, false);
            // One option per schedule row. In edit mode the row whose ScheduleID text equals the
            // stored ScheduleID text is marked selected. For example, a stored ScheduleID of 3
            // with rows 1, 3 and 5 gives plain options 1 and 5 and a selected option 3. Comparing
            // by ToString lets the two columns differ in type. If no row matches, no option is
            // selected and the browser shows the first one.
            foreach (System.Data.DataRow row in timeschedules.Rows) {
                if (Request["action"] == "editRemoteDatabase" && (RemoteDatabase.Rows[0]["ScheduleID"].ToString() == row["ScheduleID"].ToString())) {
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2304, 57, true);
                    __w.Write("\r\n                    <option selected=\"selected\" value=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2361, 33, false);
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["ScheduleID"]));
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2394, 2, true);
                    __w.Write("\">");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2396, 34, false);
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["ScheduleName"]));
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2430, 31, true);
                    __w.Write("</option>\r\n                    ");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2461, 12, false);
                } else {
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2473, 37, true);
                    __w.Write("\r\n                    <option value=\"");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2510, 33, false);
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["ScheduleID"]));
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2543, 2, true);
                    __w.Write("\">");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2545, 34, false);
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["ScheduleName"]));
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2579, 31, true);
                    __w.Write("</option>\r\n                    ");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2610, 30, false);
                }
            }
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2640, 198, true);
            __w.Write("\r\n            </select>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n " +
                    "           <td><label for=\"enabled\">Enable</label></td>\r\n            <td><in" +
                    "put type=\"checkbox\" name=\"enabled\" value=\"true\" ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2838, 116, false);
            // In edit mode the box is checked only when the stored enabled cell's text is exactly
            // "True", which is the string form of a true bool. In add mode it starts checked. A
            // checked box posts enabled=true, and an unchecked box posts nothing.
            if(Request["action"]=="editRemoteDatabase"){
                if(RemoteDatabase.Rows[0]["enabled"].ToString()=="True"){
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2954, 18, true);
                    __w.Write("checked=\"checked\" ");
                    __PageInspector_EndRenderTracing(__w);
                    __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2972, 19, false);
                }
            }
            else{
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 2991, 19, true);
                __w.Write(" checked=\"checked\" ");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 3010, 7, false);
            }
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 3017, 41, true);
            __w.Write("></td>\r\n        </tr>\r\n    </table>\r\n\r\n  ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 3058, 7, false);
        }
        
        /// <summary>
        /// Looks up the tracing helper type by its assembly-qualified name without throwing when it
        /// is absent or not found, and returns the named public method. It returns null when the
        /// type or the method cannot be resolved.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(
string helperName)
{
    System.Type t = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14" +
            ".0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
    if ((t != null)) {
        return t.GetMethod(helperName);
    }
    return null;
}

/// <summary>
/// Invokes the cached helper as a static method, with a null target, and does nothing when the
/// lookup returned null. The page therefore renders the same markup whether or not the helper is
/// present.
/// </summary>
private void __PageInspector_SetTraceData(object data, int offset, int length, bool isLCF)
{
    if ((__PageInspector_SetTraceDataMethod != null)) {
        __PageInspector_SetTraceDataMethod.Invoke(null, new object[] {data, null, offset, length, isLCF, });
    }
}

/// <summary>
/// Passes the writer, source path and span to the helper; offset and length are forwarded
/// unchanged.
/// </summary>
private void __PageInspector_BeginRenderTracing(System.Web.UI.HtmlTextWriter writer, string relativePath, int offset, int length, bool isLCF)
{
    if ((__PageInspector_BeginRenderTracingMethod != null)) {
        __PageInspector_BeginRenderTracingMethod.Invoke(null, new object[] {writer, relativePath, offset, length, isLCF, });
    }
}

private void __PageInspector_EndRenderTracing(System.Web.UI.HtmlTextWriter writer)
{
    if ((__PageInspector_EndRenderTracingMethod != null)) {
        __PageInspector_EndRenderTracingMethod.Invoke(null, new object[] {writer, });
    }
}

/// <summary>
/// These static initializers resolve all three helpers once when the type is loaded; any of them
/// may be null.
/// </summary>
static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(configuration_databasereplication_remotedatabaseactions_aspx __ctrl) {
            __ctrl.Title = "";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1 = this.__BuildControlForm4();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }

        /// <summary>
        /// Outputs only trace calls on a postback, or when action is neither value. The comparison
        /// is exact and case-sensitive. For example, action=addRemoteDatabase on a first load
        /// renders empty fields with Enable checked, while action=AddRemoteDatabase renders
        /// nothing.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 403, 136, false);
            if(!IsPostBack){ if(Request["action"]=="editRemoteDatabase" || Request["action"]=="addRemoteDatabase"){ 
                __PageInspector_EndRenderTracing(__w);
                // Renders Form4, which runs __RenderForm4 through the delegate set in
                // __BuildControlForm4.
                parameterContainer.Controls[0].RenderControl(__w);
                __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 3065, 30, true);
                __w.Write("\r\n    \r\n    \r\n    \r\n    \r\n    ");
                __PageInspector_EndRenderTracing(__w);
                __PageInspector_BeginRenderTracing(__w, @"/configuration/DatabaseReplication/RemoteDatabaseActions.aspx", 3095, 24, false);
            } } 
            __PageInspector_EndRenderTracing(__w);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_databasereplication_remotedatabaseactions_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -203815538;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
