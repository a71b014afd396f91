/*
 * Renders the Mac hardware detail panel for one asset inside the asset master page. The panel has
 * two parts: a fixed set of category links, then the records the database returns for the chosen
 * category. When the control tree is built, __RenderContent2 is registered as the drawing routine
 * for the "assetdetail" placeholder. At render time that routine checks the asset-management
 * permission, builds a query name from the subdet value, runs it with the assetid value and writes
 * HTML directly to the writer. The long value chooses between a stacked view, with one line per
 * field for each record, and a grid, with one column per field and one line per record. Static
 * state is filled once per type: the string resource, the file dependencies and the two tracing
 * method handles, which stay null when the tracing assembly is absent.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Diagnostics;
    using System.Text.RegularExpressions;
    using System.Resources;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Page handler for hardwaremac.aspx. It implements IReadOnlySessionState, so it can read
    /// session values but does not take the exclusive session lock that a writable session would
    /// need. That lets requests from the same session run alongside it.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class hardwaremac_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time static setup in the constructor. It is set to true only after
        /// __stringResource and __fileDependencies are both assigned, so later instances skip
        /// straight past the block and reuse those values.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the result of ReadStringResource from the first construction. FrameworkInitialize
        /// hands it to SetStringResourcePointer on every request.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list built from the page, the two master pages and their
        /// code files. AddWrappedFileDependencies attaches it to each instance in
        /// FrameworkInitialize, so a change to any listed file is tracked as a dependency of this
        /// page.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Sets up each page instance. The app-relative path is assigned on every construction,
        /// while the string resource and dependency list are built only on the first pass through
        /// the static guard. The timeout line runs on every construction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public hardwaremac_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/hardwaremac.aspx";
            // Static setup runs only while the flag is still false. The flag is set at the end,
            // after both statics hold their values.
            if ((hardwaremac_aspx.__initialized == false)) {
                hardwaremac_aspx.__stringResource = this.ReadStringResource();
                // The array length must match the number of entries assigned below: five paths
                // covering this page, asset.master, main.master and their two code files. Adding a
                // dependency means growing the array first, or the new index throws
                // IndexOutOfRangeException.
                dependencies = new string[5];
                dependencies[0] = "~/hardwaremac.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                // The wrapped list is stored once and reused by every instance through
                // FrameworkInitialize. The raw string array is not kept after this point.
                hardwaremac_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                hardwaremac_aspx.__initialized = true;
            }
            // Assigned on every construction, not only the first, so it applies to the Server
            // object of the current request each time a page instance is created.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Casts the context profile to DefaultProfile. If the configured profile is of another
        /// type, reading this property throws InvalidCastException; nothing is cast until the
        /// property is read.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false turns off automatic wiring of handlers that are found only by their
        /// Page_ method names. Any such handler would have to be attached explicitly; this class
        /// attaches none.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Casts the running application object to global_asax. If the application instance is of
        /// another type, reading this property throws InvalidCastException.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Hides the base Master with one typed as asset_master, the file set in
        /// __BuildControlTree. If MasterPageFile were pointed at a master of another type, this
        /// cast would throw on access.
        /// </summary>
        public new ASP.asset_master Master {
            get {
                return ((ASP.asset_master)(base.Master));
            }
        }
        
        /// <summary>
        /// Builds the content for the "assethead" placeholder and adds nothing to it. Because a
        /// content template is still registered for that name, the page supplies an empty region
        /// there rather than leaving the placeholder to the master page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
        }
        
        /// <summary>
        /// Looks up a static helper method by name on the tracing type. GetType is called with
        /// throwOnError false, so a missing assembly or type yields null instead of an exception.
        /// In that case the method returns null. GetMethod also returns null when no public method
        /// has that name, so callers must handle a null result either way.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType(@"Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Starts a tracing span for the next write. It does nothing when the handle is null.
        /// Invoke gets a null target because the helper is static, and the parameter array is
        /// passed through as-is.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((hardwaremac_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                hardwaremac_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the span opened by the matching Begin call. Like Begin, it is a no-op when the
        /// handle could not be loaded. Begin and End calls alternate throughout __RenderContent2.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((hardwaremac_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                hardwaremac_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Builds the "assetdetail" content by registering __RenderContent2 as the render delegate
        /// of the placeholder container, rather than adding child controls. As a result, the
        /// permission check, query and request reads all happen during rendering, not while the
        /// page is loading.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl) {
            // The delegate receives the writer and the container at render time. All of this
            // panel's markup comes from that one call.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        
        /// <summary>
        /// Writes the whole detail panel. The order is: permission check, query, category links,
        /// then either the stacked view, the grid or a "No information found" row. Output goes
        /// straight to the writer as HTML fragments, so each open tag written in one call is closed
        /// in a later call, and the order of writes has to be kept intact.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // counter drives the alternating row class, loopRecord numbers records in the stacked
            // view, iResource_c counts shown cells within one grid line, and sh records a column
            // caption in the grid branch.
            int counter;
            string sh;
            string subdet;
            System.Data.DataTable dtWeb50hwmac;
            int iResource_c;
            int loopRecord;
            // Every literal or expression write below sits between a Begin and End tracing call
            // that carries the writer and the page's virtual path. These calls add nothing to the
            // output, and they do nothing when the tracing helpers were not found.
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    512, 
                    2, 
                    true});
            __w.Write("\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    514, 
                    275, 
                    false});
            // The permission check runs before the query and before any data is written, so only
            // the blank line above has been emitted by the time CheckRoleRedirect handles the
            // user.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
            
            // Starts empty. Only the grid branch assigns sh, once per column in its header loop.
            sh = "";
            // Reads subdet from the request collection, which checks query string, form, cookies
            // and server variables in that order. A missing value gives null.
            subdet = Request["subdet"];
            // Any value that is not made only of ASCII letters and digits is replaced with an
            // empty string. For example, "Display" passes unchanged, while "Disk-1" or "a b"
            // becomes "". Null skips the test and stays null.
            if (subdet != null && !Regex.IsMatch(subdet, "^[A-Za-z0-9]*$")) {
                subdet = "";
            }
            // The query name is "Web50hwmac" followed by the filtered subdet. "Display" gives
            // "Web50hwmacDisplay", and both "" and null give plain "Web50hwmac", because
            // concatenating null in C# adds nothing. The asset id is passed separately as the
            // @assetid parameter and is not built into the name.
            dtWeb50hwmac = GARTATRO.DB.ExecuteObject(("Web50hwmac" + subdet), true, GARTATRO.DB.NewDBParameter("@assetid", Request["assetid"]));
                
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    789, 
                    200, 
                    true});
            // Opens the outer full-width table and the inner table of category links. This outer
            // table stays open until the final write of the method.
            __w.Write("\r\n      <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n  " +
                    "      <tr >\r\n          <td><table border=\"0\" cellpadding=\"2\" cellspacing=\"2" +
                    "\">\r\n            <tr>\r\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    989, 
                    25, 
                    false});
            // PathPrefix is written before every image path on the page, so each icon URL is that
            // prefix followed by "images/...".
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1014, 
                    114, 
                    true});
            // Each link points back to this page with the current AssetID and a fixed subdet, so
            // clicking a category reloads the same page with a different query.
            __w.Write("images/systemproduct.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absb" +
                    "ottom\" /><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1128, 
                    48, 
                    false});
            // The asset id is URL-encoded before it goes into the href, so characters such as & or
            // spaces in the raw request value cannot split or end the query string.
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1176, 
                    38, 
                    true});
            // System opens with long=1, the stacked view. The ampersands are written as &amp;
            // because they sit inside an HTML attribute.
            __w.Write("&amp;subdet=System&amp;long=1\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1214, 
                    35, 
                    false});
            // The class attribute of each link comes from getSubclass, called with the same
            // category word that appears in the link's subdet.
            __w.Write(GARTATRO.General.getSubclass("System"));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1249, 
                    56, 
                    true});
            // Closes the System link and cell, then opens the next cell's image tag.
            __w.Write("\">System hardware</a></td>\r\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1305, 
                    25, 
                    false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1330, 
                    106, 
                    true});
            // The Display link follows the same pattern: icon, AssetID, subdet, long flag, class
            // and label.
            __w.Write("images/video.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />" +
                    "<a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1436, 
                    48, 
                    false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1484, 
                    39, 
                    true});
            // Display also uses long=1 and so opens in the stacked view.
            __w.Write("&amp;subdet=Display&amp;long=1\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1523, 
                    36, 
                    false});
            __w.Write(GARTATRO.General.getSubclass("Display"));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1559, 
                    48, 
                    true});
            // Closes the Display link and opens the cell for Partitions.
            __w.Write("\">Display</a></td>\r\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1607, 
                    25, 
                    false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1632, 
                    114, 
                    true});
            // Partitions uses the diskpartition icon.
            __w.Write("images/diskpartition.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absb" +
                    "ottom\" /><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1746, 
                    48, 
                    false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1794, 
                    45, 
                    true});
            // Diskpartition passes long=0. Only the exact string "1" selects the stacked view, so
            // this category opens in the grid.
            __w.Write("&amp;subdet=Diskpartition&amp;long=0\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1839, 
                    42, 
                    false});
            __w.Write(GARTATRO.General.getSubclass("Diskpartition"));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1881, 
                    51, 
                    true});
            // Closes the Partitions link and opens the Firewire cell.
            __w.Write("\">Partitions</a></td>\r\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1932, 
                    25, 
                    false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    1957, 
                    109, 
                    true});
            __w.Write("images/firewire.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbotto" +
                    "m\" /><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2066, 
                    48, 
                    false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2114, 
                    40, 
                    true});
            // Firewire uses long=1, the stacked view.
            __w.Write("&amp;subdet=Firewire&amp;long=1\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2154, 
                    37, 
                    false});
            __w.Write(GARTATRO.General.getSubclass("Firewire"));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2191, 
                    49, 
                    true});
            // Closes the Firewire link and opens the Network cell.
            __w.Write("\">Firewire</a></td>\r\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2240, 
                    25, 
                    false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2265, 
                    108, 
                    true});
            __w.Write("images/network.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" " +
                    "/><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2373, 
                    48, 
                    false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2421, 
                    28, 
                    true});
            // Network carries no long parameter. Request["long"] is then null, which is not equal
            // to "1", so this category also opens in the grid.
            __w.Write("&amp;subdet=Network\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2449, 
                    36, 
                    false});
            __w.Write(GARTATRO.General.getSubclass("Network"));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2485, 
                    85, 
                    true});
            // Ends the first line of five links and starts a second line of category links.
            __w.Write("\">Network</a></td>\r\n            </tr>\r\n            <tr>\r\n            " +
                    "  <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2570, 
                    25, 
                    false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2595, 
                    106, 
                    true});
            __w.Write("images/macos.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /" +
                    "><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2701, 
                    48, 
                    false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2749, 
                    37, 
                    true});
            // The operating-system link uses subdet MacOS, so its query name becomes
            // "Web50hwmacMacOS", with long=1 for the stacked view.
            __w.Write("&amp;subdet=MacOS&amp;long=1\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2786, 
                    34, 
                    false});
            __w.Write(GARTATRO.General.getSubclass("MacOS"));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2820, 
                    57, 
                    true});
            // Closes the operating-system link and opens the CDrom cell.
            __w.Write("\">Operating system</a></td>\r\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2877, 
                    25, 
                    false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    2902, 
                    106, 
                    true});
            __w.Write("images/cdrom.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /" +
                    "><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3008, 
                    48, 
                    false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3056, 
                    37, 
                    true});
            // Cdrom uses long=1, the stacked view.
            __w.Write("&amp;subdet=Cdrom&amp;long=1\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3093, 
                    34, 
                    false});
            __w.Write(GARTATRO.General.getSubclass("Cdrom"));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3127, 
                    46, 
                    true});
            // Closes the CDrom link and opens the Memory cell.
            __w.Write("\">CDrom</a></td>\r\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3173, 
                    25, 
                    false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3198, 
                    112, 
                    true});
            __w.Write("images/memoryarray.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absb" +
                    "ottom\" /><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3310, 
                    48, 
                    false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3358, 
                    45, 
                    true});
            // Memorydevices passes long=0, so memory opens in the grid like partitions do.
            __w.Write("&amp;subdet=Memorydevices&amp;long=0\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3403, 
                    42, 
                    false});
            __w.Write(GARTATRO.General.getSubclass("Memorydevices"));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3445, 
                    47, 
                    true});
            // Closes the Memory link and opens the Modem cell.
            __w.Write("\">Memory</a></td>\r\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3492, 
                    25, 
                    false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3517, 
                    106, 
                    true});
            __w.Write("images/modem.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />" +
                    "<a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3623, 
                    48, 
                    false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3671, 
                    37, 
                    true});
            // Modem uses long=1, the stacked view.
            __w.Write("&amp;subdet=Modem&amp;long=1\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3708, 
                    34, 
                    false});
            __w.Write(GARTATRO.General.getSubclass("Modem"));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3742, 
                    46, 
                    true});
            // Closes the Modem link and opens the last cell, Network volumes.
            __w.Write("\">Modem</a></td>\r\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3788, 
                    25, 
                    false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3813, 
                    108, 
                    true});
            // Network volumes reuses the network icon, not an icon of its own.
            __w.Write("images/network.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" " +
                    "/><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3921, 
                    48, 
                    false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    3969, 
                    35, 
                    true});
            // NetworkVolumes has no long parameter, so it falls to the grid, like Network.
            __w.Write("&amp;subdet=NetworkVolumes\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    4004, 
                    43, 
                    false});
            __w.Write(GARTATRO.General.getSubclass("NetworkVolumes"));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    4047, 
                    99, 
                    true});
            // Closes the link table and its outer cell and line. The result area that follows is
            // written as further lines of the outer table.
            __w.Write("\">Network volumes</a></td>\r\n            </tr>\r\n          </table></td>\r" +
                    "\n        </tr>\r\n\r\n\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    4146, 
                    134, 
                    false});
            // With no rows, the method writes only the "No information found" line. Otherwise the
            // long value picks the layout.
            if ((dtWeb50hwmac.Rows.Count > 0)) {
                // Reset before either layout. Only the stacked view uses it.
                loopRecord = 0;
                // The value is compared as an exact string, so "1" selects the stacked view and
                // anything else, including "01", "true" or a missing value, selects the grid.
                if ((Request["long"] == "1")) {
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w, 
                            "/hardwaremac.aspx", 
                            4280, 
                            110, 
                            true});
                    // Opens one line and inner table that holds every record of the stacked view.
                    __w.Write("\r\n        <tr>\r\n          <td><table width=\"100%\" border=\"0\" cel" +
                            "lpadding=\"2\" cellspacing=\"0\" >\r\n              ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w, 
                            "/hardwaremac.aspx", 
                            4390, 
                            111, 
                            false});
                    // Each record gets a heading line followed by one line per shown field.
                    foreach (System.Data.DataRow dr_l1 in dtWeb50hwmac.Rows) {
                        // Incremented before any output, so the first record is numbered 1 and the
                        // last equals the row count.
                        loopRecord = (loopRecord + 1);
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w, 
                                "/hardwaremac.aspx", 
                                4501, 
                                166, 
                                true});
                        // The heading cell spans four columns, matching the four cells written for
                        // each field line below. Its top border separates consecutive records.
                        __w.Write("\r\n              <tr>\r\n                <td colspan=\"4\" class=\"mh" +
                                "ead lijntje\" style=\"border-top:1px solid #CCCCCC;\">\r\n             " +
                                "   \r\n                &nbsp;<img src=\"");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w, 
                                "/hardwaremac.aspx", 
                                4667, 
                                25, 
                                false});
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w, 
                                "/hardwaremac.aspx", 
                                4692, 
                                7, 
                                true});
                        // The heading icon path is the prefix, "images/", the subdet value and
                        // ".png". For example, subdet Display gives images/Display.png.
                        __w.Write("images/");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w, 
                                "/hardwaremac.aspx", 
                                4699, 
                                24, 
                                false});
                        // The icon name is read from the request again and HTML-encoded, not taken
                        // from the filtered local subdet. An input that failed the pattern above
                        // still appears here, in encoded form.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(Request["subdet"]));
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w, 
                                "/hardwaremac.aspx", 
                                4723, 
                                32, 
                                true});
                        __w.Write(".png\" align=\"absbottom\" />&nbsp;");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w, 
                                "/hardwaremac.aspx", 
                                4755, 
                                24, 
                                false});
                        // The heading text is the same encoded subdet value, followed by a space
                        // and, when there are several records, the record number.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(Request["subdet"]));
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w, 
                                "/hardwaremac.aspx", 
                                4779, 
                                1, 
                                true});
                        __w.Write(" ");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w, 
                                "/hardwaremac.aspx", 
                                4780, 
                                194, 
                                false});
                        // Numbers appear only when there is more than one row. With three rows the
                        // headings end in 1, 2 and 3; with a single row no number is written.
                        if ((dtWeb50hwmac.Rows.Count > 1)) {
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                    __w, 
                                    "/hardwaremac.aspx", 
                                    4974, 
                                    16, 
                                    false});
                            __w.Write(loopRecord);
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                    __w, 
                                    "/hardwaremac.aspx", 
                                    4990, 
                                    6, 
                                    false});
                        }
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w, 
                                "/hardwaremac.aspx", 
                                4996, 
                                62, 
                                true});
                        // Closes the heading line and opens a new line tag. The field lines that
                        // follow are written after it.
                        __w.Write("</td>\r\n              </tr>\r\n            <tr>\r\n         " +
                                "       ");
                        __PageInspector_EndRenderTracing(new object[] {
                                __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                __w, 
                                "/hardwaremac.aspx", 
                                5058, 
                                246, 
                                false});
                        // Reset for each record, so the alternating shading restarts with every
                        // record's first field.
                        counter = 1;
                        // Walks the columns in table order, so fields appear in the order the
                        // query returns them.
                        foreach (System.Data.DataColumn dc_l1 in dtWeb50hwmac.Columns) {
                            // A column whose caption passes through LCase as "notscanned" is never
                            // shown in the stacked view.
                            if ((GARTATRO.Strings.LCase(dc_l1.Caption) != "notscanned")) {
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                        __w, 
                                        "/hardwaremac.aspx", 
                                        5304, 
                                        37, 
                                        true});
                                // Written for every column except notscanned, before the
                                // empty-value and date checks. It is emitted even when that column
                                // ends up producing no field line.
                                __w.Write("\r\n              </tr>\r\n              ");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                        __w, 
                                        "/hardwaremac.aspx", 
                                        5341, 
                                        847, 
                                        false});
                                // Fields with an empty value are skipped. A database null is also
                                // skipped here, because DBNull.ToString returns an empty string.
                                if ((dr_l1[dc_l1.Caption].ToString() != "")) {
                                    // The case labels are lower-case, so a caption is matched
                                    // against them only after LCase. Matching columns are not
                                    // shown.
                                    switch (GARTATRO.Strings.LCase(dc_l1.Caption)) {
                                        case "lastseen":
                                        case "last scanned":
                                        case "last changed":
                                        case "lastchanged":
                                        case "last seen":
                                        case "lastscanned":
                                            // The six seen, scanned and changed captions fall
                                            // through to break and produce no line. They also
                                            // leave counter unchanged.
                                            break;
                                        default:
                                            __PageInspector_EndRenderTracing(new object[] {
                                                    __w});
                                            __PageInspector_BeginRenderTracing(new object[] {
                                                    __w, 
                                                    "/hardwaremac.aspx", 
                                                    6188, 
                                                    4, 
                                                    true});
                                            __w.Write("<tr ");
                                            __PageInspector_EndRenderTracing(new object[] {
                                                    __w});
                                            __PageInspector_BeginRenderTracing(new object[] {
                                                    __w, 
                                                    "/hardwaremac.aspx", 
                                                    6192, 
                                                    24, 
                                                    false});
                                            // Even counter values add class "ne". The first, third
                                            // and fifth shown fields are plain, and the second and
                                            // fourth are shaded.
                                            if (((counter % 2) == 0)) {
                                                __PageInspector_EndRenderTracing(new object[] {
                                                        __w});
                                                __PageInspector_BeginRenderTracing(new object[] {
                                                        __w, 
                                                        "/hardwaremac.aspx", 
                                                        6216, 
                                                        10, 
                                                        true});
                                                __w.Write("class=\"ne\"");
                                                __PageInspector_EndRenderTracing(new object[] {
                                                        __w});
                                                __PageInspector_BeginRenderTracing(new object[] {
                                                        __w, 
                                                        "/hardwaremac.aspx", 
                                                        6226, 
                                                        6, 
                                                        false});
                                            }
                                            __PageInspector_EndRenderTracing(new object[] {
                                                    __w});
                                            __PageInspector_BeginRenderTracing(new object[] {
                                                    __w, 
                                                    "/hardwaremac.aspx", 
                                                    6232, 
                                                    222, 
                                                    true});
                                            // Each field line has four cells: a spacer cell, the
                                            // caption in bold and aligned right, the value, and a
                                            // filler cell that takes the remaining width.
                                            __w.Write(">\r\n              <td align=\"right\" valign=\"top\" c" +
                                                    "lass=\"stippel\" width=\"24\" style=\"white-space: nowrap\">&nbsp;&nbsp;&nbsp;</td>\r\n             " +
                                                    "   <td align=\"right\" valign=\"top\" class=\"stippel\" style=\"white-space: nowrap\"><b>");
                                            __PageInspector_EndRenderTracing(new object[] {
                                                    __w});
                                            __PageInspector_BeginRenderTracing(new object[] {
                                                    __w, 
                                                    "/hardwaremac.aspx", 
                                                    6454, 
                                                    23, 
                                                    false});
                                            // Captions are HTML-encoded, so markup characters in a
                                            // column name are shown as text.
                                            __w.Write(System.Web.HttpUtility.HtmlEncode(dc_l1.Caption));
                                            __PageInspector_EndRenderTracing(new object[] {
                                                    __w});
                                            __PageInspector_BeginRenderTracing(new object[] {
                                                    __w, 
                                                    "/hardwaremac.aspx", 
                                                    6477, 
                                                    83, 
                                                    true});
                                            __w.Write(":&nbsp;</b></td>\r\n\t\t\t\t<td valign=\"top\" class=\"stippel\" style=\"whi" +
                                                    "te-space: nowrap\">");
                                            __PageInspector_EndRenderTracing(new object[] {
                                                    __w});
                                            __PageInspector_BeginRenderTracing(new object[] {
                                                    __w, 
                                                    "/hardwaremac.aspx", 
                                                    6560, 
                                                    53, 
                                                    false});
                                            // The value is looked up by caption and HTML-encoded
                                            // through the object overload, which encodes the
                                            // value's string form.
                                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr_l1[dc_l1.Caption]));
                                            __PageInspector_EndRenderTracing(new object[] {
                                                    __w});
                                            __PageInspector_BeginRenderTracing(new object[] {
                                                    __w, 
                                                    "/hardwaremac.aspx", 
                                                    6613, 
                                                    82, 
                                                    true});
                                            __w.Write("</td> <td valign=\"top\" class=\"stippel\" width=\"100%\">&nbsp;</td>\r\n            </tr>");
                                            __PageInspector_EndRenderTracing(new object[] {
                                                    __w});
                                            __PageInspector_BeginRenderTracing(new object[] {
                                                    __w, 
                                                    "/hardwaremac.aspx", 
                                                    6695, 
                                                    228, 
                                                    false});
                                            // Incremented only after a line is actually written,
                                            // so skipped columns do not break the alternation.
                                            // With fields A, an empty B and C, A uses counter 1
                                            // and C uses counter 2, which makes C shaded.
                                            counter = (counter + 1);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w, 
                            "/hardwaremac.aspx", 
                            6923, 
                            50, 
                            true});
                    // Closes the record table and its enclosing line. This runs after all records,
                    // whether or not any field lines were written.
                    __w.Write("\r\n          </table></td>\r\n        </tr>\r\n        ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w, 
                            "/hardwaremac.aspx", 
                            6973, 
                            12, 
                            false});
                }
                else {
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w, 
                            "/hardwaremac.aspx", 
                            6985, 
                            30, 
                            true});
                    // Grid view: opens one line whose cell holds a table with a header line
                    // followed by one line per record.
                    __w.Write("\r\n        <tr>\r\n          <td>");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w, 
                            "/hardwaremac.aspx", 
                            7015, 
                            13, 
                            false});
                    // Grid lines are striped from 1, so the first record line is plain and the
                    // second is shaded.
                    counter = 1;
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w, 
                            "/hardwaremac.aspx", 
                            7028, 
                            241, 
                            true});
                    // The header line starts with a narrow empty cell that sits above the icon
                    // cell of each record line.
                    __w.Write("\r\n              <table width=\"100%\" border=\"0\" cellpadding" +
                            "=\"2\" cellspacing=\"0\" style=\"border-top:1px solid #CCCCCC;\">\r\n             " +
                            "   <tr>\r\n                  <td width=\"10\" class=\"tblcell\">&nb" +
                            "sp;</td>\r\n                  \r\n                  ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w, 
                            "/hardwaremac.aspx", 
                            7269, 
                            835, 
                            false});
                    // Writes one header cell per shown column, in table order.
                    foreach (System.Data.DataColumn dc_l1_r in dtWeb50hwmac.Columns) {
                        // Assigned for every column before the filter, so after this loop sh holds
                        // the caption of the final column in the table.
                        sh = dc_l1_r.Caption;
                        // Applies the same six-caption filter as the data cells further down.
                        // Header and data cells therefore skip the same columns and stay aligned;
                        // notscanned is not filtered in either loop.
                        switch (GARTATRO.Strings.LCase(dc_l1_r.Caption)) {
                            case "lastseen":
                            case "last scanned":
                            case "last changed":
                            case "lastchanged":
                            case "last seen":
                            case "lastscanned":
                                break;
                            default:
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                        __w, 
                                        "/hardwaremac.aspx", 
                                        8104, 
                                        86, 
                                        true});
                                __w.Write("\r\n                    <td valign=\"middle\" class=" +
                                        "\"tblcell\" style=\"white-space: nowrap\">");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                        __w, 
                                        "/hardwaremac.aspx", 
                                        8190, 
                                        23, 
                                        false});
                                // Header text is the HTML-encoded column caption.
                                __w.Write(System.Web.HttpUtility.HtmlEncode(dc_l1_r.Caption));
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                        __w, 
                                        "/hardwaremac.aspx", 
                                        8213, 
                                        25, 
                                        true});
                                __w.Write("</td>\r\n                  ");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                        __w, 
                                        "/hardwaremac.aspx", 
                                        8238, 
                                        98, 
                                        false});
                                break;
                        }
                    }
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w, 
                            "/hardwaremac.aspx", 
                            8336, 
                            123, 
                            true});
                    // A filler header cell takes the remaining width, matching the filler cell at
                    // the end of each record line.
                    __w.Write("\r\n                  <td class=\"tblcell\" width=\"100%\">&nbsp;</" +
                            "td>\r\n                </tr>\r\n                \r\n                ");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w, 
                            "/hardwaremac.aspx", 
                            8459, 
                            142, 
                            false});
                    // Writes one grid line per record, in the order the query returns the rows.
                    foreach (System.Data.DataRow dr_l1_s in dtWeb50hwmac.Rows) {
                        if ((GARTATRO.Strings.LCase(sh) != "notscanned")) {
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                    __w, 
                                    "/hardwaremac.aspx", 
                                    8601, 
                                    22, 
                                    true});
                            __w.Write("\r\n                <tr ");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                    __w, 
                                    "/hardwaremac.aspx", 
                                    8623, 
                                    26, 
                                    false});
                            // Even counter values shade the line with class "ne", so grid lines
                            // alternate starting with a plain first record.
                            if (((counter % 2) == 0)) {
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                        __w, 
                                        "/hardwaremac.aspx", 
                                        8649, 
                                        10, 
                                        true});
                                __w.Write("class=\"ne\"");
                                __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                        __w, 
                                        "/hardwaremac.aspx", 
                                        8659, 
                                        6, 
                                        false});
                            }
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                    __w, 
                                    "/hardwaremac.aspx", 
                                    8665, 
                                    95, 
                                    true});
                            // Opens the record line and its icon cell. The icon is the same
                            // subdet-named image used in the stacked headings.
                            __w.Write(">\r\n                  <td width=\"16\" valign=\"top\" class" +
                                    "=\"stippel\">\r\n                  <img src=\"");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                    __w, 
                                    "/hardwaremac.aspx", 
                                    8760, 
                                    25, 
                                    false});
                            __w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                    __w, 
                                    "/hardwaremac.aspx", 
                                    8785, 
                                    7, 
                                    true});
                            __w.Write("images/");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                    __w, 
                                    "/hardwaremac.aspx", 
                                    8792, 
                                    24, 
                                    false});
                            // As in the stacked view, the icon name comes from the encoded request
                            // value, not the filtered local one.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["subdet"]));
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                    __w, 
                                    "/hardwaremac.aspx", 
                                    8816, 
                                    9, 
                                    true});
                            __w.Write(".png\" /> ");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                    __w, 
                                    "/hardwaremac.aspx", 
                                    8825, 
                                    20, 
                                    false});
                            // Reset for every record, so the cell position below is counted afresh
                            // on each line.
                            iResource_c = 0;
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                    __w, 
                                    "/hardwaremac.aspx", 
                                    8845, 
                                    43, 
                                    true});
                            __w.Write("                  </td>\r\n                  ");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                    __w, 
                                    "/hardwaremac.aspx", 
                                    8888, 
                                    909, 
                                    false});
                            // Walks the columns in the same order and with the same filter as the
                            // header loop, so each value lands under its caption.
                            foreach (System.Data.DataColumn dc_l1_s in dtWeb50hwmac.Columns) {
                                switch (GARTATRO.Strings.LCase(dc_l1_s.Caption)) {
                                    case "lastseen":
                                    case "last scanned":
                                    case "last changed":
                                    case "lastchanged":
                                    case "last seen":
                                    case "lastscanned":
                                        break;
                                    default:
                                        // Incremented before the class test, so the first shown
                                        // cell sees 1.
                                        iResource_c = (iResource_c + 1);
                                        __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                        __PageInspector_BeginRenderTracing(new object[] {
                                                __w, 
                                                "/hardwaremac.aspx", 
                                                9797, 
                                                37, 
                                                true});
                                        __w.Write("\r\n                  <td valign=\"top\" ");
                                        __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                        __PageInspector_BeginRenderTracing(new object[] {
                                                __w, 
                                                "/hardwaremac.aspx", 
                                                9834, 
                                                62, 
                                                false});
                                        // The first shown cell gets class "stippel" and every
                                        // later cell gets "lef". For example, with columns Name,
                                        // LastSeen and Size, Name uses stippel, LastSeen is
                                        // skipped and Size uses lef.
                                        if ((iResource_c != 1)) {
                                            __PageInspector_EndRenderTracing(new object[] {
                                                    __w});
                                            __PageInspector_BeginRenderTracing(new object[] {
                                                    __w, 
                                                    "/hardwaremac.aspx", 
                                                    9896, 
                                                    11, 
                                                    true});
                                            __w.Write("class=\"lef\"");
                                            __PageInspector_EndRenderTracing(new object[] {
                                                    __w});
                                            __PageInspector_BeginRenderTracing(new object[] {
                                                    __w, 
                                                    "/hardwaremac.aspx", 
                                                    9907, 
                                                    93, 
                                                    false});
                                        }
                                        else {
                                            __PageInspector_EndRenderTracing(new object[] {
                                                    __w});
                                            __PageInspector_BeginRenderTracing(new object[] {
                                                    __w, 
                                                    "/hardwaremac.aspx", 
                                                    10000, 
                                                    15, 
                                                    true});
                                            __w.Write("class=\"stippel\"");
                                            __PageInspector_EndRenderTracing(new object[] {
                                                    __w});
                                            __PageInspector_BeginRenderTracing(new object[] {
                                                    __w, 
                                                    "/hardwaremac.aspx", 
                                                    10015, 
                                                    6, 
                                                    false});
                                        }
                                        __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                        __PageInspector_BeginRenderTracing(new object[] {
                                                __w, 
                                                "/hardwaremac.aspx", 
                                                10021, 
                                                29, 
                                                true});
                                        // Cells do not wrap, so long values widen the column
                                        // instead of breaking across lines.
                                        __w.Write(" style=\"white-space: nowrap\">");
                                        __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                        __PageInspector_BeginRenderTracing(new object[] {
                                                __w, 
                                                "/hardwaremac.aspx", 
                                                10050, 
                                                54, 
                                                false});
                                        // The value is read by caption and HTML-encoded. A
                                        // database null writes its empty string form, which leaves
                                        // the cell blank.
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr_l1_s[dc_l1_s.Caption]));
                                        __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                        __PageInspector_BeginRenderTracing(new object[] {
                                                __w, 
                                                "/hardwaremac.aspx", 
                                                10104, 
                                                25, 
                                                true});
                                        __w.Write("</td>\r\n                  ");
                                        __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                        __PageInspector_BeginRenderTracing(new object[] {
                                                __w, 
                                                "/hardwaremac.aspx", 
                                                10129, 
                                                62, 
                                                false});
                                        break;
                                }
                            }
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                    __w, 
                                    "/hardwaremac.aspx", 
                                    10191, 
                                    81, 
                                    true});
                            // The filler cell takes the remaining width, then the record line
                            // closes.
                            __w.Write("<td class=\"lef\" width=\"100%\">&nbsp;</td>\r\n         " +
                                    "       </tr>\r\n                ");
                            __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                    __w, 
                                    "/hardwaremac.aspx", 
                                    10272, 
                                    67, 
                                    false});
                            // Counted once per record line, which keeps the shading alternating
                            // from one record to the next.
                            counter = (counter + 1);
                        }
                    }
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w, 
                            "/hardwaremac.aspx", 
                            10339, 
                            42, 
                            true});
                    // Closes the grid table and its enclosing line.
                    __w.Write("\r\n            </table></td>\r\n        </tr>");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w, 
                            "/hardwaremac.aspx", 
                            10381, 
                            17, 
                            false});
                }
            }
            else {
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/hardwaremac.aspx", 
                        10398, 
                        70, 
                        true});
                // Written only when the query returned no rows. No link or field data appears
                // below the links in this case.
                __w.Write("<tr><td><br />\r\n&nbsp;No information found<br />\r\n<br />" +
                        "\r\n\r\n</td></tr>");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/hardwaremac.aspx", 
                        10468, 
                        5, 
                        false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w, 
                    "/hardwaremac.aspx", 
                    10473, 
                    18, 
                    true});
            // Closes the outer table opened before the links. All three branches reach this write,
            // so the markup is balanced in each case.
            __w.Write("\r\n      </table>\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
        }
        
        /// <summary>
        /// Configures the page and registers its content templates: the master page, response
        /// encoding, view state and event validation settings, culture, and the two placeholder
        /// contents. FrameworkInitialize calls it on every request before dependencies are added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(ASP.hardwaremac_aspx __ctrl) {
            // Must match the type used by the Master property, which casts to asset_master.
            __ctrl.MasterPageFile = "~/asset.master";
            __ctrl.ResponseEncoding = "utf-8";
            // View state is off for this page, and event validation is turned off as well.
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Culture is set up before the templates are registered, so it is already in place
            // when rendering formats any text.
            this.InitializeCulture();
            // Content names must match ContentPlaceHolder IDs in the master page. Here "assethead"
            // gets the empty builder and "assetdetail" gets the builder that registers the render
            // delegate.
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // Adds a line break as a literal child of the page itself, outside both content
            // regions.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// Runs early in the page lifecycle, before PreInit. The order matters: the base setup
        /// first, then the string resource pointer, then the control tree, including the master
        /// file setting, then the dependencies. Request validation is switched on last.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points the page at the shared string resource loaded once in the constructor,
            // starting at offset 0.
            this.SetStringResourcePointer(hardwaremac_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            // Attaches the shared dependency list built on first construction to this instance.
            this.AddWrappedFileDependencies(hardwaremac_aspx.__fileDependencies);
            // From here on, reading form, query string or cookie values is checked by request
            // validation, and input that looks like markup raises HttpRequestValidationException.
            // This covers the subdet, assetid and long reads made later during rendering.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value that the framework uses to identify this page type. It does not
        /// vary per request or per instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1586804485;
        }
        
        /// <summary>
        /// Forwards the request to the base page pipeline, which calls FrameworkInitialize, runs
        /// the lifecycle and renders through the registered delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Resolved once, when the type's static fields are initialized. That happens before any
        /// constructor runs, so the handle is null for the life of the process whenever the tracing
        /// type cannot be found.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = hardwaremac_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Resolved the same way as the Begin handle. Either handle can be null on its own, and
        /// each wrapper checks only its own handle.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = hardwaremac_aspx.__PageInspector_LoadHelper("EndRenderTracing");
    }
}
