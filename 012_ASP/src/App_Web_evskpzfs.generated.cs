/*
 * Renders an event-filter widget page. FrameworkInitialize builds one form holding a save button
 * and five text boxes, and rendering then runs through two render delegates. __Render__control1
 * sends no-cache headers and a client script whose ids and counter names carry TabControlID, then
 * renders the form. The form's delegate, __RenderWidgetForm, writes one editable row per element
 * of filters, the settings rows around the text boxes, and the rows of result grouped under asset
 * and source headers. Both delegates reach children by Controls index, so the order in which
 * children are added must stay in step with them. Each written piece is wrapped in tracing calls
 * that do nothing when the helper type cannot be loaded.
 */
namespace ASP {
    using Ralvorix;
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Page class for ~/Widgets/EventFilter.aspx. It uses members such as filters, result,
    /// ntlogfiles, sources, domainroles, height, title, TabControlID, save and the text box fields
    /// without declaring them, so it inherits them from Controls_eventfilter. It also implements
    /// IHttpHandler, so it can answer a request directly.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_eventfilter_aspx : global::Controls_eventfilter, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by every instance of this page type. It is set once the string
        /// resource and the dependency list below have been stored, and later constructors then
        /// skip that work.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the string resource read by the first instance. FrameworkInitialize passes it to
        /// SetStringResourcePointer, and the render methods copy their longer literal pieces out of
        /// it by offset and length through WriteUTF8ResourceString.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped form of the two dependency paths assembled in the constructor.
        /// FrameworkInitialize adds it to each instance through AddWrappedFileDependencies.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Sets the virtual path on every instance. The shared resource and dependency list are
        /// filled only while __initialized is false, and later instances reuse them.
        /// FrameworkInitialize reads both statics, so it relies on this constructor having stored
        /// them first.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_eventfilter_aspx() {
            string[] dependencies;
            // Set on every instance, outside the one-time block, so each page object carries its
            // own path.
            this.AppRelativeVirtualPath = "~/Widgets/EventFilter.aspx";
            if ((global::ASP.widgets_eventfilter_aspx.__initialized == false)) {
                // ReadStringResource returns the resource object that every instance later points
                // at in FrameworkInitialize, with offset 0 as the base for all resource reads.
                global::ASP.widgets_eventfilter_aspx.__stringResource = this.ReadStringResource();
                // The list names the markup file and its code file. GetWrappedFileDependencies
                // wraps them into the form that AddWrappedFileDependencies accepts.
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/EventFilter.aspx";
                dependencies[1] = "~/Widgets/EventFilter.aspx.cs";
                global::ASP.widgets_eventfilter_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set last, after both statics hold their values, so a later
                // constructor that sees true finds them filled.
                global::ASP.widgets_eventfilter_aspx.__initialized = true;
            }
            // ScriptTimeout is measured in seconds. It is assigned on each instance, outside the
            // one-time block, so it applies to every request this page handles.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Builds the save button and returns it to __BuildControlWidgetForm, which adds it as the
        /// form's first child. It therefore becomes Controls[0] inside __RenderWidgetForm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlsave() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            // The page's save member is assigned before any property is set, so it refers to this
            // same instance once the tree is built.
            this.save = @__ctrl;
            // The page's style sheet skin is applied before CssClass and ID are set, so the values
            // written here take precedence over any the skin supplies.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "widgetssavebutton";
            @__ctrl.ID = "save";
            // Slot 0 carries the control and slot 1 stays null. The numbers in slots 2 and 3 and
            // the false flag in slot 4 are passed to the trace helper as they stand.
            object[] p = new object[5];
            p[0]=@__ctrl;
            p[2]=4393;
            p[3]=67;
            p[4]=false;
            // When no helper method was loaded this call returns at once, so the builder behaves
            // the same with or without tracing.
            __PageInspector_SetTraceData(p);
            return @__ctrl;
        }

        /// <summary>
        /// Looks up a public method by name on the tracing helper type given by its
        /// assembly-qualified name. Type.GetType is called with throwOnError false, so a missing
        /// assembly or type yields null instead of an exception. The static MethodInfo fields built
        /// from this method then stay null.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                // GetMethod returns null when the type has no public method with that name, which
                // the wrappers treat the same as a missing type.
                return helpersType.GetMethod(helperName);
            }
            // Reached when the helper type could not be resolved; callers store this null and skip
            // tracing.
            return null;
        }
        /// <summary>
        /// Invokes the loaded static helper with a null target, passing the array as its argument
        /// list. With no helper loaded it returns at once, so every call site can run whether
        /// tracing is present or not.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        /// <summary>
        /// Same null-guarded pattern for the call that opens a traced span. The array carries the
        /// writer, the page path, a start, a length and a literal flag.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        /// <summary>
        /// Closes the span opened by the last Begin call. Its array carries only the writer.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        /// <summary>
        /// Builds the nrFilters text box, which becomes the form's second child and Controls[1] in
        /// __RenderWidgetForm. The add-row script finds it as #nrFilters within the enclosing form
        /// and sets its value attribute to the client row counter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControlnrFilters() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.nrFilters = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
			((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "nrFilters";
			((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("name", "nrFilters");
            object[] p = new object[5];
            p[0]=@__ctrl;
            p[2]=11349;
            p[3]=77;
            p[4]=false;
            __PageInspector_SetTraceData(p);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the title box, which becomes Controls[2] of the form and sits in the Widget title
        /// row. No Text is set here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControltxttitle() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txttitle = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            // Unit.Parse("100%") produces a percentage unit of 100, which the control writes into
            // its style when rendered.
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("100%");
            @__ctrl.ID = "txttitle";
            object[] p = new object[5];
            p[0]=@__ctrl;
            p[2]=11563;
            p[3]=69;
            p[4]=false;
            __PageInspector_SetTraceData(p);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the box for the Last X days row, which becomes Controls[3] of the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtdays() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtdays = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("100%");
            @__ctrl.ID = "txtdays";
            // This box carries both the digits and the required classes, while txttop below
            // carries only digits.
            @__ctrl.CssClass = "digits required";
			((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:40px;");
            object[] p = new object[5];
            p[0]=@__ctrl;
            p[2]=11720;
            p[3]=115;
            p[4]=false;
            __PageInspector_SetTraceData(p);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the box for the Height (px) row, which becomes Controls[4] of the form. Besides
        /// the Width property, a raw style attribute of width:40px is added to its attribute
        /// collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtheight() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtheight = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("100%");
            @__ctrl.ID = "txtheight";
			((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:40px;");
            object[] p = new object[5];
            p[0]=@__ctrl;
            p[2]=11925;
            p[3]=90;
            p[4]=false;
            __PageInspector_SetTraceData(p);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the box for the Number of rows row, which becomes Controls[5] of the form and is
        /// the last child added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControltxttop() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txttop = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("100%");
            @__ctrl.CssClass = "digits";
            // MaxLength 3 limits typed input to three characters, so with digits only the largest
            // value is 999.
            @__ctrl.MaxLength = 3;
            @__ctrl.ID = "txttop";
			((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:40px;");
            object[] p = new object[5];
            p[0]=@__ctrl;
            p[2]=12109;
            p[3]=119;
            p[4]=false;
            __PageInspector_SetTraceData(p);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form and adds its six children in a fixed order: save, nrFilters, txttitle,
        /// txtdays, txtheight, txttop. These become Controls[0] to Controls[5] of the form.
        /// __RenderWidgetForm renders them by those indexes, so adding, removing or reordering a
        /// child here must be matched there.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = @__ctrl;
            @__ctrl.ID = "WidgetForm";
            // Target is written as the form's target attribute, so submitting the form loads the
            // response into the window or frame named frmwidget.
            @__ctrl.Target = "frmwidget";
            System.Web.UI.WebControls.Button __ctrl1;
            // Each child is added through an IParserAccessor view of the same form.
            // AddParsedSubObject appends it to the form's control collection in call order.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __ctrl1 = this.__BuildControlsave();
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.TextBox __ctrl2;
            System.Web.UI.IParserAccessor __parser1 = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __ctrl2 = this.__BuildControlnrFilters();
            __parser1.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.TextBox __ctrl3;
            System.Web.UI.IParserAccessor __parser2 = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __ctrl3 = this.__BuildControltxttitle();
            __parser2.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.TextBox __ctrl4;
            System.Web.UI.IParserAccessor __parser3 = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __ctrl4 = this.__BuildControltxtdays();
            __parser3.AddParsedSubObject(__ctrl4);
            System.Web.UI.WebControls.TextBox __ctrl5;
            System.Web.UI.IParserAccessor __parser4 = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __ctrl5 = this.__BuildControltxtheight();
            __parser4.AddParsedSubObject(__ctrl5);
            System.Web.UI.WebControls.TextBox __ctrl6;
            System.Web.UI.IParserAccessor __parser5 = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __ctrl6 = this.__BuildControltxttop();
            __parser5.AddParsedSubObject(__ctrl6);
            // With a render delegate set, the form hands its contents to __RenderWidgetForm. The
            // literal markup and the children are then interleaved there, not rendered in
            // collection order.
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.__RenderWidgetForm));
            object[] p = new object[5];
            p[0]=@__ctrl;
            p[2]=4071;
            p[3]=56;
            p[4]=false;
            __PageInspector_SetTraceData(p);
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form's inner markup in a fixed sequence: first the hidden edit panel with the
        /// Add filter link, then one filter row per element of filters. Next come the settings
        /// table around the five text boxes, and last either the event list from result or a
        /// no-events message. parameterContainer is the form, so its Controls[0] to Controls[5] are
        /// the children added by __BuildControlWidgetForm, in that order.
        /// </summary>
        private void __RenderWidgetForm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The method starts by closing a span. From here on, each written piece sits between a
            // Begin call and its matching End call. Child controls are rendered between an End and
            // the next Begin, so they fall outside any span.
            object[] p = new object[1];
            p[0]=__w;
            __PageInspector_EndRenderTracing(p);
            // Consecutive spans run on without gaps: 4127 plus 150 gives 4277, the start passed to
            // the next Begin call. The last argument is true for spans written as literal text and
            // false for spans holding expressions or code.
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 4127, 150, true });
            // The edit panel starts with display none. The link id is Addfilter followed by
            // TabControlID, which matches the selector the page script builds from the same value;
            // a TabControlID of 7 gives Addfilter7 in both places.
            __w.Write("\r\n<div class=\"dragbox-content\" style=\"padding: 0;\">\r\n    <div class=\"editpanel\" st" +
                    "yle=\"display: none;padding:6px;\">\r\n        <a href=\"#\" id=\"Addfilter");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 4277, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 4295, 98, true });
            __w.Write("\" class=\"btn\"><img src=\"images/plus.png\" width=\"11\" height=\"11\" /> Add filter</a>" +
                    "&nbsp;\r\n         ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            // Controls[0] is the save button, rendered between the Add filter link and the filter
            // table.
            parameterContainer.Controls[0].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 4460, 95, true });
            // The table id is filtertable plus TabControlID. The page script uses that id to count
            // rows, bind the change, delete and add handlers, and clone the row with class dummy.
            __w.Write("     \r\n        \r\n        \r\n        \r\n        \r\n          <table cellpadding=\"2\" id=\"filtertable");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 4555, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 4573, 1261, true });
            // Writes 1261 characters from the string resource starting at offset 0. The page
            // render method reads on from 1261, and its later pieces start at 1990, 2258 and 2557,
            // each the previous start plus its length.
            this.WriteUTF8ResourceString(__w, 0, 1261, true);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 5834, 108, false });
            // counter numbers the rendered rows, and the select and input names take it as a
            // suffix. The third filter element, for example, yields selec3, oper3 and filter3.
            int counter = 0;
        
            // filters is enumerated as XElement children. Each child needs selector, operator and
            // filter elements, because Element returns null for a missing child and reading Value
            // from null throws. With no children, no rows are written and counter stays 0.
            foreach (System.Xml.Linq.XElement xtest in filters.Elements())
            {
                // Incremented before any output, so the first element is numbered 1.
                counter++;
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 5942, 112, true });
                __w.Write("\r\n            \r\n            \r\n               <tr>\r\n                <td>\r\n " +
                        "                   <select name=\"selec");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6054, 12, false });
                // selec plus counter names the selector list, so the first element posts as
                // selec1.
                __w.Write(counter);
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6066, 63, true });
                __w.Write("\" class=\"selector\">\r\n                        <option value=\"1\" ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6129, 43, false });
                // Selector options are marked selected by exact string comparison with the
                // selector element's text. A value such as 01 or a padded 1 matches none of the
                // nine options, and the browser falls back to the first option.
                if ((xtest.Element("selector").Value == "1"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6172, 19, true });
                    __w.Write("selected=\"selected\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6191, 7, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6198, 62, true });
                __w.Write(">Computer</option>\r\n                        <option value=\"2\" ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6260, 43, false });
                if ((xtest.Element("selector").Value == "2"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6303, 19, true });
                    __w.Write("selected=\"selected\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6322, 7, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6329, 61, true });
                __w.Write(">EventID</option>\r\n                        <option value=\"3\" ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6390, 43, false });
                if ((xtest.Element("selector").Value == "3"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6433, 19, true });
                    __w.Write("selected=\"selected\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6452, 7, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6459, 63, true });
                __w.Write(">Eventtype</option>\r\n                        <option value=\"4\" ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6522, 43, false });
                if ((xtest.Element("selector").Value == "4"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6565, 19, true });
                    __w.Write("selected=\"selected\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6584, 7, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6591, 61, true });
                __w.Write(">Logfile</option>\r\n                        <option value=\"5\" ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6652, 43, false });
                if ((xtest.Element("selector").Value == "5"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6695, 19, true });
                    __w.Write("selected=\"selected\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6714, 7, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6721, 60, true });
                __w.Write(">Source</option>\r\n                        <option value=\"6\" ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6781, 43, false });
                if ((xtest.Element("selector").Value == "6"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6824, 19, true });
                    __w.Write("selected=\"selected\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6843, 7, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6850, 58, true });
                __w.Write(">User</option>\r\n                        <option value=\"7\" ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6908, 43, false });
                if ((xtest.Element("selector").Value == "7"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6951, 19, true });
                    __w.Write("selected=\"selected\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6970, 7, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 6977, 60, true });
                __w.Write(">Domain</option>\r\n                        <option value=\"8\" ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7037, 43, false });
                if ((xtest.Element("selector").Value == "8"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7080, 19, true });
                    __w.Write("selected=\"selected\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7099, 7, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7106, 61, true });
                __w.Write(">Message</option>\r\n                        <option value=\"9\" ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7167, 43, false });
                if ((xtest.Element("selector").Value == "9"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7210, 19, true });
                    __w.Write("selected=\"selected\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7229, 7, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7236, 115, true });
                // The operator list is named oper plus counter and offers four choices. Its
                // selection follows the same exact match, this time against the operator element.
                __w.Write(">Domain role</option>\r\n                    </select>\r\n                </td" +
                        ">\r\n                <td><select name=\"oper");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7351, 12, false });
                __w.Write(counter);
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7363, 63, true });
                __w.Write("\" class=\"operator\">\r\n                        <option value=\"1\" ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7426, 43, false });
                if ((xtest.Element("operator").Value == "1"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7469, 19, true });
                    __w.Write("selected=\"selected\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7488, 7, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7495, 59, true });
                __w.Write(">Equal</option>\r\n                        <option value=\"2\" ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7554, 43, false });
                if ((xtest.Element("operator").Value == "2"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7597, 19, true });
                    __w.Write("selected=\"selected\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7616, 7, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7623, 63, true });
                __w.Write(">Not Equal</option>\r\n                        <option value=\"3\" ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7686, 43, false });
                if ((xtest.Element("operator").Value == "3"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7729, 19, true });
                    __w.Write("selected=\"selected\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7748, 7, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7755, 58, true });
                __w.Write(">Like</option>\r\n                        <option value=\"4\" ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7813, 43, false });
                if ((xtest.Element("operator").Value == "4"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7856, 19, true });
                    __w.Write("selected=\"selected\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7875, 7, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 7882, 125, true });
                __w.Write(">Not Like</option>\r\n                    </select>\r\n                </td" +
                        ">\r\n                <td style=\"\">\r\n                    ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8007, 44, false });
                // The third cell depends on the selector value: 3 gives a fixed list of five
                // choices, 4 a list from ntlogfiles, 5 a list from sources, and 9 a list from
                // domainroles. Any other value gives a text input holding the stored filter text.
                // For example, selector 2 with filter 4624 renders a text input whose value is
                // 4624.
                if ((xtest.Element("selector").Value == "3"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8051, 57, true });
                    __w.Write("\r\n                    <select class=\'filter\' name=\'filter");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8108, 13, false });
                    __w.Write(counter);
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8121, 67, true });
                    __w.Write("\' style=\'width:135px;\'>\r\n                        <option value=\'1\' ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8188, 43, false });
                    // Within the fixed list, the stored filter text is compared with the option
                    // values 1 to 5.
                    if ((xtest.Element("filter").Value == "1"))
                    {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8231, 19, true });
                        __w.Write("selected=\"selected\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8250, 7, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8257, 60, true });
                    __w.Write(" >Error</option>\r\n                        <option value=\'2\' ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8317, 43, false });
                    if ((xtest.Element("filter").Value == "2"))
                    {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8360, 19, true });
                        __w.Write("selected=\"selected\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8379, 7, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8386, 62, true });
                    __w.Write(" >Warning</option>\r\n                        <option value=\'3\' ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8448, 43, false });
                    if ((xtest.Element("filter").Value == "3"))
                    {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8491, 19, true });
                        __w.Write("selected=\"selected\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8510, 7, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8517, 66, true });
                    __w.Write(" >Information</option>\r\n                        <option value=\'4\' ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8583, 43, false });
                    if ((xtest.Element("filter").Value == "4"))
                    {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8626, 19, true });
                        __w.Write("selected=\"selected\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8645, 7, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8652, 67, true });
                    __w.Write(" >FailureAudit</option>\r\n                        <option value=\'5\' ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8719, 43, false });
                    if ((xtest.Element("filter").Value == "5"))
                    {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8762, 19, true });
                        __w.Write("selected=\"selected\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8781, 7, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8788, 76, true });
                    __w.Write(" >SuccessAudit</option>\r\n                    </select>\r\n          " +
                            "          ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8864, 100, false });
                }
                else if ((xtest.Element("selector").Value == "4"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 8964, 61, true });
                    __w.Write("\r\n                        <select class=\'filter\' name=\'filter");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9025, 13, false });
                    __w.Write(counter);
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9038, 49, true });
                    __w.Write("\' style=\'width:135px;\'>\r\n                        ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9087, 73, false });
                    // Each ntlogfiles row adds one option, with LogfileID as the value and Logfile
                    // as the label. An empty table gives a select with no options.
                    foreach (System.Data.DataRow dr in ntlogfiles.Rows)
                    {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9160, 45, true });
                        __w.Write("\r\n                            <option value=\'");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9205, 21, false });
                        // Values and labels taken from data rows are HTML-encoded before they are
                        // written into the option markup.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["LogfileID"]));
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9226, 2, true });
                        __w.Write("\' ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9228, 136, false });
                        // The stored filter is compared with the LogfileID converted by ToString,
                        // so the match is on the string form of the column value. A DBNull value
                        // converts to an empty string.
                        if ((xtest.Element("filter").Value == dr["LogfileID"].ToString()))
                        {
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9364, 19, true });
                            __w.Write("selected=\"selected\"");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9383, 7, false });
                        }
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9390, 2, true });
                        __w.Write(" >");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9392, 19, false });
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Logfile"]));
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9411, 35, true });
                        __w.Write("</option>\r\n                        ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9446, 7, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9453, 85, true });
                    __w.Write("\r\n                        </select>\r\n                        \r\n         " +
                            "             ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9538, 99, false });
                }
                else if ((xtest.Element("selector").Value == "5"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9637, 60, true });
                    __w.Write("\r\n                       <select class=\'filter\' name=\'filter");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9697, 13, false });
                    __w.Write(counter);
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9710, 49, true });
                    __w.Write("\' style=\'width:135px;\'>\r\n                        ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9759, 70, false });
                    // Same pattern for sources: SourcenameID is the value and Sourcename the
                    // label. An option is selected when the stored filter equals the ID's string
                    // form.
                    foreach (System.Data.DataRow dr in sources.Rows)
                    {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9829, 45, true });
                        __w.Write("\r\n                            <option value=\'");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9874, 24, false });
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["SourcenameID"]));
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9898, 2, true });
                        __w.Write("\' ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 9900, 139, false });
                        if ((xtest.Element("filter").Value == dr["SourcenameID"].ToString()))
                        {
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10039, 19, true });
                            __w.Write("selected=\"selected\"");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10058, 7, false });
                        }
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10065, 2, true });
                        __w.Write(" >");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10067, 22, false });
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Sourcename"]));
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10089, 35, true });
                        __w.Write("</option>\r\n                        ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10124, 7, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10131, 92, true });
                    __w.Write("\r\n                        </select>\r\n                             \r\n " +
                            "                       ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10223, 100, false });
                }
                else if ((xtest.Element("selector").Value == "9"))
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10323, 63, true });
                    __w.Write("  \r\n                        <select class=\'filter\' name=\'filter");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10386, 13, false });
                    __w.Write(counter);
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10399, 49, true });
                    __w.Write("\' style=\'width:135px;\'>\r\n                        ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10448, 74, false });
                    // domainroles uses Domainrole both as the option value and as the comparison
                    // key, with Domainrolename as the label.
                    foreach (System.Data.DataRow dr in domainroles.Rows)
                    {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10522, 45, true });
                        __w.Write("\r\n                            <option value=\'");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10567, 22, false });
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Domainrole"]));
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10589, 2, true });
                        __w.Write("\' ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10591, 137, false });
                        if ((xtest.Element("filter").Value == dr["Domainrole"].ToString()))
                        {
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10728, 19, true });
                            __w.Write("selected=\"selected\"");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10747, 7, false });
                        }
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10754, 2, true });
                        __w.Write(" >");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10756, 25, false });
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Domainrolename"]));
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10781, 35, true });
                        __w.Write("</option>\r\n                        ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10816, 7, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10823, 57, true });
                    __w.Write("\r\n                        </select>\r\n                    ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10880, 12, false });
                }
                else
                {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10892, 89, true });
                    __w.Write("\r\n                    <input type=\"text\" class=\"filter\" style=\'width:135px;\' name=" +
                            "\"filter");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10981, 13, false });
                    __w.Write(counter);
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 10994, 9, true });
                    __w.Write("\" value=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 11003, 32, false });
                    // The stored filter text is HTML-encoded before it goes into the value
                    // attribute, so quotes and angle brackets in it stay inside the attribute.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(xtest.Element("filter").Value));
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 11035, 26, true });
                    __w.Write("\" />\r\n                    ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 11061, 7, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 11068, 214, true });
                // Each row ends with a delete link. Its class, table-action-deletelink, is what
                // the page script's delegated click handler matches to remove the row.
                __w.Write("\r\n                    \r\n\r\n                </td>\r\n                <td style=\"te" +
                        "xt-align: center;\"><a href=\"#\" class=\"table-action-deletelink\"><img src=\"images/d" +
                        "elete16.png\"></a></td>\r\n        </tr>\r\n            \r\n\r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 11282, 10, false });
            }
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 11292, 57, true });
            __w.Write("\r\n        \r\n        \r\n\r\n    </table>\r\n        \r\n         ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            // Controls[1] is the nrFilters box, rendered after the filter table closes.
            parameterContainer.Controls[1].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 11426, 137, true });
            __w.Write("\r\n        \r\n        \r\n    <table cellpadding=\"2\" cellspacing=\"0\">\r\n           <tr" +
                    ">\r\n            <td>Widget title: </td>\r\n            <td>");
            __PageInspector_EndRenderTracing(new object[] { __w });
            // Controls[2] is txttitle, placed in the second cell of the Widget title row.
            parameterContainer.Controls[2].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 11632, 88, true });
            __w.Write("</td>\r\n        </tr>\r\n        <tr>\r\n            <td>Last X days: </td>\r\n           " +
                    " <td>");
            __PageInspector_EndRenderTracing(new object[] { __w });
            // Controls[3] is txtdays, in the Last X days row.
            parameterContainer.Controls[3].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 11835, 90, true });
            __w.Write("</td>\r\n        </tr>\r\n\r\n        <tr>\r\n            <td>Height (px): </td>\r\n          " +
                    "  <td>");
            __PageInspector_EndRenderTracing(new object[] { __w });
            // Controls[4] is txtheight, in the Height (px) row.
            parameterContainer.Controls[4].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12015, 94, true });
            __w.Write("</td>\r\n        </tr>   \r\n        <tr>\r\n            <td>Number of rows: </td>\r\n  " +
                    "          <td>");
            __PageInspector_EndRenderTracing(new object[] { __w });
            // Controls[5] is txttop, in the Number of rows row. This is the last child index used,
            // matching the six children added by __BuildControlWidgetForm.
            parameterContainer.Controls[5].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12228, 129, true });
            // The verror div is written and the edit panel is closed before the result list. The
            // event list therefore sits outside the hidden edit panel but inside the
            // dragbox-content div, which is closed at the end of this method.
            __w.Write("</td>\r\n        </tr>  \r\n           \r\n  </table>\r\n         <div class=\'verror\' sty" +
                    "le=\'float:left;width: 100%\'></div>\r\n    </div>\r\n");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12357, 37, false });
            {
            {
                    // result must not be null here. With zero rows, the else branch writes the
                    // no-events message instead of the scrolling list.
                    if (result.Rows.Count != 0)
                    {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12394, 28, true });
                    __w.Write("\r\n\r\n    <div style=\"height: ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12422, 12, false });
                    // height is written as a pixel count into the inline style: 300 gives height:
                    // 300px, with vertical scrolling for longer lists.
                    __w.Write(height);
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12434, 47, true });
                    __w.Write("px;overflow-y: scroll;width:100%;\" >\r\n   \r\n    ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12481, 258, false });

                // Counteritem counts rows under the current header and drives the striping.
                // lastasset and lastsource hold the previous row's AssetID and Sourcename, and
                // both start as empty strings.
                int Counteritem  = 0;
                string lastasset="";
                    string lastsource="";
                    // Rows are written in the order result holds them. Nothing here sorts them.
                    foreach (System.Data.DataRow dr in result.Rows)
                    {
                        // A header is written whenever the asset id and source name pair differs
                        // from the previous row, so rows need to arrive ordered by that pair for
                        // each group to get one header. For example, (A,S1), (A,S1), (A,S2) gives
                        // a header, two rows, another header and one row. A first row whose two
                        // columns both read as empty strings gets no header. DataTable column
                        // lookup falls back to a case-insensitive match, so Assetid and AssetID
                        // reach the same column.
                        if ((!(lastasset == dr["Assetid"].ToString() && lastsource == dr["Sourcename"].ToString())))
                        {
                            // Resetting to 0 at each header makes the first row of every group
                            // carry the even class.
                            Counteritem = 0;
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12739, 73, true });
                            __w.Write("\r\n          <div class=\"eventheader\">\r\n            <a class=\"popup\" rel=" +
                                    "\"");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12812, 17, false });
                            __w.Write(dr["AssetID"]);
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12829, 27, true });
                            __w.Write("\" href=\"asset.aspx?AssetID=");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12856, 17, false });
                            __w.Write(dr["AssetID"]);
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12873, 2, true });
                            __w.Write("\">");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12875, 19, false });
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["AssetName"]));
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12894, 7, true });
                            __w.Write("</a> - ");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12901, 54, false });
                            // The source name goes through GARTATRO.General.FixSourcename and is
                            // then HTML-encoded for the header text.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.FixSourcename(dr["Sourcename"].ToString())));
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12955, 30, true });
                            __w.Write("\r\n          </div>\r\n          ");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12985, 5, false });
                        }
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 12990, 24, true });
                        __w.Write("\r\n          <div class=\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13014, 20, false });
                        // Rows with an even Counteritem get the class even, and odd ones get an
                        // empty class attribute. Within a group the rows therefore alternate even,
                        // empty, even, starting over after each header.
                        if (((Counteritem % 2) == 0))
                        {
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13034, 4, true });
                            __w.Write("even");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13038, 7, false });
                        }
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13045, 101, true });
                        __w.Write("\">\r\n            <div style=\"float:left;width:12px;padding-top:3px;margin-left:4px;" +
                                "\"><img src=\"images/");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13146, 42, false });
                        // The icon file name comes from GARTATRO.General.getEventIcon, given the
                        // Eventtype value, and is appended to the images/ path.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.getEventIcon(dr["Eventtype"])));
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13188, 121, true });
                        __w.Write("\" width=\"10\" height=\"10\"/></div>\r\n            <div style=\"float:left;" +
                                "border-right:1px dotted #999999;padding-right:4px;\">");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13309, 81, false });
                        // TimeGenerated is cast to DateTime, so a DBNull or non-date value throws
                        // here. The format string comes from
                        // GARTATRO.User.Current().DateFormatTime.
                        __w.Write(((System.DateTime)(dr["TimeGenerated"])).ToString(GARTATRO.User.Current().DateFormatTime));
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13390, 112, true });
                        __w.Write("</div>\r\n            <div style=\"float:left;border-right:1px dotted #9999" +
                                "99;padding-left:4px;padding-right:4px;\">");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13502, 20, false });
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["eventcode"]));
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13522, 139, true });
                        __w.Write("</div>\r\n            <div style=\"float:none;text-overflow:ellipsis;ove" +
                                "rflow:hidden;white-space:nowrap;height:18px;padding-left:4px;\" title=\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13661, 17, false });
                        // The message is written twice, HTML-encoded both times: once as the title
                        // attribute and once as the text. The full text stays available as a
                        // tooltip when the CSS ellipsis cuts the visible line.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Message"]));
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13678, 2, true });
                        __w.Write("\">");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13680, 17, false });
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Message"]));
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13697, 31, true });
                        __w.Write("</div>           \r\n            ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13728, 93, false });
                        // The counter and the previous asset and source are updated after the row
                        // is written, so the comparison at the top of the next iteration sees this
                        // row's values.
                        Counteritem++;
                        lastasset = dr["AssetID"].ToString();
                        lastsource = dr["Sourcename"].ToString();
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13821, 22, true });
                        __w.Write("\r\n        </div>\r\n    ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13843, 6, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13849, 54, true });
                    // Closes the scrolling div opened before the loop.
                    __w.Write("\r\n\r\n\r\n    </div>\r\n    \r\n    \r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13903, 12, false });
                }
                else
                {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 13915, 106, true });
                        // Written when result has no rows. The scrolling div is not opened in this
                        // branch.
                        __w.Write("\r\n    <div class=\"Widget_noresults\" style=\"padding:8px;\">\r\n        <p>No" +
                                " events found!!!</p>\r\n    </div>\r\n");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 14021, 7, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 14028, 10, true });
                // Closes the dragbox-content div opened at the start of this method, after either
                // branch.
                __w.Write("\r\n</div>\r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 14038, 7, false });
            }
            }
        }
        
        /// <summary>
        /// Sets page-wide options, then adds the form as the page's only parsed child, so
        /// __Render__control1 reaches it as Controls[0]. Finally it installs that method as the
        /// page's render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(widgets_eventfilter_aspx __ctrl) {
            // The response is sent with UTF-8 encoding.
            __ctrl.ResponseEncoding = "utf-8";
            // With view state disabled, the page writes no view state for itself or its children,
            // so anything not set again on each request is not carried across posts.
            __ctrl.EnableViewState = false;
            // Event validation is turned off, so postbacks are not checked against the event
            // references this page registered while rendering.
            __ctrl.EnableEventValidation = false;
            // InitializeCulture runs before any control is built.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __ctrl1 = this.__BuildControlWidgetForm();
            __parser.AddParsedSubObject(__ctrl1);
            // From here on the page's own rendering goes through __Render__control1. That method
            // must render Controls[0] itself, or the form would be left out.
            __ctrl.SetRenderMethodDelegate(new RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Sends no-cache headers, then writes the client script with TabControlID spliced into its
        /// selectors and variable names and the three option lists embedded. It ends by rendering
        /// the form as Controls[0].
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            object[] p = new object[5];
            p[0]=__w;
            p[1]="/Widgets/EventFilter.aspx";
            p[2]=335;
            p[3]=119;
            p[4]=false;
            __PageInspector_BeginRenderTracing(p);
            base.Response.CacheControl = "no-cache";
            base.Response.AddHeader("Pragma", "no-cache");
            base.Response.Expires = -1;
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 454, 103, true });
            // The script runs on document ready. It writes the widget title into the element whose
            // id is WTitle plus TabControlID, looked up in window.top.document, so the title shows
            // in the top window's document, not in this one.
            __w.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    \r\n\r\n          $(document).ready(function() {\r\n\r\n    $('#WTitle");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 557, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 575, 31, true });
            __w.Write("\', window.top.document).text(\" ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 606, 11, false });
            // title is HTML-encoded before being placed inside the quoted script string.
            __w.Write(System.Web.HttpUtility.HtmlEncode(title));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 617, 19, true });
            // The client row counter is a variable named teller followed by TabControlID, such as
            // teller7 for a TabControlID of 7. It starts as the number of rows in the matching
            // filter table minus one.
            __w.Write("\");\r\n    var teller");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 636, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 654, 19, true });
            __w.Write(" =  $(\"#filtertable");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 673, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 691, 74, true });
            // Each handler is first removed with off and then bound again with on for the same
            // event and selector. Running this script again in the same document therefore leaves
            // one handler, not several.
            __w.Write(" tr\").length - 1;    \r\n     \r\n\r\n   $(document).off(\"change\", \"#filtertable");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 765, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 783, 63, true });
            // A delegated change handler is bound to the selector lists inside the filter table.
            // Its body continues in the resource piece written next.
            __w.Write(" select.selector\");\r\n    $(document).on(\"change\", \"#filtertable");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 846, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 864, 729, true });
            // Writes 729 characters from resource offset 1261. 1261 plus 729 gives 1990, where the
            // next resource piece starts after the log file options.
            this.WriteUTF8ResourceString(__w, 1261, 729, true);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 1593, 44, false });
            // ntlogfiles rows are written as option elements, with LogfileID as the value and
            // Logfile as the label, into the script text between two resource pieces. The same
            // columns feed the per-row lists in __RenderWidgetForm.
            foreach (System.Data.DataRow dr in ntlogfiles.Rows)
            {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 1637, 15, true });
                __w.Write("<option value=\'");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 1652, 20, false });
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["LogfileID"]));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 1672, 3, true });
                __w.Write("\' >");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 1675, 18, false });
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Logfile"]));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 1693, 9, true });
                __w.Write("</option>");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 1702, 6, false });
            }
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 1708, 268, true });
            // Writes 268 characters from offset 1990, ending at 2258, where the next piece starts.
            this.WriteUTF8ResourceString(__w, 1990, 268, true);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 1976, 41, false });
            // sources options use SourcenameID and Sourcename, matching the server-rendered list
            // for selector 5.
            foreach (System.Data.DataRow dr in sources.Rows)
            {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2017, 15, true });
                __w.Write("<option value=\'");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2032, 23, false });
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["SourcenameID"]));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2055, 3, true });
                __w.Write("\' >");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2058, 21, false });
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Sourcename"]));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2079, 9, true });
                __w.Write("</option>");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2088, 6, false });
            }
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2094, 299, true });
            // Writes 299 characters from offset 2258, ending at 2557.
            this.WriteUTF8ResourceString(__w, 2258, 299, true);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2393, 45, false });
            // domainroles options use Domainrole as the value and Domainrolename as the label,
            // matching the list for selector 9.
            foreach (System.Data.DataRow dr in domainroles.Rows)
            {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2438, 15, true });
                __w.Write("<option value=\'");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2453, 21, false });
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Domainrole"]));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2474, 3, true });
                __w.Write("\' >");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2477, 25, false });
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Domainrolename"]));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2502, 9, true });
                __w.Write("</option>");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2511, 6, false });
            }
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2517, 399, true });
            // Writes the last resource piece, 399 characters from offset 2557. The text written
            // after it binds the delete handler.
            this.WriteUTF8ResourceString(__w, 2557, 399, true);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2916, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 2934, 72, true });
            // The delete link's click is handled with off and then on, delegated from the
            // document, so rows added later by the add handler are covered too.
            __w.Write(" a.table-action-deletelink\");\r\n    $(document).on(\"click\", \"#filtertable");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3006, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3024, 213, true });
            // The handler cancels the link's navigation and removes the row containing the link.
            // The counter is not decremented, so names keep rising and gaps can appear: if the
            // counter stands at 3 and row 2 is deleted, the next added row is still numbered 4.
            __w.Write(" a.table-action-deletelink\",function (event) {\r\n        event.preventDefault();\r\n\r\n " +
                    "      \r\n        $(this).closest(\"tr\").remove();\r\n\r\n    });\r\n\r\n\r\n\r\n    \r\n\r\n\r\n " +
                    "   //ADD\r\n\r\n    $(document).off(\"click\", \"#Addfilter");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3237, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3255, 44, true });
            // The add handler is bound to the Addfilter link with the same TabControlID suffix as
            // the link written in the form.
            __w.Write("\");\r\n    $(document).on(\"click\", \"#Addfilter");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3299, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3317, 91, true });
            // On click the handler cancels navigation and increments the counter. It then clones
            // the filter table's row with class dummy, removes that class from the clone, and
            // names the clone's fields from the counter.
            __w.Write("\", function (event) {\r\n        event.preventDefault();\r\n        var table = $(\"#filterta" +
                    "ble");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3408, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3426, 19, true });
            __w.Write("\");\r\n        teller");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3445, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3463, 43, true });
            __w.Write("++;\r\n\r\n        var newrow = $(\"#filtertable");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3506, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3524, 160, true });
            // The clone's selector list becomes selec plus the counter value, the pattern the
            // server uses for existing rows; a counter of 4 gives selec4.
            __w.Write(" tr.dummy\").clone();\r\n        //adjust ids and classes\r\n        newrow.removeClass(\"dummy\");\r\n        $(\"select.selector\", newrow).attr(\"name\", \"selec\" + teller");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3684, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3702, 69, true });
            // The operator list is renamed oper plus the counter.
            __w.Write(");\r\n        $(\"select.operator\", newrow).attr(\"name\", \"oper\" + teller");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3771, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3789, 68, true });
            // Only an input with class filter is renamed filter plus the counter. A select with
            // class filter in the clone would not match input.filter.
            __w.Write(");\r\n        $(\"input.filter\", newrow).attr(\"name\", \"filter\" + teller");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3857, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 3875, 135, true });
            // After appending the row, the handler writes the counter into the value attribute of
            // #nrFilters in the same form. After additions it holds the highest number assigned,
            // which can exceed the number of rows left once rows are deleted.
            __w.Write(");\r\n\r\n        table.append(newrow);\r\n\r\n\r\n        //set #rows\r\n\r\n        $(this)" +
                    ".closest(\"form\").find(\"#nrFilters\").attr(\"value\", teller");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 4010, 18, false });
            __w.Write(this.TabControlID);
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/EventFilter.aspx", 4028, 43, true });
            __w.Write(");\r\n\r\n    });\r\n          });\r\n\r\n</script>\r\n");
            __PageInspector_EndRenderTracing(new object[] { __w });
            // Renders the form, Controls[0] of the page, after the script. Without this call the
            // form and everything __RenderWidgetForm writes would be missing from the output.
            parameterContainer.Controls[0].RenderControl(__w);
        }
        
        /// <summary>
        /// Runs when request processing starts. The base call comes first, then the string resource
        /// is attached, then the control tree is built, then the file dependencies are registered,
        /// and finally input validation is switched on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base setup runs before anything else so the page's own initialisation is in
            // place before the tree is built.
            base.FrameworkInitialize();
            // Points the page at the resource read in the constructor, starting at offset 0. Every
            // WriteUTF8ResourceString offset in the render methods is counted from here.
            this.SetStringResourcePointer(global::ASP.widgets_eventfilter_aspx.__stringResource, 0);
            // Builds the form and its six children and installs the page render delegate, so
            // Controls[0] exists before any rendering.
            this.__BuildControlTree(this);
            // Registers the two wrapped dependency paths from the constructor on this instance.
            this.AddWrappedFileDependencies(global::ASP.widgets_eventfilter_aspx.__fileDependencies);
            // ValidateInput marks the form, query string and cookie collections for request
            // validation, which takes place when those collections are read later in the request.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed number for this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1702057265;
        }
        
        /// <summary>
        /// Hands the request to the base page processing, which calls FrameworkInitialize and then
        /// runs the control lifecycle and rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }

        /// <summary>
        /// The three helper methods are looked up when the type is initialised. Any of them may be
        /// null, and each wrapper checks for null before invoking.
        /// </summary>
        private static readonly System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = ASP.widgets_eventfilter_aspx.__PageInspector_LoadHelper("SetTraceData");
        private static readonly System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = ASP.widgets_eventfilter_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        private static readonly System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = ASP.widgets_eventfilter_aspx.__PageInspector_LoadHelper("EndRenderTracing");
    }
}
