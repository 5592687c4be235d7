// Stand-in for the host ERP's message registry (RENNOTIA.Framework.Messages): only the members the parts call.
using System.Collections.Generic;

namespace RENNOTIA.Framework.Messages
{
    public static class MessageService
    {
        public static Dictionary<string, SgMessage> Messages { get; } = new Dictionary<string, SgMessage>();

        /// <summary>Registers a message under its key; a key registered again takes the new message.</summary>
        public static void AddMessage(string key, SgMessage message)
        {
            Messages[key] = message;
        }
    }

    /// <summary>A message with its Persian and English texts (format strings).</summary>
    public class SgMessage
    {
        public SgMessage(string key, string persianText, string englishText)
        {
            Key = key;
            PersianText = persianText;
            EnglishText = englishText;
        }

        public string Key { get; }
        public string PersianText { get; }
        public string EnglishText { get; }
    }
}
