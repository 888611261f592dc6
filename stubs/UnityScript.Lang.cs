// Stand-in for the UnityScript runtime's namespace UnityScript.Lang, which no registry serves: the
// scripts import it and use none of it, so it holds one empty type to make the namespace exist.
namespace UnityScript.Lang
{
	public static class Extensions
	{
	}
}
