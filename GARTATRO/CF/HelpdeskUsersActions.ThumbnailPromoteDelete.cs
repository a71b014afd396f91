/*
 * Handles three helpdesk user actions, each writing straight into the current HTTP response: a
 * JPEG thumbnail of the current user's temporary profile picture, an agent promotion, and a user
 * deletion guarded by reference checks. The thumbnail is built in steps. The stored picture is
 * scaled so its smaller side is 100 pixels, encoded to JPEG in memory, then drawn onto a 100x100
 * bitmap anchored at the top-left so the excess is cut away. Promotion and deletion read request
 * parameters, run parameterized SQL through DB, and reply with JSON from JsReturnObject.
 * CustomException messages go back to the caller unlogged, while any other exception is logged to
 * file first.
 */
using GARTATRO.Controllers;

using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.UI;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    public partial class HelpdeskUsersActions
    {
        /// <summary>
        /// Write the temporary profile picture as a 100x100 thumbnail to the response
        /// </summary>
        static void WriteThumbnailResponse()
        {
            Image img = null;
            Bitmap imgout = null;

            HttpContext context = HttpContext.Current;
            // Clearing discards anything already buffered, so only JPEG bytes follow the
            // image/jpeg content type.
            context.Response.Clear();
            context.Response.ContentType = "image/jpeg";
            // FindImageCodec returns null when no encoder matches; the same codec and quality-100
            // parameters serve both the in-memory save and the final save.
            System.Drawing.Imaging.ImageCodecInfo ii = FindImageCodec("image/jpeg");
            System.Drawing.Imaging.EncoderParameters ep = new System.Drawing.Imaging.EncoderParameters(1);
            System.Drawing.Imaging.EncoderParameter ip = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, Convert.ToInt64(100));
            ep.Param[0] = ip;

            // Each user has a single temporary picture, keyed by the current user's ID.
            // Forward slashes: the native image loader gets the path as it is, without Mono's IO mapping of '\\'.
            string file = context.Server.MapPath(General.PathPrefix() + "helpdesk/pictures/" + User.Current().UserID + "(temp).jpg");
            img = Image.FromFile(file);
            // Example: a 400x300 picture has the smaller height, so the ratio is 100/300 and the
            // scaled size is 133x100.
            Size size = ComputeScaledSize(img.Width, img.Height, 100);
            imgout = new Bitmap(size.Width, size.Height);
            // Draw a new image in the scaled Bitmap: 
            dynamic g = System.Drawing.Graphics.FromImage(imgout);
            // The white background shows wherever the source has transparent pixels.
            g.Clear(Color.White);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.DrawImage(img, 0, 0, imgout.Width, imgout.Height);
            // Image.FromFile keeps the file locked until the image is disposed, so it is released
            // as soon as the scaled copy is drawn.
            img.Dispose();
            img = null;

            // The scaled bitmap is encoded to JPEG in memory and read back as org, so the crop
            // draws from the encoded image.
            Stream stream = new MemoryStream();
            imgout.Save(stream, ii, ep);

            Image org = Image.FromStream(stream);

            // Create a 100x100, 32-bit Bitmap for the crop
            Rectangle destRect = new Rectangle(new Point(0, 0), new Size(100, 100));
            Bitmap crop = new Bitmap(destRect.Width, destRect.Height);

            // Create a graphics object and crop the image
            dynamic f = System.Drawing.Graphics.FromImage(crop);

            f.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            f.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            f.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            f.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            // No target size is given, so org is drawn at the origin and whatever lies beyond 100
            // pixels in either direction falls outside crop.
            f.DrawImage(org, 0, 0);

            crop.Save(context.Response.OutputStream, ii, ep);

            g.Dispose();
            g = null;
        }

        /// <summary>
        /// Get mime codecinfo from mimetype
        /// </summary>
        static System.Drawing.Imaging.ImageCodecInfo FindImageCodec(string mimeType)
        {
            // The MIME comparison ignores case and the first matching encoder wins.
            System.Drawing.Imaging.ImageCodecInfo[] encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            foreach (System.Drawing.Imaging.ImageCodecInfo codec in encoders)
            {
                if (codec.MimeType.ToLowerInvariant() == mimeType.ToLowerInvariant())
                {
                    return codec;
                }
            }
            return null;
        }

        /// <summary>
        /// Scales image so its smaller side gets the given size, without aspect ratio change  
        /// </summary>
        static Size ComputeScaledSize(int width, int height, int maxSize)
        {
            // The ratio comes from the smaller side; a square image takes the else branch and uses
            // width, giving 100x100.
            decimal ratio = new decimal(0);
            if (height < width)
            {
                ratio = (decimal)maxSize / (decimal)height;
            }
            else
            {
                ratio = (decimal)maxSize / (decimal)width;
            }
            // Convert.ToInt32 on a decimal rounds to the nearest integer, so 300x400 gives ratio
            // 100/300 and size 100x133 (133.33 rounds down).
            Size size = new Size(Convert.ToInt32((decimal)width * ratio), Convert.ToInt32((decimal)height * ratio));
            return size;
        }

        /// <summary>
        /// Reads comma-separated teams and leaders, joins each list with semicolons and echoes both
        /// in the reply. When type is promote and uid is present, it also sets the user's role and
        /// optionally the email.
        /// </summary>
        static void PromoteAgent()
        {
            System.Web.HttpContext context;
            string teamIds;
            string leaderIds;
            Page p = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            context = System.Web.HttpContext.Current;

            GARTATRO.WS.Exclude.JsReturnObject ret = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {
                teamIds = "";
                leaderIds = "";

                // Teams are required; an empty value ends the action with a CustomException
                // message returned to the caller.
                if (context.Request["teams"] != "")
                {
                    string[] teams = context.Request["teams"].Split(',');
                    if (teams.Length == 0)
                    {
                        throw new GARTATRO.Exceptions.CustomException("Agents need to belong to at least one team.");
                    }
                    // Example: "3,7" becomes "3;7"; an empty entry is kept, so "1,,2" becomes
                    // "1;;2".
                    foreach (string tid in teams)
                    {
                        if (teamIds != "")
                            teamIds += ";";
                        teamIds += tid;
                    }
                }
                else
                {
                    throw new GARTATRO.Exceptions.CustomException("Agents need to belong to at least one team.");
                }
                // Leaders are optional; an empty value leaves leaderIds empty.
                if (context.Request["leaders"] != "")
                {
                    string[] leaders = context.Request["leaders"].Split(',');
                    foreach (string tid in leaders)
                    {
                        if (leaderIds != "")
                            leaderIds += ";";
                        leaderIds += tid;
                    }
                }
                // The joined lists are added as one row before any promotion step, so the row is
                // present even if a later step fails.
                ret.AddedRows.Add(new string[]
                {
                    teamIds,leaderIds
                });

                // Without type=promote and a uid, nothing is written to the database and the reply
                // only echoes the lists.
                if (context.Request["type"] != null && context.Request["type"] == "promote" && context.Request["uid"] != null)
                {
                    // Role "0" is rejected before any update runs.
                    if (context.Request["agentrole"] == "0")
                    {
                        throw new GARTATRO.Exceptions.CustomException("Agents need to have a role assigned.");
                    }
                    // Role and email are separate statements, so if the email update fails the
                    // role change is already stored.
                    string sql = "UPDATE htblusers SET RoleID = @p1 WHERE userid = @p2";
                    DB.ExecuteNonQuery(sql, new System.Data.IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", context.Request["agentrole"]),
                        DB.NewDBParameter("@p2", context.Request["uid"])
                    });

                    // The email changes only when a non-empty value is sent; otherwise the stored
                    // email is kept.
                    if (context.Request["email"] != null && context.Request["email"] != "")
                    {
                        string sql2 = "UPDATE htblusers SET email = @p1 WHERE userid = @p2";
                        DB.ExecuteNonQuery(sql2, new System.Data.IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", context.Request["email"]),
                        DB.NewDBParameter("@p2", context.Request["uid"])
                    });
                    }
                }
            }
            catch (Exception ex)
            {
                // The check compares exact types, so an exception derived from CustomException
                // would still be logged.
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                ret.Error = true;
                ret.Emsg = ex.Message;
            }


            // The reply is written whether or not an error occurred; callers must inspect the
            // Error flag in the JSON.
            p.Response.Clear();
            p.Response.Write(ret.GetJson());
        }

        /// <summary>
        /// Deletes the user named by the userid parameter after confirming that no tickets, notes,
        /// history or relations still reference them (or their agent record). It then removes the
        /// agent record, the user row and the client record, and writes a configuration log entry.
        /// </summary>
        static void DeleteUser()
        {
            int userId;
            GARTATRO.WS.Exclude.JsReturnObject ret;
            int agentId;
            DataTable table;
            Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            DataTable agents;
            HttpContext context = System.Web.HttpContext.Current;

            ret = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {

                // int.Parse throws on a missing or non-numeric userid; that lands in the generic
                // catch, is logged, and its message is returned.
                userId = int.Parse(context.Request["userid"]);
                // The name is read before deletion so the configuration log entry below can still
                // show it.
                String username = Utils.FixDbNull<string>(DB.ExecuteScalar("select name from htblusers where userid = @userid", DB.NewDBParameter("@userid", userId)));

                agents = DB.ExecuteDataset("SELECT agentid FROM htblagents WHERE userid = @p1", DB.NewDBParameter("@p1", userId));
                // Agent checks run only when the user has an agent row, and only the first row's
                // agentid is used.
                if (agents.Rows.Count > 0)
                {
                    agentId = (int)agents.Rows[0][0];
                    // Any row from this union means the agent still appears on tickets, in history
                    // (either agent column) or in assignment exclusions, so deletion is refused.
                    table = DB.ExecuteDataset(@"SELECT agentid AS AAA FROM htblticket WHERE agentid = @p1 UNION
                                                SELECT agentid AS AAA FROM htblhistory WHERE agentid = @p1 OR agentid2 = @p1 UNION
                                                SELECT typeid AS AAA FROM htblassignexclusions WHERE typeid = @p1", 
                                                DB.NewDBParameter("@p1", agentId));
                    if (table.Rows.Count > 0)
                    {
                        throw new GARTATRO.Exceptions.CustomException("Transfer this agent's data to a different agent first.");
                    }

                    table = DB.ExecuteDataset("SELECT agentid AS AAA FROM htbltickettypes WHERE agentid = @p1",
                        DB.NewDBParameter("@p1", agentId));
                    if (table.Rows.Count > 0)
                    {
                        throw new GARTATRO.Exceptions.CustomException("This agent is set as a default agent for a tickettype. Alter the default agent first.");
                    }
                }

                // anyway, delete user
                table = DB.ExecuteDataset(@"SELECT fromuserid AS AAA FROM htblticket WHERE fromuserid = @p1 UNION 
                                                    SELECT userid AS AAA FROM htblnotes WHERE userid = @p1 UNION
                                                    SELECT userid AS AAA FROM htblhistory WHERE userid = @p1 OR (userid2 = @p1 AND typeid <> 45) UNION
                                                    SELECT userid AS AAA FROM htblticketuserrelation WHERE userid = @p1 UNION
                                                    SELECT userid_lastnote AS AAA FROM htblticket WHERE userid_lastnote = @p1", DB.NewDBParameter("@p1", userId));
                // These user-level checks apply to every user, agent or not; history rows naming
                // the user as userid2 with typeid 45 do not block deletion.
                if (table.Rows.Count > 0)
                {
                    throw new GARTATRO.Exceptions.CustomException("Transfer this user's data to a different user first.");
                }

                // The agent record is removed only after every check has passed, so a refused
                // deletion leaves all data untouched.
                if (agents.Rows.Count > 0)
                {
                    AgentController.DeleteAgent((int)agents.Rows[0][0]);
                }

                // History rows pointing at this user through userid3 take the userid2 value
                // instead and get luceneadded reset to 0, before the user row disappears.
                DB.ExecuteNonQuery(@"UPDATE htblhistory SET userid3 = userid2, luceneadded = 0 WHERE userid3 = @p1", DB.NewDBParameter("@p1", userId));
                DB.ExecuteNonQuery(@"DELETE FROM htblusers WHERE userid = @p1", DB.NewDBParameter("@p1", userId));

                ClientController.DeleteClient(userId);

                // The log entry uses the name captured at the start, since the user row no longer
                // exists here.
                ConfigLog.Write((int)ChangeType.deleted, "Deleted user :'" + username + "' (Users)", User.Current());

            }
            catch (Exception ex)
            {
                // As in PromoteAgent, only the exact CustomException type skips file logging.
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                ret.Error = true;
                ret.Emsg = ex.Message;
            }


            page.Response.Clear();
            page.Response.Write(ret.GetJson());
        }
    }
}
