/*
 * Tests ScriptEngine in two settings. On an in-memory database it runs two script files in the
 * order given and raises InitRun once, then NextScriptRunning once per file. Against a server
 * address where nothing listens, RunScript is called three times. Every failure is collected into
 * ExceptionMessages, and an exception is thrown only when the last argument is true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace SMO.Tests
{
    public class ScriptEngineTests
    {
        [Fact]
        public void ExecuteRunsEachFileAndReportsProgress()
        {
            var db = OfflineServer.NewDatabase();
            // The "N" format gives 32 hex digits without hyphens, so each run gets its own folder;
            // the finally block deletes it even when an assertion fails.
            var folder = Path.Combine(Path.GetTempPath(), "SMO.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var a = Path.Combine(folder, "a.sql");
                var b = Path.Combine(folder, "b.sql");
                // The GO line splits a.sql into two batches, SELECT 1 and SELECT 2, while b.sql is
                // a single batch.
                File.WriteAllText(a, "SELECT 1\r\nGO\r\nSELECT 2");
                File.WriteAllText(b, "SELECT 3");
                var engine = new ScriptEngine(db);
                var events = new List<string>();
                // The count reported by InitRun is the number of files added: 2 here.
                engine.InitRun += (s, e) => events.Add("init " + e.Count);
                engine.NextScriptRunning += (s, e) => events.Add("next " + Path.GetFileName(e.FileName));

                engine.AddFiles(new[] { a, b });
                // Capture starts after the files are added, so the recorded SQL holds only what
                // Execute sends.
                OfflineServer.StartCapture(db);
                engine.Execute();

                Assert.Equal(new[] { "init 2", "next a.sql", "next b.sql" }, events);
                Assert.Empty(engine.ExceptionMessages);
                var sql = OfflineServer.CapturedSql(db);
                // Comparing IndexOf positions checks that batches run in file order and, within
                // a.sql, in text order. The whole SQL is passed as the failure message.
                Assert.True(sql.IndexOf("SELECT 1") < sql.IndexOf("SELECT 2") && sql.IndexOf("SELECT 2") < sql.IndexOf("SELECT 3"), sql);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FailuresAreCollectedAndThrownOnlyWhenAsked()
        {
            // Nothing listens on this port, so the connection attempt fails.
            var engine = new ScriptEngine("127.0.0.1,1", "master", "sa", "x", "SMO.Tests");

            // The call without a title still adds an entry, which the total of 3 below counts.
            engine.RunScript("SELECT 1");
            // With a title and false, the failure is stored with the prefix "Create Database: "
            // and nothing is thrown.
            engine.RunScript("SELECT 1", "Create Database", false);
            // With true, the failure is recorded first and then thrown: the count below still
            // includes it.
            Assert.ThrowsAny<Exception>(() => engine.RunScript("SELECT 1", "Drop database", true));

            Assert.Equal(3, engine.ExceptionMessages.Count);
            Assert.StartsWith("Create Database: ", engine.ExceptionMessages[1]);
            Assert.StartsWith("Drop database: ", engine.ExceptionMessages[2]);
        }
    }
}
