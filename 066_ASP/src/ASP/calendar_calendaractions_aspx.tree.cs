/*
 * Builds the calendar actions page as an ASP.NET page. The first instance caches the page's string
 * resource and its one file dependency in static fields. Each request's control tree holds a form
 * of plain HTML fields followed by an empty head element, and drawing is handed to
 * __Render__control1. The form's fields are one literal, not server controls, so their values
 * reach the server only as posted form data by name. Profile and ApplicationInstance cast the
 * context's objects to the site's types, and the page inspector helper finds a tracing method by
 * reflection or yields null.
 */
#pragma warning disable 1591
// The plumbing of ASP.calendar_calendaractions_aspx (constructor, control tree, the string resource and
// file dependencies, page inspector helpers), written in the generated style from its two fragments
// (calendar_calendaractions_aspx.cs renders the dialog and then its first child control; App_Web_cnqr4y5w.cs
// holds FrameworkInitialize) and from its 080 sibling. The markup of the dialog's form is lost: it is
// the plain form with the fields that GARTATRO.WS.CalendarActions.ModifyEvent reads. The head holds no
// text; it is there for the code-behind's Page.Header.DataBind().

namespace ASP {
    
    
    public partial class calendar_calendaractions_aspx : System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Assigned in __BuildControlform1; the form is the page's first child control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// Assigned in __BuildControlHead1; the head gets no child controls of its own.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
        /// <summary>
        /// Guards the one-time set-up in the constructor; being static, it is shared by every
        /// instance of the page in the application domain.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public calendar_calendaractions_aspx() {
            this.AppRelativeVirtualPath = "~/Calendar/CalendarActions.aspx";
            // Only the first instance reads the resource and wraps the dependency list; later
            // instances reuse the static values.
            if ((global::ASP.calendar_calendaractions_aspx.@__initialized == false)) {
                global::ASP.calendar_calendaractions_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/Calendar/CalendarActions.aspx";
                // Lists only the .aspx file itself, so a change to it invalidates the compiled
                // page.
                global::ASP.calendar_calendaractions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.calendar_calendaractions_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Typed view of Context.Profile; the cast throws if the context holds another profile
        /// type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The fields are one literal string, so ASP.NET neither fills nor reads them. The
            // repeattype options 1 to 4, the reminder option 0, amount 1 and the agents and teams
            // value {} are what a post sends unless the browser changes them.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
    <input type=""text"" id=""title"" name=""title"" />
    <input type=""checkbox"" id=""public"" name=""public"" />
    <textarea id=""description"" name=""description""></textarea>
    <select id=""type"" name=""type""></select>
    <input type=""text"" id=""startdate"" name=""startdate"" /><input type=""text"" id=""txtStart"" name=""txtStart"" />
    <input type=""text"" id=""enddate"" name=""enddate"" /><input type=""text"" id=""txtEnd"" name=""txtEnd"" />
    <input type=""checkbox"" id=""alllday"" name=""alllday"" />
    <input type=""hidden"" id=""ticketid"" name=""ticketid"" value="""" />
    <select id=""reminder"" name=""reminder""><option value=""0"" selected=""selected"">0</option></select>
    <input type=""checkbox"" id=""repeat"" name=""repeat"" />
    <select id=""repeattype"" name=""repeattype""><option value=""1"">1</option><option value=""2"">2</option><option value=""3"">3</option><option value=""4"">4</option></select>
    <input type=""text"" id=""amount"" name=""amount"" value=""1"" />
    <span id=""weekdayslist""><input type=""checkbox"" name=""weekday1"" /><input type=""checkbox"" name=""weekday2"" /><input type=""checkbox"" name=""weekday3"" /><input type=""checkbox"" name=""weekday4"" /><input type=""checkbox"" name=""weekday5"" /><input type=""checkbox"" name=""weekday6"" /><input type=""checkbox"" name=""weekday7"" /></span>
    <input type=""hidden"" id=""agents"" name=""agents"" value=""{}"" />
    <input type=""hidden"" id=""teams"" name=""teams"" value=""{}"" />
"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The tag name "head" makes the control render as the document's head element.
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(calendar_calendaractions_aspx @__ctrl) {
            // Culture is set before any control is built, so culture-sensitive work in the tree
            // already sees it.
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlform1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The form is added before the head, so it is Controls[0] and the head is Controls[1];
            // anything that reaches them by index depends on this order.
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl2;
            @__ctrl2 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl2);
            // The delegate replaces the default child rendering, so only what __Render__control1
            // writes reaches the response.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            // throwOnError and ignoreCase are false, so a tracing assembly that cannot be loaded
            // yields null instead of an exception.
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                // GetMethod also returns null when the type has no public method of that name.
                return helperType.GetMethod(helperName);
            }
            return null;
        }
    }
}
