/*
 * Part printer for single named values; DataProcessor does nothing.
 */
namespace Renlera.AAMS.UI.Print
{
	public class BillOtherReportPrinter:AbsPartReportPrinter
	{
		public BillOtherReportPrinter(object data) : base(data)
		{
		}

		public override void DataProcessor()
		{
		}
	}
}
