/*
 * Code-behind for a popup scanning page that manages rows of the scanning_ScanServer table. On
 * load, when Save and exclude are in the request, it looks up the stored targettype for that
 * exclude value and puts a JSON list of target types in session, with the matching entry marked
 * Checked. The upload handler replaces the whole table with the distinct fields of an uploaded CSV
 * file. The mass handler appends one row per asset chosen by a query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

public partial class Scanning_ScanningMethods_ScanningServerActions : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // ScriptTimeout is in seconds, so this huge value keeps long requests from being cut off
        // by the runtime.
        Server.ScriptTimeout = 30000000;

        WebLibrary objWeb = new WebLibrary();
        // Redirect(url) ends the response, so demo sessions never reach the page setup below.
        if (objWeb.IsDemo()) { HttpContext.Current.Response.Redirect("Demo.aspx"); }

        Master.IsPopup = true;
        Master.PageTitle = "Scanning";


        // The lookup runs only when both values are present; otherwise the page just renders.
        if (Request.QueryString["Save"] != null && Request["exclude"] != null)
        {
            try
            {
                Regex scanregex = new Regex(@"((^[^,]{1,})|(,[^,]{1,}))+");

                // Accepted only when the whole value is one or more comma-separated runs of
                // non-comma characters, so letters and digits are both allowed.
                if (scanregex.Match(Request["exclude"]).Value == Request["exclude"])
                {
                    SqlConnection objConnection = new SqlConnection(objApplication.GetDBConnection());
                    objConnection.Open();
                    

                    string alltargetTypes = "[{\"targettype\": 3, \"targetname\":    \"Preferred scan servers only\",   \"selected\": false},{\"targettype\": 1, \"targetname\": \"Scan inventory\", \"selected\": true},{\"targettype\": 2, \"targetname\": \"Scan inventory + installed software + processes and services\",\"selected\": false},{\"targettype\": 4, \"targetname\": \"Scan files only\",\"selected\": false}]";

                    int targettype = 1;

                    SqlCommand objSelect = new SqlCommand("Select targettype from [scanning_ScanServer] where exclude=@exclude", objConnection);
                    objSelect.Parameters.Add(new SqlParameter("@exclude", Request["exclude"]));
                    // Only the first matching row is read; with no match targettype keeps its
                    // default of 1.
                    SqlDataReader dr = objSelect.ExecuteReader();
                    
                    if(dr.Read())
                    {
                        targettype = Convert.ToInt32(dr["targettype"]);
                    }

                    dr.Close();
                    objConnection.Close();

                    // Marks the stored type by text substitution, e.g. targettype 2 turns
                    // "targettype": 2, into "targettype": 2,"Checked": true,; a value not in the
                    // list changes nothing.
                    alltargetTypes = alltargetTypes.Replace("\"targettype\": " + targettype + ",","\"targettype\": " + targettype + ",\"Checked\": true,");

                    Session["alltargetTypes"] = alltargetTypes;

                    return;

                }
                else
                {
                    Response.Write("<script>alert('Computer Netbios Name can only contain alphanumerical characters');window.close();</script>");
                    Response.Flush();
                }

            }
            catch {
                // Any failure in the lookup just closes the popup, with no message shown.
                Response.Write("<script language=\"javascript\">window.close();</script>");
                Response.Flush();
            }
        }
       
    }

    protected void ButtonUploadClick(object sender, EventArgs e)
    {
        LSDBConfigFileServer objDB = new LSDBConfigFileServer();

        bool fileOk = false;

        if (FileText.HasFile)
        {
            //Get File Type
            String fileExtension = Path.GetExtension(FileText.FileName).ToLower();
            
            // Only the .csv extension passes; the check is on the file name, not its content.
            if (fileExtension != ".csv")
            {
                Response.Redirect("?error=File not supported, only csv or txt are supported");
            }
            else if (FileText.FileContent.Length > 400000)
            {
                // The limit is 400000 bytes of uploaded content.
                Response.Redirect("?error=Scan too large to upload using this method please consider using subnet scan");
            }
            else
            {
                var list = new List<string>();

                // Every line is split on commas and every field is kept untrimmed, so "a, b"
                // yields "a" and " b".
                using (StreamReader sr = new StreamReader(FileText.FileContent))
                {
                    // read till eof
                    while (sr.EndOfStream == false)
                    {
                        // read from line
                        string[] temp = sr.ReadLine().Split(',');
                        // loop from temp
                        for (int i = 0; i < temp.Length; i++)
                        {
                            // add to List
                            list.Add(temp[i]);
                        }
                    }
                }

                LSDBObject objDBObject = new LSDBObject();
                // The table is emptied before inserting, so after an upload it holds only the
                // file's entries.
                string sSQL = "Truncate table [dbo].[scanning_ScanServer]";
                objDBObject.Execute(sSQL);

                objDBObject = new LSDBObject();

                foreach (string ipAddress in list.Distinct().ToList())
                {
                    // Blank or whitespace-only fields, such as those from trailing commas, are
                    // skipped.
                    if (ipAddress.Trim() != "")
                    {
                        objDB.Insert("scanning_ScanServer", new DataField[]{
                                    new DataField(LSDBType.dbNVarChar,"exclude",ipAddress),
                                    new DataField(LSDBType.dbNVarChar,"comment","file upload"),
                                    new DataField(LSDBType.dbDateTime,"lastupdate",DateTime.Now.ToString())},1);
                    }
                }

                
                Response.Redirect("?successMessage=Scan Servers restored successfully");
            }
          
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {

    }
    protected void btnMassOK_Click(object sender, EventArgs e)
    {
        LSDBConfigFileServer objDB = new LSDBConfigFileServer();

        // Selects assets linked to software 16454 or listed in ralvorix_openvulnquery, labelling
        // each 'Scanner' when the software link exists and 'Not Scanner' otherwise.
        String sSQL = "SELECT *,case WHEN exists (SELECT id FROM [AssetRelation] WHERE assetid=assets.assetid and softwareid=16454) then 'Scanner' else 'Not Scanner' end as isPreferredScanServer FROM assets WHERE (exists (SELECT id FROM [AssetRelation] WHERE assetid=assets.assetid and softwareid=16454) or [assets].[assetid]  in (SELECT assetid FROM [ralvorix_openvulnquery] ))";

        LSDBObject objdbObject = new LSDBObject();

        DataTable objDataTable = objdbObject.Execute(sSQL);

        foreach (DataRow objDataRow in objDataTable.Rows)
        {
            // Rows are appended without clearing the table first, unlike the upload handler; the
            // label becomes the comment and also sets the bit flag.
            objDB.Insert("scanning_ScanServer", new DataField[]{
                                    new DataField(LSDBType.dbNVarChar,"exclude",objDataRow["ipaddress"]),
                                    new DataField(LSDBType.dbNVarChar,"comment",objDataRow["isPreferredScanServer"]),
                                    new DataField(LSDBType.dbBit,"isPreferredScanServer", Convert.ToString(objDataRow["isPreferredScanServer"])=="Scanner" ? true : false)},1);
        }
    }
    
    protected void btnSaveText_Click(object sender, EventArgs e)
    {
       

    }
    
}
