// Stand-in for the host ERP's own data entry: fills the database from a data file, in place of the
// host's screens for items, units, prices, stock, parties and fiscal periods. The file is
// <MasterData> with one element per row, named after its table, its attributes naming the columns;
// <Configuration Key Value /> elements set application settings.
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using RENNOTIA.Framework.Common;

namespace RENNOTIA.Framework.DAL
{
    public static class MasterData
    {
        /// <summary>Replaces the rows of every table the file names with the file's rows.</summary>
        public static void Load(string file)
        {
            var tableTypes = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(Database.LoadableTypes)
                .Where(t => !t.IsAbstract && typeof(IBaseDataTable).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null).ToList();
            var elements = XDocument.Load(file).Root.Elements().ToList();
            foreach (var setting in elements.Where(e => e.Name.LocalName == "Configuration"))
                Configuration.ConfigurationService.SetConfigurationValue((string)setting.Attribute("Key"), (string)setting.Attribute("Value"));
            foreach (var rows in elements.Where(e => e.Name.LocalName != "Configuration").GroupBy(e => e.Name.LocalName))
            {
                var table = tableTypes.Select(t => (DataTable)Activator.CreateInstance(t)).First(t => t.TableName == rows.Key);
                Database.EnsureTable(table.GetType());
                Database.Execute("DELETE FROM " + ((IBaseDataTable)table).TableInfo.SaveToDBObject);
                foreach (var element in rows)
                {
                    var row = table.NewRow();
                    foreach (var attribute in element.Attributes())
                        row[attribute.Name.LocalName] = Database.FromDb(attribute.Value, table.Columns[attribute.Name.LocalName].DataType);
                    table.Rows.Add(row);
                }
                Database.Save(table);
            }
        }
    }
}
