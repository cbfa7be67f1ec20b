/*
 * Checks the rules the print jobs rest on: the page count for a number of list rows, which row
 * falls on the last page, code-to-name lookups in the embedded code tables, and that each cached
 * report component creates a fresh report whose template loads into five sections.
 */
using AAMSClnReport.Bill;
using CrystalDecisions.CrystalReports.Engine;
using Renlera.AAMS.UI.Print;
using Renlera.Common.Data;
using Xunit;

namespace Print.Tests
{
	/// <summary>
	/// The rules that the print jobs rest on.
	/// </summary>
	public class RuleTests
	{
		static BillMainReportPrinter Printer(int rows)
		{
			return new BillMainReportPrinter(PrintJobTests.Bill(rows), new string[0]);
		}

		/// <summary>
		/// With 20 rows a page, a page is added when the last page has fewer than five free lines.
		/// For example, 15 rows leave 5 free and fit on one page, 16 rows leave 4 free and need two
		/// pages, and 38 rows leave 2 free on page two and need three.
		/// </summary>
		[Theory]
		[InlineData(0, 1)]
		[InlineData(15, 1)]
		[InlineData(16, 2)]
		[InlineData(20, 2)]
		[InlineData(21, 2)]
		[InlineData(38, 3)]
		[InlineData(45, 3)]
		public void PageCountAddsAPageWhenFewerThanFiveLinesStayFree(int rows, int pages)
		{
			Assert.Equal(pages, Printer(0).GetTotalPageNo(rows));
		}

		/// <summary>
		/// Row numbers count from 1. With 45 rows, row 40 ends page two and row 41 starts page
		/// three. With 16 rows, row 16 is still on page one, while row 21 would fall on page two,
		/// the last of the two pages.
		/// </summary>
		[Theory]
		[InlineData(40, 45, false)]
		[InlineData(41, 45, true)]
		[InlineData(16, 16, false)]
		[InlineData(21, 16, true)]
		public void IsLastPageWhenTheRowIsOnTheLastPage(int currentRow, int totalRows, bool last)
		{
			Assert.Equal(last, Printer(0).IsLastPage(currentRow, totalRows));
		}

		[Theory]
		[InlineData(CodeLists.AAMSUnitCodeIntl, "035", "千克")]
		[InlineData(CodeLists.AAMSCountry, "142", "中国")]
		[InlineData(CodeLists.AAMSCurrencyCode, "300", "欧元")]
		[InlineData(CodeLists.AAMSDutyModeCode, "3", "全免")]
		[InlineData(CodeLists.AAMSCountry, "035", "")]
		public void CodeListsGiveTheNameOfACode(CodeLists codeList, string code, string name)
		{
			// Code 035 is in the unit table but not in the country table, so each lookup is per
			// table, and a miss returns an empty string.
			Assert.Equal(name, CodeListSet.CLS.Code2Value(codeList, code));
		}

		[Fact]
		public void CachedReportsCreateANewLoadableReportEachTime()
		{
			CachedBillCrystalReport cached = new CachedBillCrystalReport();
			ReportClass report = (ReportClass)cached.CreateReport();
			Assert.IsType<BillCrystalReport>(report);
			Assert.NotSame(report, cached.CreateReport());
			Assert.Equal(5, report.ReportDefinition.Sections.Count);

			CachedBillCrystalReportLastPage cachedLast = new CachedBillCrystalReportLastPage();
			ReportClass last = (ReportClass)cachedLast.CreateReport();
			Assert.IsType<BillCrystalReportLastPage>(last);
			Assert.NotSame(last, cachedLast.CreateReport());
			Assert.Equal(5, last.ReportDefinition.Sections.Count);
		}
	}
}
