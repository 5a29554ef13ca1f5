using System;
using System.Windows.Forms;

namespace InductorDim
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// The arguments are L, Ipk, Irms and power, so the default copper-loss budget here is
			// 1 W.
			InductorDesign def = new InductorDesign(1.7,0.269, 0.11, 100.0);
			InductorForm ind = new InductorForm(def);
			ind.ShowDialog();
		}

	}
}
