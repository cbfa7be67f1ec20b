namespace Renlera.Common.Data
{
	/// <summary>
	/// 描述： 代码表。每个代码表是CodeLists.xml里同名的表。
	/// </summary>
	public enum CodeLists
	{
		/// <summary>
		/// 计量单位
		/// </summary>
		AAMSUnitCodeIntl,
		/// <summary>
		/// 国别(地区)
		/// </summary>
		AAMSCountry,
		/// <summary>
		/// 币制
		/// </summary>
		AAMSCurrencyCode,
		/// <summary>
		/// 征免方式
		/// </summary>
		AAMSDutyModeCode
	}
}
