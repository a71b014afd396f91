/*
 * Renders the configuration overview page. It reports license state, one row per agent license
 * key, the browser, the database, installed server versions and update settings, all written
 * straight to the response as HTML. The constructor loads the page's string resource and file
 * dependency list into static fields, once. FrameworkInitialize then points each instance at that
 * resource and builds the control tree, which attaches two content templates for the master page.
 * Each template renders by calling its render method, which mixes slices of the string resource
 * (located by offset and length) with literal markup and values from the current user's license,
 * session objects, application state and base-class members.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// The page handler for the configuration overview. IRequiresSessionState makes session state
    /// available during the request, and the render code relies on it through the user's
    /// SessionObjects.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_default_aspx : global::Configuration_Default, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// The first instance constructed sets this after storing the string resource and
        /// dependency list. Later instances skip that work and reuse the static values.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's string resource that every WriteUTF8ResourceString call slices from. It
        /// is read once in the constructor and handed to each instance in FrameworkInitialize.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// The wrapped dependency list registered with every instance in FrameworkInitialize, so a
        /// change to any listed page, master or code file affects this page.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_default_aspx() {
            string[] dependencies;
            // Set on every instance before the static check, because the virtual path is
            // per-instance state rather than shared.
            this.AppRelativeVirtualPath = "~/configuration/Default.aspx";
            if ((global::ASP.configuration_default_aspx.@__initialized == false)) {
                // ReadStringResource loads the resource attached to this page type. Storing it
                // statically means every instance slices the same data at the same offsets.
                global::ASP.configuration_default_aspx.@__stringResource = this.ReadStringResource();
                // Five entries: this page, its two master pages and two code files.
                dependencies = new string[5];
                dependencies[0] = "~/configuration/Default.aspx";
                dependencies[1] = "~/configuration/Config.master";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/main.master.cs";
                dependencies[4] = "~/configuration/Default.aspx.cs";
                global::ASP.configuration_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_default_aspx.@__initialized = true;
            }
            // Applied on every construction, unlike the one-time static setup above. ScriptTimeout
            // is measured in seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            // The content container gets a render delegate instead of child controls, so its whole
            // output comes from __RenderContent1 at render time.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Head content: two resource slices with the path prefix between them. The second slice
        /// starts at 1540, exactly where the first (offset 0, length 1540) ends.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 0, 1540, true);
            __w.Write(GARTATRO.General.PathPrefix());
            this.WriteUTF8ResourceString(@__w, 1540, 1814, true);
        }
        
        /// <summary>
        /// Looks up a public method by name on a tracing helper type loaded by its
        /// assembly-qualified name. Type.GetType with throwOnError false returns null when the type
        /// can't be loaded, and this method then returns null as well, so callers must check for
        /// null.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Vis" +
                    "ualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken" +
                    "=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the cached begin-tracing helper as a static method (null target), only when the
        /// lookup found it; otherwise it does nothing.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((@__PageInspector_BeginRenderTracingMethod != null)) {
                @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Resolved once during type initialization; it stays null when the helper type isn't
        /// available.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.configuration_default_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Invokes the end-tracing helper under the same null check as the begin helper.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((@__PageInspector_EndRenderTracingMethod != null)) {
                @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Resolved once during type initialization, like the begin helper.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.configuration_default_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            // Installs __RenderContent2 as the render delegate for the MainContent container.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Main content, in order: the license summary table, the license list with one row per
        /// agent license, then the browser, database, version and update rows. Several cells repeat
        /// one date rule: a date within 11 days of now turns red, and for paid licenses it also
        /// gets a "+ 10 extra days" note.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            __w.Write("   \r\n    <div class=\"configbartop\">Your Ralvorix License <a href=\"http://www.ralvorix.com/kb/86/applying-your-license.html\" class=\"onlinehelp\" target=\"_blank\"><img src=\"");
            __w.Write(GARTATRO.General.PathPrefix());
            this.WriteUTF8ResourceString(@__w, 3354, 317, true);
            // The license name is shown in red when any of these holds: the page's LicenseStatus
            // is ExpiredKey or InvalidKey, FreeOrTrial is set, or the current user's
            // License.Status is ServerOverLoaded. The two status values are read separately here.
            if (((LicenseStatus == GARTATRO.LicenseStatus.ExpiredKey) 
                        || ((LicenseStatus == GARTATRO.LicenseStatus.InvalidKey) 
                        || (FreeOrTrial || (GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.ServerOverLoaded))))) {
                __w.Write("style=\"color:#FF0000;\"");
            }
            __w.Write("><b>");
            // The license display name is HTML-encoded before it goes into the markup.
            __w.Write(HttpUtility.HtmlEncode(GARTATRO.User.Current().License.DisplayName));
            __w.Write("</b></td>\r\n   </tr>");
            // Uses the same four conditions as the colour test above, in a different order. When
            // any of them holds, an extra resource block follows the name row.
            if ((FreeOrTrial || ((LicenseStatus == GARTATRO.LicenseStatus.ExpiredKey) 
                        || ((LicenseStatus == GARTATRO.LicenseStatus.InvalidKey) 
                        || (GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.ServerOverLoaded))))) {
                this.WriteUTF8ResourceString(@__w, 3671, 421, true);
            }
            // The valid-until row appears only when FreeOrTrial is false. Inside it, exactly one
            // branch of the status chain writes the value cell; a status matching none of them
            // leaves the row with only its label.
            if ((FreeOrTrial == false)) {
                __w.Write("\r\n   <tr>\r\n     <td align=\"right\" valign=\"top\" style=\"border-right:1px solid #b6b6b6;\tbackground-color:#f6f6f6;\">License valid until:</td>\r\n     ");
                if ((LicenseStatus == GARTATRO.LicenseStatus.ExpiredKey)) {
                    __w.Write("\r\n     <td style=\"font-weight:bold; color:#FF0000;\" >Expired! (");
                    // Shows the expiry date in the current user's own DateFormat.
                    __w.Write(HttpUtility.HtmlEncode(GARTATRO.User.Current().License.Validto.ToString(GARTATRO.User.Current().DateFormat)));
                    __w.Write(")</td>\r\n     ");
                }
                else {
                    if ((LicenseStatus == GARTATRO.LicenseStatus.InvalidKey)) {
                        __w.Write("\r\n     <td style=\"font-weight:bold; color:#FF0000;\">No Key found!</td>\r\n     ");
                    }
                    else {
                        if ((LicenseStatus == GARTATRO.LicenseStatus.ServerOverLoaded)) {
                            // The ServerOverLoaded message continues in the resource slice written
                            // right after the encoded order reference.
                            __w.Write("\r\n     <td style=\"color:#FF0000;\"><strong>Your Ralvorix license key with order reference number ");
                            __w.Write(HttpUtility.HtmlEncode(GARTATRO.User.Current().License.OrderReference));
                            this.WriteUTF8ResourceString(@__w, 4092, 620, true);
                        }
                        else {
                            if ((LicenseStatus == GARTATRO.LicenseStatus.ValidKey)) {
                                __w.Write("\r\n     <td>");
                                // AddDays(-11) <= Now means the expiry is at most 11 days away, or
                                // already past. Example: Validto 10 days ahead gives a date one
                                // day ago, so the value turns red with "+ 10 extra days". Validto
                                // 20 days ahead gives a date 9 days ahead, so the value prints
                                // plainly.
                                if ((GARTATRO.User.Current().License.Validto.AddDays(-11) <= System.DateTime.Now)) {
                                    __w.Write("<span style=\"font-weight:bold; color:#FF0000;\" >");
                                    __w.Write(Validuntil);
                                    __w.Write(" + 10 extra days</span>");
                                }
                                else {
                                    __w.Write(Validuntil);
                                    __w.Write(" ");
                                }
                                __w.Write("</td>\r\n        \r\n     ");
                            }
                        }
                    }
                }
                __w.Write("\r\n   </tr>");
            }
            // Rows by edition: FULL and Freeware each get a fixed resource block, and MdmOnly gets
            // a fixed three-server limit. ONPREM gets one row per limit, and only when that limit
            // is above zero, so a Scanservers or Assets value of 0 adds no row.
            if ((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.FULL)) {
                this.WriteUTF8ResourceString(@__w, 4712, 308, true);
            }
            if ((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware)) {
                this.WriteUTF8ResourceString(@__w, 5020, 309, true);
            }
            if ((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.MdmOnly)) {
                __w.Write("\r\n   <tr>\r\n     <td align=\"right\" style=\"border-right:1px solid #b6b6b6; bac" +
                        "kground-color:#f6f6f6;\">Scanserver limit:</td>\r\n     <td class=\"lijntje\">Limited" +
                        " to 3 scanning servers.</td>\r\n   </tr>");
            }
            if (((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.ONPREM) 
                        && (GARTATRO.User.Current().License.Scanservers > 0))) {
                __w.Write("\r\n   <tr>\r\n     <td align=\"right\" style=\"border-right:1px solid #b6b6b6; bac" +
                        "kground-color:#f6f6f6;\">Scanserver limit:</td>\r\n     <td>Limited to ");
                __w.Write(GARTATRO.User.Current().License.Scanservers);
                __w.Write(" scanning servers.</td>\r\n   </tr>");
            }
            if (((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.ONPREM) 
                        && (GARTATRO.User.Current().License.Assets > 0))) {
                __w.Write("\r\n   <tr>\r\n     <td align=\"right\" style=\"border-right:1px solid #b6b6b6; bac" +
                        "kground-color:#f6f6f6;\">Asset limit:</td>\r\n     <td class=\"lijntje\">Limited to " +
                        "");
                __w.Write(GARTATRO.User.Current().License.Assets);
                __w.Write(" assets.</td>\r\n   </tr>");
            }
            __w.Write("\r\n   <tr>\r\n        <td align=\"right\" style=\"border-right:1px solid #b6b6b6; bac" +
                    "kground-color:#f6f6f6;\">Licensed assets:</td>\r\n        <td><span ");
            // The session's "assetcount" entry must exist and hold a boxed int. Neither the
            // dictionary indexer nor the cast is guarded, so a missing key or another type throws
            // and stops rendering. AboveAssetLimit decides the red colour from that count.
            if ((GARTATRO.User.Current().License.AboveAssetLimit(((int)(((System.Collections.Generic.Dictionary<string, object>)(GARTATRO.User.Current().SessionObjects))["assetcount"])))) == true) {
                __w.Write("style=\"color: red;\"");
            }
            __w.Write(">");
            __w.Write(HttpUtility.HtmlEncode(((int)(((System.Collections.Generic.Dictionary<string, object>)(GARTATRO.User.Current().SessionObjects))["assetcount"]))));
            __w.Write("</span></td>\r\n   </tr>   \r\n   ");
            // Three cases. A non-Trial edition without an agent trial shows licensed agents plus
            // the active count. An agent trial shows only the used count. A Trial edition without
            // an agent trial shows neither row.
            if (((GARTATRO.User.Current().License.Edition != GARTATRO.LicenseType.Trial) 
                        && (GARTATRO.User.Current().License.AgentTrial == false))) {
                __w.Write("\r\n   <tr>\r\n        <td align=\"right\" style=\"border-right:1px solid #b6b6b6; " +
                        "background-color:#f6f6f6;\">Licensed agents:</td>\r\n        <td class=\"lijntje\"" +
                        ">\r\n            <span>");
                __w.Write(GARTATRO.User.Current().License.LicensedAgents);
                __w.Write("</span>&nbsp;<span>(");
                __w.Write(activeagents);
                __w.Write(" active agent");
                // Pluralises by equality with 1: a count of 1 gives "active agent", while 0 or 2
                // give "active agents".
                __w.Write((((activeagents == 1) 
                                == true) 
                                ? "" : "s"));
                __w.Write(")</span>\r\n        </td>\r\n   </tr>\r\n   ");
            }
            else {
                if ((GARTATRO.User.Current().License.AgentTrial == true)) {
                    __w.Write("\r\n        <tr>\r\n            <td align=\"right\" style=\"border-right:1p" +
                            "x solid #b6b6b6; background-color:#f6f6f6;\">Used agents:</td>\r\n            " +
                            "<td class=\"lijntje\">\r\n                <span>");
                    __w.Write(activeagents);
                    __w.Write(" active agent");
                    __w.Write((((activeagents == 1) 
                                    == true) 
                                    ? "" : "s"));
                    __w.Write("</span>\r\n            </td>\r\n       </tr>\r\n    ");
                }
            }
            // The Licenses cell opens with an add-license link to HelpdeskLicensesActions.aspx.
            // The resource slice that follows carries the markup up to the license rows below.
            __w.Write("\r\n    <tr>\r\n        <td align=\"right\" valign=\"top\" style=\"border-right:1px solid #b6b6b6;\tbackground-color:#f6f6f6;\">Licenses:</td>\r\n        <td style=\"border-bottom:1px solid #b6b6b6;\">\r\n        \r\n            <a id=\"addagentlicense\" href=\"");
            __w.Write(GARTATRO.General.PathPrefix());
            __w.Write("configuration/HelpdeskLicensesActions.aspx?action=addagentlicense\" class=\"btn" +
                    " AddForm\" title=\"Add license\"><img src=\"");
            __w.Write(GARTATRO.General.PathPrefix());
            this.WriteUTF8ResourceString(@__w, 5329, 787, true);
            // The main license row depends on the edition. NOSERVER gets a fixed row with
            // unlimited counts and "Not available" markers. Trial gets a trial row plus agent
            // rows. Every other edition gets a full row with order data and day counts.
            if ((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.NOSERVER)) {
                __w.Write("\r\n    <tr style=\"background-color: #D1F2FF;\">\r\n        <td><img alt=\"\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/license_key.png\" width=\"16\" height=\"16\"/></td>\r\n        <td>Ralvorix license</td>\r\n        <td class=\"lock\"><img style=\"margin: 0 auto;\" alt=\"Valid\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/online.png\" width=\"16\" height=\"16\"/></td>\r\n        <td class=\"lock\"><span style=\"font-weight:bold; color:#FF0000;\" >");
                __w.Write(HttpUtility.HtmlEncode(GARTATRO.User.Current().License.DisplayName));
                __w.Write("</span></td>\r\n        <td class=\"lock\"></td>\r\n        <td class=\"lock\">1</td>\r\n        <td class=\"lock\">Unlimited</td>\r\n        <td class=\"lock\">Unlimited</td>\r\n        <td class=\"lock\"><img style=\"margin: 0 auto;\" alt=\"In use\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/online.png\" width=\"16\" height=\"16\"/></td>\r\n        <td class=\"lock\"><a href=\"#\" id=\"showkey\"><img src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                this.WriteUTF8ResourceString(@__w, 6116, 363, true);
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/bug.png\" width=\"16\" height=\"16\"/></td>\r\n        <td class=\"lock\"><span style=\"font-weight:bold; color:#FF0000;\" >Not available</span></td>\r\n        <td class=\"lock\">&nbsp;</td>\r\n        <td class=\"lock\">&nbsp;</td>\r\n        <td class=\"lock\">");
                __w.Write("</td>\r\n        <td class=\"lock\">");
                __w.Write("</td>\r\n        <td class=\"lock\"><img style=\"margin: 0 auto;\" alt=\"Valid\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/bug.png\" width=\"16\" height=\"16\"/></td>\r\n        <td class=\"lock\">&nbsp;</td>\r\n        <td class=\"lock\"></td>\r\n    </tr>\r\n");
            }
            else {
                // Trial edition: a row with the display name, then an agent-trial or single-agent
                // row, then a row for the license's own expiry.
                if ((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Trial)) {
                    __w.Write("\r\n                <tr style=\"background-color: #D1F2FF;\">\r\n                <td><img alt=\"\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/license_key.png\" width=\"16\" height=\"16\"/></td>\r\n                <td>Ralvorix license</td>\r\n                <td class=\"lock\"><img style=\"margin: 0 auto;\" alt=\"Valid\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/");
                    // Inside the Trial branch the edition is never NOSERVER, so only the date test
                    // decides the icon. TimeSpan.Days truncates toward zero. Expired 5.5 days ago
                    // gives -5, which shows online; expired 11 days ago gives -11, which shows
                    // bug.
                    if (((GARTATRO.User.Current().License.Edition != GARTATRO.LicenseType.NOSERVER) 
                                && ((GARTATRO.User.Current().License.Validto - System.DateTime.Now).Days >= -10))) {
                        __w.Write("online");
                    }
                    else {
                        __w.Write("bug");
                    }
                    __w.Write(".png\" width=\"16\" height=\"16\"/></td>\r\n                <td class=\"lock\"><span style=\"font-weight:bold; color:#FF0000;\" >");
                    __w.Write(HttpUtility.HtmlEncode(GARTATRO.User.Current().License.DisplayName));
                    this.WriteUTF8ResourceString(@__w, 6479, 279, true);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/online.png\" width=\"16\" height=\"16\"/></td>\r\n                <td class=\"lock\"><a href=\"#\" id=\"showkey\"><img src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/edit.png\" alt=\"\" width=\"16\" height=\"16\" border=\"0\" /></a></td>\r\n                <td class=\"lock\"></td>\r\n            </tr>\r\n            ");
                    // With an agent trial, an extra row shows the trial's end date and remaining
                    // days. Without one, a fixed row is added only when exactly one agent is
                    // licensed.
                    if ((GARTATRO.User.Current().License.AgentTrial == true)) {
                        this.WriteUTF8ResourceString(@__w, 6758, 295, true);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __w.Write("images/");
                        if (((GARTATRO.User.Current().License.Edition != GARTATRO.LicenseType.NOSERVER) 
                                    && ((GARTATRO.User.Current().License.Validto - System.DateTime.Now).Days >= -10))) {
                            __w.Write("online");
                        }
                        else {
                            __w.Write("bug");
                        }
                        __w.Write(".png\" width=\"16\" height=\"16\"/></td>\r\n                    <td class=\"lock\">Trial</td>\r\n                    <td class=\"lock\">&nbsp;</td>\r\n                    <td class=\"lock\">Unlimited</td>\r\n                    <td class=\"lock\">");
                        // An AgentTrialValidTo at or before now turns the date and the day count
                        // red and switches the status icon to bug. The same test is repeated for
                        // each cell.
                        if ((GARTATRO.User.Current().License.AgentTrialValidTo <= System.DateTime.Now)) {
                            __w.Write("\r\n                    <span style=\"font-weight:bold; color:#FF0000;\" >");
                            __w.Write(agenttrialvalidto);
                            __w.Write("</span>\r\n                    ");
                        }
                        else {
                            __w.Write(agenttrialvalidto);
                            __w.Write("\r\n                    ");
                        }
                        __w.Write("</td>\r\n                    <td class=\"lock\">");
                        if ((GARTATRO.User.Current().License.AgentTrialValidTo <= System.DateTime.Now)) {
                            __w.Write("\r\n                    <span style=\"font-weight:bold; color:#FF0000;\" >");
                            // Both branches truncate toward zero: an end 2.7 days past prints -2,
                            // and one 2.7 days ahead prints 2. The passed branch only adds the red
                            // styling.
                            __w.Write((int)(GARTATRO.User.Current().License.AgentTrialValidTo - System.DateTime.Now).TotalDays);
                            __w.Write("</span>\r\n                    ");
                        }
                        else {
                            __w.Write((GARTATRO.User.Current().License.AgentTrialValidTo - System.DateTime.Now).Days);
                            __w.Write("\r\n                    ");
                        }
                        __w.Write("\r\n                    </td>\r\n                    <td class=\"lock\">\r\n                        ");
                        if ((GARTATRO.User.Current().License.AgentTrialValidTo <= System.DateTime.Now)) {
                            __w.Write("\r\n                            <img style=\"margin: 0 auto;\" alt=\"Valid\" src=\"");
                            __w.Write(GARTATRO.General.PathPrefix());
                            __w.Write("images/bug.png\" width=\"16\" height=\"16\"/>\r\n                        ");
                        }
                        else {
                            __w.Write("\r\n                            <img style=\"margin: 0 auto;\" alt=\"In use\" src=\"");
                            __w.Write(GARTATRO.General.PathPrefix());
                            __w.Write("images/online.png\" width=\"16\" height=\"16\"/>\r\n                        ");
                        }
                        __w.Write("\r\n                    </td>\r\n                    <td class=\"lock\">&nbsp;</td>\r\n                    <td class=\"lock\"></td>\r\n                </tr>\r\n            ");
                    }
                    else {
                        if ((GARTATRO.User.Current().License.LicensedAgents == 1)) {
                            this.WriteUTF8ResourceString(@__w, 7053, 266, true);
                            __w.Write(GARTATRO.General.PathPrefix());
                            this.WriteUTF8ResourceString(@__w, 7319, 411, true);
                            __w.Write(GARTATRO.General.PathPrefix());
                            __w.Write("images/bug.png\" width=\"16\" height=\"16\"/></td>\r\n                <td class=\"lock\">&nbsp;</td>\r\n                <td class=\"lock\"></td>\r\n            </tr>");
                        }
                    }
                    // After the optional agent row comes a trial row for the license's own
                    // Validto. It uses the same online-or-bug icon rule and the same
                    // red-when-passed styling for the date and day count.
                    this.WriteUTF8ResourceString(@__w, 7730, 283, true);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/");
                    if (((GARTATRO.User.Current().License.Edition != GARTATRO.LicenseType.NOSERVER) 
                                && ((GARTATRO.User.Current().License.Validto - System.DateTime.Now).Days >= -10))) {
                        __w.Write("online");
                    }
                    else {
                        __w.Write("bug");
                    }
                    __w.Write(".png\" width=\"16\" height=\"16\"/></td>\r\n                <td class=\"lock\">Trial</td>\r\n                <td class=\"lock\">&nbsp;</td>\r\n                <td class=\"lock\">&nbsp;</td>\r\n                <td class=\"lock\">");
                    // Uses the plain passed test (Validto <= Now), not the 11-day window applied
                    // to paid licenses.
                    if ((GARTATRO.User.Current().License.Validto <= System.DateTime.Now)) {
                        __w.Write("\r\n                <span style=\"font-weight:bold; color:#FF0000;\" >");
                        __w.Write(Validuntil);
                        __w.Write("</span>\r\n                ");
                    }
                    else {
                        __w.Write(Validuntil);
                        __w.Write("\r\n                ");
                    }
                    __w.Write("</td>\r\n                <td class=\"lock\">");
                    if ((GARTATRO.User.Current().License.Validto <= System.DateTime.Now)) {
                        __w.Write("\r\n                <span style=\"font-weight:bold; color:#FF0000;\" >");
                        __w.Write((int)(GARTATRO.User.Current().License.Validto - System.DateTime.Now).TotalDays);
                        __w.Write("</span>\r\n                ");
                    }
                    else {
                        __w.Write((GARTATRO.User.Current().License.Validto - System.DateTime.Now).Days);
                        __w.Write("\r\n                ");
                    }
                    __w.Write("</td>\r\n                <td class=\"lock\"><img style=\"margin: 0 auto;\" alt=\"In use\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/online.png\" width=\"16\" height=\"16\"/></td>\r\n                <td class=\"lock\">&nbsp;</td>\r\n                <td class=\"lock\"></td>\r\n            </tr>\r\n    ");
                }
                else {
                    // Full row for the remaining editions: order reference and orderer are
                    // HTML-encoded, the quantity is fixed at 1, and the valid-until and days cells
                    // both turn red within 11 days of expiry.
                    __w.Write("\r\n        <tr style=\"background-color: #D1F2FF;\">\r\n            <td><img alt=\"\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/license_key.png\" width=\"16\" height=\"16\"/></td>\r\n            <td>Ralvorix license</td>\r\n            <td class=\"lock\"><img style=\"margin: 0 auto;\" alt=\"Valid\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/");
                    if (((GARTATRO.User.Current().License.Edition != GARTATRO.LicenseType.NOSERVER) 
                                && ((GARTATRO.User.Current().License.Validto - System.DateTime.Now).Days >= -10))) {
                        __w.Write("online");
                    }
                    else {
                        __w.Write("bug");
                    }
                    __w.Write(".png\" width=\"16\" height=\"16\"/></td>\r\n            <td class=\"lock\">");
                    __w.Write(HttpUtility.HtmlEncode(GARTATRO.User.Current().License.OrderReference));
                    __w.Write("</td>\r\n            <td class=\"lock\">");
                    __w.Write(HttpUtility.HtmlEncode(GARTATRO.User.Current().License.Orderedby));
                    __w.Write("</td>\r\n            <td class=\"lock\">1</td>\r\n            <td class=\"lock\">\r\n                ");
                    if ((GARTATRO.User.Current().License.Validto.AddDays(-11) <= System.DateTime.Now)) {
                        __w.Write("<span style=\"font-weight:bold; color:#FF0000;\" >");
                        __w.Write(Validuntil);
                        __w.Write(" + 10 extra days</span>");
                    }
                    else {
                        __w.Write(Validuntil);
                        __w.Write(" ");
                    }
                    __w.Write("\r\n            </td>\r\n            <td class=\"lock\">\r\n                ");
                    if ((GARTATRO.User.Current().License.Validto.AddDays(-11) <= System.DateTime.Now)) {
                        __w.Write("<span style=\"font-weight:bold; color:#FF0000;\" >");
                        // Inside the 11-day window the shown day count includes the extra 10 days.
                        // Validto 3.5 days ahead gives (int)3.5 + 10 = 13; Validto 4 days past
                        // gives -4 + 10 = 6. Outside the window the plain Days value prints, for
                        // example 40.
                        __w.Write((int)(GARTATRO.User.Current().License.Validto - System.DateTime.Now).TotalDays + 10);
                        __w.Write("</span>");
                    }
                    else {
                        __w.Write((GARTATRO.User.Current().License.Validto - System.DateTime.Now).Days);
                        __w.Write(" ");
                    }
                    __w.Write("\r\n            </td>\r\n            <td class=\"lock\">yes</td>\r\n            <td class=\"lock\"><a href=\"#\" id=\"showkey\"><img src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/edit.png\" alt=\"\" width=\"16\" height=\"16\" border=\"0\" /></a></td>\r\n            <td class=\"lock\"></td>\r\n        </tr>\r\n        ");
                    // The agent-trial row and the single-agent row follow the same rules as in the
                    // Trial branch, using their own resource slices.
                    if ((GARTATRO.User.Current().License.AgentTrial == true)) {
                        this.WriteUTF8ResourceString(@__w, 8013, 279, true);
                        __w.Write(GARTATRO.General.PathPrefix());
                        __w.Write("images/");
                        if (((GARTATRO.User.Current().License.Edition != GARTATRO.LicenseType.NOSERVER) 
                                    && ((GARTATRO.User.Current().License.Validto - System.DateTime.Now).Days >= -10))) {
                            __w.Write("online");
                        }
                        else {
                            __w.Write("bug");
                        }
                        __w.Write(".png\" width=\"16\" height=\"16\"/></td>\r\n                <td class=\"lock\">Trial</td>\r\n                <td class=\"lock\">&nbsp;</td>\r\n                <td class=\"lock\">Unlimited</td>\r\n                <td class=\"lock\">");
                        if ((GARTATRO.User.Current().License.AgentTrialValidTo <= System.DateTime.Now)) {
                            __w.Write("\r\n                <span style=\"font-weight:bold; color:#FF0000;\" >");
                            __w.Write(agenttrialvalidto);
                            __w.Write("</span>\r\n                ");
                        }
                        else {
                            __w.Write(agenttrialvalidto);
                            __w.Write("\r\n                ");
                        }
                        __w.Write("</td>\r\n                <td class=\"lock\">");
                        if ((GARTATRO.User.Current().License.AgentTrialValidTo <= System.DateTime.Now)) {
                            __w.Write("\r\n                <span style=\"font-weight:bold; color:#FF0000;\" >");
                            __w.Write((int)(GARTATRO.User.Current().License.AgentTrialValidTo - System.DateTime.Now).TotalDays);
                            __w.Write("</span>\r\n                ");
                        }
                        else {
                            __w.Write((GARTATRO.User.Current().License.AgentTrialValidTo - System.DateTime.Now).Days);
                            __w.Write("\r\n                ");
                        }
                        __w.Write("\r\n                </td>\r\n                <td class=\"lock\">\r\n                    ");
                        if ((GARTATRO.User.Current().License.AgentTrialValidTo <= System.DateTime.Now)) {
                            __w.Write("\r\n                        <img style=\"margin: 0 auto;\" alt=\"Valid\" src=\"");
                            __w.Write(GARTATRO.General.PathPrefix());
                            __w.Write("images/bug.png\" width=\"16\" height=\"16\"/>\r\n                    ");
                        }
                        else {
                            __w.Write("\r\n                        <img style=\"margin: 0 auto;\" alt=\"In use\" src=\"");
                            __w.Write(GARTATRO.General.PathPrefix());
                            __w.Write("images/online.png\" width=\"16\" height=\"16\"/>\r\n                    ");
                        }
                        __w.Write("\r\n                </td>\r\n                <td class=\"lock\">&nbsp;</td>\r\n                <td class=\"lock\"></td>\r\n            </tr>\r\n        ");
                    }
                    else {
                        if ((GARTATRO.User.Current().License.LicensedAgents == 1)) {
                            this.WriteUTF8ResourceString(@__w, 8292, 266, true);
                            __w.Write(GARTATRO.General.PathPrefix());
                            this.WriteUTF8ResourceString(@__w, 8558, 411, true);
                            __w.Write(GARTATRO.General.PathPrefix());
                            __w.Write("images/bug.png\" width=\"16\" height=\"16\"/></td>\r\n                <td class=\"lock\">&nbsp;</td>\r\n                <td class=\"lock\"></td>\r\n            </tr>");
                        }
                    }
                }
            }
            // Counts the rows whose status text is exactly "Banned". After the loop, any positive
            // count adds the invalid-key warning.
            int banned = 0;
            // Each row of agentlicenses becomes one table row: icon, order data, expiry, remaining
            // days, assignment, and edit and delete links. The rows must have every column read
            // below.
            foreach (System.Data.DataRow rij in this.agentlicenses.Rows) {
                string color = "inherit";
                // Status checks are exact, case-sensitive matches on the column's ToString. Only
                // "ValidKey" shows the online icon.
                bool keyvalid = rij["agentlicensestatus"].ToString() == "ValidKey";
                if(rij["agentlicensestatus"].ToString() == "Banned")
                {
                    banned++;
                }
                __w.Write("\r\n    <tr style=\"color: ");
                __w.Write(color);
                __w.Write(";\">\r\n        <td><img alt=\"\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/hdlicenses.png\" width=\"16\" height=\"16\"/></td>\r\n        <td>Agent license</td>\r\n        <td>\r\n            <img style=\"margin: 0 auto;\" alt=\"Valid\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/");
                __w.Write((keyvalid ? "online" : "bug"));
                __w.Write(".png\" width=\"16\" height=\"16\"/>                                                                                                       \r\n        </td>\r\n        <td>");
                __w.Write(HttpUtility.HtmlEncode(rij["agentorderreference"]));
                __w.Write("</td>\r\n        <td>");
                __w.Write(HttpUtility.HtmlEncode(rij["agentOrderedby"]));
                __w.Write("</td>\r\n        <td>");
                __w.Write(HttpUtility.HtmlEncode(rij["agentlicensequantity"]));
                __w.Write("</td>\r\n        <td>\r\n            ");
                // A DBNull expiry leaves the date cell empty. Any exception inside the try also
                // leaves the cell empty and rendering continues with the next cell, for example a
                // formatted date shorter than 11 characters failing Substring(0, 11).
                if ((rij["agentvalidto"] != System.DBNull.Value)) {
                    try
                    {
                        // Days < 11 puts the date in red with "+ 10 extra days". An expiry 10 days
                        // ahead gives 10 and turns red; one 11 days ahead stays plain.
                        if(((DateTime)rij["agentvalidto"] - DateTime.Now).Days < 11)
                        {
                            __w.Write("\r\n                        <span style=\"font-weight:bold; color:#FF0000;\" >");
                            // Formats the date with the user's DateFormatTime under the invariant
                            // culture, then keeps the first 11 characters.
                            __w.Write(HttpUtility.HtmlEncode(((DateTime)rij["agentvalidto"]).ToString(GARTATRO.User.Current().DateFormatTime,System.Globalization.CultureInfo.InvariantCulture).Substring(0,11)));
                            __w.Write(" + 10 extra days</span>\r\n                        ");
                        }
                        else
                        {
                            __w.Write(HttpUtility.HtmlEncode(((DateTime)rij["agentvalidto"]).ToString(GARTATRO.User.Current().DateFormatTime,System.Globalization.CultureInfo.InvariantCulture).Substring(0,11)));
                            __w.Write("\r\n                        ");
                        }
                    }
                    catch
                    {
                    }
                }
                __w.Write("\r\n        </td>\r\n        <td>\r\n            <span style=\"");
                // Applies the same 11-day window as the date cell, computed separately here with
                // AddDays(-11).
                __w.Write(((DateTime)rij["agentvalidto"]).AddDays(-11) <= System.DateTime.Now ? "font-weight:bold; color:#FF0000;" : "");
                __w.Write("\">\r\n                ");
                // Once the expiry plus 10 days is reached, the plain difference prints. Expired 12
                // days ago gives (-2).Days <= 0, so -12 is shown. Before that point, the number
                // comes from agentvaliddays negated and increased by 10: a value of 4 prints 6.
                if ((((DateTime)rij["agentvalidto"]).AddDays(10) - System.DateTime.Now).Days <= 0)
                {
                    __w.Write((((DateTime)rij["agentvalidto"]) - System.DateTime.Now).Days);
                    __w.Write("\r\n                ");
                }
                else
                {
                    // agentvaliddays must parse as an int, or int.Parse throws.
                    __w.Write((int.Parse(rij["agentvaliddays"].ToString()) * -1) + 10);
                    __w.Write("\r\n                ");
                }
                __w.Write("\r\n                                    \r\n            </span>\r\n        </td>\r\n        <td>\r\n            ");
                // Banned rows show a blocked-key notice instead of the assignment value.
                if ((rij["agentlicensestatus"].ToString() == "Banned"))
                {
                    __w.Write("\r\n                <b style=\"color: #ff0000;\">Blocked license key</b>    \r\n            ");
                }
                else
                {
                    // When agenttrial is set, every row reads "no". Otherwise valid keys show the
                    // assigned column and all other statuses show "/".
                    __w.Write((agenttrial ? "no" : keyvalid ? rij["assigned"].ToString() : "/"));
                    __w.Write("\r\n            ");
                }
                __w.Write("\r\n        </td>\r\n        <td><a href=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("configuration/HelpdeskLicensesActions.aspx?action=editagentlicense&id=");
                // The id is URL-encoded for the query string, then HTML-encoded because it sits
                // inside an href attribute.
                __w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(System.Convert.ToString(rij["licenseid"]))));
                __w.Write("\" class=\"editagentlicense\"><img alt=\"\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n        <td style=\"text-align: center;\">\r\n                               \r\n                <a href=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("configuration/HelpdeskLicensesActions.aspx?action=deletekey&id=");
                __w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(System.Convert.ToString(rij["licenseid"]))));
                __w.Write("\" class=\"table-action-deletelink deleteagentlicense\"><img alt=\"\" src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a>\r\n\r\n        </td>\r\n    </tr>  \r\n");
            }
            __w.Write("\r\n                </tbody>\r\n            </table>\r\n            ");
            // The warning text agrees with the count. One banned key reads "The key you are using
            // has"; two or more read "The keys you are using have".
            if ((banned > 0)) {
                __w.Write("\r\n                <br class=\"clear\"/><br/>\r\n                <div style=\"color: #FF0000;\">\r\n                    One or more of your agent license keys are invalid.<br />\r\n                    <br />\r\n                    The key");
                __w.Write((banned > 1 ? "s" : ""));
                __w.Write(" you are using ha");
                __w.Write((banned > 1 ? "ve" : "s"));
                this.WriteUTF8ResourceString(@__w, 8969, 513, true);
            }
            __w.Write("\r\n        </td>\r\n    </tr>\r\n   <tr>\r\n     <td align=\"right\" valign=\"top\" style=\"border-right:1px solid #b6b6b6;\tbackground-color:#f6f6f6;\">Current Browser:</td>\r\n     <td style=\"border-bottom:1px solid #b6b6b6;\"><b>");
            __w.Write(HttpUtility.HtmlEncode(GARTATRO.General.GetIEBrowserMode()));
            __w.Write("</b></td>\r\n   </tr>\r\n   <tr>\r\n     <td align=\"right\" valign=\"top\" style=\"border-right:1px solid #b6b6b6;\tbackground-color:#f6f6f6;\">Current Database:</td>\r\n     <td style=\"border-bottom:1px solid #b6b6b6;\"><b>");
            // Application["IsSqlServer"] must hold a bool. For SQL Server the data source is
            // shown; otherwise the compact database is named.
            if (((bool)(Application["IsSqlServer"]) == true)) {
                __w.Write("SQL server: ");
                __w.Write(GARTATRO.DB.GetDataSource());
            }
            else {
                __w.Write("SQL Compact");
            }
            this.WriteUTF8ResourceString(@__w, 9482, 423, true);
            __w.Write(HttpUtility.HtmlEncode(Webversion));
            __w.Write("</td>\r\n       </tr>\r\n       ");
            // One row per entry in Dsservices, showing its server name and version, both
            // HTML-encoded.
            foreach (System.Data.DataRow rij in this.Dsservices.Rows)
            {
                __w.Write("\r\n       <tr>\r\n         <td style=\"text-align:left\" ><strong><img src=\"../images/server.png\" width=\"16\" height=\"16\" align=\"absbottom\" />&nbsp;");
                __w.Write(HttpUtility.HtmlEncode(rij["servername"]));
                __w.Write("</strong></td>\r\n         <td align=\"right\" class=\"stippel\">");
                __w.Write(HttpUtility.HtmlEncode(rij["version"]));
                __w.Write("</td>\r\n       </tr>\r\n       ");
            }
            // The update link passes the service and web versions as query values. Both are
            // HTML-encoded and joined with &amp; so the attribute stays valid markup.
            __w.Write("\r\n     </table></td>\r\n   </tr>\r\n   <tr>\r\n     <td align=\"right\" valign=\"top\" style=\"border-right:1px solid #b6b6b6;\tbackground-color:#f6f6f6;\">Updates:</td>\r\n     <td><a href=\"http://www.ralvorix.com/update.aspx?s=");
            __w.Write(HttpUtility.HtmlEncode(Serviceversion));
            __w.Write("&amp;ws=");
            __w.Write(HttpUtility.HtmlEncode(Webversion));
            __w.Write("\" target=\"_blank\" class=\"btn\"><img src=\"../images/refresh.png\" alt=\"\" width=\"16\" height=\"16\" border=\"0\" />&nbsp;Check for Updates now</a><br />\r\n      \r\n       <input type=\"checkbox\" data-description=\"Automatically check for updates once a week\" ");
            // The weekly-check checkbox starts checked when Updates is true. The final resource
            // slice closes the page content.
            if ((Updates == true)) {
                __w.Write("checked=\"checked\"");
            }
            this.WriteUTF8ResourceString(@__w, 9905, 1937, true);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configuration_default_aspx @__ctrl) {
            // Sets page settings before the templates are added: Config.master as the master,
            // UTF-8 responses, no view state and no event validation, then culture setup.
            this.Title = "";
            this.MasterPageFile = "Config.master";
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            // Content names must match the placeholders in the master page. Each builder calls its
            // __BuildControlContent method, which only installs a render delegate.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Whitespace outside the content blocks is added as literal child controls.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Order matters. The resource pointer must be set before any render method calls
            // WriteUTF8ResourceString. The control tree is built after base initialization, so the
            // master page and templates attach to an initialized page.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.configuration_default_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_default_aspx.@__fileDependencies);
            // Enables request validation for this request, so form, query and cookie values are
            // checked when the page later reads them.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value for this page type.
            return 1636473692;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Runs the request through the base page lifecycle with no extra work.
            base.ProcessRequest(context);
        }
    }
}
