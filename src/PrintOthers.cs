namespace Renlera.AAMS.UI.Print
{
	using System.Collections;
	using CrystalDecisions.CrystalReports.Engine;

	/// <summary>
	/// Content type for other objects named "TABLEOTHER000...", filled from name/value pairs.
	/// </summary>
	public class PrintOthers : AbsPrint
	{
		/// <summary>
		/// 其他部分(PRINT_CONTENT_TYPE_TABLE_OTHER)
		/// </summary>
		public const string PRINT_CONTENT_TYPE_TABLE_OTHER="TABLEOTHER";

		public PrintOthers()
		{
		}

		public override string GetContentType()
		{
			return PRINT_CONTENT_TYPE_TABLE_OTHER;
		}

		/// <summary>
		/// 按名称填充Hashtable里的每个值。
		/// </summary>
		/// <param name="customReportClass"></param>
		/// <param name="partReport"></param>
		/// <param name="obj">Hashtable：模板字段名称（小写）与值</param>
		public override void PrintData(ReportClass customReportClass,AbsPartReportPrinter partReport,object obj)
		{
			foreach(DictionaryEntry entry in (Hashtable)obj)
				this.PrintData(customReportClass,partReport,entry.Key.ToString(),entry.Value.ToString());
		}
	}
}
