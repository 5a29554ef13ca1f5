/*
 * Holds a grid of candidate Solutions, with rows indexed by inductance and columns by capacitance,
 * and tracks three positions in it: the minimum the caller supplies, a recommended one derived
 * from DeltaFreq, and the current selection. Setting DeltaFreq recomputes the recommendation and
 * moves the selection there. Setting the selection rebuilds the inductor design and raises
 * PartsChanged. A replacement inductor design is accepted only if its inductance, currents and
 * power all match, and accepting it raises InductorDesignChanged. Lookups by component value use
 * binary search on the L and C arrays, and indexes that fall outside the grid return null instead
 * of throwing.
 */
using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using ProductDefinition;
using System.Runtime.CompilerServices;

namespace LampStage
{
 /// <summary>
 /// Thrown with a fixed user-facing message and carries no details of the failed search.
 /// </summary>
 public class UnableToFindLampStageSolution : System.Exception
 {
  public UnableToFindLampStageSolution() : base("Sorry, I was unable to create a solution for the product you are interested on!") {}
 }


 public class LampStageSolutions
 {
  #region public constants
  /// <summary>
  /// Capacitance values in farads: this list stops at 10 nF, while the full range below continues
  /// up to 22 nF.
  /// </summary>
  public static readonly double[] m_cValuesHalfRange = { 1.0e-9, 1.2e-9, 1.5e-9, 1.8e-9, 2.2e-9, 2.4e-9, 2.7e-9, 3.3E-9, 3.9E-9, 4.7e-9, 5.6e-9, 6.8e-9, 7.5e-9, 8.2e-9, 1.0e-8 };
  public static readonly double[] m_cValuesFullRange = { 1.0e-9, 1.2e-9, 1.5e-9, 1.8e-9, 2.2e-9, 2.4e-9, 2.7e-9, 3.3E-9, 3.9E-9, 4.7e-9, 5.6e-9, 6.8e-9, 7.5e-9, 8.2e-9, 1.0e-8, 1.2e-8, 1.5e-8, 1.8e-8, 2.2e-8 };
  #endregion
  #region Constructor
  protected LampStageSolutions(SolutionInputs inputs, double[] lValues, double[] cValues, Solution[,] matrix, Solution min_f)
  {
   m_lValues = lValues;
   m_cValues = cValues;
   // Points store the column (C index) in X and the row (L index) in Y, throughout this class.
   m_recommendedPos = m_minPos = new System.Drawing.Point(cIndex(min_f.C), lIndex(min_f.L));
   // The matrix must have one row per L value and one column per C value, and the minimum's C and
   // L must map inside those arrays.
   if (lValues.Length!=matrix.GetLength(0) || cValues.Length!=matrix.GetLength(1) || m_minPos.X >= cValues.Length || m_minPos.Y >= lValues.Length)
    throw new ArgumentException("Invalid matrix rank");
   m_matrix = matrix;
   Inputs = inputs;
   // m_matrix and Inputs are assigned first because this setter reads them. m_DeltaFreq is still 0
   // here, so the setter does not return early; it computes the recommendation and sets
   // SelectedPos.
   DeltaFreq = 1000;
   SelectedPos = RecommendedPos;
  }
  #endregion
  #region Public Data
  /// <summary>
  /// Width counts capacitance columns and Height counts inductance rows.
  /// </summary>
  public    int       Width                 { get { return m_matrix.GetLength(1); }                                                                    }   
  public    int       Height                { get { return m_matrix.GetLength(0); }                                                                    }   
  public    double    DeltaFreq             { get { return m_DeltaFreq;   }  set { if (m_DeltaFreq==value) return; m_DeltaFreq=value;
                                                                                   // A zero tolerance makes the recommendation equal to
                                                                                   // the minimum.
                                                                                   if (m_DeltaFreq == 0) { m_recommendedPos = m_minPos; return; } 
                                                                                   try
                                                                                   {
                                                                                    // The smallest reasonable column and the smallest
                                                                                    // reasonable row are found independently, then the
                                                                                    // row is stepped down that column until a reasonable
                                                                                    // cell is reached. Example: with reasonable cells at
                                                                                    // (row 3, col 5) and (row 1, col 7), the search
                                                                                    // starts at (row 1, col 5) and stops at row 3.
                                                                                    m_recommendedPos.X = m_recommendedPos.Y = int.MaxValue;
                                                                                    for(int l=0;l<m_lValues.Length;l++)
                                                                                     for(int c=0;c<m_cValues.Length;c++)
                                                                                     {
                                                                                      Solution s = m_matrix[l,c];
                                                                                      if (s==null)
                                                                                       continue;
                                                                                      if (IsRasonable(s))
                                                                                      {
                                                                                       if (c<m_recommendedPos.X) m_recommendedPos.X=c;
                                                                                       if (l<m_recommendedPos.Y) m_recommendedPos.Y=l;
                                                                                      }
                                                                                     }
                                                                                    // No reasonable cell at all, or any exception during
                                                                                    // the search, falls back to the minimum position.
                                                                                    if (m_recommendedPos.X == int.MaxValue || m_recommendedPos.Y == int.MaxValue)
                                                                                     m_recommendedPos = m_minPos;
                                                                                    else
                                                                                     while (m_matrix[m_recommendedPos.Y,m_recommendedPos.X] == null || !IsRasonable(m_matrix[m_recommendedPos.Y, m_recommendedPos.X]))
                                                                                      ++m_recommendedPos.Y;    
                                                                                   }
                                                                                   catch { m_recommendedPos = m_minPos; }
                                                                                   SelectedPos = RecommendedPos;                              }}
  /// <summary>
  /// An out-of-range index returns null, so callers test for null rather than catching exceptions.
  /// </summary>
  public    Solution  Get                   (   int lIndex, int cIndex)           { try {return m_matrix[lIndex, cIndex];} catch { return null; } }
  public    Solution  Get                   (System.Drawing.Point p)              { return Get(p.Y, p.X); }
  public    Solution  this [int    lIndex,int  cIndex] { get { return Get(lIndex, cIndex); } }
  /// <summary>
  /// The value must match an array entry exactly; otherwise BinarySearch returns a negative index
  /// and Get yields null.
  /// </summary>
  public    Solution  this [double     l    ,double		  c  ] { get { return Get(lIndex(l), cIndex(c)); } }
  public    Solution  this [Point      p                  ] { get { return Get(p); } }
  #endregion
  #region InductorDesign
  
  /// <summary>
  /// Built from the selected solution: its L multiplied by 1000, its ignition current, and its
  /// running current divided by √2, with the previous design passed along.
  /// </summary>
  private void   NewInductorDesign         () { m_InductorDesign = new InductorDim.InductorDesign((Selected.L)*1000, Selected.Iign, Selected.Irun / Math.Sqrt(2), Inputs.m_lamp.Prun, m_InductorDesign); }
  public  InductorDim.InductorDesign InductorDesign
  {
   // Created lazily from the current selection on first read.
   get { if (m_InductorDesign==null) NewInductorDesign(); return m_InductorDesign; }
   // The comparison reads the getter, so a current design is built first if none exists; a
   // mismatch throws and leaves the stored design unchanged.
   set { if (value.L!=InductorDesign.L || value.Ipk!=InductorDesign.Ipk || value.Irms!=InductorDesign.Irms || value.Power!=InductorDesign.Power) 
	     throw new ArgumentException("Incompatible LampStage Values","InductorDesign");
         m_InductorDesign=value;
	     if (InductorDesignChanged!=null) InductorDesignChanged();}
  }
  #endregion
  #region SelectedPos
  public    Solution  Selected                                        { get { return Get(this.SelectedPos); } }
  /// <summary>
  /// A position without a solution is rejected with ArgumentOutOfRangeException. An accepted one
  /// always replaces the inductor design before PartsChanged fires.
  /// </summary>
  public    System.Drawing.Point    SelectedPos { get { return m_selectedPos; } set { if (0<= m_selectedPos.X && m_selectedPos.X < Width && 0<= m_selectedPos.Y && m_selectedPos.Y < Height && Get(value) !=null) {m_selectedPos = value; NewInductorDesign(); if (PartsChanged!=null) PartsChanged();} else  throw new ArgumentOutOfRangeException("SelectedPos", string.Format("Selected should belong to [0,0 - {0},{1}]",Width,Height)); } }
  #endregion
  #region RecommendedPos
  public    Solution  Recommended                                       { get { return Get(m_recommendedPos); } }
  public    System.Drawing.Point    RecommendedPos                                    { get { return m_recommendedPos; } }
  #endregion
  #region MinPos
  public    Solution  Min                                             { get { return Get(m_minPos); } }
  public    System.Drawing.Point    MinPos    { get { return m_minPos;     } }
  #endregion
  #region IsGood and IsRasonable
  /// <summary>
  /// Example for IsRasonable: with Min.Frun = 40000 and DeltaFreq = 1000, a solution at 40999
  /// passes and one at 41000 does not.
  /// </summary>
  public    bool      HasGood                                       { get { return IsGood(Min);    } }
  /// <summary>
  /// Good means the running frequency does not exceed the ignition frequency.
  /// </summary>
  public    static bool IsGood(Solution s) { return (s.Frun <= s.Fign); }
  /// <summary>
  /// When the minimum is good, bad solutions are never reasonable. A solution must also run less
  /// than DeltaFreq above Min's running frequency.
  /// </summary>
  public    bool      IsRasonable   (Solution s) { return ((HasGood && !IsGood(s)) || !(s.Frun - Min.Frun < m_DeltaFreq)) ? false : true; }
  #endregion
  #region Linear mapping between double and integer indexes
  /// <summary>
  /// Both arrays must be in ascending order for BinarySearch; a value that is not present gives a
  /// negative result.
  /// </summary>
  public    int       lIndex                  (   double         l)     { return Array.BinarySearch(m_lValues, l); }
  public    int       cIndex                  (   double         c)     { return Array.BinarySearch(m_cValues, c); }
  /// <summary>
  /// An out-of-range index throws here, unlike Get.
  /// </summary>
  public    double    L                       (   int            lIdx)  { return m_lValues[lIdx];                        }
  public    double    C                       (   int            cIdx)  { return m_cValues[cIdx];                        }
  #endregion
  #region PartsChanged event
  public    event     SimpleEventHandler      PartsChanged;
  #endregion
  #region InductorDesignChanged event
  public    event     SimpleEventHandler      InductorDesignChanged;
  #endregion

  #region Private data
  private readonly  Solution[,]             m_matrix;
  private readonly  double[]                m_lValues;
  private readonly  double[]                m_cValues;
  private           double                  m_DeltaFreq;
  private           InductorDim.InductorDesign  m_InductorDesign;
  public   readonly SolutionInputs          Inputs;
  private readonly  System.Drawing.Point    m_minPos;
  private           System.Drawing.Point    m_recommendedPos;
  private           System.Drawing.Point    m_selectedPos;
  
  /// <summary>
  /// Records a grid cell's row, column and solution, plus a mutable m_z that defaults to -1.
  /// </summary>
  public sealed class _matrixCell
  {
   public readonly int    m_col;
   public readonly int    m_row;
   public int             m_z;
   public readonly Solution    m_s;

   public _matrixCell(int row, int col, Solution s)            : this(row, col, -1, s) {}
   public _matrixCell(int row, int col, int z, Solution s){ m_row= row; m_col=col; m_s=s; m_z=z;}
  }
  #endregion
 } //class LampStageSolutions
}
