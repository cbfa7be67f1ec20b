/*
 * Head-table part printer whose DataProcessor only casts Data, leaving values unchanged.
 */
namespace Renlera.AAMS.UI.Print
{
	using System.Data;

	public class BillHeadReportPrinter:AbsPartReportPrinter
	{
		public BillHeadReportPrinter(object data) : base(data)
		{
		}
		public override void DataProcessor()
		{
			DataTable dt = (DataTable) this.Data;
		}
	}
}
