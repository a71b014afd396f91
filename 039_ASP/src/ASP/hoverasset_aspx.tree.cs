/*
 * Renders the hover card for one asset or user as a single table written straight to the output.
 * __BuildControlTree adds the asset and user relation rows as the page's only two children, then
 * hands rendering to __Render__control1. That method reads the first row of DsAsset and the
 * counters (tasks, comments, docs, deploym, inlocation), whose values are set outside this file.
 * type 0 writes the asset fields and child 0, and type 1 writes the user fields and child 1. Each
 * label/value pair goes through __WriteField, which translates and HTML-encodes it.
 */
#pragma warning disable 1591
// The pieces of ASP.hoverasset_aspx (~/hoverasset.aspx?comp=, the hover card of an asset or user) that its two
// fragments (039: constructor and the relation rows' builders; 036: FrameworkInitialize and the page inspector's
// method fields) lack, written in the generated style: the control tree, the user relations row (userrelationsdiv,
// from the 039 cells __control7 and __control9) and the card's render. The card's markup is lost: it is written in
// its plainest working form, the asset's fields (web50hover) with its counts of tickets, comments, documents and
// deployments, or the directory user's fields, then the relation rows the loader fills or hides.

namespace ASP {
    
    
    public partial class hoverasset_aspx {
        
        /// <summary>
        /// The row holds the two cells from __BuildControl__control7 and __BuildControl__control9.
        /// It is kept in userrelationsdiv so other code can fill or hide it before render.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControluserrelationsdiv() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.userrelationsdiv = @__ctrl;
            @__ctrl.ID = "userrelationsdiv";
            @__ctrl.Cells.Add(this.@__BuildControl__control7());
            @__ctrl.Cells.Add(this.@__BuildControl__control9());
            return @__ctrl;
        }
        
        /// <summary>
        /// The label is translated with Tr.Do before encoding. The value is encoded through its
        /// ToString, so a DBNull field prints as an empty cell.
        /// </summary>
        private void @__WriteField(System.Web.UI.HtmlTextWriter @__w, string label, object value) {
            @__w.Write("\r\n    <tr><td width=\"74\" align=\"right\" valign=\"top\"><strong>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do(label)));
            @__w.Write(":</strong>&nbsp;</td><td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(value));
            @__w.Write("</td></tr>");
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // With type 99 or no asset row, nothing at all is written, not even the empty table.
            if (((type == 99) || (DsAsset.Rows.Count == 0))) {
                return;
            }
            System.Data.DataRow row = DsAsset.Rows[0];
            @__w.Write("<table id=\"hovercard\" class=\"hover\">");
            // Any type other than 0 or 1 falls through both branches and writes just an empty
            // table.
            if ((type == 0)) {
                @__w.Write("\r\n    <tr><td colspan=\"2\"><img src=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("images/");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["icon"]));
                @__w.Write("\" width=\"16\" height=\"16\" align=\"absbottom\" />&nbsp;<a id=\"hoverassetname\" href=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("asset.aspx?AssetID=");
                @__w.Write(row["AssetID"]);
                @__w.Write("\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetName"]));
                @__w.Write("</a></td></tr>");
                this.@__WriteField(@__w, "Type", row["AssetTypename"]);
                this.@__WriteField(@__w, "IP address", row["IPAddress"]);
                this.@__WriteField(@__w, "Domain", row["Domain"]);
                this.@__WriteField(@__w, "Description", row["Description"]);
                this.@__WriteField(@__w, "Model", row["Model"]);
                this.@__WriteField(@__w, "State", row["Statename"]);
                this.@__WriteField(@__w, "Last user", ((row["Username"].ToString() == "") ? "" : (row["Userdomain"] + "\\" + row["Username"])));
                // Only a DateTime value is formatted, using the current user's DateFormatTime.
                // DBNull or any other type shows as empty.
                this.@__WriteField(@__w, "Last seen", ((row["Lastseen"] is System.DateTime) ? ((System.DateTime)row["Lastseen"]).ToString(GARTATRO.User.Current().DateFormatTime) : ""));
                @__w.Write("\r\n    <tr><td colspan=\"2\" id=\"hovercounts\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Tickets")));
                @__w.Write(": <span id=\"hovertasks\">");
                @__w.Write(tasks);
                @__w.Write("</span> ");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Comments")));
                @__w.Write(": <span id=\"hovercomments\">");
                @__w.Write(comments);
                @__w.Write("</span> ");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Documents")));
                @__w.Write(": <span id=\"hoverdocs\">");
                @__w.Write(docs);
                @__w.Write("</span> ");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Deployments")));
                @__w.Write(": <span id=\"hoverdeployments\">");
                @__w.Write(deploym);
                @__w.Write("</span>");
                // The "In a location" marker is written only when inlocation is true. The four
                // counts are always written.
                if (inlocation) {
                    @__w.Write(" <span id=\"hoverinlocation\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("In a location")));
                    @__w.Write("</span>");
                }
                @__w.Write("</td></tr>\r\n    ");
                // Index 0 is assetrelationsdiv because __BuildControlTree adds it first.
                // Reordering those adds would swap which relation row each card shows.
                parameterContainer.Controls[0].RenderControl(@__w);
            }
            else if ((type == 1)) {
                @__w.Write("\r\n    <tr><td colspan=\"2\"><a id=\"hoverusername\" href=\"");
                @__w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("user.aspx?username=");
                // Username and Userdomain are URL-encoded because they become query values. The
                // display name is HTML-encoded because it becomes link text.
                @__w.Write(System.Web.HttpUtility.UrlEncode(row["Username"].ToString()));
                @__w.Write("&amp;userdomain=");
                @__w.Write(System.Web.HttpUtility.UrlEncode(row["Userdomain"].ToString()));
                @__w.Write("\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Displayname"]));
                @__w.Write("</a></td></tr>");
                this.@__WriteField(@__w, "User", row["Userdomain"] + "\\" + row["Username"]);
                this.@__WriteField(@__w, "Description", row["Description"]);
                this.@__WriteField(@__w, "Email", row["email"]);
                this.@__WriteField(@__w, "Telephone", row["Telephone"]);
                @__w.Write("\r\n    ");
                // Index 1 is userrelationsdiv, the second child added in __BuildControlTree.
                parameterContainer.Controls[1].RenderControl(@__w);
            }
            @__w.Write("\r\n</table>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(hoverasset_aspx @__ctrl) {
            // View state and event validation are both disabled, and culture is initialised before
            // any control is built.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.@__BuildControlassetrelationsdiv());
            @__parser.AddParsedSubObject(this.@__BuildControluserrelationsdiv());
            // Because the page's rendering is replaced by __Render__control1, the two relation
            // rows appear only where that method renders them explicitly.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
    }
}
#pragma warning restore 1591
