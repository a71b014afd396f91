/*
 * Builds and renders three popup forms for a helpdesk actions page: choosing a new ticket
 * priority, renaming a custom ticket filter, and adding an asset. Each builder method creates an
 * HtmlForm, stores it in the page's field of the same name, sets its ID and attributes, and
 * registers a render delegate. When the form renders, that delegate writes the form's inner HTML
 * straight to the writer. The priority renderer runs two database lookups, one for the current
 * agent's team role and one for the ticket's present priority, before it writes any choices. It
 * then lists every cached priority and shows the SLA options only to agents the role query
 * matched. The rename renderer looks up the filter's current title by its request ID and pairs it
 * with an input for the new title.
 */
namespace ASP {
    #line 36216 "/helpdesk/HelpdeskActions.aspx"

    #line default
    #line hidden
    #line 15 "/helpdesk/HelpdeskActions.aspx"

    #line default
    #line hidden
    #line 25 "/helpdesk/HelpdeskActions.aspx"

    #line default
    #line hidden
    #line 21 "/helpdesk/HelpdeskActions.aspx"

    #line default
    #line hidden
    #line 30 "/helpdesk/HelpdeskActions.aspx"
    using System.Data;

    #line default
    #line hidden
    #line 30 "/helpdesk/HelpdeskActions.aspx"
    using System.Data.SqlClient;

    #line default
    #line hidden
    #line 8 "/helpdesk/HelpdeskActions.aspx"

    #line default
    #line hidden
    #line 2 "/helpdesk/HelpdeskActions.aspx"

    #line default
    #line hidden
    #line 4 "/helpdesk/HelpdeskActions.aspx"

    #line default
    #line hidden
    #line 23 "/helpdesk/HelpdeskActions.aspx"

    #line default
    #line hidden
    #line 12 "/helpdesk/HelpdeskActions.aspx"
    using System.Web;

    #line default
    #line hidden
    #line 6 "/helpdesk/HelpdeskActions.aspx"
    using System.Web.Security;

    #line default
    #line hidden
    #line 14 "/helpdesk/HelpdeskActions.aspx"
    using System.Web.UI;

    #line default
    #line hidden
    #line 13 "/helpdesk/HelpdeskActions.aspx"
    using System.Web.UI.HtmlControls;

    #line default
    #line hidden
    #line 24 "/helpdesk/HelpdeskActions.aspx"
    using System.Web.UI.WebControls;

    #line default
    #line hidden
    #line 28 "/helpdesk/HelpdeskActions.aspx"

    #line default
    #line hidden
    #line 34 "/helpdesk/HelpdeskActions.aspx"
    using GARTATRO;

    #line default
    #line hidden
    #line 26 "/helpdesk/HelpdeskActions.aspx"
    using LS.BaseObjects;

    #line default
    #line hidden
    #line 27 "/helpdesk/HelpdeskActions.aspx"
    using GARTATRO.Controllers;

    #line default
    #line hidden
    #line 31 "/helpdesk/HelpdeskActions.aspx"
    using GARTATRO.Enums;

    #line default
    #line hidden
    #line 32 "/helpdesk/HelpdeskActions.aspx"
    using GARTATRO.Models;

    #line default
    #line hidden
    
    #line 7 "/helpdesk/HelpdeskActions.aspx"
    using global::System.Globalization;

    #line default
    #line hidden
    #line 5 "/helpdesk/HelpdeskActions.aspx"
    using global::System.Security.Principal;

    #line default
    #line hidden
    #line 9 "/helpdesk/HelpdeskActions.aspx"
    using global::System.Web.Caching;

    #line default
    #line hidden
    #line 10 "/helpdesk/HelpdeskActions.aspx"
    using global::System.Web.SessionState;

    #line default
    #line hidden
    #line 11 "/helpdesk/HelpdeskActions.aspx"
    using global::System.Web.Profile;

    #line default
    #line hidden
    #line 14 "/helpdesk/HelpdeskActions.aspx"
    using global::System.Web.UI;

    #line default
    #line hidden
    #line 13 "/helpdesk/HelpdeskActions.aspx"
    using global::System.Web.UI.HtmlControls;

    #line default
    #line hidden
    #line 24 "/helpdesk/HelpdeskActions.aspx"
    using global::System.Web.UI.WebControls;

    #line default
    #line hidden
    #line 15 "/helpdesk/HelpdeskActions.aspx"
    using global::System.Web.UI.WebControls.WebParts;

    #line default
    #line hidden
    #line 33 "/helpdesk/HelpdeskActions.aspx"
    using global::LS.Web.Models.Responses;

    #line default
    #line hidden
    #line 36 "/helpdesk/HelpdeskActions.aspx"
    using global::LS.MachineGroups;

    #line default
    #line hidden
    #line 26 "/helpdesk/HelpdeskActions.aspx"
    using global::LS.BaseObjects;

    #line default
    #line hidden
    
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, global::System.Web.IHttpHandler {
        /// <summary>
        /// Writes the inner HTML of the change-priority form: a heading, one clickable dd element
        /// per priority, two SLA checkboxes and an empty hidden priority field. Its output depends
        /// on the current agent, through User.Current(), and on the "tid" request value, so the
        /// same page can render differently per user and ticket.
        /// </summary>
        private void __Renderfrmchangepriorities(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 36210 "/helpdesk/HelpdeskActions.aspx"
            __w.Write("\r\n");
            
            #line default
            #line hidden
            
            #line 36215 "/helpdesk/HelpdeskActions.aspx"
            // This runs before any markup is written, and its row count is the only thing read
            // from it. Zero rows means the agent has no htblagentteam row with webroleid 2, which
            // later hides the SLA table; one or more rows shows the table with both boxes
            // pre-checked.
            DataTable recalculateSla = DB.ExecuteDataset("SELECT webroleid FROM htblagentteam WHERE webroleid = 2 AND agentid = @p1", DB.NewDBParameter("@p1", User.Current().AgentID));

            #line default
            #line hidden
            
            #line 36386 "/helpdesk/HelpdeskActions.aspx"
            __w.Write("\r\n<p style=\"margin-top: -10px; margin-bottom: 5px; font-weight: bold;\">");
            
            #line default
            #line hidden
            
            #line 36457 "/helpdesk/HelpdeskActions.aspx"
            __w.Write(Tr.Do("Select new ticket priority"));

            #line default
            #line hidden
            
            #line 36498 "/helpdesk/HelpdeskActions.aspx"
            __w.Write(":</p>\r\n");
            
            #line default
            #line hidden
            
            #line 36504 "/helpdesk/HelpdeskActions.aspx"
            // A value of 0 marks no priority as selected, unless some priority really has
            // PriorityID 0; it stays 0 when "tid" is absent or the lookup fails.
            int selectedPriorityId = 0;
            // Request's indexer searches the query string, form, cookies and server variables, so
            // "tid" may come from any of them; without it the ticket query is skipped.
            if (Request["tid"] != null)
            {
                try
                {
                    // The scalar goes through ToString and int.Parse, so a non-numeric result or
                    // any exception from the query or conversion lands in the empty catch below.
                    // In those cases the list renders with no highlighted entry instead of
                    // failing.
                    selectedPriorityId = int.Parse(DB.ExecuteScalar("SELECT priority FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", Request["tid"])).ToString());
                }
                catch
                {
                }
            }

            #line default
            #line hidden
            
            #line 36731 "/helpdesk/HelpdeskActions.aspx"
             // The list container scrolls vertically once its content passes 310 pixels, so a long
             // set of priorities stays within the popup.
             __w.Write("\r\n<dl id=\"ttype\" style=\"overflow-y: auto; max-height: 310px;\">\r\n    ");
            
            #line default
            #line hidden
            
            #line 36795 "/helpdesk/HelpdeskActions.aspx"
            // Entries are written in the order the returned collection's Values enumerate; this
            // loop does no sorting or filtering, so every cached priority appears.
            foreach (Priority priority in PriorityController.GetClonedCachedPriorities().Values)
            {
                
                #line default
                #line hidden
                
                #line 36895 "/helpdesk/HelpdeskActions.aspx"
                // The data-tid attribute carries the priority's ID into the markup, so client-side
                // code can tell which entry was picked.
                __w.Write("\r\n        <dd data-tid=\"");
                
                #line default
                #line hidden
                
                #line 36920 "/helpdesk/HelpdeskActions.aspx"
                // The ID and the color below are HTML-encoded before they go into attribute
                // values, so characters such as quotes cannot end the attribute early.
                __w.Write(HttpUtility.HtmlEncode(priority.PriorityID));

                #line default
                #line hidden
                
                #line 36946 "/helpdesk/HelpdeskActions.aspx"
                __w.Write("\" style=\"margin-bottom: 4px; cursor: pointer; color: ");
                
                #line default
                #line hidden
                
                #line 36999 "/helpdesk/HelpdeskActions.aspx"
                // The priority's color becomes the CSS text color of its entry; an empty color
                // leaves "color: ;", which browsers ignore.
                __w.Write(HttpUtility.HtmlEncode(priority.Color));

                #line default
                #line hidden
                
                #line 37020 "/helpdesk/HelpdeskActions.aspx"
                __w.Write(";\" ");
                
                #line default
                #line hidden
                 // Example: a ticket whose priority column holds 3 gives selectedPriorityId 3, so
                 // only the entry with PriorityID 3 gets class="selectedteam". Duplicate IDs in
                 // the collection would each be marked.
                 if (selectedPriorityId == priority.PriorityID) { 
                
                #line default
                #line hidden
                
                #line 37061 "/helpdesk/HelpdeskActions.aspx"
                __w.Write("class=\"selectedteam\"");
                
                #line default
                #line hidden
                 } 
                
                #line default
                #line hidden
                
                #line 37087 "/helpdesk/HelpdeskActions.aspx"
                __w.Write(">\r\n            <span>");
                
                #line default
                #line hidden
                
                #line 37108 "/helpdesk/HelpdeskActions.aspx"
                // The entry's visible text is the priority's name for the current user's Lang,
                // HTML-encoded because it is written into element content.
                __w.Write(HttpUtility.HtmlEncode(priority.GetNameTranslation(User.Current().Lang)));

                #line default
                #line hidden
                
                #line 37165 "/helpdesk/HelpdeskActions.aspx"
                __w.Write("</span>\r\n        </dd>\r\n    ");
                
                #line default
                #line hidden
                
                #line 37193 "/helpdesk/HelpdeskActions.aspx"
            }

            #line default
            #line hidden
            
            #line 37200 "/helpdesk/HelpdeskActions.aspx"
             // The table's style attribute is left open here so the condition below can add
             // display: none before the closing quote is written.
             __w.Write("\r\n</dl>\r\n<br />\r\n<table style=\"margin-top: -15px; ");
            
            #line default
            #line hidden
            
            #line 37252 "/helpdesk/HelpdeskActions.aspx"
            // Hides the whole SLA options table when the role query returned no rows. The
            // checkboxes are still in the markup but invisible.
            if (recalculateSla.Rows.Count == 0)
            {
                
                #line default
                #line hidden
                
                #line 37283 "/helpdesk/HelpdeskActions.aspx"
                __w.Write("display: none;");

                #line default
                #line hidden
                
                #line 37297 "/helpdesk/HelpdeskActions.aspx"
                
            }

            #line default
            #line hidden
            
            #line 37302 "/helpdesk/HelpdeskActions.aspx"
            __w.Write("\">\r\n    <tr>\r\n        <td>\r\n            <input type=\"checkbox\" ");
            
            #line default
            #line hidden
            
            #line 37365 "/helpdesk/HelpdeskActions.aspx"
            // Uses the same row count as the visibility check, so the box is checked exactly when
            // the table is shown. A hidden box is unchecked, and browsers leave unchecked boxes
            // out of a submitted form.
            if (recalculateSla.Rows.Count > 0)
            {
                
                #line default
                #line hidden
                
                #line 37397 "/helpdesk/HelpdeskActions.aspx"
                __w.Write(" checked=\"checked\" ");
                
                #line default
                #line hidden
                
                #line 37416 "/helpdesk/HelpdeskActions.aspx"
                
            }

            #line default
            #line hidden
            
            #line 37421 "/helpdesk/HelpdeskActions.aspx"
            __w.Write(" id=\"recalculatesla\"\r\n                name=\"recalculatesla\" />\r\n        </td>\r\n        <td>\r\n            <label for=\"recalculatesla\">\r\n                ");
            
            #line default
            #line hidden
            
            #line 37572 "/helpdesk/HelpdeskActions.aspx"
            __w.Write(Tr.Do("Recalculate SLA"));

            #line default
            #line hidden
            
            #line 37606 "/helpdesk/HelpdeskActions.aspx"
            __w.Write("</label>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            <input type=\"checkbox\" ");
            
            #line default
            #line hidden
            
            #line 37701 "/helpdesk/HelpdeskActions.aspx"
            // Mirrors the recalculatesla check, so both options share one default: both checked
            // for a matching agent, both unchecked and hidden otherwise.
            if (recalculateSla.Rows.Count > 0)
            {
                
                #line default
                #line hidden
                
                #line 37733 "/helpdesk/HelpdeskActions.aspx"
                __w.Write("checked=\"checked\" ");
                
                #line default
                #line hidden
                
                #line 37751 "/helpdesk/HelpdeskActions.aspx"
                
            }

            #line default
            #line hidden
            
            #line 37756 "/helpdesk/HelpdeskActions.aspx"
            __w.Write(" id=\"nowdate\"\r\n                name=\"nowdate\" />\r\n        </td>\r\n        <td>\r\n            <label for=\"nowdate\">\r\n                ");
            
            #line default
            #line hidden
            
            #line 37886 "/helpdesk/HelpdeskActions.aspx"
            __w.Write(Tr.Do("Use now as start date"));

            #line default
            #line hidden
            
            #line 37925 "/helpdesk/HelpdeskActions.aspx"
            // The hidden "priority" input is written with no value; nothing in this method fills
            // it, so the chosen priority must be set elsewhere before the form is submitted.
            __w.Write("</label>\r\n        </td>\r\n    </tr>\r\n</table>\r\n<input type=\"hidden\" id=\"priority\" name=\"priority\" />\r\n");
            
            #line default
            #line hidden
            
            #line 38023 "/helpdesk/HelpdeskActions.aspx"
        }
        
        /// <summary>
        /// Creates the rename-filter form and wires its rendering. It has no child controls;
        /// everything inside it comes from __Renderfrmrenamefilter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmrenamefilter() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            #line 38347 "/helpdesk/HelpdeskActions.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            
            #line default
            #line hidden
            
            #line 38347 "/helpdesk/HelpdeskActions.aspx"
            // Storing the instance in the page field lets other page code reach this form by name
            // after it is built.
            frmrenamefilter = @__ctrl;
            
            #line default
            #line hidden
            
            #line 38347 "/helpdesk/HelpdeskActions.aspx"
            @__ctrl.ID = "frmrenamefilter";
            
            #line default
            #line hidden
            
            #line 38347 "/helpdesk/HelpdeskActions.aspx"
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            #line 38347 "/helpdesk/HelpdeskActions.aspx"
            // The multipart encoding means the posted fields arrive as multipart form data, not
            // URL-encoded pairs.
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 38347 "/helpdesk/HelpdeskActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            
            #line 38347 "/helpdesk/HelpdeskActions.aspx"
            // With a render delegate set, the form calls __Renderfrmrenamefilter at render time to
            // write its body. That method runs only when the form itself renders.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmrenamefilter));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the rename prompt, the filter's current title and a required text input named
        /// "newtitle". The filter is chosen by the "fid" request value.
        /// </summary>
        private void __Renderfrmrenamefilter(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 38457 "/helpdesk/HelpdeskActions.aspx"
            __w.Write("\r\n<p>\r\n    ");
            
            #line default
            #line hidden
            
            #line 38467 "/helpdesk/HelpdeskActions.aspx"
            __w.Write(Tr.Do("This appears to be already a filter. Do you want to rename it?"));

            #line default
            #line hidden
            
            #line 38544 "/helpdesk/HelpdeskActions.aspx"
            __w.Write("</p>\r\n");
            
            #line default
            #line hidden
            
            #line 38550 "/helpdesk/HelpdeskActions.aspx"
            // "fid" is passed as a query parameter, not joined into the SQL text; the result table
            // is read without any row or null check.
            DataTable dt = DB.ExecuteDataset("SELECT title FROM htblcustomticketfilters WHERE filterid = @p1", DB.NewDBParameter("@p1", Request["fid"]));

            #line default
            #line hidden
            
            #line 38702 "/helpdesk/HelpdeskActions.aspx"
            __w.Write("\r\n<table>\r\n    <tr>\r\n        <td>\r\n            <label>\r\n                ");
            
            #line default
            #line hidden
            
            #line 38774 "/helpdesk/HelpdeskActions.aspx"
            __w.Write(Tr.Do("Old title"));

            #line default
            #line hidden
            
            #line 38799 "/helpdesk/HelpdeskActions.aspx"
            __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            ");
            
            #line default
            #line hidden
            
            #line 38851 "/helpdesk/HelpdeskActions.aspx"
            // Reads the first column of the first row, so it needs the query to have found a
            // filter. With an unknown or missing "fid", Rows[0] throws and rendering stops. The
            // title is HTML-encoded because it is shown as text.
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0][0]));

            #line default
            #line hidden
            
            #line 38875 "/helpdesk/HelpdeskActions.aspx"
            __w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            <label for=\"newtitle\">\r\n                ");
            
            #line default
            #line hidden
            
            #line 38979 "/helpdesk/HelpdeskActions.aspx"
            __w.Write(Tr.Do("New title"));

            #line default
            #line hidden
            
            #line 39004 "/helpdesk/HelpdeskActions.aspx"
            // The "required" class and the fixed 309px width are the only constraints placed on
            // the new title here; this method does no length or content check.
            __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <input id=\"newtitle\" name=\"newtitle\" style=\"width: 309px;\" class=\"required\"/>\r\n        </td>\r\n    </tr>\r\n</table>\r\n");
            
            #line default
            #line hidden
            
            #line 39171 "/helpdesk/HelpdeskActions.aspx"
        }
        
        /// <summary>
        /// Builds the add-asset form the same way as the rename form. It sets only the ID, class
        /// and a 440-pixel width and leaves Method and Enctype at their HtmlForm defaults.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControladdassetfrm() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            #line 49627 "/helpdesk/HelpdeskActions.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            
            #line default
            #line hidden
            
            #line 49627 "/helpdesk/HelpdeskActions.aspx"
            // Assigned before any attributes are set, so the page field already refers to this
            // instance while it is being configured.
            addassetfrm = @__ctrl;
            
            #line default
            #line hidden
            
            #line 49627 "/helpdesk/HelpdeskActions.aspx"
            @__ctrl.ID = "addassetfrm";
            
            #line default
            #line hidden
            
            #line 49627 "/helpdesk/HelpdeskActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            
            #line 49627 "/helpdesk/HelpdeskActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 440px;");
            
            #line default
            #line hidden
            
            #line 49627 "/helpdesk/HelpdeskActions.aspx"
            // The form's inner content comes entirely from __Renderaddassetfrm at render time; no
            // child controls are added to it here.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddassetfrm));
            
            #line default
            #line hidden
            return @__ctrl;
        }
    }
}
