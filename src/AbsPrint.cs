namespace Renlera.AAMS.UI.Print
{
	using System.Data;
	using CrystalDecisions.CrystalReports.Engine;

	/// <summary>
	/// 描述： 打  印的抽象类。 
	/// </summary>
	public abstract class AbsPrint
	{
		/// <summary>
		/// 返回打印的类型。
		/// </summary>
		/// <returns></returns>
		public abstract string GetContentType();

		/// <summary>
		/// 填充报表模板数据。
		/// </summary>
		/// <param name="customReportClass"></param>
		/// <param name="partReport"></param>
		public void FillContent(ReportClass customReportClass,AbsPartReportPrinter partReport)
		{
			// Passes Data as object so a subclass can override PrintData for other data types.
			this.PrintData(customReportClass,partReport,partReport.Data);
		}

		/// <summary>
		/// 填充报表模板数据。
		/// </summary>
		/// <param name="customReportClass"></param>
		/// <param name="partReport"></param>
		/// <param name="obj"></param>
		public virtual void PrintData(ReportClass customReportClass,AbsPartReportPrinter partReport,object obj)
		{
			// Throws if Data is not a DataTable, e.g. a Hashtable given to a printer that does not
			// override this.
			this.PrintData(customReportClass,partReport,(DataTable)partReport.Data);
		}


		/// <summary>
		/// 填充报表模板数据。
		/// </summary>
		/// <param name="customReportClass"></param>
		/// <param name="partReport"></param>
		/// <param name="dt"></param>
		protected void PrintData(ReportClass customReportClass,AbsPartReportPrinter partReport,DataTable dt)
		{
			int rows=0;
			if(dt != null)
				rows=dt.Rows.Count;

			for (int row=0 ; row < rows; row ++ )
			{
				for(int col=0;col<dt.Columns.Count;col++)
				{
					string name=dt.Columns[col].ColumnName;
					try
					{
						// Row 0 uses the name without a suffix; later rows get suffix 1, 2, and so
						// on, so one-row tables use unsuffixed names.
						TextObject textObject = partReport.GetReportObject(customReportClass,name,this.GetContentType(),row);			
						if(textObject!=null)
						{
							textObject.Text = dt.Rows[row][name].ToString();
						}
					}
					catch
					{}
				}
			}
		}

		/// <summary>
		/// 填充报表模板数据。
		/// </summary>
		/// <param name="customReportClass"></param>
		/// <param name="partReport"></param>
		/// <param name="_name"></param>
		/// <param name="_value"></param>
		protected void PrintData(ReportClass customReportClass,AbsPartReportPrinter partReport,string _name,string _value)
		{
			try
			{
				// Uses row 0, so the name has no row suffix.
				TextObject textObject = partReport.GetReportObject(customReportClass,_name,this.GetContentType());
				if(textObject != null)
				{
					textObject.Text = _value;
				}
			}
			catch
			{}
		}
	}
}
