/*
 * Moves a table's indexes onto new filegroups by generating one T-SQL script and running it
 * through ScriptEngine on the table's database. Each index becomes a statement that starts with a
 * carriage return: the primary key is dropped and re-added, and every other index is recreated in
 * place with DROP_EXISTING. Clustered indexes, which carry the table's data, go to the requested
 * filegroup, while nonclustered ones go to SGIndex_Data. Messages collected by the engine come
 * back as one string, which is empty when there were none.
 */
using Microsoft.SqlServer.Management.Smo;
using System.Linq;
using System.Transactions;

namespace SMO
{
    public static class FixFileGroupExtensions
    {
        public static string FixFileGroup(this Table obj, string fileGroup)
        {
            using (TransactionScope scope = new TransactionScope())
            {
                string script = "";
                foreach (Index index in obj.Indexes)
                {
                    // The primary key is dropped before it is added again under the same name,
                    // because the name cannot be reused while the old constraint exists. A
                    // clustered key moves to the requested filegroup with the table's data; a
                    // nonclustered one goes to SGIndex_Data.
                    if (index.IndexKeyType == IndexKeyType.DriPrimaryKey)
                    {
                        script += string.Format("\rALTER TABLE [{0}].[{1}] DROP CONSTRAINT [{2}]", EscapeName(obj.Schema), EscapeName(obj.Name), EscapeName(index.Name));
                        script += string.Format("\rALTER TABLE [{0}].[{1}] ADD CONSTRAINT [{2}] PRIMARY KEY {3} (", EscapeName(obj.Schema), EscapeName(obj.Name), EscapeName(index.Name), index.IsClustered ? "CLUSTERED" : "NONCLUSTERED");
                        foreach (IndexedColumn col in index.IndexedColumns)
                        {
                            // Key columns are written comma-terminated, as in [A],[B] DESC, and
                            // the next step cuts the last comma.
                            script += $"[{EscapeName(col.Name)}]{(col.Descending ? " DESC" : "")},";
                        }
                        script = script.Remove(script.Length - 1);
                        // A clustered key on Id moved to FG2 ends as ADD CONSTRAINT [PK_T] PRIMARY
                        // KEY CLUSTERED ([Id]) ON [FG2].
                        script += index.IsClustered ? $") ON [{EscapeName(fileGroup)}]" : ") ON SGIndex_Data";
                    }
                    else
                    {
                        // The extra spaces between keywords are harmless in T-SQL.
                        script += "\rCreate ";
                        if (index.IsUnique)
                        {
                            script += " Unique ";
                        }
                        if (index.IsClustered)
                        {
                            script += " Clustered ";
                        }
                        else
                        {
                            script += " NonClustered ";
                        }
                        script += $" Index [{EscapeName(index.Name)}]";
                        script += string.Format(" On [{0}].[{1}](", EscapeName(obj.Schema), EscapeName(obj.Name));
                        // Included columns follow the key columns in an Include list, which the
                        // closing parenthesis below ends.
                        string include = "";
                        foreach (IndexedColumn col in index.IndexedColumns)
                        {
                            if (col.IsIncluded)
                                include += $"[{EscapeName(col.Name)}],";
                            else
                                script += $"[{EscapeName(col.Name)}]{(col.Descending ? " DESC" : "")},";
                        }
                        // Strips the trailing comma of the key list; with keys A and B DESC and
                        // included C, the statement ends On [dbo].[T]([A],[B] DESC) Include ([C])
                        // With Drop_Existing On [SGIndex_Data].
                        script = script.Remove(script.Length - 1);
                        if (include != "")
                            script += ") Include (" + include.Remove(include.Length - 1);
                        if (index.IsClustered)
                        {
                            script += $") With Drop_Existing On [{EscapeName(fileGroup)}]";
                        }
                        else
                        {
                            script += ") With Drop_Existing On [SGIndex_Data]";
                        }
                    }
                }
                ScriptEngine engine = new ScriptEngine(obj.Parent);
                engine.RunScript(script);
                string resultMessage = "";
                // Each message is followed by CRLF, so two errors give two lines.
                engine.ExceptionMessages.Cast<string>().ToList().ForEach(f =>
                {
                    resultMessage += f + "\r\n";
                });

                // Complete is reached whenever RunScript returns, whether or not any messages were
                // collected.
                scope.Complete();

                return resultMessage;
            }

        }

        private static string EscapeName(string name)
        {
            // Doubles closing brackets so a name like a]b stays inside its bracket quotes as
            // [a]]b]; null passes through as null.
            return name?.Replace("]", "]]");
        }
    }
}
