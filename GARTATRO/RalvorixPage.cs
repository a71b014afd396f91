namespace GARTATRO
{
    /// <summary>
    /// Base of ~/Configuration/DatabaseServer/Default.aspx's code-behind (023); nothing of it is used beyond
    /// what every page of the project has.
    /// </summary>
    public class RalvorixPage : NoViewStatePage
    {
    }
}
