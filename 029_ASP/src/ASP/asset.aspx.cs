/*
 * Writes an asset page's markup: script and stylesheet tags whose URLs carry an HTML-encoded web
 * version, followed by stored UTF-8 markup blocks. For assets whose first DsAsset row has
 * assettype "66", it also writes JavaScript that builds one absolutely positioned pin per located
 * row of the master page's coordinates table and appends it to #map. Each pin can show a
 * last-logon user and linked users. The write order matters because the fragments form JavaScript
 * statements: `var childhtml = '...'`, then `childhtml += '...'` additions, then the append. A
 * Rescan-permission check decides whether an edit-port-name block with its link is written.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using GARTATRO;
    using GARTATRO.WS;

    public partial class asset_aspx : global::asset, IHttpHandler {

        /// <summary>
        /// Reads the asset row and the coordinates table from the master page, cast to assetmaster,
        /// and the Rescan permission from the current user. It streams every fragment straight into
        /// __w in document order.
        /// </summary>
        private void __RenderContent1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            int x;

            // Each URL is PathPrefix, then a relative path, then "?" and the encoded version. A
            // new version value therefore gives the browser a new URL for the same file.
            __w.Write("\r\n    <meta http-equiv=\"X-UA-Compatible\" content=\"IE=EmulateIE7\" />\r\n    <script" +
                    " src=\"");
            __w.Write(GARTATRO.General.PathPrefix());
            __w.Write("js/jquery.smooth-scroll.min.js?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __w.Write(GARTATRO.General.PathPrefix());
            __w.Write("js/lightbox.js?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __w.Write("\"  type=\"text/javascript\"></script>\r\n    <link href=\"");
            __w.Write(GARTATRO.General.PathPrefix());
            __w.Write("css/lightbox.css?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __w.Write("\" rel=\"stylesheet\" />\r\n    <script src=\"");
            __w.Write(GARTATRO.General.PathPrefix());
            __w.Write("js/sorttable.js?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            // The stored blocks are contiguous slices of one resource: 8628+1013=9641,
            // 9641+1071=10712, 10712+335=11047, 11047+701=11748, 11748+1545=13293 and
            // 13293+892=14185. Each dynamic write sits in the gap between two slices.
            this.WriteUTF8ResourceString(__w, 8628, 1013, true);

            // Rows[0] requires DsAsset to have at least one row. The type is compared as text, so
            // only an exact "66" enables the pins.
            if (((global::assetmaster)Master).DsAsset.Rows[0]["assettype"].ToString() == "66")
            {
                foreach (DataRow relation in ((global::assetmaster)Master).coordinates.Rows)
                {
                    // A row gets a pin only if posX and posY both parse as integers and posX is
                    // greater than -1. For example, posX "120" and posY "45" produce a pin, and
                    // posX "-1" skips the row. Only posX is tested for sign.
                    if (int.TryParse(relation["posX"].ToString(), out x) && int.TryParse(relation["posY"].ToString(), out x) && int.Parse(relation["posX"].ToString()) > -1)
                    {
                        // selectedclass becomes "positionedasset" when this row's RelationID
                        // equals the rid request value. If rid is absent, the comparison is false
                        // and the class stays empty.
                        __w.Write("\r\n                            var selectedclass = \'");
                        // If the comparison throws, nothing is written and the output goes on to
                        // the closing quote, so the JavaScript string stays well formed.
                        try
                        {
                            __w.Write(relation["RelationID"].ToString() == Request["rid"] ? "positionedasset" : "");
                        }
                        catch
                        {
                        }
                        __w.Write("\';\r\n                            var childhtml = \'<div data-left=\"");
                        // The same posX and posY values fill the data attributes and the inline
                        // left/top pixels, so the stored and displayed positions match.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(relation["posX"]));
                        __w.Write("\" data-top=\"");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(relation["posY"]));
                        __w.Write("\" style=\"position: absolute; left: ");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(relation["posX"]));
                        __w.Write("px; top: ");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(relation["posY"]));
                        // The class list closes the single-quoted JavaScript literal and splices
                        // in the selectedclass variable with `' + selectedclass + '`. This lets
                        // the selection class be set per pin at run time.
                        __w.Write("px;\" class=\"ui-draggable ui-widget-content draggable stippel assetpin \' + selectedcl" +
                                "ass + \'\" data-relation=\"");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(relation["RelationID"]));
                        __w.Write("\" title=\"");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(relation["AssetName"]));
                        __w.Write("\"><img class=\"dragimg\" src=\"");
                        __w.Write(GARTATRO.General.PathPrefix());
                        __w.Write("images/");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(relation["Icon"]));
                        __w.Write("\" width=\"16\" height=\"16\"/><span><a class=\"popup\" href=\"asset.aspx?AssetID=");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(relation["AssetID"]));
                        __w.Write("\" rel=\"");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(relation["AssetID"]));
                        __w.Write("\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(relation["AssetName"]));
                        __w.Write("</a></span>\';\r\n                            ");

                        // The last-logon block is added only when both userdomain and username are
                        // non-empty. An empty value in either skips it.
                        if (relation["userdomain"].ToString() != "" && relation["username"].ToString() != "")
                        {
                            __w.Write("\r\n                                childhtml += \'<br class=\"clear\"/><div class=\"lastlogo" +
                                    "n\" style=\"margin-top: 2px;\"><img src=\"");
                            __w.Write(GARTATRO.General.PathPrefix());
                            __w.Write("thumbnail.aspx?user=");
                            // "#" and ":" are removed from the user name before encoding, so
                            // "ab#c:d" becomes "abcd" in the thumbnail query.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(relation["username"].ToString().Replace("#", "").Replace(":", "")));
                            __w.Write("&domain=");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(relation["userdomain"]));
                            __w.Write("&size=16");
                            // The returned version text is written right after size=16 with no
                            // separator added here.
                            __w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", relation["userdomain"].ToString(), relation["username"].ToString()));
                            __w.Write("\" alt=\"\" width=\"16\" height=\"16\" style=\"float: left; border-radius: 2px;\"/>\';\r\n  " +
                                    "                              ");

                            // This is false only when the domain is ".." and the name is
                            // "Unauthenticated" together. That pair gets the "Built-in Admin"
                            // label instead of a user link.
                            if (relation["userdomain"].ToString() != ".." || relation["username"].ToString() != "Unauthenticated")
                            {
                                __w.Write("\r\n                                    childhtml += \'<a style=\"float: left;\" href=\"");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("user.aspx?username=");
                                // The rel value joins domain and name with "||" after a "u"
                                // marker. The href carries the same two values as separate query
                                // parameters.
                                __w.Write(System.Web.HttpUtility.HtmlEncode(relation["username"].ToString()));
                                __w.Write("&userdomain=");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(relation["userdomain"].ToString()));
                                __w.Write("\" class=\"popup\" rel=\"u||");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(relation["userdomain"].ToString()));
                                __w.Write("||");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(relation["username"].ToString()));
                                __w.Write("\">");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(relation["Displayname"]));
                                __w.Write("</a></div>\';\r\n                                ");
                            }
                            else
                            {
                                __w.Write("\r\n                                    childhtml += \'<span>Built-in Admin</span></div" +
                                        ">\';\r\n                                ");
                            }
                        }

                        // The relations column must hold a DataTable. Each of its rows adds one
                        // user block inside the pin, after any last-logon block.
                        foreach (DataRow userrelation in ((DataTable)relation["relations"]).Rows)
                        {
                            __w.Write("\r\n                                    childhtml += \'<br class=\"clear\"/><div class=\"" +
                                    "locrelation\" style=\"margin-top: 2px;\"><img src=\"");
                            __w.Write(GARTATRO.General.PathPrefix());
                            __w.Write("thumbnail.aspx?user=");
                            // The same "#" and ":" removal and image-version append are applied as
                            // for the last-logon user.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(userrelation["username"].ToString().Replace("#", "").Replace(":", "")));
                            __w.Write("&domain=");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(userrelation["userdomain"]));
                            __w.Write("&size=16");
                            __w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", userrelation["userdomain"].ToString(), userrelation["username"].ToString()));
                            __w.Write("\" alt=\"\" width=\"16\" height=\"16\" style=\"float: left; border-radius: 2px;\"/>\';\r\n  " +
                                    "                              ");

                            // The same ".." and "Unauthenticated" pair test chooses between a user
                            // link and the "Built-in Admin" label.
                            if (userrelation["userdomain"].ToString() != ".." || userrelation["username"].ToString() != "Unauthenticated")
                            {
                                __w.Write("\r\n                                    childhtml += \'<a style=\"float: left;\" href=\"");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("user.aspx?username=");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(userrelation["username"].ToString()));
                                __w.Write("&userdomain=");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(userrelation["userdomain"].ToString()));
                                __w.Write("\" class=\"popup\" rel=\"u||");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(userrelation["userdomain"].ToString()));
                                __w.Write("||");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(userrelation["username"].ToString()));
                                __w.Write("\">");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(userrelation["Displayname"]));
                                __w.Write("</a></div>\';  \r\n                                ");
                            }
                            else
                            {
                                __w.Write("\r\n                                    childhtml += \'<span>Built-in Admin</span></div" +
                                        ">\';\r\n                                ");
                            }
                        }

                        // Closes the pin div opened in the first childhtml assignment; the inner
                        // user divs close themselves. Then the finished pin is appended to #map,
                        // one statement per located row.
                        __w.Write("\r\n                            childhtml += \'</div>\';\r\n                            $(\'#" +
                                "map\').append(childhtml);\r\n                        ");
                    }
                }
            }

            // Everything from here on is written whatever the asset type, with PathPrefix placed
            // between the stored slices.
            this.WriteUTF8ResourceString(__w, 9641, 1071, true);
            __w.Write(GARTATRO.General.PathPrefix());
            this.WriteUTF8ResourceString(__w, 10712, 335, true);
            __w.Write(GARTATRO.General.PathPrefix());
            this.WriteUTF8ResourceString(__w, 11047, 701, true);

            // Without the Rescan permission, the slices from 11748 to 14185 and the edit link are
            // skipped, and output jumps straight to the final slice.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.Rescan))
            {
                this.WriteUTF8ResourceString(__w, 11748, 1545, true);
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("AssetActions.aspx?action=editportname&assetid=");
                // The asset id comes from the first DsAsset row and is HTML-encoded into the
                // AssetActions query string after action=editportname.
                __w.Write(System.Web.HttpUtility.HtmlEncode(((global::assetmaster)Master).DsAsset.Rows[0]["AssetID"]));
                this.WriteUTF8ResourceString(__w, 13293, 892, true);
            }

            // The final slice starts where the permission-gated slice ends and is always written.
            this.WriteUTF8ResourceString(__w, 14185, 1951, true);
        }
    }
}
