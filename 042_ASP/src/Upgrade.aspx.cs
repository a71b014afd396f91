using System;

/// <summary>
/// Code-behind of Upgrade.aspx (its generated class is ASP.upgrade_aspx): the page writes the
/// client and server versions it is given (action=upgrade, w/nw, s/ns) with the download links;
/// it has nothing of its own to load.
/// </summary>
public partial class Upgrade : GARTATRO.NoViewStatePage
{
}
