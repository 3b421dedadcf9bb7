// Stand-in for the plug-in of namespace tv.panoramic.pl (vendor unknown): the scripts only import it, so it only exists.
namespace tv.panoramic.pl
{
	internal static class Placeholder { }
}
