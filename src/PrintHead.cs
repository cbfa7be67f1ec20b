/*
 * Content type TABLEHEAD selects template objects named TABLEHEAD000 followed by the column name.
 */
namespace Renlera.AAMS.UI.Print
{
	public class PrintHead:AbsPrint
	{
		/// <summary>
		/// 表头部分(PRINT_CONTENT_TYPE_TABLE_HEAD)  
		/// </summary>
		public const string PRINT_CONTENT_TYPE_TABLE_HEAD="TABLEHEAD";
		
		public PrintHead()
		{
		}
		public override string GetContentType()
		{
			return PRINT_CONTENT_TYPE_TABLE_HEAD;
		}
	}
}
