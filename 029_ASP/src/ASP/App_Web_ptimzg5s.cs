/*
 * Renders the asset deployments page as a table of deployment records inside the "assetdetail"
 * content area of the asset.master master page. The first page instance loads a shared string
 * resource and a list of file dependencies into static fields, and FrameworkInitialize then points
 * each page at that resource, builds its control tree and registers the dependencies. The content
 * area's markup is produced by one render delegate that writes fixed markup blocks from the
 * resource, followed by one table row per record in the Deployments table from the base class.
 * Each write is wrapped in Page Inspector tracing calls, which do nothing when the tracing
 * assembly can't be loaded. A second partial class, asset, declares a set of public DataTable
 * fields that each start empty, along with typed accessors for the profile, the application
 * instance and the master page.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using GARTATRO;
    
    
    /// <summary>
    ///assetdeployments_aspx 的代码隐藏类。
    ///</summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class assetdeployments_aspx : AssetDeployments_CodeBehind, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor that runs, after both static objects below have been
        /// filled, so later instances skip the loading step and reuse them.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Shared string resource read once by the first instance; FrameworkInitialize passes it to
        /// SetStringResourcePointer so that WriteUTF8ResourceString can copy fixed markup out of
        /// it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the six dependency paths, built once and added to every instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        ///assetdeployments_aspx - 页“/AssetDeployments.aspx”的代码隐藏类。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public assetdeployments_aspx() {
            // Set before the first-instance check so that every instance has its app-relative
            // path, whether or not it performs the loading.
            this.AppRelativeVirtualPath = "~/AssetDeployments.aspx";
            if ((global::ASP.assetdeployments_aspx.@__initialized == false)) {
                // ReadStringResource runs on the current instance, so the shared resource comes
                // from whichever page instance is created first.
                global::ASP.assetdeployments_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                // The list holds the page, its code-behind file, and both master pages with their
                // code-behind files, so the page depends on all six.
                dependencies = new string[6];
                dependencies[0] = "~/AssetDeployments.aspx";
                dependencies[1] = "~/AssetDeployments.aspx.cs";
                dependencies[2] = "~/asset.master";
                dependencies[3] = "~/asset.master.cs";
                dependencies[4] = "~/main.master";
                dependencies[5] = "~/main.master.cs";
                global::ASP.assetdeployments_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.assetdeployments_aspx.@__initialized = true;
            }
            // Runs on every instance, not only the first; HttpServerUtility.ScriptTimeout is
            // measured in seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            // The content area is filled by a render delegate instead of child controls, so it
            // contains no server controls of its own.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Every BeginRenderTracing call is matched by the next EndRenderTracing call, and this
            // pairing has to hold across the loop below.
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        @"/AssetDeployments.aspx",
                        ((int)(381)),
                        ((int)(1155)),
                        true});
            // Writes the fixed opening markup of the deployments section, copied from the string
            // resource that FrameworkInitialize attached.
            this.WriteUTF8ResourceString(@__w, 1647, 1155, true);
            this.@__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // This Begin is closed by the first End inside the loop, or by the End after the loop
            // when Deployments has no rows.
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        @"/AssetDeployments.aspx",
                        ((int)(1536)),
                        ((int)(54)),
                        false});

            // Each DataRow becomes one table row. With zero rows, only the closing table and div
            // markup is written after the opening block.
            foreach(DataRow dr in Deployments.Rows)
            {
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(1590)),
                            ((int)(26)),
                            true});
                @__w.Write("\r\n                    <tr ");
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(1616)),
                            ((int)(98)),
                            false});
                // Boolean.Parse accepts only "True" or "False" text, ignoring case and surrounding
                // whitespace, and throws FormatException on anything else, so a row with a missing
                // or non-boolean Success value stops the render here.
                if (!Boolean.Parse(dr["Success"].ToString())) {
                    // A failed deployment adds a red inline style to the <tr> tag. This attribute
                    // text goes through Response rather than through the writer __w.
                    Response.Write("style='color:red'");
                }
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(1714)),
                            ((int)(52)),
                            true});
                @__w.Write(">\r\n                        <td class=\"stippel\"><img ");
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(1766)),
                            ((int)(253)),
                            false});
                // Success is parsed a second time here to choose the status image: a tick at 14px
                // wide for success, and a minus at 10px wide otherwise.
                if (Boolean.Parse(dr["Success"].ToString()))
                {
                    Response.Write("src='images/tick.png' style='margin: auto; display: block; width: 14px'");
                } else {
                    Response.Write("src='images/minus.png' style='margin: auto; display: block; width: 10px;'");
                }
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2019)),
                            ((int)(83)),
                            true});
                @__w.Write("/></td>\r\n                        <td class=\"lef\" style=\"white-space: nowrap\"><span>");
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2102)),
                            ((int)(79)),
                            false});
                // The unboxing cast throws InvalidCastException if Added does not hold a DateTime
                // (for example DBNull). The value is formatted with the pattern in
                // User.Current().DateFormatTime.
                @__w.Write(((DateTime)dr["Added"]).ToString(GARTATRO.User.Current().DateFormatTime));
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2181)),
                            ((int)(125)),
                            true});
                // Starts the link cell, whose href ends with the package ID written next.
                @__w.Write("</span></td>\r\n                        <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"deployment/default.aspx?packageID=");
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2306)),
                            ((int)(28)),
                            false});
                // Write(object) writes the string form of PackageID straight into the query string
                // of the link.
                @__w.Write(dr["PackageID"]);
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2334)),
                            ((int)(29)),
                            true});
                @__w.Write("\" class=\"darkBlueText\"><span>");
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2363)),
                            ((int)(30)),
                            false});
                // Text columns pass through HtmlEncode, so characters such as < or & in package
                // names, executors, messages or codes show up as text rather than markup.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["PackageName"]));
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2393)),
                            ((int)(92)),
                            true});
                @__w.Write("</span></a></td>\r\n                        <td class=\"lef\" style=\"white-space: nowrap\"><span>");
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2485)),
                            ((int)(27)),
                            false});
                @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Executor"]));
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2512)),
                            ((int)(61)),
                            true});
                @__w.Write("</span></td>\r\n                        <td class=\"lef\" ><span>");
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2573)),
                            ((int)(31)),
                            false});
                @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Errormessage"]));
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2604)),
                            ((int)(88)),
                            true});
                @__w.Write("</span></td>\r\n                        <td class=\"lef\" style=\"white-space: nowrap\"><span>");
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2692)),
                            ((int)(27)),
                            false});
                @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["LastStep"]));
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2719)),
                            ((int)(88)),
                            true});
                @__w.Write("</span></td>\r\n                        <td class=\"lef\" style=\"white-space: nowrap\"><span>");
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2807)),
                            ((int)(28)),
                            false});
                @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Errorcode"]));
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2835)),
                            ((int)(88)),
                            true});
                @__w.Write("</span></td>\r\n                        <td class=\"lef\" style=\"white-space: nowrap\"><span>");
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2923)),
                            ((int)(29)),
                            false});
                @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["ServerName"]));
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(2952)),
                            ((int)(88)),
                            true});
                @__w.Write("</span></td>\r\n                        <td class=\"lef\" style=\"white-space: nowrap\"><span>");
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(3040)),
                            ((int)(26)),
                            false});
                @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Version"]));
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(3066)),
                            ((int)(100)),
                            true});
                // Closes the row with one trailing empty cell, which keeps the column count
                // matching the header markup in the resource.
                @__w.Write("</span></td>\r\n                        <td class=\"lef\"></td>\r\n                    </tr>\r\n            ");
                this.@__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                // The Begin opened at the end of each row is closed by the End at the top of the
                // next iteration, or for the last row by the End after the loop.
                this.@__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            @"/AssetDeployments.aspx",
                            ((int)(3166)),
                            ((int)(6)),
                            false});
            }

            this.@__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        @"/AssetDeployments.aspx",
                        ((int)(3172)),
                        ((int)(36)),
                        true});
            // Closes the table and its surrounding div after all rows have been written.
            @__w.Write("\r\n        </table>    \r\n    </div>\r\n");
            this.@__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            // With throwOnError set to false, Type.GetType returns null when the tracing assembly
            // can't be found. Both helper fields then stay null, and every tracing call does
            // nothing.
            System.Type extensionType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // GetMethod looks up a public method by name only, and also returns null if the type
            // has no method with that name.
            return ((extensionType == null) ? null : extensionType.GetMethod(helperName));
        }
        
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            // The helpers are invoked as static methods with a null target, receiving the writer
            // plus any location arguments in one object array.
            if ((@__PageInspector_BeginRenderTracingMethod != null)) {
                @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((@__PageInspector_EndRenderTracingMethod != null)) {
                @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Static initializers run once per type, before any instance can render, so the lookup
        /// cost is paid once and not on each request.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        ///BuildControlTree - 页“/AssetDeployments.aspx”的控件创建。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.assetdeployments_aspx @__ctrl) {
            // MasterPageFile can only be set up to and during PreInit, and FrameworkInitialize,
            // which calls this method, runs before that stage.
            @__ctrl.MasterPageFile = "asset.master";
            @__ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are both switched off, so postbacks from this page
            // carry no view state and skip event argument checks.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture is called before the content template is added, so the culture is
            // set before any content is built or rendered.
            this.InitializeCulture();
            // The name "assetdetail" must match a ContentPlaceHolder ID in the master page chain,
            // or the master page cannot place this content.
            this.AddContentTemplate(@"assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
        }
        
        /// <summary>
        ///FrameworkInitialize - 用于页“/AssetDeployments.aspx”的控件创建和 XSRF 初始化。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The resource pointer is set before the control tree is built, so the render delegate
            // always has a source for its WriteUTF8ResourceString calls.
            this.SetStringResourcePointer(global::ASP.assetdeployments_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Adds the dependency list that the first instance prepared; it is shared and never
            // rebuilt per request.
            this.AddWrappedFileDependencies(global::ASP.assetdeployments_aspx.@__fileDependencies);
            // ValidateInput turns on validation of Form, QueryString and Cookies, which is checked
            // when each collection is first read. A value that fails the check throws
            // HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant, so every instance of this page type reports the same hash.
            return 1685150878;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Adds no behaviour of its own; all request handling takes place in the base page
            // pipeline.
            base.ProcessRequest(context);
        }
    }
}

public partial class asset: GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Public flag that defaults to false until code sets it.
    /// </summary>
    public bool AssetDashboard;
    
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            // The direct cast throws InvalidCastException if Context.Profile is not a
            // DefaultProfile, and returns null if no profile is present.
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
    protected global::ASP.global_asax ApplicationInstance {
        get {
            // Same casting rule as Profile: it throws if the application instance is not
            // global_asax.
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// Hides the base Master property with a typed version. The cast throws InvalidCastException if
    /// the master is of another type, and returns null when there is no master page.
    /// </summary>
    public new global::ASP.asset_master Master {
        get {
            return ((global::ASP.asset_master)(base.Master));
        }
    }
    
    /// <summary>
    /// Public integer counter that starts at 0.
    /// </summary>
    public int Tel;
    
    /// <summary>
    /// Each DataTable field is created along with the page instance, so it starts with no columns
    /// and no rows rather than null, and each page instance gets its own set.
    /// </summary>
    public System.Data.DataTable DsEvents = new System.Data.DataTable();
    
    public System.Data.DataTable DsEvents1comp = new System.Data.DataTable();
    
    public System.Data.DataTable DsGroups = new System.Data.DataTable();
    
    public System.Data.DataTable DsHyperVGuest = new System.Data.DataTable();
    
    public System.Data.DataTable DsMacPartition = new System.Data.DataTable();
    
    public System.Data.DataTable DsSSHvolumes = new System.Data.DataTable();
    
    public System.Data.DataTable DsWhichHyperVHost = new System.Data.DataTable();
    
    public System.Data.DataTable DsWhichVmwareHost = new System.Data.DataTable();
    
    public System.Data.DataTable DsWarranty = new System.Data.DataTable();
    
    public System.Data.DataTable DsUps = new System.Data.DataTable();
    
    public System.Data.DataTable DsAntivirus = new System.Data.DataTable();
    
    public System.Data.DataTable DsAntivirusSoftware = new System.Data.DataTable();
    
        /// <summary>
        /// Defaults to NumberStyles.None, the zero value of the enum, until it is assigned.
        /// </summary>
        public System.Globalization.NumberStyles numberStyle;
}
