using System;

/// <summary>
/// ~/configuration/Knowledgebase/KnowledgebaseActions.aspx: the knowledgebase configuration's actions
/// (categories and articles), answered by GARTATRO.CF.KnowledgebaseActions as its sibling CF classes
/// are by their ~/configuration/*Actions.aspx pages.
/// </summary>
public partial class configuration_Knowledgebase_KnowledgebaseActions : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.BufferOutput = true;
        Response.CacheControl = "no-cache";
        Response.Expires = -1;
        GARTATRO.CF.KnowledgebaseActions.Load(sender, e);
    }
}
