/*
 * Takes an uploaded asset CSV from users with EditData permission, parses it and keeps the rows in
 * session under IACSV. A postback with a non-empty file replaces any stored rows and shows the
 * file name. Any other request clears them. Responses are marked uncacheable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO;

public class AssetsImport : NoViewStatePage
{
    protected TextBox TextbrowseOverlap;
    protected HtmlInputFile FileImportAssets;
    protected HtmlGenericControl assetImportResults;

    public DataTable Dsname;
    public DataTable Dsspace;
    public DataTable Dssql;
    public Dictionary<string, long> Size;

    public int Schemaversion = 0;
    public int TotalAssets = 0;

    public bool DefaultPassword = false;
    public bool ShrinkLog = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);

        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        // A postback with a zero-length file goes to the else branch and also drops the stored
        // rows.
        if (IsPostBack && FileImportAssets.PostedFile.ContentLength > 0)
        {
            FileImportAssets.Disabled = true;

            // Cleared first so that a rejected file leaves no rows from an earlier upload.
            Session["IACSV"] = null;
            List<string[]> importedCSV = General.ParseCSV(FileImportAssets.PostedFile.InputStream, 10001);

            if (importedCSV.Count > 0)
            {
                Session["IACSV"] = importedCSV;

                TextbrowseOverlap.Text = FileImportAssets.PostedFile.FileName;
                assetImportResults.InnerHtml = "";
            }
            else
            {
                // An empty parse result is reported as going over the line limit.
                assetImportResults.InnerHtml = "<span style=\"color:red;\">Too many lines in the imported file, maximum is 10000.</span>";
            }

            FileImportAssets.Disabled = false;
        }
        else
        {
            Session["IACSV"] = null;
        }
    }
}
