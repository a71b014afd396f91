/*
 * Renders a read-only summary of scan-method options as an HTML table, choosing which settings to
 * show from the request's "type" value. FrameworkInitialize builds a control tree that holds one
 * form and attaches two render callbacks. At render time, __Render__control1 sets no-cache
 * headers, writes a script and style block, then renders the form. The form's callback,
 * __RenderfrmEditIpRangeSchedule, reads the OptionInformations and SiteInformation tables from the
 * base class and writes rows for the settings. Output is interleaved with begin and end tracing
 * calls that reach optional helper methods found by reflection, and these calls do nothing when
 * the helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using System.Web.SessionState;
    using Ralvorix;

    
    /// <summary>
    /// Page handler for the options view. It inherits its data tables and the form field from
    /// Scanning_ScanningMethods_ShowOptions. It implements IRequiresSessionState, so ASP.NET makes
    /// session state available with read and write access before the handler runs.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class scanning_scanningmethods_showoptions_aspx : Scanning_ScanningMethods_ShowOptions, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor call so later instances skip building the dependency list.
        /// Because it is static, one value serves every request in the application domain.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the object that GetWrappedFileDependencies returns for the markup file and its
        /// code-behind file. FrameworkInitialize hands this shared object to
        /// AddWrappedFileDependencies on each instance.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Sets the app-relative path used to resolve relative URLs and fills the shared dependency
        /// field on first use. It also raises the script timeout for the current request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scanning_scanningmethods_showoptions_aspx() {
            this.AppRelativeVirtualPath = "~/Scanning/ScanningMethods/ShowOptions.aspx";
            if ((ASP.scanning_scanningmethods_showoptions_aspx.__initialized == false)) {
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/Scanning/ScanningMethods/ShowOptions.aspx";
                dependencies[1] = "~/Scanning/ScanningMethods/ShowOptions.aspx.cs";
                ASP.scanning_scanningmethods_showoptions_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.scanning_scanningmethods_showoptions_aspx.__initialized = true;
            }
            // ScriptTimeout is measured in seconds and is set on every instance, not only the
            // first one.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Looks up a public method by name on the tracing helper type. Type.GetType is called with
        /// throwOnError false, so a missing assembly yields null instead of an exception. GetMethod
        /// also returns null for an unknown name, and the three wrappers below treat null as
        /// tracing being off.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type hostType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((hostType != null)) {
                return hostType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the cached MethodInfo as a static call (null target) with the given arguments,
        /// and does nothing when the lookup returned null. The two render-tracing wrappers below
        /// follow the same pattern.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((ASP.scanning_scanningmethods_showoptions_aspx.__PageInspector_SetTraceDataMethod != null)) {
                ASP.scanning_scanningmethods_showoptions_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Opens a traced output span. The arguments are the writer, the page path, two numbers
        /// passed through unchanged, and a flag. In this file the flag is true before literal
        /// markup writes and false before code blocks and encoded expressions.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((ASP.scanning_scanningmethods_showoptions_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.scanning_scanningmethods_showoptions_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the span opened by the preceding BeginRenderTracing call on the same writer.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((ASP.scanning_scanningmethods_showoptions_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                ASP.scanning_scanningmethods_showoptions_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Creates the server-side form and stores it in the inherited frmEditIpRangeSchedule
        /// field, so code-behind can reach it. The form gets no child controls here; its whole body
        /// comes from the __RenderfrmEditIpRangeSchedule callback.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmEditIpRangeSchedule() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 15 "ShowOptions.aspx"
            this.frmEditIpRangeSchedule = @__ctrl;
            
            #line default
            #line hidden
            
            #line 15 "ShowOptions.aspx"
            @__ctrl.ID = "frmEditIpRangeSchedule";
            
            #line default
            #line hidden
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderfrmEditIpRangeSchedule));
            // Registers the new control with the tracing helper; with tracing off this is a no-op.
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        null, 
                        672, 
                        49, 
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the options table. With no "type" value, only the empty table shell is written.
        /// With a type but no OptionInformations rows, one "No Options Configured" row appears.
        /// Otherwise the branch matching the exact type string runs, and a type such as "iprange"
        /// that matches no branch writes nothing between the table tags.
        /// </summary>
        private void __RenderfrmEditIpRangeSchedule(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {

	this.__PageInspector_EndRenderTracing(new object[] {
				__w});
	this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				721, 
				75, 
				true});
	// The table opens unconditionally, so every branch below writes its rows inside it, and the
	// closing tag is written at the end.
	__w.Write("\r\n    <table class=\"scanschedule\" style=\"height:100%; max-width: 250px;\">\r\n");

	this.__PageInspector_EndRenderTracing(new object[] {
				__w});
	this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				796, 
				257, 
				false});
	// The HttpRequest indexer searches the query string, form, cookies and server variables in
	// turn, so "type" can come from any of them.
	if ((this.Request["type"] != null)) {
		if ((this.OptionInformations.Rows.Count > 0)) {
		 // Only the first row supplies the IPrange settings; further rows are not read by this
		 // branch.
		 DataRow	row= this.OptionInformations.Rows[0];

		// String == compares ordinally and case-sensitively, so only the exact spelling "IPrange"
		// selects this branch.
		if ((this.Request["type"] == "IPrange")) {
		this.__PageInspector_EndRenderTracing(new object[] {
				__w});
		this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				1053, 
				133, 
				true});
 __w.Write("\r\n            <tr style=\"float:left; width:100%;\">\r\n                <td class=\"scheduleDay\"></td>\r\n                <td>Ping Timeout: ");
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				1186, 
				39, 
				false});
 // HtmlEncode turns the cell value into text and escapes markup characters. For example, a value
 // of 5<b> would be written as 5&lt;b&gt;.
 __w.Write(HttpUtility.HtmlEncode(row["PingTimeout"]));
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				1225, 
				167, 
				true});
 __w.Write(" seconds</td>\r\n            </tr>\r\n\r\n\r\n                <tr style=\"float:left; width:100%;\">\r\n                    <td class=\"scheduleDay\"></td>\r\n                        ");
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				1392, 
				76, 
				false});

			// The cell must hold a boolean, because a DBNull or another type makes the unboxing
			// cast throw InvalidCastException and stops rendering. True writes the checkbox with
			// checked="checked" and false writes it unchecked. Both versions are disabled, so the
			// user sees the setting but cannot change it.
			if((bool)row["DontPing"])
			{
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				1468, 
				213, 
				true});
 __w.Write("\r\n                            <td><input id=\"noping\" type=\"checkbox\" checked=\"checked\" disabled=\"disabled\"/></td>\r\n                            <td><label for=\"noping\">No Ping</label></td>\r\n                        ");
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				1681, 
				72, 
				false});

			} else
			{
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				1753, 
				198, 
				true});
 __w.Write("\r\n                            <td> <input id=\"noping\" type=\"checkbox\" disabled=\"disabled\"/></td>  \r\n                            <td><label for=\"noping\">No Ping</label></td>\r\n                        ");
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				1951, 
				6, 
				false});

			}
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				1957, 
				171, 
				true});
 __w.Write("\r\n                </tr>\r\n\r\n            \r\n                <tr style=\"float:left; width:100%;\">\r\n                     <td class=\"scheduleDay\"></td>\r\n                        ");
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				2128, 
				83, 
				false});

			// Same pattern as DontPing, keyed on IPIgnoreWindows. The input id nowindows must
			// match its label's for attribute.
			if((bool)row["IPIgnoreWindows"])
			{
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				2211, 
				224, 
				true});
 __w.Write("\r\n                            <td> <input id=\"nowindows\" type=\"checkbox\" checked=\"checked\" disabled=\"disabled\"/></td> \r\n                            <td><label for=\"nowindows\">No Windows</label></td>\r\n                        ");
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				2435, 
				72, 
				false});

			} else
			{
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				2507, 
				205, 
				true});
 __w.Write("\r\n                            <td> <input id=\"nowindows\" type=\"checkbox\" disabled=\"disabled\"/></td>\r\n                            <td><label for=\"nowindows\">No Windows</label></td>\r\n                        ");
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				2712, 
				6, 
				false});

			}
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				2718, 
				157, 
				true});
 __w.Write("\r\n                </tr>\r\n\r\n                <tr style=\"float:left; width:100%;\">\r\n                     <td class=\"scheduleDay\"></td>\r\n                        ");
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				2875, 
				73, 
				false});

			// Same boolean-to-disabled-checkbox pattern for NoSSH, with the same cast precondition
			// on the cell.
			if((bool)row["NoSSH"])
			{
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				2948, 
				211, 
				true});
 __w.Write("\r\n                            <td><input id=\"nossh\" type=\"checkbox\" checked=\"checked\" disabled=\"disabled\"/> </td>\r\n                            <td><label for=\"nossh\">No SSH</label></td>\r\n                        ");
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				3159, 
				72, 
				false});

			} else
			{
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				3231, 
				192, 
				true});
 __w.Write("\r\n                            <td><input id=\"nossh\" type=\"checkbox\" disabled=\"disabled\"/></td>\r\n                            <td><label for=\"nossh\">No SSH</label></td>\r\n                        ");
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				3423, 
				6, 
				false});

			}
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				3429, 
				156, 
				true});
 __w.Write("\r\n                </tr>\r\n\r\n                <tr style=\"float:left; width:100%;\">\r\n                    <td class=\"scheduleDay\"></td>\r\n                        ");
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				3585, 
				80, 
				false});

			// Same pattern for SavePingedIP. The id savepingdid is shared by the input and its
			// label, so renaming one requires renaming the other.
			if((bool)row["SavePingedIP"])
			{
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				3665, 
				230, 
				true});
 __w.Write("\r\n                            <td><input id=\"savepingdid\" type=\"checkbox\" checked=\"checked\" disabled=\"disabled\"/></td>\r\n                            <td><label for=\"savepingdid\">Save Pinged IP</label></td>\r\n                        ");
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				3895, 
				72, 
				false});

			} else
			{
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				3967, 
				212, 
				true});
 __w.Write("\r\n                            <td><input id=\"savepingdid\" type=\"checkbox\" disabled=\"disabled\"/></td>\r\n                            <td><label for=\"savepingdid\">Save Pinged IP</label></td>\r\n                        ");
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				4179, 
				6, 
				false});

			}
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				4185, 
				156, 
				true});
 __w.Write("\r\n                </tr>\r\n\r\n                <tr style=\"float:left; width:100%;\">\r\n                    <td class=\"scheduleDay\"></td>\r\n                        ");
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				4341, 
				88, 
				false});


			// IPIgnoreKnownWindows is displayed under the label "Scan New Windows Only", using the
			// same checked or unchecked disabled checkbox.
			if((bool)row["IPIgnoreKnownWindows"])
			{
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				4429, 
				251, 
				true});
 __w.Write("\r\n                            <td><input id=\"scannewwindowsonly\" type=\"checkbox\" checked=\"checked\" disabled=\"disabled\"/></td>\r\n                            <td><label for=\"scannewwindowsonly\">Scan New Windows Only</label></td>\r\n                        ");
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				4680, 
				72, 
				false});

			} else
			{
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				4752, 
				235, 
				true});
 __w.Write("\r\n                            <td><input id=\"scannewwindowsonly\" type=\"checkbox\" disabled=\"disabled\"/></td>\r\n                            <td><label for=\"scannewwindowsonly\">Scan New Windows Only</label></td>  \r\n                        ");
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				4987, 
				6, 
				false});

			}
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				4993, 
				167, 
				true});
 __w.Write("\r\n                </tr>\r\n\r\n                <tr style=\"float:left; width:100%;\">\r\n                    <td class=\"scheduleDay\"></td>\r\n                    <td> SSH Port: ");
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				5160, 
				35, 
				false});
 // The SSH and SIP ports are written as encoded text from the first row. These cells are not cast,
 // so a value of any type prints.
 __w.Write(HttpUtility.HtmlEncode(row["SSHPort"]));
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				5195, 
				184, 
				true});
 __w.Write("</td>\r\n                </tr>\r\n            \r\n                <tr style=\"float:left; width:100%;\">\r\n                    <td class=\"scheduleDay\"></td>\r\n                    <td> SIP Port: ");
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				5379, 
				35, 
				false});
 __w.Write(HttpUtility.HtmlEncode(row["SIPPort"]));
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				5414, 
				42, 
				true});
 __w.Write("</td>\r\n                </tr>\r\n            ");
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				5456, 
				80, 
				false});
 } 
		// This test is separate from the IPrange test, but because the type has only one value, at
		// most one of the three branches writes output.
		if((this.Request["type"] == "AssetGroup"))
        {
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				5536, 
				95, 
				true});
 __w.Write("\r\n                <tr>\r\n                    <td class=\"scheduleDay\"></td>\r\n                    ");
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				5631, 
				67, 
				false});
 
                    // Reads OptionInformations.Rows[0] directly, which is the same row held in
                    // row, and carries the same boolean-cast precondition. Unlike the IPrange
                    // checkboxes, this one has no id and no label element.
                    if((bool)OptionInformations.Rows[0]["DNS"])
                          {
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				5698, 
				168, 
				true});
 __w.Write("\r\n                        <td> <input type=\"checkbox\" checked=\"checked\" disabled=\"disabled\"/> </td>\r\n                        <td>Use DNS Name</td>\r\n                    ");
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				5866, 
				64, 
				false});
 }else
                         {
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				5930, 
				149, 
				true});
 __w.Write("\r\n                        <td> <input type=\"checkbox\" disabled=\"disabled\"/></td>\r\n                        <td>Use DNS Name</td>\r\n                    ");
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				6079, 
				6, 
				false});
 }
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				6085, 
				37, 
				true});
 __w.Write("\r\n                </tr>\r\n            ");
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				6122, 
				273, 
				false});
 }
		// Writes one OU filter row per OptionInformations row, then one site filter row per
		// SiteInformation row. For example, 2 option rows and 3 site rows give 5 table rows, with
		// the OU rows first.
		if((this.Request["type"] == "ActiveScanning"))
        {
			if((this.OptionInformations.Rows.Count > 0))
			{
// Each option row gets its own table row; the OU cell is HTML-encoded like the other values.
foreach (DataRow OptionInformationrow in this.OptionInformations.Rows){
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				6395, 
				151, 
				true});
 __w.Write("\r\n                <tr>\r\n                    <td class=\"scheduleDay\"></td>\r\n                        <td> OU Filter:  </td>\r\n                        <td>");
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				6546, 
				19, 
				false});
 __w.Write(HttpUtility.HtmlEncode(OptionInformationrow["OU"]));
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				6565, 
				54, 
				true});
 __w.Write("</td>\r\n                </tr>\r\n                        ");
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				6619, 
				203, 
				false});
 
            }
			}
                    // SiteInformation is read only on this ActiveScanning path, and only after
                    // OptionInformations was found to have rows. If it is empty, only the OU rows
                    // appear.
                    if((this.SiteInformation.Rows.Count > 0))
			{
foreach (DataRow SiteInformationrow in this.SiteInformation.Rows){
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				6822, 
				153, 
				true});
 __w.Write("\r\n                <tr>\r\n                    <td class=\"scheduleDay\"></td>\r\n                        <td> Site Filter:  </td>\r\n                        <td>");
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				6975, 
				23, 
				false});
 // The Sitename cell is HTML-encoded, so a name like A&B is written as A&amp;B.
 __w.Write(HttpUtility.HtmlEncode(SiteInformationrow["Sitename"]));
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				6998, 
				54, 
				true});
 __w.Write("</td>\r\n                </tr>\r\n                        ");
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				7052, 
				84, 
				false});
 
            }
			}
        }
     }else
        {
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				7136, 
				72, 
				true});
 // Shown when a type was supplied but OptionInformations has no rows. When no type is supplied,
 // this row is skipped as well.
 __w.Write("\r\n    <tr style=\"height:28px;\"><td>No Options Configured</td></tr>\r\n    ");
__PageInspector_EndRenderTracing(new object[] {
				__w});
__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				7208, 
				13, 
				false});
 
        }
	}
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				7221, 
				20, 
				true});
 // Closes the table for every request, whichever branch ran above.
 __w.Write("\r\n    </table>\r\n  \r\n");
this.__PageInspector_EndRenderTracing(new object[] {
				__w});
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				7241, 
				7, 
				false});
    }
        
        #line default
        #line hidden
        
        #line 361 "ShowOptions.aspx"
        /// <summary>
        /// These static initializers resolve the three helper methods once, when the type is first
        /// used and before any constructor runs. Every request then reuses the same MethodInfo
        /// values, which may be null.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = scanning_scanningmethods_showoptions_aspx.__PageInspector_LoadHelper("SetTraceData");
        
        #line default
        #line hidden
        
        #line 361 "ShowOptions.aspx"
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = scanning_scanningmethods_showoptions_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        #line default
        #line hidden
        
        #line 361 "ShowOptions.aspx"
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = scanning_scanningmethods_showoptions_aspx.__PageInspector_LoadHelper("EndRenderTracing");
        
        #line default
        #line hidden
        
        /// <summary>
        /// Applies the page directives to the page instance, then attaches the single form as its
        /// only parsed child. It also sets __Render__control1 as the page's render callback.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(scanning_scanningmethods_showoptions_aspx __ctrl) {
            
            #line 1 "ShowOptions.aspx"
            __ctrl.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            #line 5 "ShowOptions.aspx"
            // With view state disabled, nothing from earlier requests is restored; each render
            // works only from the current request and the data tables.
            __ctrl.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 6 "ShowOptions.aspx"
            // Event validation is turned off, so postback event arguments are not checked against
            // the values rendered earlier.
            __ctrl.EnableEventValidation = false;
            
            #line default
            #line hidden
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.__BuildControlfrmEditIpRangeSchedule();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // AddParsedSubObject places the form at Controls[0], the index that __Render__control1
            // relies on when it renders the form.
            @__parser.AddParsedSubObject(@__ctrl1);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }

        /// <summary>
        /// Runs base setup and builds the control tree. It then registers the shared markup and
        /// code-behind file dependencies on this instance and turns on request validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.scanning_scanningmethods_showoptions_aspx.__fileDependencies);
            // ValidateInput marks the request collections for validation. Reading a value that
            // contains markup-like input, such as Request["type"] during render, then throws
            // HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Page-level render callback. It sets no-cache headers, then writes a script that calls
        /// LSTimePicker on elements with class time and a style that removes td borders inside
        /// .scanschedule. Finally it renders Controls[0], the form built in __BuildControlTree.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 397 "ShowOptions.aspx"
this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				397, 
				119, 
				false});
            
            #line default
            #line hidden
            
            #line 398 "ShowOptions.aspx"
            this.Response.CacheControl = "no-cache";
            
            #line default
            #line hidden
            
            #line 399 "ShowOptions.aspx"
            this.Response.AddHeader("Pragma", "no-cache");
            
            #line default
            #line hidden
            
            #line 400 "ShowOptions.aspx"
            // HttpResponse.Expires is in minutes, so -1 marks the response as already expired when
            // it is sent.
            this.Response.Expires = -1;
            
            #line default
            #line hidden

			this.__PageInspector_EndRenderTracing(new object[] {
				__w});
			this.__PageInspector_BeginRenderTracing(new object[] {
				__w, 
				"/Scanning/ScanningMethods/ShowOptions.aspx", 
				516, 
				156, 
				true});
 // The script and style are written before the form, so the table markup that follows appears
 // after them in the response.
 __w.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(\'.time\').LSTimePicker();\r\n</script>\r\n<style type=\"text/css\">\r\n     .scanschedule td{ border: none;}\r\n</style>\r\n\r\n");
			this.__PageInspector_EndRenderTracing(new object[] {
				__w});

            
            #line 401 "ShowOptions.aspx"
             
            
            #line default
            #line hidden
            // Controls[0] is the form. If another child were added to the page ahead of it, this
            // index would render the wrong control.
            parameterContainer.Controls[0].RenderControl(__w);
        }
        
        /// <summary>
        /// Returns a fixed value for this page type; every instance returns the same number.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -930418485;
        }
        
        /// <summary>
        /// Delegates to Page.ProcessRequest, which runs the page lifecycle, including
        /// FrameworkInitialize and both render callbacks.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
