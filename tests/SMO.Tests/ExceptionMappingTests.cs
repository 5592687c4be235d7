/*
 * Checks the XML fragments that the Table extensions GenerateExceptionMessages and
 * GenerateExceptionMapping build for one table held in memory. The table has a foreign key to
 * Person, a unique key over two columns and a plain index. The messages come in a fixed order: one
 * for saving with an invalid Person, one for deleting a Person still in use, then one for the
 * unique combination. The mapping ties each constraint name, plus an Insert or Delete keyword
 * where one applies, to a message name.
 */
using Microsoft.SqlServer.Management.Smo;
using Xunit;

namespace SMO.Tests
{
    public class ExceptionMappingTests
    {
        static Table Order()
        {
            var db = OfflineServer.NewDatabase();
            // The Ref suffix of SellerRef is dropped in the names built from it, giving "AsSeller"
            // in InvalidPersonForSavingOrderAsSeller and PersonIsUsedAsSellerByOrder.
            var t = OfflineServer.NewTable(db, "Order", "SGTran_Data", "Id", "SellerRef", "FirstName", "LastName");
            OfflineServer.AddForeignKey(t, "FK_dbo_Order_SellerRef", "SellerRef", "Person");
            OfflineServer.AddIndex(t, "UIX_dbo_Order_FirstName_LastName", IndexKeyType.DriUniqueKey, true, false, "FirstName", "LastName");
            // A plain index that is not unique produces nothing: neither expected output mentions
            // IX_dbo_Order_Id.
            OfflineServer.AddIndex(t, "IX_dbo_Order_Id", IndexKeyType.None, false, false, "Id");
            return t;
        }

        [Fact]
        public void MessagesNameEachForeignKeyAndUniqueIndexError()
        {
            // The messages are joined with "\r\n" and have no trailing line break.
            Assert.Equal(
                "\t\t<Message Name=\"InvalidPersonForSavingOrderAsSeller\" DefaultValue=\"خطا در ذخيره سازي Order: Person نامعتبر است\" />\r\n" +
                "\t\t<Message Name=\"PersonIsUsedAsSellerByOrder\" DefaultValue=\"از اين Person در Order استفاده شده است و نمي توانيد آن را حذف كنيد\" />\r\n" +
                "\t\t<Message Name=\"CompositionOfFirstNameAndLastNameInOrderShouldBeUnique\" DefaultValue=\"تركيب FirstName و LastName در Order بايد يكتا باشد\" />",
                Order().GenerateExceptionMessages());
        }

        [Fact]
        public void MappingTiesConstraintNamesToMessages()
        {
            var map = Order().GenerateExceptionMapping();

            // Splitting on "<Mapping " yields one more part than there are occurrences, so
            // subtracting 1 counts the mapping elements: 4 here.
            Assert.Equal(4, map.Split(new[] { "<Mapping " }, System.StringSplitOptions.None).Length - 1);
            Assert.Contains(
                "\t<Mapping MessageName=\"PersonIsUsedAsSellerByOrder\">\r\n\t\t<Keywords>\r\n" +
                "\t\t\t<Keyword Name=\"FK_dbo_Order_SellerRef\"/>\r\n\t\t\t<Keyword Name=\"Delete\"/>\r\n\t\t</Keywords>\r\n\t</Mapping>", map);
            // The Insert keyword belongs to the mapping for the save-side message of the foreign
            // key.
            Assert.Contains("<Keyword Name=\"Insert\"/>", map);
            Assert.Contains(
                "\t<Mapping MessageName=\"CompositionOfFirstNameAndLastNameInOrderShouldBeUnique\">\r\n\t\t<Keywords>\r\n" +
                "\t\t\t<Keyword Name=\"UIX_dbo_Order_FirstName_LastName\"/>\r\n\t\t</Keywords>\r\n\t</Mapping>", map);
        }
    }
}
