namespace ASP {
    using System.Data;
    using System.Web;
    
    
    /// <summary>
    ///scanning_scanningmethods_scanningserveractions_aspx 的自动生成 partial 类
    ///.
    ///</summary>
    public partial class scanning_scanningmethods_scanningserveractions_aspx : global::Scanning_ScanningMethods_ScanningServerActions, global::System.Web.IHttpHandler {
        
        /// <summary>
        ///__Render__control6 呈现方法.
        ///</summary>
        private void __Render__control6(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[] {__w});

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 27412, 1967, true});
            WriteUTF8ResourceString(__w, 5314, 1967, true);
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[0].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 29485, 140, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"DomainAS\">\r\n                <td><label>Domain DNS name: </label></td>\r\n                <td>");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[1].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 29725, 135, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"AdsiPath\">\r\n                <td><label >Adsi Path: </label></td>\r\n                <td>");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[2].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 29960, 377, true});
            WriteUTF8ResourceString(__w, 7281, 377, true);
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[3].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 30445, 136, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"Workgroup\">\r\n                <td><label >Workgroup: </label></td>\r\n                <td>");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[4].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 30696, 504, true});
            WriteUTF8ResourceString(__w, 7658, 504, true);
            __PageInspector_EndRenderTracing(new object[] {__w});

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 31200, 75, false});
            foreach (DataRow assetGroup in assetGroups.Rows)
            {
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 31275, 48, true});
                __w.Write("\r\n                               <option value=\"");
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 31323, 25, false});
                __w.Write(HttpUtility.HtmlEncode(assetGroup["AssetGroupID"]));
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 31348, 2, true});
                __w.Write("\">");
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 31350, 23, false});
                __w.Write(HttpUtility.HtmlEncode(assetGroup["AssetGroup"]));
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 31373, 38, true});
                __w.Write("</option>\r\n                           ");
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 31411, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] {__w});

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 31418, 520, true});
            WriteUTF8ResourceString(__w, 8162, 520, true);
            __PageInspector_EndRenderTracing(new object[] {__w});

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 31938, 44, false});
            foreach (DataRow assettype in AssetTypes.Rows)
            {
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 31982, 44, true});
                __w.Write("\r\n                           <option value=\"");
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 32026, 22, false});
                __w.Write(HttpUtility.HtmlEncode(assettype["AssetType"]));
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 32048, 2, true});
                __w.Write("\">");
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 32050, 25, false});
                __w.Write(HttpUtility.HtmlEncode(assettype["AssetTypename"]));
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 32075, 31, true});
                __w.Write("</option>\r\n                    ");
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 32106, 5, false});
            }
            __PageInspector_EndRenderTracing(new object[] {__w});

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 32111, 520, true});
            WriteUTF8ResourceString(__w, 8682, 520, true);
            __PageInspector_EndRenderTracing(new object[] {__w});

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 32631, 41, false});
            foreach (DataRow report in Reports.Rows)
            {
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 32672, 48, true});
                __w.Write("\r\n                               <option value=\"");
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 32720, 24, false});
                __w.Write(HttpUtility.HtmlEncode(report["Reportquery"]));
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 32744, 2, true});
                __w.Write("\">");
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 32746, 22, false});
                __w.Write(HttpUtility.HtmlEncode(report["ReportName"]));
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 32768, 35, true});
                __w.Write("</option>\r\n                        ");
                __PageInspector_EndRenderTracing(new object[] {__w});

                __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 32803, 5, false});
            }
            __PageInspector_EndRenderTracing(new object[] {__w});

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 32808, 359, true});
            WriteUTF8ResourceString(__w, 9202, 359, true);
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[5].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 33281, 136, true});
            __w.Write("</td>\r\n            </tr>    \r\n            <tr class=\"IPAddress\">\r\n                <td><label>IP End: </label></td>\r\n                <td>");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[6].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 33526, 139, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td><label>Ping Time-out: </label></td>\r\n                <td>");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[7].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 33783, 436, true});
            WriteUTF8ResourceString(__w, 9561, 436, true);
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[8].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 34279, 126, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td width=\"90\">&nbsp;</td>\r\n                <td>");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[9].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 34472, 126, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td width=\"90\">&nbsp;</td>\r\n                <td>");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[10].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 34655, 126, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td width=\"90\">&nbsp;</td>\r\n                <td>");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[11].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 34862, 126, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td width=\"90\">&nbsp;</td>\r\n                <td>");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[12].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 35058, 225, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\"><td>&nbsp;</td><td>&nbsp;</td></tr>\r\n            <tr class=\"IPAddress\">\r\n                <td><label style=\"width:90px;\">SSH port: </label></td>\r\n                <td>");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[13].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 35395, 154, true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td><label style=\"width:90px;\">SIP port: </label></td>\r\n                <td>");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[14].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 35663, 1211, true});
            WriteUTF8ResourceString(__w, 9997, 1211, true);
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[15].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 36944, 224, true});
            __w.Write("</td>\r\n                <td> <input type=\"text\" id=\"txtMon\" name=\"txtMon\" class=\"time\" value=\"12:00\" style=\"width: 60px;\"/>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"scheduleDay\">");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[16].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 37240, 224, true});
            __w.Write("</td>\r\n                <td> <input type=\"text\" id=\"txtTue\" name=\"txtTue\" class=\"time\" value=\"12:00\" style=\"width: 60px;\"/>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"scheduleDay\">");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[17].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 37537, 205, true});
            __w.Write("</td>\r\n                <td><input type=\"text\" id=\"txtWed\" name=\"txtWed\" class=\"time\" value=\"12:00\" style=\"width: 60px;\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"scheduleDay\">");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[18].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 37814, 205, true});
            __w.Write("</td>\r\n                <td><input type=\"text\" id=\"txtThu\" name=\"txtThu\" class=\"time\" value=\"12:00\" style=\"width: 60px;\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"scheduleDay\">");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[19].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 38089, 205, true});
            __w.Write("</td>\r\n                <td><input type=\"text\" id=\"txtFri\" name=\"txtFri\" class=\"time\" value=\"12:00\" style=\"width: 60px;\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"scheduleDay\">");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[20].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 38366, 205, true});
            __w.Write("</td>\r\n                <td><input type=\"text\" id=\"txtSat\" name=\"txtSat\" class=\"time\" value=\"12:00\" style=\"width: 60px;\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"scheduleDay\">");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[21].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 38641, 310, true});
            WriteUTF8ResourceString(__w, 11208, 310, true);
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[22].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 39019, 22, true});
            __w.Write("\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[23].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 39180, 495, true});
            WriteUTF8ResourceString(__w, 11518, 495, true);
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[24].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 39769, 113, true});
            __w.Write("</td>\r\n                <td>&nbsp;</td>\r\n            </tr>\r\n            <tr class=\"enabled\">\r\n                <td>");
            __PageInspector_EndRenderTracing(new object[] {__w});

            parameterContainer.Controls[25].RenderControl(__w);

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 39960, 81, true});
            __w.Write("</td>\r\n                <td>&nbsp;</td>\r\n            </tr>\r\n        </table>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {__w});

            __PageInspector_BeginRenderTracing(new object[] {__w, "/Scanning/ScanningMethods/ScanningServerActions.aspx", 40041, 7, false});
        }
        
        /// <summary>
        ///BuildControlacteditscantargetFrm 生成方法.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlacteditscantargetFrm() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.acteditscantargetFrm = @__ctrl;
            @__ctrl.ID = "acteditscantargetFrm";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderacteditscantargetFrm));
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 48270, 70, false});
            
            return @__ctrl;
        }
    }
}
