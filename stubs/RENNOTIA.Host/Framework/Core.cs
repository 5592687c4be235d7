// Stand-in for the host ERP's framework services (RENNOTIA.Framework.*): framework messages, exceptions,
// logging, services, business bases, events, cache, configuration, numbering, plug-in rows and checksums;
// only the members the parts call.
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.Messages;

namespace RENNOTIA.Framework
{
    /// <summary>The framework's own messages (lock, licence, lookup and validation errors); a lock error text takes its error code as {0}.</summary>
    public static class FrameworkMessages
    {
        private static SgMessage M(string key, string persian, string english) => new SgMessage("RENNOTIA.Framework." + key, persian, english);

        public static SgMessage LockNotFoundMessage => M(nameof(LockNotFoundMessage), "قفل سخت\u200Cافزاري يافت نشد (خطاي {0})", "The lock was not found (error {0})");
        public static SgMessage InvalidUserKeyMessage => M(nameof(InvalidUserKeyMessage), "كليد كاربر قفل نامعتبر است (خطاي {0})", "Invalid lock user key (error {0})");
        public static SgMessage LockChangedMessage => M(nameof(LockChangedMessage), "قفل تغيير كرده است (خطاي {0})", "The lock has changed (error {0})");
        public static SgMessage WritingErrorMessage => M(nameof(WritingErrorMessage), "خطا در نوشتن روي قفل (خطاي {0})", "Error writing to the lock (error {0})");
        public static SgMessage NetworkInitErrorMessage => M(nameof(NetworkInitErrorMessage), "خطا در اتصال به قفل شبكه (خطاي {0})", "Network lock initialisation error (error {0})");
        public static SgMessage SendReceiveErrorMessage => M(nameof(SendReceiveErrorMessage), "خطا در ارتباط با قفل (خطاي {0})", "Lock send/receive error (error {0})");
        public static SgMessage LoginPermissionMessage => M(nameof(LoginPermissionMessage), "تعداد كاربران مجاز قفل تكميل است (خطاي {0})", "No more users are allowed by the lock (error {0})");
        public static SgMessage ActiveXListeningErrorMessage => M(nameof(ActiveXListeningErrorMessage), "خطا در سرويس قفل (خطاي {0})", "Lock service error (error {0})");
        public static SgMessage LockErrorMessage => M(nameof(LockErrorMessage), "خطاي قفل (خطاي {0})", "Lock error (error {0})");
        public static SgMessage LockSpecialIDErrorMessage => M(nameof(LockSpecialIDErrorMessage), "شناسه قفل نامعتبر است", "Invalid lock ID");
        public static SgMessage LockSerialErrorMessage => M(nameof(LockSerialErrorMessage), "سريال قفل نامعتبر است", "Invalid lock serial");
        public static SgMessage OCXhashErrorMessage => M(nameof(OCXhashErrorMessage), "فايل راه\u200Cانداز قفل نامعتبر است", "Invalid lock driver file");
        public static SgMessage TinyOcxNotfound => M(nameof(TinyOcxNotfound), "فايل راه\u200Cانداز قفل يافت نشد", "Lock driver file not found");
        public static SgMessage LicenseFileIsChanged => M(nameof(LicenseFileIsChanged), "فايل مجوز تغيير كرده است", "The licence file has changed");
        public static SgMessage NoLicenseErrorMessage => M(nameof(NoLicenseErrorMessage), "فايل مجوز يافت نشد", "No licence file found");
        public static SgMessage LicenseErrorMessage => M(nameof(LicenseErrorMessage), "مجوز نامعتبر است", "Invalid licence");
        public static SgMessage CustomerCodeErrorMessage => M(nameof(CustomerCodeErrorMessage), "كد مشتري مجوز نامعتبر است", "Invalid licence customer code");
        public static SgMessage LicenseFileMustbeUpdated => M(nameof(LicenseFileMustbeUpdated), "فايل مجوز بايد به\u200Cروز شود", "The licence file must be updated");
        public static SgMessage FieldIsRequired => M(nameof(FieldIsRequired), "مقدار اين فيلد الزامي است", "This field is required");
        public static SgMessage InvalidValue => M(nameof(InvalidValue), "مقدار نامعتبر است؛ بايد {0} {1} باشد", "Value must be {0} {1}");
        public static SgMessage LicenseFileIsNotValid => M(nameof(LicenseFileIsNotValid), "فايل مجوز معتبر نيست", "The licence file is not valid");
        public static SgMessage IDNotFound => M(nameof(IDNotFound), "شناسه {0} يافت نشد", "ID {0} was not found");
    }
}

namespace RENNOTIA.Framework.Exceptions
{
    public class SgException : Exception
    {
        public SgException()
        {
        }

        public SgException(SgMessage message) : base(message.Title)
        {
        }

        public SgException(SgMessage message, params object[] args) : base(string.Format(message.Title, args))
        {
        }
    }
}

namespace RENNOTIA.Framework.Logging
{
    /// <summary>Writes log lines to the trace listeners.</summary>
    public static class SgLogger
    {
        public static void Log(string message, string category)
        {
            Trace.WriteLine(message, category);
        }

        public static void Log(Microsoft.Practices.EnterpriseLibrary.Logging.LogEntry entry)
        {
            Log(entry.Severity + ": " + entry.Message, string.Join(",", entry.Categories));
        }

        public static void LogDebug(string message)
        {
            Log(message, "Debug");
        }

        public static void LogGeneral(string message)
        {
            Log(message, "General");
        }
    }
}

namespace RENNOTIA.Framework.Business
{
    public interface IBaseService
    {
    }

    public interface IBaseBusiness<T> : IBaseService
    {
        T FetchAll();
        T FetchByID(int id);
        T FetchByID(int id, bool withChildren);
        void Save(T dataset);
    }

    public abstract class BaseService : IBaseService
    {
    }

    /// <summary>The business of one entity over its DAO: a save validates, writes, then accepts the changes.</summary>
    public abstract class BaseBusiness<TDataSet, TDAO> : BaseService, IBaseBusiness<TDataSet>
        where TDataSet : BaseDataSet
        where TDAO : IBaseDAO<TDataSet>, new()
    {
        protected TDAO DAO { get; } = new TDAO();

        public virtual TDataSet FetchAll() => DAO.FetchAll();
        public virtual TDataSet FetchByID(int id) => DAO.FetchByID(id);
        public virtual TDataSet FetchByID(int id, bool withChildren) => DAO.FetchByID(id, withChildren);
        public virtual TDataSet FetchByEffect(FetchEffect effect) => DAO.FetchByEffect(effect);

        public virtual void Save(TDataSet dataset)
        {
            ValidateSave(dataset);
            DAO.Save(dataset);
            DAO.AcceptChanges(dataset);
        }

        protected virtual void ValidateSave(TDataSet dataset)
        {
        }
    }
}

namespace RENNOTIA.Framework.Service
{
    /// <summary>
    /// Gives a new instance of the one class that implements an interface
    /// among the loaded assemblies and those beside the program (the host's and the plug-ins').
    /// </summary>
    public static class ServiceFactory
    {
        public static T Create<T>()
        {
            var type = Find(typeof(T));
            if (type == null)
            {
                foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                    try
                    {
                        System.Reflection.Assembly.LoadFrom(file);
                    }
                    catch (Exception)
                    {
                    }
                type = Find(typeof(T));
            }
            if (type == null)
                throw new InvalidOperationException("No service implements " + typeof(T).FullName);
            return (T)Activator.CreateInstance(type);
        }

        private static Type Find(Type service)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(Database.LoadableTypes)
                .FirstOrDefault(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && service.IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null);
        }
    }
}

namespace RENNOTIA.Framework.Eventing
{
    /// <summary>Attaches the method to the named event of the business that implements the given interface.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class BusinessEventHandlerAttribute : Attribute
    {
        public BusinessEventHandlerAttribute(Type businessType, string eventName)
        {
            BusinessType = businessType;
            EventName = eventName;
        }

        public Type BusinessType { get; }
        public string EventName { get; }
    }

    public class EntityEventArgs<T> : EventArgs
    {
        public EntityEventArgs(T entity)
        {
            Entity = entity;
        }

        public T Entity { get; }
    }
}

namespace RENNOTIA.Framework.Caching
{
    /// <summary>The host's master data rows by row type (or an interface they implement), read afresh from the database.</summary>
    public static class CacheManager
    {
        public static IEnumerable<T> GetList<T>()
        {
            var tableType = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(Database.LoadableTypes)
                .FirstOrDefault(t => !t.IsAbstract && !t.ContainsGenericParameters && typeof(IBaseDataTable).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null
                    && RowType(t) != null && typeof(T).IsAssignableFrom(RowType(t)));
            if (tableType == null)
                return Enumerable.Empty<T>();
            var table = (DataTable)Activator.CreateInstance(tableType);
            Database.EnsureTable(tableType);
            Database.Fill(table, new FetchEffect());
            return table.Rows.Cast<T>().ToList();
        }

        public static bool IsLoaded<T>()
        {
            return true;
        }

        public static T GetItem<T>(int id)
        {
            return GetList<T>().FirstOrDefault(r => ((BaseDataRow)(object)r).ID == id);
        }

        private static Type RowType(Type tableType)
        {
            for (var t = tableType; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(BaseDataTable<>))
                    return t.GetGenericArguments()[0];
            return null;
        }
    }
}

namespace RENNOTIA.Framework.Configuration
{
    public interface IConfigurationService
    {
        string GetConfigurationValue(string key);
    }

    /// <summary>The application's settings, kept in the database's Configuration table; an unset key gives null.</summary>
    public static class ConfigurationService
    {
        public static string GetConfigurationValue(string key)
        {
            var rows = Database.Query("SELECT [Value] FROM [Configuration] WHERE [Key] = @key", new Mono.Data.Sqlite.SqliteParameter("@key", key));
            return rows.Rows.Count == 0 || rows.Rows[0][0] == DBNull.Value ? null : Convert.ToString(rows.Rows[0][0]);
        }

        public static void SetConfigurationValue(string key, string value)
        {
            Database.Execute("INSERT OR REPLACE INTO [Configuration] ([Key], [Value]) VALUES (@key, @value)",
                new Mono.Data.Sqlite.SqliteParameter("@key", key), new Mono.Data.Sqlite.SqliteParameter("@value", (object)value ?? DBNull.Value));
        }
    }

    public class ApplicationConfigurationService : IConfigurationService
    {
        public string GetConfigurationValue(string key) => ConfigurationService.GetConfigurationValue(key);
    }
}

namespace RENNOTIA.Framework.Numbering
{
    public enum NumberType
    {
        BySpecificColumn
    }

    public class NumberingDependentProperty
    {
        public NumberingDependentProperty(string columnName, string titlePersian, string titleEnglish, bool isRequired)
        {
            ColumnName = columnName;
        }

        public string ColumnName { get; }
    }

    public interface INumberedEntity
    {
        object Number { get; set; }
        string NumberColumnName { get; }
        NumberType NumberType { get; }
        NumberingDependentProperty[] NumberingDependentPorperties { get; }
        int?[] NumberingDependentValues { get; }
        string[] NumberingDependentOperators { get; }
    }

    public interface INumberedEntity<TTable> : INumberedEntity
    {
    }

    public static class NumberingService
    {
        /// <summary>
        /// Gives each added numbered row without a number the next number among the saved and the dataset's
        /// rows with the same dependent values (the values are taken by the dependent properties' positions).
        /// </summary>
        public static void HandlePreSaveOperation(DataSet dataset)
        {
            foreach (DataTable table in dataset.Tables)
            {
                var info = (table as IBaseDataTable)?.TableInfo;
                foreach (var row in table.Rows.Cast<DataRow>().Where(r => r.RowState == DataRowState.Added).OfType<INumberedEntity>().ToList())
                {
                    if (row.Number != null && row.Number != DBNull.Value && Convert.ToInt32(row.Number) != 0)
                        continue;
                    var properties = row.NumberingDependentPorperties;
                    var values = row.NumberingDependentValues;
                    var operators = row.NumberingDependentOperators;
                    var parameters = new List<Mono.Data.Sqlite.SqliteParameter>();
                    var where = new List<string>();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        where.Add($"{info.DBName(properties[i].ColumnName)} {(i < operators.Length ? operators[i] : "=")} @d{i}");
                        parameters.Add(new Mono.Data.Sqlite.SqliteParameter("@d" + i, (object)values[i] ?? DBNull.Value));
                    }
                    var max = Database.Query($"SELECT MAX({info.DBName(row.NumberColumnName)}) FROM {info.SaveToDBObject}"
                        + (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : ""), parameters.ToArray()).Rows[0][0];
                    int next = max == DBNull.Value ? 1 : Convert.ToInt32(max) + 1;
                    foreach (DataRow other in table.Rows)
                        if (other.RowState != DataRowState.Deleted && other is INumberedEntity numbered && numbered.NumberingDependentValues.Take(properties.Length).SequenceEqual(values.Take(properties.Length))
                            && numbered.Number != null && numbered.Number != DBNull.Value)
                            next = Math.Max(next, Convert.ToInt32(numbered.Number) + 1);
                    row.Number = next;
                }
            }
        }
    }
}

namespace RENNOTIA.Framework.PlugIn
{
    public static class PlugInService
    {
        /// <summary>No plug-in supplies rows of its own here, so the table builds its typed row.</summary>
        public static DataRow NewRowFromBuilder(DataRowBuilder builder, DataTable table)
        {
            return null;
        }
    }
}

namespace RENNOTIA.Framework.Cryptography
{
    /// <summary>The host's checksum of its lock files; the lock check never reaches it here.</summary>
    public class Crc32
    {
        public string CalculateHashCode(string filePath) => throw new NotSupportedException();

        public string CalculateHashCode(Stream stream) => throw new NotSupportedException();
    }

    /// <summary>The host's decryption of licence texts; not part of this stand-in.</summary>
    public static class CryptographyAlgorithm
    {
        public static byte[] Key, IV, Key2, IV2;

        public static string DecryptTextFromBase64String(string text, byte[] key, byte[] iv) => throw new NotSupportedException();

        public static string DecryptTextFromFile(string path, byte[] key, byte[] iv) => throw new NotSupportedException();
    }
}

namespace RENNOTIA.Framework.Lock
{
    internal static class LockNamespace
    {
    }
}

namespace RENNOTIA.Framework.AppPlugin
{
    internal static class AppPluginNamespace
    {
    }
}

namespace RENNOTIA.Framework.Controls
{
    internal static class ControlsNamespace
    {
    }
}

namespace RENNOTIA.Framework.Reflection
{
    internal static class ReflectionNamespace
    {
    }
}

namespace RENNOTIA.Framework.Runtime
{
    internal static class RuntimeNamespace
    {
    }
}

namespace RENNOTIA.Framework.SLV
{
    internal static class SLVNamespace
    {
    }
}

namespace RENNOTIA.Framework.Utils
{
    internal static class UtilsNamespace
    {
    }
}

namespace RENNOTIA
{
    /// <summary>
    /// Stand-in for the host's wrapper of the "Tiny" hardware lock's ActiveX control. There is no lock
    /// here: every step reports error 1 (lock not found).
    /// </summary>
    public class AxHost : IDisposable
    {
        public TinyLock AxTiny { get; } = new TinyLock();

        public void Dispose()
        {
        }
    }

    public class TinyLock
    {
        public string ServerIP { get; set; }
        public bool NetWorkINIT { get; set; }
        public bool Initialize { get; set; }
        public int TinyErrCode => 1;
        public string UserPassWord { get; set; }
        public bool ShowTinyInfo { get; set; }
        public int NTUser => 0;
        public string DataPartition => "";
        public string SpecialID => "";
        public string SerialNumber => "";
        public int OnLineUsers => 0;

        public void DisconnectFromTinyHID()
        {
        }
    }
}
