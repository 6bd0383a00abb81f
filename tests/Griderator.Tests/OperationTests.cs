/*
 * Loads hand-made ARCGIS grids into fixed map names, runs each mstTools operation, and compares
 * every cell with values worked out in the comments below. Operations write to a second map name,
 * and Replace then moves that result onto the source name, so chained steps read the latest
 * result. Dispose deletes every fixed name after each test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Grids;

/// <summary>The Operations menu's jobs, through mstTools as frmMain calls it, on grids worked out by hand.</summary>
public class OperationTests : IDisposable
{
	public void Dispose()
	{
		DeleteMaps();
	}

	/// <summary>
	/// Matches the NODATA_value that Grids.Asc writes.
	/// </summary>
	const double NoData = -9999;

	/// <summary>
	/// With the lower-left corner at (0,0) and 1-degree cells, cell (col c, row r) of an n-row grid
	/// spans x c..c+1 and y n-1-r..n-r.
	/// </summary>
	static void LoadCurrent(params double[][] rows)
	{
		mstTools.mstLoadARCGISFile("CurrentMap", Asc("current.asc", 0, 0, 1, rows));
		Ok();
	}

	// As frmMain does after each operation: the result replaces the map it came from.
	static void Replace(string map, string result)
	{
		mstTools.mstDeleteMap(map);
		mstTools.mstRenameMap(result, map);
		Ok();
	}

	[Fact]
	public void ClipKeepsCellsWhoseCentresLieInside()
	{
		LoadCurrent(Row(1, 2, 3, 4), Row(5, 6, 7, 8), Row(9, 10, 11, 12), Row(13, 14, 15, 16));
		mstTools.mstSetMetadata("CurrentMap", "Temperature");

		// The north-west corner is (1,3) and the south-east corner (3,1). Cell centres at x 1.5
		// and 2.5 and y 2.5 and 1.5 lie inside, so columns 1-2 of rows 1-2 remain: 6, 7, 10, 11.
		mstTools.mstExtract("CurrentMap", "ClippedMap", 1, 3, 3, 1);
		Ok();
		Replace("CurrentMap", "ClippedMap");

		Assert.Equal(new[] { Row(6, 7), Row(10, 11) }, Values("CurrentMap"));
		// The clipped map's lower-left corner is (1,1), so (1.5,1.5) falls in its bottom-left
		// cell, 10.
		Assert.Equal(10, mstTools.mstGetValueCoords("CurrentMap", 1.5, 1.5));
		Assert.Equal("Temperature", mstTools.mstGetMetadata("CurrentMap"));
	}

	[Fact]
	public void InterpolateResamplesBilinearlyToAWholeDivision()
	{
		// Coarse centres are at x and y of 1 and 3; the new 1-degree centres are at 0.5, 1.5, 2.5
		// and 3.5. Points beyond the outer centres take the edge value, so x=1.5 gives
		// 1+0.25*(2-1) = 1.25. Row 1 (y=2.5) is 3/4 top plus 1/4 bottom: 0.75*1+0.25*3 = 1.5.
		mstTools.mstLoadARCGISFile("CurrentMap", Asc("coarse.asc", 0, 0, 2, Row(1, 2), Row(3, 4)));

		mstTools.mstBilinearInterpolation("CurrentMap", "InterpolatedMap", 1);
		Ok();
		Replace("CurrentMap", "InterpolatedMap");

		Assert.Equal(1, mstTools.mstGetResolution("CurrentMap"));
		double[][] v = Values("CurrentMap");
		Assert.Equal(4, v.Length);
		Assert.Equal(Row(1, 1.25, 1.75, 2), v[0]);
		Assert.Equal(Row(1.5, 1.75, 2.25, 2.5), v[1]);
		Assert.Equal(Row(3, 3.25, 3.75, 4), v[3]);

		// 2/0.4 = 5 would divide evenly, yet the test expects a refusal. The old size of 1 over
		// 0.4 is 2.5, and over 2 is 0.5, so the whole-number rule applies to the current cell
		// size. 1/0.25 = 4 passes.
		mstTools.mstBilinearInterpolation("CurrentMap", "InterpolatedMap", 0.4);
		Fails("whole number");
		mstTools.mstBilinearInterpolation("CurrentMap", "InterpolatedMap", 2);
		Fails("whole number");
		mstTools.mstBilinearInterpolation("CurrentMap", "InterpolatedMap", 0.25);
		Ok();
	}

	[Fact]
	public void MaskReplacesEachKeyAsTheFormAppliesThem()
	{
		LoadCurrent(Row(1, 2, 3, 4), Row(5, 6, 7, 8), Row(9, 10, 11, 12), Row(13, 14, 15, NoData));
		mstTools.mstLoadARCGISFile("MaskMap", Asc("mask.asc", 0, 0, 1, Row(1, 1, 2, 2), Row(1, 1, 2, 2), Row(0, 0, 0, 0), Row(0, 0, 0, 2)));

		// Keys are applied one call at a time. The last cell's mask is 2, yet it stays NoData
		// after key 2.
		double[] keys = { 1, 2 }, values = { 100, 200 };
		for (int i = 0; i < keys.Length; i++)
		{
			mstTools.mstMask("CurrentMap", "MaskMap", "MaskedMap", keys[i], values[i]);
			Ok();
			Replace("CurrentMap", "MaskedMap");
		}

		Assert.Equal(new[] { Row(100, 100, 200, 200), Row(100, 100, 200, 200), Row(9, 10, 11, 12), Row(13, 14, 15, NoData) }, Values("CurrentMap"));

		// Through Operations > Mask, whose lists may hold decimals.
		mstTools.mstLoadARCGISFile("MaskMap", Asc("mask.asc", 0, 0, 1, Row(0.5, 0.5, 1.5, 1.5), Row(0, 0, 0, 0), Row(0, 0, 0, 0), Row(0, 0, 0, 0)));
		// The dialog runs modally inside PerformClick. The Forms timer still ticks on that modal
		// message loop, fills both fields and presses OK, which goes through btnOK_Click's
		// validation.
		using (var form = new Griderator.frmMain())
		using (var timer = new Timer { Interval = 100 })
		{
			timer.Tick += delegate
			{
				// A copy is taken because OpenForms changes while the dialog closes. Once it has
				// closed, later ticks find no frmMask.
				foreach (var dialog in Application.OpenForms.OfType<Griderator.frmMask>().ToList())
				{
					// Controls keeps the order in which the TextBoxes were added, so mask keys
					// come before replacement values.
					var fields = dialog.Controls.OfType<TextBox>().ToList();
					fields[0].Text = "0.5,1.5";
					fields[1].Text = "2.25,3";
					((Button)dialog.AcceptButton).PerformClick();
				}
			};
			timer.Start();
			((ToolStripMenuItem)form.MainMenuStrip.Items["operationsToolStripMenuItem"]).DropDownItems["maskToolStripMenuItem"].PerformClick();
		}
		// Mask 0.5 gives 2.25 and mask 1.5 gives 3 in the first row, so decimal keys match
		// exactly.
		Assert.Equal(Row(2.25, 2.25, 3, 3), Values("CurrentMap")[0]);
	}

	[Fact]
	public void MaskLooksUpCellsByCoordinates()
	{
		// The mask is one row of two 2-degree cells covering x 0..4 and y 2..4. Its left cell
		// (value 1) covers current columns 0-1 of rows 0-1. Those cells become 0, and rows 2-3 lie
		// outside the mask and keep their values.
		LoadCurrent(Row(1, 2, 3, 4), Row(5, 6, 7, 8), Row(9, 10, 11, 12), Row(13, 14, 15, 16));
		// Cells of 2 degrees over the north half only.
		mstTools.mstLoadARCGISFile("MaskMap", Asc("coarsemask.asc", 0, 2, 2, Row(1, 0)));

		mstTools.mstMask("CurrentMap", "MaskMap", "MaskedMap", 1, 0);

		Ok();
		Assert.Equal(new[] { Row(0, 0, 3, 4), Row(0, 0, 7, 8), Row(9, 10, 11, 12), Row(13, 14, 15, 16) }, Values("MaskedMap"));
	}

	[Fact]
	public void OverlayCombinesCellByCell()
	{
		LoadCurrent(Row(1, 2), Row(3, 4));
		mstTools.mstLoadARCGISFile("OverlayMap", Asc("overlay.asc", 0, 0, 1, Row(2, 2), Row(4, 8)));

		mstTools.mstAdd("CurrentMap", "OverlayMap", "OverlaidMap");
		Ok();
		Assert.Equal(new[] { Row(3, 4), Row(7, 12) }, Values("OverlaidMap"));
		mstTools.mstMultiply("CurrentMap", "OverlayMap", "OverlaidMap");
		Ok();
		Assert.Equal(new[] { Row(2, 4), Row(12, 32) }, Values("OverlaidMap"));
		mstTools.mstDivide("CurrentMap", "OverlayMap", "OverlaidMap");
		Ok();
		Assert.Equal(new[] { Row(0.5, 1), Row(0.75, 0.5) }, Values("OverlaidMap"));
	}

	[Fact]
	public void OverlayRefusesMapsOfAnotherGridAndKeepsNoData()
	{
		// Different dimensions, and then the same dimensions moved one degree east, are both
		// refused with a message naming both maps.
		LoadCurrent(Row(1, 2), Row(NoData, 4));
		mstTools.mstLoadARCGISFile("OverlayMap", Asc("wide.asc", 0, 0, 1, Row(1, 2, 3), Row(4, 5, 6)));
		mstTools.mstAdd("CurrentMap", "OverlayMap", "OverlaidMap");
		Fails("'CurrentMap' and 'OverlayMap'");
		mstTools.mstLoadARCGISFile("OverlayMap", Asc("moved.asc", 1, 0, 1, Row(1, 2), Row(3, 4)));
		mstTools.mstSubtract("CurrentMap", "OverlayMap", "OverlaidMap");
		Fails("'CurrentMap' and 'OverlayMap'");

		mstTools.mstLoadARCGISFile("OverlayMap", Asc("zeros.asc", 0, 0, 1, Row(0, NoData), Row(1, 2)));
		mstTools.mstDivide("CurrentMap", "OverlayMap", "OverlaidMap");
		Ok();
		// 1/0 and 2/NoData give NoData, NoData/1 stays NoData, and 4/2 gives 2.
		Assert.Equal(new[] { Row(NoData, NoData), Row(NoData, 2) }, Values("OverlaidMap"));
	}

	[Fact]
	public void ScalarScalesEveryCell()
	{
		LoadCurrent(Row(1, 2), Row(NoData, 4));

		mstTools.mstScalarMultiply("CurrentMap", "ScalarMap", 3);
		Ok();
		Replace("CurrentMap", "ScalarMap");
		mstTools.mstScalarDivide("CurrentMap", "ScalarMap", 4);
		Ok();
		Replace("CurrentMap", "ScalarMap");

		// 1*3/4 = 0.75, 2*3/4 = 1.5 and 4*3/4 = 3. NoData passes through both steps unchanged.
		Assert.Equal(new[] { Row(0.75, 1.5), Row(NoData, 3) }, Values("CurrentMap"));
		mstTools.mstScalarDivide("CurrentMap", "ScalarMap", 0);
		Fails("divided by 0");
	}

	[Fact]
	public void NormaliseGivesMapPlusBaseOverBase()
	{
		LoadCurrent(Row(1, 2), Row(3, 4));
		mstTools.mstLoadARCGISFile("NormaliserMap", Asc("modbase.asc", 0, 0, 1, Row(2, 4), Row(1, 0)));

		mstTools.mstAdd("CurrentMap", "NormaliserMap", "OverlaidMap");
		Ok();
		Replace("CurrentMap", "OverlaidMap");
		mstTools.mstDivide("CurrentMap", "NormaliserMap", "OverlaidMap");
		Ok();
		Replace("CurrentMap", "OverlaidMap");

		// (1+2)/2 = 1.5, (2+4)/4 = 1.5 and (3+1)/1 = 4. (4+0)/0 becomes NoData.
		Assert.Equal(new[] { Row(1.5, 1.5), Row(4, NoData) }, Values("CurrentMap"));
	}

	[Fact]
	public void CallsNoMenuUsesYet()
	{
		LoadCurrent(Row(1.4, 2.5), Row(-2.5, 4));
		mstTools.mstLoadARCGISFile("OverlayMap", Asc("other.asc", 1, -1, 1, Row(1, 2), Row(3, 4)));

		mstTools.mstSubtract("CurrentMap", "CurrentMap", "OverlaidMap");
		Ok();
		Assert.Equal(new[] { Row(0, 0), Row(0, 0) }, Values("OverlaidMap"));
		mstTools.mstRoundContents("CurrentMap", "OverlaidMap");
		Ok();
		// Halves round away from zero: 2.5 gives 3 and -2.5 gives -3, where banker's rounding
		// would give 2 and -2.
		Assert.Equal(new[] { Row(1, 3), Row(-3, 4) }, Values("OverlaidMap"));
		mstTools.mstSubdivide("CurrentMap", "OverlaidMap", 2);
		Ok();
		// Each cell is repeated over a 2 by 2 block.
		Assert.Equal(new[] { Row(1.4, 1.4, 2.5, 2.5), Row(1.4, 1.4, 2.5, 2.5), Row(-2.5, -2.5, 4, 4), Row(-2.5, -2.5, 4, 4) }, Values("OverlaidMap"));
		mstTools.mstSubdivide("CurrentMap", "OverlaidMap", 0);
		Fails("CurrentMap");

		// CurrentMap spans x 0..2 and y 0..2, and OverlayMap spans x 1..3 and y -1..1. They share
		// x 1..2 and y 0..1, which is CurrentMap's bottom-right cell (4) and OverlayMap's top-left
		// cell (1).
		mstTools.mstIntersection("CurrentMap", "OverlayMap", "ClippedMap", "MaskedMap");
		Ok();
		Assert.Equal(new[] { Row(4.0) }, Values("ClippedMap"));
		Assert.Equal(new[] { Row(1.0) }, Values("MaskedMap"));
		mstTools.mstLoadARCGISFile("OverlayMap", Asc("far.asc", 10, 10, 1, Row(1)));
		mstTools.mstIntersection("CurrentMap", "OverlayMap", "ClippedMap", "MaskedMap");
		Fails("share no area");

		// (0.5,0.5) is CurrentMap's bottom-left cell, and indices (1,0) are column 1 of the top
		// row. x=2.5 lies past the east edge, and row 2 lies past the last of 2 rows.
		Assert.Equal(-2.5, mstTools.mstGetValueCoords("CurrentMap", 0.5, 0.5));
		Assert.Equal(2.5, mstTools.mstGetValueIndices("CurrentMap", 1, 0));
		mstTools.mstGetValueCoords("CurrentMap", 2.5, 0.5);
		Fails("outside");
		mstTools.mstGetValueIndices("CurrentMap", 0, 2);
		Fails("outside");
	}

	[Fact]
	public void BadCornersAndMissingMapsFail()
	{
		LoadCurrent(Row(1, 2), Row(3, 4));
		// This north-west corner lies east of and below the south-east corner. The second pair is
		// ordered correctly but lies off the grid.
		mstTools.mstExtract("CurrentMap", "ClippedMap", 2, 0, 0, 2);
		Fails("north-west");
		mstTools.mstExtract("CurrentMap", "ClippedMap", 5, 9, 7, 6);
		Fails("No cell");
		mstTools.mstDeleteMap("MaskMap");
		mstTools.mstMask("CurrentMap", "MaskMap", "MaskedMap", 1, 2);
		Fails("'MaskMap' does not exist");
	}

	[Fact]
	public void InterpolateFallsBackToTheEnclosingCellNextToNoData()
	{
		mstTools.mstLoadARCGISFile("CurrentMap", Asc("gap.asc", 0, 0, 2, Row(1, NoData), Row(3, 4)));

		mstTools.mstBilinearInterpolation("CurrentMap", "InterpolatedMap", 1);

		Ok();
		// Where a bilinear sample would use the NoData cell, the result takes the enclosing coarse
		// cell instead. Row 1, column 1 falls in the top-left coarse cell and gives 1, and row 2,
		// column 3 falls in the bottom-right cell and gives 4. Samples clear of NoData stay
		// bilinear: row 2, column 0 gives 0.25*1+0.75*3 = 2.5.
		Assert.Equal(new[] { Row(1, 1, NoData, NoData), Row(1.5, 1, NoData, NoData), Row(2.5, 3, 4, 4), Row(3, 3.25, 3.75, 4) }, Values("InterpolatedMap"));
	}
}
