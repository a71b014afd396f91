/*
 * Prepares the helpdesk start page for the current user and hands its results back through the ref
 * and out parameters. Load picks the tab from the query string, or else the first tab of the
 * user's page, and checks that the tab belongs to that page. It then matches the template radio
 * list to the stored template; when the template changes on a postback, UpdateTabWidgetsLayout
 * moves the widgets into the new column count. Agents get the widget catalog and the tab's columns
 * and widget boxes, built by LoadTabWidgets and CreateWidget, plus jQuery loader script for
 * widgets not rendered on the server. Other users instead get ticket, activity, ticket type and
 * knowledge base data. Under a per-user lock, each session gets its default tab filter once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO.Controllers;
using GARTATRO.Models;
using GARTATRO.WS;
using GARTATRO.WS.Exclude;
using Newtonsoft.Json;

namespace GARTATRO.CF
{
    public static class HelpdeskDefault
    {
        #region Static Methods

        
        
        /// <summary>
        /// Load must run before the page renders, because it fills mytickets, lastkb and the other
        /// outputs that the page reads. numberOfWidgets is zero for non-agents. loadertext is only
        /// replaced when an agent's tab has widgets.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref int tabID, ref int templateID, out int numberOfWidgets, ref string loadertext,
                                     ref DataTable dsTabs, RadioButtonList template, HtmlGenericControl pageHeader, HtmlGenericControl mainWidgets, DataList listDiv, ref JsReturnObject mytickets, ref JsReturnObject recentchanges, ref DataTable clienttickettypes, ref DataTable tickettypeicons, ref bool kbenabled, ref Dictionary<int, KBArticle> lastkb)
        {
            // Get the current tabs
            dsTabs = DB.ExecuteDataset("SELECT TabID, TabName, TemplateID, Sortorder FROM tsysWebTabs WHERE (PageID = @pageID) AND Helpdesk = 1 ORDER BY Sortorder",
                                true, DB.NewDBParameter("@pageID", User.Current().PageID));
            // The current handler is cast to Page, so Load can only be called while an ASP.NET
            // page is handling the request.
            var page = (Page)System.Web.HttpContext.Current.Handler;
            var context = System.Web.HttpContext.Current;

            // If no selected tab, assume we go to first tab
            if (context.Request.QueryString["tabID"] != null)
                tabID = Convert.ToInt32(context.Request.QueryString["tabID"]);
            // Don't use else if here!
            if (tabID == 0 && dsTabs.Rows.Count > 0)
                tabID = Convert.ToInt32(dsTabs.Rows[0]["tabid"]);

            // Check the template of the selected tab and whether we have access to it
            DataTable tabInfo = DB.ExecuteDataset("select templateID,PageID from TsysWebTabs where tabid = @p1", true,
                             DB.NewDBParameter("@p1", tabID));
            // If no tab was resolved, for example because the page has no tabs and no query string
            // was given, this lookup with the fallback ID normally finds no row and Load throws.
            if(tabInfo.Rows.Count==0)
                throw new Exception("The tab you requested does not exist.");
            
            // A tab that belongs to another page is logged and the user is sent back to the start
            // page. A one-argument Response.Redirect ends the request, so the code below does not
            // run for that tab.
            if((int)tabInfo.Rows[0]["PageID"]!=User.Current().PageID)
            {
                ErrorLogging.LogToFile(new Exception("This user is not allowed to see this tab ("+tabID+")."),"");
                context.Response.Redirect(General.PathPrefix() + "Default.aspx");
            }
           

            if (tabInfo.Rows.Count > 0)
                templateID = (int)tabInfo.Rows[0]["templateID"];

            // Fix the templates selected radiobutton after postback (other listcontrols have viewstate)
            if (!page.IsPostBack)
                template.SelectedValue = templateID.ToString();
            // After the first postback it's too late...
            else if (template.SelectedValue != templateID.ToString())
            {
                // On a postback the radio list keeps its view state, so a different selected value
                // means the user picked a new template. The widgets are laid out again for the new
                // column count before the tab's widgets are loaded.
                templateID = Convert.ToInt32(template.SelectedValue);
                // Fix the widgets layout in ddb
                UpdateTabWidgetsLayout(tabID, templateID);
                // Clear inline css of widget container so the new colum classes apply
                pageHeader.Style.Clear();
            }
            // The widget catalog and tab widgets are built only for agents. Non-agents get
            // numberOfWidgets = 0 and the customer data further down.
            if (User.Current().IsAgent())
            {
                // Get the list of possible widgets
                FillWidgetList(listDiv);
                // This runs after UpdateTabWidgetsLayout, so LoadTabWidgets reads the template
                // that was just saved and uses its column widths.
                LoadTabWidgets(tabID, page, out numberOfWidgets, mainWidgets, ref loadertext);
            }
            else
                numberOfWidgets = 0;

            // Set the default tab filter for areas
            lock (((Dictionary<string, WebUser>)CacheController.GetFromCache(Enums.CacheItem.WebUsers))[context.Session.SessionID].TabsLock)
            {
                // The lock is the TabsLock of this session's WebUser in the cache, so two requests
                // from one session cannot both create the filter.
                var newTabFilter = new Dictionary<int, DataRow>();
                if (context.Session["filtertabs"] == null)
                {
                    // Slot 0 holds a default filter built with every numeric argument zero, empty
                    // strings, false and null.
                    newTabFilter.Add(0, HelpdeskActions2.AddSessionFilter(0, 0, 0, false, 0, 0, 0, 0, 0, 0, "", "", "", "", false, null));
                    // The chained assignment stores one dictionary object in both the session and
                    // the Tabs cache entry for this session, so changing it through either one
                    // affects both.
                    context.Session["filtertabs"] = ((Dictionary<string, Dictionary<int, DataRow>>)CacheController.GetFromCache(Enums.CacheItem.Tabs))[context.Session.SessionID] = newTabFilter;
                    HelpdeskActions2.SaveFilterTabs();
                }
            }

            // Load customer widgets
            if (!User.Current().IsAgent())
            {
                HelpdeskActions.GetMyTicketsHtml(ref mytickets, true);
                HelpdeskActions.GetRecentActivity(ref recentchanges, true);

                // The first part counts tickets per ticket type for tickets the user sent or is
                // linked to, and reports a type that has a replacement under the replacement's ID.
                // The second part lists each type with no replacement with a total of 0, so unused
                // types still appear. The rows are ordered by total, highest first.
                clienttickettypes = DB.ExecuteDataset(@"SELECT DISTINCT CASE WHEN htbltickettypes.replacementid IS NULL THEN htbltickettypes.tickettypeid ELSE htbltickettypes.replacementid END AS tid, COUNT(htblticket.ticketid) AS total 
                                                        FROM htbltickettypes LEFT OUTER JOIN htblticket ON htblticket.tickettypeid = htbltickettypes.tickettypeid WHERE (htblticket.fromuserid = @p1 OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1))
                                                        GROUP BY CASE WHEN htbltickettypes.replacementid IS NULL THEN htbltickettypes.tickettypeid ELSE htbltickettypes.replacementid END
                                                        UNION
                                                        SELECT DISTINCT CASE WHEN htbltickettypes.replacementid IS NULL THEN htbltickettypes.tickettypeid ELSE htbltickettypes.replacementid END AS tid, 0 AS total FROM htbltickettypes LEFT OUTER JOIN 
                                                        htblticket ON htblticket.tickettypeid = htbltickettypes.tickettypeid WHERE htbltickettypes.replacementid IS NULL
                                                        GROUP BY CASE WHEN htbltickettypes.replacementid IS NULL THEN htbltickettypes.tickettypeid ELSE htbltickettypes.replacementid END
                                                        ORDER BY total DESC",
                                    true, DB.NewDBParameter("@p1", User.Current().UserID));

                // Only types without a replacement supply icons, which matches the set of types
                // listed with a zero total above.
                tickettypeicons = DB.ExecuteDataset("SELECT DISTINCT icon FROM htbltickettypes WHERE replacementid IS NULL", true);
           
                var wsett = (DataTable)context.Application["hdsetup"];
                // The knowledge base is shown to customers only when it is enabled and not limited
                // to agents.
                kbenabled = (bool)wsett.Rows[0]["kbenabled"] && !(bool)wsett.Rows[0]["kbagentonly"];

                // Get last KB articles
                if (kbenabled && ((Dictionary<int, bool>)context.Session["kbcategories"]).Count > 0)
                {
                    // Recent articles load only if the session lists at least one knowledge base
                    // category.
                    lastkb = KBArticleController.ReloadMostRecentKBArticles();
                }
            }
        }

        /// <summary>
        /// Updates the widget layout in DDB given tabid and new selected template
        /// </summary>
        static void UpdateTabWidgetsLayout(int tabId, int templateId)
        {
            // The tab and template IDs are also passed as strings to the final UPDATE.
            string tabIDString = tabId.ToString();
            string templateIDString = templateId.ToString();
            // The row starts at 1 and the column at 0, so the first widget is placed at row 1,
            // column 1.
            int row = 1, col = 0, colspan = 1;

            // Retreive the widgets on the tab from database
            DataTable tabListDt = DB.ExecuteDataset("SELECT * FROM tsysWebTabControls WHERE TabID=@tid ORDER BY RowID,ColumnID",DB.NewDBParameter("@tid", tabId));
            
            // colspan is the number of columns the template has: 1 for template 1, 2 for templates
            // 2–4, 3 for 5–7 and 4 for 8. These match the width arrays in LoadTabWidgets. An
            // unknown template throws before any row is changed.
            switch (templateId)
            {
                case 1:
                    colspan = 1; break;
                case 2: case 3: case 4:
                    colspan = 2; break;
                case 5: case 6: case 7:
                    colspan = 3; break;
                case 8:
                    colspan = 4; break;
                default:
                    throw new Exception("This template id doesn't exists");
            }

            // Rearrange the widgets
            foreach (DataRow dr in tabListDt.Rows)
            {
                // This fills the columns left to right, then starts a new row. With colspan 2,
                // successive widgets go to (1,1), (1,2), (2,1), (2,2), (3,1). col holds the old
                // value for the test and is incremented afterwards.
                if (col++ >= colspan)
                {
                    col = 1;
                    row++;
                }

                // Widgets are renumbered in their old RowID and ColumnID order, so their reading
                // order stays the same while the column count changes.
                DB.ExecuteNonQuery("UPDATE tsysWebTabControls SET ColumnID=@col, RowID=@row WHERE TabControlID=@tabcontid",
                                   DB.NewDBParameter("@tabcontid", (int)dr["TabControlID"]),
                                   DB.NewDBParameter("@col", col),
                                   DB.NewDBParameter("@row", row));
            }

            // Update the template of the tab
            DB.ExecuteNonQuery("update tsysWebTabs set templateID=@templateid where tabid=@tabid",
                               DB.NewDBParameter("@templateid", templateIDString),
                               DB.NewDBParameter("@tabid", tabIDString));
        }

        /// <summary>
        /// Builds the columns of the tab and places its widgets in them; widgets that are not preloaded get their loader script
        /// </summary>
        static void LoadTabWidgets(int tabId, Page page, out int numberOfWidgets, HtmlGenericControl mainWidgets, ref string loadertext)
        {
            DataTable tabDt = DB.ExecuteDataset("select * from tsysWebTabs where TabID=@p1", true, DB.NewDBParameter("@p1", tabId));
            // The page title is the tab's name plus a fixed suffix. The tab row is assumed to
            // exist, which Load has already checked.
            page.Header.Title = tabDt.Rows[0]["tabname"] + " - Ralvorix";
            int templateId = Convert.ToInt32(tabDt.Rows[0]["templateID"]);

            DataTable widgetsDt = DB.ExecuteDataset("select * from TsysWebTabControls where tabID=@p1 order by RowID,columnID", true, DB.NewDBParameter("@p1", tabId));
            // This counts every widget row of the tab, including any that are not placed later.
            numberOfWidgets = widgetsDt.Rows.Count;

            // Create the four possible columns
            var columns = new HtmlGenericControl[4];
            // Four columns are always built, but only the first ones the template needs are
            // attached to mainWidgets.
            for (int c = 0; c < columns.Length; c++)
            {
                columns[c] = new HtmlGenericControl("div");
                columns[c].ID = "column" + (c + 1);
                columns[c].Attributes.Add("class", "column");
                // Each column's 1-based number is stored in xml:lang.
                columns[c].Attributes.Add("xml:lang", (c + 1).ToString());
            }

            // Column widths per template
            string[] widths;
            // Each entry is the inline style of one column, and the array length sets how many
            // columns are shown. An unknown template shows no columns.
            switch (templateId)
            {
                case 1:
                    widths = new[] { "width:100%;float:left" }; break;
                case 2:
                    widths = new[] { "width:50%;float:left", "width:50%;float:left;*width:48%;" }; break;
                case 3:
                    widths = new[] { "width:25%;float:left", "width:75%;float:left" }; break;
                case 4:
                    widths = new[] { "width:75%;float:left", "width:25%;float:left;*width:23%;" }; break;
                case 5:
                    widths = new[] { "width:33%;float:left", "width:34%;float:left", "width:33%;float:left;*width:23%;" }; break;
                case 6:
                    widths = new[] { "width:25%;float:left", "width:50%;float:left", "width:25%;float:left;*width:23%;" }; break;
                case 7:
                    widths = new[] { "width:50%;float:left", "width:25%;float:left", "width:25%;float:left;*width:23%;" }; break;
                case 8:
                    widths = new[] { "width:25%;float:left", "width:25%;float:left", "width:25%;float:left", "width:25%;float:left;*width:23%;" }; break;
                default:
                    widths = new string[0]; break;
            }
            for (int c = 0; c < widths.Length; c++)
            {
                columns[c].Attributes.Add("style", widths[c]);
                mainWidgets.Controls.Add(columns[c]);
            }

            if (widgetsDt.Rows.Count > 0)
            {
                // The loader script is rebuilt from scratch only when the tab has widgets.
                // Otherwise the caller's value stays as it was.
                loadertext = "";
                foreach (DataRow dr in widgetsDt.Rows)
                {
                    bool added = false;
                    Control widget = CreateWidget(dr["TabControlID"].ToString(), Convert.ToInt32(dr["ControlID"]), dr["RowID"].ToString());
                    if (widget != null)
                    {
                        for (int c = 0; c < columns.Length; c++)
                        {
                            // ColumnID is 1-based, so ColumnID 1 goes into columns[0].
                            if (dr["columnID"].Equals(c + 1))
                            {
                                columns[c].Controls.Add(widget);
                                added = true;
                            }
                        }
                    }

                    // A widget that could not be built or placed gets no loader script.
                    if (!added)
                        continue;

                    DataTable controlDt = DB.ExecuteDataset("select * from TsysWebControls where ControlID=@p1", DB.NewDBParameter("@p1", dr["ControlID"].ToString()));
                    // Older IE versions don't preload widgets
                    if (HttpContext.Current.Request.Browser.Browser == "IE" && HttpContext.Current.Request.Browser.MajorVersion < 11)
                        controlDt.Rows[0]["Preload"] = false;

                    // Widgets that are not preloaded are fetched by script
                    if (controlDt.Rows.Count > 0 && !(bool)controlDt.Rows[0]["Preload"])
                    {
                        object tabControlId = dr["TabControlID"];
                        // The script requests the widget's page with its TabControlID. On success
                        // it replaces the spinner in the body div whose ID CreateWidget set, then
                        // calls WidgetLoaded. On failure the response text is shown in that div
                        // instead. For TabControlID 12, the target is #drbox12.
                        loadertext += "$.get('../" + Strings.StripLeftSlash(controlDt.Rows[0]["Path"].ToString()) + "', { TabControlID : " + tabControlId + "}, function(data) {\r\n";
                        loadertext += "$('#drbox" + tabControlId + "').html('');\r\n";
                        loadertext += "$('#drbox" + tabControlId + "').append(data);\r\n";
                        loadertext += "WidgetLoaded(" + tabControlId + ");\r\n";
                        loadertext += "}).fail(function (xhr, status, error) {$('#drbox" + tabControlId + "').html(xhr.responseText);});;\r\n";
                    }
                }
            }
        }

        /// <summary>
        /// Builds the box of a single widget, or null when the widget can't be built
        /// </summary>
        static Control CreateWidget(string tabControlId, int controlId, string rowId)
        {
            // Older IE versions are treated as not preloading, so their widgets show a spinner and
            // are loaded by the script from LoadTabWidgets.
            DataTable controlDt = DB.ExecuteDataset("select * from TsysWebControls where ControlID=@p1", DB.NewDBParameter("@p1", controlId));
            if (controlDt.Rows.Count > 0 && HttpContext.Current.Request.Browser.Browser == "IE" && HttpContext.Current.Request.Browser.MajorVersion < 11)
                controlDt.Rows[0]["Preload"] = false;

            if (controlDt.Rows.Count == 0)
                return null;

            try
            {
                // The name is trimmed and HTML-encoded before it goes into the title markup.
                string controlName = controlDt.Rows[0]["ControlName"].ToString().Trim();

                var widget = new HtmlGenericControl("div");
                widget.Attributes.Add("class", "dragbox drbox");
                // The box stores its TabControlID in xml:lang and its row ID in lang.
                widget.Attributes.Add("xml:lang", tabControlId);
                widget.Attributes.Add("lang", rowId);

                // Title bar
                var header = new HtmlGenericControl("div");
                header.Attributes.Add("class", "box_top");
                header.Attributes.Add("style", "padding-left:4px;");
                // The last img tag, the move icon, is left open here. Both branches below finish
                // it, and only editable widgets also get the edit icon.
                string headerHtml = " <div><img id='WIcon" + tabControlId + "' src='../" + Strings.StripLeftSlash(controlDt.Rows[0]["Icon"].ToString())
                                    + "' style='margin-bottom:-4px;' height='16' width='16'/></div><span id='WTitle" + tabControlId + "'> " + HttpUtility.HtmlEncode(controlName)
                                    + " </span><img class='DeleteWidget' src='" + General.PathPrefix() + "images/close.png' height='16' width='16' title='" + Tr.Do("Delete")
                                    + "'/><img class='arrow-4' src='" + General.PathPrefix() + "images/move.png'  title='" + Tr.Do("Move");
                if ((bool)controlDt.Rows[0]["CanEdit"])
                    headerHtml += "' height='16' width='16' /><img class='editb' src='" + General.PathPrefix() + "images/edit.png' title='" + Tr.Do("Edit") + "' height='16' width='16'/>";
                else
                    headerHtml += "' height='16' width='16'/>";
                header.InnerHtml = headerHtml;
                widget.Controls.Add(header);

                // Content
                var body = new HtmlGenericControl("div");
                body.Attributes.Add("class", "box_main");
                body.Attributes.Add("id", "drbox" + tabControlId);
                // A preloaded widget's page is run on the server with the current form kept, and
                // its output becomes the box content. If that page throws, the exception message
                // is shown in the box instead of failing the whole tab.
                if ((bool)controlDt.Rows[0]["Preload"])
                {
                    try
                    {
                        using (var writer = new StringWriter())
                        {
                            HttpContext.Current.Server.Execute("../" + Strings.StripLeftSlash(controlDt.Rows[0]["Path"].ToString()) + "?TabControlID=" + tabControlId, writer, true);
                            body.InnerHtml = writer.ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        body.InnerHtml = "ERROR: " + ex.Message;
                    }
                }
                else
                    body.InnerHtml = "<div style='text-align:center'><img src='" + General.PathPrefix() + "images/loading.gif' width='32' heigth='32'/></div>";
                widget.Controls.Add(body);

                // Shadow
                var shadow = new HtmlGenericControl("div");
                shadow.Attributes.Add("class", "shad");
                shadow.InnerHtml = "<div class='shad2'></div>";
                widget.Controls.Add(shadow);

                return widget;
            }
            catch
            {
                // Any other error while building the box returns null, which LoadTabWidgets treats
                // as a widget that was not placed.
                return null;
            }
        }

        /// <summary>
        /// Fills the list of widgets that can be added to a helpdesk tab
        /// </summary>
        static void FillWidgetList(DataList listDiv)
        {
            // Widgets marked NoHelpdesk = 1 are left out, and the list is sorted by name.
            DataTable widgetsDt = DB.ExecuteDataset("select * from TsysWebControls WHERE NoHelpdesk <> 1 order by ControlName");
            foreach (DataRow dr in widgetsDt.Rows)
            {
                // The rows are changed only in memory before binding. The leading slash is removed
                // from the icon path, and the name is translated and then HTML-encoded.
                dr["icon"] = Strings.StripLeftSlash(dr["icon"].ToString());
                dr["ControlName"] = HttpUtility.HtmlEncode(Tr.Do(dr["ControlName"].ToString()));
            }
            listDiv.DataSource = widgetsDt;
            listDiv.DataBind();
        }

        #endregion

    }
}
