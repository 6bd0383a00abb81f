namespace Griderator
{
	/// <summary>
	/// Asks for the number that Operations > Scalar multiplies or divides every cell of the current map by.
	/// </summary>
	public class frmScalar : frmNumber
	{
		public frmScalar() : base("Scalar", "Scalar:")
		{
		}

		public double Scalar { get { return Number; } }
	}
}
