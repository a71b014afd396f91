using System;

namespace GARTATRO
{
    /// <summary>
    /// The configuration audit trail: one row in tblConfigLog per change made on a configuration page.
    /// type is the kind of change (ChangeType: 1 altered, 2 added, 3 deleted), description says what
    /// changed, oldvalue / newvalue hold the value before and after where the caller has them (Ticket
    /// finds a deleted ticket by its description and oldvalue). The reports on tblConfigLog show it.
    /// </summary>
    public class ConfigLog
    {
        public static void Write(int type, string description, WebUser user)
        {
            Write(type, description, null, null, user);
        }

        public static void Write(int type, string description, object oldvalue, WebUser user)
        {
            Write(type, description, oldvalue, null, user);
        }

        /// <summary>controltype "checkbox" writes a true/false value as checked/unchecked.</summary>
        public static void Write(int type, string description, object oldvalue, object newvalue, WebUser user, string controltype = null)
        {
            try
            {
                DB.ExecuteNonQuery("INSERT INTO tblConfigLog(Type, Description, OldValue, NewValue, Username, Userdomain, Date) VALUES (@type, @description, @oldvalue, @newvalue, @username, @userdomain, GETDATE())",
                    DB.NewDBParameter("@type", type),
                    DB.NewDBParameter("@description", description ?? ""),
                    DB.NewDBParameter("@oldvalue", ValueText(oldvalue, controltype)),
                    DB.NewDBParameter("@newvalue", ValueText(newvalue, controltype)),
                    DB.NewDBParameter("@username", user != null ? user.UserName ?? "" : ""),
                    DB.NewDBParameter("@userdomain", user != null ? user.UserDomain ?? "" : ""));
            }
            catch (Exception ex)
            {
                // A change that was made is not undone because its log line could not be written.
                ErrorLogging.LogToFile(ex);
            }
        }

        private static object ValueText(object value, string controltype)
        {
            if (value == null || value == DBNull.Value)
                return DBNull.Value;
            if (controltype == "checkbox" && value is bool)
                return (bool)value ? "checked" : "unchecked";
            return Convert.ToString(value);
        }
    }
}
