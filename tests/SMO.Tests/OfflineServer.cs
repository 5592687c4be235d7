using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System.Linq;
using System.Reflection;

namespace SMO.Tests
{
    /// <summary>
    /// SMO objects built in memory: the connection is forced disconnected, so SMO takes the server's
    /// version and name from here and, with CaptureSql, records the SQL it would send.
    /// </summary>
    static class OfflineServer
    {
        public static Database NewDatabase(string name = "Shop")
        {
            var conn = new ServerConnection { TrueName = "local", ServerVersion = new ServerVersion(16, 0) };
            conn.ForceDisconnected();
            conn.SqlExecutionModes = SqlExecutionModes.CaptureSql;
            var server = new Server(conn);
            return new Database(server, name);
        }

        public static Table NewTable(Database db, string name, string fileGroup, params string[] columns)
        {
            var t = new Table(db, name, "dbo") { FileGroup = fileGroup };
            foreach (var c in columns)
                t.Columns.Add(new Column(t, c, DataType.Int) { Nullable = true });
            db.Tables.Add(t);
            return t;
        }

        public static Index AddIndex(Table t, string name, IndexKeyType type, bool unique, bool clustered, params string[] columns)
        {
            var i = new Index(t, name)
            {
                IndexKeyType = type, IsUnique = unique, IsClustered = clustered, FileGroup = t.FileGroup, IsFullTextKey = false, PadIndex = false,
                ParentXmlIndex = "", PartitionScheme = "", SecondaryXmlIndexType = SecondaryXmlIndexType.None, SortInTempdb = false
            };
            foreach (var c in columns)
                i.IndexedColumns.Add(new IndexedColumn(i, c, false) { IsIncluded = false });
            t.Indexes.Add(i);
            return i;
        }

        public static ForeignKey AddForeignKey(Table t, string name, string column, string referencedTable)
        {
            var fk = new ForeignKey(t, name)
            {
                ReferencedTable = referencedTable, ReferencedTableSchema = "dbo",
                DeleteAction = ForeignKeyAction.NoAction, UpdateAction = ForeignKeyAction.Cascade
            };
            fk.Columns.Add(new ForeignKeyColumn(fk, column, "Id"));
            t.ForeignKeys.Add(fk);
            return fk;
        }

        /// <summary>
        /// Makes the object read as if fetched from a server: the named property takes the value,
        /// the others read as null.
        /// </summary>
        public static void Fetched(SqlSmoObject obj, string name = null, object value = null)
        {
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(PropertyCollection).GetMethod("SetAllRetrieved", flags).Invoke(obj.Properties, new object[] { true });
            if (name != null)
            {
                var id = typeof(PropertyCollection).GetMethod("LookupID", flags, null, new[] { typeof(string) }, null).Invoke(obj.Properties, new object[] { name });
                typeof(PropertyCollection).GetMethod("SetValue", flags).Invoke(obj.Properties, new object[] { id, value });
            }
        }

        /// <summary>
        /// Lets SMO send SQL again, keeping the server facts it has read: with CaptureSql each
        /// statement is recorded instead of sent.
        /// </summary>
        public static void StartCapture(Database db)
        {
            var engineType = db.Parent.ConnectionContext.DatabaseEngineType;
            typeof(ConnectionManager).GetField("m_forceDisconnected", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(db.Parent.ConnectionContext, false);
        }

        public static string CapturedSql(Database db)
        {
            return string.Join("\n", db.Parent.ConnectionContext.CapturedSql.Text.Cast<string>());
        }
    }
}
