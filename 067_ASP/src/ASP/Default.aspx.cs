/*
 * Renders an HTML configuration page inside a master page. The head part closes a jQuery script
 * that builds a URL from GARTATRO.General.PathPrefix() and a control's value. The main part writes
 * one editable table row per row of the inherited Tsysuseractions table and one row per row of
 * Tsysadmins, and each table ends with a row of class "dummy". FrameworkInitialize points the page
 * at the shared string resource, then __BuildControlTree registers two content templates whose
 * builders install __RenderContent1 and __RenderContent2 as render delegates, so markup is only
 * written when the framework renders those containers. Static state (the string resource, the file
 * dependency list and two reflected tracing methods) is filled once per type and shared by every
 * request.
 */
#pragma warning disable 1591

namespace ASP
{
    /// <summary>
    /// The page class inherits Configuration_UserPages_Default, which is where the unqualified
    /// members Tsysuseractions, Tsysadmins, Iconlist and ConvertChecked used below must come from.
    /// Implementing IRequiresSessionState makes the runtime give this handler read-write session
    /// state. IHttpHandler lets it be invoked directly through ProcessRequest.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_userpages_default_aspx : global::Configuration_UserPages_Default, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler
    {

		#line hidden
		/// <summary>
		/// Set by the first constructor call so that the resource read and the dependency list
		/// happen once per type instead of once per request. It is never reset, so later instances
		/// reuse whatever that first call stored.
		/// </summary>
		private static bool @__initialized;

        /// <summary>
        /// Holds the page's string resource as returned by ReadStringResource. FrameworkInitialize
        /// hands it to SetStringResourcePointer, and every WriteUTF8ResourceString call reads its
        /// markup from it by offset and length.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped list of the files this page depends on. It is passed to
        /// AddWrappedFileDependencies on every instance, so a change to any listed file invalidates
        /// the page.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// A new instance is created for each request. The constructor sets the page's virtual
        /// path, fills the shared static fields on first use and sets a per-request script timeout.
        /// DebuggerNonUserCode makes the debugger step over it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_userpages_default_aspx()
        {
            // Path relative to the application root. It is the same path passed as the first
            // dependency below.
            this.AppRelativeVirtualPath = "~/configuration/UserPages/Default.aspx";
            // __initialized is assigned only after both static fields are filled, so an instance
            // that later sees it true finds both already set.
            if ((global::ASP.configuration_userpages_default_aspx.@__initialized == false))
            {
                // Read before anything renders, because every fixed markup block written by the
                // render methods comes out of this resource.
                global::ASP.configuration_userpages_default_aspx.@__stringResource = this.ReadStringResource();
                // The list covers the page markup, both master pages and two code files. Editing
                // any of them causes the runtime to rebuild the page on the next request.
                global::ASP.configuration_userpages_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/configuration/UserPages/Default.aspx",
                            "~/configuration/Config.master",
                            "~/main.master",
                            "~/main.master.cs",
                            "~/configuration/UserPages/Default.aspx.cs"});
                global::ASP.configuration_userpages_default_aspx.@__initialized = true;
            }
            // HttpServerUtility.ScriptTimeout is in seconds, so 30000000 lets a request run about
            // 347 days (30000000 / 86400 ≈ 347.2) before the runtime aborts it. The value is set
            // on every new instance, not once per type.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Builder for the "HeadContent" template. It adds no child controls; instead it makes the
        /// container render through __RenderContent1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl)
        {
            // Once a render delegate is set, the container renders by calling it instead of
            // rendering its children, so all head markup comes from __RenderContent1.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent1));
        }

        /// <summary>
        /// Writes the head content in three pieces: a resource block, the PathPrefix value, and a
        /// literal that finishes a script. Each piece sits inside a Begin/End tracing pair, and the
        /// pair does nothing when the tracing helper type cannot be loaded.
        /// </summary>
        private void @__RenderContent1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer)
        {

			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			// The tracing arguments are the writer, the page path, a position and length in the
			// page source, and a flag. In this file the flag is true around literal text and false
			// around code expressions.
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 469, 791, true });

			#line default
			#line hidden
			#line 5 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			// Writes a fixed markup block read by offset and length from the shared string
			// resource. It must end inside a double-quoted script string, because the next two
			// writes continue that string and the literal after them closes it.
			WriteUTF8ResourceString(@__w, 365, 791, true);
			
			#line default
			#line hidden
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 30 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			 
			
			#line default
			#line hidden
			#line 30 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 1260, 26, false });

			#line default
			#line hidden
			#line 30 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			// The PathPrefix result is written as is, without HtmlEncode, directly inside the
			// script string, so it becomes the start of the URL.
			@__w.Write(GARTATRO.General.PathPrefix());
			
			#line default
			#line hidden
			#line 30 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 30 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 1286, 127, true });

			#line default
			#line hidden
			// Closes the script. The URL becomes PathPrefix + "actions/" + $(this).val(), the
			// jQuery value of the element that raised the handler; for example, a prefix "/app/"
			// and a value "x.png" give "/app/actions/x.png". The literal then closes two handler
			// blocks and the script element.
			@__w.Write("actions/\" + $(this).val());\r\n                             });\r\n\r\n                         });\r\n                     </script>\r\n");
			
			#line default
			#line hidden
			#line 35 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

        }

		/// <summary>
		/// Looks up a public static method by name on the tracing helper type named in the string.
		/// Type.GetType is called with throwOnError false, so a missing assembly yields null
		/// instead of an exception, and the method then returns null. GetMethod also returns null
		/// when no public method has that name.
		/// </summary>
		private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
			var helpersType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", /*throwOnError*/ false, /*ignoreCase*/ false);
			return (helpersType != null) ? helpersType.GetMethod(helperName) : null;
		}

		private void __PageInspector_BeginRenderTracing(object[] parameters) {
			// Invokes the helper as a static method (null target) only when it was found, so
			// without the helper each call reduces to a null check. Each caller still allocates
			// its object array.
			if (__PageInspector_BeginRenderTracingMethod != null) __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
		}

		private void __PageInspector_EndRenderTracing(object[] parameters) {
			// Same guard as BeginRenderTracing. The End call receives only the writer and closes
			// the most recent Begin.
			if (__PageInspector_EndRenderTracingMethod != null) __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
		}

		/// <summary>
		/// Static initializers run once per type before first use, so the reflection lookup is paid
		/// once and its result, possibly null, is shared by all requests.
		/// </summary>
		private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

		private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        /// <summary>
        /// Builder for the "MainContent" template. Like the head builder, it only installs
        /// __RenderContent2 as the container's render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl)
        {
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent2));
        }

        /// <summary>
        /// Writes the main content in this order: fixed blocks interleaved with PathPrefix output,
        /// the user-actions rows, a dummy row, more fixed blocks, the administrator rows, a second
        /// dummy row and the closing markup. The order of writes is the order of the HTML, so
        /// moving a call moves its markup. A resource block that ends in the middle of an attribute
        /// must stay directly before the value that completes it.
        /// </summary>
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer)
        {

			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 1506, 329, true });

			#line default
			#line hidden
			#line 39 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			// First fixed block of the main content. Offsets here and below index into the
			// resource set up in FrameworkInitialize, so a block cannot be resized or reordered
			// without changing the others.
			WriteUTF8ResourceString(@__w, 1156, 329, true);
			
			#line default
			#line hidden
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 102 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 1835, 26, false });

			#line default
			#line hidden
			#line 102 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			// Written as is, without HtmlEncode, between two fixed blocks, so the markup around it
			// decides where the prefix lands.
			@__w.Write(GARTATRO.General.PathPrefix());
			
			#line default
			#line hidden
			#line 102 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 66 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 1861, 637, true });

			#line default
			#line hidden
			#line 40 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			WriteUTF8ResourceString(@__w, 1485, 637, true);
			
			#line default
			#line hidden
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 65 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			// The Begin opened before the foreach is closed as the first step of each iteration.
			// Each iteration opens a new Begin at its end, which the End after the loop closes.
			// The pairs therefore stay balanced for zero rows (Begin then End after the loop) and
			// for any number of rows.
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 2498, 73, false });

			#line default
			#line hidden
			
			#line 65 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
             // Writes one table row per DataRow of Tsysuseractions, in the table's current row
             // order. With zero rows nothing is written here and only the dummy row after the loop
             // appears. A null Tsysuseractions throws a NullReferenceException here, after the
             // preceding blocks have already gone to the writer.
             foreach (System.Data.DataRow dr in Tsysuseractions.Rows)
            {
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 66 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 2571, 53, true });

				#line default
				#line hidden
				// Starts the row and its icon cell. The img src is then assembled from PathPrefix,
				// "actions/" and the row's icon name.
				@__w.Write("\r\n              <tr>\r\n                <td ><img src=\"");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 68 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 2624, 26, false });

				#line default
				#line hidden
				#line 68 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				// As elsewhere, the prefix is written without encoding. The literal "actions/"
				// follows it directly, so the prefix has to end with whatever separator the URL
				// needs.
				@__w.Write(GARTATRO.General.PathPrefix());
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 68 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 2650, 8, true });

				#line default
				#line hidden
				@__w.Write("actions/");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 68 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 2658, 27, false });

				#line default
				#line hidden
				// The icon name is HTML-encoded so quotes or angle brackets in a stored value
				// cannot end the src attribute; for example a"b.png is written as a&quot;b.png. A
				// DBNull value gives an empty string from ToString, leaving src as PathPrefix +
				// "actions/". This reads "icon" while the select below reads "Icon". DataRow name
				// lookup falls back to a case-insensitive match, so both reach the same column
				// when only one such column exists.
				@__w.Write(System.Web.HttpUtility.HtmlEncode(dr["icon"].ToString()));
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 68 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 2685, 90, true });

				#line default
				#line hidden
				// Each editable cell carries an axis attribute naming a field (Description,
				// aAction, Sortorder) and class values such as "required". Nothing in this class
				// reads these attributes back.
				@__w.Write("\" width=\"16\" height=\"16\" /></td>\r\n                <td class=\"required\" axis=\"Description\">");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 69 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 2775, 34, false });

				#line default
				#line hidden
				// Encoded like the icon. A column name missing from the table makes the DataRow
				// indexer throw ArgumentException and stops the render part-way.
				@__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Description"].ToString()));
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 69 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 2809, 42, true });

				#line default
				#line hidden
				@__w.Write("</td>\r\n                <td axis=\"aAction\">");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 70 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 2851, 29, false });

				#line default
				#line hidden
				// The Action value is encoded the same way, with DBNull giving an empty cell.
				@__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Action"].ToString()));
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 70 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 2880, 85, true });

				#line default
				#line hidden
				// Opens a select named "Icon" for this row. Every row's select uses the same name,
				// so a form holding several rows posts several Icon values.
				@__w.Write("</td>\r\n                <td><select title=\"Icon\" name=\"Icon\"  style=\"font-size:11px;\">");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 71 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				// The Begin opened here is closed inside the if for each listed file, or by the
				// End after the loop. For a skipped file or an empty Iconlist, no tracing call
				// runs in between, so the pairs stay balanced.
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 2965, 166, false });

				#line default
				#line hidden
				
				#line 71 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
                     // Writes one option per FileInfo in Iconlist, in enumeration order. A file
                     // named exactly "Thumbs.db" is skipped; the string comparison is ordinal and
                     // case-sensitive, so "thumbs.db" would still be listed. An empty Iconlist
                     // leaves the select with no options, and a null one throws.
                     foreach (System.IO.FileInfo fi in Iconlist)
                    {
                        if (fi.Name != "Thumbs.db")
                        {
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 75 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3131, 15, true });

				#line default
				#line hidden
				@__w.Write("<option value=\"");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 75 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3146, 15, false });

				#line default
				#line hidden
				// The file name is encoded for the value attribute and again for the visible
				// option text.
				@__w.Write(System.Web.HttpUtility.HtmlEncode(fi.Name));
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 75 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3161, 2, true });

				#line default
				#line hidden
				@__w.Write("\" ");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 75 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				// This Begin is closed either inside the if below or, when the names differ, by
				// the End right after the if, so tracing stays paired in both cases.
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3163, 45, false });

				#line default
				#line hidden
				
				#line 75 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
                                                                                                         // Marks the option selected when the row's stored
                                                                                                         // Icon equals the file name exactly (ordinal,
                                                                                                         // case-sensitive). For Icon "edit.png" and a file
                                                                                                         // "edit.png" the output is <option value="edit.png"
                                                                                                         // selected='selected'>edit.png</option>, with two
                                                                                                         // spaces before selected. Any other file gives
                                                                                                         // <option value="other.png" >other.png</option>. If
                                                                                                         // no file matches, no option is marked and the
                                                                                                         // browser shows the first one.
                                                                                                         if (dr["Icon"].ToString() == fi.Name)
                                                                                                        {
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 75 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3208, 20, true });

				#line default
				#line hidden
				@__w.Write(" selected=\'selected\'");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 75 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3228, 5, false });

				#line default
				#line hidden
				
				#line 75 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
                                                                                                         }
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 75 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3233, 1, true });

				#line default
				#line hidden
				// Closes the option's start tag whether or not selected was written.
				@__w.Write(">");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 75 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3234, 15, false });

				#line default
				#line hidden
				@__w.Write(System.Web.HttpUtility.HtmlEncode(fi.Name));
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 75 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3249, 9, true });

				#line default
				#line hidden
				// Ends the option. The closing braces that follow end the if and the foreach, so
				// this option markup is written only for files that are not skipped.
				@__w.Write("</option>");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 75 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3258, 7, false });

				#line default
				#line hidden
				
				#line 75 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
                        }
                    }
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 77 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3265, 77, true });

				#line default
				#line hidden
				// Closes the select and opens the Sortorder cell, whose class is "digits
				// required".
				@__w.Write("</select></td>\r\n                <td class=\"digits required\" axis=\"Sortorder\">");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 78 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3342, 32, false });

				#line default
				#line hidden
				// The sort order is written as text after encoding. No numeric check happens here,
				// so a non-numeric stored value appears unchanged.
				@__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Sortorder"].ToString()));
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 78 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3374, 94, true });

				#line default
				#line hidden
				// Opens the "enabled" checkbox. Its remaining attributes come from ConvertChecked,
				// then " />" closes the tag.
				@__w.Write("</td>\r\n                <td style=\"text-align: center;\"><input title=\"enabled\" type=\"checkbox\" ");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 79 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3468, 47, false });

				#line default
				#line hidden
				// ConvertChecked receives the stored value as a string (DBNull becomes an empty
				// string). Its result is written as is, between type="checkbox" and " />", so
				// whatever it returns becomes part of the tag's attributes.
				@__w.Write(ConvertChecked(dr["enabled"].ToString()));
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 79 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3515, 102, true });

				#line default
				#line hidden
				@__w.Write(" /></td>\r\n                <td style=\"text-align: center;\"><input title=\"confirmation\" type=\"checkbox\" ");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 80 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3617, 52, false });

				#line default
				#line hidden
				// Same pattern for the "confirmation" flag.
				@__w.Write(ConvertChecked(dr["confirmation"].ToString()));
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 80 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3669, 98, true });

				#line default
				#line hidden
				@__w.Write(" /></td>\r\n                <td style=\"text-align: center;\"><input title=\"advanced\" type=\"checkbox\" ");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 81 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3767, 48, false });

				#line default
				#line hidden
				// Same pattern for the "advanced" flag.
				@__w.Write(ConvertChecked(dr["advanced"].ToString()));
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 81 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3815, 137, true });

				#line default
				#line hidden
				// Delete link for a user-action row. Its href is only "#", and it differs from the
				// administrator rows' delete links only in its rel value, "delTsysuseractions"
				// here and "deltsysadmin" there.
				@__w.Write(" /></td>\r\n                <td style=\"text-align: center;\"><a href=\"#\" rel=\"delTsysuseractions\" class=\"table-action-deletelink\"><img src=\"");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 82 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3952, 26, false });

				#line default
				#line hidden
				#line 82 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				@__w.Write(GARTATRO.General.PathPrefix());
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 82 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 3978, 69, true });

				#line default
				#line hidden
				// Ends the delete image and the row. The trailing indentation is part of the
				// literal.
				@__w.Write("images/delete16.png\" /></a></td>\r\n              </tr>\r\n              ");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 83 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 4047, 6, false });

				#line default
				#line hidden
			}
			
			#line default
			#line hidden
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 83 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 4053, 66, true });

			#line default
			#line hidden
			// Written once after the loop whatever the row count, so even an empty table has this
			// row of class "dummy". The cells after its image source come from the following
			// resource block.
			@__w.Write("\r\n              <tr class=\"dummy\">\r\n                <td><img src=\"");
			
			#line default
			#line hidden
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 85 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 4119, 26, false });

			#line default
			#line hidden
			#line 85 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			@__w.Write(GARTATRO.General.PathPrefix());
			
			#line default
			#line hidden
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 86 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 4145, 675, true });

			#line default
			#line hidden
			#line 85 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			// Fixed block that finishes the dummy row and continues into the next section. The
			// PathPrefix writes between the following blocks are again unencoded.
			WriteUTF8ResourceString(@__w, 2122, 675, true);
			
			#line default
			#line hidden
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 97 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 4820, 26, false });

			#line default
			#line hidden
			#line 97 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			@__w.Write(GARTATRO.General.PathPrefix());
			
			#line default
			#line hidden
			#line 97 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 98 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 4846, 383, true });

			#line default
			#line hidden
			#line 97 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			// Further fixed markup read from the resource by offset and length. The offsets grow
			// with each block, following the page's text order.
			WriteUTF8ResourceString(@__w, 2797, 383, true);
			
			#line default
			#line hidden
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 102 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 5229, 25, false });

			#line default
			#line hidden
			#line 102 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			@__w.Write(GARTATRO.General.PathPrefix());
			
			#line default
			#line hidden
			#line 102 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 103 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 5254, 384, true });

			#line default
			#line hidden
			#line 102 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			WriteUTF8ResourceString(@__w, 3180, 384, true);
			
			#line default
			#line hidden
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 114 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 5638, 26, false });

			#line default
			#line hidden
			#line 114 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			@__w.Write(GARTATRO.General.PathPrefix());
			
			#line default
			#line hidden
			#line 114 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 115 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 5664, 540, true });

			#line default
			#line hidden
			#line 114 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			// Last fixed block before the administrator rows. It must leave the writer inside a
			// table body, because the loop below writes tr elements directly.
			WriteUTF8ResourceString(@__w, 3564, 540, true);
			
			#line default
			#line hidden
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 127 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 6204, 68, false });

			#line default
			#line hidden
			#line 127 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
             // Writes one row per Tsysadmins DataRow. The structure matches the user-actions loop,
             // but every row shows the same administrator image and has no select or checkboxes.
             // Zero rows leave only the dummy row after the loop, and a null table throws here.
             foreach (System.Data.DataRow dr in Tsysadmins.Rows)
            {
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 128 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 6272, 53, true });

				#line default
				#line hidden
				@__w.Write("\r\n              <tr>\r\n                <td ><img src=\"");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 130 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 6325, 26, false });

				#line default
				#line hidden
				#line 130 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				@__w.Write(GARTATRO.General.PathPrefix());
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 130 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 6351, 105, true });

				#line default
				#line hidden
				// The image path is fixed apart from the prefix; the row's own data begins in the
				// next cell.
				@__w.Write("images/administrator.png\" width=\"16\" height=\"16\" /></td>\r\n                <td class=\"dummy\" axis=\"IDdom\">");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 131 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 6456, 25, false });

				#line default
				#line hidden
				// Cell tagged with axis "IDdom" holding the row's ID via ToString. A DBNull ID
				// gives an empty cell.
				@__w.Write(dr["ID"].ToString());
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 131 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 6481, 41, true });

				#line default
				#line hidden
				@__w.Write("</td>\r\n                <td axis=\"Domain\">");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 132 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 6522, 29, false });

				#line default
				#line hidden
				// The domain is HTML-encoded, like the admin name.
				@__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Domain"].ToString()));
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 132 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 6551, 44, true });

				#line default
				#line hidden
				@__w.Write("</td>\r\n                <td axis=\"AdminName\">");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 133 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 6595, 32, false });

				#line default
				#line hidden
				// The admin name is encoded the same way, with DBNull giving an empty cell.
				@__w.Write(System.Web.HttpUtility.HtmlEncode(dr["AdminName"].ToString()));
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 133 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 6627, 128, true });

				#line default
				#line hidden
				// Delete link for an administrator row, identified by rel="deltsysadmin".
				@__w.Write("</td>\r\n                <td style=\"text-align: center;\"><a href=\"#\" rel=\"deltsysadmin\" class=\"table-action-deletelink\"><img src=\"");
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 134 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 6755, 26, false });

				#line default
				#line hidden
				#line 134 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				@__w.Write(GARTATRO.General.PathPrefix());
				
				#line default
				#line hidden
				#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 134 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 6781, 69, true });

				#line default
				#line hidden
				@__w.Write("images/delete16.png\" /></a></td>\r\n              </tr>\r\n              ");
				
				#line default
				#line hidden
				#line 135 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				__PageInspector_EndRenderTracing(new object[] { @__w });

				#line default
				#line hidden
				#line 135 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
				// As in the first table, this Begin is closed either at the start of the next
				// iteration or by the End after the loop.
				__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 6850, 6, false });

				#line default
				#line hidden
			}
			
			#line default
			#line hidden
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 135 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 6856, 67, true });

			#line default
			#line hidden
			// Second dummy row, written after the administrator rows even when Tsysadmins is
			// empty.
			@__w.Write("\r\n              <tr class=\"dummy\">\r\n                <td ><img src=\"");
			
			#line default
			#line hidden
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 137 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 6923, 26, false });

			#line default
			#line hidden
			#line 137 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			@__w.Write(GARTATRO.General.PathPrefix());
			
			#line default
			#line hidden
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 137 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 6949, 318, true });

			#line default
			#line hidden
			#line 137 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			// Fixed block completing the second dummy row up to its delete image, whose source
			// starts with the prefix written next.
			WriteUTF8ResourceString(@__w, 4104, 318, true);
			
			#line default
			#line hidden
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 147 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 7267, 26, false });

			#line default
			#line hidden
			#line 147 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			@__w.Write(GARTATRO.General.PathPrefix());
			
			#line default
			#line hidden
			#line 147 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

			#line default
			#line hidden
			#line 147 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/UserPages/Default.aspx", 7293, 149, true });

			#line default
			#line hidden
			// Closes the last delete image, the dummy row, the table body and table, and four
			// nested div levels, so the matching opening tags must come from the earlier fixed
			// blocks.
			@__w.Write("images/delete16.png\" /></a></td>\r\n              </tr>\r\n            </tbody>\r\n          </table>\r\n        </div>\r\n      </div>\r\n    </div>\r\n  </div>\r\n");
			
			#line default
			#line hidden
			#line 155 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			__PageInspector_EndRenderTracing(new object[] { @__w });

        }

        /// <summary>
        /// Sets page-level options and registers the two content templates. It runs from
        /// FrameworkInitialize, before the request's page events, and that is what allows
        /// MasterPageFile to be set here; it can only be set during or before PreInit.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configuration_userpages_default_aspx @__ctrl)
        {
			
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			
			#line default
            @__ctrl.Title = "";
			
			#line 3 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			
			#line default
            // The content templates registered below are matched by name to placeholders in this
            // master page.
            @__ctrl.MasterPageFile = "~/Configuration/Config.master";
			
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			
			#line default
            // The response text is encoded as UTF-8.
            @__ctrl.ResponseEncoding = "utf-8";
			
			#line 3 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			
			#line default
            // With view state off, no view state payload is rendered or read for this page.
            @__ctrl.EnableViewState = false;
			
			#line 2 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			
			#line default
            // Event validation is off as well, so postback events are not checked against values
            // registered during rendering.
            @__ctrl.EnableEventValidation = false;
			
			#line 1 "C:\inetpub\wwwroot\configuration\UserPages\Default.aspx"
			
			#line default
            // Runs before the templates are added and before rendering, so the culture set there
            // applies to everything written later.
            this.InitializeCulture();
			#line hidden
            // Template names must equal ContentPlaceHolder IDs in the master page. A name with no
            // matching placeholder makes the runtime throw when the master page is applied.
            this.AddContentTemplate("HeadContent", new global::System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            this.AddContentTemplate("MainContent", new global::System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent2));
            // Whitespace literals found between the page's top-level tags, added as direct
            // children of the page.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));

        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize()
        {
            // Base setup runs first so the page's own initialization builds on it.
            base.FrameworkInitialize();
            // Must run before the tree is built and rendering starts, since every
            // WriteUTF8ResourceString call reads through this pointer. Offset 0 means the offsets
            // passed later count from the start of the resource.
            this.SetStringResourcePointer(global::ASP.configuration_userpages_default_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Registers the shared dependency list on this instance.
            this.AddWrappedFileDependencies(global::ASP.configuration_userpages_default_aspx.@__fileDependencies);
            // Turns on request validation for this request, so reading Form, QueryString or
            // Cookies later throws HttpRequestValidationException when a value looks like markup.
            this.Request.ValidateInput();
        }

        /// <summary>
        /// A fixed value for this page type, which the framework uses to identify the page class,
        /// for example when checking view state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode()
        {
            return 1935260027;
        }

        /// <summary>
        /// Runs the standard page lifecycle unchanged: FrameworkInitialize, the page events, and
        /// then rendering through the two delegates installed by the template builders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
