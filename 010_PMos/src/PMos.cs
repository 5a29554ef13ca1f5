/*
 * Models a power MOSFET from its datasheet values and computes its losses, junction temperature,
 * heat-sink limit and gate-drive timing. On-resistance rises linearly with junction temperature.
 * The thermal methods solve the loop between loss and temperature in closed form, with no
 * iteration. Each suggested gate resistance inverts the matching switching-time formula. PMosOP
 * pairs one device with a computed Tj and Pq and an optional case-to-ambient resistance, where NaN
 * means no heat sink.
 */
using System;

namespace PMos
{
  /// <summary>
  /// Operating inputs for a device: ambient temperature, the Pq_r term added unchanged to
  /// conduction loss, and the RMS current.
  /// </summary>
  public interface IBASE_PMosSelData
  {
    double Ta { get; set; }
    double Pq_r { get; }
    double Iq_rms { get; }
  }

  public class PMOS
  {
    /// <summary>
    /// Junction temperature ceiling in °C.
    /// </summary>
    public const double TjMax = 150.0;

    private string _Name;
    public string Name { get { return _Name; } }
    public readonly string Package;
    public readonly double Vdss;
    public readonly double Rds0;
    public readonly double Rtja;
    public readonly double Rtjc;
    public readonly double Coss;
    public readonly double Ciss_min;
    public readonly double Ciss_max;
    public readonly double Vgsp;
    public readonly double Q1;
    public readonly double Q2;

    /// <param name="vgsp">Pilot Voltage [V]</param>
    public PMOS(string name, string package, double vdss, double rds0, double rtja, double rtjc, double coss, double ciss_min, double ciss_max, double vgsp, double q1, double q2)
    {
      _Name = name;
      Package = package;
      Vdss = vdss;
      Rds0 = rds0;
      Rtja = rtja;
      Rtjc = rtjc;
      Coss = coss;
      Ciss_min = ciss_min;
      Ciss_max = ciss_max;
      Vgsp = vgsp;
      Q1 = q1;
      Q2 = q2;
    }

    public override string ToString()
    {
      return string.Format("{0, -15}, Vdss:{1,-8}, Rds0:{2,-8}, Rtja:{3,-8}, Rtjc:{4,-8}, Pk:{5}", Name, Vdss, Rds0, Rtja, Rtjc, Package);
    }

    /// <summary>
    /// The factor is 1.0 at 25 °C and 2.5 at 150 °C, so Rds0 is the 25 °C value.
    /// </summary>
    public double Rds(double Tj) { return Rds0 * (0.012 * Tj + 0.7); }

    public double Pq(double Tj, double Pq_r, double Iq_rms) { return Pq_r + ((Iq_rms * Iq_rms) * Rds(Tj)); }
    public double Tj(double Ta, double Pq_r, double Iq_rms) { return Tj_Rtja(Ta, Pq_r, Iq_rms, this.Rtja); }
    /// <summary>
    /// Same solve with Rtjc plus 1 °C/W in place of Rtja.
    /// </summary>
    public double TjMin(double Ta, double Pq_r, double Iq_rms) { return Tj_Rtja(Ta, Pq_r, Iq_rms, this.Rtjc + 1.0); }
    public double Tj_pMax(double pMax, double Pq_r, double Iq_rms)
    {
      // Iq_rms, Rds0, Pq_r, pMax
      double ID2Rds0 = (Iq_rms * Iq_rms) * Rds0;
      // Solves pMax = Pq_r + X·(0.012·Tj + 0.7) for Tj, with X = I²·Rds0, and scales by 250. An
      // Iq_rms of zero makes the divisor zero.
      return 25.0 * (10.0 * pMax - 7.0 * ID2Rds0 - 10.0 * Pq_r) / (3.0 * ID2Rds0);
    }
    public double Tj_Rtja(double Ta, double Pq_r, double Iq_rms, double rtja)
    {
      // Iq_rms, Rds0, Pq_r, Rtja, Ta
      double rds_Rtja = Rds0 * rtja;
      double i2 = Iq_rms * Iq_rms;
      double y = rds_Rtja * i2;
      // Closed form of Tj = Ta + rtja·Pq(Tj): with y = Rds0·rtja·I², Tj·(1 − 0.012·y) = Ta +
      // rtja·Pq_r + 0.7·y, scaled by 250. Example: Ta 40, rtja 50, Pq_r 0.1 and y 10 give
      // 13000/220 ≈ 59.1 °C. The result is meaningful only while 3·y < 250.
      return 25.0 * (7.0 * y + 10.0 * (Pq_r * rtja + Ta)) / (250.0 - 3 * y);
    }

    public double Rtca_max(double Ta, double Pq_r, double Iq_rms, double tj_wmax)
    {
      // Iq_rms, Rds0,Pq_r, Rtca, Rtjc, Tj
      double Rds0_I2RMS = Rds0 * (Iq_rms * Iq_rms);

      // (tj_wmax − Ta)/Pq(tj_wmax) − Rtjc, with Pq scaled by 250. Example: Ta 40, tj_wmax 150,
      // I²·Rds0 1, Pq_r 0.5 and Rtjc 1 give 27500/750 − 1 ≈ 35.7.
      double rtca = 250.0 * (tj_wmax - Ta) / (Rds0_I2RMS * (3 * tj_wmax + 175.0) + 250.0 * Pq_r) - Rtjc;
      return rtca;
    }

    public double TurnOffSwitchTime(double idriver)
    {      
      // Q1 plus half of Q2, divided by the driver current and scaled by 1e-9.
      return (this.Q1 + this.Q2 / 2.0) / idriver * 1.0e-9;
    }

    public double RturnOn_Sugg(double TturnOn, double Vs, double RdsOn_hs)
    {
      // Inverts TurnOn_time for the total resistance and then subtracts RdsOn_hs. The logarithm
      // needs Vs greater than Vgsp.
      double a = 1e12 * TturnOn * (Vgsp - Vs);
      double b = Ciss_min * (Vgsp - Vs) * Math.Log(Vs / (Vs - Vgsp)) + 1000.0 * (Q1 - Q2);
      double y = a / b - RdsOn_hs;
      // Non-positive results become 1.
      return (y <= 0.0) ? 1 : y;

    }

    public double RturnOff_Sugg(double TturnOff, double Vs, double RdsOn_ls)
    {
      double a = 1e12 * TturnOff * Vgsp;
      double b = Ciss_max * Vgsp * Math.Log(Vs / Vgsp) - 1000.0 * (Q1 - Q2);
      double y = a / b - RdsOn_ls;
      // Inverts TurnOff_time and subtracts RdsOn_ls; here any result at or below 1 becomes 1.
      return (y <= 1) ? 1 : y;
    }

    public double TurnOn_time(double RturnOn, double Vs, double RdsOn_hs)
    {
      double RR = RturnOn + RdsOn_hs;
      // The first term is the RC log time up to Vgsp from Vs; the second moves charge Q2 − Q1 at
      // current (Vs − Vgsp)/RR.
      double a = RR * Ciss_min * Math.Log(Vs / (Vs - Vgsp));
      double b = RR * (Q2 - Q1) * 1000.0 / (Vs - Vgsp);
      return (a + b) * 1.0e-12;
    }

    public double TurnOff_time(double RturnOff, double Vs, double RdsOn_ls)
    {
      double RR = RturnOff + RdsOn_ls;
      // Off-side counterpart, using Ciss_max and a current of Vgsp/RR.
      double a = RR * Ciss_max * Math.Log(Vs / Vgsp);
      double b = RR * (Q2 - Q1) * 1000.0 / (Vgsp);
      return (a + b) * 1.0e-12;
    }
  }

  /// <summary>
  /// One computed operating point; callers fill Tj and Pq, and set Rtca only when a heat sink is
  /// used.
  /// </summary>
  public class PMosOP
  {
    public readonly PMOS m_pMos;
    public double Tj;
    public double Pq;
    public double Rtca;

    public PMosOP(PMOS pMos)
    {
      m_pMos = pMos;
      Tj = Pq = 0.0;
      // NaN marks no heat sink; both UseDissipator and Rtja test it.
      Rtca = double.NaN;
    }

    /// <summary>
    /// Case temperature found by stepping back from the junction through Rtjc.
    /// </summary>
    public double Tc { get { return Tj - m_pMos.Rtjc * Pq; } }

    public double Rtja { get { return this.UseDissipator ? Rtca + m_pMos.Rtjc : m_pMos.Rtja; } }

    public bool UseDissipator { get { return !double.IsNaN(Rtca); } }

    public override string ToString()
    {
      string sep = System.Windows.Forms.Application.CurrentCulture.TextInfo.ListSeparator;

      string mamRtca = UseDissipator ? string.Format("{0} Maximum Rtca={1:F2} °C/W", sep, Rtca) : "";

      // Pq is shown in mW, and the Rtca part appears only with a heat sink.
      return string.Format("Tj={0:F2} °C{4} Tc={1:F2} °C{4} Pq={2:F0} mW{3}", Tj, Tc, Pq * 1000.0, mamRtca, sep);
    }
  }
}
