using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Writes the tests' input files and reads maps back through the library.</summary>
static class Grids
{
	public static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "GrideratorTests")).FullName;

	/// <summary>An ARCGIS grid with the given rows, north row first.</summary>
	public static string Asc(string name, double xll, double yll, double cell, params double[][] rows)
	{
		string file = Path.Combine(Folder, name);
		File.WriteAllText(file, $"ncols {rows[0].Length}\nnrows {rows.Length}\nxllcorner {xll}\nyllcorner {yll}\ncellsize {cell}\nNODATA_value -9999\n"
			+ string.Join("\n", rows.Select(r => string.Join(" ", r))) + "\n");
		return file;
	}

	/// <summary>A SCENGEN output file: the header, then value(row, col) for the 144 x 72 cells, ten to a line.</summary>
	public static string Out(string name, string header, Func<int, int, double> value, int count = 144 * 72)
	{
		var numbers = Enumerable.Range(0, count).Select(i => value(i / 144, i % 144).ToString("0.000"));
		var lines = numbers.Select((n, i) => new { n, i }).GroupBy(x => x.i / 10, x => x.n).Select(g => string.Join(" ", g));
		string file = Path.Combine(Folder, name);
		File.WriteAllText(file, header + "\n" + string.Join("\n", lines) + "\n");
		return file;
	}

	public static void Ok()
	{
		Assert.True(mstTools.mstLastCmdSuccess(), mstTools.mstGetLastError());
		Assert.Equal("", mstTools.mstGetLastError());
	}

	public static void Fails(string errorPart)
	{
		Assert.False(mstTools.mstLastCmdSuccess());
		Assert.Contains(errorPart, mstTools.mstGetLastError());
	}

	/// <summary>The map's values, north row first, through mstGetValueIndices.</summary>
	public static double[][] Values(string map)
	{
		uint cols = mstTools.mstGetXDimension(map), rows = mstTools.mstGetYDimension(map);
		return Enumerable.Range(0, (int)rows).Select(r => Enumerable.Range(0, (int)cols).Select(c => mstTools.mstGetValueIndices(map, (uint)c, (uint)r)).ToArray()).ToArray();
	}

	/// <summary>Deletes the maps that the tests made, so that the program finds none of them.</summary>
	public static void DeleteMaps()
	{
		foreach (string map in new[] { "CurrentMap", "MaskMap", "MaskedMap", "OverlayMap", "OverlaidMap", "ClippedMap", "ScalarMap", "ConvertMap", "InterpolatedMap", "NormaliserMap" })
		{
			if (mstTools.mstMapExists(map))
			{
				mstTools.mstDeleteMap(map);
			}
		}
	}

	public static double[] Row(params double[] values)
	{
		return values;
	}
}
