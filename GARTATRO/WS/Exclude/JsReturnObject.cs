using System.Collections.Generic;
using Newtonsoft.Json;

namespace GARTATRO.WS.Exclude
{
    /// <summary>
    /// The answer of an ajax action, sent to the browser as JSON: Error and Emsg report a failure,
    /// AddedRows carries table rows and ReturnValue(s) any other result.
    /// </summary>
    public class JsReturnObject
    {
        public bool Error;
        public string Emsg = "";
        public string ErrorType = "";
        public List<string[]> AddedRows = new List<string[]>();
        public object ReturnValue;
        public Dictionary<string, object> ReturnValues = new Dictionary<string, object>();

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
