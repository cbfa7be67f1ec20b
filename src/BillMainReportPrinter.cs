/*
 * Bill printer: sets 20 list rows per page with an end span of 5, copies MODEL_CN from the first
 * other row into a new head column, and supplies the regular and last-page templates, each pointed
 * at the default printer.
 */
using AAMSClnReport.Bill;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Renlera.AAMS.UI.Print
{
	public class BillMainReportPrinter : BaseMainReportPrinter
	{
		public BillMainReportPrinter(DataTable[] dts,string[] Operator_Info) : base(dts,Operator_Info)
		{
		}

		protected override void Init()
		{
			this.RecordCountPerPage=20;
			this.EndSpanByRecordCount=5;
		}
		protected override void InitData()
		{
			if(this.OtherData!=null && this.HeadData!=null)
			{
				// HeadData must not already contain MODEL_CN, since Add throws on a duplicate
				// name; the value is set only when both tables have a row.
				DataColumn MODEL_CN=new DataColumn("MODEL_CN");
				this.HeadData.Columns.Add(MODEL_CN);

				if(this.HeadData.Rows.Count>0 && this.OtherData.Rows.Count>0)
					this.HeadData.Rows[0]["MODEL_CN"]=OtherData.Rows[0]["MODEL_CN"].ToString();
			}
		}

		protected override ReportClass GetReport()
		{
			ReportClass customReportClassFirst = new BillCrystalReport();
			this.SetReportWithDefaultPrinterSettings(customReportClassFirst);
			return customReportClassFirst;
		}
		protected override ReportClass GetLastReport()
		{
			ReportClass customReportClassLast = new BillCrystalReportLastPage();
			this.SetReportWithDefaultPrinterSettings(customReportClassLast);
			return customReportClassLast;
		}
	}
}
