/*
 * Runs BillMainReportPrinter end to end under xUnit: each test builds the bill tables, calls
 * Print, acts on the page dialog it opens, and checks the printed pages and any message-box text.
 * Pages are taken from standard output, which PrintToPrinter writes to. Message boxes are read and
 * closed by a WinForms timer. Parallel runs are off because the tests swap Console.Out and share
 * Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Renlera.AAMS.UI.Print;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Print.Tests
{
	/// <summary>
	/// The print jobs as a caller runs them: Print(), then the page dialog; pages are read from the
	/// Crystal stand-in's standard output, message boxes are read and closed by a timer.
	/// </summary>
	public class PrintJobTests
	{
		/// <summary>
		/// Builds one head row, one other row and the given number of list rows; qty_1 counts up
		/// from 1, so a printed quantity shows which row landed on which page.
		/// </summary>
		internal static DataTable[] Bill(int rows)
		{
			DataTable head = new DataTable("head");
			head.Columns.Add("seq_no");
			head.Rows.Add("SEQ0001");
			DataTable list = new DataTable("list");
			foreach (string column in new[] { "unit", "unit_1", "qty_1", "country", "curr", "duty_mode" })
				list.Columns.Add(column);
			for (int i = 1; i <= rows; i++)
				list.Rows.Add("035", "007", i.ToString(), "116", "502", "1");
			DataTable other = new DataTable("other");
			other.Columns.Add("model_cn");
			other.Rows.Add("MODEL-A");
			return new[] { head, list, other };
		}

		/// <summary>Prints a bill of that many list rows, acts on the dialog; returns the pages printed.</summary>
		static string[] Run(int rows, Action<PrintMsgDlg> act, List<string> messages)
		{
			BillMainReportPrinter printer = new BillMainReportPrinter(Bill(rows), new[] { "经办人", "操作员", "2026-12-13" });
			// Reads an open message box's text through a private field of the WinForms message box
			// form; the type and field names come from the WinForms implementation the tests run
			// on.
			FieldInfo messageText = typeof(MessageBox).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm")
				.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			// The timer ticks while a message box runs its modal loop, records the box's text and
			// closes it, so a dialog action that shows a message does not block the test.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (sender, e) =>
			{
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == messageText.DeclaringType);
				if (box == null)
					return;
				messages.Add((string)messageText.GetValue(box));
				box.Close();
			};
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				printer.Print();
				PrintMsgDlg dialog = Application.OpenForms.OfType<PrintMsgDlg>().Single();
				// The timer starts only after Print returns, so it captures only boxes raised by
				// the dialog action.
				timer.Start();
				act(dialog);
			}
			finally
			{
				timer.Dispose();
				Console.SetOut(console);
			}
			// Every print call writes a line beginning with "== printer ", so splitting on it
			// gives one entry per printed page, each starting with the printer name and template;
			// no printing gives an empty array.
			return output.ToString().Split(new[] { "== printer " }, StringSplitOptions.RemoveEmptyEntries);
		}

		static Action<PrintMsgDlg> Click(string pageText)
		{
			return dialog =>
			{
				dialog.textBoxPageNo.Text = pageText;
				dialog.buttonPageNo.PerformClick();
			};
		}

		/// <summary>
		/// Simulates pressing Enter in the page box by invoking the protected OnKeyPress with a
		/// carriage return, which raises KeyPress as a real key would.
		/// </summary>
		static Action<PrintMsgDlg> Enter(string pageText)
		{
			return dialog =>
			{
				dialog.textBoxPageNo.Text = pageText;
				typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(dialog.textBoxPageNo, new object[] { new KeyPressEventArgs('\r') });
			};
		}

		[Fact]
		public void EmptyPageBoxPrintsEveryPage()
		{
			List<string> messages = new List<string>();
			string[] pages = Run(38, Click(""), messages);

			Assert.Empty(messages);
			Assert.Equal(3, pages.Length);
			Assert.StartsWith("stub: BillCrystalReport.rpt pages 1-1", pages[0]);
			Assert.StartsWith("stub: BillCrystalReport.rpt pages 1-1", pages[1]);
			Assert.StartsWith("stub: BillCrystalReportLastPage.rpt pages 1-1", pages[2]);
			for (int page = 0; page < 3; page++)
			{
				Assert.Contains("TABLEOTHER000title: 整车特征汽车零部件进口报关清单\n", pages[page]);
				Assert.Contains("TABLEOTHER000printdate: 打印日期：" + DateTime.Now.ToString("yyyy-MM-dd") + "\n", pages[page]);
				Assert.Contains("TABLEOTHER000titleseqno: SEQ0001\n", pages[page]);
				Assert.Contains("TABLEHEAD000seqno: SEQ0001\n", pages[page]);
				Assert.Contains("TABLEHEAD000MODELCN: MODEL-A\n", pages[page]);
				Assert.Contains("TABLEOTHER000pageno: 第" + (page + 1) + "/3页\n", pages[page]);
			}
			// 20 rows a page; 18 on the second leave 2 lines free, so a third, empty, last page.
			Assert.Contains("TABLELIST000qtyno1: 1\n", pages[0]);
			Assert.Contains("TABLELIST000qtyno119: 20\n", pages[0]);
			Assert.Contains("TABLELIST000qtyno1: 21\n", pages[1]);
			Assert.Contains("TABLELIST000qtyno117: 38\n", pages[1]);
			Assert.DoesNotContain("TABLELIST000qtyno118:", pages[1]);
			Assert.DoesNotContain("TABLELIST000", pages[2]);
			// Coded columns print as the code table's name, a line break and the code in brackets;
			// PrintToPrinter shows the break as \r\n.
			Assert.Contains("TABLELIST000unit: 千克\\r\\n(035)\n", pages[0]);
			Assert.Contains("TABLELIST000unitno1: 个\\r\\n(007)\n", pages[0]);
			Assert.Contains("TABLELIST000country: 日本\\r\\n(116)\n", pages[0]);
			Assert.Contains("TABLELIST000curr: 美元\\r\\n(502)\n", pages[0]);
			Assert.Contains("TABLELIST000dutymode: 照章征税\\r\\n(1)\n", pages[0]);
		}

		[Theory]
		[InlineData("2", false, "BillCrystalReport.rpt", "第2/3页", "TABLELIST000qtyno1: 21\n")]
		[InlineData("3", true, "BillCrystalReportLastPage.rpt", "第3/3页", "TABLELIST000qtyno1: 41\n")]
		public void PageNumberPrintsThatPageAlone(string pageText, bool enter, string template, string label, string firstRow)
		{
			List<string> messages = new List<string>();
			// 45 rows make pages of 20, 20 and 5 rows, so page 2 starts at row 21 and page 3, on
			// the last-page template, starts at row 41.
			string[] pages = Run(45, enter ? Enter(pageText) : Click(pageText), messages);

			Assert.Empty(messages);
			Assert.Single(pages);
			Assert.StartsWith("stub: " + template, pages[0]);
			Assert.Contains("TABLEOTHER000pageno: " + label + "\n", pages[0]);
			Assert.Contains(firstRow, pages[0]);
		}

		[Theory]
		[InlineData("0", false)]
		[InlineData("4", false)]
		[InlineData("abc", false)]
		[InlineData("abc", true)]
		public void WrongPageNumberSaysSoAndPrintsNothing(string pageText, bool enter)
		{
			List<string> messages = new List<string>();
			PrintMsgDlg open = null;
			string[] pages = Run(45, dialog =>
			{
				open = dialog;
				(enter ? Enter(pageText) : Click(pageText))(dialog);
			}, messages);

			// 0 and 4 lie outside the three pages, and abc is not a number; each gives exactly one
			// message, prints nothing and leaves the dialog open for another try.
			Assert.Equal(new[] { "请输入正确的页码" }, messages);
			Assert.Empty(pages);
			Assert.False(open.IsDisposed);
			// Cancel closes the dialog so that it is not left in Application.OpenForms, where it
			// would make Single fail in the next test.
			open.buttonCancel.PerformClick();
		}

		[Fact]
		public void CancelClosesTheDialogAndPrintsNothing()
		{
			PrintMsgDlg closed = null;
			string[] pages = Run(45, dialog =>
			{
				closed = dialog;
				dialog.buttonCancel.PerformClick();
			}, new List<string>());

			Assert.Empty(pages);
			Assert.True(closed.IsDisposed);
			Assert.Empty(Application.OpenForms.OfType<PrintMsgDlg>());
		}
	}
}
