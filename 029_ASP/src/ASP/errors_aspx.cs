/*
 * Renders an asset's error list into the "assetdetail" region of the asset.master layout. On first
 * construction the page loads a string resource and a file dependency list into static fields
 * shared by all instances. FrameworkInitialize then points at that resource, builds the control
 * tree with two content templates, and asks for input validation. At render time the "assetdetail"
 * content calls __RenderContent2. That method calls GARTATRO.General.CheckWebsiteAccess, runs the
 * stored procedure "web50errors" with the request's assetid, and writes one table row per returned
 * record, then a help link. Each written segment is wrapped in optional tracing calls that do
 * nothing when the tracing helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// The page derives from GARTATRO.NoViewStatePage and implements IReadOnlySessionState, so
    /// ASP.NET gives it session state in read-only mode.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class errors_aspx : global::GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
        
        
        /// <summary>
        /// Set after the first constructor run, so the resource read and the dependency list happen
        /// once per type rather than once per request.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's string resource. FrameworkInitialize passes it to
        /// SetStringResourcePointer, and WriteUTF8ResourceString in __RenderContent2 later reads a
        /// block of markup from it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of this page and both master pages with their code files, registered on
        /// each response through AddWrappedFileDependencies.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// The virtual path is set on every instance. The static resource and dependency setup runs
        /// only while __initialized is false, and it covers this page plus asset.master,
        /// main.master and their .cs files.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public errors_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/errors.aspx";
            if ((global::ASP.errors_aspx.@__initialized == false)) {
                global::ASP.errors_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[5];
                dependencies[0] = "~/errors.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                global::ASP.errors_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.errors_aspx.@__initialized = true;
            }
            // Runs for every instance, not just the first, and sets the script timeout in seconds
            // on the Server object.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Casts the context's profile, and the cast throws InvalidCastException if the profile is
        /// not a DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops ASP.NET from wiring page events by method name, so a method such
        /// as Page_Load here would not be called automatically.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Typed access to the running application object; the cast throws if the application
        /// instance is not ASP.global_asax.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Builds the "assethead" content region registered in __BuildControlTree. Its body is
        /// empty, so that region gets no controls or markup from this page.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent3(global::System.Web.UI.Control @__ctrl) {
        }
        
        /// <summary>
        /// Resolves the tracing helper type by its assembly-qualified name with throwOnError and
        /// ignoreCase both false, so a missing assembly yields null instead of an exception. The
        /// named public method is then looked up, and null is returned if either step finds
        /// nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpers;
            helpers = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, Pu" +
                    "blicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpers != null)) {
                return helpers.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the static begin helper with the caller's array. When the helper was not found
        /// the call does nothing, so the written HTML is the same either way.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.errors_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.errors_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the segment opened by the latest begin call. Like the begin call, it does nothing
        /// without the helper.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.errors_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.errors_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Both method handles are resolved once, when the type is initialized, and shared by every
        /// instance.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = global::ASP.errors_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = global::ASP.errors_aspx.__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Instead of adding child controls, this gives the "assetdetail" content control a render
        /// delegate, so all of its output comes from __RenderContent2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the error table. The begin and end tracing calls always pair up. Begin takes the
        /// writer, the page path, two integers and a flag; in this method the flag is true where
        /// literal markup is written and false around code. Any added branch must keep exactly one
        /// end call for each begin on every path, as the if block and the try/catch below do.
        /// </summary>
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            System.Data.DataTable errors;
            int k;
            object[] parameters;
            object[] parameters1;
            object[] parameters2;
            object[] parameters3;
            object[] parameters4;
            object[] parameters5;
            object[] parameters6;
            object[] parameters7;


            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/errors.aspx";
            parameters[2] = 475;
            parameters[3] = 2;
            parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters);
            @__w.Write("\r\n");
            parameters = new object[1];
            parameters[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/errors.aspx";
            parameters[2] = 477;
            parameters[3] = 161;
            parameters[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters);
            // Runs before the database query and before any table markup is written, so it takes
            // effect ahead of all data output.
            GARTATRO.General.CheckWebsiteAccess();
            string procedureName;
            bool isStoredProcedure;
            System.Data.IDbDataParameter[] dbParameters;
            dbParameters = new System.Data.IDbDataParameter[1];
            // Request["assetid"] looks the key up across the request collections. The value goes
            // in as the bound parameter @AssetID rather than being joined into the procedure text.
            dbParameters[0] = GARTATRO.DB.NewDBParameter("@AssetID", this.Request["assetid"]);
            procedureName = "web50errors";
            isStoredProcedure = true;
            // ExecuteObject is called with the stored-procedure flag set, and its DataTable drives
            // the loop below. An empty table yields only the table frame and the help link.
            errors = GARTATRO.DB.ExecuteObject(procedureName, isStoredProcedure, dbParameters);
            parameters = new object[1];
            parameters[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/errors.aspx";
            parameters[2] = 638;
            parameters[3] = 196;
            parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters);
            // Opens the outer bordered table and the inner white table that holds one row per
            // error.
            @__w.Write("\r\n  <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" class=\"boxg\">\r\n    <" +
                    "tr>\r\n      <td><table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" bgcolo" +
                    "r=\"#FFFFFF\" >\r\n          ");
            parameters = new object[1];
            parameters[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/errors.aspx";
            parameters[2] = 834;
            parameters[3] = 17;
            parameters[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters);
            // k counts the rows written so far and drives the row striping.
            k = 0;
            parameters = new object[1];
            parameters[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/errors.aspx";
            parameters[2] = 851;
            parameters[3] = 376;
            parameters[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters);
            // Writes a stored block of markup from the string resource set up in
            // FrameworkInitialize. It sits between the inner table opening and the first data row.
            this.WriteUTF8ResourceString(@__w, 827, 376, true);
            parameters = new object[1];
            parameters[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/errors.aspx";
            parameters[2] = 1227;
            parameters[3] = 57;
            parameters[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters);
            // Each record becomes one row with six cells: an error icon, ErrorMsg, CFGname,
            // Errortext, the Lastchanged time and a full-width spacer.
            foreach (System.Data.DataRow row in errors.Rows) {
                parameters = new object[1];
                parameters[0] = @__w;
                this.__PageInspector_EndRenderTracing(parameters);
                parameters = new object[5];
                parameters[0] = @__w;
                parameters[1] = "/errors.aspx";
                parameters[2] = 1284;
                parameters[3] = 16;
                parameters[4] = true;
                this.__PageInspector_BeginRenderTracing(parameters);
                @__w.Write("\r\n          <tr ");
                parameters = new object[1];
                parameters[0] = @__w;
                this.__PageInspector_EndRenderTracing(parameters);
                parameters = new object[5];
                parameters[0] = @__w;
                parameters[1] = "/errors.aspx";
                parameters[2] = 1300;
                parameters[3] = 38;
                parameters[4] = false;
                this.__PageInspector_BeginRenderTracing(parameters);
                // k is 0 for the first row, so rows 1, 3 and 5 (k = 0, 2, 4) get class="ne". Rows
                // 2 and 4 get no class attribute, leaving "<tr >".
                if ((k % 2 == 0)) {
                    parameters = new object[1];
                    parameters[0] = @__w;
                    this.__PageInspector_EndRenderTracing(parameters);
                    parameters1 = new object[5];
                    parameters1[0] = @__w;
                    parameters1[1] = "/errors.aspx";
                    parameters1[2] = 1338;
                    parameters1[3] = 10;
                    parameters1[4] = true;
                    this.__PageInspector_BeginRenderTracing(parameters1);
                    @__w.Write("class=\"ne\"");
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.__PageInspector_EndRenderTracing(parameters2);
                    parameters3 = new object[5];
                    parameters3[0] = @__w;
                    parameters3[1] = "/errors.aspx";
                    parameters3[2] = 1348;
                    parameters3[3] = 6;
                    parameters3[4] = false;
                    this.__PageInspector_BeginRenderTracing(parameters3);
                }
                parameters = new object[1];
                parameters[0] = @__w;
                this.__PageInspector_EndRenderTracing(parameters);
                parameters4 = new object[5];
                parameters4[0] = @__w;
                parameters4[1] = "/errors.aspx";
                parameters4[2] = 1354;
                parameters4[3] = 87;
                parameters4[4] = true;
                this.__PageInspector_BeginRenderTracing(parameters4);
                // Closes the tr tag started before the striping test and opens the icon cell. The
                // image path is completed by the prefix and file name written next.
                @__w.Write(">\r\n            <td width=\"16\" align=\"center\" valign=\"middle\" class=\"sti" +
                        "ppel\"><img src=\"");
                parameters = new object[1];
                parameters[0] = @__w;
                this.__PageInspector_EndRenderTracing(parameters);
                parameters = new object[5];
                parameters[0] = @__w;
                parameters[1] = "/errors.aspx";
                parameters[2] = 1441;
                parameters[3] = 25;
                parameters[4] = false;
                this.__PageInspector_BeginRenderTracing(parameters);
                // The prefix is written unencoded, directly before the relative path
                // images/everror.png.
                @__w.Write(GARTATRO.General.PathPrefix());
                parameters = new object[1];
                parameters[0] = @__w;
                this.__PageInspector_EndRenderTracing(parameters);
                parameters5 = new object[5];
                parameters5[0] = @__w;
                parameters5[1] = "/errors.aspx";
                parameters5[2] = 1466;
                parameters5[3] = 131;
                parameters5[4] = true;
                this.__PageInspector_BeginRenderTracing(parameters5);
                @__w.Write("images/everror.png\" width=\"16\" height=\"16\"  /></td>\r\n            <td align=" +
                        "\"left\" class=\"stippel rred\" style=\"white-space: nowrap\">");
                parameters = new object[1];
                parameters[0] = @__w;
                this.__PageInspector_EndRenderTracing(parameters);
                parameters = new object[5];
                parameters[0] = @__w;
                parameters[1] = "/errors.aspx";
                parameters[2] = 1597;
                parameters[3] = 24;
                parameters[4] = false;
                this.__PageInspector_BeginRenderTracing(parameters);
                // Field values are HTML-encoded before output. ErrorMsg and Errortext are passed
                // as objects, while CFGname is converted to a string first, which gives an empty
                // string for a DBNull value.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["ErrorMsg"]));
                parameters = new object[1];
                parameters[0] = @__w;
                this.__PageInspector_EndRenderTracing(parameters);
                parameters6 = new object[5];
                parameters6[0] = @__w;
                parameters6[1] = "/errors.aspx";
                parameters6[2] = 1621;
                parameters6[3] = 76;
                parameters6[4] = true;
                this.__PageInspector_BeginRenderTracing(parameters6);
                @__w.Write("</td>\r\n            <td align=\"left\" class=\"lef\" style=\"white-space: nowrap" +
                        "\">");
                parameters = new object[1];
                parameters[0] = @__w;
                this.__PageInspector_EndRenderTracing(parameters);
                parameters = new object[5];
                parameters[0] = @__w;
                parameters[1] = "/errors.aspx";
                parameters[2] = 1697;
                parameters[3] = 34;
                parameters[4] = false;
                this.__PageInspector_BeginRenderTracing(parameters);
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["CFGname"].ToString()));
                parameters = new object[1];
                parameters[0] = @__w;
                this.__PageInspector_EndRenderTracing(parameters);
                parameters7 = new object[5];
                parameters7[0] = @__w;
                parameters7[1] = "/errors.aspx";
                parameters7[2] = 1731;
                parameters7[3] = 69;
                parameters7[4] = true;
                this.__PageInspector_BeginRenderTracing(parameters7);
                @__w.Write("</td>\r\n            <td class=\"lef rred\" style=\"white-space: nowrap\" >");
                parameters = new object[1];
                parameters[0] = @__w;
                this.__PageInspector_EndRenderTracing(parameters);
                parameters = new object[5];
                parameters[0] = @__w;
                parameters[1] = "/errors.aspx";
                parameters[2] = 1800;
                parameters[3] = 25;
                parameters[4] = false;
                this.__PageInspector_BeginRenderTracing(parameters);
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Errortext"]));
                parameters = new object[1];
                parameters[0] = @__w;
                this.__PageInspector_EndRenderTracing(parameters);
                parameters = new object[5];
                parameters[0] = @__w;
                parameters[1] = "/errors.aspx";
                parameters[2] = 1825;
                parameters[3] = 78;
                parameters[4] = true;
                this.__PageInspector_BeginRenderTracing(parameters);
                @__w.Write("</td>\r\n            <td align=\"right\" class=\"left\" style=\"white-space" +
                        ": nowrap\">");
                parameters = new object[1];
                parameters[0] = @__w;
                this.__PageInspector_EndRenderTracing(parameters);
                parameters = new object[5];
                parameters[0] = @__w;
                parameters[1] = "/errors.aspx";
                parameters[2] = 1903;
                parameters[3] = 53;
                parameters[4] = false;
                this.__PageInspector_BeginRenderTracing(parameters);
                // The date output is guarded. If Lastchanged is DBNull or not a DateTime, the cast
                // throws InvalidCastException, and the catch writes a non-breaking space instead.
                // Any exception from User.Current() or the format pattern ends up there too.
                // Because the write happens only after the string is fully built, a failure leaves
                // no partial date in the cell.
                try {
                    parameters = new object[1];
                    parameters[0] = @__w;
                    this.__PageInspector_EndRenderTracing(parameters);
                    parameters1 = new object[5];
                    parameters1[0] = @__w;
                    parameters1[1] = "/errors.aspx";
                    parameters1[2] = 1987;
                    parameters1[3] = 110;
                    parameters1[4] = false;
                    this.__PageInspector_BeginRenderTracing(parameters1);
                    // Formats with the current user's DateFormatTime pattern under the invariant
                    // culture, so month names and separators do not follow the thread's culture.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(((DateTime)(row["Lastchanged"])).ToString(GARTATRO.User.Current().@DateFormatTime, global::System.Globalization.CultureInfo.InvariantCulture)));
                    parameters1 = new object[1];
                    parameters1[0] = @__w;
                    this.__PageInspector_EndRenderTracing(parameters1);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/errors.aspx";
                    parameters2[2] = 2097;
                    parameters2[3] = 16;
                    parameters2[4] = true;
                    this.__PageInspector_BeginRenderTracing(parameters2);
                    @__w.Write("\r\n              ");
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.__PageInspector_EndRenderTracing(parameters2);
                    parameters3 = new object[5];
                    parameters3[0] = @__w;
                    parameters3[1] = "/errors.aspx";
                    parameters3[2] = 2113;
                    parameters3[3] = 55;
                    parameters3[4] = false;
                    this.__PageInspector_BeginRenderTracing(parameters3);
                }
                catch {
                    // The begin call made just before a failed write is still open, so the catch
                    // starts with an end call to keep the pairs balanced.
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.__PageInspector_EndRenderTracing(parameters2);
                    parameters4 = new object[5];
                    parameters4[0] = @__w;
                    parameters4[1] = "/errors.aspx";
                    parameters4[2] = 2168;
                    parameters4[3] = 38;
                    parameters4[4] = true;
                    this.__PageInspector_BeginRenderTracing(parameters4);
                    @__w.Write("\r\n              &nbsp;\r\n              ");
                    parameters3 = new object[1];
                    parameters3[0] = @__w;
                    this.__PageInspector_EndRenderTracing(parameters3);
                    parameters5 = new object[5];
                    parameters5[0] = @__w;
                    parameters5[1] = "/errors.aspx";
                    parameters5[2] = 2206;
                    parameters5[3] = 7;
                    parameters5[4] = false;
                    this.__PageInspector_BeginRenderTracing(parameters5);
                }
                parameters3 = new object[1];
                parameters3[0] = @__w;
                this.__PageInspector_EndRenderTracing(parameters3);
                parameters6 = new object[5];
                parameters6[0] = @__w;
                parameters6[1] = "/errors.aspx";
                parameters6[2] = 2213;
                parameters6[3] = 102;
                parameters6[4] = true;
                this.__PageInspector_BeginRenderTracing(parameters6);
                // Ends the date cell, adds a spacer cell that takes the remaining width, and
                // closes the row.
                @__w.Write("</td>\r\n            <td align=\"right\" class=\"lef\" width=\"100%\">&nbsp;</td>" +
                        "\r\n          </tr>\r\n          ");
                parameters4 = new object[1];
                parameters4[0] = @__w;
                this.__PageInspector_EndRenderTracing(parameters4);
                parameters7 = new object[5];
                parameters7[0] = @__w;
                parameters7[1] = "/errors.aspx";
                parameters7[2] = 2315;
                parameters7[3] = 22;
                parameters7[4] = false;
                this.__PageInspector_BeginRenderTracing(parameters7);
                // Incremented last in the loop body, so the next row's striping test sees how many
                // rows are already written.
                k++;
            }
            parameters5 = new object[1];
            parameters5[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters5);
            parameters6 = new object[5];
            parameters6[0] = @__w;
            parameters6[1] = "/errors.aspx";
            parameters6[2] = 2337;
            parameters6[3] = 145;
            parameters6[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters6);
            // After the last row, closes both tables and opens a separate left-aligned table for
            // the help link.
            @__w.Write("\r\n        </table></td>\r\n    </tr>\r\n  </table>\r\n  <table border=\"0\" align=\"l" +
                    "eft\" cellpadding=\"4\" cellspacing=\"4\">\r\n    <tr>\r\n      <td><img src=\"");
            parameters6 = new object[1];
            parameters6[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters6);
            parameters7 = new object[5];
            parameters7[0] = @__w;
            parameters7[1] = "/errors.aspx";
            parameters7[2] = 2482;
            parameters7[3] = 25;
            parameters7[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters7);
            @__w.Write(GARTATRO.General.PathPrefix());
            parameters7 = new object[1];
            parameters7[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters7);
            parameters7 = new object[5];
            parameters7[0] = @__w;
            parameters7[1] = "/errors.aspx";
            parameters7[2] = 2507;
            parameters7[3] = 239;
            parameters7[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters7);
            // Writes a hand icon and a fixed link to a troubleshooting guide, whether or not any
            // errors were found.
            @__w.Write("images/hand.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> <a href=\"http://ww" +
                    "w.vendor.example/kb/troubleshooting-guide.aspx\" class=\"redlink\">Find solutions" +
                    " to common problems in the troubleshooting guide</a></td>\r\n    </tr>\r\n  </table" +
                    ">\r\n");
            parameters7 = new object[1];
            parameters7[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters7);
        }
        
        /// <summary>
        /// Sets the response to UTF-8 HTML with view state and event validation off and selects
        /// asset.master as the master page. It then registers the two content templates by region
        /// name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.errors_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            @__ctrl.MasterPageFile = "asset.master";
            this.InitializeCulture();
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent3)));
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // These two literal newlines are the page's own top-level content, outside both
            // content regions.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The resource pointer must be set before the control tree is built and rendered,
            // because __RenderContent2 reads from it through WriteUTF8ResourceString.
            this.SetStringResourcePointer(global::ASP.errors_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
			this.AddWrappedFileDependencies(global::ASP.errors_aspx.@__fileDependencies);
            // Marks the request collections for validation. Later reads such as Request["assetid"]
            // in __RenderContent2 are then checked and can throw HttpRequestValidationException
            // for input that looks dangerous.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a constant, so every instance of this page type reports the same hash code.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1359346440;
        }
        
        /// <summary>
        /// Passes the request straight to the base page pipeline, which calls FrameworkInitialize
        /// and later renders the content regions.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
