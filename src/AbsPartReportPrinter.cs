namespace Renlera.AAMS.UI.Print
{
	using System;
	using CrystalDecisions.CrystalReports.Engine;
	using System.Text.RegularExpressions;
	/// <summary>
	/// 描述： 部分报表打印的基类。 
	/// </summary>
	public abstract class AbsPartReportPrinter
	{
		/// <summary>
		/// 对象名称分隔符，用于分离功能性字符和实际字符.命名规范"AAA"种类"BBB"实际值。
		/// </summary>
		public const string PRINT_OBJECT_NAME_SEPARATOR = "000";

		/// <summary>
		/// “第3段打印区"是为打印数据准备的。在数据打印段进行的打印：
		/// 数据打印分两种：单模块数据打印、多模块数据打印
		/// </summary>
		public const int PRINT_DATA_SECTION_NO = 3;

		
		/// <summary>
		/// 将要被打印的数据
		/// </summary>
		protected object data;

		/// <summary>
		/// 将给打印数据进行处理，以及筛选
		/// </summary>
		public abstract void DataProcessor();

		/// <summary>
		/// Hidden so every part printer is built with the data it prints.
		/// </summary>
		private AbsPartReportPrinter()
		{
		}

		/// <summary>
		/// 构造函数
		/// 
		/// </summary>
		/// <param name="data">将要被打印的数据</param>
		public AbsPartReportPrinter(object data)
		{
			this.Data=data;
		}
		/// <summary>
		/// 将要被打印的数据
		/// </summary>
		public object Data
		{
			get{return data;}
			set{data=value;}
		}		

		/// <summary>
		/// 判断是否适合传入的实际值，若适合则返回实际值
		/// </summary>
		/// <remarks>
		/// 命名规范：AAA"000"BBB。
		/// AAA部分表示控件的种类
		/// BBB部分表示控件的实际值
		/// </remarks>
		/// <example>TABLEHEAD000CustomsCode,TABLELIST000ApplyNo</example>
		/// <param name="srcName">传入的控件名称</param>
		/// <param name="realName">当原值匹配时，返回实际值</param>
		/// <param name="objType"></param>
		/// <returns></returns>
		public virtual bool IsObjectTypeMatch(string srcName, out string realName, string objType)
		{
			 
			// realName is always assigned, even when the name holds no separator.
			realName = string.Empty;
			// A name splits on "000" into kind and real value, e.g. "TABLEHEAD000CustomsCode"
			// gives "TABLEHEAD" and "CustomsCode"; a name with "000" inside the value gives more
			// than two parts and only the second is kept.
			string[] namePart = SplitName(srcName);
			if(namePart.Length > 1)
			{
				realName=namePart[1];
				if (namePart[0]==objType) 
					return true;
				
			}

			return false;
		}
		/// <summary>
		/// 获取模板对象的名称，命名规范：种类"000"实际值。
		/// </summary>
		/// <remarks>
		/// 命名规范：种类"000"实际值。
		/// 种类部分表示控件的“种类”
		/// 实际值部分表示“实际值”
		/// </remarks>
		/// <example>TABLELIST000,TABLEHEAD000</example>
		/// <param name="paraList">该方法传入三个参数,按如下顺序：
		/// 1.模板字段名称
		/// 2.对象的类别
		/// 3.行号
		/// </param>
		/// <returns>返回模板对象的名称</returns>
		public virtual string GetReportObjectName(params object[] paraList)
		{
			/////若数组中的参数不足三个，则返回空
			if(paraList.Length < 3) 
				return string.Empty;
			
			string srcObjName=paraList[0].ToString();  
			string objType=paraList[1].ToString(); 
			// Throws if the third argument is not an integer.
			int row = int.Parse(paraList[2].ToString()); 
			// Underscores are removed from the field name and a positive row is appended; e.g.
			// ("ap_no", "TABLELIST", 3) gives "TABLELIST000apno3", and row 0 gives
			// "TABLELIST000apno".
			string result=objType+PRINT_OBJECT_NAME_SEPARATOR+srcObjName.Replace("_",string.Empty)+(row>0?row.ToString():"");

			return result;
		}

		/// <summary>
		/// 清除文本内容
		/// </summary>
		/// <param name="customReportClass">水晶报表的模板</param>
		/// <param name="contentPrinter">需要清除的内容类型:表头信息，表体信息，其他（总页数）</param>
		public void ClearContent(ReportClass customReportClass,AbsPrint contentPrinter)
		{
			ReportObjects reportObjects=GetReportObjects(customReportClass);

			for(int i=0;i<reportObjects.Count;i++)
			{
				// Only text objects whose name has a separator and whose kind equals the printer's
				// content type are cleared; the cast throws if such an object is not a TextObject.
				if(IsObjectTypeMatch(reportObjects[i],contentPrinter)&&IsObjectForDynamicValue(reportObjects[i]))
					((TextObject)reportObjects[i]).Text=string.Empty;
			}
		}

		/// <summary>
		/// 填充某一类型的动态数据
		/// </summary>
		/// <param name="customReportClass">水晶报表的模板</param>
		/// <param name="contentPrinter">表头打印对象（表头，表体，其他）</param>
		public void FillContent(ReportClass customReportClass,AbsPrint contentPrinter)
		{
			// Data is processed before filling, so the code-to-name conversion in list printers
			// happens on every fill.
			this.DataProcessor();
			contentPrinter.FillContent(customReportClass,this);
		}


		public static ReportObjects GetReportObjects(ReportClass customReportClass)
		{
			// The section number is 1-based, Sections is 0-based.
			int sectionNo = PRINT_DATA_SECTION_NO-1;

			ReportObjects reportObjects=customReportClass.ReportDefinition.Sections[sectionNo].ReportObjects;

			return reportObjects;
		}

		public TextObject GetReportObject(ReportClass customReportClass,string reportObjectName)
		{
			ReportObjects reportObjects=GetReportObjects(customReportClass);
			// Looks up the object by its exact name in the data section only.
			return (TextObject)reportObjects[reportObjectName];
		}
		/// <summary>
		/// 根据Crystal Report控件的名称获取对应的控件
		/// </summary>
		/// <param name="customReportClass">Crystal Report的模板对象</param>
		/// <param name="srcObjName">模板的资源名称(参见数据库）</param>
		/// <param name="objType">表头数据,维SYS_PRINT_TYPE数据字典的CONTENT_TYPE，</param>
		/// <returns></returns>
		public TextObject GetReportObject(ReportClass customReportClass,string srcObjName,string objType)
		{
			return GetReportObject(customReportClass,srcObjName,objType,0);
		}

		/// <summary>
		/// 根据Crystal Report控件的名称获取对应的控件
		/// </summary>
		/// <param name="customReportClass">Crystal Report的模板对象</param>
		/// <param name="srcObjName">模板的资源名称(参见数据库）</param>
		/// <param name="objType">表头数据,维SYS_PRINT_TYPE数据字典的CONTENT_TYPE，</param>
		/// <param name="row">说明对象所在报表模板中的行数（为大于或等于零的整数）。
		/// 为0时，报表最多只有本控件名称的一个对象 ，生成的报表名称不包括行数后缀。
		/// 为大于等于1的整数时，报表中从行1开始，每行一次有一个本控件名称的对象 ，生成的报表名称包括行数后缀</param>
		/// <returns></returns>
		public TextObject GetReportObject(ReportClass customReportClass,string srcObjName,string objType,int row)
		{
			ReportObjects reportObjects=GetReportObjects(customReportClass);
            string reportObjName=this.GetReportObjectName(srcObjName,objType,row);
			try
			{
				return (TextObject)reportObjects[reportObjName];
			}
			catch(System.Exception ex)
			{
				// Rethrowing with "throw ex" resets the stack trace; callers in AbsPrint swallow
				// the exception anyway.
				throw ex;
			}
		}

		/// <summary>
		/// 判断一个报表对象是否符合contentPrinter的类型
		/// </summary>
		/// <param name="reportObject">水晶报表对象</param>
		/// <param name="contentPrinter">内容打印对象</param>
		/// <returns></returns>
		public bool IsObjectTypeMatch(ReportObject reportObject,AbsPrint contentPrinter)
		{
			
			string[] namePart = SplitName(reportObject.Name);
			if(namePart.Length > 1)
			{
				// Compares only the part before the first separator with the content type.
				if (namePart[0] == contentPrinter.GetContentType()) 
					return true;
				
			}

			return false;
		}
		/// <summary>
		/// 清空模板里所有内容
		/// </summary>
		/// <param name="customReportClass">水晶报表对象</param>
		public static void ClearContent(ReportClass customReportClass)
		{
			ReportObjects reportObjects=GetReportObjects(customReportClass);

			for(int i=0;i<reportObjects.Count;i++)
			{
				// Clears every dynamic text object of all kinds, so a page starts blank before
				// being filled.
				if(IsObjectForDynamicValue(reportObjects[i]))
					((TextObject)reportObjects[i]).Text=string.Empty;
			}
		}

		/// <summary>
		/// 判断该报表对象是否是需要动态传值
		/// </summary>
		/// <param name="reportObject">需要判断值的报表对象</param>
		/// <returns></returns>
		public static bool IsObjectForDynamicValue(ReportObject reportObject)
		{
			// Any name holding "000" counts as dynamic, even if the digits are part of a real
			// name.
			string[] namePart = SplitName(reportObject.Name);
			if(namePart.Length > 1) 
				return true;
			return false;
		}
		/// <summary>
		/// 根据在模板里控件的名称分解控件名
		/// </summary>
		/// <param name="srcName">控件的名称</param>
		/// <returns></returns>
		public static string[] SplitName(string srcName)
		{
			// The separator is used as a regular expression; "000" has no special characters so it
			// matches literally.
			Regex regex = new Regex(PRINT_OBJECT_NAME_SEPARATOR);
			return regex.Split(srcName);
		}
	}
}
