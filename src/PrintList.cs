/*
 * Content type TABLELIST selects objects named TABLELIST000 plus the column name, with a row
 * suffix after the first row.
 */
namespace Renlera.AAMS.UI.Print
{
	public class PrintList : AbsPrint
	{
		/// <summary>
		/// 表体部分(PRINT_CONTENT_TYPE_TABLE_LIST)
		/// </summary>
		public const string PRINT_CONTENT_TYPE_TABLE_LIST="TABLELIST";

		public PrintList()
		{
		}
		
		public override string GetContentType()
		{
			return PRINT_CONTENT_TYPE_TABLE_LIST;
		}
	}
}
