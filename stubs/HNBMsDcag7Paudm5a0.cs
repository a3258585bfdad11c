// Stand-in for the program's helper for hidden strings: it decodes nothing and hands back the
// number as text, a placeholder that the build uses in the names of embedded resources.
namespace HNBMsDcag7Paudm5a0
{
	internal static class m6DG6UFFJUcWhwoE1P
	{
		internal static string lELFS242Y(int id)
		{
			return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
