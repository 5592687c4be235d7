/*
 * Defines DaraElectricCompany's exports: a party query over dbo.Person and an item query over
 * dbo.item. Each pairs a display name and an .xls file name with a SELECT whose aliases set the
 * output column names.
 */
using System.Collections.Generic;

namespace RENNOTIA.ExportDBDataToFile.Common
{
    public class DaraElectricCompany : ICompany
    {
        private List<ExportItem> _exportItems;
        public string Name
        {
            get { return "دارا الكتريك"; }
        }

        public List<ExportItem> ExportItems
        {
            get
            {
                // Built on the first read and cached, so later reads return the same list, with
                // party first and item second.
                if (_exportItems == null)
                {
                    _exportItems = new List<ExportItem>();
                    _exportItems.Add(ExportItem.ConvertToExportItem(new DaraElectricExportParty()));
                    _exportItems.Add(ExportItem.ConvertToExportItem(new DaraElectricExportItem()));
                }

                return _exportItems;
            }
        }
    }

    public class DaraElectricExportParty : IExportItem
    {
        public string Name
        {
            get { return "طرف حساب"; }
        }

        public string ExportFileName
        {
            get { return "DaraElectricParty.xls"; }
        }

        public string ExportSqlScript
        {
            get
            {
                // Every row gets Type 1. A p_kind of 'c' sets IsCustomer to 1, 'v' sets IsVendor
                // to 1, and any other kind leaves both at 0. The seller flag, codes, balance and
                // post code are fixed zero or empty values.
                return @"
SELECT 1 [Type],person.p_code Code,person.p_name FirstName,person.p_family LastName,
(CASE WHEN person.p_kind = 'c' THEN 1
		ELSE 0
		END) IsCustomer,
(CASE WHEN person.p_kind = 'v' THEN 1
		ELSE 0
		END) IsVendor,
0 IsSeller,'' EconomicCode,'' NationalCode ,0 OpeningBalanceType,0 OpeningBalanceAmount,
'' PostCode,person.p_address [Address],person.p_phone Phone		
FROM DBO.Person person";
            }
        }
    }

    public class DaraElectricExportItem : IExportItem
    {
        public string Name
        {
            get { return "كالا/خدمت"; }
        }

        public string ExportFileName
        {
            get { return "DaraElectricItem.xls"; }
        }

        public string ExportSqlScript
        {
            get
            {
                // The barcode is cast to varchar so the column is text. Every row gets the same
                // unit literal, duty 2.1, tax 2.9, zero price and quantity, and NULL maximum and
                // minimum.
                return @"
SELECT 1 [Type],item.i_code Code,item.i_name Title,CAST(item.i_barCode AS Varchar) BarCode,'' IranCode,'عدد' UnitTitle,
2.1 DutyPercent,2.9 TaxPercent,0 ItemDefaultPrice,'' [Description],0 ItemOpeningQuantity,
0 ItemOpeningPurchasePrice,NULL MaximumAmount,NULL MinimumAmount,0 TracingOnPurchasePrice,
'' CompoundBarcodeCode
FROM DBO.item item";
            }
        }
    }
}
