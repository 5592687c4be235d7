// Stand-in for the host ERP's message registry (RENNOTIA.Framework.Messages): only the members the parts call.
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Framework.Messages
{
    public static class MessageService
    {
        public static MessageDictionary Messages { get; } = new MessageDictionary();

        private static readonly HashSet<System.Type> loaded = new HashSet<System.Type>();

        /// <summary>Adds the messages of every BaseComponentMessages subclass loaded so far that was not added yet.</summary>
        public static void LoadComponentMessages()
        {
            foreach (var type in System.AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(DAL.Database.LoadableTypes))
                if (!type.IsAbstract && typeof(BaseComponentMessages).IsAssignableFrom(type) && type.GetConstructor(System.Type.EmptyTypes) != null && loaded.Add(type))
                {
                    var component = (BaseComponentMessages)System.Activator.CreateInstance(type);
                    component.InitMessages();
                    foreach (var pair in component.Messages)
                        Messages[pair.Key] = pair.Value;
                }
        }

        /// <summary>Registers a message under its key; a key registered again takes the new message.</summary>
        public static void AddMessage(string key, SgMessage message)
        {
            Messages[key] = message;
        }
    }

    /// <summary>Messages by key; a key not found first loads the components' messages.</summary>
    public class MessageDictionary : Dictionary<string, SgMessage>
    {
        public new SgMessage this[string key]
        {
            get
            {
                if (!ContainsKey(key))
                    MessageService.LoadComponentMessages();
                return base[key];
            }
            set { base[key] = value; }
        }
    }

    /// <summary>The messages of one component, added to MessageService's by the host.</summary>
    public abstract class BaseComponentMessages
    {
        public Dictionary<string, SgMessage> Messages { get; } = new Dictionary<string, SgMessage>();

        public abstract void InitMessages();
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
        public string TitlePersian => PersianText;
        public string TitleEnglish => EnglishText;

        /// <summary>The text in the host's language, Persian.</summary>
        public string Title => PersianText;
    }
}
