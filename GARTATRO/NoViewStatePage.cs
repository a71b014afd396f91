using System.Web.UI;

namespace GARTATRO {

    /// <summary>
    /// The base of the site's pages: a Page that keeps no view state, and that writes its static
    /// text from PageText.
    /// </summary>
    public class NoViewStatePage : System.Web.UI.Page {
        object stringResource;

        protected override void SavePageStateToPersistenceMedium(object state) { }

        protected override object LoadPageStateFromPersistenceMedium() { return null; }

        public new object ReadStringResource() { return PageText.Read(GetType()); }

        protected new void SetStringResourcePointer(object stringResourcePointer, int maxResourceOffset) { stringResource = stringResourcePointer; }

        protected new void WriteUTF8ResourceString(HtmlTextWriter output, int offset, int size, bool fAsciiOnly) { PageText.Write(stringResource, output, offset); }
    }
}
