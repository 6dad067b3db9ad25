// Stand-in for the HOTween tween library: the scripts only import its namespace.
namespace Holoville.HOTween
{
	class NamespaceMarker
	{
	}
}
