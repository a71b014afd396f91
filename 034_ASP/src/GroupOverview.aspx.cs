/*
 * Renders the asset-group widget as hand-written HTML: a table of static groups with their totals,
 * then a table of dynamic groups whose counts are filled in later by the browser. The dynamic rows
 * carry ids of the form "dynGroup_<id>" and a loading image. The emitted script reads each id and
 * requests that group's count from this same page with an action parameter, then replaces the
 * image with the reply. Requests that carry an Action value get no markup from Render.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;

public partial class Widgets_GroupOverview : GARTATRO.BaseControl
{
    /// <summary>
    /// Runs before the control lifecycle, so these page settings already hold when markup is
    /// written; the base call comes first so its defaults are overridden and not the reverse.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
    }

    protected override void Render(HtmlTextWriter writer)
    {
        // The no-cache headers and an already-past expiry make the browser fetch the list and
        // counts again instead of reusing an old copy.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
        // The script's "action=" request matches this key, because ASP.NET request collections
        // ignore key case; such calls return before any widget markup is written.
        if (Request["Action"] != null)
            return;

        // Static rows come through the cache helper and must supply AssetGroupid, AssetGroup and
        // Total; dynamic rows come straight from the database, sorted by name, with no Total
        // column.
        DataTable staticGroups = GARTATRO.DB.GetDataFromCache(true, 30, "web50assetgroupoverview", "web50assetgroupoverview", new IDbDataParameter[0]);
        DataTable dynamicGroups = GARTATRO.DB.ExecuteDataset("SELECT AssetGroup, AssetGroupID FROM tblAssetGroups WHERE Dynamic = 1 ORDER BY AssetGroup", new IDbDataParameter[0]);

        writer.Write("\r\n<div class=\"dragbox-content\">\r\n    <span class=\"grr\">Static</span>\r\n    <div class=\"lijntje\"></div>\r\n  <table  class=\"widget2table\"  width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n    ");

        foreach (DataRow group in staticGroups.Rows)
        {
            // The group name is URL-encoded inside the title parameter and HTML-encoded as link
            // text, and the ampersands in the href are written as &amp;.
            writer.Write("\r\n    <tr>\r\n      <td width=\"15\" align=\"left\" ><img src=\"" + GARTATRO.General.PathPrefix()
                + "images/assetgroup.png\" width=\"10\" height=\"10\" hspace=\"2\" /></td>\r\n      <td align=\"left\" ><a href=\"report.aspx?det=web50getassetgroups&amp;@assetgroupid="
                + HttpUtility.HtmlEncode(group["AssetGroupid"])
                + "&amp;title=Assets+in+group+" + HttpUtility.UrlEncode(group["AssetGroup"].ToString())
                + "\">" + HttpUtility.HtmlEncode(group["AssetGroup"])
                + "</a></td>\r\n      <td align=\"right\" width=\"50\" >" + HttpUtility.HtmlEncode(group["Total"])
                + "</td>\r\n    </tr>\r\n    ");
        }

        writer.Write("\r\n  </table>\r\n  <span class=\"grr\">Dynamic</span>\r\n  <div class=\"lijntje\"></div>\r\n  <table  class=\"widget2table\"  width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n    ");

        foreach (DataRow group in dynamicGroups.Rows)
        {
            // The id goes unencoded into both the row id and the link. The script takes the piece
            // after the first underscore, so "dynGroup_12" yields "12".
            string groupId = group["AssetGroupid"].ToString();
            writer.Write("\r\n    <tr class=\"dynGroup\" id=\"dynGroup_" + groupId
                + "\">\r\n      <td width=\"15\" align=\"left\" ><img src=\"" + GARTATRO.General.PathPrefix()
                + "images/assetgroup.png\" width=\"10\" height=\"10\" hspace=\"2\" /></td>\r\n      <td align=\"left\" ><a href=\"" + GARTATRO.General.PathPrefix()
                + "report.aspx?&det=dynamicGroup&@assetgroupid=" + groupId
                + "&title=" + HttpUtility.UrlEncode(group["AssetGroup"].ToString())
                + "\">" + HttpUtility.HtmlEncode(group["AssetGroup"])
                + "</a></td>\r\n      <td class=\"assetCount\" align=\"right\" width=\"50\"><img height=\"10px\" src=\"" + GARTATRO.General.PathPrefix()
                + "images/loading.gif\"/></td>\r\n    </tr>\r\n    ");
        }

        writer.Write("\r\n  </table>\r\n  ");

        // The config link appears only for users who hold the EditConfiguration permission.
        if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration))
        {
            writer.Write("<div style=\"float:right\"><a href=\"" + GARTATRO.General.PathPrefix() + "configuration/AssetGroups/\" class=\"sml\">config</a></div>");
        }

        // The script uses jQuery and sends one GET per dynamic row; each reply replaces that row's
        // .assetCount cell.
        writer.Write("\r\n</div>\r\n\r\n<script>\r\n    $(\".dynGroup\").each(function(parameters) {\r\n        var dit = $(this);\r\n        var groupId = dit.attr(\"id\").split('_')[1];\r\n        $.get(\""
            + GARTATRO.General.PathPrefix()
            + "Widgets/GroupOverview.aspx?action=getdynamicgroupcount&dynamicGroupId=\"+groupId, function (data) {\r\n            var count = data;\r\n            dit.find(\".assetCount\").html(count);\r\n            \r\n        });\r\n        \r\n    });\r\n</script>\r\n\r\n");
    }
}
