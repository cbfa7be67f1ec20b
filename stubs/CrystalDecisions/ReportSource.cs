// Stand-in for CrystalDecisions.ReportSource, not the real runtime: the cached-report contract that
// the library's cached report components implement.
namespace CrystalDecisions.ReportSource
{
	using System;
	using CrystalDecisions.CrystalReports.Engine;
	using CrystalDecisions.Shared;

	/// <summary>
	/// A component that creates a report and says how it may be cached.
	/// </summary>
	public interface ICachedReport
	{
		bool IsCacheable { get; set; }
		bool ShareDBLogonInfo { get; set; }
		TimeSpan CacheTimeOut { get; set; }
		ReportDocument CreateReport();
		string GetCustomizedCacheKey(RequestContext request);
	}

	public class CachedReportConstants
	{
		/// <summary>
		/// How long a cached report is kept when its component sets no other time.
		/// </summary>
		public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
	}
}
