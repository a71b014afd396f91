/*
 * Builds the popup forms of the helpdesk actions page and writes the markup of three of them. Each
 * __BuildControl method creates an HtmlForm and stores it in the page field of the same name. It
 * then sets the form's ID and the frmConfigPopup class, and passes rendering to a matching
 * __Render method through SetRenderMethodDelegate, so the form's content is written only when the
 * form itself renders. The render methods write fixed HTML mixed with text from GARTATRO.Tr.Do and
 * paths from GARTATRO.General.PathPrefix, and each write sits between __PageInspector tracing
 * calls. Only the template form reads the database, loading htbltemplatecategories once per render
 * to fill its category list.
 */
namespace ASP {
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// The attribute makes debuggers step over this method by default. This form gets no Method
        /// or Enctype, so it keeps HtmlForm's defaults, unlike the two multipart forms further
        /// down.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmAddCustomFollowup() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            // Storing the new form in the page field lets other page code reach it through that
            // field; the same instance is also what this method returns.
            this.frmAddCustomFollowup = @__ctrl;
            
            @__ctrl.ID = "frmAddCustomFollowup";
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            // When the form renders its children, this delegate is called in their place, so
            // __RenderfrmAddCustomFollowup supplies everything written inside the form tag.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderfrmAddCustomFollowup));
            // The five-element array has the same shape as the arrays passed to
            // BeginRenderTracing, but it holds the control where those hold the writer and null
            // where those hold the page path.
            __PageInspector_SetTraceData(new object[5] { @__ctrl, null, 318487, 70, false });
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes a one-row table with a labelled custfol text field, a trailing label and a hidden
        /// followupdate input. The method starts with EndRenderTracing and ends with a
        /// BeginRenderTracing it never closes, so each tracing pair spans a method boundary. Any
        /// new write belongs between an End call and the Begin that follows it.
        /// </summary>
        private void __RenderfrmAddCustomFollowup(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[1] { __w });
            // The numbers chain from call to call: 318557 plus 72 gives 318629, the third argument
            // of the next Begin, and the pattern holds through the method. The last argument is
            // true around fixed markup and false around computed values or code.
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 318557, 72, true });
            __w.Write("\r\n<table>\r\n    <tr>\r\n        <td>\r\n            <label>\r\n                ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 318629, 32, false });
            // The Tr.Do result goes straight into the label without HTML encoding, like most of
            // the labels in these forms.
            __w.Write(GARTATRO.Tr.Do("Follow up within", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 318661, 221, true });
            // custfol has a name attribute, so its value is sent when the form is submitted. Its
            // digits, stylish and required classes are only class names in the markup, and no
            // check is done here.
            __w.Write("</label>\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" class=\"digits stylish required\" id=\"custfol\" name=\"custfol\" style=\"width: 50px;\" />\r\n        </td>\r\n        <td>\r\n            <label>\r\n                ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 318882, 20, false });
            __w.Write(GARTATRO.Tr.Do("days", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 318902, 130, true });
            // followupdate has an id but no name attribute, so browsers leave it out of the
            // submitted form data; only code that looks it up by id can use it.
            __w.Write("</label>\r\n        </td>\r\n        <td>\r\n            <input type=\"hidden\" id=\"followupdate\" />\r\n        </td>\r\n    </tr>\r\n</table>\r\n");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            // This Begin stays open; a later EndRenderTracing call closes it.
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 319032, 7, false });
        }
        
        /// <summary>
        /// Unlike the follow-up form, this one uses a post with multipart/form-data encoding, which
        /// browsers need in order to send files. That fits the attachment area written by
        /// __Renderaddtemplatefrm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControladdtemplatefrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            this.addtemplatefrm = @__ctrl;
            
            @__ctrl.ID = "addtemplatefrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            // Rendering of this form's content is passed to __Renderaddtemplatefrm.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddtemplatefrm));
            __PageInspector_SetTraceData(new object[5] { @__ctrl, null, 324683, 109, false });
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the template editor: name and text fields, a hint listing placeholder tokens, a
        /// category select filled from the database, and a files row with an attachment button. The
        /// category query runs on every render, after the first line break is written and before
        /// the table markup.
        /// </summary>
        private void __Renderaddtemplatefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            // Despite its name, aspCache holds only the category table read during this call;
            // nothing here keeps it between renders.
            System.Data.DataTable aspCache;
            
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 324792, 2, true });
            __w.Write("\r\n");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 324794, 87, false });
            
            // The query takes no parameters, hence the empty parameter array. The loop below reads
            // the categoryid and name columns by name, so the result must contain both or the
            // DataRow indexer throws. If this call throws, the markup already written stays in the
            // writer and nothing here catches the exception.
            aspCache = GARTATRO.DB.ExecuteDataset("SELECT * FROM htbltemplatecategories", new System.Data.IDbDataParameter[0]);
            
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 324881, 130, true });
            __w.Write("\r\n<table cellpadding=\"2\" style=\"font-family: Arial, Helvetica, sans-serif; font-size: 12px\">\r\n    <tr>\r\n        <td>\r\n            ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 325011, 20, false });
            __w.Write(GARTATRO.Tr.Do("Name", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 325031, 203, true });
            __w.Write(":\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" id=\"name\" name=\"name\" style=\"width: 300px;\" class=\"required\" />\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td valign=\"top\">\r\n            ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 325234, 20, false });
            __w.Write(GARTATRO.Tr.Do("Text", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 325254, 219, true });
            // The textarea has the id templatetext but the name text. The posted field is
            // therefore text, while lookups by id must use templatetext, so changing one does not
            // change the other.
            __w.Write(":\r\n        </td>\r\n        <td>\r\n            <textarea rows=\"10\" cols=\"170\" style=\"resize: none;\" id=\"templatetext\" name=\"text\" class=\"text required\"></textarea>\r\n        </td>\r\n    </tr>\r\n    <tr><td></td><td><img src=\"");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 325473, 25, false });
            // The PathPrefix output is written right before images/lightbulb.png, so the image URL
            // is the prefix followed by that relative path; a prefix of /app/ gives
            // /app/images/lightbulb.png.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 325498, 56, true });
            __w.Write("images/lightbulb.png\"/><span style=\"color: blue\"> &nbsp;");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 325554, 104, false });
            // Only this hint text is HTML-encoded; the other Tr.Do results in these forms are
            // written as they are.
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Hint: You can add following variables to automaticly insert user and/or agent information", new object[0])));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 325658, 219, true });
            // The %USERNAME% and other tokens are plain text in the markup and are shown to the
            // user exactly as written; nothing in this method replaces them.
            __w.Write(" : <br/><br/>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;%USERNAME% , %USERCOMPANY% , %USEREMAIL% , %AGENTNAME% , %AGENTEMAIL%</span></td></tr>\r\n    <tr>\r\n        <td>\r\n            <label for=\"category\">\r\n                ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 325877, 24, false });
            __w.Write(GARTATRO.Tr.Do("Category", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 325901, 108, true });
            __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <select id=\"category\" name=\"category\">\r\n                ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 326009, 75, false });
            
            // Writes one option per row, in the order the table returns them. An empty table
            // leaves the select without options, and a select with no options sends no value when
            // the form is submitted.
            foreach (System.Data.DataRow row in aspCache.Rows) {
                
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 326084, 33, true });
            __w.Write("\r\n                <option value=\"");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 326117, 23, false });
            
            // categoryid is passed to HtmlTextWriter.Write(object), which writes the value's
            // string form without encoding. A DBNull writes an empty string, giving an option
            // whose value is empty.
            __w.Write(row["categoryid"]);
            
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 326140, 24, true });
            __w.Write("\">\r\n                    ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 326164, 16, false });
            
            // The option text is the "name" column, HTML-encoded before it is written. A DBNull
            // gives an empty option label.
            __w.Write(System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(row["name"])));
            
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 326180, 27, true });
            __w.Write("</option>\r\n                ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 326207, 7, false });
            
            }
            
            // The select and the first table close here, and a second table starts for the files
            // row.
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 326214, 214, true });
            __w.Write("\r\n            </select>\r\n        </td>\r\n    </tr>\r\n</table>\r\n<table>\r\n    <tbody>\r\n        <tr>\r\n            <td valign=\"top\">\r\n                <label for=\"templatefiles\" style=\"width: 55px;\">\r\n                    ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 326428, 20, false });
            __w.Write(GARTATRO.Tr.Do("Files", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 326448, 99, true });
            // The title attribute opened here is filled by the Tr.Do text below, and the next
            // literal closes it after adding a period.
            __w.Write(":</label>\r\n            </td>\r\n            <td>\r\n                <a id=\"ButtonBrowseOverlap\" title=\"");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 326547, 96, false });
            __w.Write(GARTATRO.Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 326643, 102, true });
            __w.Write(".\" class=\"btn infoIcon\" style=\"min-width: 105px;margin-left:0px;margin-bottom: 5px;\"><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 326745, 25, false });
            // PathPrefix again comes before a relative image path, this time the paperclip icon
            // inside the attachment anchor.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 326770, 75, true });
            __w.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 326845, 30, false });
            __w.Write(GARTATRO.Tr.Do("Add attachment", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 326875, 292, true });
            // The remaining 292 bytes of this form's markup come from the page's resource block
            // instead of a string literal; that size matches the length in the Begin call above,
            // as the literal lengths do elsewhere.
            base.WriteUTF8ResourceString(__w, 76205, 292, true);
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 327167, 7, false });
        }
        
        /// <summary>
        /// The client form is set up the same way as addtemplatefrm, as a multipart/form-data post,
        /// and renders through __Renderaddclientfrm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControladdclientfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            this.addclientfrm = @__ctrl;
            
            @__ctrl.ID = "addclientfrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddclientfrm));
            __PageInspector_SetTraceData(new object[5] { @__ctrl, null, 327711, 107, false });
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes a table of contact fields. Each row pairs a Tr.Do label with a named input or
        /// textarea, so each value is submitted under its own name. This method does not access the
        /// database.
        /// </summary>
        private void __Renderaddclientfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 327818, 130, true });
            __w.Write("\r\n<table cellpadding=\"2\" style=\"font-family: Arial, Helvetica, sans-serif; font-size: 12px\">\r\n    <tr>\r\n        <td>\r\n            ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 327948, 20, false });
            __w.Write(GARTATRO.Tr.Do("Name", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 327968, 183, true });
            // Every input and textarea in this form has the nospecialsigns class; name and email
            // also have required, and email has email.
            __w.Write(":\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" id=\"name\" name=\"name\" class=\"required nospecialsigns\" />\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 328151, 22, false });
            __w.Write(GARTATRO.Tr.Do("E-mail", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 328173, 213, true });
            __w.Write(":\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" id=\"email\" name=\"email\" class=\"required email nospecialsigns\" style=\"width: 240px;\" />\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 328386, 23, false });
            __w.Write(GARTATRO.Tr.Do("Picture", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 328409, 101, true });
            // The img src is opened here and continues with the PathPrefix output and then the
            // resource text that follows, so the picture path always starts with the prefix.
            __w.Write(":\r\n        </td>\r\n        <td>\r\n            <img width=\"100\" height=\"100\" class=\"picbox\" alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 328510, 25, false });
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 328535, 317, true });
            // These 317 resource bytes end with an attribute left open. The next PathPrefix write
            // continues it, and the literal after that adds images/108.png and the closing quote.
            base.WriteUTF8ResourceString(__w, 76497, 317, true);
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 328852, 25, false });
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 328877, 79, true });
            __w.Write("images/108.png\" border=\"0\" style=\"margin-left: -3px;\" align=\"absbottom\"/>&nbsp;");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 328956, 27, false });
            __w.Write(GARTATRO.Tr.Do("New picture", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 328983, 81, true });
            // This closing </a> ends an anchor that opens inside the resource text and wraps the
            // New picture icon and label.
            __w.Write("</a>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td valign=\"top\">\r\n            ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 329064, 27, false });
            __w.Write(GARTATRO.Tr.Do("Description", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 329091, 220, true });
            __w.Write(":\r\n        </td>\r\n        <td>\r\n            <textarea id=\"description\" name=\"description\" rows=\"3\" cols=\"40\" class=\"nospecialsigns\"></textarea>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td valign=\"top\">\r\n            ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 329311, 23, false });
            __w.Write(GARTATRO.Tr.Do("Address", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 329334, 199, true });
            __w.Write(":\r\n        </td>\r\n        <td>\r\n            <textarea id=\"address\" name=\"address\" rows=\"3\" cols=\"40\" class=\"nospecialsigns\"></textarea>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 329533, 25, false });
            __w.Write(GARTATRO.Tr.Do("Telephone", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 329558, 183, true });
            __w.Write(":\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" id=\"telephone\" name=\"telephone\" class=\"nospecialsigns\"/>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 329741, 22, false });
            __w.Write(GARTATRO.Tr.Do("Mobile", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 329763, 177, true });
            __w.Write(":\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" id=\"mobile\" name=\"mobile\" class=\"nospecialsigns\"/>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 329940, 19, false });
            __w.Write(GARTATRO.Tr.Do("Fax", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 329959, 172, true });
            __w.Write(":\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" id=\"fax\" name=\"fax\" class=\"nospecialsigns\" />\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 330131, 23, false });
            __w.Write(GARTATRO.Tr.Do("Company", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 330154, 192, true });
            __w.Write(":\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" id=\"company\" name=\"company\" class=\"nospecialsigns\"/>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td valign=\"top\">\r\n            ");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 330346, 26, false });
            __w.Write(GARTATRO.Tr.Do("Department", new object[0]));
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 330372, 179, true });
            // The department textarea is the last field, and the table closes here; the Begin call
            // after it stays open for a later End call.
            __w.Write(":\r\n        </td>\r\n        <td>\r\n            <textarea id=\"department\" name=\"department\" rows=\"2\" cols=\"40\" class=\"nospecialsigns\"></textarea>\r\n        </td>\r\n    </tr>\r\n</table>\r\n");
            __PageInspector_EndRenderTracing(new object[1] { __w });
            __PageInspector_BeginRenderTracing(new object[5] { __w, "/helpdesk/HelpdeskActions.aspx", 330551, 7, false });
        }
        
        /// <summary>
        /// Builds the change-teams form in the same way as the follow-up form: no Method or Enctype
        /// is set, it gets the frmConfigPopup class, and rendering is passed to
        /// __RenderfrmChangeteams.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmChangeteams() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            this.frmChangeteams = @__ctrl;
            
            @__ctrl.ID = "frmChangeteams";
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderfrmChangeteams));
            // As in each build method, the trace data is set after the render delegate is attached
            // and before the form is returned.
            __PageInspector_SetTraceData(new object[5] { @__ctrl, null, 337811, 64, false });
            return @__ctrl;
        }
    }
}
