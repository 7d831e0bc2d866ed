// Stand-in for the VS2005 theme of DockPanelSuite: version 3.1.1 shows no pane without a theme, holds
// no public one, and its theme packages are not served. This plain theme is written from the
// package's abstract bases: tabs are boxes with their text, the active one highlighted, and a click
// activates a tab; captions show the active content's text; splitters, auto-hide strips, the drag
// outline and the dock indicators work without the VS2005 artwork.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking {
	public class VS2005Theme : ThemeBase {
		public VS2005Theme() {
			this.Extender.DockPaneStripFactory = new Factory();
			this.Extender.DockPaneCaptionFactory = new Factory();
			this.Extender.AutoHideStripFactory = new Factory();
			this.Extender.AutoHideWindowFactory = new Factory();
			this.Extender.DockPaneSplitterControlFactory = new Factory();
			this.Extender.WindowSplitterControlFactory = new Factory();
			this.Extender.DockWindowFactory = new Factory();
			this.Extender.DockOutlineFactory = new Factory();
			this.Extender.DockIndicatorFactory = new Factory();
			this.Extender.PaneIndicatorFactory = new Factory();
			this.Extender.PanelIndicatorFactory = new Factory();
		}

		private class Factory : DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockPaneCaptionFactory,
			DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
			DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory,
			DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockOutlineFactory,
			DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory {
			public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new PaneStrip(pane); }
			public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new PaneCaption(pane); }
			public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
			public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
			public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
			public SplitterBase CreateSplitterControl(ISplitterHost host) { return new WindowSplitter(host); }
			public DockWindow CreateDockWindow(DockPanel panel, DockState state) { return new PlainDockWindow(panel, state); }
			public DockOutlineBase CreateDockOutline() { return new Outline(); }
			public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) { return new DockPanel.DockDragHandler.DockIndicator(handler); }
			public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new PaneIndicator(); }
			public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new PanelIndicator(style); }
		}

		private static int TextWidth(Control control, string text) {
			return TextRenderer.MeasureText(text ?? string.Empty, control.Font).Width + 12;
		}

		private class PaneStrip : DockPaneStripBase {
			public PaneStrip(DockPane pane) : base(pane) {
				this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			}

			protected override int MeasureHeight() { return this.Font.Height + 8; }

			/// <summary>
			/// The library's VS2005 strip scrolls the tab row so the given content's tab comes into
			/// view. This one only repaints, so tabs past the strip's right edge stay cut off.
			/// </summary>
			protected override void EnsureTabVisible(IDockContent content) { this.Invalidate(); }

			private Rectangle TabBounds(int index) {
				int left = 0;
				for(int i = 0; i < index; i++) {
					left += TextWidth(this, this.Tabs[i].Content.DockHandler.TabText);
				}
				return new Rectangle(left, 0, TextWidth(this, this.Tabs[index].Content.DockHandler.TabText), this.Height - 1);
			}

			protected override Rectangle GetTabBounds(Tab tab) { return this.TabBounds(this.Tabs.IndexOf(tab)); }

			protected override int HitTest(Point point) {
				for(int i = 0; i < this.Tabs.Count; i++) {
					if(this.TabBounds(i).Contains(point)) {
						return i;
					}
				}
				return -1;
			}

			public override GraphicsPath GetOutline(int index) {
				GraphicsPath path = new GraphicsPath();
				path.AddRectangle(this.RectangleToScreen(this.TabBounds(index)));
				path.AddRectangle(this.DockPane.RectangleToScreen(this.DockPane.DisplayingRectangle));
				return path;
			}

			/// <summary>
			/// Unlike the library's VS2005 strip, no close button or window list is drawn, so a tab
			/// can only be activated here, not closed or picked from a list.
			/// </summary>
			protected override void OnPaint(PaintEventArgs e) {
				e.Graphics.Clear(SystemColors.Control);
				for(int i = 0; i < this.Tabs.Count; i++) {
					IDockContent content = this.Tabs[i].Content;
					Rectangle bounds = this.TabBounds(i);
					bool active = content == this.DockPane.ActiveContent;
					e.Graphics.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.Control, bounds);
					e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds);
					TextRenderer.DrawText(e.Graphics, content.DockHandler.TabText, this.Font, bounds, SystemColors.ControlText);
				}
			}

			protected override void OnRefreshChanges() { this.Invalidate(); }
		}

		private class PaneCaption : DockPaneCaptionBase {
			public PaneCaption(DockPane pane) : base(pane) {
				this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			}

			protected override int MeasureHeight() { return this.Font.Height + 6; }

			/// <summary>
			/// The library's VS2005 caption also draws close, auto-hide and options buttons. This
			/// one paints only the background and the text, so a pane cannot be closed or pinned
			/// from its caption.
			/// </summary>
			protected override void OnPaint(PaintEventArgs e) {
				bool active = this.DockPane.IsActivated;
				e.Graphics.Clear(active ? SystemColors.ActiveCaption : SystemColors.InactiveCaption);
				TextRenderer.DrawText(e.Graphics, this.DockPane.CaptionText, this.Font, this.ClientRectangle,
					active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			}

			protected override void OnRefreshChanges() { this.Invalidate(); }
		}

		private class AutoHideStrip : AutoHideStripBase {
			private static readonly DockState[] states = { DockState.DockLeftAutoHide, DockState.DockRightAutoHide, DockState.DockTopAutoHide, DockState.DockBottomAutoHide };

			public AutoHideStrip(DockPanel panel) : base(panel) {
				this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			}

			protected override int MeasureHeight() { return this.Font.Height + 8; }

			/// <summary>
			/// The strip is as large as the panel and relies on its Region, which Mono does not
			/// clip a child window to; so it stays hidden while it holds no tab.
			/// </summary>
			protected override void OnLayout(LayoutEventArgs e) {
				base.OnLayout(e);
				bool hasTabs = false;
				foreach(DockState state in states) {
					hasTabs |= this.GetPanes(state).Count > 0;
				}
				this.Visible = hasTabs;
			}

			protected override Rectangle GetTabBounds(Tab tab) {
				foreach(DockState state in states) {
					Rectangle strip = this.GetTabStripRectangle(state);
					bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
					int offset = 0;
					foreach(Pane pane in this.GetPanes(state)) {
						foreach(Tab each in pane.AutoHideTabs) {
							int length = TextWidth(this, each.Content.DockHandler.TabText);
							if(each == tab) {
								return vertical ? new Rectangle(strip.X, strip.Y + offset, strip.Width, length) : new Rectangle(strip.X + offset, strip.Y, length, strip.Height);
							}
							offset += length;
						}
					}
				}
				return Rectangle.Empty;
			}

			protected override IDockContent HitTest(Point point) {
				foreach(DockState state in states) {
					foreach(Pane pane in this.GetPanes(state)) {
						foreach(Tab tab in pane.AutoHideTabs) {
							if(this.GetTabBounds(tab).Contains(point)) {
								return tab.Content;
							}
						}
					}
				}
				return null;
			}

			protected override void OnPaint(PaintEventArgs e) {
				foreach(DockState state in states) {
					e.Graphics.FillRectangle(SystemBrushes.Control, this.GetTabStripRectangle(state));
					foreach(Pane pane in this.GetPanes(state)) {
						foreach(Tab tab in pane.AutoHideTabs) {
							Rectangle bounds = this.GetTabBounds(tab);
							e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds);
							TextRenderer.DrawText(e.Graphics, tab.Content.DockHandler.TabText, this.Font, bounds, SystemColors.ControlText);
						}
					}
				}
			}

			protected override void OnMouseDown(MouseEventArgs e) {
				base.OnMouseDown(e);
				IDockContent content = this.HitTest(e.Location);
				if(content != null) {
					this.DockPanel.ActiveAutoHideContent = content;
					content.DockHandler.Activate();
				}
			}
		}

		private class WindowSplitter : SplitterBase {
			private ISplitterHost host;

			public WindowSplitter(ISplitterHost host) {
				this.host = host;
				this.BackColor = SystemColors.Control;
			}

			protected override int SplitterSize {
				get { return this.host.IsDockWindow ? this.host.DockPanel.Theme.Measures.SplitterSize : this.host.DockPanel.Theme.Measures.AutoHideSplitterSize; }
			}

			protected override void StartDrag() {
				this.host.DockPanel.BeginDrag((ISplitterDragSource)this.host, this.RectangleToScreen(this.ClientRectangle));
			}
		}

		private class PlainDockWindow : DockWindow {
			public PlainDockWindow(DockPanel panel, DockState state) : base(panel, state) {
			}
		}

		/// <summary>
		/// Shows where a dragged content would land as a translucent window.
		/// </summary>
		private class Outline : DockOutlineBase {
			private Form form;

			protected override void OnShow() {
				Rectangle bounds = this.FloatWindowBounds;
				Control target = this.DockTo;
				if(target != null) {
					bounds = target.RectangleToScreen(target.ClientRectangle);
					if(this.Dock == DockStyle.Left || this.Dock == DockStyle.Right) {
						bounds.Width /= 2;
						if(this.Dock == DockStyle.Right) {
							bounds.X += bounds.Width;
						}
					}
					else if(this.Dock == DockStyle.Top || this.Dock == DockStyle.Bottom) {
						bounds.Height /= 2;
						if(this.Dock == DockStyle.Bottom) {
							bounds.Y += bounds.Height;
						}
					}
				}
				if(this.form == null) {
					this.form = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, Opacity = 0.5, BackColor = SystemColors.Highlight, StartPosition = FormStartPosition.Manual };
				}
				this.form.Bounds = bounds;
				this.form.Show();
			}

			protected override void OnClose() {
				if(this.form != null) {
					this.form.Close();
					this.form = null;
				}
			}
		}

		/// <summary>
		/// One arrow box at an edge of the panel.
		/// </summary>
		private class PanelIndicator : Control, DockPanel.IPanelIndicator {
			private DockStyle dockStyle;

			public PanelIndicator(DockStyle dockStyle) {
				this.dockStyle = dockStyle;
				this.Size = new Size(24, 24);
				this.BackColor = SystemColors.Highlight;
			}

			public DockStyle Status { get; set; }

			public DockStyle HitTest(Point point) {
				return this.Visible && this.ClientRectangle.Contains(this.PointToClient(point)) ? this.dockStyle : DockStyle.None;
			}
		}

		/// <summary>
		/// The cross over a pane: its middle docks as a tab, its arms at that side.
		/// </summary>
		private class PaneIndicator : Control, DockPanel.IPaneIndicator {
			public PaneIndicator() {
				this.Size = new Size(72, 72);
				this.BackColor = SystemColors.Highlight;
			}

			public DockStyle Status { get; set; }

			public GraphicsPath DisplayingGraphicsPath {
				get {
					GraphicsPath path = new GraphicsPath();
					path.AddRectangle(new Rectangle(0, 0, this.Width, this.Height));
					return path;
				}
			}

			public DockStyle HitTest(Point point) {
				if(!this.Visible) {
					return DockStyle.None;
				}
				Point client = this.PointToClient(point);
				if(!this.ClientRectangle.Contains(client)) {
					return DockStyle.None;
				}
				// With no cross image to test against, the square is cut into a 3 by 3 grid. In
				// the 72-pixel box, a point at (30, 5) falls in column 1, row 0 and docks Top,
				// while any corner cell gives None.
				int column = client.X * 3 / this.Width;
				int row = client.Y * 3 / this.Height;
				if(column == 1 && row == 1) {
					return DockStyle.Fill;
				}
				if(column == 1) {
					return row == 0 ? DockStyle.Top : DockStyle.Bottom;
				}
				if(row == 1) {
					return column == 0 ? DockStyle.Left : DockStyle.Right;
				}
				return DockStyle.None;
			}
		}
	}
}
