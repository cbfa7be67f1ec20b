/*
 * Prepares list rows before they are written to the template. In each row, the unit, country,
 * currency and duty mode code columns are looked up in their code lists and replaced by the name,
 * a line break and the code in parentheses. After the loop, the numbered unit and quantity columns
 * are renamed. The base FillContent calls DataProcessor just before filling, and it edits the
 * given table in place.
 */
namespace Renlera.AAMS.UI.Print
{
	using System;
	using System.Data;

	public class BillListReportPrinter:AbsPartReportPrinter
	{
		public BillListReportPrinter(object data) : base(data)
		{
		}

		public override void DataProcessor()
		{
			DataTable dt = (DataTable) this.Data;
			for(int i=0;i<dt.Rows.Count;i++)
			{
				DataRow dr = dt.Rows[i];
				string _code=string.Empty;
				string _value=string.Empty;
				if(dt.Columns.Contains("UNIT"))	//主单位
				{
					_code = dr["UNIT"].ToString();
					_value = Renlera.Common.Data.CodeListSet.CLS.Code2Value(Renlera.Common.Data.CodeLists.AAMSUnitCodeIntl,_code);
					dr["UNIT"] = this.ConnectCodeAndValue(_code,_value);
				}
				if(dt.Columns.Contains("UNIT_1"))	//法定第一单位
				{
					_code = dr["UNIT_1"].ToString();
					_value = Renlera.Common.Data.CodeListSet.CLS.Code2Value(Renlera.Common.Data.CodeLists.AAMSUnitCodeIntl,_code);
					dr["UNIT_1"] = this.ConnectCodeAndValue(_code,_value);
				}
				if(dt.Columns.Contains("UNIT_2"))	//法定第二单位
				{
					_code = dr["UNIT_2"].ToString();
					_value = Renlera.Common.Data.CodeListSet.CLS.Code2Value(Renlera.Common.Data.CodeLists.AAMSUnitCodeIntl,_code);
					dr["UNIT_2"] = this.ConnectCodeAndValue(_code,_value);
				}

				if(dt.Columns.Contains("COUNTRY"))	//商品原产国(地区)
				{
					_code = dr["COUNTRY"].ToString();
					_value = Renlera.Common.Data.CodeListSet.CLS.Code2Value(Renlera.Common.Data.CodeLists.AAMSCountry,_code);
					dr["COUNTRY"] = this.ConnectCodeAndValue(_code,_value);
				}

				if(dt.Columns.Contains("CURR"))	//币制
				{
					_code = dr["CURR"].ToString();
					_value = Renlera.Common.Data.CodeListSet.CLS.Code2Value(Renlera.Common.Data.CodeLists.AAMSCurrencyCode,_code);
					dr["CURR"] = this.ConnectCodeAndValue(_code,_value);
				}

				if(dt.Columns.Contains("DUTY_MODE"))	//征免方式
				{
					_code = dr["DUTY_MODE"].ToString();
					_value = Renlera.Common.Data.CodeListSet.CLS.Code2Value(Renlera.Common.Data.CodeLists.AAMSDutyModeCode,_code);
					dr["DUTY_MODE"] = this.ConnectCodeAndValue(_code,_value);
				}
			}

			// Renaming follows the loop, which reads the old names. Object names drop underscores
			// and append the row number, so UNIT_1 at row 1 and UNIT at row 11 would both give
			// UNIT11; unit_no1 gives unitno11 instead.
			if(dt.Columns.Contains("unit_1"))
				dt.Columns["unit_1"].ColumnName="unit_no1";
			if(dt.Columns.Contains("unit_2"))
				dt.Columns["unit_2"].ColumnName="unit_no2";
			if(dt.Columns.Contains("qty_1"))
				dt.Columns["qty_1"].ColumnName="qty_no1";
			if(dt.Columns.Contains("qty_2"))
				dt.Columns["qty_2"].ColumnName="qty_no2";
		}

		/// <summary>
		/// 连接代码和代码值
		/// </summary>
		/// <param name="_code">代码</param>
		/// <param name="_value">代码值</param>
		/// <returns></returns>
		public string ConnectCodeAndValue(string _code,string _value)
		{
			// Code X with value Y gives Y, a CRLF, then (X).
			return _value+"\r\n"+"("+_code+")";
		}
	}
}
