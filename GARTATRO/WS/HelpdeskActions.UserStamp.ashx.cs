/*
 * Nests in HelpdeskActions a small value type that pairs a name and a time with a flag marking
 * whether the stamp is internal.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Script.Serialization;
using GARTATRO.Models;
using System.Web.Configuration;
using Lucene.Net.Analysis;
using System.Net.Mail;
using System.Web.Caching;
using Newtonsoft.Json;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions : IRequiresSessionState
    {
        public struct UserStamp
        {
            public string name;
            public DateTime time;
            public bool isinternal;
            public UserStamp(string name, DateTime time, object isinternal = null)
            {
                this.name = name;
                this.time = time;
                // A null argument gives false; any other value is unboxed as bool, so passing a
                // value that is not a bool throws InvalidCastException.
                this.isinternal = isinternal != null && (bool)isinternal;
            }
        }
    }
}
