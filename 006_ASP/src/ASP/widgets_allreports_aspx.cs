/*
 * Serves the ~/Widgets/AllReports.aspx page on top of Widgets_AllReports. The constructor reads a
 * string resource and file dependencies into static fields on first construction.
 * FrameworkInitialize then points each instance at that resource, builds a control tree with one
 * form holding one save button, and registers the dependencies. At render time the page delegate
 * __Render__control1 writes no-cache headers, a search script, a scrolling table of report links
 * read from the reports DataTable and an optional config link. Between the script and the search
 * box it renders the form, whose own delegate __RenderWidgetForm writes the height and "empty"
 * markup before rendering the button. Around every chunk of output sit Begin/End tracing calls,
 * which do nothing unless the PageInspector TraceHelpers type and its methods were found.
 */
using System;

namespace ASP {
    
    ///<summary>
    ///widgets_allreports_aspx 的类。
    ///</summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_allreports_aspx : global::Widgets_AllReports, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by every instance; it is set to true at the end of the constructor's
        /// setup block, so later constructions skip reading the resource and dependencies.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Resource handle returned by ReadStringResource; FrameworkInitialize hands it to
        /// SetStringResourcePointer so each WriteUTF8ResourceString call can copy static markup out
        /// of it by offset and length.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped form of the .aspx path and its code file path; every instance adds it to itself
        /// in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_allreports_aspx() {
            // Set on every instance, unlike the static setup below, because the path belongs to
            // the page object rather than the type.
            AppRelativeVirtualPath = "~/Widgets/AllReports.aspx";
            if ((@__initialized == false)) {
                @__stringResource = ReadStringResource();
                string[] @__dependencies = new string[2];
                @__dependencies[0] = "~/Widgets/AllReports.aspx";
                @__dependencies[1] = "~/Widgets/AllReports.aspx.cs";
                // The wrapped dependencies are computed once and reused by every later instance
                // through the static field.
                @__fileDependencies = GetWrappedFileDependencies(@__dependencies);
                @__initialized = true;
            }
            // HttpServerUtility.ScriptTimeout is in seconds, so 30,000,000 seconds is about 347
            // days (30,000,000 / 86,400 ≈ 347.2); it is assigned again on every construction.
            Server.ScriptTimeout = 30000000;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlsave() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.save = @__ctrl;
            // The stylesheet skin is applied before CssClass and ID are set, so these explicit
            // values override any matching skin values.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "widgetssavebutton";
            @__ctrl.ID = "save";
            // Slot 1 stays null here; the render tracing calls put the page path in that slot. The
            // numbers are passed through unchanged, and only the tracing helper reads them.
            Object[] parameters = new Object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 2933;
            parameters[3] = 67;
            parameters[4] = false;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Resolves a static tracing method by name. GetType is called with throwOnError false, so
        /// a missing tracing assembly gives null instead of an exception. GetMethod also gives null
        /// when no method has that name.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type type;
            type = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // If pageinspector is loaded
            if ((type != null)) {
                // Get helper method by name and return it
                return type.GetMethod(helperName);
            }
            // A null result leaves the matching static MethodInfo field null, and the wrapper that
            // uses it then skips its call.
            return null;
        }

        private void __PageInspector_SetTraceData(Object[] parameters) {
            // Invoke gets a null target, which only works for a static method; when the helper was
            // not found, the parameters array is built and then dropped.
            if (__PageInspector_SetTraceDataMethod != null) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        private void __PageInspector_BeginRenderTracing(Object[] parameters) {
            // Opens a tracing span for the writer in parameters[0]. This runs right before each
            // block of output in the render methods.
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private void __PageInspector_EndRenderTracing(Object[] parameters) {
            // Closes a tracing span; here the array holds only the writer.
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // The form is stored in the WidgetForm field before its children are added, so the
            // field is already set when __BuildControlsave runs.
            this.WidgetForm = @__ctrl;
            @__ctrl.ID = "WidgetForm";
            @__ctrl.Target = "frmwidget";
            // With SubmitDisabledControls set, ASP.NET emits script that re-enables disabled
            // inputs before submit so their values are posted with the form.
            @__ctrl.SubmitDisabledControls = true;
            System.Web.UI.WebControls.Button @__ctrl1;
            @__ctrl1 = this.__BuildControlsave();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The save button is the first child the form gets, so it is Controls[0] in
            // __RenderWidgetForm.
            @__parser.AddParsedSubObject(@__ctrl1);
            // Once a render delegate is set, the form no longer renders its children itself;
            // __RenderWidgetForm has to render the button explicitly.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderWidgetForm));
            Object[] parameters = new Object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1915;
            parameters[3] = 86;
            parameters[4] = false;
            __PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form body in a fixed order: a resource span, the encoded height, another
        /// resource span, an optional checked attribute, the closing label and table markup, the
        /// save button and the closing div. Each write has Begin tracing before it and End tracing
        /// after it. The method starts with an End call and returns after a Begin call.
        /// </summary>
        private void __RenderWidgetForm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            Object[] endParameters = new Object[1];
            endParameters[0] = __w;
            __PageInspector_EndRenderTracing(endParameters);
            Object[] parameters = new Object[5];
            parameters[0] = __w;
            parameters[1] = "/Widgets/AllReports.aspx";
            parameters[2] = 2001;
            parameters[3] = 403;
            parameters[4] = true;
            __PageInspector_BeginRenderTracing(parameters);
            // Copies 403 bytes of static markup from offset 15058 in the string resource; the
            // final true argument marks the span as ASCII-only.
            this.WriteUTF8ResourceString(__w, 15058, 403, true);
            Object[] endParameters1 = new Object[1];
            endParameters1[0] = __w;
            __PageInspector_EndRenderTracing(endParameters1);
            Object[] parameters1 = new Object[5];
            parameters1[0] = __w;
            parameters1[1] = "/Widgets/AllReports.aspx";
            parameters1[2] = 2404;
            parameters1[3] = 13;
            parameters1[4] = false;
            __PageInspector_BeginRenderTracing(parameters1);
            // height is boxed to object here, so the HtmlEncode(object) overload is used; the same
            // value sets the scroll div height in __Render__control1.
            __w.Write(System.Web.HttpUtility.HtmlEncode((object)height));
            Object[] endParameters2 = new Object[1];
            endParameters2[0] = __w;
            __PageInspector_EndRenderTracing(endParameters2);
            Object[] parameters2 = new Object[5];
            parameters2[0] = __w;
            parameters2[1] = "/Widgets/AllReports.aspx";
            parameters2[2] = 2417;
            parameters2[3] = 331;
            parameters2[4] = true;
            __PageInspector_BeginRenderTracing(parameters2);
            this.WriteUTF8ResourceString(__w, 15461, 331, true);
            Object[] endParameters3 = new Object[1];
            endParameters3[0] = __w;
            __PageInspector_EndRenderTracing(endParameters3);
            Object[] parameters3 = new Object[5];
            parameters3[0] = __w;
            parameters3[1] = "/Widgets/AllReports.aspx";
            parameters3[2] = 2748;
            parameters3[3] = 17;
            parameters3[4] = false;
            __PageInspector_BeginRenderTracing(parameters3);
            // empty comes from the base class. When it is true, the checked attribute is written
            // inside the still-open input tag; when it is false, nothing is added and the tag
            // closes the same way.
            if (empty) {
                Object[] endParameters4 = new Object[1];
                endParameters4[0] = __w;
                __PageInspector_EndRenderTracing(endParameters4);
                Object[] parameters4 = new Object[5];
                parameters4[0] = __w;
                parameters4[1] = "/Widgets/AllReports.aspx";
                parameters4[2] = 2765;
                parameters4[3] = 19;
                parameters4[4] = true;
                __PageInspector_BeginRenderTracing(parameters4);
                __w.Write(" checked=\"checked\" ");
                Object[] endParameters5 = new Object[1];
                endParameters5[0] = __w;
                __PageInspector_EndRenderTracing(endParameters5);
                Object[] parameters5 = new Object[5];
                parameters5[0] = __w;
                parameters5[1] = "/Widgets/AllReports.aspx";
                parameters5[2] = 2784;
                parameters5[3] = 7;
                parameters5[4] = false;
                __PageInspector_BeginRenderTracing(parameters5);
            }
            Object[] endParameters6 = new Object[1];
            endParameters6[0] = __w;
            __PageInspector_EndRenderTracing(endParameters6);
            Object[] parameters6 = new Object[5];
            parameters6[0] = __w;
            parameters6[1] = "/Widgets/AllReports.aspx";
            parameters6[2] = 2791;
            parameters6[3] = 142;
            parameters6[4] = true;
            __PageInspector_BeginRenderTracing(parameters6);
            // The input is closed here, after the optional attribute, so the attribute always ends
            // up inside the tag, followed by the label text and the closing cell, row and table.
            __w.Write("/>&nbsp;Display empty reports</label>\r\n                    </td>\r\n" +
                    "                </tr>\r\n            </table>\r\n            <br/>\r\n       " +
                    "     ");
            Object[] endParameters7 = new Object[1];
            endParameters7[0] = __w;
            __PageInspector_EndRenderTracing(endParameters7);
            // Controls[0] is the save button added in __BuildControlWidgetForm; it renders after
            // the table and before the closing div.
            parameterContainer.Controls[0].RenderControl(__w);
            Object[] parameters7 = new Object[5];
            parameters7[0] = __w;
            parameters7[1] = "/Widgets/AllReports.aspx";
            parameters7[2] = 3000;
            parameters7[3] = 22;
            parameters7[4] = true;
            __PageInspector_BeginRenderTracing(parameters7);
            __w.Write("\r\n        </div>\r\n    ");
            Object[] endParameters8 = new Object[1];
            endParameters8[0] = __w;
            __PageInspector_EndRenderTracing(endParameters8);
            Object[] parameters8 = new Object[5];
            parameters8[0] = __w;
            parameters8[1] = "/Widgets/AllReports.aspx";
            parameters8[2] = 3022;
            parameters8[3] = 7;
            parameters8[4] = false;
            __PageInspector_BeginRenderTracing(parameters8);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(widgets_allreports_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
            // UTF-8 response encoding matches the WriteUTF8ResourceString calls, which copy their
            // markup bytes straight from the resource.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.__BuildControlWidgetForm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // As the page's first parsed child, the form is Controls[0] in __Render__control1.
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole widget in order: cache headers, a script block, the form, the search
        /// input table, a scrolling div with one row per report, an optional config link, and a
        /// closing div. Every element id gets TabControlID appended, so each TabControlID value
        /// yields its own search box and table ids.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            Object[] parameters = new Object[5];
            parameters[0] = __w;
            parameters[1] = "/Widgets/AllReports.aspx";
            parameters[2] = 386;
            parameters[3] = 119;
            parameters[4] = false;
            __PageInspector_BeginRenderTracing(parameters);
            // These headers are set during rendering, so they follow the same path as the markup.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            // Response.Expires is in minutes, so -1 marks the response as already expired.
            Response.Expires = -1;
            Object[] endParameters = new Object[1];
            endParameters[0] = __w;
            __PageInspector_EndRenderTracing(endParameters);
            Object[] parameters1 = new Object[5];
            parameters1[0] = __w;
            parameters1[1] = "/Widgets/AllReports.aspx";
            parameters1[2] = 505;
            parameters1[3] = 120;
            parameters1[4] = true;
            __PageInspector_BeginRenderTracing(parameters1);
            // The keyup handler is removed with off before it is attached with on, using the same
            // delegated selector, so reloading the widget into the same document leaves one
            // handler instead of stacking another.
            __w.Write("\r\n<script type=\"text/javascript\">\r\n\r\n    $(document).ready(function() {\r\n  " +
                    "  \r\n    $(document).off(\'keyup\', \'#searchReport");
            Object[] endParameters1 = new Object[1];
            endParameters1[0] = __w;
            __PageInspector_EndRenderTracing(endParameters1);
            Object[] parameters2 = new Object[5];
            parameters2[0] = __w;
            parameters2[1] = "/Widgets/AllReports.aspx";
            parameters2[2] = 625;
            parameters2[3] = 19;
            parameters2[4] = false;
            __PageInspector_BeginRenderTracing(parameters2);
            // TabControlID is written raw, not encoded, because it completes a selector inside a
            // JavaScript string literal.
            __w.Write(TabControlID);
            Object[] endParameters2 = new Object[1];
            endParameters2[0] = __w;
            __PageInspector_EndRenderTracing(endParameters2);
            Object[] parameters3 = new Object[5];
            parameters3[0] = __w;
            parameters3[1] = "/Widgets/AllReports.aspx";
            parameters3[2] = 644;
            parameters3[3] = 51;
            parameters3[4] = true;
            __PageInspector_BeginRenderTracing(parameters3);
            __w.Write("\');\r\n        $(document).on(\'keyup\', \'#searchReport");
            Object[] endParameters3 = new Object[1];
            endParameters3[0] = __w;
            __PageInspector_EndRenderTracing(endParameters3);
            Object[] parameters4 = new Object[5];
            parameters4[0] = __w;
            parameters4[1] = "/Widgets/AllReports.aspx";
            parameters4[2] = 695;
            parameters4[3] = 19;
            parameters4[4] = false;
            __PageInspector_BeginRenderTracing(parameters4);
            __w.Write(TabControlID);
            Object[] endParameters4 = new Object[1];
            endParameters4[0] = __w;
            __PageInspector_EndRenderTracing(endParameters4);
            Object[] parameters5 = new Object[5];
            parameters5[0] = __w;
            parameters5[1] = "/Widgets/AllReports.aspx";
            parameters5[2] = 714;
            parameters5[3] = 394;
            parameters5[4] = true;
            __PageInspector_BeginRenderTracing(parameters5);
            // Copies 394 bytes of script from offset 15792 in the resource, continuing the handler
            // body between the two TabControlID writes.
            this.WriteUTF8ResourceString(__w, 15792, 394, true);
            Object[] endParameters5 = new Object[1];
            endParameters5[0] = __w;
            __PageInspector_EndRenderTracing(endParameters5);
            Object[] parameters6 = new Object[5];
            parameters6[0] = __w;
            parameters6[1] = "/Widgets/AllReports.aspx";
            parameters6[2] = 1108;
            parameters6[3] = 19;
            parameters6[4] = false;
            __PageInspector_BeginRenderTracing(parameters6);
            __w.Write(TabControlID);
            Object[] endParameters6 = new Object[1];
            endParameters6[0] = __w;
            __PageInspector_EndRenderTracing(endParameters6);
            Object[] parameters7 = new Object[5];
            parameters7[0] = __w;
            parameters7[1] = "/Widgets/AllReports.aspx";
            parameters7[2] = 1127;
            parameters7[3] = 115;
            parameters7[4] = true;
            __PageInspector_BeginRenderTracing(parameters7);
            // Closes the handler and the ready callback text. The Chrome branch runs only when the
            // lowercased user agent contains "chrome", and it targets the reports table with the
            // same TabControlID suffix.
            __w.Write("); }, 500);\r\n        \r\n        });\r\n         if(/chrome/.test(navigator.user" +
                    "Agent.toLowerCase())) $(\'#widgetReports");
            Object[] endParameters7 = new Object[1];
            endParameters7[0] = __w;
            __PageInspector_EndRenderTracing(endParameters7);
            Object[] parameters8 = new Object[5];
            parameters8[0] = __w;
            parameters8[1] = "/Widgets/AllReports.aspx";
            parameters8[2] = 1242;
            parameters8[3] = 19;
            parameters8[4] = false;
            __PageInspector_BeginRenderTracing(parameters8);
            __w.Write(TabControlID);
            Object[] endParameters8 = new Object[1];
            endParameters8[0] = __w;
            __PageInspector_EndRenderTracing(endParameters8);
            Object[] parameters9 = new Object[5];
            parameters9[0] = __w;
            parameters9[1] = "/Widgets/AllReports.aspx";
            parameters9[2] = 1261;
            parameters9[3] = 654;
            parameters9[4] = true;
            __PageInspector_BeginRenderTracing(parameters9);
            // Copies 654 bytes of markup from offset 16186; the form is rendered right after this
            // span.
            this.WriteUTF8ResourceString(__w, 16186, 654, true);
            Object[] endParameters9 = new Object[1];
            endParameters9[0] = __w;
            __PageInspector_EndRenderTracing(endParameters9);
            // Controls[0] is the form added in __BuildControlTree; it renders through
            // __RenderWidgetForm at this point in the output.
            parameterContainer.Controls[0].RenderControl(__w);
            Object[] parameters10 = new Object[5];
            parameters10[0] = __w;
            parameters10[1] = "/Widgets/AllReports.aspx";
            parameters10[2] = 3029;
            parameters10[3] = 203;
            parameters10[4] = true;
            __PageInspector_BeginRenderTracing(parameters10);
            __w.Write("\r\n    <table width=100%>\r\n        <tr>\r\n            <td style=\"widt" +
                    "h: 50px;\"><label for=\"searchReport\">Search:</label></td>\r\n            <td><inpu" +
                    "t type=\"text\" class=\"searchReportWidget\" id=\"searchReport");
            Object[] endParameters10 = new Object[1];
            endParameters10[0] = __w;
            __PageInspector_EndRenderTracing(endParameters10);
            Object[] parameters11 = new Object[5];
            parameters11[0] = __w;
            parameters11[1] = "/Widgets/AllReports.aspx";
            parameters11[2] = 3232;
            parameters11[3] = 19;
            parameters11[4] = false;
            __PageInspector_BeginRenderTracing(parameters11);
            __w.Write(TabControlID);
            Object[] endParameters11 = new Object[1];
            endParameters11[0] = __w;
            __PageInspector_EndRenderTracing(endParameters11);
            Object[] parameters12 = new Object[5];
            parameters12[0] = __w;
            parameters12[1] = "/Widgets/AllReports.aspx";
            parameters12[2] = 3251;
            parameters12[3] = 7;
            parameters12[4] = true;
            __PageInspector_BeginRenderTracing(parameters12);
            // TabControlID goes into both the id and the rel attribute of the search input.
            __w.Write("\" rel=\"");
            Object[] endParameters12 = new Object[1];
            endParameters12[0] = __w;
            __PageInspector_EndRenderTracing(endParameters12);
            Object[] parameters13 = new Object[5];
            parameters13[0] = __w;
            parameters13[1] = "/Widgets/AllReports.aspx";
            parameters13[2] = 3258;
            parameters13[3] = 19;
            parameters13[4] = false;
            __PageInspector_BeginRenderTracing(parameters13);
            __w.Write(TabControlID);
            Object[] endParameters13 = new Object[1];
            endParameters13[0] = __w;
            __PageInspector_EndRenderTracing(endParameters13);
            Object[] parameters14 = new Object[5];
            parameters14[0] = __w;
            parameters14[1] = "/Widgets/AllReports.aspx";
            parameters14[2] = 3277;
            parameters14[3] = 103;
            parameters14[4] = true;
            __PageInspector_BeginRenderTracing(parameters14);
            __w.Write("\" style=\"width: 80%;\"/></td>\r\n        </tr>\r\n    </table>\r\n    <div style=\"" +
                    "overflow-y: scroll; height: ");
            Object[] endParameters13b = new Object[1];
            endParameters13b[0] = __w;
            __PageInspector_EndRenderTracing(endParameters13b);
            Object[] parameters15 = new Object[5];
            parameters15[0] = __w;
            parameters15[1] = "/Widgets/AllReports.aspx";
            parameters15[2] = 3380;
            parameters15[3] = 13;
            parameters15[4] = false;
            __PageInspector_BeginRenderTracing(parameters15);
            // Sets the pixel height of the scrolling div; for example, a height of 300 produces
            // "height: 300px;".
            __w.Write(System.Web.HttpUtility.HtmlEncode(height));
            Object[] endParameters14 = new Object[1];
            endParameters14[0] = __w;
            __PageInspector_EndRenderTracing(endParameters14);
            Object[] parameters16 = new Object[5];
            parameters16[0] = __w;
            parameters16[1] = "/Widgets/AllReports.aspx";
            parameters16[2] = 3393;
            parameters16[3] = 61;
            parameters16[4] = true;
            __PageInspector_BeginRenderTracing(parameters16);
            __w.Write("px;\">\r\n        <table  class=\"widget2table\" id=\"widgetReports");
            Object[] endParameters15 = new Object[1];
            endParameters15[0] = __w;
            __PageInspector_EndRenderTracing(endParameters15);
            Object[] parameters17 = new Object[5];
            parameters17[0] = __w;
            parameters17[1] = "/Widgets/AllReports.aspx";
            parameters17[2] = 3454;
            parameters17[3] = 19;
            parameters17[4] = false;
            __PageInspector_BeginRenderTracing(parameters17);
            __w.Write(TabControlID);
            Object[] endParameters16 = new Object[1];
            endParameters16[0] = __w;
            __PageInspector_EndRenderTracing(endParameters16);
            Object[] parameters18 = new Object[5];
            parameters18[0] = __w;
            parameters18[1] = "/Widgets/AllReports.aspx";
            parameters18[2] = 3473;
            parameters18[3] = 114;
            parameters18[4] = true;
            __PageInspector_BeginRenderTracing(parameters18);
            __w.Write("\" style=\"width: 100%; *width: 90%;\" border=\"0\" cellpadding=\"0\" cellspacing=" +
                    "\"0\">\r\n            <tbody>\r\n            ");
            Object[] endParameters17 = new Object[1];
            endParameters17[0] = __w;
            __PageInspector_EndRenderTracing(endParameters17);
            Object[] parameters19 = new Object[5];
            parameters19[0] = __w;
            parameters19[1] = "/Widgets/AllReports.aspx";
            parameters19[2] = 3587;
            parameters19[3] = 59;
            parameters19[4] = false;
            __PageInspector_BeginRenderTracing(parameters19);
            // Writes one table row per DataRow in reports. With an empty table, tbody stays empty.
            // reports has to be assigned before rendering, because a null table throws here.
            foreach (System.Data.DataRow dr in this.reports.Rows) {
                Object[] endParameters18 = new Object[1];
                endParameters18[0] = __w;
                __PageInspector_EndRenderTracing(endParameters18);
                Object[] parameters20 = new Object[5];
                parameters20[0] = __w;
                parameters20[1] = "/Widgets/AllReports.aspx";
                parameters20[2] = 3646;
                parameters20[3] = 84;
                parameters20[4] = true;
                __PageInspector_BeginRenderTracing(parameters20);
                __w.Write("\r\n                 <tr>\r\n                    <td width=\"15\" align=\"lef" +
                        "t\" ><img src=\"");
                Object[] endParameters19 = new Object[1];
                endParameters19[0] = __w;
                __PageInspector_EndRenderTracing(endParameters19);
                Object[] parameters21 = new Object[5];
                parameters21[0] = __w;
                parameters21[1] = "/Widgets/AllReports.aspx";
                parameters21[2] = 3730;
                parameters21[3] = 25;
                parameters21[4] = false;
                __PageInspector_BeginRenderTracing(parameters21);
                // PathPrefix is put in front of the relative image path; the config link below
                // uses the same prefix.
                __w.Write(GARTATRO.General.PathPrefix());
                Object[] endParameters20 = new Object[1];
                endParameters20[0] = __w;
                __PageInspector_EndRenderTracing(endParameters20);
                Object[] parameters22 = new Object[5];
                parameters22[0] = __w;
                parameters22[1] = "/Widgets/AllReports.aspx";
                parameters22[2] = 3755;
                parameters22[3] = 186;
                parameters22[4] = true;
                __PageInspector_BeginRenderTracing(parameters22);
                __w.Write("images/report_edit.png\" width=\"10\" height=\"10\" hspace=\"2\" /></td>\r" +
                        "\n                    <td align=\"left\" class=\"allreportstd\" style=\"text" +
                        "-overflow: ellipsis; overflow: hidden;\"><a title=\"");
                Object[] endParameters21 = new Object[1];
                endParameters21[0] = __w;
                __PageInspector_EndRenderTracing(endParameters21);
                Object[] parameters23 = new Object[5];
                parameters23[0] = __w;
                parameters23[1] = "/Widgets/AllReports.aspx";
                parameters23[2] = 3941;
                parameters23[3] = 35;
                parameters23[4] = false;
                __PageInspector_BeginRenderTracing(parameters23);
                // The title is HTML-encoded because it sits inside the title attribute.
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["reporttitle"].ToString()));
                Object[] endParameters22 = new Object[1];
                endParameters22[0] = __w;
                __PageInspector_EndRenderTracing(endParameters22);
                Object[] parameters24 = new Object[5];
                parameters24[0] = __w;
                parameters24[1] = "/Widgets/AllReports.aspx";
                parameters24[2] = 3976;
                parameters24[3] = 75;
                parameters24[4] = true;
                __PageInspector_BeginRenderTracing(parameters24);
                __w.Write("\" style=\"text-overflow: \'...\'; white-space: nowrap;\" href=\"report.aspx?d" +
                        "et=");
                Object[] endParameters23 = new Object[1];
                endParameters23[0] = __w;
                __PageInspector_EndRenderTracing(endParameters23);
                Object[] parameters25 = new Object[5];
                parameters25[0] = __w;
                parameters25[1] = "/Widgets/AllReports.aspx";
                parameters25[2] = 4051;
                parameters25[3] = 58;
                parameters25[4] = false;
                __PageInspector_BeginRenderTracing(parameters25);
                // Reportquery is URL-encoded into the det query value; for example, "a b&c"
                // becomes "a+b%26c", so an & in the query cannot split the URL's parameters.
                __w.Write(System.Web.HttpUtility.UrlEncode(dr["Reportquery"].ToString()));
                Object[] endParameters24 = new Object[1];
                endParameters24[0] = __w;
                __PageInspector_EndRenderTracing(endParameters24);
                Object[] parameters26 = new Object[5];
                parameters26[0] = __w;
                parameters26[1] = "/Widgets/AllReports.aspx";
                parameters26[2] = 4109;
                parameters26[3] = 11;
                parameters26[4] = true;
                __PageInspector_BeginRenderTracing(parameters26);
                // "&amp;" is needed because the URL sits inside an HTML attribute. The browser
                // decodes it to "&" before following the link.
                __w.Write("&amp;title=");
                Object[] endParameters25 = new Object[1];
                endParameters25[0] = __w;
                __PageInspector_EndRenderTracing(endParameters25);
                Object[] parameters27 = new Object[5];
                parameters27[0] = __w;
                parameters27[1] = "/Widgets/AllReports.aspx";
                parameters27[2] = 4120;
                parameters27[3] = 58;
                parameters27[4] = false;
                __PageInspector_BeginRenderTracing(parameters27);
                // The same title is URL-encoded for the query string here, after being
                // HTML-encoded for the attribute. It is HTML-encoded again below for the link
                // text: each context gets its own encoding.
                __w.Write(System.Web.HttpUtility.UrlEncode(dr["reporttitle"].ToString()));
                Object[] endParameters26 = new Object[1];
                endParameters26[0] = __w;
                __PageInspector_EndRenderTracing(endParameters26);
                Object[] parameters28 = new Object[5];
                parameters28[0] = __w;
                parameters28[1] = "/Widgets/AllReports.aspx";
                parameters28[2] = 4178;
                parameters28[3] = 2;
                parameters28[4] = true;
                __PageInspector_BeginRenderTracing(parameters28);
                __w.Write("\">");
                Object[] endParameters27 = new Object[1];
                endParameters27[0] = __w;
                __PageInspector_EndRenderTracing(endParameters27);
                Object[] parameters29 = new Object[5];
                parameters29[0] = __w;
                parameters29[1] = "/Widgets/AllReports.aspx";
                parameters29[2] = 4180;
                parameters29[3] = 23;
                parameters29[4] = false;
                __PageInspector_BeginRenderTracing(parameters29);
                // Here the DataRow value is passed as an object rather than through ToString, so
                // the HtmlEncode(object) overload does the conversion.
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["reporttitle"]));
                Object[] endParameters28 = new Object[1];
                endParameters28[0] = __w;
                __PageInspector_EndRenderTracing(endParameters28);
                Object[] parameters30 = new Object[5];
                parameters30[0] = __w;
                parameters30[1] = "/Widgets/AllReports.aspx";
                parameters30[2] = 4203;
                parameters30[3] = 52;
                parameters30[4] = true;
                __PageInspector_BeginRenderTracing(parameters30);
                __w.Write("</a></td>\r\n                   </tr>\r\n               ");
                Object[] endParameters29 = new Object[1];
                endParameters29[0] = __w;
                __PageInspector_EndRenderTracing(endParameters29);
                Object[] parameters31 = new Object[5];
                parameters31[0] = __w;
                parameters31[1] = "/Widgets/AllReports.aspx";
                parameters31[2] = 4255;
                parameters31[3] = 5;
                parameters31[4] = false;
                __PageInspector_BeginRenderTracing(parameters31);
            }
            Object[] endParameters30 = new Object[1];
            endParameters30[0] = __w;
            __PageInspector_EndRenderTracing(endParameters30);
            Object[] parameters32 = new Object[5];
            parameters32[0] = __w;
            parameters32[1] = "/Widgets/AllReports.aspx";
            parameters32[2] = 4260;
            parameters32[3] = 58;
            parameters32[4] = true;
            __PageInspector_BeginRenderTracing(parameters32);
            // Closes the rows, the table and the scrolling div opened before the loop.
            __w.Write("\r\n            </tbody>\r\n        </table>\r\n    </div>\r\n    ");
            Object[] endParameters31 = new Object[1];
            endParameters31[0] = __w;
            __PageInspector_EndRenderTracing(endParameters31);
            Object[] parameters33 = new Object[5];
            parameters33[0] = __w;
            parameters33[1] = "/Widgets/AllReports.aspx";
            parameters33[2] = 4318;
            parameters33[3] = 68;
            parameters33[4] = false;
            __PageInspector_BeginRenderTracing(parameters33);
            // Only users in the EditConfiguration role get the config link; for everyone else this
            // block writes nothing and the closing div follows at once.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration)) {
                Object[] endParameters32 = new Object[1];
                endParameters32[0] = __w;
                __PageInspector_EndRenderTracing(endParameters32);
                Object[] parameters34 = new Object[5];
                parameters34[0] = __w;
                parameters34[1] = "/Widgets/AllReports.aspx";
                parameters34[2] = 4386;
                parameters34[3] = 52;
                parameters34[4] = true;
                __PageInspector_BeginRenderTracing(parameters34);
                __w.Write("<div style=\"float:right; margin-top: 3px;\"><a href=\"");
                Object[] endParameters33 = new Object[1];
                endParameters33[0] = __w;
                __PageInspector_EndRenderTracing(endParameters33);
                Object[] parameters35 = new Object[5];
                parameters35[0] = __w;
                parameters35[1] = "/Widgets/AllReports.aspx";
                parameters35[2] = 4438;
                parameters35[3] = 25;
                parameters35[4] = false;
                __PageInspector_BeginRenderTracing(parameters35);
                __w.Write(GARTATRO.General.PathPrefix());
                Object[] endParameters34 = new Object[1];
                endParameters34[0] = __w;
                __PageInspector_EndRenderTracing(endParameters34);
                Object[] parameters36 = new Object[5];
                parameters36[0] = __w;
                parameters36[1] = "/Widgets/AllReports.aspx";
                parameters36[2] = 4463;
                parameters36[3] = 49;
                parameters36[4] = true;
                __PageInspector_BeginRenderTracing(parameters36);
                // The config link points to report.aspx with det=all, next to the PathPrefix
                // written above.
                __w.Write("report.aspx?det=all\" class=\"sml\">config</a></div>");
                Object[] endParameters35 = new Object[1];
                endParameters35[0] = __w;
                __PageInspector_EndRenderTracing(endParameters35);
                Object[] parameters37 = new Object[5];
                parameters37[0] = __w;
                parameters37[1] = "/Widgets/AllReports.aspx";
                parameters37[2] = 4512;
                parameters37[3] = 7;
                parameters37[4] = false;
                __PageInspector_BeginRenderTracing(parameters37);
            }
            Object[] endParameters36 = new Object[1];
            endParameters36[0] = __w;
            __PageInspector_EndRenderTracing(endParameters36);
            Object[] parameters38 = new Object[5];
            parameters38[0] = __w;
            parameters38[1] = "/Widgets/AllReports.aspx";
            parameters38[2] = 4519;
            parameters38[3] = 8;
            parameters38[4] = true;
            __PageInspector_BeginRenderTracing(parameters38);
            // Closes the outermost div of the widget markup.
            __w.Write("\r\n</div>");
            Object[] endParameters37 = new Object[1];
            endParameters37[0] = __w;
            __PageInspector_EndRenderTracing(endParameters37);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Offset 0 means all later WriteUTF8ResourceString offsets count from the start of the
            // resource.
            SetStringResourcePointer(@__stringResource, 0);
            this.@__BuildControlTree(this);
            AddWrappedFileDependencies(@__fileDependencies);
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 937754157;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        /// <summary>
        /// Static initializers look up each tracing method once for the type. A null field makes
        /// the matching wrapper skip its Invoke on every call.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
