using System.Data;
using System.Linq;

namespace GARTATRO.Models
{
    /// <summary>
    /// The stored content of one HTML e-mail that the ticket content designer
    /// (~/configuration/TicketContent/Default.aspx) shows: one row of htblhtmlemails a mail, by the mail's name.
    /// Each mail is a class HTMLEmail in a namespace of its own (GARTATRO.Models.Open.HTMLEmail ...), as the page names them.
    /// </summary>
    public abstract class HTMLEmailContent
    {
        private readonly string _Name;
        protected DataRow Row;

        protected HTMLEmailContent(string name)
        {
            _Name = name;
        }

        public bool SupportsContextMenuSource { get; set; }
        public bool SupportsTextareas { get; set; }

        /// <summary>
        /// Reads the mail's row; a mail with no row reads as empty.
        /// </summary>
        public void Load()
        {
            DataTable dt = DB.ExecuteDataset("SELECT * FROM htblhtmlemails WHERE name = @p1", DB.NewDBParameter("@p1", _Name));
            Row = dt.Rows.Count > 0 ? dt.Rows[0] : dt.NewRow();
        }

        protected string Value(string column)
        {
            return Utils.FixDbNull<string>(Row[column]);
        }
    }
}

namespace GARTATRO.Models.Open
{
    /// <summary>
    /// The notification to the ticket's opener.
    /// </summary>
    public class HTMLEmail : HTMLEmailContent
    {
        public HTMLEmail() : base("Open") { }

        public string Content { get { return Value("content"); } }
        public string AppendToHead { get { return Value("appendtohead"); } }
        public string AdditionalHTMLHeaders { get { return Value("additionalhtmlheaders"); } }
        public string RestFieldNames { get { return Value("restfieldnames"); } }

        /// <summary>
        /// The eight report types the mail is sent for, stored as eight 0/1 characters in the page's order.
        /// </summary>
        public bool[] AllowedReportTypes
        {
            get
            {
                string flags = Value("allowedreporttypes");
                return Enumerable.Range(0, 8).Select(i => i < flags.Length && flags[i] == '1').ToArray();
            }
        }
    }
}

namespace GARTATRO.Models.Solved
{
    public class HTMLEmail : HTMLEmailContent { public HTMLEmail() : base("Solved") { } }
}

namespace GARTATRO.Models.Update
{
    public class HTMLEmail : HTMLEmailContent { public HTMLEmail() : base("Update") { } }
}

namespace GARTATRO.Models.UpdateExternal
{
    public class HTMLEmail : HTMLEmailContent { public HTMLEmail() : base("UpdateExternal") { } }
}

namespace GARTATRO.Models.UsernameCreateAccountConfirmation
{
    public class HTMLEmail : HTMLEmailContent { public HTMLEmail() : base("UsernameCreateAccountConfirmation") { } }
}

namespace GARTATRO.Models.UsernameForgotPassword
{
    public class HTMLEmail : HTMLEmailContent { public HTMLEmail() : base("UsernameForgotPassword") { } }
}

namespace GARTATRO.Models.UsernameConfirmResetRequest
{
    public class HTMLEmail : HTMLEmailContent { public HTMLEmail() : base("UsernameConfirmResetRequest") { } }
}

namespace GARTATRO.Models.PasswordReset
{
    public class HTMLEmail : HTMLEmailContent { public HTMLEmail() : base("PasswordReset") { } }
}

namespace GARTATRO.Models.HDClientSurvey
{
    /// <summary>
    /// The survey mail to the client; Completed is the text shown once the survey is filled in.
    /// </summary>
    public class HTMLEmail : HTMLEmailContent
    {
        public HTMLEmail() : base("HDClientSurvey") { }

        public string Completed { get { return Value("completed"); } }
    }
}

namespace GARTATRO.Models.HDClientSurveyReminder
{
    public class HTMLEmail : HTMLEmailContent
    {
        public HTMLEmail() : base("HDClientSurveyReminder") { }

        public string Completed { get { return Value("completed"); } }
    }
}
