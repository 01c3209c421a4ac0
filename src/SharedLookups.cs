/*
 * Holds five static string-to-integer dictionaries that any code in the assembly can reach.
 */
using System.Collections.Generic;
namespace Talrafen;

internal class SharedLookups
{
	/// <summary>
	/// No initializers, so each table is null until assigned.
	/// </summary>
	internal static Dictionary<string, int> FirstTable;
	internal static Dictionary<string, int> SecondTable;
	internal static Dictionary<string, int> ThirdTable;
	internal static Dictionary<string, int> FourthTable;
	internal static Dictionary<string, int> FifthTable;
}
