/*
 * Shows a schematic image with part value labels drawn over it, and lets the user zoom, pan and
 * print it. Three coordinate spaces are used: src is image pixels; doc is the image scaled by Zoom
 * and shifted by AutoScrollOffset; view is client pixels, where the doc is either scrolled or
 * centred (ViewOrg). The hand or rectangle-zoom tool is held in m_interactor, and at most one is
 * kept at a time. HighLightPart scrolls to a part, then a timer swaps m_DrawPartValue to blink a
 * box around its label until the tenth tick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace Bom_Schematic {
	public partial class CircuitViewer : UserControl {
	 	
		/// <summary>
		/// Each wheel or button step multiplies or divides Zoom by this.
		/// </summary>
		const float ZoomStep = 1.5f;
		float m_zoom = 1f;
		private IEnumerable<ICircuitPart> m_parts;
		readonly Point Origin = new Point(0, 0);

		/// <summary>
		/// Part whose label gets the blinking box; set by HighLightPart and cleared on the timer's
		/// last tick.
		/// </summary>
		ICircuitPart ToHighLight;
		Timer m_blinkLabelTimer;
		readonly StringFormat m_sf;

		/// <summary>
		/// Releases the current tool; the delegate disposes whatever m_interactor holds when it is
		/// called.
		/// </summary>
		iInteractor m_interactor;
		ReleaseInteractor m_releaseInteractor;

		/// <summary>
		/// Swapped by the blink timer between a drawing version and an empty one; Draw only calls
		/// it for ToHighLight.
		/// </summary>
		DrawPartValue m_DrawPartValue = DrawPartValue_n;

		public CircuitViewer( ) {
			
			InitializeComponent();

			ResizeRedraw = true;
			DoubleBuffered = true;

			m_sf = new StringFormat();
			m_sf.Alignment= StringAlignment.Near;
			m_sf.LineAlignment = StringAlignment.Near;

			// The timer is added to components, so the designer's Dispose also disposes it.
			components = new System.ComponentModel.Container();
			m_blinkLabelTimer = new Timer(components);
			m_blinkLabelTimer.Tick+=new EventHandler(t_Tick);
			m_blinkLabelTimer.Interval = 200;

		}
		public void HandTool(){
			ReleaseCurrentInteractor();
			m_interactor = new Hand(this);
			m_releaseInteractor = delegate { m_interactor.Dispose(); GC.Collect(); };
		}

		private void ReleaseCurrentInteractor(){
			if(m_releaseInteractor != null)
				m_releaseInteractor();
		}

		public void ZoomTool(){
			if(m_interactor!=null)m_interactor.Dispose();
			// The image's rectangle in client coordinates: where Draw places it (AutoScrollOffset
			// minus ViewOrg), clipped to the client area.
			Rectangle objectArea = new Rectangle(Point.Subtract(this.AutoScrollOffset, (Size)Point.Round(ViewOrg)), this.DocImageSize);
			objectArea.Intersect(this.ClientRectangle);

			var zoomer = new RectSelector(this);

			zoomer.StartSelection+=new RectSelector.OnStartSelection(zoomer_StartSelection);
			zoomer.Done+=new RectSelector.OnSelection(zoomer_Done);
			m_interactor = zoomer;
			m_releaseInteractor = delegate { m_interactor.Dispose(); GC.Collect(); };
		}

		void zoomer_Done(RectSelector sender, Rectangle rect) {
			// A click without a drag gives an empty rectangle and leaves the zoom unchanged.
			if(rect.IsEmpty)
				return;

			// The view rectangle becomes a src rectangle, clipped to the image: at Zoom 2, a
			// 100x50 selection at view (300,200) with ViewOrg (510,410) becomes src (400,300) with
			// size 50x25.
			Rectangle r = Rectangle.Intersect(Rectangle.Round(new RectangleF(PointToSrc(rect.Location), new SizeF(rect.Width/Zoom, rect.Height/Zoom))), SrcRect);

			FitRect(r);
		}

		void zoomer_StartSelection(RectSelector sender) {
			Rectangle objectArea = new Rectangle(Point.Subtract(this.AutoScrollOffset, (Size)Point.Round(ViewOrg)), this.DocImageSize);
			objectArea.Intersect(this.ClientRectangle);
			// Keeps the selection inside the visible image, and gives it the client's shape so the
			// zoomed area fills the control.
			sender.ValidRect = objectArea;
			sender.AspectRatio = (double)this.ClientSize.Width / (double)this.ClientSize.Height;
		}

		public void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
			Graphics g = e.Graphics; 

			if(Schematic != null) {
				var sr = e.MarginBounds;
				float xFactor = (float)sr.Width / (float)m_schematic.Width;
				sr = e.MarginBounds;
				float yFactor = (float)sr.Height / (float)m_schematic.Height;
				// The smaller factor fits the whole image inside the margins and keeps its aspect
				// ratio; the image is then centred on the free axis.
				float factor = Math.Min(xFactor, yFactor);
				g.PageUnit = GraphicsUnit.Display;

				PointF pos = new PointF(e.MarginBounds.Left + (e.MarginBounds.Width - (m_schematic.Width * factor)) / 2,
					e.MarginBounds.Top + (e.MarginBounds.Height - (m_schematic.Height * factor)) / 2);

				g.DrawImage(m_schematic,
					pos.X,
					pos.Y,
					m_schematic.Width * factor,
					m_schematic.Height * factor);

				// Labels are drawn in src coordinates through this transform. Part locations are
				// image pixels, so they land on the scaled image.
				g.TranslateTransform(pos.X, pos.Y);
				g.ScaleTransform(factor, factor);
				
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				foreach(ICircuitPart part in Parts) {
					Point p = part.Location;
					if(!p.IsEmpty) {
						// Values containing "???" are shown in red. Labels equal to the part name
						// are skipped, and parts at (0,0) are treated as unplaced.
						Brush br = part.Info.Value.Contains("???") ? Brushes.Red : Brushes.Blue;
						if(part.Info.Value!=part.Name)
							g.DrawString(part.Info.Value, this.Font, br, part.Location.X, part.Location.Y, m_sf);
					}
				}
			}
		}

		/// <summary>
		/// Linear search that returns the first part with that exact name, or null.
		/// </summary>
		private ICircuitPart Part(string name){
			foreach(var p in m_parts)
				if(p.Name == name)
					return p;
			return null;
		}
		delegate void DrawPartValue(Graphics g, ICircuitPart part, Font font, Brush br, StringFormat sff);

		/// <summary>
		/// Draws a red outline with a translucent blue fill around the label. The box is the
		/// measured text size, grown by 10 units on each side.
		/// </summary>
		private static void DrawPartValue_n(Graphics g, ICircuitPart part, Font font, Brush br, StringFormat sf) {
			var size = g.MeasureString(part.Info.Value, font).ToSize();
			var rect = new Rectangle(part.Location, size);
			size.Width = 10;
			size.Height = 10;
			
			rect.Inflate(size);
			using(Pen p = new Pen(Color.Red, 0))
				g.DrawRectangle(p, rect);

			using(Brush b = new SolidBrush(Color.FromArgb(25, Color.Blue)))
				g.FillRectangle(b, rect);
		}
		private static void DrawPartValue_e(Graphics g, ICircuitPart part, Font font, Brush br, StringFormat sf) {
			return;
		}
		
		/// <summary>
		/// Nothing happens for unknown or unplaced parts. The part is scrolled to the client
		/// centre, and drawing starts from the empty version, so no box shows until the second
		/// tick.
		/// </summary>
		public void HighLightPart(string name){
			ICircuitPart p = Part(name);
			if(p != null){
				if(!p.Location.IsEmpty) {
					ToHighLight = p;
					ViewOverSrc(new Point(ClientSize.Width/2, ClientSize.Height/2), p.Location);
					m_blinkLabelTimer.Start();
					m_blinkLabelTimer.Tag = 0;
					m_DrawPartValue = DrawPartValue_e;
				}
			}
		}

		/// <summary>
		/// Tag counts ticks from 0. Odd ticks show the box and even ticks hide it, so at 200 ms per
		/// tick the box flashes four times. Tick 9 stops the timer and clears ToHighLight.
		/// </summary>
		void t_Tick(object sender, EventArgs e) {
			Timer t = sender as Timer;
			int i = (int)t.Tag;
			t.Tag = i+1;
			if(i%2==0)
				m_DrawPartValue = DrawPartValue_e;
			else
				m_DrawPartValue = DrawPartValue_n;

			if(i==9){
				t.Stop();
				ToHighLight=null;
			}

			this.Invalidate();
		}

		public System.Drawing.Size DocSize {
			get { 
				// Scroll extent: the floored zoomed image plus margin and offset; for example
				// 800x600 at Zoom 1.5 with 10-pixel margin and offset gives 1220x920.
				Size size = m_schematic != null ? new Size((int)Math.Floor(m_schematic.Width * Zoom), (int)Math.Floor(m_schematic.Height * Zoom)) : Size.Empty;
				return size + AutoScrollMargin + (Size)AutoScrollOffset;
			}
		}
		public System.Drawing.Size SrcSize {
			get { 
				return m_schematic != null ? m_schematic.Size : Size.Empty;
			}
		}
		public System.Drawing.Size DocImageSize {
			get { 
				if(m_schematic != null) { 
					Size imageSize = m_schematic.Size;
					// Rounds up, where DocSize rounds down, so the drawn image covers its last
					// partial pixel.
					return Size.Ceiling(new SizeF(imageSize.Width * Zoom, m_schematic.Size.Height * Zoom));
				} else {
					return Size.Empty;
				}
			}
		}
		private Image m_schematic;
		public Image Schematic {
			get { return m_schematic; }
			set { 
				m_schematic = value;
				if(m_schematic != null) {
					// A 10-pixel offset and margin put a border around the image. Resetting
					// AutoScrollMinSize sizes the scrollbars for the new image.
					AutoScroll = true;
					AutoScrollMargin = new Size(10, 10);
					AutoScrollOffset = new Point(10, 10);
				} else {
					AutoScroll = false;
					AutoScrollMargin = Size.Empty;
					AutoScrollOffset = Point.Empty;
				}
				AutoScrollMinSize = DocSize;
			}
		}
		private void Draw(Graphics g) {
			if(Schematic != null) {
				g.PageUnit = GraphicsUnit.Display;

				// Eps is where the image's top-left lands in the client: AutoScrollOffset minus
				// ViewOrg.
				PointF Eps = Offset;
				Eps.X -= ViewOrg.X; Eps.Y -= ViewOrg.Y;

				g.DrawImage(m_schematic, Eps.X, Eps.Y, DocImageSize.Width, DocImageSize.Height);


				g.TranslateTransform(Eps.X, Eps.Y);
				g.ScaleTransform(Zoom, Zoom);

				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				foreach(ICircuitPart part in Parts) {
					Point p = part.Location;
					if(!p.IsEmpty) {
						Brush br = part.Info.Value.Contains("???") ? Brushes.Red : Brushes.Blue;
						// The box is drawn before the text so the label stays on top.
						if(ToHighLight == part)
							m_DrawPartValue(g, part, this.Font, br, m_sf);
						if(part.Info.Value!=part.Name)
							g.DrawString(part.Info.Value, this.Font, br, part.Location.X, part.Location.Y, m_sf);
					}
				}

				g.ResetTransform();
			}
		}
		protected override void OnPaint(PaintEventArgs e) {
			Graphics g = e.Graphics; 
			Draw(g);
			base.OnPaint(e);
		}

		public IEnumerable<ICircuitPart> Parts { 
			// Write-mostly: the setter repaints at once through Refresh.
			private get { return m_parts; }
			set {
				m_parts = value;
				Refresh();
			}
		}

		public void Fit() {
			// Fits the whole image in the control, minus margin and offset. Zoom is clamped to
			// 0.2–100, and the scroll extent is recomputed for it.
			Size cs = this.Size - this.AutoScrollMargin - (Size)this.AutoScrollOffset;
			float xFactor = (float)cs.Width / (float)SrcSize.Width;
			float yFactor = (float)cs.Height / (float)SrcSize.Height;
			float factor = Math.Min(xFactor, yFactor);
			Zoom = (float)Math.Min(Math.Max(0.2f, factor), 100f);
			Invalidate();
			AutoScrollMinSize = DocSize;
			this.Update();
		}

		public void ZoomArround(bool zoomin, Point pointToZoomAround) {
			ZoomTo(zoomin ? ZoomStep : 1/ZoomStep, pointToZoomAround);
		}
		
		protected override void OnMouseWheel(MouseEventArgs e) {
			// While a tool is mid-drag the wheel is ignored.
			if(m_interactor!=null && !m_interactor.IsIdle)
				return;
			if(Schematic != null) {
				if(ModifierKeys == Keys.Control)
				{
					Point p = e.Location; 
					this.ZoomArround(e.Delta > 0, p);
					return;
				} else if(ModifierKeys == Keys.Shift && HScroll && VScroll) {
					AutoScrollPosition = new Point(-AutoScrollPosition.X - e.Delta, -AutoScrollPosition.Y);
					return;
				}
			}
			base.OnMouseWheel(e);
		}

		private void FitRect(Rectangle srcRect) {

			Point  srcRectCenter = new Point((srcRect.Left + srcRect.Right)/2, (srcRect.Top + srcRect.Bottom)/2);
			
			// When the rectangle spans the full image width or height, room for a scrollbar is
			// taken off, because a scrollbar can still appear on that side.
			Size cs = this.Size - this.AutoScrollMargin - (Size)this.AutoScrollOffset;
			if(srcRect.Width >= SrcRect.Width)
				cs.Width -= SystemInformation.VerticalScrollBarWidth; 
			if(srcRect.Height >= SrcRect.Height)
				cs.Height -= SystemInformation.HorizontalScrollBarHeight;
			
			float xFactor = (float)cs.Width / (float)srcRect.Width;
			float yFactor = (float)cs.Height / (float)srcRect.Height;
			float factor = Math.Min(xFactor, yFactor);
			Zoom = (float)Math.Min(Math.Max(0.2f, factor), 100f);
			Invalidate();
			AutoScrollMinSize = DocSize; 

			// Centres the selected rectangle in the client.
			ViewOverSrc(new Point(ClientSize.Width/2, ClientSize.Height/2), new PointF ( (srcRect.Left + srcRect.Right)/2, (srcRect.Top + srcRect.Bottom)/2));
		}
		
		private void ZoomTo(float factor, Point pv) {
			if(Schematic != null) {
				// Remembers which src point sits under pv, so it stays there after the zoom.
				PointF pd = PointToSrc(pv);
				float zoomOld = Zoom;
				float zoomNew = Zoom * factor;
				
				Zoom = (float)Math.Min(Math.Max(0.2,  zoomNew), 100);
				
				Invalidate();
				// The scroll extent must grow before ViewOverSrc, or the new scroll position could
				// be clamped to the old range.
				AutoScrollMinSize = DocSize;
				ViewOverSrc(pv, pd);
			}
		}

		public float Zoom { 
			get { return m_zoom; }
			private set { m_zoom = value; }
		}

		Rectangle SrcRect {
			get { return new Rectangle(Origin, SrcSize); }
		}
		
		PointF Offset {
			get { return AutoScrollOffset;}
		}


		private PointF ViewOrg{
			get { 
				// When the doc is larger than the control, this is the scroll distance
				// (AutoScrollPosition is negative); otherwise the doc is centred and the value is
				// negative padding.
				float left = this.AutoScrollMinSize.Width > this.Size.Width  ? AutoScrollPosition.X : (this.Size.Width - AutoScrollMinSize.Width)/2f;
				float top = this.AutoScrollMinSize.Height <= this.Size.Height ? (this.Size.Height - AutoScrollMinSize.Height)/2f : AutoScrollPosition.Y;
				return new PointF(-left, -top);
			}
		}

		PointF PointToDoc(Point p){
			return ViewOrg + (Size)p;
		}
		Point PointSrcToView(PointF p){
			p.X *=Zoom; p.Y *= Zoom;
			return Point.Round(p) - (Size)Point.Round(ViewOrg) +(Size)this.AutoScrollOffset;	
		}
		/// <summary>
		/// View to src: add ViewOrg, remove AutoScrollOffset, divide by Zoom. At Zoom 2 with
		/// ViewOrg (510,410), view (300,200) gives doc (810,610), then src (400,300).
		/// </summary>
		PointF PointToSrc(Point p){
			//-> doc
			PointF ptmp = PointToDoc(p) - (Size)this.AutoScrollOffset; 
			ptmp.X /= Zoom; ptmp.Y /= Zoom;
			return ptmp;
		}

		PointF PointSrcToDoc(PointF ps){
			return new PointF(ps.X * Zoom + Offset.X, ps.Y * Zoom + Offset.Y);		
		}

		PointF PointDocToSrc(PointF pd){
			return new PointF((pd.X - Offset.X) / Zoom, (pd.Y - Offset.Y) / Zoom);
		}
		/// <summary>
		/// Scrolls so doc point pd appears at view point pv; for example doc (810,610) under
		/// (300,200) sets the scroll to (510,410).
		/// </summary>
		void ViewOverDoc(Point pv, PointF pd){
			AutoScrollPosition = Point.Round(pd - (Size)pv);
		}
		void ViewOverSrc(Point pv, PointF ps){
			ViewOverDoc(pv, PointSrcToDoc(ps)); 
		}
		delegate void ReleaseInteractor();
	}
}
