/*
 * Renders the change-permission form for one role as HTML. It loads the role row and that role's
 * permission rows using the request's id value, then writes the role name. It then writes one
 * checkbox with an icon label for each permission ID, in a fixed order that is not numeric. A box
 * gets checked="checked" when any permission row carries its ID. Several boxes also get a disabled
 * attribute when a parent ID is absent: ID 1 gates seventeen boxes, ID 5 gates 6, ID 14 gates 44,
 * and ID 29 gates sixteen boxes. Fixed markup comes from literal writes and from contiguous slices
 * of a UTF-8 resource, and each piece is bracketed by page-inspector tracing calls that carry the
 * .aspx path, an offset and a length.
 */
#pragma warning disable 1591

using System.Data;
using System.Linq;
using System.Web;

namespace ASP
{
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Writes the whole permission form straight to __w in one pass, with no buffering or early
        /// exit. Both database reads happen near the top, after only a short whitespace write, so
        /// an exception there leaves just that whitespace in the writer. After that every step is a
        /// write, a tracing call or an Any() test against rPermissions. Callers get the finished
        /// markup as a side effect on __w and no return value.
        /// </summary>
        private void __Renderfrmchangepermission(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            // Holds the first row of the tsysroles query. The only column read from it is "name",
            // which becomes the visible role title.
            global::System.Data.DataRow role;
            // Holds every tsysRolePermissions row for the requested role. Each checkbox below
            // decides checked, and sometimes disabled, by scanning this table for a matching
            // permissionID. An empty table leaves every box unchecked.
            global::System.Data.DataTable rPermissions;
            // True when the role has a row with permissionID 1. It is computed once and reused as
            // the disabled gate for seventeen boxes: 2, 3, 4, 7 to 17 except 16's neighbour order
            // aside, 43, 5 and 47.
            bool hasTicketPermission;
            // True when the role has a row with permissionID 5. Besides checking box 5, it gates
            // only box 6, which is written disabled whenever this is false.
            bool hasAssetsPermission;
            // True when the role has a row with permissionID 29. It checks box 29 and is the
            // disabled gate for boxes 30 to 42, 45, 46 and 48, sixteen boxes in all.
            bool hasPermission29;

            // Each End/Begin pair closes the previous tracing span and opens the next. Each span
            // is tagged with the .aspx path, a start offset, a length and a flag. The spans are
            // contiguous: this one starts at 55712 with length 6, and the next starts at 55712 + 6
            // = 55718. An edit that changes a span's length must shift every later offset.
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 55712, 6, true});
            // This is six characters, a CR, an LF and four spaces, which matches the length 6
            // given to the span opened just above.
            __w.Write("\r\n    ");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 55718, 297, false});
            // Looks up the role by the request's "id" value, passed as the @roleid parameter
            // rather than spliced into the SQL text. Rows[0] assumes at least one match. When no
            // role has that id, indexing an empty row collection throws, and rendering stops
            // before any role markup is written.
            role = GARTATRO.DB.ExecuteDataset("SELECT * FROM tsysroles WHERE roleid = @roleid", GARTATRO.DB.NewDBParameter("@roleid", Request["id"])).Rows[0];
            // Reads every permission row for the same @roleid value. Duplicate rows for one ID do
            // not matter, because each later test only asks whether any row matches. A role with
            // no rows yields an empty table rather than a failure, and the form then renders with
            // nothing checked.
            rPermissions = GARTATRO.DB.ExecuteDataset("SELECT * FROM tsysRolePermissions WHERE roleid = @roleid", GARTATRO.DB.NewDBParameter("@roleid", Request["id"]));
            // This span has length 265, the same as the resource slice written next. It starts at
            // 56015, which is 55718 + 297 from the code span before it.
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 56015, 265, true});
            // Copies 265 bytes starting at offset 26870 of the page's UTF-8 resource into the
            // writer. The resource slices in this method are contiguous: the next one starts at
            // 26870 + 265 = 27135, and every later one starts where the previous one ended.
            WriteUTF8ResourceString(__w, 26870, 265, true);
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 56280, 19, false});
            // The role name is the only database text placed into the markup. HtmlEncode turns
            // characters such as < and & into entities, so a name containing them shows as text
            // instead of being parsed as tags.
            __w.Write(HttpUtility.HtmlEncode(role["name"]));
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 56299, 337, true});
            // This is the second resource slice, starting at 27135 with length 337. Together with
            // the literal on the next numbered write, it ends with the opening of the permission_1
            // row.
            WriteUTF8ResourceString(__w, 27135, 337, true);
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 56636, 109, false});
            // Caches the test for permissionID 1 because nineteen later decisions read it: the
            // checked state of box 1 and the disabled state of seventeen other boxes. The (int)
            // cast unboxes the column value, so the column must hold Int32 values with no DBNull.
            // Any other stored type makes the cast throw.
            hasTicketPermission = rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 1);
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 56745, 100, true});
            // Opens the permission_1 checkbox and leaves the tag unclosed so that optional
            // attributes can be appended before "/>". Box 1 gets no disabled test of its own, so
            // it is one of the boxes that is never disabled.
            __w.Write("\r\n                    <td valign=\"top\"><input type=\"checkbox\" id=\"permission_1\" name=\"permission_1\" ");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 56845, 34, false});
            // Only checked="checked" is appended here. An unchecked box gets no attribute at all,
            // so the browser's default unchecked state applies.
            if (hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 56879, 17, true});
                // This literal is 17 characters long, matching the span length 17 opened just
                // before it. Every checked write in this method uses the same 17-character string.
                __w.Write("checked=\"checked\"");
                // When hasTicketPermission is false, the two spans at 56879 and 56896 are never
                // opened. Tracing then jumps from the 34-long code span straight to 56903 = 56896
                // + 7.
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 56896, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 56903, 136, true});
            // Closes box 1's input and starts its label. Because the label's for attribute matches
            // the input's id, clicking the label text toggles the box.
            __w.Write("/></td>\r\n                    <td>\r\n                        <label for=\"permission_1\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 57039, 26, false});
            // Whatever PathPrefix returns is written directly in front of a relative image path
            // inside the src attribute. It therefore acts as the base of every icon URL in this
            // form.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 57065, 328, true});
            // This resource slice starts at 27472, which is 27135 + 337, with length 328. It
            // carries the markup between box 1's icon path and the place where box 2's attributes
            // are appended.
            WriteUTF8ResourceString(__w, 27472, 328, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 57393, 80, false});
            // Box 2 is checked when any row has permissionID 2. Unlike IDs 1, 5 and 29, this
            // result is not cached, because nothing else depends on it.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 2)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 57473, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 57490, 43, false});
            }
            // Box 2 is disabled whenever permission 1 is absent, even if permission 2 itself is
            // stored. For example, a role with rows {2} and no 1 renders box 2 checked but
            // disabled. Under standard HTML form rules, a disabled control is left out of the
            // submitted data unless something enables it first.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 57533, 8, true});
                // The literal "disabled" is 8 characters, matching the span length 8. The
                // attribute has no value, which HTML accepts for boolean attributes.
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 57541, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 57548, 122, true});
            // Closes box 2's input and starts its label, which targets permission_2. The deeper
            // indentation here only changes whitespace in the output.
            __w.Write("/></td>\r\n                                <td><label for=\"permission_2\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 57670, 26, false});
            // This is the same icon base as above, here in front of images/magnifier.png.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 57696, 239, true});
            // Ends box 2's row with the label "Access Scanning Targets". It then opens the next
            // row and the unclosed permission_3 input, so the attribute tests that follow belong
            // to box 3.
            __w.Write("images/magnifier.png\" alt=\"\">&nbsp;Access Scanning Targets</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_3\" name=\"permission_3\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 57935, 80, false});
            // Box 3 is checked when a row with permissionID 3 exists. The check uses a fresh Any()
            // pass over rPermissions, which stops at the first match.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 3)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 58015, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 58032, 43, false});
            }
            // Box 3 uses the same parent gate as box 2. Without permission 1 it is written
            // disabled, whatever its own stored state.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 58075, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 58083, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 58090, 122, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_3\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 58212, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 58238, 237, true});
            // Finishes box 3's row with the label "Access Scanning Credentials" and opens the
            // permission_4 input for the tests that follow.
            __w.Write("images/key.png\" alt=\"\">&nbsp;Access Scanning Credentials</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_4\" name=\"permission_4\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 58475, 80, false});
            // Box 4 is checked when permissionID 4 is stored for the role.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 4)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 58555, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 58572, 43, false});
            }
            // Box 4 is disabled when permission 1 is missing. With an empty permission table,
            // boxes 2, 3 and 4 all render unchecked and disabled.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 58615, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 58623, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 58630, 122, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_4\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 58752, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 58778, 234, true});
            // Ends box 4's row with the label "Access Data Selection". The next box opened is
            // permission_7, so IDs 5 and 6 do not appear here; they are rendered much later, after
            // box 17.
            __w.Write("images/binary.png\" alt=\"\">&nbsp;Access Data Selection</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_7\" name=\"permission_7\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 59012, 80, false});
            // Box 7 is checked when a row with permissionID 7 exists.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 7)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 59092, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 59109, 43, false});
            }
            // Box 7 is disabled without permission 1, like every box in this first group.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 59152, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 59160, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 59167, 122, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_7\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 59289, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 59315, 226, true});
            // Ends box 7's row with the label "Edit Asset Data" and opens the permission_8 input.
            __w.Write("images/edit.png\" alt=\"\">&nbsp;Edit Asset Data</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_8\" name=\"permission_8\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 59541, 80, false});
            // Box 8 is checked when a row with permissionID 8 exists.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 8)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 59621, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 59638, 43, false});
            }
            // Box 8 is gated by permission 1.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 59681, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 59689, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 59696, 122, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_8\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 59818, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 59844, 234, true});
            // Ends box 8's row with the label "View Basic Actions" and opens the permission_9
            // input.
            __w.Write("images/lightning.png\" alt=\"\">&nbsp;View Basic Actions</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_9\" name=\"permission_9\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 60078, 80, false});
            // Box 9 is checked when permissionID 9 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 9)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 60158, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 60175, 43, false});
            }
            // Box 9 is gated by permission 1.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 60218, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 60226, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 60233, 122, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_9\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 60355, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 60381, 241, true});
            // Ends box 9's row with the label "View Advanced Actions" and opens permission_10, the
            // first two-digit ID. The literal's length grows by one character for each two-digit
            // ID; here the span is 241.
            __w.Write("images/action_plus.png\" alt=\"\">&nbsp;View Advanced Actions</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_10\" name=\"permission_10\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 60622, 81, false});
            // Box 10 is checked when a row with permissionID 10 exists.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 10)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 60703, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 60720, 43, false});
            }
            // Box 10 is gated by permission 1.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 60763, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 60771, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 60778, 123, true});
            // The label for permission_10 is one character longer than the single-digit versions,
            // which is why its span is 123 instead of 122.
            __w.Write("/></td>\r\n                                <td><label for=\"permission_10\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 60901, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 60927, 226, true});
            // Ends box 10's row with the label "Wake On Lan" and opens the permission_11 input.
            __w.Write("images/action.png\" alt=\"\">&nbsp;Wake On Lan</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_11\" name=\"permission_11\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 61153, 81, false});
            // Box 11 is checked when permissionID 11 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 11)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 61234, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 61251, 43, false});
            }
            // Box 11 is gated by permission 1.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 61294, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 61302, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 61309, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_11\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 61432, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 61458, 233, true});
            // Ends box 11's row with the label "Rescan Computers" and opens the permission_12
            // input.
            __w.Write("images/fullscan.png\" alt=\"\">&nbsp;Rescan Computers</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_12\" name=\"permission_12\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 61691, 81, false});
            // Box 12 is checked when permissionID 12 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 12)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 61772, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 61789, 43, false});
            }
            // Box 12 is gated by permission 1.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 61832, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 61840, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 61847, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_12\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 61970, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 61996, 235, true});
            // Ends box 12's row with the label "Add Asset Comments" and opens the permission_13
            // input.
            __w.Write("images/comments.png\" alt=\"\">&nbsp;Add Asset Comments</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_13\" name=\"permission_13\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 62231, 81, false});
            // Box 13 is checked when permissionID 13 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 13)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 62312, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 62329, 43, false});
            }
            // Box 13 is gated by permission 1.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 62372, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 62380, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 62387, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_13\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 62510, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 62536, 247, true});
            // Opens the permission_14 input in a top-aligned cell, as box 1 is. Box 14 is itself a
            // parent: a resource slice follows it, and then box 44, whose disabled state depends
            // on 14.
            __w.Write("images/page_attach.png\" alt=\"\">&nbsp;Add Asset Docs</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td valign=\"top\"><input type=\"checkbox\" id=\"permission_14\" name=\"permission_14\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 62783, 81, false});
            // Box 14 is checked when permissionID 14 is stored. This result is not kept in a
            // variable, so the gate for box 44 below repeats the scan.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 14)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 62864, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 62881, 43, false});
            }
            // Box 14 is gated by permission 1, which gives a two-level chain: 1 gates 14, and 14
            // gates 44.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 62924, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 62932, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 62939, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_14\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 63062, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 63088, 315, true});
            // This resource slice starts at 27800, which is 27472 + 328, with length 315. It holds
            // the markup between box 14's icon path and the point where box 44's attributes are
            // appended.
            WriteUTF8ResourceString(__w, 27800, 315, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 63403, 81, false});
            // Box 44's attributes follow right after the resource slice. The label written below,
            // with for="permission_44", ties these attributes to that box. It is checked when a
            // row with permissionID 44 exists.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 44)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 63484, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 63501, 90, false});
            }
            // Box 44 is gated by permission 14 alone, not by permission 1, and the test re-scans
            // the table instead of reusing a cached flag. For example, rows {14, 44} without 1
            // give box 14 checked and disabled, while box 44 is checked and enabled. The gate
            // reflects the stored rows at render time.
            if (!rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 14)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 63591, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 63599, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 63606, 135, true});
            // Closes box 44's input and opens its label. The extra indentation matches the deeper
            // layout of the sub-rows written from the resource slice.
            __w.Write("/></td>\r\n                                            <td><label for=\"permission_44\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 63741, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 63767, 374, true});
            // This resource slice starts at 28115, which is 27800 + 315, with length 374. It sits
            // between box 44's icon path and box 15's attribute tests.
            WriteUTF8ResourceString(__w, 28115, 374, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 64141, 81, false});
            // Box 15 is checked when permissionID 15 is stored. Its label, written a few lines
            // down, reads "Edit Reports".
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 15)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 64222, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 64239, 43, false});
            }
            // Box 15 is gated by permission 1.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 64282, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 64290, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 64297, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_15\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 64420, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 64446, 227, true});
            // Ends box 15's row and opens permission_43. This shows that the form order is not
            // numeric: 15 is followed by 43, then 16.
            __w.Write("images/report.png\" alt=\"\">&nbsp;Edit Reports</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_43\" name=\"permission_43\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 64673, 81, false});
            // Box 43 is checked when a row with permissionID 43 exists.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 43)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 64754, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 64771, 43, false});
            }
            // Box 43 is gated by permission 1, like its neighbours 15 and 16.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 64814, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 64822, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 64829, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_43\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 64952, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 64978, 259, true});
            // This resource slice starts at 28489, which is 28115 + 374, with length 259. It
            // carries box 43's label tail and the opening of the permission_16 input.
            WriteUTF8ResourceString(__w, 28489, 259, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 65237, 81, false});
            // Box 16 is checked when permissionID 16 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 16)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 65318, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 65335, 43, false});
            }
            // Box 16 is gated by permission 1.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 65378, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 65386, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 65393, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_16\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 65516, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 65542, 251, true});
            // Ends box 16's row with the label "Alter Global Dashboard Tabs" and opens the
            // permission_17 input.
            __w.Write("images/bookmark_global.png\" alt=\"\">&nbsp;Alter Global Dashboard Tabs</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_17\" name=\"permission_17\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 65793, 81, false});
            // Box 17 is checked when a row with permissionID 17 exists.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 17)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 65874, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 65891, 43, false});
            }
            // Box 17 is gated by permission 1.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 65934, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 65942, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 65949, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_17\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 66072, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 66098, 166, true});
            // Ends box 17's row with the label "Access Deployment". It then opens a new row
            // without any input, because box 5's cell is written after hasAssetsPermission is
            // computed.
            __w.Write("images/package.png\" alt=\"\">&nbsp;Access Deployment</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 66264, 100, false});
            // Caches permissionID 5 because it is read twice: once for box 5's checked state and
            // once as the gate for box 6.
            hasAssetsPermission = rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 5);
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 66364, 112, true});
            // Opens the permission_5 input in a top-aligned cell. Like boxes 1 and 14, box 5 heads
            // a group whose dependent box comes after a resource slice.
            __w.Write("\r\n                                <td valign=\"top\"><input type=\"checkbox\" id=\"permission_5\" name=\"permission_5\" ");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 66476, 25, false});
            // Box 5 is checked from the cached flag, so this step does not need another pass over
            // the table.
            if (hasAssetsPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 66501, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 66518, 43, false});
            }
            // Box 5 is gated by permission 1, not by its own flag. A role with rows {5} and no 1
            // therefore shows box 5 checked but disabled.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 66561, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 66569, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 66576, 160, true});
            __w.Write("/></td>\r\n                                <td>\r\n                                    <label for=\"permission_5\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 66736, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 66762, 319, true});
            // This resource slice starts at 28748, which is 28489 + 259, with length 319. It
            // covers box 5's label and the opening of its dependent box 6.
            WriteUTF8ResourceString(__w, 28748, 319, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 67081, 80, false});
            // Box 6 is checked when a row with permissionID 6 exists.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 6)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 67161, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 67178, 34, false});
            }
            // Box 6 is gated only by permission 5. It does not look at permission 1 directly, so
            // with rows {5, 6} and no 1, box 5 renders disabled while box 6 stays enabled.
            if (!hasAssetsPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 67212, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 67220, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 67227, 134, true});
            // Closes box 6's input and opens its label. The deeper indentation again marks a
            // dependent sub-row.
            __w.Write("/></td>\r\n                                            <td><label for=\"permission_6\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 67361, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 67387, 373, true});
            // This resource slice starts at 29067, which is 28748 + 319, with length 373. It lies
            // between box 6's icon path and box 47's attribute tests.
            WriteUTF8ResourceString(__w, 29067, 373, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 67760, 81, false});
            // Box 47 is checked when permissionID 47 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 47)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 67841, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 67858, 43, false});
            }
            // Box 47 is the last box gated by permission 1. No box after it uses
            // hasTicketPermission.
            if (!hasTicketPermission) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 67901, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 67909, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 67916, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_47\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 68039, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 68065, 661, true});
            // At 661 bytes this is the second-longest slice. It starts at 29440, which is 29067 +
            // 373, and it comes before the run of boxes that get no disabled test.
            WriteUTF8ResourceString(__w, 29440, 661, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 68726, 81, false});
            // Box 19 is checked when permissionID 19 is stored. It has no disabled test, so it
            // stays enabled whatever other permissions the role has.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 19)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 68807, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 68824, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 68831, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_19\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 68954, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 68980, 243, true});
            // Ends box 19's row with the label "Assign To Self" and opens the permission_20 input.
            __w.Write("images/user--arrow--reverse.png\" alt=\"\">&nbsp;Assign To Self</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_20\" name=\"permission_20\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 69223, 81, false});
            // Box 20 is checked when permissionID 20 is stored. It has no parent gate.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 20)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 69304, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 69321, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 69328, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_20\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 69451, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 69477, 274, true});
            // This resource slice starts at 30101, which is 29440 + 661, with length 274. It
            // covers box 20's label text and the opening of box 21.
            WriteUTF8ResourceString(__w, 30101, 274, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 69751, 81, false});
            // Box 21 is checked when permissionID 21 is stored. It is never disabled.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 21)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 69832, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 69849, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 69856, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_21\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 69979, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 70005, 234, true});
            // Ends box 21's row with the label "Edit User Notes" and opens the permission_22
            // input.
            __w.Write("images/note3_edit.png\" alt=\"\">&nbsp;Edit User Notes</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_22\" name=\"permission_22\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 70239, 81, false});
            // Box 22 is checked when permissionID 22 is stored. It is never disabled.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 22)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 70320, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 70337, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 70344, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_22\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 70467, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 70493, 242, true});
            // Ends box 22's row with the label "Edit Other Agent's Notes". The apostrophe is plain
            // text inside element content, so it needs no escaping. The write then opens
            // permission_23.
            __w.Write("images/note_edit.png\" alt=\"\">&nbsp;Edit Other Agent's Notes</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_23\" name=\"permission_23\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 70735, 81, false});
            // Box 23 is checked when permissionID 23 is stored. It is never disabled.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 23)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 70816, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 70833, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 70840, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_23\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 70963, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 70989, 234, true});
            // Ends box 23's row with the label "Create Internal Notes" and opens the permission_24
            // input.
            __w.Write("images/note.gif\" alt=\"\">&nbsp;Create Internal Notes</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_24\" name=\"permission_24\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 71223, 81, false});
            // Box 24 is checked when permissionID 24 is stored. It is never disabled.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 24)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 71304, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 71321, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 71328, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_24\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 71451, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 71477, 231, true});
            // Ends box 24's row with the label "Make Public Notes". The next input opened is
            // permission_26, not 25.
            __w.Write("images/note3.png\" alt=\"\">&nbsp;Make Public Notes</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_26\" name=\"permission_26\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 71708, 81, false});
            // Box 26 is checked when permissionID 26 is stored. It is never disabled.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 26)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 71789, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 71806, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 71813, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_26\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 71936, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 71962, 247, true});
            // Ends box 26's row with the label "Alter Knowledgebase Articles" and opens the
            // permission_27 input.
            __w.Write("images/card--plus.png\" alt=\"\">&nbsp;Alter Knowledgebase Articles</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_27\" name=\"permission_27\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 72209, 81, false});
            // Box 27 is checked when permissionID 27 is stored. It is never disabled.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 27)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 72290, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 72307, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 72314, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_27\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 72437, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 72463, 227, true});
            // Ends box 27's row with the label "Access Calendar". Box 28 reuses the same
            // images/cal.png icon.
            __w.Write("images/cal.png\" alt=\"\">&nbsp;Access Calendar</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_28\" name=\"permission_28\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 72690, 81, false});
            // Box 28 is checked when permissionID 28 is stored. It is never disabled.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 28)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 72771, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 72788, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 72795, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_28\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 72918, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 72944, 233, true});
            // Ends box 28's row with the label "Alter Calendar Events" and opens permission_49,
            // which sits here rather than at the end of the numeric order.
            __w.Write("images/cal.png\" alt=\"\">&nbsp;Alter Calendar Events</label></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" id=\"permission_49\" name=\"permission_49\" ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 73177, 81, false});
            // Box 49 is checked when permissionID 49 is stored. It is never disabled.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 49)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 73258, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 73275, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 73282, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_49\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 73405, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 73431, 181, true});
            // Ends box 49's row with the label "Edit templates". It then opens a top-aligned row
            // with no input yet, because box 29's cell is written after its flag is computed.
            __w.Write("images/card--pencil.png\" alt=\"\">&nbsp;Edit templates</label></td>\r\n                            </tr>\r\n                            <tr valign=\"top\">\r\n                                ");

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 73612, 101, false});
            // Caches permissionID 29, which is read seventeen times: once for box 29's checked
            // state and sixteen times as the gate for boxes 30 to 42, 45, 46 and 48.
            hasPermission29 = rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 29);
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 73713, 101, true});
            // Opens the permission_29 input. Box 29 itself has no disabled test, so it can always
            // be ticked no matter what else the role holds.
            __w.Write("\r\n                                <td><input type=\"checkbox\" id=\"permission_29\" name=\"permission_29\" ");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 73814, 26, false});
            // Box 29 is checked from the cached flag.
            if (hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 73840, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 73857, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 73864, 123, true});
            __w.Write("/></td>\r\n                                <td><label for=\"permission_29\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 73987, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 74013, 342, true});
            // This resource slice starts at 30375, which is 30101 + 274, with length 342. It
            // covers box 29's label and the opening of its first dependent, box 30.
            WriteUTF8ResourceString(__w, 30375, 342, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 74355, 81, false});
            // Box 30 is checked when permissionID 30 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 30)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 74436, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 74453, 35, false});
            }
            // Box 30 is gated by permission 29 only. With rows {30} and no 29, box 30 renders
            // checked and disabled.
            if (!hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 74488, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 74496, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 74503, 139, true});
            __w.Write("/></td>\r\n                                                <td><label for=\"permission_30\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 74642, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 74668, 278, true});
            // This resource slice starts at 30717, which is 30375 + 342, with length 278. It lies
            // between box 30's icon path and box 31's tests.
            WriteUTF8ResourceString(__w, 30717, 278, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 74946, 81, false});
            // Box 31 is checked when permissionID 31 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 31)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 75027, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 75044, 35, false});
            }
            // Box 31 is gated by permission 29.
            if (!hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 75079, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 75087, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 75094, 139, true});
            __w.Write("/></td>\r\n                                                <td><label for=\"permission_31\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 75233, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 75259, 304, true});
            // This resource slice starts at 30995, which is 30717 + 278, with length 304.
            WriteUTF8ResourceString(__w, 30995, 304, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 75563, 81, false});
            // Box 32 is checked when permissionID 32 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 32)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 75644, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 75661, 35, false});
            }
            // Box 32 is gated by permission 29.
            if (!hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 75696, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 75704, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 75711, 139, true});
            __w.Write("/></td>\r\n                                                <td><label for=\"permission_32\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 75850, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 75876, 274, true});
            // This resource slice starts at 31299, which is 30995 + 304, with length 274.
            WriteUTF8ResourceString(__w, 31299, 274, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 76150, 81, false});
            // Box 33 is checked when permissionID 33 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 33)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 76231, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 76248, 35, false});
            }
            // Box 33 is gated by permission 29.
            if (!hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 76283, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 76291, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 76298, 139, true});
            __w.Write("/></td>\r\n                                                <td><label for=\"permission_33\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 76437, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 76463, 270, true});
            // This resource slice starts at 31573, which is 31299 + 274, with length 270.
            WriteUTF8ResourceString(__w, 31573, 270, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 76733, 81, false});
            // Box 34 is checked when permissionID 34 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 34)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 76814, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 76831, 35, false});
            }
            // Box 34 is gated by permission 29.
            if (!hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 76866, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 76874, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 76881, 139, true});
            __w.Write("/></td>\r\n                                                <td><label for=\"permission_34\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 77020, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 77046, 273, true});
            // This resource slice starts at 31843, which is 31573 + 270, with length 273.
            WriteUTF8ResourceString(__w, 31843, 273, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 77319, 81, false});
            // Box 35 is checked when permissionID 35 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 35)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 77400, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 77417, 35, false});
            }
            // Box 35 is gated by permission 29.
            if (!hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 77452, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 77460, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 77467, 139, true});
            __w.Write("/></td>\r\n                                                <td><label for=\"permission_35\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 77606, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 77632, 291, true});
            // This resource slice starts at 32116, which is 31843 + 273, with length 291.
            WriteUTF8ResourceString(__w, 32116, 291, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 77923, 81, false});
            // Box 36 is checked when permissionID 36 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 36)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 78004, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 78021, 35, false});
            }
            // Box 36 is gated by permission 29.
            if (!hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 78056, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 78064, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 78071, 139, true});
            __w.Write("/></td>\r\n                                                <td><label for=\"permission_36\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 78210, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 78236, 281, true});
            // This resource slice starts at 32407, which is 32116 + 291, with length 281.
            WriteUTF8ResourceString(__w, 32407, 281, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 78517, 81, false});
            // Box 37 is checked when permissionID 37 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 37)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 78598, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 78615, 35, false});
            }
            // Box 37 is gated by permission 29.
            if (!hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 78650, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 78658, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 78665, 139, true});
            __w.Write("/></td>\r\n                                                <td><label for=\"permission_37\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 78804, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 78830, 276, true});
            // This resource slice starts at 32688, which is 32407 + 281, with length 276.
            WriteUTF8ResourceString(__w, 32688, 276, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 79106, 81, false});
            // Box 38 is checked when permissionID 38 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 38)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 79187, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 79204, 35, false});
            }
            // Box 38 is gated by permission 29.
            if (!hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 79239, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 79247, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 79254, 139, true});
            __w.Write("/></td>\r\n                                                <td><label for=\"permission_38\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 79393, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 79419, 276, true});
            // This resource slice starts at 32964, which is 32688 + 276, with length 276.
            WriteUTF8ResourceString(__w, 32964, 276, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 79695, 81, false});
            // Box 39 is checked when permissionID 39 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 39)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 79776, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 79793, 35, false});
            }
            // Box 39 is gated by permission 29.
            if (!hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 79828, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 79836, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 79843, 139, true});
            __w.Write("/></td>\r\n                                                <td><label for=\"permission_39\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 79982, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 80008, 286, true});
            // This resource slice starts at 33240, which is 32964 + 276, with length 286.
            WriteUTF8ResourceString(__w, 33240, 286, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 80294, 81, false});
            // Box 40 is checked when permissionID 40 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 40)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 80375, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 80392, 35, false});
            }
            // Box 40 is gated by permission 29.
            if (!hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 80427, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 80435, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 80442, 139, true});
            __w.Write("/></td>\r\n                                                <td><label for=\"permission_40\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 80581, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 80607, 289, true});
            // This resource slice starts at 33526, which is 33240 + 286, with length 289.
            WriteUTF8ResourceString(__w, 33526, 289, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 80896, 81, false});
            // Box 41 is checked when permissionID 41 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 41)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 80977, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 80994, 35, false});
            }
            // Box 41 is gated by permission 29.
            if (!hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 81029, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 81037, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 81044, 139, true});
            __w.Write("/></td>\r\n                                                <td><label for=\"permission_41\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 81183, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 81209, 284, true});
            // This resource slice starts at 33815, which is 33526 + 289, with length 284.
            WriteUTF8ResourceString(__w, 33815, 284, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 81493, 81, false});
            // Box 42 is checked when permissionID 42 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 42)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 81574, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 81591, 35, false});
            }
            // Box 42 is gated by permission 29. The dependents then skip to 45, because 43 and 44
            // were rendered earlier in the form.
            if (!hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 81626, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 81634, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 81641, 139, true});
            __w.Write("/></td>\r\n                                                <td><label for=\"permission_42\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 81780, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 81806, 281, true});
            // This resource slice starts at 34099, which is 33815 + 284, with length 281.
            WriteUTF8ResourceString(__w, 34099, 281, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 82087, 81, false});
            // Box 45 is checked when permissionID 45 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 45)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 82168, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 82185, 35, false});
            }
            // Box 45 is gated by permission 29.
            if (!hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 82220, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 82228, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 82235, 139, true});
            __w.Write("/></td>\r\n                                                <td><label for=\"permission_45\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 82374, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 82400, 284, true});
            // This resource slice starts at 34380, which is 34099 + 281, with length 284.
            WriteUTF8ResourceString(__w, 34380, 284, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 82684, 81, false});
            // Box 46 is checked when permissionID 46 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 46)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 82765, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 82782, 35, false});
            }
            // Box 46 is gated by permission 29.
            if (!hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 82817, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 82825, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 82832, 139, true});
            __w.Write("/></td>\r\n                                                <td><label for=\"permission_46\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 82971, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 82997, 301, true});
            // This resource slice starts at 34664, which is 34380 + 284, with length 301.
            WriteUTF8ResourceString(__w, 34664, 301, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 83298, 81, false});
            // Box 48 is checked when permissionID 48 is stored.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 48)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 83379, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 83396, 35, false});
            }
            // Box 48 is the last box gated by permission 29. With an empty permission table, all
            // sixteen dependents of 29 render unchecked and disabled.
            if (!hasPermission29) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 83431, 8, true});
                __w.Write("disabled");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 83439, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 83446, 139, true});
            __w.Write("/></td>\r\n                                                <td><label for=\"permission_48\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 83585, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 83611, 744, true});
            // At 744 bytes this is the longest slice. It starts at 34965, which is 34664 + 301,
            // and ends at 35709. It holds the markup between box 48's icon path and the attribute
            // tests for box 18.
            WriteUTF8ResourceString(__w, 34965, 744, true);

            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 84355, 81, false});
            // Box 18 is checked when permissionID 18 is stored. It is the final box and has no
            // disabled test. Across the method that makes 49 Any() passes over rPermissions: one
            // per ID plus the repeated scan for 14 used as box 44's gate.
            if (rPermissions.AsEnumerable().Any(row => (int)row["permissionID"] == 18)) {
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 84436, 17, true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 84453, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 84460, 123, true});
            // Closes box 18's input and opens its label. This is the last place the icon base is
            // needed.
            __w.Write("/></td>\r\n                                <td><label for=\"permission_18\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 84583, 26, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 84609, 246, true});
            // Ends box 18's row with the label about full ticket access. It then closes the inner
            // table, the cell and row that hold it, and the outer table, so the form's table
            // markup ends here.
            __w.Write("images/group.png\" alt=\"\">&nbsp;Allow full access to all tickets regardless of team or type</label></td>\r\n                            </tr>\r\n                        </table>\r\n                    </td>\r\n                </tr>\r\n        </table>\r\n    ");
            // This last span starts at 84855, which is 84609 + 246, with length 7. No write
            // follows it in this method.
            __PageInspector_EndRenderTracing(new object[] { __w }); __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", 84855, 7, false});
        }
    }
}

#pragma warning restore 1591
