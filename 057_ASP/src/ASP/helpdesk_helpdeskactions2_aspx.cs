#pragma warning disable 1591

namespace ASP {
    using System;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class helpdesk_helpdeskactions2_aspx : global::helpdesk_HelpdeskActions2, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public helpdesk_helpdeskactions2_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/helpdesk/HelpdeskActions2.aspx";
            if ((global::ASP.helpdesk_helpdeskactions2_aspx.@__initialized == false)) {
                global::ASP.helpdesk_helpdeskactions2_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/helpdesk/HelpdeskActions2.aspx";
                dependencies[1] = "~/helpdesk/HelpdeskActions2.aspx.cs";
                global::ASP.helpdesk_helpdeskactions2_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.helpdesk_helpdeskactions2_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlcustomticketsfilterfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.customticketsfilterfrm = @__ctrl;
            @__ctrl.ID = "customticketsfilterfrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Rendercustomticketsfilterfrm));
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1293,
                        116,
                        false});
            return @__ctrl;
        }
        
        private void @__Rendercustomticketsfilterfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            System.Data.DataTable customfilters;
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        1409,
                        10,
                        true});
            @__w.Write("\r\n        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        1419,
                        187,
                        false});
            customfilters = global::GARTATRO.DB.ExecuteDataset("SELECT filterid, title FROM htblcustomticketfilters WHERE userid = @p1 ORDER BY t" +
                    "itle", new System.Data.IDbDataParameter[] {
                        global::GARTATRO.DB.NewDBParameter("@p1", global::GARTATRO.User.Current().UserID)});
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        1606,
                        124,
                        true});
            @__w.Write("\r\n        <table>\r\n            <tr>\r\n                <td>\r\n                    <label for" +
                    "=\"title\">\r\n                        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        1730,
                        40,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Overwrite existing filter"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        1770,
                        202,
                        true});
            @__w.Write(":</label>\r\n                </td>\r\n                <td>\r\n                    <sel" +
                    "ect id=\"overwritefilter\" name=\"overwritefilter\">\r\n                        <" +
                    "option value=\"0\">\r\n                            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        1972,
                        20,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("None"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        1992,
                        35,
                        true});
            @__w.Write("</option>\r\n                        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        2027,
                        83,
                        false});
            foreach (System.Data.DataRow row in customfilters.Rows) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            2110,
                            41,
                            true});
                @__w.Write("\r\n                        <option value=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            2151,
                            21,
                            false});
                @__w.Write(row["filterid"]);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            2172,
                            2,
                            true});
                @__w.Write("\">");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            2174,
                            35,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(row["title"].ToString().Trim()));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            2209,
                            35,
                            true});
                @__w.Write("</option>\r\n                        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            2244,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        2251,
                        180,
                        true});
            @__w.Write("\r\n                    </select>\r\n                </td>\r\n            </tr>\r" +
                    "\n            <tr>\r\n                <td>\r\n                    <label for=\"t" +
                    "itle\">\r\n                        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        2431,
                        20,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Title"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        2451,
                        226,
                        true});
            @__w.Write(":</label>\r\n                </td>\r\n                <td>\r\n                    <inpu" +
                    "t type=\"text\" name=\"title\" id=\"title\" class=\"required\" style=\"width: 309p" +
                    "x;\" />\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    " +
                    "");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        2677,
                        7,
                        false});
        }
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(
                System.String helperName) {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers" +
                    ", Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=n" +
                    "eutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_SetTraceData(
                object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_BeginRenderTracing(
                object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(
                object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlSMTPserver() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.SMTPserver = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "SMTPserver";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 240px");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        15739,
                        99,
                        false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlSMTPport() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.SMTPport = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "SMTPport";
            @__ctrl.CssClass = "digits required";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(30D, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "margin-left: 5px;");
            @__ctrl.Text = "25";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        15860,
                        122,
                        false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlmailserver() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.mailserver = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "mailserver";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 240px");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        16215,
                        99,
                        false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlserverport() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.serverport = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "serverport";
            @__ctrl.CssClass = "digits required";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(30D, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "margin-left: 5px;");
            @__ctrl.Text = "110";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        16336,
                        150,
                        false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControladdress() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.address = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "address";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 240px");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        16719,
                        96,
                        false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControldisplayname() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.displayname = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "displayname";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 240px");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        17400,
                        100,
                        false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlinboxfolders() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.inboxfolders = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "inboxfolders";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("name", "inboxfolders");
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 240px");
            @__ctrl.Text = "Inbox";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        17961,
                        151,
                        false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlarchivefolder() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.archivefolder = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "archivefolder";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("name", "archivefolder");
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 240px");
            @__ctrl.Text = "Helpdesk_archive";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        18345,
                        164,
                        false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlignoredfolder() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.ignoredfolder = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ignoredfolder";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("name", "ignoredfolder");
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 240px");
            @__ctrl.Text = "Helpdesk_ignore";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        18742,
                        163,
                        false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlssl() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.ssl = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ssl";
            @__ctrl.Text = "Use SSL connection";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        19054,
                        66,
                        false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlauthentication() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.authentication = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "authentication";
            @__ctrl.Text = "Server requires authentication";
            @__ctrl.Checked = true;
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        19269,
                        129,
                        false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlusername() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.username = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "username";
            @__ctrl.CssClass = "required";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        19816,
                        76,
                        false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControlpassword() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.password = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            @__ctrl.ID = "password";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("autocomplete", "off");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        20174,
                        115,
                        false});
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlhdfirstrunfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.hdfirstrunfrm = @__ctrl;
            @__ctrl.ID = "hdfirstrunfrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 500px;");
            System.Web.UI.WebControls.TextBox @__ctrl1;
            @__ctrl1 = this.@__BuildControlSMTPserver();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControlSMTPport();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.TextBox @__ctrl3;
            @__ctrl3 = this.@__BuildControlmailserver();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.TextBox @__ctrl4;
            @__ctrl4 = this.@__BuildControlserverport();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.TextBox @__ctrl5;
            @__ctrl5 = this.@__BuildControladdress();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.TextBox @__ctrl6;
            @__ctrl6 = this.@__BuildControldisplayname();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.TextBox @__ctrl7;
            @__ctrl7 = this.@__BuildControlinboxfolders();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.TextBox @__ctrl8;
            @__ctrl8 = this.@__BuildControlarchivefolder();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.WebControls.TextBox @__ctrl9;
            @__ctrl9 = this.@__BuildControlignoredfolder();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.CheckBox @__ctrl10;
            @__ctrl10 = this.@__BuildControlssl();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.CheckBox @__ctrl11;
            @__ctrl11 = this.@__BuildControlauthentication();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.TextBox @__ctrl12;
            @__ctrl12 = this.@__BuildControlusername();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.WebControls.TextBox @__ctrl13;
            @__ctrl13 = this.@__BuildControlpassword();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderhdfirstrunfrm));
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        10876,
                        129,
                        false});
            return @__ctrl;
        }
        
        private void @__Renderhdfirstrunfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            System.Data.DataTable hdfexaccount;
            System.Data.DataTable mailservers;
            System.Data.DataTable scanservers;
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        11005,
                        6,
                        true});
            @__w.Write("\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        11011,
                        276,
                        false});
            hdfexaccount = global::GARTATRO.DB.ExecuteDataset("SELECT TOP 1 agentid FROM htblagents WHERE userid > 0", new System.Data.IDbDataParameter[0]);
            mailservers = global::GARTATRO.DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts", new System.Data.IDbDataParameter[0]);
            if (((mailservers.Rows.Count != 0) 
                        && (hdfexaccount.Rows.Count != 0))) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            11287,
                            80,
                            true});
                @__w.Write("\r\n    <p>\r\n        Helpdesk firstrun setup has already been performed.</p>\r" +
                        "\n    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            11367,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        11374,
                        58,
                        true});
            @__w.Write("\r\n    <input type=\"hidden\" id=\"dsend\" name=\"dsend\" value=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        11432,
                        41,
                        false});
            if (!(global::GARTATRO.User.Current().IsAgent())) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            11473,
                            1,
                            true});
                @__w.Write("x");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            11474,
                            44,
                            false});
            }
            if ((mailservers.Rows.Count == 0)) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            11518,
                            1,
                            true});
                @__w.Write("y");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            11519,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        11526,
                        10,
                        true});
            @__w.Write("\" />\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        11536,
                        141,
                        false});
            scanservers = global::GARTATRO.DB.ExecuteDataset("SELECT Servername, mailserver FROM tsysASServers", new System.Data.IDbDataParameter[0]);
            if ((scanservers.Rows.Count > 1)) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            11677,
                            694,
                            true});
                this.WriteUTF8ResourceString(@__w, 0, 694, true);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            12371,
                            68,
                            false});
                foreach (System.Data.DataRow srv in scanservers.Rows) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                12439,
                                45,
                                true});
                    @__w.Write("\r\n                            <option value=\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                12484,
                                23,
                                false});
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(srv["Servername"]));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                12507,
                                2,
                                true});
                    @__w.Write("\" ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                12509,
                                33,
                                false});
                    if (((bool)(srv["mailserver"]))) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/helpdesk/HelpdeskActions2.aspx",
                                    12542,
                                    19,
                                    true});
                        @__w.Write("selected=\"selected\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/helpdesk/HelpdeskActions2.aspx",
                                    12561,
                                    6,
                                    false});
                    }
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                12567,
                                1,
                                true});
                    @__w.Write(">");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                12568,
                                23,
                                false});
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(srv["Servername"]));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                12591,
                                35,
                                true});
                    @__w.Write("</option>\r\n                        ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                12626,
                                7,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            12633,
                            113,
                            true});
                @__w.Write("\r\n                    </select>\r\n                </td>\r\n            </t" +
                        "r>\r\n        </table>\r\n        <br />\r\n    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            12746,
                            114,
                            false});
            }
            hdfexaccount = global::GARTATRO.DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts", new System.Data.IDbDataParameter[0]);
            if ((hdfexaccount.Rows.Count == 0)) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            12860,
                            870,
                            true});
                this.WriteUTF8ResourceString(@__w, 694, 870, true);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            13730,
                            25,
                            false});
                @__w.Write(global::GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            13755,
                            209,
                            true});
                @__w.Write("images/spanner_email.png\" align=\"absbottom\"\r\n                width=\"16\"" +
                        " height=\"16\" />&nbsp;Select standard configuration</a> &nbsp;<a id=\"testem" +
                        "ailaccount\"\r\n                    href=\"#\" class=\"btn\"><img src=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            13964,
                            25,
                            false});
                @__w.Write(global::GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            13989,
                            946,
                            true});
                this.WriteUTF8ResourceString(@__w, 1564, 946, true);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            14935,
                            25,
                            false});
                @__w.Write(global::GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            14960,
                            132,
                            true});
                @__w.Write("images/gmail.png\" align=\"absbottom\" width=\"16\" height=\"16\" />&nbsp;Gm" +
                        "ail</li>\r\n                    <li data-id=\"2\"><img alt=\"\" src=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            15092,
                            25,
                            false});
                @__w.Write(global::GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            15117,
                            145,
                            true});
                @__w.Write("images/outlook-icon.png\" align=\"absbottom\" width=\"16\" height=\"16\" />&" +
                        "nbsp;Outlook.com</li>\r\n                    <li data-id=\"3\"><img alt=\"\" s" +
                        "rc=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            15262,
                            25,
                            false});
                @__w.Write(global::GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            15287,
                            452,
                            true});
                this.WriteUTF8ResourceString(@__w, 2510, 452, true);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                parameterContainer.Controls[0].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            15838,
                            22,
                            true});
                @__w.Write("\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                parameterContainer.Controls[1].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            15982,
                            233,
                            true});
                @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n        " +
                        "        <td>\r\n                    <label>\r\n                        Incom" +
                        "ing mail server:</label>\r\n                </td>\r\n                <td>" +
                        "\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                parameterContainer.Controls[2].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            16314,
                            22,
                            true});
                @__w.Write("\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                parameterContainer.Controls[3].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            16486,
                            233,
                            true});
                @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n          " +
                        "      <td>\r\n                    <label>\r\n                        E-mail" +
                        " address:&nbsp;</label>\r\n                </td>\r\n                <td>" +
                        "\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                parameterContainer.Controls[4].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            16815,
                            585,
                            true});
                this.WriteUTF8ResourceString(@__w, 2962, 585, true);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                parameterContainer.Controls[5].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            17500,
                            461,
                            true});
                this.WriteUTF8ResourceString(@__w, 3547, 461, true);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                parameterContainer.Controls[6].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            18112,
                            233,
                            true});
                @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n          " +
                        "      <td>\r\n                    <label>\r\n                        Archi" +
                        "ve folder:&nbsp;</label>\r\n                </td>\r\n                <td>" +
                        "\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                parameterContainer.Controls[7].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            18509,
                            233,
                            true});
                @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n          " +
                        "      <td>\r\n                    <label>\r\n                        Ignor" +
                        "ed folder:&nbsp;</label>\r\n                </td>\r\n                <td>" +
                        "\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                parameterContainer.Controls[8].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            18905,
                            149,
                            true});
                @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n       " +
                        "         <td>\r\n                </td>\r\n                <td>\r\n       " +
                        "             ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                parameterContainer.Controls[9].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            19120,
                            149,
                            true});
                @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n       " +
                        "         <td>\r\n                </td>\r\n                <td>\r\n       " +
                        "             ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                parameterContainer.Controls[10].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            19398,
                            418,
                            true});
                this.WriteUTF8ResourceString(@__w, 4008, 418, true);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                parameterContainer.Controls[11].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            19892,
                            282,
                            true});
                this.WriteUTF8ResourceString(@__w, 4426, 282, true);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                parameterContainer.Controls[12].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            20289,
                            295,
                            true});
                this.WriteUTF8ResourceString(@__w, 4708, 295, true);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            20584,
                            25,
                            false});
                @__w.Write(global::GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            20609,
                            141,
                            true});
                @__w.Write("images/warning.gif\"/>Do\r\n            not use this E-mail account for other p" +
                        "urposes.</span>\r\n        <br />\r\n        <br />\r\n    </div>\r\n    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            20750,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        20763,
                        7,
                        false});
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmaddtask() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmaddtask = @__ctrl;
            @__ctrl.ID = "frmaddtask";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderfrmaddtask));
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        24712,
                        104,
                        false});
            return @__ctrl;
        }
        
        private void @__Renderfrmaddtask(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            string title;
            object tid;
            int agent;
            System.Data.DataTable agents;
            bool selected;
            System.Collections.Generic.List<System.Data.DataRow> agentsbyteam;
            System.Collections.Generic.Dictionary<int, GARTATRO.Models.EventType> eventypes;
            System.Data.DataTable th;
            System.Collections.Generic.Dictionary<int, GARTATRO.Models.State> states;
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        24816,
                        2,
                        true});
            @__w.Write("\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        24818,
                        178,
                        false});
            title = ((this.Request["tid"] == null) ? "" : GARTATRO.DB.ExecuteScalar("SELECT subject FROM htblticket WHERE ticketid = @p1", new System.Data.IDbDataParameter[] {
                        GARTATRO.DB.NewDBParameter("@p1", this.Request["tid"])}) + "");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        24996,
                        130,
                        true});
            @__w.Write("\r\n    <table width=\"100%\">\r\n        <tr>\r\n            <td valign=\"top\">\r\n     " +
                    "           <label for=\"title\">\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        25126,
                        20,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Title"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        25146,
                        150,
                        true});
            @__w.Write(":</label>\r\n            </td>\r\n            <td>\r\n                <input name=\"" +
                    "title\" type=\"text\" style=\"width: 478px;\" class=\"required stylish\" value=\"" +
                    "");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        25296,
                        138,
                        false});
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(((this.Request["tid"] == null) ? "" : "#" + this.Request["tid"] + ": " + ((title.Length > 20) ? (title.Substring(0, 20) + "...") : title))));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        25434,
                        148,
                        true});
            @__w.Write("\" />\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td val" +
                    "ign=\"top\">\r\n                <label for=\"description\">\r\n                    " +
                    "");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        25582,
                        26,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Description"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        25608,
                        149,
                        true});
            @__w.Write(":</label>\r\n            </td>\r\n            <td>\r\n                <textarea " +
                    "name=\"description\" rows=\"5\" cols=\"36\" class=\"stylish\" style=\"width: 478px" +
                    "\">");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        25757,
                        14,
                        false});
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(title));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        25771,
                        149,
                        true});
            @__w.Write("</textarea>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <" +
                    "td valign=\"top\">\r\n                <label for=\"agent\">\r\n                   " +
                    " ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        25920,
                        21,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Agents"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        25941,
                        115,
                        true});
            @__w.Write(":</label>\r\n            </td>\r\n            <td>\r\n                <div style" +
                    "=\"width: 500px\">   \r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        26056,
                        396,
                        false});
            tid = null;
            if ((this.Request["tid"] != null)) {
                tid = global::GARTATRO.DB.ExecuteScalar("SELECT agentid FROM htblticket WHERE ticketid = @p1", new System.Data.IDbDataParameter[] {
                        global::GARTATRO.DB.NewDBParameter("@p1", this.Request["tid"])});
            }
            agent = (((tid != null) 
                        && (tid != global::System.DBNull.Value)) 
                        ? ((int)(tid)) : 0);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        26452,
                        123,
                        true});
            @__w.Write("\r\n                    <select id=\"agentid\" name=\"agents\" class=\"multiselect" +
                    "\" multiple=\"multiple\">\r\n                        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        26575,
                        1064,
                        false});
            agents = global::GARTATRO.DB.ExecuteDataset(@"SELECT * FROM (SELECT DISTINCT htblusers.name, htblagents.agentid, htblteams.teamname, htblteams.teamid FROM htblagents INNER JOIN 
                                                                                htblusers ON htblusers.userid = htblagents.userid 
                                                                                INNER JOIN htblagentteam ON htblagentteam.agentid = htblagents.agentid 
                                                                                JOIN htblteams ON htblteams.teamid = htblagentteam.teamid) as results
                                                                                ORDER BY results.name, results.agentid", new System.Data.IDbDataParameter[] {
                        global::GARTATRO.DB.NewDBParameter("@p1", global::GARTATRO.User.Current().AgentID)});
            selected = false;
            foreach (GARTATRO.Models.Team team in global::GARTATRO.Controllers.TeamController.GetClonedCachedTeams().Values) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            27639,
                            51,
                            true});
                @__w.Write("\r\n                                <optgroup label=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            27690,
                            105,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Team, GARTATRO.Enums.TranslationAttribute.Name, team.TeamID.ToString())));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            27795,
                            16,
                            true});
                @__w.Write("\" style=\"color: ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            27811,
                            17,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(team.Color));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            27828,
                            40,
                            true});
                @__w.Write("\">\r\n                                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            27868,
                            232,
                            false});
                agentsbyteam = System.Linq.Enumerable.ToList(System.Data.EnumerableRowCollectionExtensions.Where<System.Data.DataRow>(global::System.Data.DataTableExtensions.AsEnumerable(agents), (row) =>
                            {
                                return (((int)(row["teamid"])) == team.TeamID);
                            }));
                foreach (System.Data.DataRow agentid in agentsbyteam) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                28100,
                                96,
                                true});
                    @__w.Write("\r\n                                        <option \r\n             " +
                            "                               ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                28196,
                                135,
                                false});
                    if ((!(selected) 
                                && (agent == ((int)(agentid["agentid"]))))) {
                        selected = true;
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/helpdesk/HelpdeskActions2.aspx",
                                    28331,
                                    116,
                                    true});
                        @__w.Write(" \r\n                                                selected=\"" +
                                "selected\"\r\n                                            ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/helpdesk/HelpdeskActions2.aspx",
                                    28447,
                                    234,
                                    false});
                    }
                    else {
                        if ((((agent == 0) 
                                    && !(selected)) 
                                    && (global::GARTATRO.User.Current().AgentID.ToString() == agentid["agentid"].ToString()))) {
                            selected = true;
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/helpdesk/HelpdeskActions2.aspx",
                                        28681,
                                        116,
                                        true});
                            @__w.Write(" \r\n                                                selected" +
                                    "=\"selected\"\r\n                                            ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        @__w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        @__w,
                                        "/helpdesk/HelpdeskActions2.aspx",
                                        28797,
                                        5,
                                        false});
                        }
                    }
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                28802,
                                54,
                                true});
                    @__w.Write(" \r\n                                            value=\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                28856,
                                25,
                                false});
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(agentid["agentid"]));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                28881,
                                1,
                                true});
                    @__w.Write(";");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                28882,
                                24,
                                false});
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(agentid["teamid"]));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                28906,
                                48,
                                true});
                    @__w.Write("\">\r\n                                            ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                28954,
                                22,
                                false});
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(agentid["name"]));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                28976,
                                89,
                                true});
                    @__w.Write("\r\n                                        </option>\r\n              " +
                            "                      ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                29065,
                                5,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            29070,
                            73,
                            true});
                @__w.Write("\r\n                              </optgroup>\r\n                         " +
                        "   ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            29143,
                            5,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        29148,
                        298,
                        true});
            this.WriteUTF8ResourceString(@__w, 5003, 298, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        29446,
                        22,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("One day"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        29468,
                        140,
                        true});
            @__w.Write("</a> <a href=\"#\" class=\"btn\" data-min=\"2880\" style=\"width: 230px;margin-to" +
                    "p: 5px;\">\r\n                        &#43;\r\n                        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        29608,
                        23,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Two days"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        29631,
                        187,
                        true});
            @__w.Write("\r\n                </a>\r\n                <br />\r\n                <a href=\"#\"" +
                    " class=\"btn\" style=\"margin-top: 3px; width: 230px;margin-top: 5px;\" data-min=\"" +
                    "10080\">&#43;\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        29818,
                        23,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("One week"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        29841,
                        153,
                        true});
            @__w.Write("</a> <a href=\"#\" class=\"btn\" style=\"margin-top: 3px; width: 230px;margin-to" +
                    "p: 5px;\"data-min=\"20160\">\r\n                    &#43;\r\n                        " +
                    "");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        29994,
                        24,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Two weeks"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        30018,
                        184,
                        true});
            @__w.Write("\r\n                </a>\r\n                <br />\r\n                <a href=\"#\"" +
                    " class=\"btn\" style=\"margin-top: 3px; width: 230px;margin-top: 5px;\" data-min=\"" +
                    "1m\">&#43;\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        30202,
                        24,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("One month"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        30226,
                        126,
                        true});
            @__w.Write("</a> <a href=\"#\" class=\"btn\" style=\"margin-top: 3px; width: 230px;margin-to" +
                    "p: 5px;\" data-min=\"2m\">\r\n                    &#43; ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        30352,
                        25,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Two months"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        30377,
                        435,
                        true});
            this.WriteUTF8ResourceString(@__w, 5301, 435, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        30812,
                        22,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("All day"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        30834,
                        255,
                        true});
            @__w.Write("</label>\r\n                        </td>\r\n                    </tr>\r\n           " +
                    "     </table>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            " +
                    "<td valign=\"top\">\r\n                <label for=\"date\" style=\"margin-top: -6" +
                    "px;\">\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        31089,
                        20,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Start"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        31109,
                        158,
                        true});
            @__w.Write(":</label>\r\n            </td>\r\n            <td>\r\n                <input clas" +
                    "s=\"datepicker required stylish\" style=\"width: 100px;\" type=\"text\" id=\"date\" v" +
                    "alue=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        31267,
                        57,
                        false});
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.DateTime.Now.ToString(global::GARTATRO.User.Current().DateFormat)));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        31324,
                        154,
                        true});
            @__w.Write("\" name=\"date\" />\r\n                &nbsp;\r\n                <input style=\"" +
                    "width: 100px;\" id=\"txtStart\" name=\"txtStart\" class=\"time required stylish\" va" +
                    "lue=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        31478,
                        36,
                        false});
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.DateTime.Now.ToString("HH:mm")));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        31514,
                        170,
                        true});
            @__w.Write("\" />\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td valig" +
                    "n=\"top\">\r\n                <label for=\"enddate\" style=\"margin-top: -6px;\">\r\n " +
                    "                   ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        31684,
                        18,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("End"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        31702,
                        161,
                        true});
            @__w.Write(":</label>\r\n            </td>\r\n            <td>\r\n                <input clas" +
                    "s=\"datepicker required stylish\" style=\"width: 100px;\" type=\"text\" id=\"enddate" +
                    "\" value=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        31863,
                        57,
                        false});
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.DateTime.Now.ToString(global::GARTATRO.User.Current().DateFormat)));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        31920,
                        153,
                        true});
            @__w.Write("\" name=\"enddate\" />\r\n                &nbsp;\r\n                <input style" +
                    "=\"width: 100px;\" id=\"txtEnd\" name=\"txtEnd\" class=\"time required stylish\" valu" +
                    "e=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        32073,
                        48,
                        false});
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.DateTime.Now.AddHours(1).ToString("HH:mm")));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        32121,
                        146,
                        true});
            @__w.Write("\" />\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n        <td>\r\n     " +
                    "       <label for=\"reminder\" style=\"margin-top: -6px;\">\r\n                "+
                    "    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        32267,
                        23,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Reminder"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        32290,
                        220,
                        true});
            @__w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <select id=\"reminder" +
                    "\" name=\"reminder\" class=\"selectp selectWidth\">\r\n                <optgro" +
                    "up label=\"\" style=\"color: #cccccc;\">\r\n                    <option value" +
                    "=\"-1\">");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        32510,
                        20,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("None"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        32530,
                        141,
                        true});
            @__w.Write("</option>\r\n                </optgroup>\r\n                <optgroup label=" +
                    "\"\" style=\"color: #cccccc;\">\r\n                    <option value=\"0\">0 ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        32671,
                        23,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("minutes"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        32694,
                        51,
                        true});
            @__w.Write("</option>\r\n                    <option value=\"5\">5 ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        32745,
                        23,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("minutes"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        32768,
                        53,
                        true});
            @__w.Write("</option>\r\n                    <option value=\"10\">10 ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        32821,
                        23,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("minutes"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        32844,
                        73,
                        true});
            @__w.Write("</option>\r\n                    <option value=\"15\" selected=\"selected\">15" +
                    " ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        32917,
                        23,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("minutes"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        32940,
                        53,
                        true});
            @__w.Write("</option>\r\n                    <option value=\"30\">30 ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        32993,
                        23,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("minutes"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33016,
                        142,
                        true});
            @__w.Write("</option>\r\n                </optgroup>\r\n                <optgroup label=" +
                    "\"\" style=\"color: #cccccc;\">\r\n                    <option value=\"60\">1 ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33158,
                        20,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("hour"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33178,
                        32,
                        true});
            @__w.Write("</option> \r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33210,
                        57,
                        false});
            for (int h = 2; (h < 12); h = (h + 1)) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            33267,
                            41,
                            true});
                @__w.Write("\r\n                        <option value=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            33308,
                            13,
                            false});
                @__w.Write((h * 60));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            33321,
                            2,
                            true});
                @__w.Write("\">");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            33323,
                            8,
                            false});
                @__w.Write(h);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            33331,
                            1,
                            true});
                @__w.Write(" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            33332,
                            21,
                            false});
                @__w.Write(global::GARTATRO.Tr.Do("hours"));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            33353,
                            35,
                            true});
                @__w.Write("</option>    \r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            33388,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33395,
                        136,
                        true});
            @__w.Write("\r\n                </optgroup>\r\n                <optgroup label=\"\" style=\"co" +
                    "lor: #cccccc;\">\r\n                    <option value=\"720\">0.5 ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33531,
                        20,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("days"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33551,
                        55,
                        true});
            @__w.Write("</option>\r\n                    <option value=\"1080\">18 ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33606,
                        21,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("hours"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33627,
                        115,
                        true});
            @__w.Write("</option>\r\n                <optgroup label=\"\" style=\"color: #cccccc;\">" +
                    "\r\n                    <option value=\"1440\">1 ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33742,
                        19,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("day"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33761,
                        54,
                        true});
            @__w.Write("</option>\r\n                    <option value=\"2880\">2 ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33815,
                        20,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("days"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33835,
                        54,
                        true});
            @__w.Write("</option>\r\n                    <option value=\"4320\">3 ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33889,
                        20,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("days"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33909,
                        54,
                        true});
            @__w.Write("</option>\r\n                    <option value=\"5760\">4 ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33963,
                        20,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("days"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        33983,
                        145,
                        true});
            @__w.Write("</option>\r\n                </optgroup>\r\n                <optgroup label=\"\"" +
                    " style=\"color: #cccccc;\">\r\n                    <option value=\"10080\">1 ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        34128,
                        20,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("week"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        34148,
                        55,
                        true});
            @__w.Write("</option>\r\n                    <option value=\"20160\">2 ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        34203,
                        21,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("weeks"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        34224,
                        198,
                        true});
            @__w.Write("</option>\r\n                </optgroup>\r\n            </select>\r\n        </t" +
                    "d>\r\n    </tr>\r\n        <tr>\r\n            <td valign=\"top\">\r\n               " +
                    " <label for=\"scheduletype\">\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        34422,
                        19,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Type"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        34441,
                        160,
                        true});
            @__w.Write(":</label>\r\n            </td>\r\n            <td>\r\n                <select id" +
                    "=\"scheduletype\" name=\"scheduletype\" class=\"selectp selectWidth\">\r\n         " +
                    "           ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        34601,
                        165,
                        false});
            eventypes = GARTATRO.Controllers.EventTypeController.GetClonedCachedEventTypes();
            foreach (System.Collections.Generic.KeyValuePair<int, GARTATRO.Models.EventType> type in eventypes) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            34766,
                            38,
                            true});
                @__w.Write("\r\n                            <option ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            34804,
                            28,
                            false});
                if (type.Value.IsDefault) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                34832,
                                19,
                                true});
                    @__w.Write("selected=\"selected\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                34851,
                                6,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            34857,
                            8,
                            true});
                @__w.Write(" value=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            34865,
                            26,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(((object)(type.Value.EventTypeID))));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            34891,
                            16,
                            true});
                @__w.Write("\" style=\"color: ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            34907,
                            20,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(type.Value.Color));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            34927,
                            2,
                            true});
                @__w.Write("\">");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            34929,
                            56,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(type.Value.GetNameTranslation(new System.Nullable<GARTATRO.Enums.Language>(GARTATRO.User.Current().Lang))));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            34985,
                            35,
                            true});
                @__w.Write("</option>\r\n                        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            35020,
                            5,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        35025,
                        202,
                        true});
            @__w.Write("\r\n                </select>\r\n            </td>\r\n        </tr>\r\n        <tr" +
                    ">\r\n            <td valign=\"top\">\r\n                <label for=\"schedulestat" +
                    "e\" style=\"white-space: nowrap;\">\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        35227,
                        31,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("New ticket state"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        35258,
                        64,
                        true});
            @__w.Write(":</label>\r\n            </td>\r\n            <td>\r\n                ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        35322,
                        112,
                        false});
            th = global::GARTATRO.DB.ExecuteDataset("SELECT ticketstateid FROM htblticketstates WHERE taskstate = 1", new System.Data.IDbDataParameter[0]);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        35434,
                        161,
                        true});
            @__w.Write("\r\n                <select id=\"schedulestate\" name=\"schedulestate\" class=\"s" +
                    "electp selectWidth\">\r\n                    <option value=\"-1\">\r\n              " +
                    "          ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        35595,
                        28,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Don\'t change"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        35623,
                        31,
                        true});
            @__w.Write("</option>\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        35654,
                        167,
                        false});
            states = GARTATRO.Controllers.StateController.GetClonedCachedStates();
            foreach (GARTATRO.Models.State state in states.Values) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            35821,
                            63,
                            true});
                @__w.Write("\r\n                    <option data-content=\"<div style=\'color: ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            35884,
                            18,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(state.Color));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            35902,
                            2,
                            true});
                @__w.Write("\'>");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            35904,
                            54,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(state.GetNameTranslation(new System.Nullable<GARTATRO.Enums.Language>(GARTATRO.User.Current().Lang))));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            35958,
                            40,
                            true});
                @__w.Write("</div>\"\r\n                        value=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            35998,
                            20,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(((object)(state.StateID))));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            36018,
                            16,
                            true});
                @__w.Write("\" style=\"color: ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            36034,
                            18,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(state.Color));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            36052,
                            2,
                            true});
                @__w.Write("\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            36054,
                            95,
                            false});
                if (((th.Rows.Count > 0) 
                            && (((int)(th.Rows[0]["ticketstateid"])) == state.StateID))) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                36149,
                                45,
                                true});
                    @__w.Write("selected=\"selected\"\r\n                        ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                36194,
                                6,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            36200,
                            27,
                            true});
                @__w.Write(">\r\n                        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            36227,
                            54,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(state.GetNameTranslation(new System.Nullable<GARTATRO.Enums.Language>(GARTATRO.User.Current().Lang))));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            36281,
                            31,
                            true});
                @__w.Write("</option>\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            36312,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        36319,
                        77,
                        true});
            @__w.Write("\r\n                </select>\r\n            </td>\r\n        </tr>\r\n    </table" +
                    ">\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        36396,
                        7,
                        false});
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmmergetickets() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmmergetickets = @__ctrl;
            @__ctrl.ID = "frmmergetickets";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderfrmmergetickets));
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        36991,
                        110,
                        false});
            return @__ctrl;
        }
        
        private void @__Renderfrmmergetickets(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            string query;
            string[] ids;
            System.Data.DataTable exparents;
            System.Collections.Generic.Dictionary<int, GARTATRO.Models.State> states;
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        37101,
                        2,
                        true});
            @__w.Write("\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        37103,
                        332,
                        false});
            query = "";
            ids = this.Request["ids"].Split('-');
            foreach (string id in ids) {
                if ((query != "")) {
                    query = (query + " OR ");
                }
                query = (query + ("ticketid = " + int.Parse(id)));
            }
            exparents = global::GARTATRO.DB.ExecuteDataset(("SELECT ticketid, subject FROM htblticket WHERE " + (query + " ORDER BY ticketid")), new System.Data.IDbDataParameter[0]);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        37435,
                        130,
                        true});
            @__w.Write("\r\n<table cellpadding=\"2\" style=\"font-family: Arial, Helvetica, sans-serif;" +
                    " font-size: 12px\">\r\n    <tr>\r\n        <td>\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        37565,
                        35,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Select parent ticket"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        37600,
                        122,
                        true});
            @__w.Write(":\r\n        </td>\r\n        <td>\r\n            <select id=\"parentid\" name=\"" +
                    "parentid\" style=\"width: 300px;\">\r\n                ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        37722,
                        44,
                        false});
            foreach (System.Data.DataRow p in exparents.Rows) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            37766,
                            37,
                            true});
                @__w.Write("\r\n                    <option value=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            37803,
                            21,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(p["ticketid"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            37824,
                            10,
                            true});
                @__w.Write("\" title=\"#");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            37834,
                            21,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(p["ticketid"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            37855,
                            1,
                            true});
                @__w.Write(" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            37856,
                            19,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(p["subject"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            37875,
                            3,
                            true});
                @__w.Write("\">#");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            37878,
                            21,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(p["ticketid"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            37899,
                            1,
                            true});
                @__w.Write(" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            37900,
                            18,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(p["subject"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            37918,
                            27,
                            true});
                @__w.Write("</option>\r\n                ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            37945,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        37952,
                        55,
                        true});
            @__w.Write("\r\n            </select>\r\n        </td>\r\n    </tr>\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        38007,
                        68,
                        false});
            if (global::GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.SetPersonal)) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            38075,
                            50,
                            true});
                @__w.Write("\r\n        <tr>\r\n            <td>\r\n                ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            38125,
                            25,
                            false});
                @__w.Write(global::GARTATRO.Tr.Do("New state"));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            38150,
                            163,
                            true});
                @__w.Write(":\r\n            </td>\r\n            <td>\r\n                <select id=" +
                        "\"mergestatus\" name=\"mergestatus\" style=\"width: 300px;\">\r\n              " +
                        "      <option value=\"-1\">");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            38313,
                            28,
                            false});
                @__w.Write(global::GARTATRO.Tr.Do("Don\'t change"));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            38341,
                            35,
                            true});
                @__w.Write(" ...</option>\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            38376,
                            173,
                            false});
                states = GARTATRO.Controllers.StateController.GetCachedStates();
                foreach (System.Collections.Generic.KeyValuePair<int, GARTATRO.Models.State> state in states) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                38549,
                                41,
                                true});
                    @__w.Write("\r\n                        <option value=\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                38590,
                                16,
                                false});
                    @__w.Write(((object)(state.Key)));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                38606,
                                16,
                                true});
                    @__w.Write("\" style=\"color: ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                38622,
                                23,
                                false});
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(state.Value.Color));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                38645,
                                3,
                                true});
                    @__w.Write(";\">");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                38648,
                                39,
                                false});
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(state.Value.GetNameTranslation()));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                38687,
                                31,
                                true});
                    @__w.Write("</option>\r\n                    ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                38718,
                                7,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            38725,
                            67,
                            true});
                @__w.Write("\r\n                </select>\r\n            </td>\r\n        </tr>\r\n  " +
                        "  ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            38792,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        38799,
                        90,
                        true});
            @__w.Write("\r\n</table>\r\n<table>\r\n    <tr>\r\n        <td>\r\n            <img width=\"16" +
                    "\" height=\"16\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        38889,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        38914,
                        97,
                        true});
            @__w.Write("images/warning.gif\" style=\"cursor: help; top: -2px;\"/>\r\n        </td>\r" +
                    "\n        <td>\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        39011,
                        84,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("All other selected tickets will be deleted and merged into this one."));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        39095,
                        38,
                        true});
            @__w.Write("\r\n        </td>\r\n    </tr>\r\n</table>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        39133,
                        7,
                        false});
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlmergefrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.mergefrm = @__ctrl;
            @__ctrl.ID = "mergefrm";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Rendermergefrm));
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        46139,
                        58,
                        false});
            return @__ctrl;
        }
        
        private void @__Rendermergefrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            string title;
            System.Data.DataTable ex;
            System.Collections.Generic.Dictionary<int, GARTATRO.Models.State> states;
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        46197,
                        2,
                        true});
            @__w.Write("\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        46199,
                        336,
                        false});
            title = "";
            ex = new System.Data.DataTable();
            if ((this.Request["action"] == "merge")) {
                ex = global::GARTATRO.DB.ExecuteDataset("SELECT ticketid, subject, agentid FROM htblticket WHERE ticketid = @p1", new System.Data.IDbDataParameter[] {
                        global::GARTATRO.DB.NewDBParameter("@p1", this.Request["id"])});
                title = (((("#" + ex.Rows[0]["ticketid"]) 
                            + ": ") 
                            + ex.Rows[0]["subject"]) + "");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            46535,
                            58,
                            true});
                @__w.Write("\r\n    <div style=\"margin-bottom: 10px; margin-left: 3px;\">");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            46593,
                            56,
                            false});
                @__w.Write(global::GARTATRO.Tr.Do("Choose the tickets to merge with this one"));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            46649,
                            10,
                            true});
                @__w.Write(".</div>\r\n " +
                        "");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            46659,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        46666,
                        290,
                        true});
            this.WriteUTF8ResourceString(@__w, 5736, 290, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        46956,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        46981,
                        81,
                        true});
            @__w.Write("css/images/back_enabled.png\"style=\"margin-left: -1px; margin-right: 5px;\"/>&" +
                    "nbsp;");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        47062,
                        23,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Previous"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        47085,
                        654,
                        true});
            this.WriteUTF8ResourceString(@__w, 6026, 654, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        47739,
                        20,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Next"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        47759,
                        61,
                        true});
            @__w.Write("&nbsp;<img alt=\"\" width=\"12\" align=\"middle\" height=\"12\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        47820,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        47845,
                        905,
                        true});
            this.WriteUTF8ResourceString(@__w, 6680, 905, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        48750,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        48775,
                        937,
                        true});
            this.WriteUTF8ResourceString(@__w, 7585, 937, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        49712,
                        42,
                        false});
            if ((this.Request["action"] == "merge")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            49754,
                            116,
                            true});
                @__w.Write("\r\n    <br class=\"clear\" />\r\n    <table style=\"padding-top: 10px;\">\r\n        <" +
                        "tr>\r\n            <td>\r\n                ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            49870,
                            22,
                            false});
                @__w.Write(global::GARTATRO.Tr.Do("Parent"));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            49892,
                            170,
                            true});
                @__w.Write(":\r\n            </td>\r\n            <td>\r\n                <select id=\"" +
                        "mergeparent\" name=\"mergeparent\" style=\"width: 300px;\">\r\n               " +
                        "     <option value=\"-1\" title=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            50062,
                            16,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(title));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            50078,
                            28,
                            true});
                @__w.Write("\">\r\n                        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            50106,
                            79,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode((title.Length > 45) ? (title.Substring(0, 45) + "...") : title));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            50185,
                            80,
                            true});
                @__w.Write("</option>\r\n                </select>\r\n            </td>\r\n        </t" +
                        "r>\r\n        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            50265,
                            72,
                            false});
                if (global::GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.SetPersonal)) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                50337,
                                62,
                                true});
                    @__w.Write("\r\n            <tr>\r\n                <td>\r\n                    ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                50399,
                                25,
                                false});
                    @__w.Write(global::GARTATRO.Tr.Do("New state"));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                50424,
                                175,
                                true});
                    @__w.Write(":\r\n                </td>\r\n                <td>\r\n                    <sele" +
                            "ct id=\"Select1\" name=\"mergestatus\" style=\"width: 300px;\">\r\n        " +
                            "                <option value=\"-1\">");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                50599,
                                28,
                                false});
                    @__w.Write(global::GARTATRO.Tr.Do("Don\'t change"));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                50627,
                                39,
                                true});
                    @__w.Write(" ...</option>\r\n                        ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                50666,
                                181,
                                false});
                    states = GARTATRO.Controllers.StateController.GetCachedStates();
                    foreach (System.Collections.Generic.KeyValuePair<int, GARTATRO.Models.State> state in states) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/helpdesk/HelpdeskActions2.aspx",
                                    50847,
                                    45,
                                    true});
                        @__w.Write("\r\n                            <option value=\"");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/helpdesk/HelpdeskActions2.aspx",
                                    50892,
                                    16,
                                    false});
                        @__w.Write(global::System.Web.HttpUtility.HtmlEncode(((object)(state.Key))));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/helpdesk/HelpdeskActions2.aspx",
                                    50908,
                                    16,
                                    true});
                        @__w.Write("\" style=\"color: ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/helpdesk/HelpdeskActions2.aspx",
                                    50924,
                                    22,
                                    false});
                        @__w.Write(state.Value.Color);
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/helpdesk/HelpdeskActions2.aspx",
                                    50946,
                                    3,
                                    true});
                        @__w.Write(";\">");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/helpdesk/HelpdeskActions2.aspx",
                                    50949,
                                    39,
                                    false});
                        @__w.Write(global::System.Web.HttpUtility.HtmlEncode(state.Value.GetNameTranslation()));
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/helpdesk/HelpdeskActions2.aspx",
                                    50988,
                                    35,
                                    true});
                        @__w.Write("</option>\r\n                        ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/helpdesk/HelpdeskActions2.aspx",
                                    51023,
                                    7,
                                    false});
                    }
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                51030,
                                83,
                                true});
                    @__w.Write("\r\n                    </select>\r\n                </td>\r\n            </" +
                            "tr>\r\n        ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/helpdesk/HelpdeskActions2.aspx",
                                51113,
                                7,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            51120,
                            213,
                            true});
                @__w.Write("\r\n        <tr>\r\n            <td>\r\n            </td>\r\n            <td" +
                        ">\r\n                <table>\r\n                    <tr>\r\n             " +
                        "           <td>\r\n                            <img width=\"16\" height=\"1" +
                        "6\" src=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            51333,
                            25,
                            false});
                @__w.Write(global::GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            51358,
                            145,
                            true});
                @__w.Write("images/warning.gif\" style=\"cursor: help; top: -2px;\"/>\r\n                " +
                        "        </td>\r\n                        <td>\r\n                            " +
                        "");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            51503,
                            78,
                            false});
                @__w.Write(global::GARTATRO.Tr.Do("All selected tickets will be deleted and merged into this one."));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            51581,
                            134,
                            true});
                @__w.Write("\r\n                        </td>\r\n                    </tr>\r\n              " +
                        "  </table>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions2.aspx",
                            51715,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        51722,
                        104,
                        true});
            @__w.Write("\r\n<input type=\"hidden\" id=\"ids\" name=\"ids\" />\r\n<input type=\"hidden\" id" +
                    "=\"Hidden1\" name=\"parentid\" value=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        51826,
                        20,
                        false});
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(this.Request["id"]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        51846,
                        6,
                        true});
            @__w.Write("\" />\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        51852,
                        7,
                        false});
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(helpdesk_helpdeskactions2_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlcustomticketsfilterfrm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlhdfirstrunfrm();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3;
            @__ctrl3 = this.@__BuildControlfrmaddtask();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl4;
            @__ctrl4 = this.@__BuildControlfrmmergetickets();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl5;
            @__ctrl5 = this.@__BuildControlmergefrm();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            System.Data.DataTable mailservers;
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        494,
                        177,
                        false});

            this.Response.BufferOutput = true;

            this.Response.CacheControl = "no-cache";
            this.Response.Expires = -1;

            if (this.Request["action"]=="addcustomfilter" && !IsPostBack)
            {
    
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        671,
                        197,
                        true});
            @__w.Write("\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(function() {\r" +
                    "\n            $(\'#DialogLoader\').parent().find(\".ui-dialog-buttonset\").children" +
                    "().first().find(\".ui-button-text\").html(\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        868,
                        25,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Save",true));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        893,
                        400,
                        true});
            this.WriteUTF8ResourceString(@__w, 8522, 400, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            parameterContainer.Controls[0].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        2684,
                        2,
                        true});
            @__w.Write("\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        2686,
                        75,
                        false});
}
else if (!IsPostBack && this.Request["action"]=="hdfirstrun")
{
    
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        2761,
                        302,
                        true});
            this.WriteUTF8ResourceString(@__w, 8922, 302, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        3063,
                        96,
                        false});
mailservers = GARTATRO.DB.ExecuteDataset("SELECT Servername, mailserver FROM tsysASServers");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        3159,
                        415,
                        true});
            this.WriteUTF8ResourceString(@__w, 9224, 415, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        3574,
                        31,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Confirm",true));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        3605,
                        191,
                        true});
            @__w.Write("</span></button>\');\r\n        });\r\n\r\n        $(document).on(\'click\', \'.ui-dial" +
                    "og-buttonset button:nth-child(2)\', function(e) {\r\n            e.preventDefa" +
                    "ult();\r\n            window.location = \'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        3796,
                        53,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix() + "helpdesk/Default.aspx");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        3849,
                        2293,
                        true});
            this.WriteUTF8ResourceString(@__w, 9639, 2293, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        6142,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        6167,
                        71,
                        true});
            @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\"/>\');\r\n            $.post(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        6238,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        6263,
                        2627,
                        true});
            this.WriteUTF8ResourceString(@__w, 11932, 2627, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        8890,
                        89,
                        false});
if (global::GARTATRO.DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts").Rows.Count!=0){
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        8979,
                        46,
                        true});
            @__w.Write("\r\n            continueConfirm();\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        9025,
                        31,
                        false});
}else
{
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        9056,
                        211,
                        true});
            @__w.Write("\r\n            if ($(\'#noaccnow\') === undefined || $(\'#noaccnow\').prop(\'checke" +
                    "d\')) {\r\n                continueConfirm();\r\n            }\r\n            else {\r" +
                    "\n                $(\'#emailinfo\').html(\'<img alt=\"\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        9267,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        9292,
                        75,
                        true});
            @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\"/>\');\r\n                $.post(\'" +
                    "");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        9367,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        9392,
                        902,
                        true});
            this.WriteUTF8ResourceString(@__w, 14559, 902, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        10294,
                        5,
                        false});
}
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        10299,
                        98,
                        true});
            @__w.Write("\r\n        });\r\n    \r\n        function continueConfirm() {\r\n            var" +
                    " msg = \'\';\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        10397,
                        47,
                        false});
if ((mailservers.Rows.Count > 1))
{
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        10444,
                        217,
                        true});
            @__w.Write("\r\n            $(\'#scanserver\').val() === undefined || $(\'#scanserver\').val(" +
                    ") != \'0\' ? \'\' : \'Helpdesk mails will not be sent or received when no mailserve" +
                    "r is set. Continue without setting a mailserver?\';\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        10661,
                        6,
                        false});
}
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        10667,
                        209,
                        true});
            @__w.Write("\r\n            CustomConfirmdialog(msg, function (data) {\r\n                if" +
                    " (data) {\r\n                    $(\'.confirmbtn\').trigger(\'click\');\r\n          " +
                    "      }\r\n            });\r\n        }\r\n    </script>\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            parameterContainer.Controls[1].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        20770,
                        2,
                        true});
            @__w.Write("\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        20772,
                        72,
                        false});
}else if (!IsPostBack && this.Request["action"]=="addtask")
{
    
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        20844,
                        388,
                        true});
            this.WriteUTF8ResourceString(@__w, 15461, 388, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        21232,
                        30,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Available",true));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        21262,
                        94,
                        true});
            @__w.Write("</div>\",\r\n            selectionHeader: \"<div class=\'custom-header\' style=\'t" +
                    "ext-align: center\'>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        21356,
                        29,
                        false});
            @__w.Write(global::GARTATRO.Tr.Do("Selected",true));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        21385,
                        364,
                        true});
            this.WriteUTF8ResourceString(@__w, 15849, 364, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        21749,
                        36,
                        false});
            @__w.Write(GARTATRO.User.Current().JDateFormat);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        21785,
                        14,
                        true});
            @__w.Write("\', firstDay: \'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        21799,
                        39,
                        false});
            @__w.Write(GARTATRO.User.Current().Firstdayofweek);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        21838,
                        525,
                        true});
            this.WriteUTF8ResourceString(@__w, 16213, 525, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        22363,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        22388,
                        1943,
                        true});
            this.WriteUTF8ResourceString(@__w, 16738, 1943, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        24331,
                        36,
                        false});
            @__w.Write(GARTATRO.User.Current().JDateFormat);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        24367,
                        52,
                        true});
            @__w.Write("\', $(\'#date\').val()) > jQuery.datepicker.parseDate(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        24419,
                        36,
                        false});
            @__w.Write(GARTATRO.User.Current().JDateFormat);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        24455,
                        130,
                        true});
            @__w.Write("\', $(\'#enddate\').val())) {\r\n            $(\'#enddate\').val($(\'#date\').val())" +
                    ";\r\n            $(\"#enddate\").datepicker({ dateFormat: \'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        24585,
                        36,
                        false});
            @__w.Write(GARTATRO.User.Current().JDateFormat);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        24621,
                        14,
                        true});
            @__w.Write("\', firstDay: \'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        24635,
                        39,
                        false});
            @__w.Write(GARTATRO.User.Current().Firstdayofweek);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        24674,
                        38,
                        true});
            @__w.Write("\' });\r\n        }\r\n    });\r\n</script>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            parameterContainer.Controls[2].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        36403,
                        2,
                        true});
            @__w.Write("\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        36405,
                        76,
                        false});
}else if (!IsPostBack && this.Request["action"]=="mergetickets") {
    
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        36481,
                        510,
                        true});
            this.WriteUTF8ResourceString(@__w, 18681, 510, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            parameterContainer.Controls[3].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        39140,
                        2,
                        true});
            @__w.Write("\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        39142,
                        119,
                        false});
    
    }else if (!IsPostBack)
    {
        if (this.Request["action"]=="merge" || this.Request["action"]=="selectticketforevent") {
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        39261,
                        597,
                        true});
            this.WriteUTF8ResourceString(@__w, 19191, 597, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        39858,
                        45,
                        false});
            if (this.Request["action"] == "merge") {
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        39903,
                        96,
                        true});
            @__w.Write("\r\n    #DialogLoader\r\n    {\r\n        padding-left: 0px;\r\n        padding-r" +
                    "ight: 0px;\r\n    }\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        39999,
                        6,
                        false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        40005,
                        288,
                        true});
            this.WriteUTF8ResourceString(@__w, 19788, 288, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        40293,
                        49,
                        false});
            if (this.Request["action"] == "merge") {
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        40342,
                        183,
                        true});
            @__w.Write("\r\n            $(\"#DialogLoader\").parent().find(\"#dialogOK\").addClass(\"ui-sta" +
                    "te-disabled\");\r\n            $(\"#DialogLoader\").parent().find(\"#dialogOK\").pro" +
                    "p(\"disabled\", true);\r\n        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        40525,
                        72,
                        false});
            }else if (this.Request["action"]=="selectticketforevent"){
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        40597,
                        183,
                        true});
            @__w.Write("\r\n            $(\".appendDialog\").parent().find(\".dialogOK\").addClass(\"ui-sta" +
                    "te-disabled\");\r\n            $(\".appendDialog\").parent().find(\".dialogOK\").prop" +
                    "(\"disabled\", true);\r\n        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        40780,
                        6,
                        false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        40786,
                        133,
                        true});
            @__w.Write("\r\n    });\r\n\r\n    $(document).off(\'click\', \'#mergefrm ul li\');\r\n    $(docume" +
                    "nt).on(\'click\', \'#mergefrm ul li\', function () {\r\n        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        40919,
                        40,
                        false});
            if (this.Request["action"]!="merge") {
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        40959,
                        55,
                        true});
            @__w.Write("\r\n        $(\'.selectedticket\').removeClass();\r\n        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        41014,
                        6,
                        false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        41020,
                        1272,
                        true});
            this.WriteUTF8ResourceString(@__w, 20076, 1272, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        42292,
                        53,
                        false});
            if (this.Request["action"] == "merge") {
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        42345,
                        195,
                        true});
            @__w.Write("\r\n                $(\"#DialogLoader\").parent().find(\"#dialogOK\").addClass(\"" +
                    "ui-state-disabled\");\r\n                $(\"#DialogLoader\").parent().find(\"#dia" +
                    "logOK\").prop(\"disabled\", true);\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        42540,
                        76,
                        false});
            }else if (this.Request["action"]=="selectticketforevent"){
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        42616,
                        201,
                        true});
            @__w.Write("\r\n                   $(\".appendDialog\").parent().find(\".dialogOK\").addCla" +
                    "ss(\"ui-state-disabled\");\r\n                   $(\".appendDialog\").parent()." +
                    "find(\".dialogOK\").prop(\"disabled\", true);\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        42817,
                        6,
                        false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        42823,
                        41,
                        true});
            @__w.Write("\r\n        }\r\n        else {\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        42864,
                        53,
                        false});
            if (this.Request["action"] == "merge") {
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        42917,
                        199,
                        true});
            @__w.Write("\r\n                $(\"#DialogLoader\").parent().find(\"#dialogOK\").removeClas" +
                    "s(\"ui-state-disabled\");\r\n                $(\"#DialogLoader\").parent().find(" +
                    "\"#dialogOK\").prop(\"disabled\", false);\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        43116,
                        76,
                        false});
            }else if (this.Request["action"]=="selectticketforevent"){
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        43192,
                        205,
                        true});
            @__w.Write("\r\n                   $(\".appendDialog\").parent().find(\".dialogOK\").removeC" +
                    "lass(\"ui-state-disabled\");\r\n                   $(\".appendDialog\").parent().f" +
                    "ind(\".dialogOK\").prop(\"disabled\", false);\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        43397,
                        6,
                        false});
}
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        43403,
                        59,
                        true});
            @__w.Write("\r\n        }\r\n    }\r\n\r\n    function getTickets() {\r\n        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        43462,
                        49,
                        false});
            if (this.Request["action"] == "merge") {
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        43511,
                        183,
                        true});
            @__w.Write("\r\n            $(\"#DialogLoader\").parent().find(\"#dialogOK\").addClass(\"ui-sta" +
                    "te-disabled\");\r\n            $(\"#DialogLoader\").parent().find(\"#dialogOK\").pro" +
                    "p(\"disabled\", true);\r\n        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        43694,
                        73,
                        false});
            }else if (this.Request["action"]=="selectticketforevent"){
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        43767,
                        183,
                        true});
            @__w.Write("\r\n            $(\".appendDialog\").parent().find(\".dialogOK\").addClass(\"ui-sta" +
                    "te-disabled\");\r\n            $(\".appendDialog\").parent().find(\".dialogOK\").prop" +
                    "(\"disabled\", true);\r\n        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        43950,
                        6,
                        false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        43956,
                        60,
                        true});
            @__w.Write("\r\n        $(\'#mergeselectloading\').show();\r\n        $.post(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        44016,
                        25,
                        false});
            @__w.Write(global::GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        44041,
                        114,
                        true});
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=selectmergeable&page=\' + popuppage, { fil" +
                    "ter: $(\'#mergefilter\').val(), tid: \'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        44155,
                        20,
                        false});
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(this.Request["id"]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        44175,
                        276,
                        true});
            this.WriteUTF8ResourceString(@__w, 21348, 276, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        44451,
                        20,
                        false});
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(this.Request["id"]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        44471,
                        1668,
                        true});
            this.WriteUTF8ResourceString(@__w, 21624, 1668, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            parameterContainer.Controls[4].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        51859,
                        2,
                        true});
            @__w.Write("\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions2.aspx",
                        51861,
                        7,
                        false});
    
    }
}
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.helpdesk_helpdeskactions2_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.helpdesk_helpdeskactions2_aspx.@__fileDependencies);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 673011158;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }

        [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.PageInspector.Loader.Tracing.TraceDataCollect" +
            "ionWriter", "14.0.0.0")]
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.PageInspector.Loader.Tracing.TraceDataCollect" +
            "ionWriter", "14.0.0.0")]
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.PageInspector.Loader.Tracing.TraceDataCollect" +
            "ionWriter", "14.0.0.0")]
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
#pragma warning restore 1591
