/*
 * Writes SMO objects out as .sql files. Each GenerateScript overload calls the object's Script
 * method, with keys and indexes for everything except schemas, and passes the statements to Write.
 * Write puts them in <output>\<kind>\<name>.sql, creating the folder and overwriting any existing
 * file. ToStrings joins a script's lines into one string.
 */
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.Management.Smo;
using View = Microsoft.SqlServer.Management.Smo.View;

namespace SMO
{
    public static class ScriptExtensions
    {
        /// <summary>Joins the lines with CRLF.</summary>
        public static string ToStrings(this StringCollection lines)
        {
            // There is no trailing line break, and an empty collection gives an empty string.
            return string.Join("\r\n", lines.Cast<string>());
        }

        // Each object goes to <output>\<kind>\<schema>.<name>.sql, its statements separated by GO.
        public static void GenerateScript(this Schema obj, string outputPath)
        {
            // Schemas are scripted with SMO's default options, not Options().
            Write(obj.Script(), outputPath, "Schemas", obj.Name);
        }

        public static void GenerateScript(this Table obj, string outputPath)
        {
            Write(obj.Script(Options()), outputPath, "Tables", obj.Schema + "." + obj.Name);
        }

        public static void GenerateScript(this View obj, string outputPath)
        {
            Write(obj.Script(Options()), outputPath, "Views", obj.Schema + "." + obj.Name);
        }

        public static void GenerateScript(this StoredProcedure obj, string outputPath)
        {
            Write(obj.Script(Options()), outputPath, "StoredProcedures", obj.Schema + "." + obj.Name);
        }

        public static void GenerateScript(this Trigger obj, string outputPath)
        {
            // The file name includes the owning table or view, e.g. dbo.Orders.trAudit.sql, so
            // triggers with the same name on different tables don't overwrite each other.
            var parent = (TableViewBase)obj.Parent;
            Write(obj.Script(Options()), outputPath, "Triggers", parent.Schema + "." + parent.Name + "." + obj.Name);
        }

        public static void GenerateScript(this UserDefinedFunction obj, string outputPath)
        {
            Write(obj.Script(Options()), outputPath, "Functions", obj.Schema + "." + obj.Name);
        }

        static ScriptingOptions Options()
        {
            // Tables come with their keys and indexes; triggers have scripts of their own.
            return new ScriptingOptions { DriAll = true, Indexes = true };
        }

        static void Write(StringCollection statements, string outputPath, string kind, string name)
        {
            var folder = Path.Combine(outputPath, kind);
            Directory.CreateDirectory(folder);
            // Dots are kept, but characters a file name cannot hold become underscores, e.g.
            // dbo.Rate:Daily becomes dbo.Rate_Daily on Windows.
            foreach (var c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            // Every statement is followed by a GO line: statements A and B give
            // "A\r\nGO\r\nB\r\nGO\r\n". An empty collection still writes a lone GO.
            File.WriteAllText(Path.Combine(folder, name + ".sql"), string.Join("\r\nGO\r\n", statements.Cast<string>()) + "\r\nGO\r\n");
        }
    }
}
