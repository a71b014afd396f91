/*
 * Handles the helpdesk look configuration page. A postback with action hdlogo uploads a new logo;
 * other requests dispatch on action to edit one column of htbllook or to delete the logo. Logo
 * files live in helpdesk/logo, which is emptied before every save or delete, so a successful
 * upload leaves just the new file. Edits write the new value, log before and after values through
 * ConfigLog, and reload the whole htbllook table into the application cache. Replies are JSON,
 * except the upload, which answers with a script for the parent frame or a redirect carrying an
 * error text.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    public class HelpdeskLookActions
    {
        public HelpdeskLookActions()
        {
        }

        public static void Load()
        {
            // Declare vars
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject jro = new GARTATRO.WS.Exclude.JsReturnObject();

            User.Current().CheckRoleRedirect(Enums.Permission.EditConfiguration);

            // Only the logo upload is tied to a postback. The other actions are read from the
            // query on any request, including a postback with a different action.
            if (page.IsPostBack && context.Request["action"] == "hdlogo")
            {
                // Update helpdesk logo
                string error = "error: ";
                FileUpload FileLogo = (FileUpload)page.FindControl("FileLogo");

                // Validate if a file is selected for upload
                if (FileLogo.PostedFile != null && FileLogo.PostedFile.ContentLength > 0)
                {
                    // Define vars
                    string fileName = Path.GetFileName(FileLogo.PostedFile.FileName);
                    // A GUID prefix gives the stored name a unique form such as <guid>_logo.png,
                    // and the same name is returned to the client.
                    string ranNo = System.Guid.NewGuid().ToString();
                    string physicalLocation = "";
                    string[] allowableExtensions = new string[]
		            {
			            ".jpg", ".gif", ".png", ".bmp", ".jpeg"
		            };

                    // Lowered and compared exactly against the list, so .PNG passes.
                    // Path.GetExtension returns only the last extension, so logo.png.exe yields
                    // .exe and is rejected.
                    string Extension = Path.GetExtension(FileLogo.FileName.ToLower());
                    bool fileonserver = false;
                    foreach (string s in allowableExtensions)
                    {
                        if (s == Extension)
                        {
                            fileonserver = true;
                            break;
                        }
                    }

                    // physical location
                    string pathPhysical = context.Server.MapPath("~") + "\\helpdesk\\logo\\";

                    // Check if logo is present
                    if (!Directory.Exists(pathPhysical))
                    {
                        // Created before the extension is validated, so even a rejected upload
                        // leaves the folder in place.
                        Directory.CreateDirectory(pathPhysical);
                    }

                    physicalLocation = context.Server.MapPath("~/helpdesk/") + General.CombinePath("logo", ranNo + "_" + fileName);

                    try
                    {
                        // Validate file extensions
                        if (!fileonserver)
                        {
                            // Raised as CustomException so the catch below sends the message back
                            // without writing it to the error file.
                            error += "file extension (" + Extension + ") is not alllowed.";
                            throw new GARTATRO.Exceptions.CustomException(error);
                        }

                        // Delete any current files in folder
                        {
                            // Existing files are removed first, so after a successful save the
                            // folder holds only the new logo.
                            DirectoryInfo directory = new DirectoryInfo(pathPhysical);
                            FileInfo[] files = directory.GetFiles();
                            foreach (FileInfo file in files)
                            {
                                file.Delete();
                            }
                        }

                        // Save new logo file
                        FileLogo.PostedFile.SaveAs(physicalLocation);

                        ConfigLog.Write((int)ChangeType.updated, "Altered helpdesk logo. (Helpdesk look)", User.Current());
                        jro.AddedRows.Add(new string[] { ranNo + "_" + fileName });

                        // Close overlayframe
                        page.Response.Clear();
                        // The reply is a script that calls closeIframe in the parent window with
                        // the JSON, whose one added row is the stored file name. The page is
                        // therefore expected to be loaded in a frame whose parent defines
                        // closeIframe.
                        page.Response.Write("<script>window.parent.closeIframe(" + jro.GetJson() + ");</script>");
                    }
                    catch (Exception ex)
                    {
                        if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                        {
                            ErrorLogging.LogToFile(ex, "");
                        }

                        // Redirect with error if anything goes wrong
                        page.Response.Write(page.Server.HtmlEncode(ex.Message));
                        // On failure the user is sent back to the upload action with the error
                        // text in the query string.
                        page.Response.Redirect("HelpdeskLookActions.aspx?action=hdlogo&error=" + page.Server.HtmlEncode(ex.Message));
                    }
                }
                else
                {
                    // Redirect with error if no file is selected
                    System.Web.Configuration.HttpRuntimeSection section = System.Configuration.ConfigurationManager.GetSection("system.web/httpRuntime") as System.Web.Configuration.HttpRuntimeSection;

                    int fileSizeLimit = 0;
                    if (section != null)
                    {
                        // maxRequestLength is in kilobytes, so dividing by 1024 and flooring gives
                        // whole megabytes. For example, 4096 gives 4MB and 30720 gives 30MB. 1000
                        // gives 0, and the message then shows the 30MB fallback text.
                        fileSizeLimit = (int)Math.Floor((double)section.MaxRequestLength / 1024);
                    }
                    error += "Filesize has to be between 0MB and " + (fileSizeLimit == 0 ? "30MB" : fileSizeLimit + "MB") + ".";
                    page.Response.Redirect("HelpdeskLookActions.aspx?action=hdlogo&error=" + page.Server.HtmlEncode(error));
                }
            }
            else
            {
                switch (context.Request["action"])
                {
                    case "editlook":
                        {
                            // Edit helpdesk look
                            // Declare vars
                            GARTATRO.WS.Exclude.JsReturnObject jro2 = new GARTATRO.WS.Exclude.JsReturnObject();

                            try
                            {
                                // Get data
                                string id = context.Request["id"];
                                // id names the htbllook column, and color carries the new value
                                // for every field, not only colors.
                                string value = context.Request["color"];
                                string chkdesc = "";
                                if (context.Request["description"] != null)
                                {
                                    chkdesc = context.Request["description"];
                                }

                                bool boolBefore = false, boolAfter = false;
                                int intBefore = 0;
                                string prettyBefore = "", prettyAfter = "";
                                // Any posted value of exactly "1" or "0" takes this flag path,
                                // whatever the column. singlebg is the radiobutton, whose 0/1 is
                                // logged as a name through GetBackgroundName. Other ids are
                                // checkboxes, and their old value must read back as a non-null bit
                                // for the (bool) cast.
                                if (value == "1" || value == "0")
                                {
                                    // Save boolean
                                    // Get current value
                                    if (id != "singlebg")
                                    {
                                        boolAfter = Convert.ToBoolean(int.Parse(value));
                                        boolBefore = (bool)DB.ExecuteScalar("Select " + QuoteColumn(id) + " from htbllook");
                                    }
                                    else
                                    {
                                        intBefore = Convert.ToInt32(DB.ExecuteScalar("Select " + QuoteColumn(id) + " from htbllook"));
                                        prettyBefore = GetBackgroundName(intBefore);
                                        prettyAfter = GetBackgroundName(int.Parse(value));
                                    }

                                    // Update Helpdesk look
                                    string strUpdate = "UPDATE htbllook SET " + QuoteColumn(id) + "=@p1";
                                    // Stored as an integer; the column name comes from the request
                                    // and goes through QuoteColumn.
                                    System.Data.IDbDataParameter[] parUpdate = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@p1", int.Parse(value)) };
                                    DB.ExecuteNonQuery(strUpdate, parUpdate);
                                    if (id == "singlebg")
                                    {
                                        ConfigLog.Write((int)ChangeType.updated, "Altered 'background' radiobutton. (Helpdesk look)", prettyBefore, prettyAfter, User.Current(), "radiobutton");
                                    }
                                    else
                                    {
                                        ConfigLog.Write((int)ChangeType.updated, "Altered '" + chkdesc + "' checkbox. (Helpdesk look)", boolBefore, boolAfter, User.Current(), "checkbox");
                                    }
                                }
                                else
                                {
                                    // Get before
                                    object before = DB.ExecuteScalar("Select " + QuoteColumn(id) + " from htbllook");

                                    // Save textfields
                                    string strUpdate = "UPDATE htbllook SET " + QuoteColumn(id) + "=@p1";
                                    System.Data.IDbDataParameter[] parUpdate = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@p1", value) };
                                    DB.ExecuteNonQuery(strUpdate, parUpdate);

                                    // Only these ids get a log entry; any other id is still
                                    // written to htbllook but not logged.
                                    switch (context.Request["id"])
                                    {
                                        case "name":
                                            ConfigLog.Write((int)ChangeType.updated, "Altered 'Name helpdesk' textbox'. (Helpdesk look)", before, value, User.Current());
                                            break;

                                        case "colorbg":
                                            ConfigLog.Write((int)ChangeType.updated, "Altered 'Background color' textbox'. (Helpdesk look)", before, value, User.Current());
                                            break;

                                        case "colorgradient1":
                                            ConfigLog.Write((int)ChangeType.updated, "Altered 'Color 1'. (Helpdesk look)", before, value, User.Current());
                                            break;

                                        case "colorgradient2":
                                            ConfigLog.Write((int)ChangeType.updated, "Altered 'Color 2'. (Helpdesk look)", before, value, User.Current());
                                            break;

                                        case "colortext":
                                            ConfigLog.Write((int)ChangeType.updated, "Altered 'Text color'. (Helpdesk look)", before, value, User.Current());
                                            break;

                                        case "font":
                                            ConfigLog.Write((int)ChangeType.updated, "Altered 'Text font'. (Helpdesk look)", before, value, User.Current());
                                            break;

                                        case "selectedtabcolor":
                                            ConfigLog.Write((int)ChangeType.updated, "Altered 'Active tab color'. (Helpdesk look)", before, value, User.Current());
                                            break;

                                        case "selectedtabtext":
                                            ConfigLog.Write((int)ChangeType.updated, "Altered 'Active tab text color'. (Helpdesk look)", before, value, User.Current());
                                            break;

                                        case "tabcolor":
                                            ConfigLog.Write((int)ChangeType.updated, "Altered 'Inactive tab color'. (Helpdesk look)", before, value, User.Current());
                                            break;

                                        case "tabtext":
                                            ConfigLog.Write((int)ChangeType.updated, "Altered 'Inactive tab text color'. (Helpdesk look)", before, value, User.Current());
                                            break;
                                    }
                                }

                                // Update look staus
                                context.Application["hdlook"] = DB.ExecuteDataset("SELECT * FROM htbllook");
                            }
                            catch (Exception ex)
                            {
                                // Reached only on failure; in that case the cached look in
                                // Application["hdlook"] is not reloaded.
                                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                                {
                                    ErrorLogging.LogToFile(ex, "");
                                }
                                jro2.Error = true;
                                jro2.Emsg = ex.Message;
                            }

                            page.Response.Write(jro2.GetJson());
                            break;
                        }

                    case "deletelogo":
                        {
                            // Delete helpdesk logo
                            // Declare vars
                            GARTATRO.WS.Exclude.JsReturnObject jro3 = new GARTATRO.WS.Exclude.JsReturnObject();
                            // Creating a missing folder first lets GetFiles run without throwing.
                            // Any failure only sets Error, with no message and no file log.
                            try
                            {
                                // Check if logo is present
                                string pathPhysical = context.Server.MapPath("~") + "\\helpdesk\\logo\\";
                                if (!Directory.Exists(pathPhysical))
                                {
                                    Directory.CreateDirectory(pathPhysical);
                                }

                                // Delete any current files in folder
                                DirectoryInfo directory = new DirectoryInfo(pathPhysical);
                                FileInfo[] files = directory.GetFiles();
                                foreach (FileInfo file in files)
                                {
                                    file.Delete();
                                }

                                ConfigLog.Write((int)ChangeType.deleted, "Deleted helpdesk logo. (Helpdesk look)", User.Current());
                            }
                            catch
                            {
                                jro3.Error = true;
                            }

                            page.Response.Write(jro3.GetJson());
                            break;
                        }
                }
            }
        }

        private static string QuoteColumn(string column)
        {
            // Wraps a name as a bracketed SQL Server identifier and doubles any closing bracket so
            // the text stays one identifier. For example, a]b becomes [a]]b], and null becomes [].
            return "[" + (column ?? "").Replace("]", "]]") + "]";
        }

        private static string GetBackgroundName(int i)
        {
            // Maps 0 to Gradient and 1 to Single color for the log text; any other value gives an
            // empty string.
            string s = "";
            if (i == 0)
            {
                s = "Gradient";
            }
            if (i == 1)
            {
                s = "Single color";
            }
            return s;
        }
    }
}
