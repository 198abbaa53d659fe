/*
 * xUnit tests that drive the program's main form and check what it draws, pixel by pixel. Each
 * drawing test selects a list entry by index and captures picAus. Zeichne captures it off-screen
 * with DrawToBitmap, and Schirm copies it from the screen of a shown form. Umriss, Farben and
 * Farbe then reduce the picture to a bounding rectangle of non-background pixels, a count of
 * distinct colours, or one pixel's ARGB value. Further tests exercise Turtle directly, printing
 * through a preview controller, and closing by button and Escape. Test parallelization is switched
 * off for the assembly because the tests share one display and read pixels off the screen.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DivGraph
{
	/// <summary>
	/// Drives frmMain as the program does. Needs an X display (Xvfb) and, for Drucken, an
	/// installed printer (the CUPS PDF queue).
	/// </summary>
	public class DivGraphTests {
		/// <summary>
		/// Colours are kept as ARGB ints so they compare directly with Farbe. The tests use
		/// AntiqueWhite as the background for list entries 0 to 4 and Bisque for entries 5 to 9.
		/// </summary>
		static readonly int Blau		= Color.Blue.ToArgb();
		static readonly int Schwarz		= Color.Black.ToArgb();
		static readonly int Antik		= Color.AntiqueWhite.ToArgb();
		static readonly int Bisque		= Color.Bisque.ToArgb();

		/// <summary>
		/// Lets Escape and Enter reach the form's key handling as a key press would.
		/// </summary>
		class Fenster : frmMain {
			/// <summary>
			/// ProcessDialogKey is protected, so this wrapper exposes it. The tests expect true
			/// back when the form handles the key.
			/// </summary>
			public bool Taste(Keys Key) { return ProcessDialogKey(Key); }
		}

		#region Helpers
		static T Teil<T>(Form Form, string Name) where T : Control {
			// Searching all children finds controls inside nested containers. If no control has
			// the name, [0] throws, and a control of another type fails the cast.
			return (T)Form.Controls.Find(Name, true)[0];
		}
		static Bitmap Zeichne(int Index) {
			using (frmMain form = new frmMain()) {
				// The form is never shown and nothing is clicked, so the selection alone must put
				// the drawing into picAus.
				Teil<ListBox>(form, "lstAuswahl").SelectedIndex = Index;
				Control pic = Teil<Control>(form, "picAus");
				Bitmap bild = new Bitmap(pic.Width, pic.Height);
				pic.DrawToBitmap(bild, new Rectangle(0, 0, pic.Width, pic.Height));
				return bild;
				}
		}
		/// <summary>
		/// What the shown picture box holds on the screen.
		/// </summary>
		static Bitmap Schirm(Control Pic) {
			// Pending paint messages are processed first; without this the capture can show what
			// was on screen before the last change.
			Application.DoEvents();
			Bitmap bild = new Bitmap(Pic.Width, Pic.Height);
			// PointToScreen turns the client origin into screen coordinates, so exactly the client
			// area is copied, including anything that overlaps the window.
			using (Graphics g = Graphics.FromImage(bild))
				g.CopyFromScreen(Pic.PointToScreen(Point.Empty), Point.Empty, Pic.Size);
			return bild;
		}
		static int Farbe(Bitmap Bild, int X, int Y) {
			return Bild.GetPixel(X, Y).ToArgb();
		}
		/// <summary>
		/// The smallest rectangle that holds every pixel not of the background colour.
		/// </summary>
		static Rectangle Umriss(Bitmap Bild, int Hintergrund) {
			// Minimums start at MaxValue and maximums at -1. A picture that is all background
			// therefore yields a rectangle of negative width, not Rectangle.Empty.
			int x0 = int.MaxValue, y0 = int.MaxValue, x1 = -1, y1 = -1;
			for (int y = 0; y < Bild.Height; y++)
				for (int x = 0; x < Bild.Width; x++)
					if (Farbe(Bild, x, y) != Hintergrund)
						{ x0 = Math.Min(x0, x); y0 = Math.Min(y0, y);
						x1 = Math.Max(x1, x); y1 = Math.Max(y1, y);
						}
			// FromLTRB treats right and bottom as exclusive, hence the +1. A single pixel at (5,5)
			// gives (5,5,6,6), which is why tests write Bottom - 1 for the last drawn row.
			return Rectangle.FromLTRB(x0, y0, x1 + 1, y1 + 1);
		}
		/// <summary>
		/// A result of 2 means the background plus one line colour, with no blended edge pixels.
		/// </summary>
		static int Farben(Bitmap Bild) {
			var farben = new System.Collections.Generic.HashSet<int>();
			for (int y = 0; y < Bild.Height; y++)
				for (int x = 0; x < Bild.Width; x++)
					farben.Add(Farbe(Bild, x, y));
			return farben.Count;
		}
		#endregion

		#region Start
		[Fact]
		public void StartListsTheTenDrawingsAndPaintsHilbert() {
			using (frmMain form = new frmMain()) {
				form.Show();
				ListBox lst = Teil<ListBox>(form, "lstAuswahl");
				Assert.Equal(10, lst.Items.Count);
				Assert.Equal("Hilbert", lst.SelectedItem);
				Bitmap bild = Schirm(Teil<Control>(form, "picAus"));
				Assert.Equal(Rectangle.FromLTRB(33, 33, 468, 468), Umriss(bild, Antik));
				}
		}
		#endregion

		#region Drawings
		[Fact]
		public void PythagorasStandsOnItsTrunk() {
			Bitmap bild = Zeichne(0);
			// The centre (250,360) stays background while points 40 pixels left, right, above and
			// below it are blue.
			Assert.Equal(Antik, Farbe(bild, 250, 360));
			foreach (Point p in new[] { new Point(210, 360), new Point(290, 360), new Point(250, 320), new Point(250, 400) })
				Assert.Equal(Blau, Farbe(bild, p.X, p.Y));
			Assert.Equal(400, Umriss(bild, Antik).Bottom - 1);
			Assert.Equal(2, Farben(bild));
		}
		[Fact]
		public void HilbertIsCentredAndHoldsEveryOrder() {
			Bitmap bild = Zeichne(1);
			// Order 1 runs along y 362, order 5 has step 14 and spans 33..467.
			Assert.Equal(Blau, Farbe(bild, 250, 362));
			Assert.Equal(Rectangle.FromLTRB(33, 33, 468, 468), Umriss(bild, Antik));
			Assert.Equal(2, Farben(bild));
		}
		[Fact]
		public void SierpinskiWith640FillsTheBox() {
			Bitmap bild = Zeichne(2);
			Assert.Equal(Schwarz, Farbe(bild, 250, 410));
			Assert.Equal(Rectangle.FromLTRB(0, 0, 500, 500), Umriss(bild, Antik));
			Assert.Equal(2, Farben(bild));
		}
		[Fact]
		public void FarbQuadrateStayInsideTheirRange() {
			Bitmap bild = Zeichne(3);
			Rectangle umriss = Umriss(bild, Antik);
			// The drawn area may not reach above row 30 or left of column 40. The colour count
			// includes the background.
			Assert.True(umriss.Left >= 40 && umriss.Top >= 30 && umriss.Right <= 499 && umriss.Bottom <= 499, umriss.ToString());
			Assert.InRange(Farben(bild), 10, 33);
		}
		[Fact]
		public void LissajousSquaresReachBothEnds() {
			Bitmap bild = Zeichne(4);
			Assert.Equal(Rectangle.FromLTRB(18, 18, 482, 482), Umriss(bild, Antik));
			Assert.True(Farben(bild) > 50);
		}
		[Fact]
		public void TurtleDemoStartsDownFromTheCentre() {
			Bitmap bild = Zeichne(5);
			Assert.Equal(Schwarz, Farbe(bild, 250, 270));
			Assert.Equal(Rectangle.FromLTRB(70, 120, 321, 361), Umriss(bild, Bisque));
			Assert.Equal(2, Farben(bild));
		}
		[Fact]
		public void TurtleRoseIsPurpleDoubledAndCentred() {
			Bitmap bild = Zeichne(6);
			Rectangle umriss = Umriss(bild, Bisque);
			Assert.Equal(Color.Purple.ToArgb(), Farbe(bild, 250, 310));
			// Left + Right - 1 equals 499 only when the shape is symmetric about 249.5, the middle
			// of a 500-pixel box. For example, left 40 and exclusive right 460 give 40 + 460 - 1 =
			// 499.
			Assert.Equal(499, umriss.Left + umriss.Right - 1);
			Assert.Equal(499, umriss.Top + umriss.Bottom - 1);
			Assert.True(umriss.Width > 400, umriss.ToString());
		}
		[Fact]
		public void TurtleZigZagJoinsThirteenPointsOnEachSide() {
			Bitmap bild = Zeichne(7);
			Assert.Equal(Rectangle.FromLTRB(100, 100, 401, 401), Umriss(bild, Bisque));
			for (int k = 0; k < 13; k++)
				{ Assert.Equal(Schwarz, Farbe(bild, 100, 100 + 25*k));
				Assert.Equal(Schwarz, Farbe(bild, 400, 100 + 25*k));
				}
			Assert.Equal(Bisque, Farbe(bild, 100, 112));
		}
		[Fact]
		public void TurtleSierpinskiDrawsFourOrders() {
			Bitmap bild = Zeichne(8);
			Assert.Equal(Schwarz, Farbe(bild, 250, 350));
			Assert.Equal(Rectangle.FromLTRB(64, 68, 437, 441), Umriss(bild, Bisque));
		}
		[Fact]
		public void TurtleVierBierIsAFourByFourGrid() {
			Bitmap bild = Zeichne(9);
			Assert.Equal(Rectangle.FromLTRB(50, 50, 451, 451), Umriss(bild, Bisque));
			for (int k = 0; k <= 4; k++)
				{ Assert.Equal(Schwarz, Farbe(bild, 50 + 100*k, 75));
				Assert.Equal(Schwarz, Farbe(bild, 75, 50 + 100*k));
				}
		}
		#endregion

		#region Turtle
		[Fact]
		public void TurtleStepsTurnsAndPen() {
			Bitmap bild = new Bitmap(100, 100);
			// The Panel supplies only a size; Bild hands the turtle the graphics of the 100 by 100
			// bitmap.
			Turtle t = new Turtle(new Panel() { Size = bild.Size });
			using (Graphics g = Graphics.FromImage(bild)) {
				t.Bild(g);
				t.SetHeading(90);
				t.Forward(10);
				Assert.Equal(90f, t.Heading(), 3);
				Assert.Equal(10f, t.XKo(), 3);
				Assert.Equal(0f, t.YKo(), 3);
				// Towards answers in degrees as Heading does, also straight above and to the left.
				Assert.Equal(180f, t.Towards(10, -20), 3);
				Assert.Equal(-90f, t.Towards(0, 0), 3);
				// Pen up (as Bild leaves it): nothing is drawn.
				Assert.Equal(1, Farben(bild));
				t.Home();
				Assert.Equal(90f, t.Heading(), 3);
				t.Links(90);
				t.StiftAb();
				t.Vorwaerts(10);
				}
			// The drawn stroke occupies column 50, rows 50 to 60, so Home puts the turtle at the
			// bitmap's centre.
			Assert.Equal(Schwarz, Farbe(bild, 50, 55));
			Assert.Equal(Rectangle.FromLTRB(50, 50, 51, 61), Umriss(bild, Color.White.ToArgb()));
			// Random(N) reaches N-1.
			t.Randomize(1);
			int groesste = 0;
			for (int i = 0; i < 20; i++)
				groesste = Math.Max(groesste, t.Random(2));
			Assert.Equal(1, groesste);
		}
		#endregion

		#region Show, Drucken, Ende
		[Fact]
		public void AnzeigenEnterDoubleClickAndRepaintDrawTheSelection() {
			using (Fenster form = new Fenster()) {
				form.Show();
				ListBox lst = Teil<ListBox>(form, "lstAuswahl");
				Control pic = Teil<Control>(form, "picAus");
				// This first capture flushes the initial Hilbert paint before the selection
				// changes.
				Schirm(pic);
				lst.SelectedIndex = 0;
				Teil<Button>(form, "cmdAction").PerformClick();
				Assert.Equal(Blau, Farbe(Schirm(pic), 250, 400));
				lst.SelectedIndex = 2;
				Assert.True(form.Taste(Keys.Enter));
				Assert.Equal(Schwarz, Farbe(Schirm(pic), 250, 410));
				lst.SelectedIndex = 0;
				// OnDoubleClick is protected; invoking it by reflection raises DoubleClick without
				// mouse input.
				typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lst, new object[] { EventArgs.Empty });
				Assert.Equal(Blau, Farbe(Schirm(pic), 250, 400));
				lst.SelectedIndex = 2;
				// Only the selection changes here, and the repaint alone must show Sierpinski.
				pic.Refresh();
				Assert.Equal(Schwarz, Farbe(Schirm(pic), 250, 410));
				}
		}
		[Fact]
		public void DruckenPrintsOnWhiteShiftedBy150() {
			using (frmMain form = new frmMain()) {
				form.Show();
				Teil<ListBox>(form, "lstAuswahl").SelectedIndex = 0;
				// prtAus is private and is read by reflection. A PreviewPrintController renders
				// pages to images instead of sending them to a printer.
				PrintDocument prt = (PrintDocument)typeof(frmMain).GetField("prtAus", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				PreviewPrintController vorschau = new PreviewPrintController();
				prt.PrintController = vorschau;
				Teil<Button>(form, "cmdDrucken").PerformClick();
				Bitmap seite = (Bitmap)vorschau.GetPreviewPageInfo()[0].Image;
				// These are Pythagoras's screen points moved by 150 on both axes: centre (250,360)
				// becomes (400,510), and blue points (250,400) and (210,360) become (400,550) and
				// (360,510).
				Assert.Equal(Color.White.ToArgb(), Farbe(seite, 400, 510));
				Assert.Equal(Blau, Farbe(seite, 400, 550));
				Assert.Equal(Blau, Farbe(seite, 360, 510));
				}
		}
		[Fact]
		public void EndeAndEscapeClose() {
			// No using block here, because the tests expect closing to dispose the form and check
			// IsDisposed.
			Fenster form = new Fenster();
			form.Show();
			Teil<Button>(form, "cmdEnde").PerformClick();
			Assert.True(form.IsDisposed);
			form = new Fenster();
			form.Show();
			Assert.True(form.Taste(Keys.Escape));
			Assert.True(form.IsDisposed);
		}
		[Fact]
		public void UrGrafActionDrawsOnTheControl() {
			using (frmMain form = new frmMain()) {
				form.Show();
				Control pic = Teil<Control>(form, "picAus");
				Schirm(pic);
				// Built directly on picAus, Pythagoras draws black on white, unlike the blue on
				// AntiqueWhite of list entry 0.
				new Pythagoras(pic).Action();
				Bitmap bild = Schirm(pic);
				Assert.Equal(Schwarz, Farbe(bild, 250, 400));
				Assert.Equal(Color.White.ToArgb(), Farbe(bild, 250, 360));
				}
		}
		#endregion
	}
}
