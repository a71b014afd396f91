using System.Data;
using System.Web;
using System.Xml.Linq;

namespace GARTATRO {

    /// <summary>
    /// The base of the dashboard widgets. A widget is a page loaded into a dashboard box with
    /// ?TabControlID=; its settings are kept as XML in the State column of its tsysWebTabControls row.
    /// </summary>
    public class BaseControl : NoViewStatePage {
        public XElement State;

        public string TabControlID {
            get { return Request["TabControlID"]; }
        }

        /// <summary>The widget posts its settings form back to itself, for the same box.</summary>
        public string FormAction {
            get { return VirtualPathUtility.ToAbsolute(AppRelativeVirtualPath) + "?TabControlID=" + HttpUtility.UrlEncode(TabControlID); }
        }

        /// <summary>The name of the tab the widget stands on.</summary>
        public string TabName {
            get {
                return DB.ExecuteScalar("SELECT tsysWebTabs.TabName FROM tsysWebTabs INNER JOIN tsysWebTabControls ON tsysWebTabControls.TabID = tsysWebTabs.TabID WHERE tsysWebTabControls.TabControlID = @p1",
                    DB.NewDBParameter("@p1", TabControlID)) as string;
            }
        }

        /// <summary>True when the widget's settings form was sent with its save button.</summary>
        public bool IsSaveState() {
            return Request.HttpMethod == "POST" && Request.Form["save"] != null;
        }

        public void LoadState() {
            string state = DB.ExecuteScalar("SELECT State FROM tsysWebTabControls WHERE TabControlID = @p1", DB.NewDBParameter("@p1", TabControlID)) as string;
            State = string.IsNullOrEmpty(state) ? null : XElement.Parse(state);
        }

        public void SaveState() {
            DB.ExecuteNonQuery("UPDATE tsysWebTabControls SET State = @p1 WHERE TabControlID = @p2",
                DB.NewDBParameter("@p1", State == null ? "" : State.ToString()), DB.NewDBParameter("@p2", TabControlID));
        }

        /// <summary>Script that reloads the widget into its box every given number of seconds.</summary>
        public string AutoRefresh(int seconds) {
            return "<script type=\"text/javascript\">setTimeout(function () { $.get('" + FormAction + "', function (data) { $('#drbox" + HttpUtility.JavaScriptStringEncode(TabControlID) + "').html(data); }); }, " + seconds * 1000 + ");</script>";
        }
    }
}
