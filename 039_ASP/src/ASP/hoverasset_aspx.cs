/*
 * Builds the controls and HTML for a page that lists an asset's relations. Each relation is a
 * table row with an icon, a type label and a link to a user page or another asset page. There are
 * two layouts. In the first, a table row's right cell is written by a render delegate that loops
 * over dsAssetRelations rows. In the second, a cell wraps a Repeater whose item template is four
 * data-bound literals, joined by a delegate that inserts the path prefix between them. Each
 * builder that returns a control, and each piece the inline render writes, is reported to optional
 * Page Inspector trace helpers found by reflection.
 */
namespace ASP {
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class hoverasset_aspx : global::hoverasset, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances of the page type. It is set only after the first constructor run
        /// has filled the two fields below, so later constructions skip that work.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Holds the result of ReadStringResource, stored once for the whole page type rather than
        /// per request.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Holds the wrapped dependency list built from the two paths in the constructor: the page
        /// markup and its code-behind file.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Sets the virtual path on every construction, but reads the shared resources only while
        /// __initialized is false. The flag is assigned last, so if either read throws, the flag
        /// stays false and the next construction tries again.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public hoverasset_aspx() {
            string[] stringResources;
            this.AppRelativeVirtualPath = "~/hoverasset.aspx";
			if ((ASP.hoverasset_aspx.@__initialized == false)) {
                // The array has exactly two entries, the markup path and the code-behind path, and
                // is handed to GetWrappedFileDependencies as a whole.
                stringResources = new string[2];
                stringResources[0] = "~/hoverasset.aspx";
                stringResources[1] = "~/hoverasset.aspx.cs";
                ASP.hoverasset_aspx.@__stringResource = this.ReadStringResource();
                ASP.hoverasset_aspx.@__fileDependencies = this.GetWrappedFileDependencies(stringResources);
				ASP.hoverasset_aspx.@__initialized = true;
            }
            // Applies to each request that constructs this page; HttpServerUtility.ScriptTimeout
            // is measured in seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates the bold "Relations:" label followed by a non-breaking space, reports it to the
        /// trace helper and returns it for __BuildControl__control3 to place in the label cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"<strong>Relations:</strong>&nbsp;");
            // Slot 1 stays null here, while the render tracing calls put the page path in that
            // slot. Slots 2 to 4 carry fixed values that are passed unchanged to the helper.
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 15036;
            parameters[3] = 33;
            parameters[4] = true;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Resolves the Page Inspector trace helper type by its assembly-qualified name with
        /// throwOnError false, so a missing assembly yields null instead of an exception. It
        /// returns the public method with the given name, or null when either the type or the
        /// method cannot be found.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helper;
            helper = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral" +
                    ", PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // A null type means the tracing assembly is not available; returning null makes every
            // wrapper below skip its call.
            if ((helper != null)) {
                return helper.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Passes a control and its trace values to the cached helper as a static call (null
        /// target). When the helper could not be loaded, the cached MethodInfo is null and nothing
        /// happens, so building works the same with or without tracing.
        /// </summary>
        private void @__PageInspector_SetTraceData(object[] parameters) {
            if ((ASP.hoverasset_aspx.@__PageInspector_SetTraceDataMethod != null)) {
                ASP.hoverasset_aspx.@__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Opens a trace region for the writer. The array is the writer, the page path, two numbers
        /// and a flag, forwarded as-is when the helper exists.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((ASP.hoverasset_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.hoverasset_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the current trace region. Only the writer is passed, so it pairs with whichever
        /// Begin call came before it on the same writer.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((ASP.hoverasset_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                ASP.hoverasset_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Builds the left cell of the inline relations row: width 74, right-aligned and
        /// top-aligned, holding the label from __BuildControl__control4.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.Width = "74";
            @__ctrl.Align = "right";
            @__ctrl.VAlign = "top";
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control4();
            // Adding the label through IParserAccessor puts it among the cell's child controls in
            // the same way parsed markup children are added.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 14994;
            parameters[3] = 80;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the right cell of the inline relations row. Its content is not made of child
        /// controls; it is whatever __Render__control5 writes. Because that method is set as the
        /// render delegate, the list is produced at render time from the data present then, not
        /// when the tree is built.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control5() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control5));
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 15088;
            parameters[3] = 4;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the scrollable relations table straight to the response, one tr per entry in
        /// dsAssetRelations.Rows. Every piece is wrapped in End and Begin trace calls. The first
        /// End closes the region open on entry, each Begin is closed by the End before the next
        /// piece, and one region is left open on return. An empty Rows collection still writes the
        /// opening div and table and the closing tags, with no rows between them.
        /// </summary>
        private void @__Render__control5(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
			object[] parameters = new object[1];
			parameters[0] = __w;
			this.@__PageInspector_EndRenderTracing(parameters);
			this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 15092, 157, true});
// The div caps the list at 83 pixels and scrolls vertically with no horizontal scrollbar. The
// starred height is the star-property hack, which standards browsers ignore.
__w.Write("\r\n                <div style=\"max-height: 83px; *height: 40px; overflow-y: auto; overflo" +
                        "w-x: hidden;\">\r\n                    <table>\r\n                        ");
			this.@__PageInspector_EndRenderTracing(new object[] {__w});
			this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 15249, 50, false});
// Each row must have the columns Comments, iconType, Type and isuser. It also needs either udom,
// uname, fullassetname and assetname, or icon, fullassetname, otherassetid and assetname,
// depending on the branch. A column missing from the table makes the DataRow indexer throw.
foreach (System.Data.DataRow row in dsAssetRelations.Rows) {
				this.@__PageInspector_EndRenderTracing(new object[] {__w});
				this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 15299, 41, true});
__w.Write("\r\n                            <tr title=\"");
				this.@__PageInspector_EndRenderTracing(new object[] {__w});
				this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 15340, 20, false});
// The row comment becomes the tr tooltip. HTML-encoding turns quotes and angle brackets into
// entities, so a comment such as a "b" is written as a &quot;b&quot; inside the title attribute.
__w.Write(System.Web.HttpUtility.HtmlEncode(row["Comments"]));
				this.@__PageInspector_EndRenderTracing(new object[] {__w});
				this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 15360, 57, true});
__w.Write("\">\r\n                                <td><img alt=\"\" src=\"");
				this.@__PageInspector_EndRenderTracing(new object[] {__w});
				this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 15417, 25, false});
// Every image src and link href is PathPrefix followed by a fixed relative path. For this icon
// that is PathPrefix, then "images/", then the encoded iconType.
__w.Write(GARTATRO.General.PathPrefix());
				this.@__PageInspector_EndRenderTracing(new object[] {__w});
				this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 15442, 7, true});
__w.Write("images/");
				this.@__PageInspector_EndRenderTracing(new object[] {__w});
				this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 15449, 50, false});
// iconType is URL-encoded as part of the image path. Server.UrlEncode writes a space as a plus
// sign, so "pc icon.png" becomes "pc+icon.png".
__w.Write(this.Server.UrlEncode(row["iconType"].ToString()));
				this.@__PageInspector_EndRenderTracing(new object[] {__w});
				this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 15499, 116, true});
__w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/></td>\r\n                                <td style=\"white-space: nowrap;\">");
				this.@__PageInspector_EndRenderTracing(new object[] {__w});
				this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 15615, 16, false});
// The type label sits in a cell styled white-space: nowrap, so a multi-word type stays on one
// line.
__w.Write(System.Web.HttpUtility.HtmlEncode(row["Type"]));
				this.@__PageInspector_EndRenderTracing(new object[] {__w});
				this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 15631, 73, true});
__w.Write("</td>\r\n                                \r\n                                ");
				this.@__PageInspector_EndRenderTracing(new object[] {__w});
				this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 15704, 39, false});
// isuser is compared as text, so only a value whose string form is exactly "1" takes the user
// branch. A value of 0, a bool that prints as "True", or DBNull (which prints as an empty string)
// all go to the asset branch.
if (row["isuser"].ToString() == "1") {
					this.@__PageInspector_EndRenderTracing(new object[] {__w});
					this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 15743, 59, true});
__w.Write("\r\n                                    <td><img alt=\"\" src=\"");
					this.@__PageInspector_EndRenderTracing(new object[] {__w});
					this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 15802, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
					this.@__PageInspector_EndRenderTracing(new object[] {__w});
					this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 15827, 149, true});
__w.Write("images/users.png\" align=\"absbottom\" width=\"16\" height=\"16\"/></td>\r\n                                    <td>\r\n                                        ");
					this.@__PageInspector_EndRenderTracing(new object[] {__w});
					this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 15976, 89, false});
// The link is written unless both tests fail. Only a row whose udom is exactly ".." and whose
// uname is exactly "Unauthenticated" gets the plain Built-in Admin label. A row with udom ".." and
// uname "svc01" still gets a link.
if (((row["udom"].ToString() == "..") == false) 
						|| ((row["uname"].ToString() == "Unauthenticated") == false)) {
						this.@__PageInspector_EndRenderTracing(new object[] {__w});
						this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 16065, 56, true});
__w.Write("\r\n                                            <a title=\"");
						this.@__PageInspector_EndRenderTracing(new object[] {__w});
						this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 16121, 25, false});
// The user link's tooltip is the HTML-encoded fullassetname. Its href sends the row's uname and
// udom to user.aspx as query values.
__w.Write(System.Web.HttpUtility.HtmlEncode(row["fullassetname"]));
						this.@__PageInspector_EndRenderTracing(new object[] {__w});
						this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 16146, 32, true});
__w.Write("\" style=\"color: #0084B4;\" href=\"");
						this.@__PageInspector_EndRenderTracing(new object[] {__w});
						this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 16178, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
						this.@__PageInspector_EndRenderTracing(new object[] {__w});
						this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 16203, 19, true});
__w.Write("user.aspx?username=");
						this.@__PageInspector_EndRenderTracing(new object[] {__w});
						this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 16222, 46, false});
// URL-encoding keeps characters in the name from breaking the query string. For example, a name
// containing a space is written with a plus sign there.
__w.Write(this.Server.UrlEncode(row["uname"].ToString()));
						this.@__PageInspector_EndRenderTracing(new object[] {__w});
						this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 16268, 16, true});
// Written as &amp; because it sits inside the href attribute; the browser decodes it back to &
// when the link is followed.
__w.Write("&amp;userdomain=");
						this.@__PageInspector_EndRenderTracing(new object[] {__w});
						this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 16284, 45, false});
// The domain is URL-encoded the same way, so "A&B" is written as "A%26B" and cannot start a new
// query parameter.
__w.Write(this.Server.UrlEncode(row["udom"].ToString()));
						this.@__PageInspector_EndRenderTracing(new object[] {__w});
						this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 16329, 2, true});
__w.Write("\">");
						this.@__PageInspector_EndRenderTracing(new object[] {__w});
						this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 16331, 32, false});
// The visible link text is the short assetname, HTML-encoded after ToString. The longer
// fullassetname appears only as the tooltip.
__w.Write(System.Web.HttpUtility.HtmlEncode(row["assetname"].ToString()));
						this.@__PageInspector_EndRenderTracing(new object[] {__w});
						this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 16363, 46, true});
__w.Write("</a>\r\n                                        ");
						this.@__PageInspector_EndRenderTracing(new object[] {__w});
						this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 16409, 10, false});
}
					else {
						this.@__PageInspector_EndRenderTracing(new object[] {__w});
						this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 16419, 115, true});
// Fallback label for the row that matches both the ".." domain and the Unauthenticated name. No
// link or query string is produced for it.
__w.Write("\r\n                                            <span>Built-in Admin</span>\r\n                    " +
                                "                    ");
						this.@__PageInspector_EndRenderTracing(new object[] {__w});
						// From here the trace arrays are filled slot by slot instead of inline.
						// The shape is the same: Begin gets the writer, the page path, two numbers
						// and a flag, and End gets only the writer.
						parameters = new object[5];
						parameters[0] = __w;
						parameters[1] = "/hoverasset.aspx";
						parameters[2] = 16534;
						parameters[3] = 5;
						parameters[4] = false;
						this.@__PageInspector_BeginRenderTracing(parameters);
}
					// Both inner branches meet here before the user td is closed, so the link or
					// the label always ends inside the same cell.
					parameters = new object[1];
					parameters[0] = __w;
					this.@__PageInspector_EndRenderTracing(parameters);
					parameters = new object[5];
					parameters[0] = __w;
					parameters[1] = "/hoverasset.aspx";
					parameters[2] = 16539;
					parameters[3] = 77;
					parameters[4] = true;
					this.@__PageInspector_BeginRenderTracing(parameters);
__w.Write("\r\n                                    </td>\r\n                                ");
					parameters = new object[1];
					parameters[0] = __w;
					this.@__PageInspector_EndRenderTracing(parameters);
					parameters = new object[5];
					parameters[0] = __w;
					parameters[1] = "/hoverasset.aspx";
					parameters[2] = 16616;
					parameters[3] = 10;
					parameters[4] = false;
					this.@__PageInspector_BeginRenderTracing(parameters);
}
				else {
					// Asset branch. It uses the icon column for the image, HTML-encoded into the
					// path after PathPrefix and "images/", and links to asset.aspx with the
					// related asset's id.
					parameters = new object[1];
					parameters[0] = __w;
					this.@__PageInspector_EndRenderTracing(parameters);
					parameters = new object[5];
					parameters[0] = __w;
					parameters[1] = "/hoverasset.aspx";
					parameters[2] = 16626;
					parameters[3] = 59;
					parameters[4] = true;
					this.@__PageInspector_BeginRenderTracing(parameters);
__w.Write("\r\n                                    <td><img alt=\"\" src=\"");
					parameters = new object[1];
					parameters[0] = __w;
					this.@__PageInspector_EndRenderTracing(parameters);
					parameters = new object[5];
					parameters[0] = __w;
					parameters[1] = "/hoverasset.aspx";
					parameters[2] = 16685;
					parameters[3] = 25;
					parameters[4] = false;
					this.@__PageInspector_BeginRenderTracing(parameters);
__w.Write(GARTATRO.General.PathPrefix());
					parameters = new object[1];
					parameters[0] = __w;
					this.@__PageInspector_EndRenderTracing(parameters);
					parameters = new object[5];
					parameters[0] = __w;
					parameters[1] = "/hoverasset.aspx";
					parameters[2] = 16710;
					parameters[3] = 7;
					parameters[4] = true;
					this.@__PageInspector_BeginRenderTracing(parameters);
__w.Write("images/");
					parameters = new object[1];
					parameters[0] = __w;
					this.@__PageInspector_EndRenderTracing(parameters);
					parameters = new object[5];
					parameters[0] = __w;
					parameters[1] = "/hoverasset.aspx";
					parameters[2] = 16717;
					parameters[3] = 16;
					parameters[4] = false;
					this.@__PageInspector_BeginRenderTracing(parameters);
// The icon column is separate from the iconType used in the first cell, so a relation can show two
// different images.
__w.Write(System.Web.HttpUtility.HtmlEncode(row["icon"]));
					parameters = new object[1];
					parameters[0] = __w;
					this.@__PageInspector_EndRenderTracing(parameters);
					parameters = new object[5];
					parameters[0] = __w;
					parameters[1] = "/hoverasset.aspx";
					parameters[2] = 16733;
					parameters[3] = 143;
					parameters[4] = true;
					this.@__PageInspector_BeginRenderTracing(parameters);
__w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/></td>\r\n                                    " +
                            "<td>\r\n                                        <a title=\"");
					parameters = new object[1];
					parameters[0] = __w;
					this.@__PageInspector_EndRenderTracing(parameters);
					parameters = new object[5];
					parameters[0] = __w;
					parameters[1] = "/hoverasset.aspx";
					parameters[2] = 16876;
					parameters[3] = 25;
					parameters[4] = false;
					this.@__PageInspector_BeginRenderTracing(parameters);
// As in the user branch, fullassetname is the tooltip and assetname is the link text.
__w.Write(System.Web.HttpUtility.HtmlEncode(row["fullassetname"]));
					parameters = new object[1];
					parameters[0] = __w;
					this.@__PageInspector_EndRenderTracing(parameters);
					parameters = new object[5];
					parameters[0] = __w;
					parameters[1] = "/hoverasset.aspx";
					parameters[2] = 16901;
					parameters[3] = 8;
					parameters[4] = true;
					this.@__PageInspector_BeginRenderTracing(parameters);
__w.Write("\" href=\"");
					parameters = new object[1];
					parameters[0] = __w;
					this.@__PageInspector_EndRenderTracing(parameters);
					parameters = new object[5];
					parameters[0] = __w;
					parameters[1] = "/hoverasset.aspx";
					parameters[2] = 16909;
					parameters[3] = 25;
					parameters[4] = false;
					this.@__PageInspector_BeginRenderTracing(parameters);
__w.Write(GARTATRO.General.PathPrefix());
					parameters = new object[1];
					parameters[0] = __w;
					this.@__PageInspector_EndRenderTracing(parameters);
					parameters = new object[5];
					parameters[0] = __w;
					parameters[1] = "/hoverasset.aspx";
					parameters[2] = 16934;
					parameters[3] = 19;
					parameters[4] = true;
					this.@__PageInspector_BeginRenderTracing(parameters);
__w.Write("asset.aspx?assetid=");
					parameters = new object[1];
					parameters[0] = __w;
					this.@__PageInspector_EndRenderTracing(parameters);
					parameters = new object[5];
					parameters[0] = __w;
					parameters[1] = "/hoverasset.aspx";
					parameters[2] = 16953;
					parameters[3] = 24;
					parameters[4] = false;
					this.@__PageInspector_BeginRenderTracing(parameters);
// otherassetid is written HTML-encoded. A numeric id such as 42 is unchanged, giving PathPrefix
// followed by asset.aspx?assetid=42.
__w.Write(System.Web.HttpUtility.HtmlEncode(row["otherassetid"]));
					parameters = new object[1];
					parameters[0] = __w;
					this.@__PageInspector_EndRenderTracing(parameters);
					parameters = new object[5];
					parameters[0] = __w;
					parameters[1] = "/hoverasset.aspx";
					parameters[2] = 16977;
					parameters[3] = 2;
					parameters[4] = true;
					this.@__PageInspector_BeginRenderTracing(parameters);
__w.Write("\">");
					parameters = new object[1];
					parameters[0] = __w;
					this.@__PageInspector_EndRenderTracing(parameters);
					parameters = new object[5];
					parameters[0] = __w;
					parameters[1] = "/hoverasset.aspx";
					parameters[2] = 16979;
					parameters[3] = 21;
					parameters[4] = false;
					this.@__PageInspector_BeginRenderTracing(parameters);
__w.Write(System.Web.HttpUtility.HtmlEncode(row["assetname"]));
					parameters = new object[1];
					parameters[0] = __w;
					this.@__PageInspector_EndRenderTracing(parameters);
					parameters = new object[5];
					parameters[0] = __w;
					parameters[1] = "/hoverasset.aspx";
					parameters[2] = 17000;
					parameters[3] = 81;
					parameters[4] = true;
					this.@__PageInspector_BeginRenderTracing(parameters);
__w.Write("</a>\r\n                                    </td>\r\n                                ");
					parameters = new object[1];
					parameters[0] = __w;
					this.@__PageInspector_EndRenderTracing(parameters);
					parameters = new object[5];
					parameters[0] = __w;
					parameters[1] = "/hoverasset.aspx";
					parameters[2] = 17081;
					parameters[3] = 5;
					parameters[4] = false;
					this.@__PageInspector_BeginRenderTracing(parameters);
}
				// Both isuser branches meet here to close the tr, so every data row produces
				// exactly one table row.
				parameters = new object[1];
				parameters[0] = __w;
				this.@__PageInspector_EndRenderTracing(parameters);
				parameters = new object[5];
				parameters[0] = __w;
				parameters[1] = "/hoverasset.aspx";
				parameters[2] = 17086;
				parameters[3] = 61;
				parameters[4] = true;
				this.@__PageInspector_BeginRenderTracing(parameters);
__w.Write("\r\n                            </tr>\r\n                        ");
				parameters = new object[1];
				parameters[0] = __w;
				this.@__PageInspector_EndRenderTracing(parameters);
				parameters = new object[5];
				parameters[0] = __w;
				parameters[1] = "/hoverasset.aspx";
				parameters[2] = 17147;
				parameters[3] = 5;
				parameters[4] = false;
				this.@__PageInspector_BeginRenderTracing(parameters);
}
			// After the loop the table and the scrolling div are closed. This runs even when Rows
			// is empty, so the markup stays balanced.
			parameters = new object[1];
			parameters[0] = __w;
			this.@__PageInspector_EndRenderTracing(parameters);
			parameters = new object[5];
			parameters[0] = __w;
			parameters[1] = "/hoverasset.aspx";
			parameters[2] = 17152;
			parameters[3] = 68;
			parameters[4] = true;
			this.@__PageInspector_BeginRenderTracing(parameters);
__w.Write("\r\n                    </table>\r\n                </div>\r\n            ");
			parameters = new object[1];
			parameters[0] = __w;
			this.@__PageInspector_EndRenderTracing(parameters);
			parameters = new object[5];
			parameters[0] = __w;
			parameters[1] = "/hoverasset.aspx";
			parameters[2] = 17220;
			parameters[3] = 5;
			parameters[4] = false;
			this.@__PageInspector_BeginRenderTracing(parameters);
}
        
        /// <summary>
        /// Fills the row's cell collection in order: the label cell first, then the list cell drawn
        /// by the render delegate. The Add order is the left-to-right column order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control2(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl2);
        }
        
        /// <summary>
        /// Creates the relations row, assigns it to the page field assetrelationsdiv, gives it that
        /// ID and adds its two cells. It is an HtmlTableRow, so it renders as a tr element.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControlassetrelationsdiv() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            // The field is assigned before the cells are added, so the page member and the control
            // tree refer to the same instance from the start.
            this.assetrelationsdiv = @__ctrl;
            @__ctrl.ID = "assetrelationsdiv";
            @__BuildControl__control2(@__ctrl.Cells);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 14938;
            parameters[3] = 2302;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// A second, separate instance of the "Relations:" label. It is used by the label cell that
        /// __BuildControl__control7 builds.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"<strong>Relations:</strong>&nbsp;");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 28702;
            parameters[3] = 33;
            parameters[4] = true;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Same width and alignment as __BuildControl__control3, but it holds the label from
        /// __BuildControl__control8. Each builder call creates new controls, so the two cells never
        /// share a child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control7() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.Width = "74";
            @__ctrl.Align = "right";
            @__ctrl.VAlign = "top";
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control8();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 28660;
            parameters[3] = 80;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Opening markup for the repeater cell: a div capped at 80 pixels with vertical scrolling,
        /// and the start of the inner table. __BuildControl__control16 supplies the matching
        /// closing tags.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control10() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    <div style=\"max-height: 80px; *height: 40px; overflow-y: auto; " +
                    "overflow-x: hidden;\">\r\n                        <table>\r\n                            ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 28762;
            parameters[3] = 169;
            parameters[4] = true;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// First literal of each repeater item. It has two static strings and one bound slot, and
        /// renders static 0, then the bound Comments value, then static 1. Together these open the
        /// tr with its title and begin the first image src.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control12() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, " \r\n                                    <tr title=\"");
            @__ctrl.SetStaticString(1, "\">\r\n                                        <td><img alt=\"\" src=\"");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control12);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 29035;
            parameters[3] = 103;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Runs when an item is data-bound. The binding container is cast to RepeaterItem, so this
        /// handler works only inside the repeater template. Comments is read from the item's data
        /// with DataBinder.Eval, converted to a string using the current culture and HTML-encoded
        /// into slot 0. A null value converts to an empty string, which leaves the title empty.
        /// </summary>
        public void @__DataBind__control12(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.RepeaterItem Container;
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(System.Web.UI.DataBinder.Eval(Container.DataItem, "Comments"), System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Three static strings around two bound slots: "images/", then iconType, then the end of
        /// the image and the start of the type cell, then Type, then the cell close and the next
        /// image src. The src is completed by the PathPrefix that __Render__control11 writes just
        /// before this literal.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control13() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(3, 2);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "images/");
            @__ctrl.SetStaticString(1, "\" align=\"absbottom\" width=\"16\" height=\"16\"/></td>\r\n                                        <td style=\"white-space: nowrap;\">");
            @__ctrl.SetStaticString(2, "</td>\r\n                                        <td><img alt=\"\" src=\"");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control13);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 29228;
            parameters[3] = 233;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Slot 0 gets the current item's iconType and slot 1 gets its Type. Both go through the
        /// same Eval, current-culture conversion and HtmlEncode as the Comments slot.
        /// </summary>
        public void @__DataBind__control13(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.RepeaterItem Container;
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(System.Web.UI.DataBinder.Eval(Container.DataItem, "iconType"), System.Globalization.CultureInfo.CurrentCulture)));
            @__ctrl.SetDataBoundString(1, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(System.Web.UI.DataBinder.Eval(Container.DataItem, "Type"), System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Continues after the second PathPrefix. It writes "images/" and the bound icon, closes
        /// the image cell, opens the link cell and the a tag, writes the bound title, then starts
        /// href, which the third PathPrefix completes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control14() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(3, 2);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "images/");
            @__ctrl.SetStaticString(1, "\" align=\"absbottom\" width=\"16\" height=\"16\"/></td>\r\n                                        <td>\r\n                                            <a title=\"");
            @__ctrl.SetStaticString(2, "\" href=\"");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control14);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 29554;
            parameters[3] = 265;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Slot 0 takes the icon column and slot 1 takes assetnamefull. DataBinder.Eval on a name
        /// the data item does not have throws when binding runs.
        /// </summary>
        public void @__DataBind__control14(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.RepeaterItem Container;
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(System.Web.UI.DataBinder.Eval(Container.DataItem, "icon"), System.Globalization.CultureInfo.CurrentCulture)));
            @__ctrl.SetDataBoundString(1, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(System.Web.UI.DataBinder.Eval(Container.DataItem, "assetnamefull"), System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Final literal: "asset.aspx?assetid=", then otherassetid, then the end of the href, then
        /// assetname, then the closing a, td and tr. Every item in this layout links to asset.aspx;
        /// it has no user branch.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control15() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(3, 2);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "asset.aspx?assetid=");
            @__ctrl.SetStaticString(1, "\">");
            @__ctrl.SetStaticString(2, "</a>\r\n                                        </td>\r\n                                    </tr>\r\n                                ");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control15);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 29852;
            parameters[3] = 132;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the query value with otherassetid and the link text with assetname, both
        /// HTML-encoded.
        /// </summary>
        public void @__DataBind__control15(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.RepeaterItem Container;
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(System.Web.UI.DataBinder.Eval(Container.DataItem, "otherassetid"), System.Globalization.CultureInfo.CurrentCulture)));
            @__ctrl.SetDataBoundString(1, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(System.Web.UI.DataBinder.Eval(Container.DataItem, "assetname"), System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Item template body, run once per repeater item on that item's container. The four
        /// literals are added as children 0 to 3, and the render delegate writes them by index, so
        /// changing the add order or count breaks __Render__control11.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control11(System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control12();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.DataBoundLiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control13();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.DataBoundLiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control14();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.DataBoundLiteralControl @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control15();
            @__parser.AddParsedSubObject(@__ctrl4);
            // With a render delegate set, the container's children are not rendered by themselves;
            // only what __Render__control11 writes appears.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control11));
        }
        
        /// <summary>
        /// Writes one item by interleaving the children: child 0, PathPrefix, child 1, PathPrefix,
        /// child 2, PathPrefix, child 3. For an item with iconType "server.png", the first three
        /// pieces produce the tr opening, src=", the prefix, then images/server.png. Only the
        /// prefix writes are wrapped in trace calls.
        /// </summary>
        private void @__Render__control11(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(__w);
			this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 29203, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
			this.@__PageInspector_EndRenderTracing(new object[] {__w});
            parameterContainer.Controls[1].RenderControl(__w);
			this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 29529, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
			this.@__PageInspector_EndRenderTracing(new object[] {__w});
            parameterContainer.Controls[2].RenderControl(__w);
			this.@__PageInspector_BeginRenderTracing(new object[] {__w, @"/hoverasset.aspx", 29827, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
			this.@__PageInspector_EndRenderTracing(new object[] {__w});
            parameterContainer.Controls[3].RenderControl(__w);
        }
        
        /// <summary>
        /// Creates the repeater, assigns it to the relationsrepeateruser field and sets its item
        /// template to a compiled template that calls __BuildControl__control11 for each item.
        /// Data-binding the repeater creates one item per data record and raises the DataBinding
        /// handlers above for that item's literals.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Repeater @__BuildControlrelationsrepeateruser() {
            System.Web.UI.WebControls.Repeater @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Repeater();
            this.relationsrepeateruser = @__ctrl;
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control11));
            @__ctrl.ID = "relationsrepeateruser";
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 28931;
            parameters[3] = 1241;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closing markup that ends the inner table and the div opened by
        /// __BuildControl__control10.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control16() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                        </table>\r\n                    </div>\r\n                ");
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 30172;
            parameters[3] = 80;
            parameters[4] = true;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the repeater cell from the opening literal, the repeater and the closing literal,
        /// added in that order so the repeater's rows render between the table tags. With no bound
        /// data, only the empty table inside the div appears.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control9() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control10();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Repeater @__ctrl2;
            @__ctrl2 = this.@__BuildControlrelationsrepeateruser();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control16();
            @__parser.AddParsedSubObject(@__ctrl3);
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 28758;
            parameters[3] = 1499;
            parameters[4] = false;
            this.__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
    }
}
