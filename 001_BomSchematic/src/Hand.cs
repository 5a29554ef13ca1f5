/*
 * Lets the user pan a scrollable control by dragging. The constructor hooks MouseDown and shows an
 * open-hand cursor. Each press records the start point and scroll origin and hooks move, up and
 * capture-change handlers. Release unhooks them when the button comes up or capture is lost.
 * Dispose restores the arrow cursor and detaches from the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Bom_Schematic
{
    class Hand : iInteractor, IDisposable
    {
        ScrollableControl theOwner;

        Point m_StatPt;
        Point m_StartViewOrg;


        public Hand(ScrollableControl owner)
        {
            if (owner != null)
            {
                theOwner = owner; 
                theOwner.MouseDown += new MouseEventHandler(theOwner_MouseDown);
                ComponentResourceManager resources = new ComponentResourceManager(typeof(SchematicView));
                theOwner.Cursor = new Cursor(GetType(), "Resource.OpenHand.cur");
            }
        }

        ~Hand()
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
            if (theOwner != null && !theOwner.IsDisposed)
            {
                theOwner.Cursor = System.Windows.Forms.Cursors.Arrow;
                // Removing a freshly created delegate works because delegates compare equal when
                // they share target and method.
                theOwner.MouseDown -= new MouseEventHandler(theOwner_MouseDown);
            }
            theOwner = null;
        }

        void theOwner_MouseDown(object sender, MouseEventArgs e)
        {
            // AutoScrollPosition reads back as negative offsets, so subtracting it gives the
            // positive origin the setter expects: (-100,-50) becomes (100,50).
            m_StartViewOrg = (Point.Empty - new Size( theOwner.AutoScrollPosition));
            m_StatPt =  e.Location;
            theOwner.MouseMove += new MouseEventHandler(theOwner_MouseMove);
            theOwner.MouseUp += new MouseEventHandler(theOwner_MouseUp);
            theOwner.MouseCaptureChanged += new EventHandler(theOwner_MouseCaptureChanged);
            theOwner.Cursor = new Cursor(GetType(), "Resource.CloseHand.cur");
        }

        void theOwner_MouseMove(object sender, MouseEventArgs e)
        {
            Point offset = e.Location - new Size(m_StatPt);
            // Moving from (20,20) to (30,25) gives offset (10,5), so the scroll goes from (100,50)
            // to (90,45) and the content follows the hand.
            theOwner.AutoScrollPosition = m_StartViewOrg - new Size(offset);
        }

        void theOwner_MouseUp(object sender, MouseEventArgs e)
        {
            theOwner.Cursor = new Cursor(GetType(), "Resource.OpenHand.cur");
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
            // Resetting the start point makes IsIdle report true again.
            m_StatPt = Point.Empty;
            theOwner.MouseMove -= new MouseEventHandler(theOwner_MouseMove);
            theOwner.MouseUp -= new MouseEventHandler(theOwner_MouseUp);
            theOwner.MouseCaptureChanged -= new EventHandler(theOwner_MouseCaptureChanged);
        }


        public bool IsIdle
        {
            get
            {
                return m_StatPt.IsEmpty;
            }
        }

    }
}
