/*
 * Checks, stores and removes custom field values attached to tickets, and decides whether the
 * current user may see or edit a ticket. The two checking methods map each field name to its
 * CustomFieldType and return an error string, which is empty when every value passed. The writing
 * methods store the value string as given, without running those checks again. Each writing method
 * resolves the ticket-type link id for the field, falling back to 0, and then inserts or updates a
 * row in htblticketcustomfield. The access methods read the current user through User.Current()
 * and combine ticket ownership, Cc relations, team membership, ticket-type teams and
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GARTATRO.Enums;
using GARTATRO.Models;
using GARTATRO.Controllers;
using System.Data.Common;
using System.Globalization;
using HtmlAgilityPack;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Static helpers only: the class holds no state, so each call reads what it needs from the
    /// database at the moment it runs.
    /// </summary>
    public class TicketController
    {
        /// <summary>
        /// Turns a row holding ticketid and subject into a Ticket. A null row gives a null Ticket
        /// instead of an exception, which lets GetTicket pass a missing ticket straight through to
        /// its caller.
        /// </summary>
        internal static Ticket BinaryToUpdateTicketReturn(DataRow row)
        {
            Ticket ticket = null;
            if (row != null)
            {
                ticket = new Ticket(Utils.FixDbNull<int>(row["ticketid"]), Utils.FixDbNull<string>(row["subject"]));
            }
            return ticket;
        }

        /// <summary>
        /// Fetches only the ticketid and subject columns, which are the two that
        /// BinaryToUpdateTicketReturn reads. Returns the first row, or null when the table is
        /// empty, for example for an id that matches no ticket.
        /// </summary>
        internal static DataRow BinaryToApiUpdateTicketUpdateTicketReturn(int ticketid)
        {
            string query = "SELECT ticketid, subject FROM htblticket WHERE ticketid=@ticketid";
            DataTable dt = DB.ExecuteDataset(query, true, DB.NewDBParameter("@ticketid", ticketid));
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// The result is null when no ticket has the id, because the null row from the lookup is
        /// carried through the conversion.
        /// </summary>
        public static Ticket GetTicket(int id)
        {
            DataRow row = BinaryToApiUpdateTicketUpdateTicketReturn(id);
            return BinaryToUpdateTicketReturn(row);
        }

        /// <summary>
        /// Checks each name/value pair by index: customfields[i] is validated with
        /// customfieldvals[i], so the value array must be at least as long as the name array. Every
        /// failure appends a message ending in " | " and the loop goes on, so all problems are
        /// reported together in one string. An empty result means every value passed.
        /// </summary>
        internal static string BinaryToValueCombinationTicketTicketCustomFieldChecking(string[] customfields, string[] customfieldvals, int? tickettypeid, int toTicketId)
        {
            string addTicketErrorsString = "";
            for (int i = 0; i < customfields.Length; i++)
            {
                int customFieldId;
                string[] values;
                List<int> customFieldIdList = new List<int>();
                // The field is found by name with LIKE and there is no try around this or the
                // cast, so a failed lookup or cast ends the whole check with an exception rather
                // than an error message.
                string GetCustomFieldId = "SELECT fieldid from htblcustomfields where name LIKE @name";
                customFieldId = (int)DB.ExecuteScalar(GetCustomFieldId, true, DB.NewDBParameter("@name", customfields[i]));
                customFieldIdList.Add(customFieldId);
                string type = "select type from htblcustomfields where name LIKE @name";
                // The type column is read as an int and cast to the enum. Field types with no case
                // below, Checkbox among them, fall into default and add no error.
                int customFieldType = (int)DB.ExecuteScalar(type, true, DB.NewDBParameter("@name", customfields[i]));
                CustomFieldType cft = (CustomFieldType)customFieldType;
                switch (cft)
                {
                    // Date, Time and DateTime fields all use the same invariant-culture parse, so
                    // a date field also accepts a full date and time, and a time-only string such
                    // as "10:30" passes as well.
                    case CustomFieldType.Date:
                        DateTime testDate;
                        if (!DateTime.TryParse(customfieldvals[i], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out testDate))
                        {
                            addTicketErrorsString += "A date custom field should only contain date values | ";
                        }
                        break;
                    // Options are the visible rows in htblcustomfieldvalues for this field. The
                    // match ignores case, so "red" is accepted for an option stored as "Red". A
                    // field with no visible options rejects every value.
                    case CustomFieldType.Combobox:
                        string getValues = "select value from htblcustomfieldvalues where fieldid = @fieldid and visible = 1";
                        DataTable dtValues = DB.ExecuteDataset(getValues, true, DB.NewDBParameter("@fieldid", customFieldId));
                        List<string> values2 = new List<string>();
                        if (dtValues.Rows.Count > 0)
                        {
                            foreach (DataRow row in dtValues.Rows)
                            {
                                values2.Add(row["value"].ToString());
                            }
                            if (!values2.Contains(customfieldvals[i], StringComparer.OrdinalIgnoreCase))
                            {
                                addTicketErrorsString += "Given value is not a valid option for this combobox | ";
                            }
                        }
                        else
                        {
                            addTicketErrorsString += "No values found for this combobox. | ";
                        }
                        break;
                    // Same option check as the combobox case, against the same table and the same
                    // visible flag.
                    case CustomFieldType.Radiobuttons:
                        string getValues2 = "select value from htblcustomfieldvalues where fieldid = @fieldid and visible = 1";
                        DataTable dtValues2 = DB.ExecuteDataset(getValues2, true, DB.NewDBParameter("@fieldid", customFieldId));
                        List<string> values3 = new List<string>();
                        if (dtValues2.Rows.Count > 0)
                        {
                            foreach (DataRow row in dtValues2.Rows)
                            {
                                values3.Add(row["value"].ToString());
                            }
                            if (!values3.Contains(customfieldvals[i], StringComparer.OrdinalIgnoreCase))
                            {
                                addTicketErrorsString += "Given value is not a valid option for this radiobutton | ";
                            }
                        }
                        else
                        {
                            addTicketErrorsString += "No values found for this combobox. | ";
                        }
                        break;
                    // NumberStyles.Currency with the invariant culture allows a leading or
                    // trailing sign, parentheses, the generic currency sign, a decimal point and
                    // commas as group separators, so "1,234.50" passes while "12.5.3" fails.
                    case CustomFieldType.Currency:
                        float testCurrency;
                        if (!float.TryParse(customfieldvals[i], NumberStyles.Currency, CultureInfo.InvariantCulture, out testCurrency))
                        {
                            addTicketErrorsString += "A currency custom field should only contain numbers or commas | ";
                        }
                        break;
                    // Numeric values go through the same currency-style parse, so "(5)" and
                    // "1,000" both count as numbers here.
                    case CustomFieldType.Numeric:
                        float testNumeric;
                        if (!float.TryParse(customfieldvals[i], NumberStyles.Currency, CultureInfo.InvariantCulture, out testNumeric))
                        {
                            addTicketErrorsString += "A numeric custom field should only contain numbers or commas | ";
                        }
                        break;
                    case CustomFieldType.Time:
                        DateTime testDateTime;
                        if (!DateTime.TryParse(customfieldvals[i], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out testDateTime))
                        {
                            addTicketErrorsString += "A datetime custom field should only contain datetime values | ";
                        }
                        break;
                    // Colour options are stored and matched as plain strings, in the same way as
                    // the combobox case.
                    case CustomFieldType.ColorCombobox:
                        string getValues3 = "select value from htblcustomfieldvalues where fieldid = @fieldid and visible = 1";
                        DataTable dtValues3 = DB.ExecuteDataset(getValues3, true, DB.NewDBParameter("@fieldid", customFieldId));
                        List<string> values4 = new List<string>();
                        if (dtValues3.Rows.Count > 0)
                        {
                            foreach (DataRow row in dtValues3.Rows)
                            {
                                values4.Add(row["value"].ToString());
                            }
                            if (!values4.Contains(customfieldvals[i], StringComparer.OrdinalIgnoreCase))
                            {
                                addTicketErrorsString += "Given value is not a valid option for this combobox | ";
                            }
                        }
                        else
                        {
                            addTicketErrorsString += "No values found for this combobox. | ";
                        }
                        break;
                    case CustomFieldType.DateTime:
                        DateTime testDateTime1;
                        if (!DateTime.TryParse(customfieldvals[i], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out testDateTime1))
                        {
                            addTicketErrorsString += "A datetime custom field should only contain datetime values | ";
                        }
                        break;
                    // The value is split on commas and each part must be a visible option. Parts
                    // are not trimmed, so "Red, Blue" tests " Blue" with its leading space. Each
                    // bad part adds its own message: "Red,Pink" with only Red and Blue visible
                    // adds one message naming Pink.
                    case CustomFieldType.MultiSelect:
                        string getValues4 = "select value from htblcustomfieldvalues where fieldid = @fieldid and visible = 1";
                        DataTable dtValues4 = DB.ExecuteDataset(getValues4, true, DB.NewDBParameter("@fieldid", customFieldId));
                        List<string> values5 = new List<string>();
                        if (dtValues4.Rows.Count > 0)
                        {
                            foreach (DataRow row in dtValues4.Rows)
                            {
                                values5.Add(row["value"].ToString());
                            }
                            values = customfieldvals[i].Split(',');
                            for (int y = 0; y < values.Length; y++)
                            {
                                if (!values5.Contains(values[y], StringComparer.OrdinalIgnoreCase))
                                {
                                    addTicketErrorsString += "Given value " + values[y] + " is not a valid option for this combobox | ";
                                }
                            }
                        }
                        else
                        {
                            addTicketErrorsString += "No values found for this combobox. | ";
                        }
                        break;
                    default:
                        break;
                }
            }
            return addTicketErrorsString;
        }

        /// <summary>
        /// Checks one value for an update. fieldid selects the options while the name selects the
        /// type, so both must refer to the same field. Messages include the field name and end in "
        /// | " so results from several calls can be concatenated. Unlike the add check, this one
        /// has a Checkbox case.
        /// </summary>
        internal static string BinaryToValueCombinationTicketUpdateTicketChecking(int? tickettypeid, int fieldid, string customfield, string customfieldval)
        {
            string updateTicketErrorsString = "";
            string type = "select type from htblcustomfields where name LIKE @name";
            // There is no try here, so a failed lookup or cast throws out of the method instead of
            // producing a message.
            int customFieldType = (int)DB.ExecuteScalar(type, true, DB.NewDBParameter("@name", customfield));
            CustomFieldType cft = (CustomFieldType)customFieldType;
            switch (cft)
            {
                // The inner break only leaves the switch early; the outcome is the same as in the
                // other cases.
                case CustomFieldType.Date:
                    DateTime testDate;
                    if (!DateTime.TryParse(customfieldval, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out testDate))
                    {
                        updateTicketErrorsString += "A date custom field should only contain date values. | ";
                        break;
                    }
                    break;
                // Options are selected by the fieldid argument, not by the name that gave the
                // type.
                case CustomFieldType.Combobox:
                    string getValues = "select value from htblcustomfieldvalues where fieldid = @fieldid and visible = 1";
                    DataTable dtValues = DB.ExecuteDataset(getValues, true, DB.NewDBParameter("@fieldid", fieldid));
                    List<string> values2 = new List<string>();
                    if (dtValues.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtValues.Rows)
                        {
                            values2.Add(row["value"].ToString());
                        }
                        if (!values2.Contains(customfieldval, StringComparer.OrdinalIgnoreCase))
                        {
                            updateTicketErrorsString += "Given value is not a valid option for combobox " + customfield + ". | ";
                        }
                    }
                    else
                    {
                        updateTicketErrorsString += "No values found for combobox. " + customfield + ". | ";
                    }
                    break;
                case CustomFieldType.Radiobuttons:
                    string getValues2 = "select value from htblcustomfieldvalues where fieldid = @fieldid and visible = 1";
                    DataTable dtValues2 = DB.ExecuteDataset(getValues2, true, DB.NewDBParameter("@fieldid", fieldid));
                    List<string> values3 = new List<string>();
                    if (dtValues2.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtValues2.Rows)
                        {
                            values3.Add(row["value"].ToString());
                        }
                        if (!values3.Contains(customfieldval, StringComparer.OrdinalIgnoreCase))
                        {
                            updateTicketErrorsString += "Given value is not a valid option for radiobuttons " + customfield + ". | ";
                        }
                    }
                    else
                    {
                        updateTicketErrorsString += "No values found for radiobuttons. " + customfield + ". | ";
                    }
                    break;
                case CustomFieldType.Currency:
                    float testCurrency;
                    if (!float.TryParse(customfieldval, NumberStyles.Currency, CultureInfo.InvariantCulture, out testCurrency))
                    {
                        updateTicketErrorsString += "Currency custom field " + customfield + " should only contain numbers or commas. | ";
                    }
                    break;
                case CustomFieldType.Numeric:
                    float testNumeric;
                    if (!float.TryParse(customfieldval, NumberStyles.Currency, CultureInfo.InvariantCulture, out testNumeric))
                    {
                        updateTicketErrorsString += "Numeric custom field " + customfield + " should only contain numbers or commas. | ";
                    }
                    break;
                case CustomFieldType.Time:
                    DateTime testDateTime;
                    if (!DateTime.TryParse(customfieldval, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out testDateTime))
                    {
                        updateTicketErrorsString += "Time custom field " + customfield + " should only contain datetime values. | ";
                    }
                    break;
                case CustomFieldType.ColorCombobox:
                    string getValues3 = "select value from htblcustomfieldvalues where fieldid = @fieldid and visible = 1";
                    DataTable dtValues3 = DB.ExecuteDataset(getValues3, true, DB.NewDBParameter("@fieldid", fieldid));
                    List<string> values4 = new List<string>();
                    if (dtValues3.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtValues3.Rows)
                        {
                            values4.Add(row["value"].ToString());
                        }
                        if (!values4.Contains(customfieldval, StringComparer.OrdinalIgnoreCase))
                        {
                            updateTicketErrorsString += "Given value is not a valid option for this color combobox " + customfield + ". | ";
                        }
                    }
                    else
                    {
                        updateTicketErrorsString += "No values found for combobox. " + customfield + ". | ";
                    }
                    break;
                case CustomFieldType.DateTime:
                    DateTime testDateTime1;
                    if (!DateTime.TryParse(customfieldval, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out testDateTime1))
                    {
                        updateTicketErrorsString += "Datetime custom field " + customfield + " should only contain datetime values. | ";
                    }
                    break;
                case CustomFieldType.MultiSelect:
                    string getValues4 = "select value from htblcustomfieldvalues where fieldid = @fieldid and visible = 1";
                    DataTable dtValues4 = DB.ExecuteDataset(getValues4, true, DB.NewDBParameter("@fieldid", fieldid));
                    List<string> values5 = new List<string>();
                    if (dtValues4.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtValues4.Rows)
                        {
                            values5.Add(row["value"].ToString());
                        }
                        // Same comma split as the add check, with no trimming. An empty string
                        // yields one empty part, which fails unless an option is itself empty.
                        string[] values = customfieldval.Split(',');
                        for (int y = 0; y < values.Length; y++)
                        {
                            if (!values5.Contains(values[y], StringComparer.OrdinalIgnoreCase))
                            {
                                updateTicketErrorsString += "Given value " + values[y] + " is not a valid option for combobox " + customfield + ". | ";
                            }
                        }
                    }
                    else
                    {
                        updateTicketErrorsString += "No values found for combobox. " + customfield + ". | ";
                    }
                    break;
                // Only "true" and "false" in any case pass: "TRUE" is accepted, but "1" and "yes"
                // are not. These are the two words BinaryToTicket turns into "1" and "0".
                case CustomFieldType.Checkbox:
                    if (!customfieldval.ToLower().Equals("true") && !customfieldval.ToLower().Equals("false"))
                    {
                        updateTicketErrorsString += "Checkbox custom field " + customfield + " should only contain true or false values. | ";
                    }
                    break;
            }
            return updateTicketErrorsString;
        }

        /// <summary>
        /// Maps "true" and "false" in any case to "1" and "0" and returns every other string
        /// unchanged: "False" becomes "0" and "yes" stays "yes". A null value throws on ToLower.
        /// </summary>
        internal static string BinaryToTicket(string value)
        {
            if (value.ToLower().Equals("true"))
            {
                value = "1";
            }
            else if (value.ToLower().Equals("false"))
            {
                value = "0";
            }
            return value;
        }

        /// <summary>
        /// Inserts a new htblticketcustomfield row for the ticket and field and never updates an
        /// existing one, so each call adds another row for the same pair.
        /// </summary>
        internal static void BinaryToNoneApiUpdateTicket(int ticketid, int? tickettypeid, int customFieldId, string value)
        {
            string getClosingId = "SELECT tickettypecustomfieldid from htbltickettypecustomfield where tickettypeid = @tickettypeid and fieldid = @fieldid";
            int closingId;
            try
            {
                // When the scalar result is null, the int cast throws NullReferenceException. That
                // exception is caught below and 0 is stored as tickettypefieldid.
                closingId = (int)DB.ExecuteScalar(getClosingId, DB.NewDBParameter("@tickettypeid", tickettypeid), DB.NewDBParameter("@fieldid", customFieldId));
            }
            catch (NullReferenceException e)
            {
                closingId = 0;
            }
            string addCustomFieldQuery = "insert into htblticketcustomfield (ticketid, fieldid, data, tickettypefieldid) VALUES (@ticketid, @fieldid, @data, @tickettypefieldid)";
            DB.ExecuteNonQuery(addCustomFieldQuery, DB.NewDBParameter("@ticketid", ticketid), DB.NewDBParameter("@fieldid", customFieldId), DB.NewDBParameter("@data", value), DB.NewDBParameter("@tickettypefieldid", closingId));
        }

        /// <summary>
        /// Works from names: the ticket type comes from the ticket row and the field id from the
        /// field name. The same link lookup and insert as in BinaryToNoneApiUpdateTicket follow.
        /// ticketid arrives as a string and is passed to the queries as such.
        /// </summary>
        internal static void BinaryToNoneUpdateTicket(string ticketid, string customfield, string value)
        {
            string gctickettypeQuery = "SELECT tickettypeid from htblticket where ticketid = @ticketid";
            // Neither lookup is inside a try, so a failure here throws before the insert runs and
            // nothing is written.
            int gcid = (int)DB.ExecuteScalar(gctickettypeQuery, DB.NewDBParameter("@ticketid", ticketid));
            string getCustomFieldId = "SELECT fieldid from htblcustomfields where name LIKE @name";
            int customfieldId = (int)DB.ExecuteScalar(getCustomFieldId, DB.NewDBParameter("@name", customfield));
            string getClosingId = "SELECT tickettypecustomfieldid from htbltickettypecustomfield where tickettypeid = @tickettypeid and fieldid = @fieldid";
            int closingId;
            try
            {
                closingId = (int)DB.ExecuteScalar(getClosingId, DB.NewDBParameter("@tickettypeid", gcid), DB.NewDBParameter("@fieldid", customfieldId));
            }
            catch (NullReferenceException e)
            {
                closingId = 0;
            }
            string addCustomFieldQuery = "insert into htblticketcustomfield (ticketid, fieldid, data, tickettypefieldid) VALUES (@ticketid, @fieldid, @data, @tickettypefieldid)";
            DB.ExecuteNonQuery(addCustomFieldQuery, DB.NewDBParameter("@ticketid", ticketid), DB.NewDBParameter("@fieldid", customfieldId), DB.NewDBParameter("@data", value), DB.NewDBParameter("@tickettypefieldid", closingId));
        }

        /// <summary>
        /// Same as BinaryToNoneApiUpdateTicket, but the caller supplies the ticket type and field
        /// id directly. Each call inserts a new row.
        /// </summary>
        internal static void BinaryToNoneBinaryUpdateTicket(string ticketid, string customfield, string value, int tickettypeid, int fieldid)
        {
            string getClosingId = "SELECT tickettypecustomfieldid from htbltickettypecustomfield where tickettypeid = @tickettypeid and fieldid = @fieldid";
            int closingId;
            try
            {
                closingId = (int)DB.ExecuteScalar(getClosingId, DB.NewDBParameter("@tickettypeid", tickettypeid), DB.NewDBParameter("@fieldid", fieldid));
            }
            catch (NullReferenceException e)
            {
                closingId = 0;
            }
            string addCustomFieldQuery = "insert into htblticketcustomfield (ticketid, fieldid, data, tickettypefieldid) VALUES (@ticketid, @fieldid, @data, @tickettypefieldid)";
            DB.ExecuteNonQuery(addCustomFieldQuery, DB.NewDBParameter("@ticketid", ticketid), DB.NewDBParameter("@fieldid", fieldid), DB.NewDBParameter("@data", value), DB.NewDBParameter("@tickettypefieldid", closingId));
        }

        /// <summary>
        /// Writes one value as an upsert: if a row for the ticket and field can be read, it is
        /// updated in place; otherwise a new row is inserted.
        /// </summary>
        internal static void BinaryToTicketUpdateTicket(string ticketid, string customfield, string value, int tickettypeid, int fieldid)
        {
            string getClosingId = "SELECT tickettypecustomfieldid from htbltickettypecustomfield where tickettypeid = @tickettypeid and fieldid = @fieldid";
            int closingId;
            try
            {
                closingId = (int)DB.ExecuteScalar(getClosingId, DB.NewDBParameter("@tickettypeid", tickettypeid), DB.NewDBParameter("@fieldid", fieldid));
            }
            catch (NullReferenceException e)
            {
                closingId = 0;
            }
            string getticketcustomfieldid = "select ticketcustomfieldid from htblticketcustomfield where ticketid =  @ticketid and fieldid = @fieldid";
            int ticketcustomfieldid;
            // Any exception from this lookup, including the NullReferenceException from casting a
            // null result, is taken to mean there is no row yet. The insert then runs inside the
            // catch and leaves ticketcustomfieldid at 0, so the update below is skipped. An
            // exception from the insert itself propagates out of the catch.
            try
            {
                ticketcustomfieldid = (int)DB.ExecuteScalar(getticketcustomfieldid, DB.NewDBParameter("@ticketid", ticketid), DB.NewDBParameter("@fieldid", fieldid));
            }
            catch (Exception e)
            {
                ticketcustomfieldid = 0;
                string addCustomFieldQuery = "insert into htblticketcustomfield (ticketid, fieldid, data, tickettypefieldid) VALUES (@ticketid, @fieldid, @data, @tickettypefieldid)";
                DB.ExecuteNonQuery(addCustomFieldQuery, DB.NewDBParameter("@ticketid", ticketid), DB.NewDBParameter("@fieldid", fieldid), DB.NewDBParameter("@data", value), DB.NewDBParameter("@tickettypefieldid", closingId));
            }
            // Only reached with a nonzero id after a successful lookup. The update rewrites every
            // column of that row, so the link id is refreshed too. If several rows exist, only the
            // one returned by the scalar lookup changes.
            if (ticketcustomfieldid != 0)
            {
                string addCustomFieldQuery = "update htblticketcustomfield set ticketid = @ticketid, fieldid = @fieldid, data = @data, tickettypefieldid = @tickettypefieldid where ticketcustomfieldid = @ticketcustomfieldid";
                DB.ExecuteNonQuery(addCustomFieldQuery,
                    DB.NewDBParameter("@ticketid", ticketid),
                    DB.NewDBParameter("@fieldid", fieldid),
                    DB.NewDBParameter("@data", value),
                    DB.NewDBParameter("@tickettypefieldid", closingId),
                    DB.NewDBParameter("@ticketcustomfieldid", ticketcustomfieldid));
            }
        }

        /// <summary>
        /// Removes every stored value of the named field from the ticket. Three failures are
        /// reported as exceptions with a readable message: an unknown field, nothing to delete, and
        /// a failed delete, whose own message is appended.
        /// </summary>
        internal static void BinaryToApiCustomFielddUpdateTicket(int ticketid, string customfield)
        {
            int fieldid;
            try
            {
                string GetCustomFieldId = "SELECT fieldid from htblcustomfields where name LIKE @name";
                fieldid = (int)DB.ExecuteScalar(GetCustomFieldId, DB.NewDBParameter("@name", customfield));
            }
            catch (NullReferenceException e)
            {
                // Turns the bare cast failure into a message naming the field, so the caller can
                // show which name was wrong. The original exception is not kept as the inner
                // exception.
                throw new NullReferenceException("Custom field " + customfield + " not found.");
            }
            // Counting first lets an absent value be reported as an error, instead of running a
            // delete that affects no rows without any notice.
            string getCFamount = "SELECT Count(*) from htblticketcustomfield where ticketid = @ticketid and fieldid = @fieldid";
            int cfs = (int)DB.ExecuteScalar(getCFamount, DB.NewDBParameter("@ticketid", ticketid), DB.NewDBParameter("@fieldid", fieldid));
            if (cfs == 0)
            {
                throw new Exception("There were no custom field values to delete.");
            }
            else
            {
                try
                {
                    string addCustomFieldQuery = "delete from htblticketcustomfield where ticketid =  @ticketid and fieldid = @fieldid";
                    DB.ExecuteNonQuery(addCustomFieldQuery, DB.NewDBParameter("@ticketid", ticketid), DB.NewDBParameter("@fieldid", fieldid));
                }
                catch (Exception e)
                {
                    throw new Exception("Could not delete custom field value. Something went wrong. " + e.Message);
                }
            }
        }

        /// <summary>
        /// Returns true when the current agent reaches the ticket by one of four routes: a team of
        /// the ticket type, a team of the ticket, being its assigned agent, or being a subscriber.
        /// It also returns true when the user both holds AccessAllTickets and is an agent.
        /// </summary>
        public static bool HasEditRights(int ticketid)
        {
            // LEFT JOINs keep the ticket row even when a route has no match, and each route can
            // multiply rows, so only whether any row exists is used.
            string ticketAccess = "SELECT htblticket.ticketid from htblticket" +
                                                        @" LEFT JOIN htbltickettypeteams ON htbltickettypeteams.tickettypeid = htblticket.tickettypeid
                                                        LEFT JOIN htblagentteam tickettypeteam ON tickettypeteam.teamid = htbltickettypeteams.teamid
                                                        LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                                                        LEFT JOIN htblagentteam ticketteam ON ticketteam.teamid = htblticketteam.teamid
                                                        LEFT JOIN htblticketsubscribers ON htblticketsubscribers.ticketid = htblticket.ticketid
                                                        WHERE htblticket.ticketid = @ticketID AND (tickettypeteam.agentid = @CurrentAgentID OR ticketteam.agentid = @CurrentAgentID OR htblticket.agentid = @CurrentAgentID OR htblticketsubscribers.agentid = @CurrentAgentID)";
            DataTable dtAccess = DB.ExecuteDataset(ticketAccess, true,
                DB.NewDBParameter("@ticketID", ticketid),
                DB.NewDBParameter("@CurrentAgentID", User.Current().AgentID)
                );
            // && binds tighter than ||, so this reads as: any matching row, or (AccessAllTickets
            // and agent). A matching row alone is enough, whether or not the user is an agent.
            return (dtAccess.Rows.Count > 0 || (User.Current().IsInRole(Permission.AccessAllTickets)) && User.Current().IsAgent());
        }

        /// <summary>
        /// Decides read access in a fixed order: the creator or the assigned agent's user, then a
        /// Cc user. For agents it goes on to the assigned agent id, AccessAllTickets, a ticket with
        /// no team, team membership, a ticket-type team and finally subscription. The three
        /// optional tables let a caller that already loaded them skip the matching queries; they
        /// must carry the columns the queries below select.
        /// </summary>
        public static bool HasTicketAccess(
            int ticketid,
            bool agentsonly = false,
            System.Data.DataTable ticketdetails = null,
            System.Data.DataTable ccusers = null,
            System.Data.DataTable subscribed = null)
        {
            bool hasticketaccess = false;

            // User.Current() is read here for the two ids and called again further down for the
            // role and agent checks.
            string userid = User.Current().UserID.ToString();
            string agentid = User.Current().AgentID.ToString();

            hasticketaccess = false;

            if (ticketdetails == null)
            {
                // TOP 1 keeps one row even when the ticket sits in several teams, so only that
                // row's teamid is tested below. The agent's user id is joined in so it can be
                // compared with the current user id.
                string sql = @"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.fromuserid, htblticket.agentid, htblticket.tickettypeid, htblusers_1.userid AS agentuserid, htblticketteam.teamid, htblticket.fromuserid
                                                FROM htblticket LEFT JOIN htblagents ON htblagents.agentid = htblticket.agentid 
                                                LEFT JOIN htblticketteam ON htblticket.ticketid = htblticketteam.ticketid 
                                                LEFT JOIN htblusers AS htblusers_1 ON htblagents.userid = htblusers_1.userid 
                                                WHERE htblticket.ticketid=@tid";

                ticketdetails = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@tid", ticketid));
            }

            // An unknown ticket gives no rows, and the method returns false.
            if (ticketdetails.Rows.Count > 0)
            {
                // current user is the ticket creator or assigned agent
                if (userid == ticketdetails.Rows[0]["fromuserid"].ToString() || userid == ticketdetails.Rows[0]["agentuserid"].ToString())
                {
                    hasticketaccess = true;
                }
                else
                {
                    // current user is one of the Cc users
                    if (ccusers == null)
                    {
                        // type = 1 selects the Cc relations. The creator's own user id is left
                        // out, since that case was already handled above.
                        string str = @"SELECT DISTINCT htblusers.userid FROM htblticketuserrelation INNER JOIN htblusers ON htblticketuserrelation.userid = htblusers.userid
                                            WHERE (htblticketuserrelation.type = 1) AND htblusers.userid <> @uid AND ticketid = @p1";

                        ccusers = DB.ExecuteDataset(str, true, DB.NewDBParameter("@p1", ticketid), DB.NewDBParameter("@uid", ticketdetails.Rows[0]["fromuserid"]));
                    }
                    foreach (System.Data.DataRow ccuser in ccusers.Rows)
                    {
                        if (ccuser["userid"].ToString() == userid)
                        {
                            hasticketaccess = true;
                            break;
                        }
                    }

                    // current user is an agent, but not the assigned agent and does not have access to any team where the ticket belongs to
                    if (!hasticketaccess && agentid != null && User.Current().IsAgent())
                    {
                        // teamid reads as "" when the join found no team, because DBNull converts
                        // to an empty string, so an agent sees every ticket that belongs to no
                        // team.
                        if (ticketdetails.Rows[0]["agentid"].ToString() == agentid || User.Current().IsInRole(Permission.AccessAllTickets) || ticketdetails.Rows[0]["teamid"].ToString() == "")
                        {
                            // the ticket is assigned to a user, user has the "AccessAllTickets" permission or the ticket is not assigned to a team
                            hasticketaccess = true;
                        }
                        else
                        {
                            // the ticket is assigned to a team, so we need to check if the current agent is part of that team
                            string accesstick = "SELECT agentid FROM htblagentteam WHERE agentid = @p1 AND teamid = @p2";

                            // Membership is checked only for the single teamid taken from the TOP
                            // 1 row.
                            if (DB.ExecuteDataset(accesstick, DB.NewDBParameter("@p1", agentid), DB.NewDBParameter("@p2", ticketdetails.Rows[0]["teamid"].ToString())).Rows.Count > 0)
                            {
                                hasticketaccess = true;
                            }
                        }

                        if (!hasticketaccess)
                        {
                            // the agent does not have access to the ticket team, but may have access to the tickettype
                            string teamAccesstype = @"SELECT htblagentteam.agentid FROM htblagentteam INNER JOIN htbltickettypeteams ON htbltickettypeteams.teamid = htblagentteam.teamid WHERE htblagentteam.agentid = @p1 
                                                AND htbltickettypeteams.tickettypeid = @p2";

                            // The ticket type id comes from the same ticket row, so a
                            // caller-supplied ticketdetails table must also hold tickettypeid.
                            if (DB.ExecuteDataset(teamAccesstype, true, DB.NewDBParameter("@p1", agentid), DB.NewDBParameter("@p2", ticketdetails.Rows[0]["tickettypeid"])).Rows.Count > 0)
                            {
                                hasticketaccess = true;
                            }
                        }

                        if (!hasticketaccess)
                        {
                            // Subscriptions are tested last and only for agents. The query
                            // inner-joins agents and users, so a subscription whose agent has no
                            // user row is not listed.
                            if (subscribed == null)
                            {
                                string subers = @"SELECT htblticketsubscribers.agentid, htblticketsubscribers.type, htblticketsubscribers.subscriberid, htblusers.username, 
                                                htblusers.userdomain, htblusers.img, htblusers.name FROM  htblticketsubscribers INNER JOIN htblagents 
                                                ON htblticketsubscribers.agentid = htblagents.agentid INNER JOIN htblusers ON htblagents.userid = htblusers.userid
                                                WHERE htblticketsubscribers.ticketid = @p1";

                                subscribed = DB.ExecuteDataset(subers, true, DB.NewDBParameter("@p1", ticketid));
                            }

                            foreach (System.Data.DataRow user in subscribed.Rows)
                            {
                                // The ids are compared as strings, since agentid was taken with
                                // ToString at the start.
                                if (agentid == user["agentid"].ToString())
                                {
                                    hasticketaccess = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Stays false unless one of the checks above set it.
            return hasticketaccess;
        }
    }
}
