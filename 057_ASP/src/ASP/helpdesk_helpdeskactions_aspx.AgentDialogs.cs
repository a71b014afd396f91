/*
 * Builds three posted dialog forms and renders one of them chosen by action name.
 * __BuildAgentDialogForms adds all three to the given parser, so their fields are set whatever the
 * request asks for. __RenderAgentDialogForm writes only the form that matches the action, and an
 * unknown action writes nothing. Each form's render delegate fills its fields from current data:
 * knowledgebase articles ordered by name, the note's stored minutes split into days, hours and
 * minutes, and the agent's footer with its cid: images turned into download links.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    
    
    /// <summary>
    /// The dialog forms of the knowledgebase link, the time worked on a note and the agent's mail footer, whose
    /// markup is lost (the code-behind declares them): each holds the fields its action reads (GetKnowledgeBaseURL:
    /// kbid; SetTimeWorked: days, hours, minutes, and remove = "remove1" to take the time off; footertext: footertext).
    /// </summary>
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {

        partial void @__BuildAgentDialogForms(System.Web.UI.IParserAccessor @__parser) {
            @__parser.AddParsedSubObject(this.@__BuildControlselectknowledgefrm());
            @__parser.AddParsedSubObject(this.@__BuildControlsettimeworkedfrm());
            @__parser.AddParsedSubObject(this.@__BuildControlchangefooterfrm());
        }

        /// <summary>
        /// The action names here must match the actions the page answers. Any other value falls
        /// through without output.
        /// </summary>
        partial void @__RenderAgentDialogForm(System.Web.UI.HtmlTextWriter @__w, string action) {
            switch (action) {
                case "selectknowledge": this.selectknowledgefrm.RenderControl(@__w); break;
                case "settimeworked": this.settimeworkedfrm.RenderControl(@__w); break;
                case "changefooter": this.changefooterfrm.RenderControl(@__w); break;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlselectknowledgefrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.selectknowledgefrm = @__ctrl;
            @__ctrl.ID = "selectknowledgefrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderselectknowledgefrm));
            return @__ctrl;
        }

        /// <summary>
        /// The knowledgebase articles by category and name: GetKnowledgeBaseURL reads the chosen "kbid".
        /// </summary>
        private void @__Renderselectknowledgefrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Copies the cached articles' values into a new list, so sorting changes only this
            // list and not the cache.
            System.Collections.Generic.List<GARTATRO.Models.KBArticle> articles = new System.Collections.Generic.List<GARTATRO.Models.KBArticle>(GARTATRO.Controllers.KBArticleController.GetCachedArticles().Values);
            // The list is ordered by Name, while each option shows the translation for the user's
            // language. The shown labels can therefore appear out of alphabetical order.
            articles.Sort((a, b) => a.Name.CompareTo(b.Name));
            @__w.Write("\r\n<select id=\"kbid\" name=\"kbid\" size=\"15\" style=\"width: 100%;\" class=\"required\">\r\n");
            foreach (GARTATRO.Models.KBArticle article in articles) {
                @__w.Write("<option value=\"");
                @__w.Write(article.KBArticleID);
                @__w.Write("\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(article.GetNameTranslation(GARTATRO.User.Current().Lang)));
                @__w.Write("</option>\r\n");
            }
            @__w.Write("</select>\r\n");
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlsettimeworkedfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.settimeworkedfrm = @__ctrl;
            @__ctrl.ID = "settimeworkedfrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Rendersettimeworkedfrm));
            return @__ctrl;
        }

        /// <summary>
        /// The time worked on the note "nid" in days, hours and minutes (htblnotes.timeworked holds minutes), and the
        /// box that takes it off.
        /// </summary>
        private void @__Rendersettimeworkedfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The note id comes straight from the request and is passed as a parameter.
            object worked = GARTATRO.DB.ExecuteScalar("SELECT timeworked FROM htblnotes WHERE noteid = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["nid"]));
            // A missing note row (null) or a NULL timeworked column both give 0 minutes.
            int minutes = worked == null || worked == DBNull.Value ? 0 : Convert.ToInt32(worked);
            @__w.Write("\r\n<table cellpadding=\"2\">\r\n    <tr>\r\n");
            // Splits the stored minutes into days, hours and minutes. For example, 1565 minutes
            // gives 1565/1440 = 1 day, 1565/60 % 24 = 2 hours and 1565 % 60 = 5 minutes.
            @__WriteTimeWorkedInput(@__w, "days", minutes / 1440, "days");
            @__WriteTimeWorkedInput(@__w, "hours", minutes / 60 % 24, "hours");
            @__WriteTimeWorkedInput(@__w, "minutes", minutes % 60, "minutes");
            @__w.Write("    </tr>\r\n    <tr>\r\n        <td colspan=\"6\"><input type=\"checkbox\" id=\"remove\" name=\"remove\" value=\"remove1\" /> <label for=\"remove\">");
            @__w.Write(GARTATRO.Tr.Do("Remove time worked on"));
            @__w.Write("</label></td>\r\n    </tr>\r\n</table>\r\n");
        }

        private void @__WriteTimeWorkedInput(System.Web.UI.HtmlTextWriter @__w, string name, int value, string label) {
            // The name becomes both the id and the posted field name. The value is an int, so it
            // is written without encoding.
            @__w.Write("        <td><input type=\"text\" id=\"" + name + "\" name=\"" + name + "\" value=\"" + value + "\" size=\"3\" class=\"required digits\" /></td>\r\n        <td>");
            @__w.Write(GARTATRO.Tr.Do(label));
            @__w.Write("</td>\r\n");
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlchangefooterfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.changefooterfrm = @__ctrl;
            @__ctrl.ID = "changefooterfrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderchangefooterfrm));
            return @__ctrl;
        }

        /// <summary>
        /// The agent's mail footer (htblagents.footer) to edit; its images (cid: references to htblfooterattachements)
        /// are shown through getfooterattachement, the links footertext turns back into cid: references.
        /// </summary>
        private void @__Renderchangefooterfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object footer = GARTATRO.DB.ExecuteScalar("SELECT footer FROM htblagents WHERE agentid = @p1", GARTATRO.DB.NewDBParameter("@p1", GARTATRO.User.Current().AgentID));
            // A missing agent row gives empty text. A NULL footer also gives empty text, because
            // DBNull.ToString() returns "".
            string text = footer == null ? "" : footer.ToString();
            // The images are selected by the user's UserID, while the footer is read by AgentID.
            System.Data.DataTable images = GARTATRO.DB.ExecuteDataset("SELECT htblfooterattachements.contentid, htblfiles.uid FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfooterattachements.userid = @p1", GARTATRO.DB.NewDBParameter("@p1", GARTATRO.User.Current().UserID));
            foreach (System.Data.DataRow image in images.Rows) {
                // Replaces every occurrence of each "cid:" reference with a getfooterattachement
                // link built from the file's uid. For example, contentid img1 with uid u1 turns
                // "cid:img1" into the link ending in fileuid=u1.
                text = text.Replace("cid:" + image["contentid"], GARTATRO.General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&amp;fileuid=" + image["uid"]);
            }
            @__w.Write("\r\n<textarea rows=\"10\" cols=\"100\" id=\"footertext\" name=\"footertext\">");
            // The whole footer, links included, is HTML-encoded. Its markup therefore shows as
            // editable text, and a closing tag inside it cannot end the textarea.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(text));
            @__w.Write("</textarea>\r\n");
        }
    }
}
#pragma warning restore 1591
