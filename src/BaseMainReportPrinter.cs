/*
 * Prints a customs bill page by page from three tables: header fields, list rows split into pages
 * of RecordCountPerPage, and other values. The constructor copies the tables and hooks the
 * dialog's page box and buttons. It then calls Init and InitData so a subclass can set the paging
 * numbers and reshape the data. Print only shows the dialog; Enter in the page box or the page
 * button sets PageNo (-1 for all pages, otherwise zero-based) and runs PrintLogic. PrintLogic
 * counts pages and sends them to PrintPagesExcludeLast or PrintLastPage, which clear a template,
 * refill it through the FillData overloads and print one page at a time.
 */
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using System.Windows.Forms;
using System;
using System.Collections;
using System.Drawing.Printing;

namespace Renlera.AAMS.UI.Print
{
	/// <summary>
	/// 描述： 打印的基类。 
	/// </summary>
	public class BaseMainReportPrinter
	{
		private DataTable headData;
		private DataTable listData;
		private DataTable otherData;
		private string[] operator_Info;
		/// <summary>
		/// Created by Print; SetReportWithDefaultPrinterSettings reads it. Templates must therefore
		/// be built only after Print has run, which holds when printing starts from the dialog that
		/// Print shows.
		/// </summary>
		private PrinterSettings printerSettings;
		/// <summary>
		/// 每页能打印多少条记录
		/// </summary>
		protected int recordCountPerPage;
		/// <summary>
		/// 用作末页的判断基础
		/// </summary>
		protected int endSpanByRecordCount;

		#region 属性部分

		public DataTable HeadData
		{
			get{return headData;}
			set{headData=value;}
		}
		public DataTable ListData
		{
			get{return listData;}
			set{listData=value;}
		}
		public DataTable OtherData
		{
			get{return otherData;}
			set{otherData=value;}
		}
		public string[] Operator_Info
		{
			get{return operator_Info;}
			set{operator_Info=value;}
		}

		public int RecordCountPerPage
		{
			get{return recordCountPerPage;}
			set{recordCountPerPage=value;}
		}
		public int EndSpanByRecordCount
		{
			get{return endSpanByRecordCount;}
			set{endSpanByRecordCount=value;}
		}

		#endregion

		/// <summary>
		/// 窗口的实例
		/// </summary>
		private PrintMsgDlg msgDlg=new PrintMsgDlg();

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dts">这是一个数组，该构造函数是通过dts[0]对HeadData进行实例化，dts[1]对ListData进行实例化，dts[2]对OtherData进行实例化。</param>
		/// <param name="Operator_Info">操作人信息（先经办人，后操作员，再操作日期）</param>
		public BaseMainReportPrinter(DataTable[] dts,string[] Operator_Info)
		{
			// Each table is copied, so InitData and per-page processing change only these copies.
			// A missing array slot becomes an empty table, but a null slot throws on Copy.
			this.HeadData = (dts.Length > 0) ? dts[0].Copy() : new DataTable();
			this.ListData = (dts.Length > 1) ? dts[1].Copy() : new DataTable();
			this.OtherData = (dts.Length > 2) ? dts[2].Copy() : new DataTable();
			this.Operator_Info = Operator_Info;

		 
			// Nothing prints until one of these handlers fires from the dialog that Print shows.
			msgDlg.textBoxPageNo.KeyPress +=new KeyPressEventHandler(textBoxPageNo_KeyPress);
			msgDlg.buttonPageNo.Click +=new EventHandler(buttonPageNo_Click);
			msgDlg.buttonCancel.Click +=new EventHandler(buttonCancel_Click);

			// Init runs before InitData so that a subclass sets RecordCountPerPage and
			// EndSpanByRecordCount first. Both are virtual calls made before the subclass
			// constructor body runs.
			this.Init();
			this.InitData();
		}
		/// <summary>
		/// 初始化
		/// </summary>
		protected virtual void Init()
		{
		}
		/// <summary>
		/// 对HeadData，ListData，OtherData数据进行初步加工。
		/// </summary>
		protected virtual void InitData()
		{
		}
		/// <summary>
		/// 打印的逻辑部分
		/// </summary>
		protected virtual void PrintLogic()
		{
			try
			{
				// The page count depends only on ListData rows; with 20 rows per page and an end
				// span of 5, 45 rows give 3 pages.
				int totalPageNo=this.GetTotalPageNo(ListData.Rows.Count);
				// -1 means print every page. PageNo is set to totalPageNo, a value that no single
				// request routed below can hold, and PrintPagesExcludeLast reads it as all pages
				// before the last.
				if (msgDlg.PageNo == -1)
				{  
					msgDlg.PageNo = totalPageNo;
					this.PrintPagesExcludeLast(msgDlg,totalPageNo);
					this.PrintLastPage(msgDlg,totalPageNo);
				}
				else if (msgDlg.PageNo < totalPageNo)
				{			
					// PageNo is 0-based here, so totalPageNo-1 is the last page.
					if (msgDlg.PageNo == totalPageNo-1) 
					{
						this.PrintLastPage(msgDlg,totalPageNo);
					}
					else
					{
						// A middle page: PageNo is below totalPageNo-1, so PrintPagesExcludeLast
						// takes its single-page branch.
						this.PrintPagesExcludeLast(msgDlg,totalPageNo);
					}
				}
				else
				{
					// PageNo is at or past the page count; returning here leaves the dialog open
					// for another entry.
					MessageBox.Show("请输入正确的页码");
					return;
				}
			}
			catch(System.Exception ex)
			{
				// Any failure while building or printing a page ends the run and closes the
				// dialog.
				MessageBox.Show("打印出错："+ex.Message);
				msgDlg.Dispose();
				return;
			}

			msgDlg.SetMsg("打印完毕！");
			msgDlg.Dispose();
		}

		/// <summary>
		/// 打印非末页面。
		/// </summary>
		/// <param name="msgDlg"></param>
		/// <param name="totalPageNo"></param>
		protected virtual void PrintPagesExcludeLast(PrintMsgDlg msgDlg,int totalPageNo)
		{
			// The dialog controls are disabled for the run, so no second request can be started
			// from them while pages are being produced.
			msgDlg.SetMsg("正在处理，请稍候...");
			msgDlg.textBoxPageNo.Enabled = false;
			msgDlg.buttonPageNo.Enabled = false;
			msgDlg.buttonCancel.Enabled = false;
			
			// One template instance is reused for every page, which is why each iteration clears
			// its dynamic text objects before filling.
			ReportClass customReportClassFirst = this.GetReport();
			string Title="整车特征汽车零部件进口报关清单";
			// SEQ_NO from the first head row is printed beside the title when present; otherwise
			// that object stays cleared.
			string TitleSeqNo=(headData !=null && headData.Rows.Count > 0 && headData.Columns.Contains("SEQ_NO"))?
				headData.Rows[0]["SEQ_NO"].ToString():null;

			// True only for the print-all request from PrintLogic; then indexes 0 to totalPageNo-2
			// are printed here and PrintLastPage handles the last.
			if(totalPageNo==msgDlg.PageNo)
			{
				for(int page=0;page<totalPageNo-1;page++)
				{
					AbsPartReportPrinter.ClearContent(customReportClassFirst);
					string PrintDate="打印日期："+System.DateTime.Now.ToString("yyyy-MM-dd");
					// Single values go through BillOtherReportPrinter and PrintOthers; the names
					// are lowercased before the template object name is built from them.
					this.FillData(customReportClassFirst,"Title".ToLower(),Title);
					this.FillData(customReportClassFirst,"PrintDate".ToLower(),PrintDate);
					if(TitleSeqNo!=null)
						this.FillData(customReportClassFirst,"TitleSeqNo".ToLower(),TitleSeqNo);

					// A fresh copy is needed for each page because
					// BillListReportPrinter.DataProcessor rewrites code cells and renames columns
					// in the table it gets. listData itself stays unconverted for the next page.
					DataTable listTmp=this.listData.Copy();
					// Rows before this page are dropped from the front, then rows past one page
					// are dropped. For index 1 with 20 per page and 45 rows, 20 are removed,
					// leaving 25, then 5 more are removed at position 20, keeping original rows 20
					// to 39.
					int currentRow = page * recordCountPerPage;
					for(int j = 0; j< currentRow; j++) listTmp.Rows.RemoveAt(0);
					int usedRows = recordCountPerPage;

					// When fewer rows remain than a page holds, rowCount is negative and nothing
					// more is removed.
					int rowCount=listTmp.Rows.Count-usedRows;
					for(int j=0;j<rowCount;j++)
						listTmp.Rows.RemoveAt(usedRows);

					// Head values are filled on every page, then the list slice. The slice's first
					// row maps to objects without a row suffix, and later rows map to suffixes 1,
					// 2 and so on.
					this.FillData(customReportClassFirst,this.headData,listTmp);
					// The label shows the one-based page over the total; index 1 of 3 pages prints
					// as 2/3.
					string PageNO="第"+(page+1)+"/"+totalPageNo+"页";
					this.FillData(customReportClassFirst,"PageNO".ToLower(),PageNO);
							
					msgDlg.SetMsg("正在打印"+PageNO);
					// Sends one copy of the filled template's first page only.
					this.OutputToPrinter(customReportClassFirst,1,1);//打印输出
				}
			}
			else
			{
				// Single-page request: page is the zero-based index from the dialog, which
				// PrintLogic sends here only when it is below totalPageNo-1.
				int page=msgDlg.PageNo;
				AbsPartReportPrinter.ClearContent(customReportClassFirst);
				string PrintDate="打印日期："+System.DateTime.Now.ToString("yyyy-MM-dd");
				this.FillData(customReportClassFirst,"Title".ToLower(),Title);
				this.FillData(customReportClassFirst,"PrintDate".ToLower(),PrintDate);
				if(TitleSeqNo!=null)
					this.FillData(customReportClassFirst,"TitleSeqNo".ToLower(),TitleSeqNo);

				DataTable listTmp=this.listData.Copy();
				int currentRow = page * recordCountPerPage;
				for(int j = 0; j< currentRow; j++) listTmp.Rows.RemoveAt(0);
				int usedRows = recordCountPerPage;

				int rowCount=listTmp.Rows.Count-usedRows;
				for(int j=0;j<rowCount;j++)
					listTmp.Rows.RemoveAt(usedRows);

				this.FillData(customReportClassFirst,this.headData,listTmp);
				string PageNO="第"+(page+1)+"/"+totalPageNo+"页";
				this.FillData(customReportClassFirst,"PageNO".ToLower(),PageNO);
							
				msgDlg.SetMsg("正在打印"+PageNO);
				this.OutputToPrinter(customReportClassFirst,1,1);//打印输出 
						
			}
		}
		
		/// <summary>
		/// 打印末页。
		/// </summary>
		/// <param name="msgDlg"></param>
		/// <param name="totalPageNo"></param>
		protected virtual void PrintLastPage(PrintMsgDlg msgDlg,int totalPageNo)
		{
			msgDlg.SetMsg("正在处理，请稍候...");
			msgDlg.textBoxPageNo.Enabled = false;
			msgDlg.buttonPageNo.Enabled = false;
			msgDlg.buttonCancel.Enabled = false;
			
			ReportClass customReportClassLastPage = this.GetLastReport();
			
			string Title="整车特征汽车零部件进口报关清单";
			string TitleSeqNo=(headData !=null && headData.Rows.Count > 0 && headData.Columns.Contains("SEQ_NO"))?
				headData.Rows[0]["SEQ_NO"].ToString():null;

			// The loop runs once, for the final zero-based index totalPageNo-1.
			for(int page=totalPageNo-1;page<totalPageNo;page++)
			{
				AbsPartReportPrinter.ClearContent(customReportClassLastPage);
				string PrintDate="打印日期："+System.DateTime.Now.ToString("yyyy-MM-dd");
				this.FillData(customReportClassLastPage,"Title".ToLower(),Title);
				this.FillData(customReportClassLastPage,"PrintDate".ToLower(),PrintDate);
				if(TitleSeqNo!=null)
					this.FillData(customReportClassLastPage,"TitleSeqNo".ToLower(),TitleSeqNo);



				DataTable listTmp=this.listData.Copy();
				// Unlike other pages, every remaining row is kept, and removal stops once the copy
				// is empty. With 38 rows and 3 pages, index 2 would skip 40 rows, so the last page
				// gets an empty list.
				int currentRow = page * recordCountPerPage;

				for(int j = 0; j < currentRow; j++)
				{
					if(listTmp.Rows.Count>0)
						listTmp.Rows.RemoveAt(0);
				}
				this.FillData(customReportClassLastPage,this.HeadData,listTmp);

				Hashtable ht=new Hashtable();
				string PageNO="第"+(page+1)+"/"+totalPageNo+"页";
				ht.Add("PageNO".ToLower(),PageNO);
				this.FillData(customReportClassLastPage,ht);
							
				msgDlg.SetMsg("正在打印"+PageNO);
				this.OutputToPrinter(customReportClassLastPage,1,1);
			}
		}

		/// <summary>
		/// 获取每一页不是末页的报表模板。
		/// </summary>
		/// <returns></returns>
		protected virtual ReportClass GetReport()
		{
			// The base returns null; a subclass must override GetReport and GetLastReport, or
			// ClearContent fails on the null template and PrintLogic shows the error.
			return null;
		}
		/// <summary>
		/// 获取末页的报表模板。
		/// </summary>
		/// <returns></returns>
		protected virtual ReportClass GetLastReport()
		{
			return null;
		}

		/// <summary>
		/// 正式打印方法
		/// </summary>
		public void Print()
		{
			// With no installed printer, the dialog is not shown and nothing can print.
			if (PrinterSettings.InstalledPrinters.Count == 0)
			{
				MessageBox.Show("您还没有安装打印机", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// A new PrinterSettings holds the system default printer, whose name is later put into
			// each template.
			printerSettings=new PrinterSettings(); 

			// Show returns at once; printing happens later in the dialog handlers.
			msgDlg.Show();//显示打印信息窗体
		}

		/// <summary>
		/// 对模板里的内容进行填充
		/// </summary>
		/// <param name="customReportClass">报表的模板</param>
		/// <param name="_name">	模板里所要填充的列的名称（注：采用的是小写的英文字母）</param>
		/// <param name="_value">	模板里所要填充的列的值。比如（Name的列的值是"张三"）</param>
		protected void FillData(ReportClass customReportClass,string _name,string _value)
		{
			Hashtable ht=new Hashtable();
			ht.Add(_name,_value);
			this.FillData(customReportClass,ht);
		}
		/// <summary>
		/// 对模板里的内容进行填充
		/// </summary>
		/// <param name="customReportClass">报表的模板</param>
		/// <param name="ht">Hashtable</param>
		protected void FillData(ReportClass customReportClass, Hashtable ht)
		{
			AbsPrint printObject=null;
			// Every key in ht goes to BillOtherReportPrinter, whose DataProcessor does nothing,
			// and is written through PrintOthers.
			AbsPartReportPrinter otherPartReport=new BillOtherReportPrinter(ht);
			printObject=new PrintOthers();
			otherPartReport.FillContent(customReportClass,printObject);
		}
		/// <param name="customReportClass">报表的模板</param>
		/// <param name="headData">表头所填充的数据的源</param>
		/// <param name="listData">表体所填充的数据的源</param>
		protected void FillData(ReportClass customReportClass, DataTable headData,DataTable listData)
		{
			AbsPrint printObject=null;
			// FillContent runs each part printer's DataProcessor before filling, so the list's
			// code-to-name conversion happens here on the page copy.
			AbsPartReportPrinter headPartReport=new BillHeadReportPrinter(headData);
			printObject=new PrintHead();
			headPartReport.FillContent(customReportClass,printObject);

			AbsPartReportPrinter listReportPrinter=new BillListReportPrinter(listData);
			printObject=new PrintList();
			listReportPrinter.FillContent(customReportClass,printObject);
 		}

		/// <summary>
		/// 直接打印输出。
		/// </summary>
		/// <param name="customReportClass"></param>
		/// <param name="startPageNo"></param>
		/// <param name="endPageNo"></param>
		public void OutputToPrinter(ReportClass customReportClass,int startPageNo,int endPageNo)
		{
			// The arguments are the copy count, collation, and first and last page.
			customReportClass.PrintToPrinter(1,false,startPageNo,endPageNo);
		}

		/// <summary>
		/// 直接打印输出。
		/// </summary>
		/// <param name="customReportClass"></param>
		public void OutputToPrinter(ReportClass customReportClass)
		{
			customReportClass.PrintToPrinter(1,false,0,0);
		}
		/// <summary>
		/// 对报表模板加载默认配置，目的为了不弹出设置对话框。
		/// </summary>
		/// <param name="report"></param>
		public void SetReportWithDefaultPrinterSettings( ReportClass report ) 
		{ 
			report.PrintOptions.PrinterName = printerSettings.PrinterName; 
		} 

		/// <summary>
		/// 计算打印的总页数
		/// </summary>
		/// <param name="totalRowCount"></param>
		/// <returns></returns>
		public int GetTotalPageNo(int totalRowCount)
		{
			//记录总数对pageCount整除的剩余记录数
			int totalPageNo = (totalRowCount - 1) / this.RecordCountPerPage + 1;
			// lastPageRowCount is the row count of the final page, 1 to RecordCountPerPage. When
			// fewer than endSpanByRecordCount slots stay free on it, a page is added. With 20 and
			// 5, 38 rows give 2 pages with 18 rows on the last and 2 free slots, so 3; 45 rows
			// leave 15 free and stay at 3. Zero rows give 1 page. RecordCountPerPage of 0 throws
			// on division.
			int lastPageRowCount = (totalRowCount - 1) % this.RecordCountPerPage + 1;
			if ((this.RecordCountPerPage - lastPageRowCount) < endSpanByRecordCount)
			{
				totalPageNo ++;
			}
		
			return totalPageNo;
		}

		/// <summary>
		/// 判断是否打印的是末页
		/// </summary>
		/// <param name="currentRow"></param>
		/// <param name="totalRowCount"></param>
		/// <returns></returns>
		public bool IsLastPage(int currentRow,int totalRowCount)
		{
			//记录总数对pageCount整除的剩余记录数
			int totalPageNo = (totalRowCount - 1) / this.RecordCountPerPage + 1;
			// Same page count as GetTotalPageNo.
			int lastPageRowCount = (totalRowCount - 1) % this.RecordCountPerPage + 1;
			if ((this.RecordCountPerPage - lastPageRowCount) < endSpanByRecordCount)
			{
				totalPageNo ++;
			}

			//记录总数对pageCount整除的剩余记录数
			int currentPageNo = (currentRow- 1) / this.RecordCountPerPage + 1;
 
			// currentRow is one-based; with 20 per page, row 38 lies on page 2, and with 38 rows
			// (3 pages) that is not the last page.
			if(currentPageNo < totalPageNo )
			{
				return false;
			}
			else
				return true;
		}

		/// <summary>
		/// 页码回车输入时触发。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void textBoxPageNo_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only Enter starts printing; an empty box means all pages.
			if (e.KeyChar == '\r')
			{
				 
					if (msgDlg.textBoxPageNo.Text != "")
					{
						// Text that is not an integer is a wrong page number too.
						int pageNo;
						if(!int.TryParse(msgDlg.textBoxPageNo.Text, out pageNo) || pageNo<=0)
							MessageBox.Show("请输入正确的页码");
						else
						{
							// Entry is one-based and PageNo is zero-based, so 3 becomes 2.
							msgDlg.PageNo = pageNo - 1;
							this.PrintLogic();
						}
					}
					else
					{
						msgDlg.PageNo = -1;
						this.PrintLogic();
				}
			}
		}
		/// <summary>
		/// 指定页码打印
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void buttonPageNo_Click(object sender, EventArgs e)
		{ 
			// Same rules as pressing Enter in the page box.
			if (msgDlg.textBoxPageNo.Text != "")
			{
				int pageNo;
				if(!int.TryParse(msgDlg.textBoxPageNo.Text, out pageNo) || pageNo<=0)
					MessageBox.Show("请输入正确的页码");
				else
				{
					msgDlg.PageNo = pageNo - 1;
					this.PrintLogic();
				}
			}
			else
			{
				msgDlg.PageNo = -1;
				this.PrintLogic();
			}
		}
		/// <summary>
		/// 取消打印。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void buttonCancel_Click(object sender, EventArgs e)
		{ 
			msgDlg.Dispose();
		}
	}
}
