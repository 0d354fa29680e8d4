/*
 * Pairs a JSON string with an object-type string, plus one static string.
 */
namespace IntegratedErosionToolkit
{
	internal class SearchArgs
	{
		public static string Managements = "Man";

		public string Json, ObjType;
	}
}
