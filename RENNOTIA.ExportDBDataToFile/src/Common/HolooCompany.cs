/*
 * Defines HolooCompany's export list, built on first use, along with two query definitions:
 * HolooExportParty and HolooExportItem, which reads dbo.ARTICLE joined to dbo.UNIT.
 */
using System.Collections.Generic;

namespace RENNOTIA.ExportDBDataToFile.Common
{
    public class HolooCompany:ICompany
    {
        private List<ExportItem> _exportItems;
        public string Name
        {
            get { return "هلو"; }
        }

        public List<ExportItem> ExportItems
        {
            get
            {
                // Built once on the first read and cached; HolooExportItem is the only entry
                // wrapped into it.
                if (_exportItems == null)
                {
                    _exportItems = new List<ExportItem>();
                    _exportItems.Add(ExportItem.ConvertToExportItem(new HolooExportItem()));
                }

                return _exportItems;
            }
        }
    }

    public class HolooExportParty : IExportItem
    {
        public string Name
        {
            get { return "طرف حساب"; }
        }

        public string ExportFileName
        {
            get { return "HolooParty.xls"; }
        }

        public string ExportSqlScript
        {
            get { return
                    "";
            }
        }
    }

    public class HolooExportItem : IExportItem
    {
        public string Name
        {
            get { return "كالا/خدمت"; }
        }

        public string ExportFileName
        {
            get { return "HolooItem.xls"; }
        }

        public string ExportSqlScript
        {
            get
            {
                // Rows whose Model equals the marker literal get type 2 and all others get 1,
                // including a NULL Model, because IsNull turns it into ''. A negative First_exist
                // is clamped, so -5 exports as 0 while 7 stays 7. The LEFT JOIN keeps articles
                // whose unit code has no match, and their UnitTitle is NULL.
                return @"SELECT
(CASE WHEN (IsNull(Model, '') = '#*Not_Article*#') THEN  2 ELSE 1 END) AS ItemType,
A.A_Code Code,
A.A_Name Title,
NULL BarCode,
NULL IranCode,
U.Unit_Name UnitTitle,
A.Scot DutyPercent,
A.Levy TaxPercent,
0 ItemDefaultPrice,
A.Attribute [Description],
(CASE WHEN A.First_exist < 0 THEN 0
		ELSE A.First_exist
END) ItemOpening_Quantity,
A.Buy_Price ItemOpening_PurchasePrice,
A.a_max MaximumAmount,
A.a_min MinimumAmount,
0 TracingOnPurchasePrice,
NULL CompoundBarcodeCode
FROM dbo.ARTICLE AS A 
	LEFT JOIN dbo.UNIT U on A.vahedcode = U.unit_code";
            }
        }
    }
}
