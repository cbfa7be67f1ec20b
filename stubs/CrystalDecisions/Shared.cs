// Stand-in for CrystalDecisions.Shared, not the real runtime: only the types that the library names.
namespace CrystalDecisions.Shared
{
	/// <summary>
	/// Named by the reports' toolbox bitmap attribute only.
	/// </summary>
	public class ExportOptions
	{
	}

	/// <summary>
	/// A report source's request, handed to ICachedReport.GetCustomizedCacheKey.
	/// </summary>
	public class RequestContext
	{
	}
}
