using System.Collections.Generic;
using System.IO;
using System.Web.UI;
using Newtonsoft.Json;

namespace GARTATRO {

    /// <summary>
    /// The static text of the generated pages. The original assembly kept it in a Win32 string
    /// resource that is lost; each page type now finds its slices, by offset, in the embedded
    /// resource pagetext/{type}.json. A slice with no text writes nothing.
    /// </summary>
    public static class PageText {
        static readonly Dictionary<System.Type, Dictionary<int, string>> texts = new Dictionary<System.Type, Dictionary<int, string>>();

        public static object Read(System.Type type) {
            lock (texts) {
                Dictionary<int, string> slices;
                if (!texts.TryGetValue(type, out slices)) {
                    slices = new Dictionary<int, string>();
                    using (Stream s = type.Assembly.GetManifestResourceStream("pagetext." + type.FullName + ".json")) {
                        if (s != null)
                            slices = JsonConvert.DeserializeObject<Dictionary<int, string>>(new StreamReader(s).ReadToEnd());
                    }
                    texts[type] = slices;
                }
                return slices;
            }
        }

        public static void Write(object slices, HtmlTextWriter w, int offset) {
            string text;
            if (slices is Dictionary<int, string> && ((Dictionary<int, string>)slices).TryGetValue(offset, out text))
                w.Write(text);
        }
    }
}
