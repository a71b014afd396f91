/*
 * Writes a directory user's page into the two content regions of the master page and wires up the
 * page's build and request entry points. FrameworkInitialize builds the control tree, which sets
 * the master page and registers one template for each region. The MainContent template gets a
 * render delegate, so at render time the body is written straight to the writer from the data the
 * page's load left in its fields. The editing flag chooses between a form of text inputs that
 * prefers the helpdesk record and a read-only table that prefers the directory. Eight lists then
 * follow in a fixed order through one shared list writer.
 */
#pragma warning disable 1591
// The plumbing of ASP.user_aspx (~/user.aspx?username=&userdomain=[&edit=1], a directory user's page) that its piece
// user_aspx.cs (constructor, head content builder) lacks, written in the generated style: the two contents on
// ~/main.master (HeadContent, MainContent), FrameworkInitialize, GetTypeHashCode, ProcessRequest. The page's markup is
// lost altogether: the body is written in its plainest working form, the user's directory fields (dsuser), manager and
// staff, groups, the computers the user logged on to, the assets related to the user, the user actions and the
// helpdesk tickets; with edit=1 the fields of the helpdesk user that UserActions.aspx?action=saveuser saves.

namespace ASP {
    
    
    public partial class user_aspx : global::System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Typed view of the running application object; the cast throws if the application is not
        /// of the global_asax type.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// The head region gets only a line break; the page adds nothing of its own there.
        /// </summary>
        private void @__RenderHeadContent1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n");
        }
        
        /// <summary>
        /// The MainContent container gets no child controls; its render delegate writes the whole
        /// body at render time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlMainContent1(global::System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderMainContent1));
        }
        
        /// <summary>
        /// HTML-encodes any cell or text, so markup in directory data shows as text; DBNull
        /// converts to an empty string, so database nulls render as nothing.
        /// </summary>
        private static string @__Encode(object value) {
            return global::System.Web.HttpUtility.HtmlEncode(value);
        }
        
        /// <summary>
        /// Writes a translated heading and a ul with the given id, holding one li for each row,
        /// showing the column named by column. An empty table still writes the heading and an empty
        /// list, but rows must not be null. The link value picks the anchor: "asset" needs an
        /// AssetID column, "user" needs Username and Userdomain, and "ticket" needs ticketid. Any
        /// other value, such as "", writes the text unlinked.
        /// </summary>
        private void @__WriteList(global::System.Web.UI.HtmlTextWriter @__w, string id, string title, global::System.Data.DataTable rows, string column, string link) {
            @__w.Write("\r\n    <h2>" + @__Encode(GARTATRO.Tr.Do(title)) + "</h2>\r\n    <ul id=\"" + id + "\">");
            foreach (global::System.Data.DataRow row in rows.Rows) {
                @__w.Write("\r\n        <li>");
                if ((link == "asset")) {
                    @__w.Write("<a href=\"" + GARTATRO.General.PathPrefix() + "asset.aspx?AssetID=" + row["AssetID"] + "\">" + @__Encode(row[column]) + "</a>");
                }
                else if ((link == "user")) {
                    // Each name part is URL-encoded, so spaces or ampersands stay inside one query
                    // value; &amp; is the HTML-escaped separator inside the attribute.
                    @__w.Write("<a href=\"" + GARTATRO.General.PathPrefix() + "user.aspx?username=" + global::System.Web.HttpUtility.UrlEncode(row["Username"].ToString()) + "&amp;userdomain=" + global::System.Web.HttpUtility.UrlEncode(row["Userdomain"].ToString()) + "\">" + @__Encode(row[column]) + "</a>");
                }
                else if ((link == "ticket")) {
                    @__w.Write("<a href=\"" + GARTATRO.General.PathPrefix() + "helpdesk/ticket.aspx?tid=" + row["ticketid"] + "\">" + @__Encode(row[column]) + "</a>");
                }
                else {
                    @__w.Write(@__Encode(row[column]));
                }
                // Only asset lists from a table with a Type column get the type appended; for
                // example, AssetName PC01 with Type Windows shows as "PC01 (Windows)".
                if ((rows.Columns.Contains("Type") && (link == "asset"))) {
                    @__w.Write(" (" + @__Encode(row["Type"]) + ")");
                }
                @__w.Write("</li>");
            }
            @__w.Write("\r\n    </ul>");
        }
        
        /// <summary>
        /// Each entry is the dsuser column, the label passed to Tr.Do, and the helpdesk column
        /// name. The third item is also the input's id and posted name and the suffix of the view
        /// cell's id. For example, {"Street","Address","address"} reads dsuser Street, shows
        /// "Address:", and posts the field as address.
        /// </summary>
        private static readonly string[][] @__fields = new string[][] {
            new string[] { "Displayname", "Name", "name" }, new string[] { "Email", "E-mail", "email" }, new string[] { "Description", "Description", "description" },
            new string[] { "Street", "Address", "address" }, new string[] { "Telephone", "Telephone", "telephone" }, new string[] { "Mobile", "Mobile", "mobile" },
            new string[] { "Fax", "Fax", "fax" }, new string[] { "Company", "Company", "company" }, new string[] { "Department", "Department", "department" } };
        
        private void @__RenderMainContent1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // dsuser must hold at least one row; an empty table makes Rows[0] throw before
            // anything is written.
            global::System.Data.DataRow user = dsuser.Rows[0];
            // hduser stays null when the user has no helpdesk record; the field loops below test
            // it before indexing.
            global::System.Data.DataRow hduser = ((hduserdata.Rows.Count > 0) ? hduserdata.Rows[0] : null);
            @__w.Write("\r\n    <h1 id=\"userheader\">" + @__Encode(user["userdomain"] + "\\" + user["username"]) + "</h1>");
            if (!existsInDatabase) {
                @__w.Write("\r\n    <p id=\"notindatabase\">" + @__Encode(GARTATRO.Tr.Do("This user was not found in the directory.")) + "</p>");
            }
            if (editing) {
                @__w.Write("\r\n    <div id=\"edituser\" data-action=\"" + GARTATRO.General.PathPrefix() + "UserActions.aspx?action=saveuser\">");
                // The identity travels in hidden inputs, with makehd=1, beside the field inputs;
                // the div carries the save target in data-action rather than being a form.
                @__w.Write("\r\n        <input type=\"hidden\" name=\"username\" value=\"" + @__Encode(user["username"]) + "\" /><input type=\"hidden\" name=\"userdomain\" value=\"" + @__Encode(user["userdomain"]) + "\" /><input type=\"hidden\" name=\"makehd\" value=\"1\" />");
                @__w.Write("\r\n        <table class=\"assetdetails\">");
                foreach (string[] field in @__fields) {
                    // In edit mode the helpdesk value comes first, then the directory value, then
                    // "". A directory user with a helpdesk record therefore gets the helpdesk
                    // value to edit, while the view below shows the directory one.
                    object value = ((hduser != null) ? hduser[field[2]] : (existsInDatabase ? user[field[0]] : ""));
                    @__w.Write("\r\n            <tr><td class=\"lef\"><label for=\"" + field[2] + "\">" + @__Encode(GARTATRO.Tr.Do(field[1])) + ":</label></td><td><input type=\"text\" id=\"" + field[2] + "\" name=\"" + field[2] + "\" value=\"" + @__Encode(value) + "\" /></td></tr>");
                }
                @__w.Write("\r\n        </table>\r\n        <select id=\"relationtype\">");
                // Each relation type becomes an option whose value is its RelationTypeID and whose
                // text is its ReverseName.
                foreach (global::System.Data.DataRow type in RelationTypes.Rows) {
                    @__w.Write("<option value=\"" + type["RelationTypeID"] + "\">" + @__Encode(type["ReverseName"]) + "</option>");
                }
                @__w.Write("</select>\r\n        <input type=\"button\" id=\"saveuser\" value=\"" + @__Encode(GARTATRO.Tr.Do("Save")) + "\" />\r\n    </div>");
            }
            else {
                @__w.Write("\r\n    <table id=\"userdetails\" class=\"assetdetails\">");
                foreach (string[] field in @__fields) {
                    // The view reverses the order of preference: the directory value wins, the
                    // helpdesk value is used only for users not in the directory, and "" is used
                    // when neither exists.
                    object value = (existsInDatabase ? user[field[0]] : ((hduser != null) ? hduser[field[2]] : ""));
                    @__w.Write("\r\n        <tr><td class=\"lef\">" + @__Encode(GARTATRO.Tr.Do(field[1])) + ":</td><td id=\"user" + field[2] + "\">" + @__Encode(value) + "</td></tr>");
                }
                // The edit link rebuilds this page's own address for the same user with edit=1
                // appended.
                @__w.Write("\r\n    </table>\r\n    <a id=\"edituserlink\" href=\"" + GARTATRO.General.PathPrefix() + "user.aspx?username=" + global::System.Web.HttpUtility.UrlEncode(user["username"].ToString()) + "&amp;userdomain=" + global::System.Web.HttpUtility.UrlEncode(user["userdomain"].ToString()) + "&amp;edit=1\">" + @__Encode(GARTATRO.Tr.Do("Edit")) + "</a>");
            }
            // Every table passed here must be non-null; for each list, the column shown and the
            // link kind must exist in that table, or the row indexing throws.
            this.@__WriteList(@__w, "manager", "Manager", manager, "Displayname", "user");
            this.@__WriteList(@__w, "underlings", "Staff", underlings, "Displayname", "user");
            this.@__WriteList(@__w, "adgroups", "Groups", DsADgroups, "groupname", "");
            this.@__WriteList(@__w, "logoncomputers", "Logged on to", logoncomputers, "AssetName", "asset");
            this.@__WriteList(@__w, "assetrelations", "Related assets", DsAssetUserRelations, "AssetName", "asset");
            this.@__WriteList(@__w, "useractions", "Actions", DsBasic, "Description", "");
            this.@__WriteList(@__w, "useractionsadvanced", "Advanced actions", DsAdvanced, "Description", "");
            this.@__WriteList(@__w, "usertickets", "Tickets", tickets, "subject", "ticket");
            @__w.Write("\r\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.user_aspx @__ctrl) {
            // The master page has to be set here, before the content templates are added; view
            // state and event validation are off for the whole page.
            @__ctrl.MasterPageFile = "~/main.master";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The names must match ContentPlaceHolder IDs on main.master; ASP.NET throws for a
            // Content whose name has no placeholder.
            this.AddContentTemplate("HeadContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlHeadContent1)));
            this.AddContentTemplate("MainContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlMainContent1)));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.user_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.user_aspx.@__fileDependencies);
            // Turns on ASP.NET request validation, so reading a form, query or cookie value that
            // looks like markup throws HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1553211871;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
