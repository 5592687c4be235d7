// Stand-in for the host ERP's session (RENNOTIA.Framework.Session): only the members the parts call.
using System.Collections.Generic;

namespace RENNOTIA.Framework.Session
{
    public static class SessionManager
    {
        public static SessionDictionary Session { get; } = new SessionDictionary();
    }

    /// <summary>Session values by key; reading a key that was never set gives null.</summary>
    public class SessionDictionary : Dictionary<string, object>
    {
        public new object this[string key]
        {
            get { return TryGetValue(key, out var value) ? value : null; }
            set { base[key] = value; }
        }
    }
}
