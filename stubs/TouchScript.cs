// Stand-in for the TouchScript gesture library: the scripts only import its namespace.
namespace TouchScript.Gestures
{
	class NamespaceMarker
	{
	}
}
