#pragma warning disable 1591

namespace ASP {
    
    
    public partial class editasset_aspx : global::editasset, System.Web.IHttpHandler {
        private void __RenderContent1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    630,
                    6,
                    true});
            __w.Write("\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    636,
                    119,
                    false});
#line 636 "editasset.aspx"
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    755,
                    19,
                    true});
            __w.Write("\r\n    <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    774,
                    25,
                    false});
            __w.Write(
#line 756 "editasset.aspx"
            GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    799,
                    31,
                    true});
            __w.Write("js/jquery.smooth-scroll.min.js?");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    830,
                    29,
                    false});
            __w.Write(
#line 757 "editasset.aspx"
            System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    859,
                    53,
                    true});
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    912,
                    25,
                    false});
            __w.Write(
#line 758 "editasset.aspx"
            GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    937,
                    15,
                    true});
            __w.Write("js/lightbox.js?");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    952,
                    29,
                    false});
            __w.Write(
#line 759 "editasset.aspx"
            System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    981,
                    52,
                    true});
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <link href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    1033,
                    25,
                    false});
            __w.Write(
#line 760 "editasset.aspx"
            GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    1058,
                    17,
                    true});
            __w.Write("css/lightbox.css?");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    1075,
                    29,
                    false});
            __w.Write(
#line 761 "editasset.aspx"
            System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    1104,
                    40,
                    true});
            __w.Write("\" rel=\"stylesheet\" />\r\n    <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    1144,
                    25,
                    false});
            __w.Write(
#line 762 "editasset.aspx"
            GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    1169,
                    16,
                    true});
            __w.Write("js/globalize.js?");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    1185,
                    29,
                    false});
            __w.Write(
#line 763 "editasset.aspx"
            System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    1214,
                    946,
                    true});
            this.WriteUTF8ResourceString(__w, 26623, 946, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    2160,
                    31,
                    false});
            
#line 1060 "editasset.aspx"
                        if (Request["new"] != "1")
                        {

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    2191,
                    11,
                    true});
            __w.Write(" tempid = \'");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    2202,
                    38,
                    false});
            __w.Write(
#line 1061 "editasset.aspx"
                                                          System.Web.HttpUtility.HtmlEncode(((assetmaster)Master).DsAsset.Rows[0]["AssetID"])

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    2240,
                    2,
                    true});
            __w.Write("\';");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    2242,
                    7,
                    false});
#line 1062 "editasset.aspx"
                        }

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    2249,
                    332,
                    true});
            this.WriteUTF8ResourceString(__w, 27569, 332, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    2581,
                    39,
                    false});
            
#line 1070 "editasset.aspx"
        if (DsScanservers.Rows.Count == 1)
        {

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    2620,
                    66,
                    true});
            __w.Write("\r\n            $(\"#scanserver\").closest(\"tr\").hide();\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    2686,
                    47,
                    false});
#line 1074 "editasset.aspx"
        }

#line default
#line hidden
            
#line 1075 "editasset.aspx"
        if (Request["new"] != "1")
        {

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    2733,
                    576,
                    true});
            this.WriteUTF8ResourceString(__w, 27901, 576, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    3309,
                    40,
                    false});
            __w.Write(
#line 1096 "editasset.aspx"
                                                  System.Web.HttpUtility.HtmlEncode(((assetmaster)Master).DsAsset.Rows[0]["AssetID"])

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    3349,
                    588,
                    true});
            this.WriteUTF8ResourceString(__w, 28477, 588, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    3937,
                    26,
                    false});
            __w.Write(
#line 1109 "editasset.aspx"
                                          GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    3963,
                    127,
                    true});
            __w.Write("images/loading.gif\' /><div style=\'float:left;\'>Removing asset from database...</div></div>\");\r\n                        $.post(\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    4090,
                    26,
                    false});
            __w.Write(
#line 1110 "editasset.aspx"
                                          GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    4116,
                    550,
                    true});
            this.WriteUTF8ResourceString(__w, 29065, 550, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    4666,
                    26,
                    false});
            __w.Write(
#line 1139 "editasset.aspx"
                                          GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    4692,
                    454,
                    true});
            this.WriteUTF8ResourceString(__w, 29615, 454, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    5146,
                    21,
                    false});
#line 1159 "editasset.aspx"
        }
        else
        {

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    5167,
                    94,
                    true});
            __w.Write("\r\n            $(\'#imgUpload\').attr(\'href\', $(\'#imgUpload\').attr(\'href\') + tempid);   \r\n       ");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    5261,
                    5,
                    false});
#line 1162 "editasset.aspx"
        }

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    5266,
                    287,
                    true});
            this.WriteUTF8ResourceString(__w, 30069, 287, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    5553,
                    24,
                    false});
            __w.Write(
#line 1173 "editasset.aspx"
                                       Page.Form.ClientID

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    5577,
                    1265,
                    true});
            this.WriteUTF8ResourceString(__w, 30356, 1265, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    6842,
                    51,
                    false});
            
#line 1225 "editasset.aspx"
                if (Request["new"] != "1")
                {

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    6893,
                    663,
                    true});
            this.WriteUTF8ResourceString(__w, 31621, 663, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    7556,
                    26,
                    false});
            __w.Write(
#line 1240 "editasset.aspx"
                                           GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    7582,
                    104,
                    true});
            __w.Write("AssetActions.aspx?action=checkAssetValidity\", {assettype: assetType, assetunique: assetunique, assetid: ");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    7686,
                    40,
                    false});
            __w.Write(
#line 1242 "editasset.aspx"
                                   System.Web.HttpUtility.HtmlEncode(((assetmaster)Master).DsAsset.Rows[0]["AssetID"])

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    7726,
                    775,
                    true});
            this.WriteUTF8ResourceString(__w, 32284, 775, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    8501,
                    26,
                    false});
            __w.Write(
#line 1246 "editasset.aspx"
                                                                            GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    8527,
                    19,
                    true});
            __w.Write("asset.aspx?assetid=");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    8546,
                    40,
                    false});
            __w.Write(
#line 1246 "editasset.aspx"
                                                                                                 ((assetmaster)Master).DsAsset.Rows[0]["AssetID"]

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    8586,
                    308,
                    true});
            this.WriteUTF8ResourceString(__w, 33059, 308, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    8894,
                    32,
                    false});
            
#line 1294 "editasset.aspx"
                }
                else
                {

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    8926,
                    77,
                    true});
            __w.Write("\r\n                             //Validate on server\r\n                $.post(\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    9003,
                    26,
                    false});
            __w.Write(
#line 1296 "editasset.aspx"
                                          GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    9029,
                    1193,
                    true});
            this.WriteUTF8ResourceString(__w, 33367, 1193, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    10222,
                    7,
                    false});
#line 1317 "editasset.aspx"
                }
                

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    10229,
                    1811,
                    true});
            this.WriteUTF8ResourceString(__w, 34560, 1811, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    12040,
                    24,
                    false});
            __w.Write(
#line 1352 "editasset.aspx"
                                       Page.Form.ClientID

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    12064,
                    428,
                    true});
            this.WriteUTF8ResourceString(__w, 36371, 428, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    12492,
                    24,
                    false});
            __w.Write(
#line 1359 "editasset.aspx"
                                       Page.Form.ClientID

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    12516,
                    307,
                    true});
            this.WriteUTF8ResourceString(__w, 36799, 307, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    12823,
                    24,
                    false});
            __w.Write(
#line 1366 "editasset.aspx"
                                       Page.Form.ClientID

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    12847,
                    231,
                    true});
            __w.Write("\").find(\"input:text, textarea\").on(\"focus\", function (event) {\r\n                $(this).attr(\'data-lastval\', $(this).val());\r\n            });\r\n\r\n            //set datepickers\r\n            $(\".datepicker\").datepicker({ dateFormat: \'");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    13078,
                    36,
                    false});
            __w.Write(
#line 1374 "editasset.aspx"
                                                                        GARTATRO.User.Current().JDateFormat

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    13114,
                    14,
                    true});
            __w.Write("\', firstDay: \'");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    13128,
                    39,
                    false});
            __w.Write(
#line 1374 "editasset.aspx"
                                                                                                           GARTATRO.User.Current().Firstdayofweek

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    13167,
                    253,
                    true});
            __w.Write("\' });\r\n            $(\".datepicker\").on(\"change\", function(event) {\r\n                $(this).parent().find(\"input\").prop(\"checked\", true);\r\n            });\r\n            \r\n\r\n              $(\".startdateinput\").datepicker({ \r\n                  dateFormat: \'");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    13420,
                    36,
                    false});
            __w.Write(
#line 1381 "editasset.aspx"
                                                                        GARTATRO.User.Current().JDateFormat

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    13456,
                    33,
                    true});
            __w.Write("\',\r\n                  firstDay: \'");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    13489,
                    39,
                    false});
            __w.Write(
#line 1382 "editasset.aspx"
                                                                                                          GARTATRO.User.Current().Firstdayofweek

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    13528,
                    4299,
                    true});
            this.WriteUTF8ResourceString(__w, 37106, 4299, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    17827,
                    35,
                    false});
            __w.Write(
#line 1407 "editasset.aspx"
                                       				  GARTATRO.User.Current().JDateFormat

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    17862,
                    304,
                    true});
            this.WriteUTF8ResourceString(__w, 41405, 304, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    18166,
                    36,
                    false});
            __w.Write(
#line 1415 "editasset.aspx"
                                                                 GARTATRO.User.Current().JDateFormat

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    18202,
                    33,
                    true});
            __w.Write("\',\r\n                  firstDay: \'");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    18235,
                    39,
                    false});
            __w.Write(
#line 1416 "editasset.aspx"
                                                                                           GARTATRO.User.Current().Firstdayofweek

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    18274,
                    1061,
                    true});
            this.WriteUTF8ResourceString(__w, 41709, 1061, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    19335,
                    36,
                    false});
            __w.Write(
#line 1424 "editasset.aspx"
                                       GARTATRO.User.Current().JDateFormat

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    19371,
                    33,
                    true});
            __w.Write("\',\r\n                  firstDay: \'");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    19404,
                    39,
                    false});
            __w.Write(
#line 1425 "editasset.aspx"
                                                                                           GARTATRO.User.Current().Firstdayofweek

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    19443,
                    1628,
                    true});
            this.WriteUTF8ResourceString(__w, 42770, 1628, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    21071,
                    25,
                    false});
            __w.Write(
#line 1441 "editasset.aspx"
                                  GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    21096,
                    99,
                    true});
            __w.Write("images/hand-point.png\"/>\' : (\'<img width=\"16\" height=\"16\" valign=\"top\" style=\"margin-top:2px\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    21195,
                    25,
                    false});
            __w.Write(
#line 1441 "editasset.aspx"
                                                                                                       GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    21220,
                    544,
                    true});
            this.WriteUTF8ResourceString(__w, 44398, 544, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    21764,
                    25,
                    false});
            __w.Write(
#line 1450 "editasset.aspx"
                                  GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    21789,
                    487,
                    true});
            this.WriteUTF8ResourceString(__w, 44942, 487, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    22276,
                    25,
                    false});
            __w.Write(
#line 1460 "editasset.aspx"
                                  GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    22301,
                    600,
                    true});
            this.WriteUTF8ResourceString(__w, 45429, 600, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    22901,
                    25,
                    false});
            __w.Write(
#line 1471 "editasset.aspx"
                                  GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    22926,
                    131,
                    true});
            __w.Write("images/\' + $(\'#addAssetRelationHiddenIcon\').val() + \'\"/>\') : \'<img width=\"16\" height=\"16\" valign=\"top\" style=\"margin-top:2px\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    23057,
                    25,
                    false});
            __w.Write(
#line 1471 "editasset.aspx"
                                                                                                                                                                          GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    23082,
                    201,
                    true});
            __w.Write("images/hand-point.png\"/>\') + \'<\\/td>\';\r\n                tr += \'<td class=\"lef\">\' + (child ? (\'<a style=\"white-space: normal;\" class=\"popup\" rel=\"\' + $(\'#addAssetRelationParentSelect\').val() + \'\" href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    23283,
                    25,
                    false});
            __w.Write(
#line 1472 "editasset.aspx"
                                                                                                                                                                                                                                GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    23308,
                    666,
                    true});
            this.WriteUTF8ResourceString(__w, 46029, 666, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    23974,
                    25,
                    false});
            __w.Write(
#line 1482 "editasset.aspx"
                                  GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    23999,
                    1386,
                    true});
            this.WriteUTF8ResourceString(__w, 46695, 1386, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    25385,
                    36,
                    false});
            __w.Write(
#line 1495 "editasset.aspx"
                                       GARTATRO.User.Current().JDateFormat

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    25421,
                    565,
                    true});
            this.WriteUTF8ResourceString(__w, 48081, 565, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    25986,
                    25,
                    false});
            __w.Write(
#line 1499 "editasset.aspx"
                                  GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    26011,
                    903,
                    true});
            this.WriteUTF8ResourceString(__w, 48646, 903, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    26914,
                    25,
                    false});
            __w.Write(
#line 1511 "editasset.aspx"
                                  GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    26939,
                    471,
                    true});
            this.WriteUTF8ResourceString(__w, 49549, 471, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    27410,
                    25,
                    false});
            __w.Write(
#line 1524 "editasset.aspx"
                                  GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    27435,
                    893,
                    true});
            this.WriteUTF8ResourceString(__w, 50020, 893, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    28328,
                    25,
                    false});
            __w.Write(
#line 1538 "editasset.aspx"
                                  GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    28353,
                    1107,
                    true});
            this.WriteUTF8ResourceString(__w, 50913, 1107, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    29460,
                    25,
                    false});
            __w.Write(
#line 1551 "editasset.aspx"
                                  GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    29485,
                    186,
                    true});
            __w.Write("AssetActions.aspx?action=selectasset&type=relation\', \'Select asset\', function(data) {\r\n                            var dat = JSON.parse(data);\r\n                            if(dat[0] == \'");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    29671,
                    10,
                    false});
            try {

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    29681,
                    40,
                    false});
            __w.Write(
#line 1553 "editasset.aspx"
                                                                                  ((assetmaster)Master).DsAsset.Rows[0]["AssetID"]

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    29721,
                    14,
                    false});
#line 1553 "editasset.aspx"
                                                                                                                                        
            }
            catch { 
            }

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    29735,
                    1130,
                    true});
            this.WriteUTF8ResourceString(__w, 52020, 1130, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    30865,
                    25,
                    false});
            __w.Write(
#line 1569 "editasset.aspx"
                                  GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    30890,
                    186,
                    true});
            __w.Write("AssetActions.aspx?action=selectasset&type=relation\', \'Select asset\', function(data) {\r\n                            var dat = JSON.parse(data);\r\n                            if(dat[0] == \'");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    31076,
                    10,
                    false});
            try {

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    31086,
                    40,
                    false});
            __w.Write(
#line 1571 "editasset.aspx"
                                                                                  ((assetmaster)Master).DsAsset.Rows[0]["AssetID"]

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    31126,
                    14,
                    false});
#line 1571 "editasset.aspx"
                                                                                                                                        
            }
            catch { 
            }

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    31140,
                    943,
                    true});
            this.WriteUTF8ResourceString(__w, 53150, 943, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    32083,
                    25,
                    false});
            __w.Write(
#line 1587 "editasset.aspx"
                                  GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    32108,
                    4824,
                    true});
            this.WriteUTF8ResourceString(__w, 54093, 4824, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    36932,
                    59,
                    false});
            
#line 1710 "editasset.aspx"
            foreach(string mf in DsManufacturers)
            {

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    36991,
                    29,
                    true});
            __w.Write("\r\n                list.push(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    37020,
                    44,
                    false});
            __w.Write(
#line 1711 "editasset.aspx"
                          System.Web.HttpUtility.JavaScriptStringEncode(mf)

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    37064,
                    17,
                    true});
            __w.Write("\');\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    37081,
                    7,
                    false});
#line 1712 "editasset.aspx"
            }

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    37088,
                    208,
                    true});
            __w.Write("\r\n            $( \"#manufacturer\" ).autocomplete({\r\n              source: list\r\n            });\r\n        }\r\n        \r\n        function setModelSuggestions() {\r\n            var list = new Array();\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    37296,
                    38,
                    false});
            
#line 1721 "editasset.aspx"
            foreach(string mo in DsModels)
            {

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    37334,
                    29,
                    true});
            __w.Write("\r\n                list.push(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    37363,
                    44,
                    false});
            __w.Write(
#line 1722 "editasset.aspx"
                          System.Web.HttpUtility.JavaScriptStringEncode(mo)

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    37407,
                    17,
                    true});
            __w.Write("\');\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    37424,
                    7,
                    false});
#line 1723 "editasset.aspx"
            }

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    37431,
                    317,
                    true});
            this.WriteUTF8ResourceString(__w, 58917, 317, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    37748,
                    36,
                    false});
            __w.Write(
#line 1731 "editasset.aspx"
                                       GARTATRO.User.Current().JDateFormat

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    37784,
                    3986,
                    true});
            this.WriteUTF8ResourceString(__w, 59234, 3986, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    41770,
                    25,
                    false});
            __w.Write(
#line 1752 "editasset.aspx"
                                  GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    41795,
                    77,
                    true});
            __w.Write("images/delete.png\"/></a>\');\r\n                $(\'#assetPicture\').attr(\'src\', \'");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    41872,
                    25,
                    false});
            __w.Write(
#line 1753 "editasset.aspx"
                                           GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    41897,
                    226,
                    true});
            __w.Write("images/loading.gif\');\r\n                $(\'#assetPicture\').attr(\'src\', \'Thumbnail.aspx?assetid=\' + tempid + \'&size=100&temp=1&ddd=\' + Math.round(Math.random()*10000));\r\n                $(\'#assetPicture\').parent().attr(\'href\', \'");
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    42123,
                    25,
                    false});
            __w.Write(
#line 1755 "editasset.aspx"
                                                                                                                          GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    42148,
                    593,
                    true});
            this.WriteUTF8ResourceString(__w, 63220, 593, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    42741,
                    25,
                    false});
            __w.Write(
#line 1763 "editasset.aspx"
                                  GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    42766,
                    1486,
                    true});
            this.WriteUTF8ResourceString(__w, 63813, 1486, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    44252,
                    25,
                    false});
            __w.Write(
#line 1779 "editasset.aspx"
                                  GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    44277,
                    306,
                    true});
            this.WriteUTF8ResourceString(__w, 65299, 306, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    44583,
                    25,
                    false});
            __w.Write(
#line 1784 "editasset.aspx"
                                  GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/editasset.aspx",
                    44608,
                    3004,
                    true});
            this.WriteUTF8ResourceString(__w, 65605, 3004, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                    __w});
        }
    }
}
