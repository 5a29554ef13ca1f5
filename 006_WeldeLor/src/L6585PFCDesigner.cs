/*
 * Gives fixed values to the device properties that PFCInputStage declares as overridable. The
 * constructor passes the input and output ratings unchanged to the base class, and the base class
 * does all the design arithmetic.
 */
using PFC_L6562;

namespace WeldeLor
{
	public class L6585PFCDesigner : PFCInputStage
    {
        public L6585PFCDesigner(double vinMin, double vinMax, int vinFreq, double vOut, double pOut)
          : base(vinMin, vinMax, vinFreq, vOut, pOut) { }

		/// <summary>
		/// Each override returns a constant, so none of these values change with the ratings given
		/// to the constructor.
		/// </summary>
		protected override double VSource
		{
			get { return 14.5; }
		}

   		protected override double Idr_sink
		{
			get { return 0.6; }
		}
   		protected override double Iov_th
		{
			get { return 20e-6; }
		}
   		protected override double IzcdSink
		{
			get { return 0.004; }
		}
		protected override double MultSlopeMax
		{
			get { return 0.75; }
		}
		protected override double VcsClamp
		{
			get { return 1.0; }
		}
		protected override double VcsClampMax
		{
			get { return 1.16; }
		}
		protected override double VzcdArm
		{
			get { return 1.4; }
		}
		protected override double VzcdHMin
		{
			get { return 5.0; }
		}
		protected override double VzcdLMax
		{
			get { return 0.3; }
		}
	}
}
