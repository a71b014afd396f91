/*
 * Handles server-side AJAX requests that add, edit, load and delete preferred domain controller
 * rows in tsysDomainControllers. Each handler reads its inputs from the current page request. The
 * save handler writes a JSON result straight to the response. The delete handler writes a
 * configuration log entry, and the load handler fills a DataRow that the caller passes in.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data;
using System.IO;
using System.DirectoryServices;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using System.Web.UI.WebControls;
using System.Net.NetworkInformation;
using GARTATRO.Enums;

/// <summary>
/// Server side AJAX calls for preferred domain controllers
/// </summary>
namespace GARTATRO.CF
{
    public static partial class ScanningServerActions
    {
        private static void SavePreferredDomainController()
        {
            Page m_Page = (Page)System.Web.HttpContext.Current.Handler;
            JsReturnObject m_JsReturnObject = new JsReturnObject();

            // id must be numeric: a missing or non-numeric value makes Int32.Parse throw before
            // any database work.
            int id = Int32.Parse(m_Page.Request["id"]);
            string dns = m_Page.Request["dns"];
            string netbios = m_Page.Request["netbios"];
            string servername = m_Page.Request["servername"];

            // check if the domain controller's netbios already exists...
            bool duplicate = DB.ExecuteDataset("SELECT * FROM tsysDomainControllers WHERE DomainNetbios = @netbios AND DomainControllerID <> @id", DB.NewDBParameter("@netbios", netbios), DB.NewDBParameter("@id", id)).Rows.Count > 0;

            // The duplicate check skips the row with the same id. So an edit that keeps its own
            // netbios (id 5 saving 'CORP' while only row 5 holds 'CORP') is not treated as a
            // duplicate.
            if (!duplicate)
            {
                if (m_Page.Request["action"] == "AddPreferredDomainController")
                {
                    HttpContext mm_Context = System.Web.HttpContext.Current;
                    // ExecuteInsert replaces id with the new row's key through its out parameter,
                    // so the row sent back below carries the database id.
                    DB.ExecuteInsert("INSERT INTO tsysDomainControllers (DomainControllerDns, DomainNetbios, ServerName) " +
                                "VALUES (@dns, @netbios, @servername)", out id, DB.NewDBParameter("@dns", dns), DB.NewDBParameter("@netbios", netbios), DB.NewDBParameter("@servername", servername));
                    ConfigLog.Write((int)ChangeType.added, "Added preferred domain controller: '" + mm_Context.Request["dns"] + "'. (Active Directory Preferred Domain Controller)", User.Current());
                }
                else if (m_Page.Request["action"] == "EditPreferredDomainController")
                {
                    DB.ExecuteNonQuery("UPDATE tsysDomainControllers SET DomainControllerDns = @dns, DomainNetbios = @netbios, ServerName = @servername WHERE DomainControllerID = @id",  DB.NewDBParameter("@dns", dns), DB.NewDBParameter("@netbios", netbios), DB.NewDBParameter("@servername", servername), DB.NewDBParameter("@id", id));
                    ConfigLog.Write((int)ChangeType.updated, "Altered preferred domain controller. (Active Directory Preferred Domain Controller)", User.Current());
                }
                // Sends back one table row of five cells: the id, the HTML-encoded dns and
                // netbios, and edit and delete links. servername is stored but not returned.
                m_JsReturnObject.AddedRows.Add(new string[5] { id.ToString(), HttpUtility.HtmlEncode(dns), HttpUtility.HtmlEncode(netbios), "<a href='#' class='editPrefDomainController'><img src='" + General.PathPrefix() + "images/edit.png' /></a>", "<a href='#' class='table-action-deletelink'><img src='" + General.PathPrefix() + "images/delete16.png' /></a>" });
            }
            else
            {
                m_JsReturnObject.Error = true;
                m_JsReturnObject.Emsg = "A Domain Controller with this netbios already exists.";
            }
            m_Page.Response.Write(m_JsReturnObject.GetJson());
        }

        private static void LoadDomainController(ref DataRow row)
        {
            Page m_Page = (Page)System.Web.HttpContext.Current.Handler;

            // Expects the id to exist: with no matching row, indexing Rows[0] throws.
            row = DB.ExecuteDataset("SELECT TOP 1 * FROM tsysDomainControllers WHERE DomainControllerID = @id",  DB.NewDBParameter("@id", m_Page.Request["id"])).Rows[0];
        }

        private static void DeletePreferredDomainController()
        {
            HttpContext m_Context = System.Web.HttpContext.Current;
            Page m_Page = (Page)System.Web.HttpContext.Current.Handler;

            DB.ExecuteNonQuery("DELETE FROM tsysDomainControllers WHERE DomainControllerID = @id",  DB.NewDBParameter("@id", m_Page.Request["id"]));

            // The logged name is taken from the request's dns value, not read from the row just
            // deleted.
            ConfigLog.Write((int)ChangeType.deleted, "Deleted preferred domain controller: '" + m_Context.Request["dns"] + "'. (Active Directory Preferred Domain Controller)", User.Current());
        }
    }
}
