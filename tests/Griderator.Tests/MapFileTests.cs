/*
 * Writes small SCENGEN and ARCGIS files into the shared temp folder, loads or writes them through
 * mstTools, then checks the maps and the last-outcome state that mstLastCmdSuccess and
 * mstGetLastError report. xUnit builds a new instance for each test and disposes it afterwards, so
 * every test starts without the named maps. Tests run one at a time because parallelization is off
 * for the assembly.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using static Grids;

/// <summary>The File menu's jobs, through mstTools as frmMain calls it.</summary>
public class MapFileTests : IDisposable
{
	public void Dispose()
	{
		DeleteMaps();
	}

	[Fact]
	public void LoadMapReadsScengenGridAndHeader()
	{
		// Each cell holds row*1000+col, so any value read back names its own cell. Cell (0,0) is
		// -999.
		string file = Out("temp.out", "Precipitation change (%)\nModel TEST 2050", (r, c) => r == 0 && c == 0 ? -999 : r * 1000 + c);

		mstTools.mstLoadMAGICCFile("CurrentMap", file);

		Ok();
		Assert.Equal("Precipitation change (%)\r\nModel TEST 2050", mstTools.mstGetMetadata("CurrentMap"));
		Assert.Equal(2.5, mstTools.mstGetResolution("CurrentMap"));
		Assert.Equal(144u, mstTools.mstGetXDimension("CurrentMap"));
		Assert.Equal(72u, mstTools.mstGetYDimension("CurrentMap"));
		// The index arguments are column then row, with row 0 the first row in the file: column 3
		// of row 2 gives 2*1000+3.
		Assert.Equal(2003, mstTools.mstGetValueIndices("CurrentMap", 3, 2));
		// Longitude 178.9 is in column (178.9+180)/2.5 = 143.56, so column 143. Latitude -89.9 is
		// in the southmost row 71, so the first file row is the north edge.
		Assert.Equal(71143, mstTools.mstGetValueCoords("CurrentMap", 178.9, -89.9));
	}

	[Fact]
	public void LoadMaskReadsArcgisGrid()
	{
		string file = Path.Combine(Folder, "mask.asc");
		// Uses upper-case keys, centre coordinates and a CRLF line to check that all three are
		// read. With 1-degree cells, the centre (10.5,-4.5) puts the lower-left corner at (10,-5),
		// so (10.1,-4.9) falls in the bottom-left cell, 4.
		File.WriteAllText(file, "NCOLS 3\nNROWS 2\nXLLCENTER 10.5\nYLLCENTER -4.5\nCELLSIZE 1\n1 2 3\r\n4 5 6\n");

		mstTools.mstLoadARCGISFile("MaskMap", file);

		Ok();
		Assert.Equal(new[] { Row(1, 2, 3), Row(4, 5, 6) }, Values("MaskMap"));
		Assert.Equal(4, mstTools.mstGetValueCoords("MaskMap", 10.1, -4.9));
		Assert.Equal("", mstTools.mstGetMetadata("MaskMap"));

		// A lone double[] goes into the params array as a single row, giving one row of 70000
		// zeros.
		mstTools.mstLoadARCGISFile("MaskMap", Asc("wide.asc", 0, 0, 1, new double[70000]));
		Assert.Equal(70000u, mstTools.mstGetXDimension("MaskMap"));
	}

	[Fact]
	public void ConvertWritesScengenMapAsArcgisGrid()
	{
		string infile = Out("convert.out", "Header", (r, c) => r == 0 && c == 0 ? -999 : r + c / 4.0);
		string outfile = Path.Combine(Folder, "convert.asc");

		mstTools.mstLoadMAGICCFile("ConvertMap", infile);
		mstTools.mstWriteARCGISFile("ConvertMap", outfile);

		Ok();
		string[] lines = File.ReadAllLines(outfile);
		// The SCENGEN grid is written with its south-west corner at (-180,-90). NODATA_value is
		// -999, the same value stored in cell (0,0).
		Assert.Equal(new[] { "ncols 144", "nrows 72", "xllcorner -180", "yllcorner -90", "cellsize 2.5", "NODATA_value -999" }, lines.Take(6));
		Assert.Equal(6 + 72, lines.Length);
		Assert.StartsWith("-999 0.25 0.5 0.75 1 ", lines[6]);
		// The last line is row 71; its last cell is 71 + 143/4 = 106.75.
		Assert.EndsWith(" 106.75", lines[77]);
	}

	[Fact]
	public void MapsAreDeletedAndRenamedOnTheDrive()
	{
		mstTools.mstLoadARCGISFile("OverlaidMap", Asc("one.asc", 0, 0, 1, Row(7)));
		mstTools.mstRenameMap("OverlaidMap", "OverlayMap");
		Ok();
		Assert.False(mstTools.mstMapExists("OverlaidMap"));
		Assert.True(mstTools.mstMapExists("OverlayMap"));
		Assert.Equal(7, mstTools.mstGetValueIndices("OverlayMap", 0, 0));

		mstTools.mstDeleteMap("OverlayMap");
		Ok();
		Assert.False(mstTools.mstMapExists("OverlayMap"));
		mstTools.mstDeleteMap("OverlayMap");
		Fails("OverlayMap");
		mstTools.mstRenameMap("OverlayMap", "CurrentMap");
		Fails("OverlayMap");
	}

	[Fact]
	public void BadFilesFailWithTheirCause()
	{
		mstTools.mstLoadMAGICCFile("CurrentMap", Path.Combine(Folder, "missing.out"));
		Fails("missing.out");
		mstTools.mstLoadMAGICCFile("CurrentMap", Out("short.out", "Header", (r, c) => 1, 100));
		Fails("100 numbers");
		File.WriteAllText(Path.Combine(Folder, "text.out"), "Header\n1 2 3\n4 x 6\n");
		mstTools.mstLoadMAGICCFile("CurrentMap", Path.Combine(Folder, "text.out"));
		Fails("'x' at line 3");
		// ncols comes from the first row (2 values), so the second row with 1 value is refused.
		mstTools.mstLoadARCGISFile("MaskMap", Asc("short.asc", 0, 0, 1, Row(1, 2), Row(3)));
		Fails("has 1 values");
		File.WriteAllText(Path.Combine(Folder, "nokey.asc"), "ncols 1\nnrows 1\nxllcorner 0\ncellsize 1\n5\n");
		mstTools.mstLoadARCGISFile("MaskMap", Path.Combine(Folder, "nokey.asc"));
		Fails("yllcorner");
		mstTools.mstLoadARCGISFile("MaskMap", Asc("one.asc", 0, 0, 1, Row(7)));
		mstTools.mstWriteARCGISFile("MaskMap", Path.Combine(Folder, "no", "such", "folder.asc"));
		Fails("folder.asc");
	}

	/// <summary>
	/// After a failed call, mstGetLastError can be read more than once and gives the same text. A
	/// missing map gives resolution 0 and a failure. mstMapExists on a missing map returns false
	/// yet counts as success.
	/// </summary>
	[Fact]
	public void QueriesKeepTheLastOutcome()
	{
		mstTools.mstDeleteMap("NoSuchMap");
		string error = mstTools.mstGetLastError();

		Assert.Contains("NoSuchMap", error);
		Assert.Equal(error, mstTools.mstGetLastError());
		Assert.False(mstTools.mstLastCmdSuccess());
		Assert.Equal(0, mstTools.mstGetResolution("NoSuchMap"));
		Fails("NoSuchMap");
		Assert.False(mstTools.mstMapExists("NoSuchMap"));
		Ok();
	}
}
