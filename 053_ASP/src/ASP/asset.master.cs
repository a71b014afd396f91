/*
 * Renders one content block of the asset master page. It writes script includes, then an inline
 * script whose jQuery click handlers are assembled from literal text and server values. Literal
 * text comes either from short string constants or from consecutive slices of a UTF-8 resource.
 * Server-side choices are made once, while the page renders, and baked into the script: the
 * request's "new" and AssetID values, the DsAsset and location tables, Editing, Currentpage and
 * licence state. The method reads those members but never sets them, so they must be filled before
 * rendering starts. The first child of the passed container is rendered last.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    
    public partial class asset_master : global::assetmaster {
        
        /// <summary>
        /// Writes everything in a fixed order to __w, and only touches parameterContainer at the
        /// very end, where its first child control is rendered after all the script text. Many
        /// branches read DsAsset.Rows[0], so DsAsset must hold a row on those paths. Branch choices
        /// (query results, licence checks, page name) are decided here, so the emitted JavaScript
        /// contains only the chosen side and the browser never sees the other.
        /// </summary>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 373 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            // Each Begin/End pair brackets exactly one write and tags it with a start and length
            // in "/asset.master", plus true for literal markup or false for a server expression.
            // The spans follow on from each other: 373 + 46 = 419 is where the next span starts,
            // and 419 + 29 = 448 is the one after that. The pairs do not change what is written,
            // so they must stay balanced around each write if writes are moved.
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 373, 46, true});
            // Opens the script tag and leaves the src query string open, so the next write
            // supplies its value.
            __w.Write("\r\n        <script src=\"js/ConfigTable.js.aspx?");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 419, 29, false});
            
            #line 419 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            // The query string is the value of GetWebversion(false), HTML-encoded because it sits
            // inside a double-quoted attribute. The script URL therefore changes whenever that
            // value changes.
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 448, 60, true});
            __w.Write("\" type=\"text/javascript\"></script>\r\n\t    <link href=\"images/");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 508, 15, false});
            
            #line 508 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            // The assetimage member completes a path under "images/" in the link element's href.
            // Its value is not encoded here, so whatever the member holds goes straight into the
            // attribute.
            __w.Write(assetimage);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 523, 5668, true});
            // Copies bytes 0 to 5667 of the UTF-8 resource. Every later resource write starts
            // where an earlier one ended (5668, then 6011, 6366, 6705 and so on), so the resource
            // holds the long literal blocks back to back in page order. Offsets and lengths must
            // therefore stay in step with that resource.
            this.WriteUTF8ResourceString(__w, 0, 5668, true);
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 6191, 25, false});
            
            #line 6191 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            // Each application URL in this method is built the same way: PathPrefix() first, then
            // a literal relative path such as "js/JSON2.js".
            __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 6216, 12, true});
            __w.Write("js/JSON2.js?");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 6228, 28, false});
            
            #line 6228 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            // Same version query string as the first script include, so both URLs change together.
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 6256, 125, true});
            // Opens the inline script element. All the handlers below are written into it until
            // the closing text comes out of a later resource slice.
            __w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n        <script type=\"text/javascript\">\r\n            \r\n            ");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 6381, 33, false});
            
            #line 6381 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            // The HttpRequest indexer looks the key up in the query string, form, cookies and
            // server variables. The whole qrcode and location-removal script is therefore emitted
            // only when "new" appears in none of them. Any value of "new", even an empty one,
            // suppresses the block.
            if (this.Request["new"] == null) {
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 6414, 174, true});
                // Starts a click handler on #qrcode that stops the default navigation and builds
                // an array of values. The first value pushed is the requested AssetID.
                __w.Write("\r\n            $(document).on('click', '#qrcode', function (e) {\r\n                e.preventDefault();\r\n                var tmprow = new Array();\r\n                tmprow.push('");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 6588, 23, false});
                
                #line 6588 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                // The AssetID request value is HTML-encoded and written inside single quotes in
                // the script. When the key is absent, the encode returns null, nothing is written,
                // and the pushed value is the empty string.
                __w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["AssetID"]));
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 6611, 343, true});
                // Continues the resource right after the first slice: 0 + 5668 = 5668, for 343
                // bytes.
                this.WriteUTF8ResourceString(__w, 5668, 343, true);
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 6954, 25, false});
                
                #line 6954 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                __w.Write(GARTATRO.General.PathPrefix());
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 6979, 355, true});
                // Slice at 6011 = 5668 + 343, carrying on the qrcode script text after the path
                // prefix.
                this.WriteUTF8ResourceString(__w, 6011, 355, true);
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 7334, 25, false});
                
                #line 7334 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                // The AssetID request value is written a second time into the script, encoded the
                // same way as before.
                __w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["AssetID"]));
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 7359, 339, true});
                // Slice at 6366 = 6011 + 355, for 339 bytes.
                this.WriteUTF8ResourceString(__w, 6366, 339, true);
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 7698, 25, false});
                
                #line 7698 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                __w.Write(GARTATRO.General.PathPrefix());
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 7723, 453, true});
                // Slice at 6705 = 6366 + 339. Everything after it, up to the removelocation call,
                // is chosen by the database check that follows.
                this.WriteUTF8ResourceString(__w, 6705, 453, true);
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 8176, 185, false});
                
                #line 8176 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                // Counts assets of Assettype 66 other than the current one. The current asset is
                // excluded through a bound parameter rather than by inserting the id into the SQL
                // text.
                string cw = "SELECT count(AssetID) FROM tblAssets WHERE Assettype=66 AND AssetID <> @thisid";
                // The request collections compare keys case-insensitively, so "assetid" here reads
                // the same value as "AssetID" elsewhere in this method.
                System.Data.IDbDataParameter[] cx = new System.Data.IDbDataParameter[] {
                        GARTATRO.DB.NewDBParameter("@thisid", this.Request["assetid"])};
                // The scalar is converted to text and parsed as an int, so the query must return a
                // number. If only the current asset, or no asset at all, has type 66, the count is
                // 0 and a redirect is emitted. If one other exists, the count is 1 and the
                // add-to-location dialog is emitted. The query runs on every render of this block,
                // not when the user clicks.
                if ((int.Parse((GARTATRO.DB.ExecuteScalar(cw, cx)).ToString()) == 0)) {
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 8361, 37, true});
                    // Branch for a count of 0: the emitted script sends the browser straight to
                    // the map page with new=1 and this asset's id.
                    __w.Write("\r\n                window.location = '");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 8398, 26, false});
                    
                    #line 8398 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                    __w.Write(GARTATRO.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 8424, 19, true});
                    __w.Write("Map.aspx?new=1&aid=");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 8443, 33, false});
                    
                    #line 8443 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                    // Reads the id from DsAsset's first row rather than from the request. This
                    // branch has no row-count check, so DsAsset must contain a row whenever "new"
                    // is absent.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(DsAsset.Rows[0]["Assetid"]));
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 8476, 20, true});
                    __w.Write("\';\r\n                ");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 8496, 10, false});
                    
                    #line 8496 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                }
                else {
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 8506, 34, true});
                    // Branch for a count above 0: opens the standard dialog on the addtolocation
                    // action for this asset.
                    __w.Write("\r\n                StandardDialog(\'");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 8540, 25, false});
                    
                    #line 8540 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                    __w.Write(GARTATRO.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 8565, 47, true});
                    __w.Write("AssetActions.aspx?action=addtolocation&assetid=");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 8612, 33, false});
                    
                    #line 8612 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                    // Encoded id from DsAsset's first row, closing the dialog's action URL.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(DsAsset.Rows[0]["Assetid"]));
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 8645, 286, true});
                    // Slice at 7158 = 6705 + 453, for 286 bytes. It carries the dialog's remaining
                    // arguments and leads into a navigation to the location page.
                    this.WriteUTF8ResourceString(__w, 7158, 286, true);
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 8931, 26, false});
                    
                    #line 8931 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                    __w.Write(GARTATRO.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 8957, 22, true});
                    // Target of that navigation: location.aspx for the same asset id.
                    __w.Write("location.aspx?AssetID=");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 8979, 33, false});
                    
                    #line 8979 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                    __w.Write(System.Web.HttpUtility.HtmlEncode(DsAsset.Rows[0]["Assetid"]));
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9012, 66, true});
                    // Closes the string, an inner block and the qrcode click handler. The brace
                    // count here must match what the resource slice above opened.
                    __w.Write("\';\r\n                    }  \r\n                });\r\n                ");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9078, 5, false});
                    
                    #line 9078 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                }
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9083, 315, true});
                // Slice at 7444 = 7158 + 286. It is emitted whatever the database count was, and
                // leads into the request that removes the asset's location.
                this.WriteUTF8ResourceString(__w, 7444, 315, true);
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9398, 25, false});
                
                #line 9398 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                __w.Write(GARTATRO.General.PathPrefix());
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9423, 52, true});
                // The URL literal ends with "' + ", closing the JavaScript string, so the id that
                // follows is joined on as a bare expression.
                __w.Write("AssetActions.aspx?action=removelocation&assetid=\' + ");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9475, 31, false});
                
                #line 9475 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                // Written without quotes or encoding, so the raw id becomes a JavaScript token.
                // For example, an id of 42 gives '...assetid=' + 42, while a non-numeric value
                // would be read as a variable name.
                __w.Write(DsAsset.Rows[0]["Assetid"]);
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9506, 47, true});
                // Passes an empty string as the next argument and opens the callback that runs
                // after the removal request.
                __w.Write(",\'\', function() {\r\n                            ");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9553, 43, false});
                
                #line 9553 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                // Currentpage is compared with the text "asp.location_aspx". Only on that page
                // does the callback first redirect to the asset page. On other pages it only
                // updates the current view.
                if ((Currentpage == "asp.location_aspx")) {
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9596, 53, true});
                    __w.Write("\r\n                                window.location = \'");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9649, 25, false});
                    
                    #line 9649 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                    __w.Write(GARTATRO.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9674, 19, true});
                    // Redirect target for the location page: asset.aspx for the requested AssetID.
                    __w.Write("asset.aspx?AssetID=");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9693, 25, false});
                    
                    #line 9693 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                    // Encoded request AssetID completes the redirect URL.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["AssetID"]));
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9718, 32, true});
                    __w.Write("\';\r\n                            ");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9750, 6, false});
                    
                    #line 9750 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                }
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9756, 140, true});
                // Emitted on every page, after the optional redirect: it shows the addtolocation
                // row again and replaces the #assetlocation content.
                __w.Write("\r\n                            $(\'#addtolocation\').parent().parent().show();\r\n                            $(\'#assetlocation\').html(\'<a href=\"");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9896, 25, false});
                
                #line 9896 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                __w.Write(GARTATRO.General.PathPrefix());
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 9921, 118, true});
                // The replacement content starts with a report link labelled "Undefined", followed
                // by an addtolocation link. The report parameters are fixed text.
                __w.Write("report.aspx?det=web50nolocation&title=Assets%20without%20a%20location\">Undefined</a>&nbsp;<a id=\"addtolocation\" href=\"");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 10039, 25, false});
                
                #line 10039 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                __w.Write(GARTATRO.General.PathPrefix());
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 10064, 47, true});
                __w.Write("AssetActions.aspx?action=addtolocation&assetid=");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 10111, 33, false});
                
                #line 10111 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                // The addtolocation link carries the encoded id from DsAsset's first row.
                __w.Write(System.Web.HttpUtility.HtmlEncode(DsAsset.Rows[0]["Assetid"]));
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 10144, 6, true});
                __w.Write("&icon=");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 10150, 41, false});
                
                #line 10150 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                // The icon query value is DsAsset's AssetTypeIcon16 column, HTML-encoded because
                // it is inside an href attribute.
                __w.Write(System.Web.HttpUtility.HtmlEncode(DsAsset.Rows[0]["AssetTypeIcon16"]));
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 10191, 32, true});
                __w.Write("\"><img class=\"addlocation\" src=\"");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 10223, 25, false});
                
                #line 10223 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                // Image source prefix for the add-location icon inside the link.
                __w.Write(GARTATRO.General.PathPrefix());
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 10248, 347, true});
                // Slice at 7759 = 7444 + 315, for 347 bytes. It finishes the replacement markup
                // and the removal callback before the "new" check closes.
                this.WriteUTF8ResourceString(__w, 7759, 347, true);
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 10595, 5, false});
                
                #line 10595 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 10600, 76, true});
            // Emitted unconditionally, so the page background is set to white whether or not "new"
            // was supplied.
            __w.Write("\r\n\r\n            $(\'html\').css({\'background-color\':\'white\'});\r\n\r\n            ");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 10676, 91, false});
            
            #line 10676 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            // When Editing is true, no resize handler is emitted at all.
            if (!Editing) {
                // The type is compared as text, "66", from DsAsset's first row, which again needs
                // a row to exist. That type gets a 44-pixel offset and every other type gets 54.
                if ((DsAsset.Rows[0]["assettype"].ToString() != "66")) {
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 10767, 158, true});
                    // For a window 900 pixels high, #assetMenuLeft becomes 846px. The handler only
                    // runs on resize events, not on the initial load.
                    __w.Write("\r\n            $(window).resize(function() {\r\n                $(\'#assetMenuLeft\').css(\'height\', $(window).height() - 54 + \'px\');\r\n            });\r\n            ");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 10925, 10, false});
                    
                    #line 10925 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                }
                else {
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 10935, 160, true});
                    // Same handler with a 44-pixel offset: a window 900 pixels high gives 856px.
                    __w.Write("\r\n\r\n            $(window).resize(function() {\r\n                $(\'#assetMenuLeft\').css(\'height\', $(window).height() - 44 + \'px\');\r\n            });\r\n            ");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 11095, 20, false});
                    
                    #line 11095 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                }
            }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 11115, 3609, true});
            // The largest slice: 8106 = 7759 + 347, for 3609 bytes. It is emitted for every
            // request.
            this.WriteUTF8ResourceString(__w, 8106, 3609, true);
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 14724, 32, false});
            
            #line 14724 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            // The executeNow handler is emitted only when DsAsset has rows. Without a row, clicks
            // on .executeNow get no handler from this block.
            if ((DsAsset.Rows.Count != 0)) {
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 14756, 186, true});
                // The handler ignores clicks on elements that carry the disabledBtn class.
                __w.Write("\r\n\r\n            $(document).on(\'click\', \'.executeNow\', function(event) {\r\n                event.preventDefault();\r\n                if(!$(this).is(\".disabledBtn\")) {\r\n                    ");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 14942, 182, false});
                
                #line 14942 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                // Trial edition, expired key or banned status all lead to the 304-byte slice
                // instead of the scheduling script. Any other licence goes on to the share check.
                if (((GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Trial) 
                            || ((GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.ExpiredKey) || (GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.Banned)))) {
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 15124, 304, true});
                    // Slice at 11715 = 8106 + 3609, emitted only for the restricted licences
                    // above.
                    this.WriteUTF8ResourceString(__w, 11715, 304, true);
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 15428, 10, false});
                    
                    #line 15428 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                }
                else {
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 15438, 27, true});
                    // Opens a JavaScript string that will hold the result of the share check.
                    __w.Write("\r\n                    if (\"");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 15465, 40, false});
                    
                    #line 15465 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                    // The boolean is written as "True" or "False". The script then lowercases it,
                    // so "True" matches "true" and the schedule dialog opens.
                    __w.Write(GARTATRO.CF.DeploymentActions.IsShareFilledIn());
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 15505, 70, true});
                    __w.Write("\".toLowerCase() == \"true\") {\r\n                        StandardDialog(\"");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 15575, 25, false});
                    
                    #line 15575 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                    __w.Write(GARTATRO.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 15600, 70, true});
                    // Schedule action URL: add a configuration with the source set to asset.
                    __w.Write("deployment/ScheduleActions.aspx?action=addConfig&source=asset&AssetID=");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 15670, 31, false});
                    
                    #line 15670 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                    // Id from DsAsset's first row, written unencoded into the double-quoted dialog
                    // URL.
                    __w.Write(DsAsset.Rows[0]["Assetid"]);
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 15701, 932, true});
                    // Slice at 12019 = 11715 + 304, for 932 bytes. It closes the dialog call and
                    // holds the branch for a share that is not filled in, which ends in the
                    // warning below.
                    this.WriteUTF8ResourceString(__w, 12019, 932, true);
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 16633, 25, false});
                    
                    #line 16633 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                    __w.Write(GARTATRO.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 16658, 131, true});
                    // Ends the warning with a link to the package shares page, giving the dialog
                    // title "Warning" and type "warning".
                    __w.Write("deployment/packageshares.aspx\'>here</a> to enter the details.\", \"Warning\", \"warning\");\r\n                    }\r\n                    ");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 16789, 6, false});
                    
                    #line 16789 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                }
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 16795, 52, true});
                // Closes the disabledBtn check and the executeNow handler that were opened before
                // the licence check.
                __w.Write("\r\n                }\r\n            });\r\n\r\n            ");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 16847, 5, false});
                
                #line 16847 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 16852, 140, true});
            // The rescan handler is emitted on every request, outside any row check. It stops the
            // default action before either branch below.
            __w.Write("\r\n\r\n\r\n            \r\n            $(document).on(\'click\',\'.rescan\',function(event){\r\n                event.preventDefault();\r\n                ");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 16992, 84, false});
            
            #line 16992 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            // The asset-limit check runs with licensedAssets at render time. Going over the limit
            // later does not change the script already sent.
            if (GARTATRO.User.Current().License.AboveAssetLimit(licensedAssets)) {
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 17076, 298, true});
                // Slice at 12951 = 12019 + 932, for 298 bytes. It opens the "Maximum asset count"
                // dialog text, which ends with a link to the configuration page.
                this.WriteUTF8ResourceString(__w, 12951, 298, true);
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 17374, 25, false});
                
                #line 17374 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                __w.Write(GARTATRO.General.PathPrefix());
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 17399, 97, true});
                // Closes the dialog's message and passes the title "Maximum asset count" and an
                // empty third argument.
                __w.Write("configuration/Default.aspx\'> here </a></div>\" , \'Maximum asset count\', \'\');    \r\n                ");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 17496, 11, false});
                
                #line 17496 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            }
            else {
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 17507, 66, true});
                // Under the limit, the handler hands the clicked element to askrescan and returns
                // whatever it returns.
                __w.Write("\r\n                    return askrescan($(this));\r\n                ");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 17573, 6, false});
                
                #line 17573 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 17579, 1515, true});
            // Slice at 13249 = 12951 + 298, for 1515 bytes. It closes the rescan handler and leads
            // into the request that removes disconnected items.
            this.WriteUTF8ResourceString(__w, 13249, 1515, true);
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 19094, 25, false});
            
            #line 19094 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 19119, 52, true});
            // The removeDisconnected action takes its id from the request, not from DsAsset.
            __w.Write("AssetActions.aspx?action=removeDisconnected&assetid=");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 19171, 23, false});
            
            #line 19171 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["AssetID"]));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 19194, 187, true});
            // After the removal request completes, the page reloads so the changed data is shown.
            __w.Write("\", function() {\r\n                            location.reload();\r\n                        });\r\n                    }\r\n                });\r\n            });      \r\n            \r\n            ");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 19381, 47, false});
            
            #line 19381 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            // The printlocation handler is emitted only when DsAsset has rows. This makes Rows[0]
            // safe to read inside it.
            if ((DsAsset.Rows.Count > 0)) {
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 19428, 153, true});
                __w.Write("\r\n                $(document).on(\'click\', \'.printlocation\', function(e)\r\n                {\r\n                    e.preventDefault();\r\n                    ");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 19581, 118, false});
                
                #line 19581 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                // Uses the asset's own name only when its type is "66" and the current page is not
                // the location page. In every other case the name comes from the location table.
                if (((DsAsset.Rows[0]["assettype"].ToString() == "66") 
                            && (Currentpage != "asp.location_aspx"))) {
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 19699, 82, true});
                    // The second window.open argument is the window name, built from a fixed
                    // prefix and the escaped name. The third sets a 1024 by 768 window with
                    // toolbar and scrollbars.
                    __w.Write("\r\n                        window.open($(this).attr(\'href\'), \'Location&nbsp;-&nbsp;");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 19781, 105, false});
                    
                    #line 19781 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                    // The name is escaped for a JavaScript string first, then spaces become
                    // &nbsp;, then the result is HTML-encoded. For example, "Room 1'A" becomes
                    // "Room 1\'A", then "Room&nbsp;1\'A", then "Room&amp;nbsp;1\'A". Changing this
                    // order changes what ends up in the window name.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.JavaScriptStringEncode(DsAsset.Rows[0]["AssetName"].ToString()).Replace(" ", "&nbsp;")));
                    
                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 19886, 97, true});
                    __w.Write("\', \"toolbar=yes, scrollbars=yes, resizable=yes,height=768,width=1024\");    \r\n                    ");
                    __PageInspector_EndRenderTracing(new object[] {__w});
                    __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 19983, 63, false});
                    
                    #line 19983 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                }
                else {
                    // When the location table is empty, no window.open is emitted, so a click only
                    // cancels the default navigation and nothing opens.
                    if ((location.Rows.Count > 0)) {
                        
                        #line default
                        #line hidden
                        __PageInspector_EndRenderTracing(new object[] {__w});
                        __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 20046, 82, true});
                        __w.Write("\r\n                        window.open($(this).attr(\'href\'), \'Location&nbsp;-&nbsp;");
                        __PageInspector_EndRenderTracing(new object[] {__w});
                        __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 20128, 106, false});
                        
                        #line 20128 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                        // Same escaping chain as the asset-name write above, applied to the first
                        // row of the location table.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.JavaScriptStringEncode(location.Rows[0]["AssetName"].ToString()).Replace(" ", "&nbsp;")));
                        
                        #line default
                        #line hidden
                        __PageInspector_EndRenderTracing(new object[] {__w});
                        __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 20234, 93, true});
                        __w.Write("\', \"toolbar=yes, scrollbars=yes, resizable=yes,height=768,width=1024\");\r\n                    ");
                        __PageInspector_EndRenderTracing(new object[] {__w});
                        __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 20327, 7, false});
                        
                        #line 20327 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
                    }
                }
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 20334, 35, true});
                // Closes the printlocation handler.
                __w.Write("\r\n                });\r\n            ");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 20369, 5, false});
                
                #line 20369 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 20374, 699, true});
            // Final slice: 14764 = 13249 + 1515, for 699 bytes, ending at 15463. Nothing in this
            // method reads past that point.
            this.WriteUTF8ResourceString(__w, 14764, 699, true);
            __PageInspector_EndRenderTracing(new object[] {__w});
            
            #line 21078 "E:\PRG_Clean\RALVORIX\Ralvorix\asset.master"
            // Renders the first child control of parameterContainer after all the script text,
            // with no tracing pair around it. The container must have at least one child control.
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line default
            #line hidden
            __PageInspector_BeginRenderTracing(new object[] {__w, "/asset.master", 21129, 6, true});
            // Trailing whitespace after the child control, wrapped in its own tracing pair.
            __w.Write("\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {__w});
        }
    }
}
