namespace Griderator
{
	/// <summary>
	/// Asks for the new, finer cell size that Operations > Interpolate resamples the current map to.
	/// </summary>
	public class frmInterpolate : frmNumber
	{
		public frmInterpolate() : base("Interpolate", "New resolution (degrees):")
		{
		}

		public double Resolution { get { return Number; } }
	}
}
