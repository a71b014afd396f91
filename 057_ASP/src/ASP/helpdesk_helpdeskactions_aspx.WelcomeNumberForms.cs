/*
 * Builds and renders three post forms of the helpdesk actions page: one that greets the current
 * user and asks for email and language, one that asks for a ticket number, and selecttemplatefrm.
 * Each __BuildControl method creates an HtmlForm, sets its attributes, and stores it in a page
 * field where one exists. It then hands the form body to a render delegate and returns the form.
 * The render methods write each body straight to the HtmlTextWriter as literal HTML mixed with
 * values computed at render time, in page order. Every written piece is bracketed by
 * __PageInspector_EndRenderTracing and __PageInspector_BeginRenderTracing calls in strict
 * alternation. Warning CS1591, about missing XML comments on publicly visible members, is
 * suppressed for the whole file.
 */
#pragma warning disable 1591

namespace ASP {
    using System.Collections.Generic;
    using System.Linq;
    
    
    /// <summary>
    /// helpdesk_helpdeskactions_aspx
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Creates the email-and-language form. It is given the ID submitemailfrm, posts with
        /// method post as multipart/form-data, and carries the class frmConfigPopup. Its body comes
        /// from __Rendersubmitemailfrm rather than from child controls.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlsubmitemailfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 23 "..\..\helpdesk\HelpdeskActions.aspx"
            // The field is assigned before any attribute is set, so it already refers to the same
            // instance that is configured below and finally returned.
            this.submitemailfrm = @__ctrl;
            
            #line default
            
            #line hidden
            
            #line 23 "..\..\helpdesk\HelpdeskActions.aspx"
            ((System.Web.UI.HtmlControls.HtmlForm)(@__ctrl)).ID = "submitemailfrm";
            
            #line default
            #line hidden
            
            #line 23 "..\..\helpdesk\HelpdeskActions.aspx"
            ((System.Web.UI.HtmlControls.HtmlForm)(@__ctrl)).Method = "post";
            
            #line default
            #line hidden
            
            #line 23 "..\..\helpdesk\HelpdeskActions.aspx"
            ((System.Web.UI.HtmlControls.HtmlForm)(@__ctrl)).Attributes["class"] = "frmConfigPopup";
            
            #line default
            #line hidden
            
            #line 23 "..\..\helpdesk\HelpdeskActions.aspx"
            ((System.Web.UI.HtmlControls.HtmlForm)(@__ctrl)).Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 23 "..\..\helpdesk\HelpdeskActions.aspx"
            // From here on, rendering the form calls __Rendersubmitemailfrm with the writer and
            // the form itself as parameterContainer. That method never reads parameterContainer
            // and writes everything directly to the writer.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Rendersubmitemailfrm));
            
            #line default
            #line hidden
            
            #line 23 "..\..\helpdesk\HelpdeskActions.aspx"
                // The array pairs the form with numbers that this method only forwards and does
                // not use in any other way.
                this.__PageInspector_SetTraceData(new object[] {@__ctrl, null, 256341, 108, false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the body of submitemailfrm: a table whose first cell spans three columns and
        /// holds the greeting and a prompt, then labels for Email and Language, and finally a
        /// select listing enabled languages. Literal pieces go out through __w.Write and
        /// WriteUTF8ResourceString, with computed text written between them in page order, so
        /// moving any write changes the markup. Each piece is preceded by a Begin call, flagged
        /// true for literal text and false for code, and followed by an End call.
        /// </summary>
        private void __Rendersubmitemailfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 23 "..\..\helpdesk\HelpdeskActions.aspx"
             // The method starts with an End call ahead of any Begin, so the alternation here runs
             // End then Begin around every piece. A newly added piece needs the same pair to keep
             // that rhythm.
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 26 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 256449, 83, true);
            
            #line default
            #line hidden
            __w.Write("\r\n<table>\r\n    <tr>\r\n        <td colspan=\"3\">\r\n            <span>\r\n                ");
            
            #line 32 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 32 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 256532, 22, false);
            
            #line default
            #line hidden
            
            #line 32 "..\..\helpdesk\HelpdeskActions.aspx"
            // Each label in this table is whatever Tr.Do returns for its fixed key, written as
            // returned.
            __w.Write(GARTATRO.Tr.Do("Welcome"));
            
            #line default
            #line hidden
            
            #line 32 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 32 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 256554, 18, true);
            
            #line default
            #line hidden
            __w.Write("\r\n                ");
            
            #line 32 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 32 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 256572, 34, false);
            
            #line default
            #line hidden
            
            #line 32 "..\..\helpdesk\HelpdeskActions.aspx"
            // The display name is HTML-encoded before writing, so a name such as A&B is written as
            // A&amp;B and a < in it shows as text. User.Current() is dereferenced directly, so it
            // must return a user whenever this form renders.
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().Displayname));
            
            #line default
            #line hidden
            
            #line 32 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 32 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 256606, 52, true);
            
            #line default
            #line hidden
            // This write closes the greeting span with a period right after the name, then opens
            // the span for the prompt sentence.
            __w.Write(".</span><br />\r\n            <span>\r\n                ");
            
            #line 33 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 33 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 256658, 73, false);
            
            #line default
            #line hidden
            
            #line 33 "..\..\helpdesk\HelpdeskActions.aspx"
            __w.Write(GARTATRO.Tr.Do("Before you can proceed we need to know a few things of you"));
            
            #line default
            #line hidden
            
            #line 33 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 33 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 256731, 265, true);
            
            #line default
            #line hidden
            // Emits a block of literal markup held as a UTF-8 resource and addressed by the offset
            // and length arguments. In the output, this block sits between the prompt text and the
            // Email label.
            this.WriteUTF8ResourceString(__w, 71878, 265, true);
            
            #line default
            #line hidden
            
            #line 39 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 39 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 256996, 23, false);
            
            #line default
            #line hidden
            
            #line 39 "..\..\helpdesk\HelpdeskActions.aspx"
            __w.Write(GARTATRO.Tr.Do("Email"));
            
            #line default
            #line hidden
            
            #line 39 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 39 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 257019, 309, true);
            
            #line default
            #line hidden
            // A second resource block follows the Email label and precedes the Language label,
            // using the same offset-and-length addressing.
            this.WriteUTF8ResourceString(__w, 72143, 309, true);
            
            #line default
            #line hidden
            
            #line 45 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 45 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 257328, 26, false);
            
            #line default
            #line hidden
            
            #line 45 "..\..\helpdesk\HelpdeskActions.aspx"
            __w.Write(GARTATRO.Tr.Do("Language"));
            
            #line default
            #line hidden
            
            #line 45 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 45 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 257354, 115, true);
            
            #line default
            #line hidden
            // Opens the select named language. When the form is posted, the browser sends the
            // chosen option's value under the key language.
            __w.Write("\r\n        </td>\r\n        <td>\r\n            <select id=\"language\" name=\"language\">                \r\n                ");
            
            #line 48 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 48 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 257469, 249, false);
            
            #line default
            #line hidden
            
            #line 48 "..\..\helpdesk\HelpdeskActions.aspx"
      
                    // The default language is fetched once, before the loop, so every option is
                    // compared against the same value. If no enabled language exists, the loop
                    // body never runs and defaultLang is never read. With at least one enabled
                    // language, it must not be null, because defaultLang.Code is read for each
                    // option.
                    GARTATRO.Models.LanguageModel defaultLang = GARTATRO.Controllers.TranslationController.GetDefaultLanguage();
                    // The Languages cache entry is cast through object to Dictionary<int,
                    // LanguageModel>. An entry of any other type throws InvalidCastException, and
                    // a null entry throws ArgumentNullException from Where. Only entries whose
                    // Value.Enabled is true become options, in the dictionary's enumeration order.
                    // The int key is not used; each option's value comes from Value.Id. An empty
                    // or fully disabled set yields a select with no options.
                    foreach (KeyValuePair<int, GARTATRO.Models.LanguageModel> lang in ((Dictionary<int, GARTATRO.Models.LanguageModel>)(object)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages)).Where(x => x.Value.Enabled)) {
                
            
            #line default
            #line hidden
            
            #line 51 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 51 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 257718, 33, true);
            
            #line default
            #line hidden
            // Each enabled language opens its own option tag here. The value attribute's quotes
            // are written around Id by this write and the next literal one.
            __w.Write("\r\n                <option value=\"");
            
            #line 52 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 52 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 257751, 25, false);
            
            #line default
            #line hidden
            
            #line 52 "..\..\helpdesk\HelpdeskActions.aspx"
            __w.Write(lang.Value.Id);
            
            #line default
            #line hidden
            
            #line 52 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 52 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 257776, 2, true);
            
            #line default
            #line hidden
            __w.Write("\" ");
            
            #line 52 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 52 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 257778, 54, false);
            
            #line default
            #line hidden
            
            #line 52 "..\..\helpdesk\HelpdeskActions.aspx"
              // Marks as selected every option whose Code equals the default's Code; Id plays no
              // part in the match. For example, with a default code of en and enabled languages nl
              // and en, only the en option gets selected="selected". If two enabled entries share
              // the default's Code, both receive the attribute.
              if (lang.Value.Code == defaultLang.Code) { 
            
            #line default
            #line hidden
            
            #line 52 "..\..\helpdesk\HelpdeskActions.aspx"
                                                        this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 52 "..\..\helpdesk\HelpdeskActions.aspx"
                                                         this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 257832, 41, true);
            
            #line default
            #line hidden
            // The attribute text ends with a line break and indentation, so the closing > written
            // next lands on a new line inside the tag.
            __w.Write("selected=\"selected\"\r\n                    ");
            
            #line 53 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 53 "..\..\helpdesk\HelpdeskActions.aspx"
                                                         this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 257873, 6, false);
            
            #line default
            #line hidden
            
            #line 53 "..\..\helpdesk\HelpdeskActions.aspx"
                    }
            
            #line default
            #line hidden
            
            #line 53 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 53 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 257879, 23, true);
            
            #line default
            #line hidden
            // This > is written for every option whether or not selected was added, so the tag
            // closes the same way in both cases.
            __w.Write(">\r\n                    ");
            
            #line 54 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 54 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 257902, 25, false);
            
            #line default
            #line hidden
            
            #line 54 "..\..\helpdesk\HelpdeskActions.aspx"
            __w.Write(lang.Value.Name);
            
            #line default
            #line hidden
            
            #line 54 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 54 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 257927, 27, true);
            
            #line default
            #line hidden
            // The option's text is the language Name, and this write closes the option once per
            // enabled language.
            __w.Write("</option>\r\n                ");
            
            #line 55 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 55 "..\..\helpdesk\HelpdeskActions.aspx"
             // The foreach's closing brace sits in its own traced code piece. Everything from the
             // option tag to </option> repeats once per enabled language.
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 257954, 7, false);
            
            #line default
            #line hidden
            
            #line 55 "..\..\helpdesk\HelpdeskActions.aspx"
                   }
            
            #line default
            #line hidden
            
            #line 55 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 55 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 257961, 61, true);
            
            #line default
            #line hidden
            // Closes the select, the row and the table after the loop. These tags are written
            // once, however many options were emitted, including none.
            __w.Write("\r\n            </select>\r\n        </td>\r\n    </tr>\r\n</table>\r\n");
            
            #line 61 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 61 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 258022, 7, false);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Creates the ticket-number form. Unlike the other two forms, it gets no ID and is stored
        /// in no field, so the returned instance is the only reference this code keeps. It posts as
        /// multipart/form-data with the class frmConfigPopup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 68 "..\..\helpdesk\HelpdeskActions.aspx"
            ((System.Web.UI.HtmlControls.HtmlForm)(@__ctrl)).Method = "post";
            
            #line default
            #line hidden
            
            #line 68 "..\..\helpdesk\HelpdeskActions.aspx"
            ((System.Web.UI.HtmlControls.HtmlForm)(@__ctrl)).Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 68 "..\..\helpdesk\HelpdeskActions.aspx"
            ((System.Web.UI.HtmlControls.HtmlForm)(@__ctrl)).Attributes["class"] = "frmConfigPopup";
            
            #line default
            #line hidden
            
            #line 68 "..\..\helpdesk\HelpdeskActions.aspx"
            // Rendering is delegated to __Render__control2, which writes a fixed table whose only
            // computed text is one label.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control2));
            
            #line default
            #line hidden
            
            #line 68 "..\..\helpdesk\HelpdeskActions.aspx"
                this.__PageInspector_SetTraceData(new object[] {@__ctrl, null, 258113, 88, false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes a one-row table in which a label, bound by for="ticknr", points to a text input
        /// whose id and name are both ticknr. The entered number is therefore posted under the key
        /// ticknr. The input is marked only with the class required, and nothing in this method
        /// checks its value.
        /// </summary>
        private void __Render__control2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 68 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 73 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 258201, 85, true);
            
            #line default
            #line hidden
            // The label element opens here and stays open across the Tr.Do write, so the label
            // text and the colon written next belong to the same label.
            __w.Write("\r\n<table>\r\n    <tr>\r\n        <td>\r\n            <label for=\"ticknr\">\r\n                ");
            
            #line 78 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 78 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 258286, 29, false);
            
            #line default
            #line hidden
            
            #line 78 "..\..\helpdesk\HelpdeskActions.aspx"
            // The label text is whatever Tr.Do returns for the key Ticket number. A colon is
            // appended by the following literal write.
            __w.Write(GARTATRO.Tr.Do("Ticket number"));
            
            #line default
            #line hidden
            
            #line 78 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 78 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 258315, 154, true);
            
            #line default
            #line hidden
            // The input has no value attribute, so it renders empty on every request, including
            // after a post.
            __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" class=\"required\" id=\"ticknr\" name=\"ticknr\" />\r\n        </td>\r\n    </tr>\r\n</table>\r\n");
            
            #line 85 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_EndRenderTracing(__w);
            
            #line default
            #line hidden
            
            #line 85 "..\..\helpdesk\HelpdeskActions.aspx"
             this.__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 258469, 7, false);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Creates selecttemplatefrm. Like submitemailfrm, it is stored in its page field before
        /// being configured and is given a matching ID. It posts as multipart/form-data with the
        /// class frmConfigPopup, and it also gets an inline style fixing its width at 550 pixels.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlselecttemplatefrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 92 "..\..\helpdesk\HelpdeskActions.aspx"
            // Storing the form in the field first means the field and the return value are the
            // same instance throughout configuration.
            this.selecttemplatefrm = @__ctrl;
            
            #line default
            #line hidden
            
            #line 92 "..\..\helpdesk\HelpdeskActions.aspx"
            ((System.Web.UI.HtmlControls.HtmlForm)(@__ctrl)).ID = "selecttemplatefrm";
            
            #line default
            #line hidden
            
            #line 92 "..\..\helpdesk\HelpdeskActions.aspx"
            ((System.Web.UI.HtmlControls.HtmlForm)(@__ctrl)).Method = "post";
            
            #line default
            #line hidden
            
            #line 92 "..\..\helpdesk\HelpdeskActions.aspx"
            ((System.Web.UI.HtmlControls.HtmlForm)(@__ctrl)).Attributes["class"] = "frmConfigPopup";
            
            #line default
            #line hidden
            
            #line 92 "..\..\helpdesk\HelpdeskActions.aspx"
            ((System.Web.UI.HtmlControls.HtmlForm)(@__ctrl)).Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 92 "..\..\helpdesk\HelpdeskActions.aspx"
            ((System.Web.UI.HtmlControls.HtmlForm)(@__ctrl)).Attributes["style"] = "width: 550px;";
            
            #line default
            #line hidden
            
            #line 92 "..\..\helpdesk\HelpdeskActions.aspx"
            // The body is written by __Renderselecttemplatefrm rather than by child controls,
            // following the same delegate pattern as the other two forms.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderselecttemplatefrm));
            
            #line default
            #line hidden
            
            #line 92 "..\..\helpdesk\HelpdeskActions.aspx"
                // As in the other builders, the trace array pairs the form with numbers this
                // method only forwards.
                this.__PageInspector_SetTraceData(new object[] {@__ctrl, null, 267836, 133, false});
            
            #line default
            #line hidden
            // Returns the configured form, which is the same object now held in selecttemplatefrm.
            return @__ctrl;
        }
    }
}
