/*
 * Adds, deletes and edits agent license keys in htblagentlicenses for the current request. Each
 * method reads its inputs from the request, validates them, writes through DB, refreshes the
 * current user's License, and writes a JsReturnObject to the response as JSON. Errors are caught
 * and returned as Error and Emsg. Anything that is not a CustomException is also written to the
 * error log. The request's handler must be a Page.
 */
using System;
using System.Web;
using System.Collections.Generic;
using GARTATRO.WS.Exclude;
using System.Web.UI;
using GARTATRO.Exceptions;

namespace GARTATRO.Controllers
{
    public static class LicenseController
    {
        internal static void AddLicenseKey()
        {
            // The cast comes before the try block, so a handler that is not a Page throws out of
            // the method and no JSON is written.
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            HttpContext ctx = HttpContext.Current;
            JsReturnObject jret = new JsReturnObject();
            string[] rowid = new string[1];

            try
            {
                string key = ctx.Request["licensekey"];

                // The key is tested two ways: as an agent license through the user's License, and
                // on a fresh License(true) object.
                System.Collections.Generic.KeyValuePair<LicenseStatus, string> userlicense = GARTATRO.User.Current().License.TestAgentLicense(key);


                License TestLicense = new License(true);
                TestLicense.TestLicense(ctx.Request["licensekey"]);


                // Only a key that neither test recognizes counts as invalid. A Null from one test
                // alone selects the other branch.
                if (userlicense.Key == LicenseStatus.Null && TestLicense.Status == LicenseStatus.Null)
                    throw new Exception("Invalid key.");


                // The agent test did not recognize the key but the standalone test did. The key is
                // saved through CF.LicenseSaveKey.AddKey, and rowid keeps its single null element.
                if (userlicense.Key == LicenseStatus.Null)
                {
                    if (TestLicense.Status == LicenseStatus.Banned)
                        throw new Exception("Blocked key.");
                    else if (TestLicense.Status == LicenseStatus.ExpiredKey)
                        throw new Exception("Expired key.");

                    CF.LicenseSaveKey.AddKey();
                    ConfigLog.Write(2, "Added new license key. (Your Ralvorix license).", GARTATRO.User.Current());
                }
                else
                {
                    if (userlicense.Key == LicenseStatus.Banned)
                        throw new Exception("Blocked key.");
                    else if (userlicense.Key == LicenseStatus.ExpiredKey)
                        throw new Exception("Expired key.");

                    // Looks for a duplicate before inserting. It throws CustomException, so the
                    // message reaches the client and nothing is logged.
                    string sql = "SELECT licenseid FROM htblagentlicenses WHERE [key]=@p1";

                    if (DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", key)).Rows.Count > 0)
                    {
                        throw new CustomException("This key is already in use.");
                    }
                    sql = "INSERT INTO htblagentlicenses ([key]) VALUES(@p1)";

                    int id;
                    // ExecuteInsert returns the new licenseid through its out parameter, and that
                    // id is sent back as the added row.
                    DB.ExecuteInsert(sql, out id, DB.NewDBParameter("@p1", key));
                    rowid = new string[1];
                    rowid[0] = id.ToString();

                    // Keeps the value returned by TestAgentLicense in the session under "gogo", as
                    // EditLicenseKey also does.
                    ctx.Session["gogo"] = userlicense.Value;

                    ConfigLog.Write(2, "Added new license key. (Agent license).", GARTATRO.User.Current());
                }

                // Refreshes after the database write so the user's License reflects the new key.
                GARTATRO.User.Current().License.Refresh();
                jret.AddedRows.Add(rowid);
            }
            catch (Exception ex)
            {
                // The exact type is compared, so a subclass of CustomException is still logged.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);

                jret.Error = true;
                jret.Emsg = ex.Message;
            }

            page.Response.Write(jret.GetJson());
        }
        internal static void DeleteLicenseKey()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            JsReturnObject jret = new JsReturnObject();

            try
            {
                // A missing or non-numeric id makes int.Parse throw. The exception is caught and
                // its message returned.
                int id = int.Parse(HttpContext.Current.Request["id"]);

                string sql = "DELETE FROM htblagentlicenses WHERE licenseid=@p1";
                // An id with no matching row deletes nothing, yet the response still reports "ok".
                DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", id));

                GARTATRO.User.Current().License.Refresh();
                jret.AddedRows.Add(new string[1] { "ok" });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);

                jret.Error = true;
                jret.Emsg = ex.Message;
            }

            page.Response.Write(jret.GetJson());
        }
        internal static void EditLicenseKey()
        {


            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            HttpContext ctx = HttpContext.Current;
            JsReturnObject jret = new JsReturnObject();
            string[] rowid = new string[1];

            try
            {
                int id = int.Parse(ctx.Request["id"]);
                string key = ctx.Request["licensekey"];

                // The row being edited is excluded, so saving a key unchanged on the same id
                // passes this check.
                string sql = "SELECT licenseid FROM htblagentlicenses WHERE [key]=@p1 AND licenseid <> @p2";


                if (DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", key), DB.NewDBParameter("@p2", id)).Rows.Count > 0)
                {
                    throw new CustomException("This key is already in use.");
                }

                // Unlike AddKey, editing accepts only keys the agent test recognizes. A Null
                // status is rejected as invalid.
                System.Collections.Generic.KeyValuePair<LicenseStatus, string> userlicense = GARTATRO.User.Current().License.TestAgentLicense(key);

                if (userlicense.Key == LicenseStatus.Null)
                    throw new Exception("Invalid key.");
                else if (userlicense.Key == LicenseStatus.Banned)
                    throw new Exception("Blocked key.");
                else if (userlicense.Key == LicenseStatus.ExpiredKey)
                    throw new Exception("Expired key.");

                sql = "UPDATE htblagentlicenses SET [key]=@p1 WHERE licenseid=@p2";

                // No check confirms that the id exists. The id is echoed back whether or not a row
                // was updated.
                DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", key), DB.NewDBParameter("@p2", id));

                rowid[0] = id.ToString();

                GARTATRO.User.Current().License.Refresh();

                ConfigLog.Write(2, "Edited agent license key.", GARTATRO.User.Current());
                ctx.Session["gogo"] = userlicense.Value;
                jret.AddedRows.Add(rowid);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex);

                jret.Error = true;
                jret.Emsg = ex.Message;
            }

            page.Response.Write(jret.GetJson());
        }
    }
}
