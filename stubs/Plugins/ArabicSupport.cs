// Stand-in for Arabic Support for Unity (namespace ArabicSupport): the scripts only import it, so it only exists.
namespace ArabicSupport
{
	/// <summary>
	/// Unlike the plug-in's ArabicFixer, which offers Fix, this class has no members.
	/// </summary>
	public static class ArabicFixer { }
}
