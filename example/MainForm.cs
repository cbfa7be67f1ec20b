/*
 * A window whose one button reads a customs bill from a DataSet XML file and prints it. The click
 * handler passes the file's head, list and other tables, with fixed operator names and today's
 * date, to BillMainReportPrinter. Main takes the file from the first argument, or else uses
 * Bill.xml in the program's base directory.
 */
namespace Renlera.AAMS.UI.Print.Example
{
	using System;
	using System.Data;
	using System.IO;
	using System.Windows.Forms;

	/// <summary>
	/// 描述： 调用打印库的示例：打印按钮读入报关清单（DataSet XML，表head、list、other）并打印。
	/// </summary>
	public class MainForm : Form
	{
		private Button buttonPrint;
		private string billFile;

		/// <param name="billFile">报关清单文件</param>
		public MainForm(string billFile)
		{
			this.billFile = billFile;
			this.buttonPrint = new Button();
			this.buttonPrint.Text = "打印";
			this.buttonPrint.SetBounds(24, 24, 96, 28);
			this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
			this.Controls.Add(this.buttonPrint);
			this.Text = "报关清单打印 - " + Path.GetFileName(billFile);
			this.ClientSize = new System.Drawing.Size(280, 80);
		}

		private void buttonPrint_Click(object sender, EventArgs e)
		{
			DataSet bill = new DataSet();
			// The file is read again on every click, so changes made to it between clicks are
			// printed.
			bill.ReadXml(this.billFile);
			// The printer gets the tables in the fixed order head, list, other; a table the file
			// lacks arrives as null, because the DataSet's name indexer returns null for an
			// unknown name.
			DataTable[] dts = new DataTable[] { bill.Tables["head"], bill.Tables["list"], bill.Tables["other"] };
			// 经办人，操作员，操作日期
			string[] operatorInfo = new string[] { "张三", "李四", DateTime.Now.ToString("yyyy-MM-dd") };
			new BillMainReportPrinter(dts, operatorInfo).Print();
		}

		/// <summary>
		/// 第一个参数为报关清单文件；没有时用程序旁的Bill.xml。
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			string billFile = (args.Length > 0) ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Bill.xml");
			Application.Run(new MainForm(billFile));
		}
	}
}
