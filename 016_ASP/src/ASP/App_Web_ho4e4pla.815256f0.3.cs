/*
 * Builds and renders the report editor page as a server control tree of head, body, form and an
 * embedded query builder user control, together with inline HTML, CSS and a large client script.
 * The first constructor caches a string resource and a file dependency list in static fields.
 * FrameworkInitialize attaches both to each instance and has __BuildControlTree assemble the tree
 * through the __BuildControl* methods. Their render delegates mix fixed markup with values from
 * the base page, such as reporttitle, prevlink and lastsaved. Every build and render step also
 * reports to three optional tracing methods found by reflection, and those calls do nothing when
 * the helper type cannot be loaded. On the client, Save, Run and Save As validate the title and
 * SQL, set a window flag and ask the query builder to refresh its SQL, and the after-exchange
 * handler then clicks the hidden server button that matches the flag.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    ///editreport_aspx class.
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class editreport_aspx : global::editreport, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor once the string resource and dependency list are loaded;
        /// every later instance sees true and skips that work, reusing the two static fields below.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the object from ReadStringResource; FrameworkInitialize hands it to
        /// SetStringResourcePointer so WriteUTF8ResourceString can write slices of it while the
        /// form renders.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the four page and user-control paths listed in the constructor, added to
        /// each instance by FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Runs once per page instance, but only the first construction reads the resource and
        /// builds the dependency list, because the static flag is checked before that block.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public editreport_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/editreport.aspx";
            // One-time setup shared by all instances; on later constructions only the
            // ScriptTimeout line below runs.
            if ((global::ASP.editreport_aspx.@__initialized == false)) {
                // Read once here; every instance later points at this same object through
                // SetStringResourcePointer.
                global::ASP.editreport_aspx.@__stringResource = this.ReadStringResource();
                // The page file, its code-behind, and the query builder user control with its
                // code-behind; that user control is the one created in
                // __BuildControlQueryBuilder1.
                dependencies = new string[] {
                        "~/editreport.aspx",
                        "~/editreport.aspx.cs",
                        "~/QueryBuilderReport.ascx",
                        "~/QueryBuilderReport.ascx.cs"};
                // Wrapped once and shared, so every instance adds the same dependency object in
                // FrameworkInitialize.
                global::ASP.editreport_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set last, after both static fields hold their values.
                global::ASP.editreport_aspx.@__initialized = true;
            }
            // Runs on every construction, not only the first. HttpServerUtility.ScriptTimeout is
            // measured in seconds, so 30,000,000 is roughly 347 days and in effect lets
            // long-running requests on this page continue.
            this.Server.ScriptTimeout = 30000000;
        }

        #pragma warning disable 219

        /// <summary>
        /// Produces the leading literal, which __BuildControlTree adds first so that it renders
        /// before the head.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control2() {
            global::System.Web.UI.LiteralControl @__ctrl;
            // The doctype and the opening html tag are written verbatim; the head control built
            // next supplies the head element itself.
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\"\r\n\"http://www.w" +
                    "3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/" +
                    "1999/xhtml\">\r\n\r\n\r\n\r\n    ");
            // Reports the new control to the tracing helper; this does nothing when the helper
            // method was not found.
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 297, 181, true});
            return @__ctrl;
        }

        /// <summary>
        /// Looks up the tracing helper type by its assembly-qualified name with throwOnError false,
        /// so a missing assembly yields null instead of an exception; returns the named public
        /// method, or null.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
    		global::System.Type helpers = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Visu" +
    				"alStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyT" +
    				"oken=b03f5f7f11d50a3a", false, false);
    		// Without the helper type every MethodInfo field stays null, and each
    		// __PageInspector_* wrapper returns without doing anything.
    		if ((helpers != null)) {
    			return helpers.GetMethod(helperName);
    		}
    		return null;
    	}

        /// <summary>
        /// Invokes the helper as a static method with a null target; the array is passed straight
        /// through as the argument list, so its length and element order have to match the helper's
        /// parameters.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
    		// The field is tested on each call because it stays null whenever the helper could not
    		// be loaded.
    		if ((__PageInspector_SetTraceDataMethod != null)) {
    			__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
    	}

        /// <summary>
        /// Opens a traced span before a write in the render delegates; in __Render__control7 and
        /// __Render__control9 each Begin is followed by an EndRenderTracing on the same writer.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
    		if ((__PageInspector_BeginRenderTracingMethod != null)) {
    			__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
    	}

        /// <summary>
        /// Takes only the writer; like the other wrappers it does nothing when its helper method
        /// was not loaded.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
    		if ((__PageInspector_EndRenderTracingMethod != null)) {
    			__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
    	}

        /// <summary>
        /// Meta tag asking Internet Explorer to render in IE9 emulation mode; it is added to the
        /// head before the charset meta.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlMeta @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlMeta();
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("http-equiv", "X-UA-Compatible");
            @__ctrl.Content = "IE=EmulateIE9";
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 516, 59, false});
            return @__ctrl;
        }

        /// <summary>
        /// Declares the response as UTF-8 HTML, matching the ResponseEncoding set in
        /// __BuildControlTree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlMeta @__BuildControl__control4() {
            global::System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlMeta();
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("http-equiv", "Content-Type");
            @__ctrl.Content = "text/html; charset=utf-8";
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 582, 69, false});
            return @__ctrl;
        }

        /// <summary>
        /// Literal text of the page title, parsed into the HtmlTitle built by
        /// __BuildControl__control5.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control6() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("ReportBuilder | Ralvorix");
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 664, 26, true});
            return @__ctrl;
        }

        /// <summary>
        /// Builds the title element and adds the literal from __BuildControl__control6 as its only
        /// child through IParserAccessor, the same way markup parsing would add it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control5() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            // The title literal is built first and then attached, so the HtmlTitle owns it as a
            // parsed child.
            global::System.Web.UI.LiteralControl @__ctrl1 = this.@__BuildControl__control6();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 657, 41, false});
            return @__ctrl;
        }

        /// <summary>
        /// A PlaceHolder with no child controls whose whole output comes from the render delegate
        /// __Render__control7, so the link and script tags are written at render time with the
        /// current PathPrefix value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.PlaceHolder @__BuildControl__control7() {
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.PlaceHolder();
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control7));
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 704, 722, false});
            return @__ctrl;
        }

        /// <summary>
        /// Writes the favicon links, the jQuery, jQuery UI and site script tags, and the stylesheet
        /// link. Each URL is PathPrefix() followed by a relative path: if PathPrefix returned
        /// "/app/", the first href would become "/app/favicon.ico". The PathPrefix output is
        /// written without encoding.
        /// </summary>
        private void @__Render__control7(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 736, 42, true});
            __w.Write("\r\n        <link rel=\"shortcut icon\" href=\"");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 778, 25, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 803, 57, true});
            __w.Write("favicon.ico\" type=\"image/x-icon\" />\r\n        <link href=\"");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 860, 25, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 885, 95, true});
            __w.Write("images/report.png\" rel=\"icon\" type=\"image/png\" />\r\n        <script type=\"text/" +
                    "javascript\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 980, 25, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 1005, 77, true});
            __w.Write("js/release/jquery.js\"></script>\r\n        <script type=\"text/javascript\" src=\"" +
                    "");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 1082, 25, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 1107, 57, true});
            __w.Write("js/release/jquery-ui.js\"></script>\r\n        <script src=\"");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 1164, 25, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 1189, 22, true});
            // The site script and the stylesheet are requested through .aspx URLs with the
            // HTML-encoded GetWebversion(false) value as the query string, so the URL changes
            // whenever that value changes and browsers fetch fresh copies.
            __w.Write("js/Ralvorix.js.aspx?");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 1211, 29, false});
            // The version string is HTML-encoded because it lands inside a double-quoted src
            // attribute.
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 1240, 89, true});
            __w.Write("\" type=\"text/javascript\"></script>\r\n        <link rel=\"stylesheet\" type=\"text/" +
                    "css\" href=\"");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 1329, 25, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 1354, 15, true});
            __w.Write("css/style.aspx?");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 1369, 29, false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 1398, 10, true});
            __w.Write("\" />\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {__w});
        }

        /// <summary>
        /// First part of the head script. It registers a document-ready handler that sets jQuery UI
        /// dialog defaults (the first button gets focus and Enter clicks it), hides the canvas
        /// navbar, sizes the tree and center panes from the window, and creates the closed Save As
        /// dialog. The dialog's Save button refuses an empty title or one failing the same
        /// character rule as SaveReport and shows the message in the button pane. Otherwise it
        /// copies the title into #reporttitle, sets window.saveas, updates the checksum and asks
        /// the query builder to refresh its SQL.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control8() {
            global::System.Web.UI.LiteralControl @__ctrl;
            // Layout part of the same handler uses h = (window height − 150) / 3. A 900px window
            // gives h = 250, so the canvas is 250px, the grid 220px, the SQL box 235px and the
            // tree 810px. The alsoResizeReverse plugin stores each listed element's size when a
            // drag starts. While dragging it sets the size to the stored value minus the handle's
            // delta and skips non-positive results, so dragging the canvas handle down 40px
            // shrinks a 220px grid to 180px. Window resize and scroll handlers, triggered once at
            // load, reapply the widths and pin the filter block to the right.
            @__ctrl = new global::System.Web.UI.LiteralControl(@"
        <script type=""text/javascript"">

        var prevreplink;
            //Doc Ready functions

        $(document).ready(function () {
            // jqueryui defaults
        $.extend($.ui.dialog.prototype.options, { 
            create: function() {
                var $this = $(this);

                // focus first button and bind enter to it
                $this.parent().find('.ui-dialog-buttonpane button:first').focus();
                $this.keypress(function(e) {
                    if( e.keyCode == 13 ) {
                        $this.parent().find('.ui-dialog-buttonpane button:first').click();
                        return false;
                    }
                });
            } 
        });

        //hide subs -> bug aqb
            $(""#qb-ui-canvas-navbar"").hide();
            $("".qb-ui-tree-item-block"").css(""height"", $(window).height()-120 + ""px"");
            $(""#center"").css(""width"", ($(""#Maincontent"").width()-210) + ""px"");

            //Save As form
             $( ""#dialog-saveasform"" ).dialog({
          autoOpen: false,
          height: 150,
          width: 400,
          modal: true,
          buttons: {
            ""Save"": function() {

                var valid = true;
                var message = """";
                            //validate <> on title
                if (!/^[^<^>]+$/i.test($(""#dialog-saveasform #title"").val())) {
                    valid = false;
                    message = ""Title can't contain '<' or '>' ."";
                }
                if($(""#dialog-saveasform #title"").val() == """") {
                
                     valid = false;
                    message = ""This field is required."";
                }

                if(!valid) {
                     $(""#dialog-saveasform #title"").removeClass(""verror"");
            $("".ui-dialog-buttonpane div.verror"").remove();
                    $(""#dialog-saveasform #title"").addClass(""verror"");
                    $("".ui-dialog-buttonpane"").append(""<div style='float: left;' class='verror'><span class='rred'>* ""+message+""</span><br></div>"");
                     window.saveas = false;
                    return false;
                }
            
                //save
                $(""#reporttitle"").val($(""#dialog-saveasform #title"").val());

                window.saveas = true;
                setChecksum();
               QB.Web.Application.refreshSql();


        
                 $(this).dialog(""close"");
            },
            Cancel: function() {
                window.saveas = false;
              $( this ).dialog( ""close"" );
            }
          },
          close: function() {
            $(""#dialog-saveasform #title"").removeClass(""verror"");
            $("".ui-dialog-buttonpane div.verror"").remove();
          }
        });








        /* START jsmith */
              
          var h = ($(window).height() - 150) / 3;

                $(""#qb-ui-tree"").height($(window).height() - 90);
                $(""#qb-ui-canvas"").height(h);
                $(""#qb-ui-grid"").height(h - 30);
                $(""#sql-code"").height(h - 15);



                $.ui.plugin.add(""resizable"", ""alsoResizeReverse"", {

                    start: function (event, ui) {
                  

                        var self = $(this).data(""ui-resizable""), o = self.options;

                        var _store = function (exp) {
                            $(exp).each(function () {
                                $(this).data(""ui-resizable-alsoresize-reverse"", {
                                    width: parseInt($(this).width(), 10), height: parseInt($(this).height(), 10),
                                    left: parseInt($(this).css('left'), 10), top: parseInt($(this).css('top'), 10)
                                });
                            });
                        };

                        if (typeof (o.alsoResizeReverse) == 'object' && !o.alsoResizeReverse.parentNode) {
                            if (o.alsoResizeReverse.length) { o.alsoResize = o.alsoResizeReverse[0]; _store(o.alsoResizeReverse); }
                            else { $.each(o.alsoResizeReverse, function (exp, c) { _store(exp); }); }
                        } else {
                            _store(o.alsoResizeReverse);
                        }
                    },

                    resize: function (event, ui) {


                        var self = $(this).data(""ui-resizable""), o = self.options, os = self.originalSize, op = self.originalPosition;

                        var delta = {
                            height: (self.size.height - os.height) || 0, width: (self.size.width - os.width) || 0,
                            top: 0
                        },

                _alsoResizeReverse = function (exp, c) {
                    $(exp).each(function () {
                        var el = $(this), start = $(this).data(""ui-resizable-alsoresize-reverse""), style = {}, css = c && c.length ? c : ['width', 'height', 'top', 'left'];

                        var t = $(this).css(""top"");

                        $.each(css || ['width', 'height', 'top', 'left'], function (i, prop) {
                            var sum = (start[prop] || 0) - (delta[prop] || 0);
                            if (sum && sum >= 0)
                                style[prop] = sum || null;
                        });

            

                        el.css(style);
                        $(this).css(""top"", 0);
                    });
                };

                        if (typeof (o.alsoResizeReverse) == 'object' && !o.alsoResizeReverse.nodeType) {
                            $.each(o.alsoResizeReverse, function (exp, c) { _alsoResizeReverse(exp, c); });
                        } else {
                            _alsoResizeReverse(o.alsoResizeReverse);
                        }
                        $(this).css(""top"", 0);
                    },

                    stop: function (event, ui) {
                        $(this).removeData(""ui-resizable-alsoresize-reverse"");
                    }
                });

                $(""#DropoffCanvas"").height($(""#qb-ui-canvas"").height());

                $(""#DropoffCanvas"").resizable({ handles: ""s"", alsoResizeReverse: ""#qb-ui-grid"", alsoResize: ""#qb-ui-canvas"" });


                $(""#qb-ui-editor"").resizable({ handles: ""n"", alsoResize: ""#sql-code"", alsoResizeReverse: ""#qb-ui-canvas,#DropoffCanvas"" }).bind(""resize"", function () {
                    $(this).css(""top"", ""auto""); //To handle the issue with top
                });

                //scroll + resize -> adjust 
                $(window).resize(function (event) {
                    $(window).scroll();
           
                    $(""#qb-ui-tree"").height($(window).height() - 90);
                    $("".qb-ui-tree-item-block"").css(""height"", $(window).height()-120 + ""px"");
                    $(""#center"").css(""width"", ($(""#Maincontent"").width()-210) + ""px"");
                    $(""#qb-ui-grid"").css(""width"", ""98%"");
                    $(""#sql-code"").css(""width"", ""100%"");
                    $(""#qb-ui-canvas-graph"").css(""width"", ""98%"");
                    $(""#qb-ui-canvas"").css(""width"", ""100%"");
                    $(""#DropoffCanvas"").css(""width"", ""98%"");
                    $(""#qb-ui-editor"").css(""width"", ""98%"");
                });

                $(window).scroll(function (event) {
                    var x = (window.pageXOffset !== undefined) ? window.pageXOffset : (document.documentElement || document.body.parentNode || document.body).scrollLeft;
                    var maxX = document.documentElement.scrollWidth - document.documentElement.clientWidth;
                    var scroll = maxX - x;
                    $(""#boom"").css(""right"", -scroll);
                    $(""#qb-ui-tree-item-filter-block"").css(""right"", -scroll);
               
                });
                $(window).trigger('resize'); //init            
                $(window).trigger('scroll'); //init            
        
        
        /* END jsmith */

        $(""#sql-code"").prop(""spellcheck"", false);

        //Loading screen while updating query
        OnApplicationReady(function () {
           
           
            $(QB.Web.Application).bind(QB.Web.ApplicationEvents.beforeDataExchange, beforeDataExchange);
            $(QB.Web.Application).bind(QB.Web.ApplicationEvents.afterDataExchange, afterDataExchange);
          //  QB.Web.Application.fullUpdate(); //dirty reload fix (onsqlupdate before init SQL-code)
            window.save = false;
            window.run = false;
            
        });
         $(""#qb-ui-editor-statusbar-message"").css(""color"", ""black"");
        

        //set reportTitle
      
        ");
            // The ready function is still open at the end of this literal. OnApplicationReady
            // binds beforeDataExchange and afterDataExchange and clears window.save and
            // window.run, and the function is closed only by the text in
            // __BuildControl__control10, after the title statement from __BuildControl__control9.
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 1426, 8985, true});
            return @__ctrl;
        }

        /// <summary>
        /// Rendered by __Render__control9 between the two script literals in the head, so its
        /// output lands inside the still-open document-ready function.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.PlaceHolder @__BuildControl__control9() {
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.PlaceHolder();
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control9));
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 10411, 130, false});
            return @__ctrl;
        }

        /// <summary>
        /// Writes one statement that copies the server-side reporttitle into the
        /// #QueryBuilder1_txtreptitle field.
        /// </summary>
        private void @__Render__control9(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 10443, 49, true});
            __w.Write("\r\n          $(\"#QueryBuilder1_txtreptitle\").val(\"");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 10492, 17, false});
            // The value passes through HtmlEncode, so a title containing & is written as &amp;
            // between the quotes of the JavaScript string.
            __w.Write(System.Web.HttpUtility.HtmlEncode(reporttitle));
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 10509, 14, true});
            __w.Write("\");\r\n         ");
            __PageInspector_EndRenderTracing(new object[] {__w});
        }

        /// <summary>
        /// Second part of the head script, followed by the page stylesheet. It finishes the ready
        /// handler: changes to #reporttitle are copied into the query builder's title field, and
        /// Ctrl+S (char code 115 with Ctrl, or code 19) calls SaveReport. The Save and Save &amp;
        /// Run links call SaveReport and ExecReportReport, leaving the SQL box refreshes the SQL,
        /// Default SQL loads a fixed query, and an alias containing '&lt;' is cleared with an
        /// alert.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control10() {
            global::System.Web.UI.LiteralControl @__ctrl;
            // beforeDataExchange shows the filler, shows the overlay only when run, save or saveas
            // is set, and swaps the Save, Run and Save As handlers for no-ops. afterDataExchange
            // hides the overlay. When the message class is neither error nor warning, it restores
            // the three handlers and clicks the hidden #QueryBuilder1_Execute, _Save or _SaveAs
            // button for the first flag that is set, clearing run or save. Otherwise it clears all
            // three flags, makes Run and Save show a syntax alert and turns the status message
            // red.
            @__ctrl = new global::System.Web.UI.LiteralControl(@"


        $(""#reporttitle"").change(function (event) {
            $(""#QueryBuilder1_txtreptitle"").val(this.value);
        });
        $(""#reporttitle"").keyup(function (event) {
            $(""#QueryBuilder1_txtreptitle"").val(this.value);
        });
        //Before Execute query
        $(""#QueryBuilder1_Button1"").on(""click"", function (parameters) {
            //$(""#qb-ui-editor-controls-refresh"").click(); //refresh sql
        });
      
        //Hide unused buttons
        $(""#qb-ui-editor-controls-reconnect"").hide();
        $(""#qb-ui-editor-controls-refresh"").hide();


        // KEYBOARD SHORTCUTS !!!!

        $(window).keypress(function (event) { //TODO: test cross-browser
            if (!(!(event.which == 115 && event.ctrlKey) && !(event.which == 19))) {
                SaveReport(event);
                return false;
            } else {
                return true;
            }
        });

        $(""#asavereport"").on('click', SaveReport);
        $(""#arunreport"").on('click', ExecReportReport);
        $(""#sql-code"").on(""blur"", function (event) {
            QB.Web.Application.refreshSql();
        });


        $(""#btnNewCrep"").on(""click"", function (event) {
            event.preventDefault();
            $(""#sql-code"").val(""Select Top 1000000 tblassets.AssetID,tblassets.AssetName,tsysassettypes.AssetTypename,tsysassettypes.AssetTypeIcon10 As icon, tblassets.IPAddress,tblassets.Lastseen, tblassets.Lasttried From tblassets Inner Join tblassetcustom On tblassets.AssetID = tblassetcustom.AssetID Inner Join tsysassettypes On tsysassettypes.AssetType = tblassets.Assettype Where tblassetcustom.State = 1""); //SQL CODE new report
            QB.Web.Application.refreshSql();
        });

        $('#object-alias').on('change', function(e) {
            var str = $('#object-alias').val();
            if (str.indexOf(""<"") > -1) {
                CustomAlert('Your alias contains illegal characters.');
                $('#object-alias').val('');
                e.preventDefault(); 
            }
        });
        $('#object-alias').on('keypress', function(e) {
            var str = $('#object-alias').val();
            if (str.indexOf(""<"") > -1) {
                CustomAlert('Your alias contains illegal characters.');
                $('#object-alias').val('');
                e.preventDefault(); 
            }
        });
        
    }); //END DOC ready

          
            function beforeDataExchange(sender, e) {
            $("".tblFiller"").show();
            $("".tblFiller"").className = $("".tblFiller"").className;

            if (window.run || window.save || window.saveas) $(""#iframe-overlay"").show();
            else $(""#iframe-overlay"").hide();
            //$(""#iframe-overlay"").show();
            $(""#arunreport"").off('click');
            $(""#arunreport"").on('click', function(event) { event.preventDefault(); });
            $(""#arunreport"").addClass(""disabled"");

            $(""#asavereport"").off('click');
            $(""#asavereport"").on('click', function(event) { event.preventDefault(); });
            $(""#asavereport"").addClass(""disabled"");

            $(""#btnSaveAs"").off('click');
            $(""#btnSaveAs"").on('click', function(event) { event.preventDefault(); });
            $(""#btnSaveAs"").addClass(""disabled"");

            //     $(""#qb-ui-editor-statusbar-message"").hide();
        
    }

        function afterDataExchange(sender, e) {
            
            //todo: possible IE7 height scroll fix
           // $(""#qb-ui-tree>div.qb-ui-tree"").css(""height"",  $("".qb-ui-tree-item-block"").height() + ""px"");

            $(""#qb-ui-editor-statusbar-message"").show();
            $(""#qb-ui-editor-statusbar-message"").css(""color"", ""black"");

            $(""#iframe-overlay"").hide();
            if (e.Message.Class != ""error"" && e.Message.Class != ""warning"") { // Valid SQL !!!

                $(""#asavereport"").off('click');
                $(""#asavereport"").on('click', SaveReport);
                $(""#asavereport"").removeClass(""disabled"");
                $(""#arunreport"").off('click');
                $(""#arunreport"").on('click', ExecReportReport);
                $(""#arunreport"").removeClass(""disabled"");
                $(""#btnSaveAs"").off('click');
                $(""#btnSaveAs"").on('click', SaveAsreport);
                $(""#btnSaveAs"").removeClass(""disabled"");

                //execute report
                if (window.run) {
                    window.run = null;
                    $(""#QueryBuilder1_Execute"").click();
                }else if (window.save) {
                    window.save = null;
                    $(""#QueryBuilder1_Save"").click();
                }else if(window.saveas) {
                     $(""#QueryBuilder1_SaveAs"").click();
                    
                }
            }
            else {
                window.run = null;
                window.save = null;
                window.saveas = null;
               $(""#arunreport"").off('click');
               $(""#arunreport"").on('click', function (event) { event.preventDefault(); CustomAlert(""Error in SQL syntax!"", """", ""warning""); });
               $(""#arunreport"").addClass(""disabled"");
               $(""#asavereport"").off('click');
               $(""#asavereport"").on('click', function (event) { event.preventDefault(); CustomAlert(""Error in SQL syntax!"", """", ""warning""); });
               $(""#asavereport"").addClass(""disabled"");
                $(""#qb-ui-editor-statusbar-message"").css(""color"", ""red"");
           }
            $("".tblFiller"").hide();
        }

        function SaveAsreport(event) {
            event.preventDefault();            
            if($.trim($(""#sql-code"").val()).length <= 1){ 
                CustomAlert(""Please enter SQL code before saving."", """", ""warning"");
                return false;
              }
             $( ""#dialog-saveasform"" ).dialog( ""open"" ); 
        }

        function SaveReport(event) {
            event.preventDefault();
            setChecksum();
            if($.trim($(""#sql-code"").val()).length == 0){ 
            CustomAlert(""Please enter SQL code before saving."", """", ""warning"");
            return false;
            }

            if ($(""#reporttitle"").val() == """") {
                CustomAlert(""Please enter a title before running/saving the report."", """", ""warning"");
                return false;
            }
            //validate <> on title
            if (!/^[^<^>]+$/i.test($(""#reporttitle"").val())) {
                CustomAlert(""Title can't contain '<' or '>' ."", """", ""warning"");
                return false;
            }

            if ($(""#reporttitle"").val() != """") {
                window.save = true;
                QB.Web.Application.refreshSql();
            } else {
                CustomAlert(""Please enter a title before running/saving the report."", """", ""warning"");
            }
        }
        
        function ExecReportReport(event) {
            event.preventDefault();
            setChecksum();
                      if($.trim($(""#sql-code"").val()).length < 1){ 
                CustomAlert(""Please enter SQL code."", """", ""warning"");
                return false;
              }
            if ($(""#reporttitle"").val() == """") {
                CustomAlert(""Please fill in the report title."", """", ""warning"");
                return false;
            }
            //validate <> on title
            if (!/^[^<^>]+$/i.test($(""#reporttitle"").val())) {
                CustomAlert(""Title can't contain '<' or '>' ."", """", ""warning"");
                return false;
            }

            if ($(""#reporttitle"").val() != """") {
                window.run = true;
                QB.Web.Application.refreshSql();
            }else {
                CustomAlert(""Please enter a title before running/saving the report."", """", ""warning"");
            }        
        }
        function getParameterByName(name) {
            name = name.replace(/[\[]/, ""\\\["").replace(/[\]]/, ""\\\]"");
            var regexS = ""[\\?&]"" + name + ""=([^&#]*)"";
            var regex = new RegExp(regexS);
            var results = regex.exec(window.location.search);
            if (results == null)
                return """";
            else
                return decodeURIComponent(results[1].replace(/\+/g, "" ""));
        }

        // remove sorting nr too many
        $(document).on('click', '.ui-qb-grid-row-sortingOrder', function() {
            var sortings = 0;
            $('.ui-qb-grid-row-sorting').each(function() {
                var ascdesc = $(this).find('.ui-qb-grid-row-cell-view-control').html();
                if(ascdesc == 'ASC' || ascdesc == 'DESC') sortings++;
            });
            if($('.sortingOrder').length > sortings) {
                $('.editable-select-options ul li.sortingOrder:last-child').remove();
            }
        });
        
        function setChecksum() {
            var chksm = $('#reporttitle').val();
            var chksm2 = '';
	        for(var j = 0; j < chksm.length; j++) {
		        chksm2 += chksm.charCodeAt(j);
	        }
            $('form #chksm').val(((chksm2 / 15) + """").replace('.', '').replace(',', '').substring(0, 10));
        }

            
        

    </script>
    
   
    <style type=""text/css"">
  
    /*Menu Scroll and fixed*/

    .compmenu {
        position: fixed;
        bottom: 0;
        left: 0;
        z-index:9900;
        width: 100%;
    }
    .grtop {
	    position: fixed;
	    top: 0;
	    z-index:9900;
	    min-width: 950px;
        padding: 0px;
        height: 37px;
        margin: 0px;        
    }


    body
    {   
        background-color:#E8E8E8;
    }
    .configheader {
        top: 0px;
    }
        
    #qb-ui-editor-statusbar-message {
        color: red;
    }

    #asavereport.disabled, #arunreport.disabled {
        color: grey;
        text-decoration: none;            
    } 
    #QueryBuilder1_Save {
        visibility: hidden;
    }
    #QueryBuilder1_Execute {
        visibility: hidden;
    }
    #QueryBuilder1_SaveAs{ visibility: hidden;}
        
    /* START jsmith */
        html {
        min-width: 1010px;
    }
    #qb-ui-editor .ui-resizable-handle {
       
        height: 5px;
        background-color: #D4D2D2; 
                       
    }
         
        
    #DropoffCanvas>.ui-resizable-handle {

        height: 5px;
        background-color: #D4D2D2;
        margin-bottom: 0px;
        *margin-bottom: 0px; /* another amazing IE7 feature workaround */
           
    }
    #DropoffCanvas {
            z-index: 1000; /* IE7 z-index 'feature' fix */
    }
    #qb-ui-grid {
        padding-top: 30px;
    }  
        
    #sql-code 
    {
                resize:none;
        border-top: none !important;
        padding-top: 20px !important;
    }
    #qb-ui-tree {
        padding-bottom: 30px;
        
    }
    #qb-ui-tree-item-filter-block {
        position: fixed;
        bottom: 30px;
        right: 0;
        width: 190px;
    }
    #qb-ui-editor {
        overflow: visible;
        width: 100%;
        height: 100%;
    }
    #qb-ui {
        border: none;
    }
        
    /* END jsmith */
        
    .tabheader {
        border-bottom: none;
    }

    .context-menu-item.icon 
    {
        padding: 2px 5px 2px 24px;
        height: auto;
        width: auto;
    }
</style>
 ");
            // SaveAsreport needs more than one non-blank SQL character, so a trimmed "x" is
            // refused, while SaveReport and ExecReportReport accept one. SaveReport and
            // ExecReportReport then need a title matching /^[^<^>]+$/, which accepts any non-empty
            // title without '<', '>' or '^'. setChecksum joins the title's char codes, divides
            // that number by 15 and removes the first '.' or ','. It keeps ten digits: "AB" gives
            // "6566" / 15 = 437.7333…, stored as "4377333333", and an empty title gives "0".
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 10541, 11699, true});
            return @__ctrl;
        }

        /// <summary>
        /// Builds the head, stores it in Head1 and adds children in the order they render:
        /// compatibility meta, charset meta, title, the link and script placeholder, the first
        /// script literal, the title placeholder, then the closing script and styles. The script
        /// pieces form valid JavaScript only in this order, because the ready handler opened in the
        /// first literal is closed in the last one.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            // Assigned to the base page's Head1 member before the children are added, so page code
            // can reach the head control.
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            global::System.Web.UI.HtmlControls.HtmlMeta @__ctrl1 = this.@__BuildControl__control3();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlMeta @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl4 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl8 = this.@__BuildControl__control7();
            @__parser.AddParsedSubObject(@__ctrl8);
            global::System.Web.UI.LiteralControl @__ctrl9 = this.@__BuildControl__control8();
            @__parser.AddParsedSubObject(@__ctrl9);
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl10 = this.@__BuildControl__control9();
            @__parser.AddParsedSubObject(@__ctrl10);
            global::System.Web.UI.LiteralControl @__ctrl11 = this.@__BuildControl__control10();
            @__parser.AddParsedSubObject(@__ctrl11);
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 478, 21769, false});
            return @__ctrl;
        }

        /// <summary>
        /// Whitespace literal placed between the head and the body.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control11() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n\r\n    ");
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 22247, 8, true});
            return @__ctrl;
        }

        /// <summary>
        /// Emits the hidden .tblFiller div that beforeDataExchange shows and afterDataExchange
        /// hides around each SQL refresh.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control12() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n    <div class=\"tblFiller\" style=\"display: none;\"></div>\r\n\r\n    ");
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 22287, 66, true});
            return @__ctrl;
        }

        /// <summary>
        /// Creates the query builder user control, stores it in QueryBuilder1 and calls
        /// InitializeAsUserControl with this page before setting the ID. The ID QueryBuilder1
        /// matches the prefix of element ids such as QueryBuilder1_Save that the head scripts look
        /// up.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ASP.querybuilderreport_ascx @__BuildControlQueryBuilder1() {
            global::ASP.querybuilderreport_ascx @__ctrl;
            @__ctrl = new global::ASP.querybuilderreport_ascx();
            this.QueryBuilder1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "QueryBuilder1";
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 25266, 55, false});
            return @__ctrl;
        }

        /// <summary>
        /// Builds the server form with the query builder as its only child control, then hands
        /// rendering to __Renderserverform, which writes the surrounding toolbar and footer markup
        /// around that child.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlserverform() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.serverform = @__ctrl;
            @__ctrl.ID = "serverform";
            @__ctrl.Name = "serverform";
            global::ASP.querybuilderreport_ascx @__ctrl1 = this.@__BuildControlQueryBuilder1();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Renderserverform));
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 22353, 55, false});
            return @__ctrl;
        }

        /// <summary>
        /// Render delegate for the form. It writes the toolbar (a resource slice plus the Save and
        /// Save &amp; Run links), an optional block, the two Leave Editor links, the query builder,
        /// and then the footer and hidden checksum input. parameterContainer is the form, so
        /// Controls[0] is the query builder added in __BuildControlserverform.
        /// </summary>
        private void @__Renderserverform(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 22408, 1004, true});
            // Writes a slice of the page's string resource, attached by SetStringResourcePointer
            // in FrameworkInitialize, instead of a literal string.
            this.WriteUTF8ResourceString(__w, 12427, 1004, true);
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 23412, 25, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 23437, 145, true});
            // The arunreport anchor opened here is the one the head scripts bind to
            // ExecReportReport, disable during an exchange and re-enable afterwards.
            __w.Write("images/savereport.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Save</a>" +
                    " <a class=\"btn\" title=\"Run report\" href=\"#\" id=\"arunreport\"><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 23582, 25, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 23607, 84, true});
            __w.Write("images/runreport.png\" width=\"16\" height=\"16\" align=\"absbottom\"/> Save &amp" +
                    "; Run</a> ");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 23691, 19, false});
            // Save As, Default SQL, the title input and the documentation link are written only
            // when the base page's showTitle is true.
            if ((showTitle == true)) {
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 23710, 137, true});
                __w.Write("\r\n                &nbsp; \r\n                \r\n                <a class=\"btn\" title=" +
                        "\"Save as new report\" href=\"#\" id=\"btnSaveAs\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] {__w});
                // Each image URL in the optional block is again PathPrefix() followed by a
                // relative path.
                __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 23847, 25, false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 23872, 191, true});
                __w.Write("images/save.png\" width=\"16\" height=\"16\" align=\"absbottom\"/> Save As</a>" +
                        "\r\n                 &nbsp; \r\n\r\n            <a class=\"btn\" href=\"#\" title=\"New co" +
                        "mputer report\" id=\"btnNewCrep\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 24063, 25, false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 24088, 238, true});
                // Ends with the value attribute of the #reporttitle input left open; the next
                // write fills it.
                __w.Write("images/rep.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Default SQL</a> " +
                        "\r\n         \r\n                &nbsp; \r\n                Title: \r\n                <in" +
                        "put name=\"reporttitle\" id=\"reporttitle\" type=\"text\" style=\"width:315px;\" value" +
                        "=\"");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 24326, 16, false});
                // Prefills the title box with the HTML-encoded reporttitle; the client scripts
                // copy edits from this box into the query builder's title field.
                __w.Write(System.Web.HttpUtility.HtmlEncode(reporttitle));
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 24342, 13, true});
                __w.Write("\"/> <a href=\"");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 24355, 25, false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 24380, 83, true});
                __w.Write("DataDictionary/Default.aspx\" target=\"_blank\">View Database Documentation <i" +
                        "mg src=\"");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 24463, 25, false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 24488, 69, true});
                __w.Write("images/lightbulb.png\" width=\"16\" height=\"16\" /></a>\r\n                ");
                __PageInspector_EndRenderTracing(new object[] {__w});
                __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 24557, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 24564, 97, true});
            __w.Write("\r\n                 <a class=\"btn\" style=\"position:fixed;right: 30px;\" title=\"Close " +
                    "editor\" href=\"");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 24661, 14, false});
            // Both Leave Editor links point at the base page's prevlink, HTML-encoded for the href
            // attribute.
            __w.Write(System.Web.HttpUtility.HtmlEncode(prevlink));
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 24675, 29, true});
            __w.Write("\" id=\"CloseReport\"><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 24704, 25, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 24729, 183, true});
            __w.Write("images/return.png\" width=\"16\" height=\"16\" align=\"absbottom\"/> Leave Edito" +
                    "r</a>\r\n            \r\n             <a style=\"position: fixed; top:10px;right: 0" +
                    "px;\" title=\"Close editor\" href=\"");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 24912, 14, false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(prevlink));
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 24926, 340, true});
            this.WriteUTF8ResourceString(__w, 13431, 340, true);
            __PageInspector_EndRenderTracing(new object[] {__w});
            // Renders the query builder at this point, inside the markup opened by the resource
            // slice above and closed by the text that follows.
            parameterContainer.Controls[0].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 25321, 201, true});
            __w.Write("</div></td>\r\n          </tr>\r\n        </table>\r\n        </td>\r\n      </tr> <tr>\r\n" +
                    "        <td colspan=\"2\" align=\"right\" class=\"compmenu sml\" style=\"border-top:1px" +
                    " solid #CCCCCC;color:#727272\"><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 25522, 25, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 25547, 85, true});
            __w.Write("images/dashboardsm.gif\" width=\"10\" height=\"10\" /> Last saved on <span id=\"las" +
                    "tsaved\">");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 25632, 15, false});
            // The footer shows when and by whom the report was last saved, both values
            // HTML-encoded.
            __w.Write(System.Web.HttpUtility.HtmlEncode(lastsaved));
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 25647, 34, true});
            __w.Write("</span> by <span id=\"lastsavedby\">");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 25681, 17, false});
            __w.Write(System.Web.HttpUtility.HtmlEncode(lastsavedby));
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 25698, 221, true});
            // The hidden chksm input starts with a fixed value; setChecksum overwrites it from the
            // title when Save, Save & Run or the dialog's Save is used.
            __w.Write("</span>&nbsp;&nbsp;</td>\r\n    </tr>\r\n    </table>\r\n </div>\r\n      <div id=\"" +
                    "load\">\r\n    <div id=\"arrow\"></div>\r\n    <div id=\"ac\"></div>\r\n  </div>\r\n        <inp" +
                    "ut type=\"hidden\" id=\"chksm\" name=\"chksm\" value=\"101010\"/>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {__w});
            __PageInspector_BeginRenderTracing(new object[] {__w, "/editreport.aspx", 25919, 7, false});
        }

        /// <summary>
        /// Markup for the Save As dialog, placed in the body after the server form; the head script
        /// turns #dialog-saveasform into a closed jQuery UI dialog, and SaveAsreport opens it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control13() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl(" \r\n    <div id=\"dialog-saveasform\" title=\"Save As\">\r\n  <form>\r\n      <br class" +
                    "=\"clear\"/>\r\n    <label for=\"title\">Title:</label>\r\n    <input type=\"text\" name" +
                    "=\"name\" id=\"title\" class=\"text ui-widget-content ui-corner-all\" style=\"width: 320" +
                    "px;\" />\r\n     <br class=\"clear\"/>\r\n  </form>\r\n</div>\r\n");
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 25926, 291, true});
            return @__ctrl;
        }

        /// <summary>
        /// Builds the body, stored in Body1, with three children in order: the filler div literal,
        /// the server form, and the Save As dialog markup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlBody1() {
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlGenericControl("body");
            this.Body1 = @__ctrl;
            @__ctrl.ID = "Body1";
            global::System.Web.UI.LiteralControl @__ctrl1 = this.@__BuildControl__control12();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl4 = this.@__BuildControlserverform();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.LiteralControl @__ctrl5 = this.@__BuildControl__control13();
            @__parser.AddParsedSubObject(@__ctrl5);
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 22255, 3969, false});
            return @__ctrl;
        }

        /// <summary>
        /// Closing html tag, added last by __BuildControlTree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control14() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n</html>\r\n");
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 26224, 11, true});
            return @__ctrl;
        }

        /// <summary>
        /// Adds the doctype literal, the head, whitespace, the body and the closing tag to the page
        /// in rendering order.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(editreport_aspx @__ctrl) {
            // Matches the charset meta written in the head.
            @__ctrl.ResponseEncoding = "utf-8";
            // Culture is initialized before any child control is built.
            this.InitializeCulture();
            global::System.Web.UI.LiteralControl @__ctrl1 = this.@__BuildControl__control2();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl3 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.LiteralControl @__ctrl6 = this.@__BuildControl__control11();
            @__parser.AddParsedSubObject(@__ctrl6);
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl8 = this.@__BuildControlBody1();
            @__parser.AddParsedSubObject(@__ctrl8);
            global::System.Web.UI.LiteralControl @__ctrl10 = this.@__BuildControl__control14();
            @__parser.AddParsedSubObject(@__ctrl10);
        }

        #pragma warning restore 219

        /// <summary>
        /// Called by the page framework during setup. The string resource pointer must be in place
        /// before any rendering, since __Renderserverform writes slices of it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Base initialization runs first, before the resource pointer and the controls are set
            // up.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.editreport_aspx.@__stringResource, 0);
            // Builds the whole control tree with this instance as its root.
            this.@__BuildControlTree(this);
            // Adds the shared dependency list created by the first constructor.
            this.AddWrappedFileDependencies(global::ASP.editreport_aspx.@__fileDependencies);
        }

        /// <summary>
        /// Returns a fixed value for this page type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1445487889;
        }

        /// <summary>
        /// Passes the request straight to the base page's processing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Each of these three static fields looks up one helper method when the type is
        /// initialized and stays null if the tracing assembly cannot be loaded, which turns the
        /// matching wrapper into a no-op.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");  
        
        /// <summary>
        /// Used by __PageInspector_BeginRenderTracing in the render delegates.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Used by __PageInspector_EndRenderTracing in the render delegates.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}

#pragma warning restore 1591
