using System;
using System.Windows.Forms;
using System.Drawing;


namespace Bom_Schematic
{
    class RectSelector : iInteractor, IDisposable
    {
        ScrollableControl theOwner;
        Point m_startPt, m_curPt;

        public delegate void OnSelection(RectSelector sender, Rectangle r);
        public event OnSelection Done;
        public event OnSelection Doing;
        public delegate void OnStartSelection(RectSelector sender);
        public event OnStartSelection StartSelection;

        double m_aspectRatio;
        public double AspectRatio
        {
            get { return m_aspectRatio; }
            set { m_aspectRatio = value; }
        }

        Rectangle m_validRect;
        public Rectangle ValidRect
        {
            get
            {
                Rectangle r = m_validRect;
                double ar = ((double)r.Width) / ((double)r.Height);
                if (ar > m_aspectRatio)
                {
                    int height = (int)Math.Round(r.Width / m_aspectRatio);
                    r.Height = height;
                }
                else if (ar < m_aspectRatio)
                {
                    int width = (int)Math.Round(r.Height * m_aspectRatio);
                    r.Width = width;
                }
                r.X = r.X - ((r.Width - m_validRect.Width) / 2);
                r.Y = r.Y - ((r.Height - m_validRect.Height) / 2);
                return r;
            }
            set
            {
                m_validRect = value;
            }
        }

        public RectSelector(ScrollableControl owner)
        {
            if (owner != null)
            {
                theOwner = owner; 
                theOwner.MouseDown += new MouseEventHandler(theOwner_MouseDown);
                theOwner.Cursor = new Cursor(GetType(), "Resource.ActiveRectSel.cur");
            }
        }

        public Rectangle Rect_
        {
            get 
            {
                Rectangle r = Rectangle.FromLTRB(Math.Min(m_startPt.X, m_curPt.X), Math.Min(m_startPt.Y, m_curPt.Y),
                    Math.Max(m_startPt.X, m_curPt.X), Math.Max(m_startPt.Y, m_curPt.Y));
                // 受限于有效区域范围
                if (!ValidRect.IsEmpty)
                {
                    r.Intersect(ValidRect);
                }
                return r;
            }
        }

        public Rectangle Rect 
        {
            get 
            {
                Rectangle r_real = Rect_;
                Rectangle r = r_real;
                if (r.Height == 0 || r.Width == 0)
                {
                    return Rectangle.Empty;
                }
                if (!(ValidRect.IsEmpty))
                {
                    r.Intersect(ValidRect);
                }
                double ar = ((double)r.Width) / ((double)r.Height);
                if (ar > m_aspectRatio)
                {
                    int height = (int)Math.Round(r.Width / m_aspectRatio);
                    if (m_curPt.Y < m_startPt.Y)
                    {
                        r.Y += r.Height - height;
                    }
                    r.Height = height;
                }
                else if (ar < m_aspectRatio)
                {
                    int width = (int)Math.Round(r.Height * m_aspectRatio);
                    if (m_curPt.X < m_startPt.X)
                    {
                        r.X += r.Width - width;
                    }
                    r.Width = width;
                }
                // 保持比例计算偏移要在确保纵横比后执行
                r.X = r_real.X - ((r.Width - r_real.Width) / 2);
                r.Y = r_real.Y - ((r.Height - r_real.Height) / 2);
                // 保持比例的边缘不在可用区域内的修正
                if (ValidRect.IsEmpty)
                {
                    return r;
                }
                if (r.Left < ValidRect.Left)
                {
                    r.X = ValidRect.Left;
                }
                if (r.Top < ValidRect.Top)
                {
                    r.Y = ValidRect.Top;
                }
                if (r.Right > ValidRect.Right)
                {
                    r.X -= (r.Right - ValidRect.Right);
                }
                if (r.Bottom > ValidRect.Bottom)
                {
                    r.Y -= (r.Bottom - ValidRect.Bottom);
                }
                return r;
            }
        }

        ~RectSelector()
        {
            _Dispose();
        }

        public void Dispose()
        {
            _Dispose();
            GC.SuppressFinalize(this);
        }

        private void _Dispose()
        {
            Done = null;
            if (theOwner != null && !theOwner.IsDisposed)
            {
                theOwner.MouseDown -= new MouseEventHandler(theOwner_MouseDown);
                Release();
             }
            theOwner = null;
        }

        void theOwner_MouseDown(object sender, MouseEventArgs e)
        {
            if (StartSelection != null)
            {
                StartSelection(this);
            }
            theOwner.Cursor = new Cursor(GetType(), "Resource.RectSel.cur");
            m_startPt = m_curPt = e.Location;
            theOwner.MouseMove += new MouseEventHandler(theOwner_MouseMove);
            theOwner.MouseUp += new MouseEventHandler(theOwner_MouseUp);
            theOwner.Paint += new PaintEventHandler(theOwner_Paint);
            theOwner.MouseCaptureChanged += new EventHandler(theOwner_MouseCaptureChanged);
            theOwner.KeyDown += new KeyEventHandler(theOwner_KeyDown);
            Cursor.Clip = theOwner.RectangleToScreen(theOwner.ClientRectangle);
        }

        void theOwner_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Release();
            }
        }

        void theOwner_Paint(object sender, PaintEventArgs e)
        {
            Rectangle cr = Rect;
            using(Pen thepen = new Pen(Color.FromArgb(30, Color.Blue), 1))
            {
                e.Graphics.DrawRectangle(thepen, cr);
            }
            using(Brush thebrush = new SolidBrush(Color.FromArgb(15, Color.Blue)))
            {
                e.Graphics.FillRectangle(thebrush, cr);
            }
            using (Pen thepen = new Pen(Color.Red, 1))
            {
                thepen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                e.Graphics.DrawRectangle(thepen, Rect_);
            }
        }

        void theOwner_MouseMove(object sender, MouseEventArgs e)
        {
            m_curPt = e.Location;
            if (Doing != null)
            {
                Doing(this, Rect);
            }
            theOwner.Invalidate();
        }

        void theOwner_MouseUp(object sender, MouseEventArgs e)
        {
            m_curPt = e.Location;
            if (Done != null)
            {
                Done(this, Rect);
            }
            Release();
        }

        void theOwner_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (!theOwner.Capture)
            {
                Release();
            }
        }


        private void Release()
        {
#if DEBUG
            System.Diagnostics.Debug.WriteLine("End Pad Select.");
#endif
            m_startPt = Point.Empty;
            theOwner.Cursor = new Cursor(GetType(), "Resource.ActiveRectSel.cur");
            Cursor.Clip = Rectangle.Empty;
            theOwner.MouseMove -= new MouseEventHandler(theOwner_MouseMove);
            theOwner.MouseUp -= new MouseEventHandler(theOwner_MouseUp);
            theOwner.Paint -= new PaintEventHandler(theOwner_Paint);
            theOwner.MouseCaptureChanged -= new EventHandler(theOwner_MouseCaptureChanged);
            theOwner.KeyDown -= new KeyEventHandler(theOwner_KeyDown);
            theOwner.Invalidate();
        }

        public bool IsIdle
        {
            get
            {
                return m_startPt.IsEmpty;
            }
        }
    }
}
