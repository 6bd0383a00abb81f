using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps the native mstTools.dll. Commands report failure through mstLastCmdSuccess and
/// mstGetLastError rather than exceptions, so callers check those after each call. Maps are
/// addressed by name, and string results come back through a single shared last-result slot.
/// </summary>
static class mstTools
{
    // First, query if previous command was successful
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool mstLastCmdSuccess();

    // Then get the error, if any, from the last command...
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "mstLastError")]
    static extern IntPtr LastError();

    // Returns True if map exists, False if not
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool mstMapExists([MarshalAs(UnmanagedType.LPStr)] string StgMapName);

    // Deletes grid from drive
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstDeleteMap([MarshalAs(UnmanagedType.LPStr)] string StgMapName);

    // Renames grid map
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstRenameMap([MarshalAs(UnmanagedType.LPStr)] string StgOldName, [MarshalAs(UnmanagedType.LPStr)] string StgNewName);


    /// <summary>
    /// Points to the text of the most recent string-returning command. It is read only through
    /// mstGetLastResult, which copies it into a managed string.
    /// </summary>
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "mstLastResult")]
    static extern IntPtr LastResult();



    // Returns metadata from grid map
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "mstGetMetadata")]
    static extern IntPtr inGetMetadata([MarshalAs(UnmanagedType.LPStr)] string StgMapName);

    // Writes metadata to grid map
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstSetMetadata([MarshalAs(UnmanagedType.LPStr)] string StgMapName, [MarshalAs(UnmanagedType.LPStr)] string StgMetadata);

    // Loads data from MAGICC .bin file and stores in new grid file
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstLoadMAGICCFile([MarshalAs(UnmanagedType.LPStr)] string StgMapName, [MarshalAs(UnmanagedType.LPStr)] string StgFileName);

    // Loads data from ARCGIS .asc file and stores in new grid file
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstLoadARCGISFile([MarshalAs(UnmanagedType.LPStr)] string StgMapName, [MarshalAs(UnmanagedType.LPStr)] string StgFileName);

    // Writes data to ARCGIS .asc file from grid file
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstWriteARCGISFile([MarshalAs(UnmanagedType.LPStr)] string StgMapName, [MarshalAs(UnmanagedType.LPStr)] string StgFileName);


    // Returns XDimension of grid (columns)
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "mstGetXDimension")]
    static extern uint inGetXDimension([MarshalAs(UnmanagedType.LPStr)] string StgMapName);

    // Returns YDimension of grid (rows)
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "mstGetYDimension")]
    static extern uint inGetYDimension([MarshalAs(UnmanagedType.LPStr)] string StgMapName);

    // Returns resolution of grid
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "mstGetResolution")]
    [return: MarshalAs(UnmanagedType.R8)]
    static extern double inGetResolution([MarshalAs(UnmanagedType.LPStr)] string StgMapName);

    // Extracts Geographic rectangle and stores in new grid file of different geographic extents
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstExtract([MarshalAs(UnmanagedType.LPStr)] string StgSourceMapName, [MarshalAs(UnmanagedType.LPStr)] string StgDestMapName, double DblXNW, double DblYNW, double DblXSE, double DblYSE);

    // Masks out a data value and replaces with specified value
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstMask([MarshalAs(UnmanagedType.LPStr)] string StgSourceMapName, [MarshalAs(UnmanagedType.LPStr)] string StgMaskName, [MarshalAs(UnmanagedType.LPStr)] string StgDestMapName, double DblMaskValue, double DblMaskedValue);

    // Intersects two maps.  Stores resulting intersections in the int maps
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstIntersection([MarshalAs(UnmanagedType.LPStr)] string StgMap1Name, [MarshalAs(UnmanagedType.LPStr)] string StgMap2Name, [MarshalAs(UnmanagedType.LPStr)] string StgMap1IntName, [MarshalAs(UnmanagedType.LPStr)] string StgMap2IntName);

    // Subdivides grid (duplicates values)
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstSubdivide([MarshalAs(UnmanagedType.LPStr)] string StgSourceMapName, [MarshalAs(UnmanagedType.LPStr)] string StgDestMapName, int IntSegments);

    // Resamples grid using new resolution (resolution must be a multiple of the orginal)
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstBilinearInterpolation([MarshalAs(UnmanagedType.LPStr)] string StgSourceMapName, [MarshalAs(UnmanagedType.LPStr)] string StgDestMapName, double DblNewResolution);

    // Adds data from two grid maps
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstAdd([MarshalAs(UnmanagedType.LPStr)] string StgMap1Name, [MarshalAs(UnmanagedType.LPStr)] string StgMap2Name, [MarshalAs(UnmanagedType.LPStr)] string StgSum);

    // Multiplies data from two grid maps
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstMultiply([MarshalAs(UnmanagedType.LPStr)] string StgMap1Name, [MarshalAs(UnmanagedType.LPStr)] string StgMap2Name, [MarshalAs(UnmanagedType.LPStr)] string StgProduct);

    // Multiplies grid map data by scalar
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstScalarMultiply([MarshalAs(UnmanagedType.LPStr)] string StgSourceMap, [MarshalAs(UnmanagedType.LPStr)] string StgDestMap, double DblScalar);

    // Subtracts data from two grid maps
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstSubtract([MarshalAs(UnmanagedType.LPStr)] string StgMap1Name, [MarshalAs(UnmanagedType.LPStr)] string StgMap2Name, [MarshalAs(UnmanagedType.LPStr)] string StgDifference);

    // Divides data from two grid maps
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstDivide([MarshalAs(UnmanagedType.LPStr)] string StgMap1Name, [MarshalAs(UnmanagedType.LPStr)] string StgMap2Name, [MarshalAs(UnmanagedType.LPStr)] string StgDividend);

    // Divides data in a grid map by a scalar
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstScalarDivide([MarshalAs(UnmanagedType.LPStr)] string StgSourceMap, [MarshalAs(UnmanagedType.LPStr)] string StgDestMap, double DblScalar);





    // Gets value from grid map at certain geographic coordinate
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern double mstGetValueCoords([MarshalAs(UnmanagedType.LPStr)] string StgMapName, double DblX, double DblY);

    // Gets value from grid map at certain grid coordinate
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern double mstGetValueIndices([MarshalAs(UnmanagedType.LPStr)] string StgMapName, UInt32 LngX, UInt32 LngY);

    // Rounds data in grid map to nearest integer
    [DllImport("mstTools.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void mstRoundContents([MarshalAs(UnmanagedType.LPStr)] string StgSourceMapName, [MarshalAs(UnmanagedType.LPStr)] string StgDestMapName);





    // Returns last error
    public static string mstGetLastError()
    {
        // Kept as a raw IntPtr instead of a string return type so the marshaller does not try to
        // free memory the library owns.
        // PtrToStringAnsi copies the native text into a managed string and returns null when the
        // pointer is zero. The native buffer is not freed here and stays owned by the library.
        return Marshal.PtrToStringAnsi(LastError());
    }


    // Returns result from last mstTools method call which returns string result
    public static string mstGetLastResult()
    {
        // Raw pointer for the same reason as in mstGetLastError: the buffer belongs to the
        // library.
        // The copy is taken right away because the native buffer can be overwritten by the next
        // command that returns a result.
        return Marshal.PtrToStringAnsi(LastResult());
    }


    // Returns metadata as a string
    public static string mstGetMetadata(string StgMapName)
    {
        // The pointer returned here is ignored; the metadata text is fetched afterward through
        // mstGetLastResult, so nothing may call into the library between these two steps.
        inGetMetadata(StgMapName);

        // Reads the shared last-result slot, so the string belongs to the most recent call on any
        // thread, not necessarily to this map.
        return mstGetLastResult();
    }

    // Returns xdimension of a grid map
    public static UInt32 mstGetXDimension(string StgMapName)
    {
        // Only the side effect matters here, as the call stores the dimension as last-result text.
        inGetXDimension(StgMapName);

        // The return value of inGetXDimension is discarded; the size is parsed from the
        // last-result string instead. After a failed call that string is null, which reads as 0;
        // the failure shows only through mstLastCmdSuccess.
        return Convert.ToUInt32(mstGetLastResult());
    }

    // Returns ydimension of a grid map
    public static UInt32 mstGetYDimension(string StgMapName)
    {
        // Called only for the last-result text it leaves behind.
        inGetYDimension(StgMapName);

        // Same path as the X dimension: the numeric return is ignored and the last-result text is
        // parsed as UInt32, and a failed call reads as 0.
        return Convert.ToUInt32(mstGetLastResult());
    }

    // Returns resolution of a grid map
    public static double mstGetResolution(string StgMapName)
    {
        // The double returned by the native call is not used; the value read back is whatever the
        // library stored as its last string result.
        inGetResolution(StgMapName);

        return Convert.ToDouble(mstGetLastResult());
    }
}
