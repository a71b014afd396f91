/*
 * Builds the uptime page for one asset, read from the AssetID query value, inside the asset.master
 * layout. It fills two content regions of that layout. The "assethead" region emits CSS and script
 * whose pixel sizes come from the inherited minutesPerPixel, minutesPerPixelMonth and
 * heightCalendarrows values. The "assetdetail" region emits the week or month calendar markup, and
 * only for users holding the uptime permission. FrameworkInitialize registers both regions as
 * render delegates, and they run later, during page rendering. Both the script URLs and the
 * server-side month render call AssetUptime.aspx with the same size parameters, so the page and
 * the fetched fragments stay in step.
 */
namespace ASP {
    using GARTATRO;
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    using System.Web.Profile;   
    
    
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class uptime_aspx : global::uptime, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the first instance has filled the two static fields below, so later instances
        /// skip that work and share the results.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Embedded page text; every WriteUTF8ResourceString call reads a slice of it by offset and
        /// length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the page, master and code files; a change to any of them makes the
        /// runtime rebuild the page.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uptime_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/uptime.aspx";
            // Only the first construction reads the resource and wraps the dependency list; the
            // ScriptTimeout assignment below sits outside this block and runs for every instance.
            if ((global::ASP.uptime_aspx.@__initialized == false)) {
                global::ASP.uptime_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[6];
                dependencies[0] = "~/uptime.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                dependencies[5] = "~/uptime.aspx.cs";
                global::ASP.uptime_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.uptime_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds and applies to the current request's server context.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        /// <summary>
        /// Writes the head region as alternating resource slices and computed values. The slices
        /// are consecutive; each offset equals the previous offset plus its length, for example 379
        /// + 1859 = 2238 and 2238 + 284 = 2522.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 379, 1859, true);
            // Integer division truncates, so heightCalendarrows = 20 gives (20 - 5) / 3 = 5, and
            // 22 gives 5 as well.
            @__w.Write(HttpUtility.HtmlEncode((heightCalendarrows - 5) / 3));
            this.WriteUTF8ResourceString(@__w, 2238, 284, true);
            // With heightCalendarrows = 20 this writes (20 - 10) / 5 = 2, which the next literal
            // follows with "px;".
            @__w.Write(HttpUtility.HtmlEncode((heightCalendarrows - 10) / 5));
            @__w.Write("px;\r\n        }\r\n        #calendarGradientMap li {\r\n            white-space: nowrap;\r\n           \r\n            \r\n        }\r\n        #calendarHours {\r\n            margin-bottom: 1px;\r\n            white-space: no-wrap;\r\n            margin-left: ");
            
                                 // Only the values 1 to 4 have their own hour-row margin; 0,
                                 // negatives and anything above 4 all fall to the last branch.
                                 if (minutesPerPixel == 1)
                                {
            @__w.Write("221px");
                                }
                                
                                else if (minutesPerPixel == 2)
                                {
            @__w.Write("160px");
                                }
                                
                                else if (minutesPerPixel == 3)
                                {
            @__w.Write("140px;");
                                }
                                
                                else if (minutesPerPixel == 4)
                                {
            @__w.Write("131px;");
                                }
                                else
                                {
            @__w.Write("124px;");
                                }
                                
            this.WriteUTF8ResourceString(@__w, 2522, 436, true);
            
                                 // Same selection for the month view, keyed on
                                 // minutesPerPixelMonth; values outside 1 to 4 use 103px.
                                 if (minutesPerPixelMonth == 1)
                                {
            @__w.Write("200px");
                                }
                                
                                else if (minutesPerPixelMonth == 2)
                                {
            @__w.Write("139px");
                                }
                                
                                else if (minutesPerPixelMonth == 3)
                                {
            @__w.Write("119px");
                                }
                                
                                else if (minutesPerPixelMonth == 4)
                                {
            @__w.Write("110px");
                                }
                                else
                                {
            @__w.Write("103px");
                                }
                                
            @__w.Write("\r\n        }\r\n        #calendarYear {\r\n            position: absolute;\r\n            top: -35px;\r\n            font-weight: bold;\r\n            left: ");
            
                                 // Horizontal position of the year label, also keyed on
                                 // minutesPerPixelMonth, with 200px for any value outside 1 to 4.
                                 if (minutesPerPixelMonth == 1)
                                {
            @__w.Write("730px");
                                }
                                
                                else if (minutesPerPixelMonth == 2)
                                {
            @__w.Write("400px");
                                }
                                
                                else if (minutesPerPixelMonth == 3)
                                {
            @__w.Write("285px");
                                }
                                
                                else if (minutesPerPixelMonth == 4)
                                {
            @__w.Write("235px");
                                }
                                else
                                {
            @__w.Write("200px");
                                }
                                
            this.WriteUTF8ResourceString(@__w, 2958, 294, true);
            // DateTime.Now.Month is 1 to 12 and is taken from the server clock, not the browser's.
            @__w.Write(HttpUtility.HtmlEncode(System.DateTime.Now.Month));
            this.WriteUTF8ResourceString(@__w, 3252, 3239, true);
            @__w.Write(HttpUtility.HtmlEncode(System.DateTime.Now.Month));
            @__w.Write(";\r\n                yearsBack = 0;\r\n                previousmonth = 0;\r\n                var monthHtml = '<table width=\"");
            // Month table width is one day's 1440 minutes over the minutes per pixel, plus 75;
            // with minutesPerPixelMonth = 2 that is 720 + 75 = 795. A value of 0 throws
            // DivideByZeroException during rendering.
            @__w.Write(HttpUtility.HtmlEncode(1440 / minutesPerPixelMonth + 75));
            this.WriteUTF8ResourceString(@__w, 6491, 576, true);
            @__w.Write(HttpUtility.HtmlEncode(1440 / minutesPerPixelMonth + 75));
            this.WriteUTF8ResourceString(@__w, 7067, 405, true);
            
                                 @__w.Write(GARTATRO.General.PathPrefix());
            
            @__w.Write("img/spinnerLarge.gif\"/>');\r\n                $.get('");
            
                                 @__w.Write(GARTATRO.General.PathPrefix());
            
            @__w.Write("AssetUptime.aspx?AssetID=");
            
                                    // AssetID is HTML-encoded as it goes into the script's request
                                    // URL string.
                                    @__w.Write(HttpUtility.HtmlEncode(Request["AssetID"]));
            
            @__w.Write("&action=month&month=' + month + '&minpix=' + ");
            
                                                                                                   @__w.Write(HttpUtility.HtmlEncode(minutesPerPixelMonth));
            
            @__w.Write(" + '&height=");
            
                                                                                                   @__w.Write(heightCalendarrowsMonth);
            
            @__w.Write("&lastSeen=");
            
                                                                                                   // Requires DsAsset to have at least one row; the
                                                                                                   // Lastseen value is written as its string form
                                                                                                   // without encoding.
                                                                                                   @__w.Write(DsAsset.Rows[0]["Lastseen"]);
            
            // The second month URL differs from the first only by the year parameter, which the
            // script fills from its yearsBack variable.
            this.WriteUTF8ResourceString(@__w, 7472, 1313, true);
            
                                 @__w.Write(GARTATRO.General.PathPrefix());
            
            @__w.Write("AssetUptime.aspx?AssetID=");
            
                                    @__w.Write(HttpUtility.HtmlEncode(Request["AssetID"]));
            
            @__w.Write("&action=month&month=' + month + '&year=' + yearsBack + '&minpix=' + ");
            
                                                                                                   @__w.Write(HttpUtility.HtmlEncode(minutesPerPixelMonth));
            
            @__w.Write(" + '&height=");
            
                                                                                                   @__w.Write(heightCalendarrowsMonth);
            
            @__w.Write("&lastSeen=");
            
                                                                                                   @__w.Write(DsAsset.Rows[0]["Lastseen"]);
            
            this.WriteUTF8ResourceString(@__w, 8785, 493, true);
            
                                 // Any maindet value other than "month", including a missing one,
                                 // makes the script load the week view on start.
                                 if(Request["maindet"] != "month")
                                {
            @__w.Write("\r\n                changeCalendarWeek();\r\n            ");
                                }
                                
            this.WriteUTF8ResourceString(@__w, 9278, 601, true);
            
                                 @__w.Write(GARTATRO.General.PathPrefix());
            
            @__w.Write("AssetUptime.aspx?AssetID=");
            
                                    @__w.Write(HttpUtility.HtmlEncode(Request["AssetID"]));
            
            // The week request carries the script's weeksBack counter, so each fetch can move the
            // week shown without reloading this page.
            @__w.Write("&action=week&weeksback=' + weeksBack + '&minpix=");
            
                                                                                                @__w.Write(minutesPerPixel);
            
            @__w.Write("&height=");
            
                                                                                                   @__w.Write(heightCalendarrows);
            
            @__w.Write("&lastSeen=");
            
                                                                                                                                      @__w.Write(DsAsset.Rows[0]["Lastseen"]);
            
            this.WriteUTF8ResourceString(@__w, 9879, 1033, true);
            
                                    // With heightCalendarrows = 20 this writes 90 + 160 = 250.
                                    @__w.Write(90 + heightCalendarrows * 8);
            
            this.WriteUTF8ResourceString(@__w, 10912, 1010, true);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        /// <summary>
        /// Writes the detail region. Everything after the first line break is inside the permission
        /// check, so a user without AccessUptimeInformation gets only whitespace here.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    ");
            
                if(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessUptimeInformation))
                {
            this.WriteUTF8ResourceString(@__w, 11922, 268, true);
            
                                @__w.Write(GARTATRO.General.PathPrefix());
            
            @__w.Write("images/book_open.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
            
                                    @__w.Write(GARTATRO.General.PathPrefix());
            
            @__w.Write("uptime.aspx?AssetID=");
            
                                                     // Reads "assetid" in lower case; HttpRequest's
                                                     // indexer matches keys without regard to case, so
                                                     // this is the same value read as AssetID elsewhere,
                                                     // but URL-encoded for the link.
                                                     @__w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            @__w.Write("&amp;maindet=week&amp;Title=Uptime : Week\" class=\"");
            
                                                                                                          // The "seltext" class is added only when maindet is
                                                                                                          // exactly "week"; with no maindet the week grid
                                                                                                          // still renders below, but neither link is marked.
                                                                                                          if(Request["maindet"] == "week"){
            @__w.Write("seltext");
                                                                                                                                         }
            
            @__w.Write("\">Week Calendar</a></td>\r\n            <td align=\"left\" valign=\"middle\"><img src=\"");
            
                                  @__w.Write(GARTATRO.General.PathPrefix());
            
            @__w.Write("images/book.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");
            
                                    @__w.Write(GARTATRO.General.PathPrefix());
            
            @__w.Write("uptime.aspx?AssetID=");
            
                                           @__w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            @__w.Write("&amp;maindet=month&amp;Title=Uptime : Month\" class=\"");
            
                                                                                                         if(Request["maindet"] == "month"){
            @__w.Write("seltext");
                                                                                                                                            }
            
            @__w.Write("\">Month Calendar</a></td>\r\n          </tr>\r\n        </table></td>\r\n      </tr>\r\n    </table>\r\n    </td></tr>\r\n    </table>\r\n    ");
            
                                // Only an exact "month" selects the month layout; every other
                                // value takes the week layout in the else branch.
                                if(Request["maindet"] == "month")
                                {
            this.WriteUTF8ResourceString(@__w, 12190, 2000, true);
            
                                                   @__w.Write(GARTATRO.General.PathPrefix());
            
            this.WriteUTF8ResourceString(@__w, 14190, 597, true);
            
                                                                                               // Runs AssetUptime.aspx within this request, so the
                                                                                               // current month is rendered on the server at first
                                                                                               // load. The script's $.get calls fetch the other
                                                                                               // months later. Lastseen is URL-encoded here, unlike
                                                                                               // in the script URLs above.
                                                                                               Server.Execute(GARTATRO.General.PathPrefix()+"AssetUptime.aspx?AssetID="+Request["AssetID"]+"&month=" + DateTime.Now.Month + "&minpix=" + minutesPerPixelMonth+"&height="+heightCalendarrowsMonth+"&lastSeen="+HttpUtility.UrlEncode(DsAsset.Rows[0]["Lastseen"].ToString()));
            
            @__w.Write("\r\n                            </td>\r\n                        </tr>\r\n                    </table>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
                                }
                                else
                                {
            this.WriteUTF8ResourceString(@__w, 14787, 2000, true);
            
                                                    @__w.Write(GARTATRO.General.PathPrefix());
            
            this.WriteUTF8ResourceString(@__w, 16787, 542, true);
            
                                                // With heightCalendarrows = 20 this writes 95 + 140
                                                // = 235.
                                                @__w.Write(95 + heightCalendarrows * 7);
            
            this.WriteUTF8ResourceString(@__w, 17329, 398, true);
            
                                                @__w.Write(GARTATRO.General.PathPrefix());
            
            this.WriteUTF8ResourceString(@__w, 17727, 274, true);
            
                                                @__w.Write(GARTATRO.General.PathPrefix());
            
            this.WriteUTF8ResourceString(@__w, 18001, 302, true);
            
                                                              // Each hour-label cell spans two hours, 120 minutes
                                                              // divided by minutes per pixel; with minutesPerPixel
                                                              // = 2 a cell is 60px, written here as 59. The small
                                                              // per-cell corrections below add up to one pixel
                                                              // over the whole row, and a minutesPerPixel of 0
                                                              // throws DivideByZeroException.
                                                              @__w.Write(HttpUtility.HtmlEncode(120 / minutesPerPixel - 1));
            
            @__w.Write("px\"><p>2<sup>00</sup></p></li>\r\n                                            <li style=\"width: ");
            
                                                              @__w.Write(HttpUtility.HtmlEncode(120 / minutesPerPixel));
            
            @__w.Write("px\"><p>4<sup>00</sup></p></li>\r\n                                            <li style=\"width: ");
            
                                                              @__w.Write(HttpUtility.HtmlEncode(120 / minutesPerPixel));
            
            @__w.Write("px\"><p>6<sup>00</sup></p></li>\r\n                                            <li style=\"width: ");
            
                                                              @__w.Write(HttpUtility.HtmlEncode(120 / minutesPerPixel - 2));
            
            @__w.Write("px\"><p>8<sup>00</sup></p></li>\r\n                                            <li style=\"width: ");
            
                                                              @__w.Write(HttpUtility.HtmlEncode(120 / minutesPerPixel));
            
            @__w.Write("px\"><p>10<sup>00</sup></p></li>\r\n                                            <li style=\"width: ");
            
                                                               @__w.Write(HttpUtility.HtmlEncode(120 / minutesPerPixel - 1));
            
            @__w.Write("px\"><p>12<sup>00</sup></p></li>\r\n                                            <li style=\"width: ");
            
                                                               @__w.Write(HttpUtility.HtmlEncode(120 / minutesPerPixel));
            
            @__w.Write("px\"><p>14<sup>00</sup></p></li>\r\n                                            <li style=\"width: ");
            
                                                               @__w.Write(HttpUtility.HtmlEncode(120 / minutesPerPixel - 1));
            
            @__w.Write("px\"><p>16<sup>00</sup></p></li>\r\n                                            <li style=\"width: ");
            
                                                               @__w.Write(HttpUtility.HtmlEncode(120 / minutesPerPixel + 1));
            
            @__w.Write("px\"><p>18<sup>00</sup></p></li>\r\n                                            <li style=\"width: ");
            
                                                               @__w.Write(HttpUtility.HtmlEncode(120 / minutesPerPixel));
            
            @__w.Write("px\"><p>20<sup>00</sup></p></li>\r\n                                            <li style=\"width: ");
            
                                                               // The last cell is five pixels wider than the base
                                                               // width.
                                                               @__w.Write(HttpUtility.HtmlEncode(120 / minutesPerPixel + 5));
            
            this.WriteUTF8ResourceString(@__w, 18303, 596, true);
            
                                                                    @__w.Write(GARTATRO.General.PathPrefix());
            
            @__w.Write("images/loading.gif\"/>\r\n                             </div>\r\n                            </td>\r\n                        </tr>\r\n                    </table>\r\n                </td>\r\n            </tr>      \r\n        </table>  \r\n    ");
                                }
                                
            // The off-screen hiddendiv is written only for permitted users, as it is still inside
            // the permission check.
            @__w.Write("\r\n\r\n    <div id=\"hiddendiv\" style=\"position: absolute; left: -9999px;\"></div>\r\n    ");
                }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.uptime_aspx @__ctrl) {
            @__ctrl.Title = "";
            // MasterPageFile must be set this early, as the framework does not allow it to change
            // after the PreInit stage.
            @__ctrl.MasterPageFile = "~/asset.master";
            // With view state off, no control state is sent back and forth with the page.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // Placeholder IDs must match those in the master chain; a name with no matching
            // placeholder makes the page fail to load.
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // These literals lie outside the content regions and carry only whitespace.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.uptime_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.uptime_aspx.@__fileDependencies);
            // Turns on request validation, so reading a query or form value that looks like
            // markup, as AssetID and maindet are read during rendering, throws
            // HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a constant, so every instance of this page type reports the same hash.
            return -1455148862;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
