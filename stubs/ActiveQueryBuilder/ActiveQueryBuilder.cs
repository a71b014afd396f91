// Stand-in for ActiveDatabaseSoftware.ActiveQueryBuilder (a visual SQL query builder for ASP.NET). It
// cannot be had here, so the builder is a plain holder of the SQL text (QueryBuilderControl.QueryBuilder.SQL):
// there is no designer to change the query, so SQLUpdated and SqlError are never raised. The SQL editor is a
// text area holding the SQL text of the builder beside it (its post is read back by the page). The other designer
// parts the report page places (canvas, grid, tree, status bar, navigation bar) are empty controls that take the
// settings the markup gives them.
using System;
using System.Web.UI.WebControls;

namespace ActiveDatabaseSoftware.ActiveQueryBuilder
{
    /// <summary>Where in the SQL text a parse error was found.</summary>
    public struct Pos
    {
    }

    public delegate void SqlErrorEventHandler(object sender, string sql, string error, string errorToken, Pos errorTokenPos);

    public class QueryStructureTreeOptions
    {
        public bool TreeVisible { get; set; }
    }

    public class QueryBuilder
    {
        public string SQL { get; set; } = "";
        public QueryStructureTreeOptions QueryStructureTreeOptions { get; } = new QueryStructureTreeOptions();
    }
}

namespace ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control
{
    public class QueryBuilderControl : WebControl
    {
        public QueryBuilder QueryBuilder { get; } = new QueryBuilder();
        public string Language { get; set; }
        public bool MultipleQueriesPerSession { get; set; }

        public event EventHandler SQLUpdated;
        public event SqlErrorEventHandler SqlError;
    }

    public class Canvas : WebControl { }

    public class Grid : WebControl { }

    public class ObjectTree : WebControl
    {
        public int ItemsPerPage { get; set; }
        public int GroupingType { get; set; }
        public int PreloadedPagesCount { get; set; }
        public int SortingType { get; set; }
    }

    public class SqlEditor : WebControl
    {
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            QueryBuilderControl builder = null;
            foreach (System.Web.UI.Control control in NamingContainer.Controls)
                if (builder == null && control is QueryBuilderControl)
                    builder = (QueryBuilderControl)control;
            writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Rows, "12");
            if (!Width.IsEmpty)
                writer.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.Width, Width.ToString());
            writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Textarea);
            writer.WriteEncodedText(builder == null ? "" : builder.QueryBuilder.SQL);
            writer.RenderEndTag();
        }
    }

    public class StatusBar : WebControl { }

    public class SubQueryNavigationBar : WebControl { }
}
