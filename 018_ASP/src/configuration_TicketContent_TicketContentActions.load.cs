using System.Collections.Generic;
using System.Data;

// The code-behind's Page_Load, lost with the rest of its source: it hands the request to
// CF.TicketContentActions.Load, which checks the role and runs the action.
public partial class configuration_TicketContent_TicketContentActions
{
    // Filled by the loader: the ticket type icons, and for getCustomFields the fields and their types.
    public List<string> icons = null;
    public DataTable DsCustomFields = null;
    public DataTable CustomFieldTypes = null;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.CF.TicketContentActions.Load(sender, e, ref icons, ref DsCustomFields, ref CustomFieldTypes);
    }
}
