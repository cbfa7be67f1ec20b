/*
 * Loads every code table from the CodeLists.xml resource embedded beside CodeListSet into one
 * shared DataSet, keys each table by its CODE column, and turns a code into its NAME for a given
 * CodeLists member.
 */
namespace Renlera.Common.Data
{
	using System.Data;
	using System.IO;

	/// <summary>
	/// 描述： 代码表集合，由嵌入的CodeLists.xml（DataSet XML，每个代码表一张表，列CODE、NAME）加载。
	/// </summary>
	public class CodeListSet
	{
		/// <summary>
		/// 共享的代码表集合
		/// </summary>
		public static readonly CodeListSet CLS = new CodeListSet();

		private DataSet codeLists = new DataSet();

		private CodeListSet()
		{
			Stream stream = typeof(CodeListSet).Assembly.GetManifestResourceStream(typeof(CodeListSet), "CodeLists.xml");
			this.codeLists.ReadXml(stream);
			foreach(DataTable table in this.codeLists.Tables)
				table.PrimaryKey = new DataColumn[] { table.Columns["CODE"] };
		}

		/// <summary>
		/// 由代码取代码值
		/// </summary>
		/// <param name="codeList">代码表</param>
		/// <param name="code">代码</param>
		/// <returns>代码值；代码表里没有该代码时返回空字符串</returns>
		public string Code2Value(CodeLists codeList,string code)
		{
			// The table is picked by the enum member's name, so each CodeLists member must match a
			// table name in the resource; Rows.Find relies on the primary key set in the
			// constructor.
			DataRow row = this.codeLists.Tables[codeList.ToString()].Rows.Find(code);
			if(row == null)
				return string.Empty;
			return row["NAME"].ToString();
		}
	}
}
