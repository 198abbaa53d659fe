/*
 * Draws a set of demo figures into a picture box: a Windows Forms window lists them, and ShowGraf
 * builds the chosen figure object and hands it a Graphics from the screen, a paint event or a
 * print page. Figures derive either from UrGraf or from Turtle. UrGraf holds the target control, a
 * pen and a background colour, and asks for one Action(Graphics) override. Turtle keeps a pen
 * position, heading and pen-up/down flag, and most of its commands exist under an English name
 * that forwards to a German one. The recursive figures keep their current point in fields that
 * mutually recursive helpers read and advance, so each helper starts where the previous one
 * stopped.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Threading;					// Für Thread.Sleep
using System.Windows.Forms;

namespace DivGraph
{
	/// <summary>
	/// UrGraf
	/// Basisklasse zum Erinnern an Vorhandenes.
	/// </summary>
	public abstract class UrGraf {
		/// <summary>
		/// ausgabe supplies the size used for layout and, in the parameterless Action, the Graphics
		/// to draw on; the Action(Graphics) overrides store their argument in canvas before
		/// drawing.
		/// </summary>
		protected Control		ausgabe;
		protected Graphics		canvas;
		protected Pen			stift;
		protected Color			background;

		#region Abstraction
		public abstract void Action(Graphics Canvas);
		#endregion

		#region Raw Methods
		public UrGraf(Control Ausgabe) {
			ausgabe		= Ausgabe;
			stift		= new Pen(Color.Black, 1f);
			background	= Color.White;
		}
		public Pen Stift {
			set { stift = value; }
			get { return stift; }
		}
		public Color Background {
			set { background = value; }
			get { return background; }
		}
		/// <summary>
		/// Draws straight onto the control through a temporary Graphics that is disposed
		/// afterwards, so nothing is kept and a later repaint of the control can erase the figure.
		/// </summary>
		public virtual void Action() {
			using (Graphics g = ausgabe.CreateGraphics())
				Action(g);
		}
		#endregion
	}

	/// <summary>
	/// Turtle
	/// </summary>
	public class Turtle {
		/// <summary>
		/// Headings are stored in radians and converted with this factor whenever degrees come in
		/// or go out.
		/// </summary>
		private const float WR = 57.295776f;	// radian in degree

		protected Control		ausgabe;
		protected Graphics		canvas;
		protected Pen			stift;
		protected Color			background;	// "Tinte" zum Löschen
		/// <summary>
		/// Makes Bild move the origin only on its first call, so only the Graphics passed to that
		/// first call gets the centring shift.
		/// </summary>
		private bool			justStarted;
		/// <summary>
		/// True means pen down: moves draw a line; false means moves only change the position.
		/// </summary>
		private bool			stiftState;
		private float			currentX;
		private float			currentY;
		/// <summary>
		/// Radians; 0 points toward +Y because Cos feeds Y and Sin feeds X.
		/// </summary>
		private float			currentDir;
		/// <summary>
		/// Stays null until StarteZufall runs, so Zufallszahl needs one of those calls first.
		/// </summary>
		private Random			rnd;

		#region Raw Methods
		public Turtle(Control Ausgabe) {
			ausgabe		= Ausgabe;
			stift		= new Pen(Color.Black, 1f);
			background	= Color.White;		// default
			justStarted	= true;
		}
		#endregion

		#region Draw Turtle
		public void Draw(Graphics Canvas) {
			Bild(Canvas);
		}
		public void Draw(Graphics Canvas, Color CName) {
			Bild(Canvas, CName);
		}
		public void Bild(Graphics Canvas) {
			Bild(Canvas, background);
		}
		/// <summary>
		/// Must run before any move, because the moves draw on canvas. Clears the canvas and, on
		/// the first call only, moves (0,0) to the control's centre, e.g. (250,250) for a 500×500
		/// box. It then lifts the pen and resets position and heading.
		/// </summary>
		public void Bild(Graphics Canvas, Color CName) {
			canvas = Canvas;
			canvas.Clear(CName);
			if (justStarted)
				{ canvas.TranslateTransform(ausgabe.Width/2, ausgabe.Height/2);
				justStarted = false;
				}
			stiftState	= false;
			currentX	= 0f; // Mittelpunkt
			currentY	= 0f;
			currentDir	= 0f;
		}

		#region Bild löschen
		public void ClearScreen() {
			LoescheBild();
		}
		/// <summary>
		/// Clears to the current background colour but leaves position, heading and pen state
		/// unchanged.
		/// </summary>
		public void LoescheBild() {
			canvas.Clear(background);
		}
		#endregion

		#region Malfarbe
		public void PenColor(Color CName) {
			Farbe(CName);
		}
		/// <summary>
		/// Replaces the pen with a new 1-pixel pen of that colour, so any other width set earlier
		/// is lost.
		/// </summary>
		public void Farbe(Color CName) {
			stift = new Pen(CName, 1f);
		}
		#endregion

		#region Stift ab
		public void PenDown() {
			StiftAb();
		}
		public void StiftAb() {
			stiftState = true;
		}
		#endregion

		#region Stift hoch
		public void PenUp() {
			StiftHoch();
		}
		public void StiftHoch() {
			stiftState = false;
		}
		#endregion

		#region Hintergrundfarbe
		public void Background(Color Background) {
			Hintergrund(Background);
		}
		public void Hintergrund(Color Farbe) {
			background = Farbe;
		}
		#endregion
		#endregion

		#region Ausrichtung
		public void SetHeading(float Angle) {
			AufKurs(Angle);
		}
		/// <summary>
		/// Sets an absolute heading; e.g. 90 stores 90/57.2958 ≈ 1.571 radians, which points toward
		/// +X.
		/// </summary>
		public void AufKurs(float Winkel) {
			currentDir	= Winkel / WR;
		}

		#region Position absolut
		public void SetX(float CoorX) {
			AufX(CoorX);
		}
		public void AufX(float KoorX) {
			if (stiftState) canvas.DrawLine(stift, currentX, currentY, KoorX, currentY);

			currentX	= KoorX;
		}
		public float XCor() {
			return XKo();
		}
		public float XKo() {
			return currentX;
		}
		public void SetY(float CoorY) {
			AufY(CoorY);
		}
		public void AufY(float KoorY) {
			if (stiftState) canvas.DrawLine(stift, currentX, currentY, currentX, KoorY);

			currentY	= KoorY;
		}
		public float YCor() {
			return YKo();
		}
		public float YKo() {
			return currentY;
		}
		public void SetXY(float CoorX, float CoorY) {
			AufXY(CoorX, CoorY);
		}
		public void AufXY(float KoorX, float KoorY) {
			if (stiftState) canvas.DrawLine(stift, currentX, currentY, KoorX, KoorY);

			currentX	= KoorX;
			currentY	= KoorY;
		}
		#endregion
		#endregion

		#region Kurse
		public float Heading() {
			return Kurs();
		}
		/// <summary>
		/// Converts the stored radians back to degrees; turns are never wrapped, so turning right
		/// 30 and then 360 reports 390.
		/// </summary>
		public float Kurs() {
			return currentDir * WR;
		}
		public float Towards(float CoorX, float CoorY) {
			return Richtung(CoorX, CoorY);
		}
		public float Richtung(float KoorX, float KoorY) {
			// In degrees, as Kurs: 0 toward +Y, 90 toward +X.
			return (float)Math.Atan2(KoorX - currentX, KoorY - currentY) * WR;
		}
		#endregion

		#region Bewegung
		public void Home() {
			Mitte();
		}
		/// <summary>
		/// Resets only the position and draws nothing, even with the pen down; the heading stays as
		/// it was.
		/// </summary>
		public void Mitte() {
			currentX	= 0; // Mittelpunkt
			currentY	= 0;
		}
		#region Vorwärts / Rückwärts
		public void Forward(float Delta) {
			Vorwaerts(Delta);
		}
		/// <summary>
		/// Steps along the heading with Sin giving the X share and Cos the Y share. Heading 0 with
		/// Delta 40 goes from (0,0) to (0,40), and heading 90 goes to (40, about 0). A negative
		/// Delta moves backwards.
		/// </summary>
		public void Vorwaerts(float Delta) {
			float neuePosX		= currentX + (float)Math.Sin(currentDir) * Delta;
			float neuePosY		= currentY + (float)Math.Cos(currentDir) * Delta;

			if (stiftState) canvas.DrawLine(stift, currentX, currentY, neuePosX, neuePosY);

			currentX	= neuePosX;
			currentY	= neuePosY;
		}
		public void Back(float DeltaPixel) {
			Rueckwaerts(DeltaPixel);
		}
		/// <summary>
		/// Subtracts the same step as Vorwaerts adds, so Back(d) matches Forward(-d).
		/// </summary>
		public void Rueckwaerts(float DeltaPixel) {
			float neuePosX		= currentX - (float)Math.Sin(currentDir) * DeltaPixel;
			float neuePosY		= currentY - (float)Math.Cos(currentDir) * DeltaPixel;

			if (stiftState) canvas.DrawLine(stift, currentX, currentY, neuePosX, neuePosY);

			currentX	= neuePosX;
			currentY	= neuePosY;
		}
		#endregion

		#region Links / Rechts
		public void Left(float DeltaDegree) {
			Links(DeltaDegree);
		}
		/// <summary>
		/// Left lowers the heading and Right raises it; both keep accumulating without bounds.
		/// </summary>
		public void Links(float DeltaGrad) {
			currentDir = currentDir - DeltaGrad / WR;
		}
		public void Right(float DeltaDegree) {
			Rechts(DeltaDegree);
		}
		public void Rechts(float DeltaGrad) {
			currentDir = currentDir + DeltaGrad / WR;
		}
		#endregion
		#endregion

		#region Zufallszahlen
		public void Randomize() {
			StarteZufall();
		}
		public void StarteZufall() {
			rnd = new Random();
		}
		public void Randomize(int Seed) {
			StarteZufall(Seed);
		}
		public void StarteZufall(int Seed) {
			rnd = new Random(Seed);
		}
		public int Random(int Ran) {
			return Zufallszahl(Ran);
		}
		/// <summary>
		/// Returns 0 to Zuf-1; Zuf 0 returns 0 and a negative value makes Next throw.
		/// </summary>
		public int Zufallszahl(int Zuf) {
			return rnd.Next(0, Zuf);
		}
		#endregion

		#region Pause
		/// <summary>
		/// ZSek counts tenths of a second: Pause(5) blocks the calling thread for 500 ms.
		/// </summary>
		public void Pause(int ZSek) {
			// nach der Umrechnung Sekunde in Milsek wird eine 10erpotenz zugefügt
			Thread.Sleep(ZSek*100);
		}
		#endregion
	}

	/// <summary>
	/// frmMain
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		#region Windows Designer generated code
		private System.Windows.Forms.PictureBox picAus;
		private System.Windows.Forms.Button cmdAction;
		private System.Windows.Forms.Button cmdEnde;
		private System.Windows.Forms.Panel pnlParm;
		private System.Windows.Forms.ListBox lstAuswahl;
		private System.Drawing.Printing.PrintDocument prtAus;
		private System.Windows.Forms.Button cmdDrucken;
		private System.ComponentModel.Container components = null;

		public frmMain()
		{
			InitializeComponent();
			// Selects Hilbert (index 1) so the first paint of picAus already draws a figure; it
			// must follow InitializeComponent, which fills the list.
			lstAuswahl.SelectedIndex = 1;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{			this.picAus = new System.Windows.Forms.PictureBox();
			this.cmdAction = new System.Windows.Forms.Button();
			this.cmdEnde = new System.Windows.Forms.Button();
			this.pnlParm = new System.Windows.Forms.Panel();
			this.lstAuswahl = new System.Windows.Forms.ListBox();
			this.cmdDrucken = new System.Windows.Forms.Button();
			this.prtAus = new System.Drawing.Printing.PrintDocument();
			this.SuspendLayout();
			//
			// picAus
			//
			this.picAus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.picAus.BackColor = System.Drawing.Color.White;
			this.picAus.Location = new System.Drawing.Point(24, 24);
			this.picAus.Name = "picAus";
			this.picAus.Size = new System.Drawing.Size(500, 500);
			this.picAus.TabIndex = 0;
			this.picAus.TabStop = false;
			this.picAus.Paint += new System.Windows.Forms.PaintEventHandler(this.picAus_Paint);
			//
			// cmdAction
			//
			this.cmdAction.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdAction.Location = new System.Drawing.Point(544, 488);
			this.cmdAction.Name = "cmdAction";
			this.cmdAction.Size = new System.Drawing.Size(136, 32);
			this.cmdAction.TabIndex = 1;
			this.cmdAction.Text = "&Anzeigen";
			this.cmdAction.Click += new System.EventHandler(this.cmdAction_Click);
			//
			// cmdEnde
			//
			this.cmdEnde.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdEnde.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdEnde.Location = new System.Drawing.Point(544, 408);
			this.cmdEnde.Name = "cmdEnde";
			this.cmdEnde.Size = new System.Drawing.Size(136, 32);
			this.cmdEnde.TabIndex = 2;
			this.cmdEnde.Text = "&ENDE";
			this.cmdEnde.Click += new System.EventHandler(this.cmdEnde_Click);
			//
			// pnlParm
			//
			this.pnlParm.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.pnlParm.Location = new System.Drawing.Point(544, 240);
			this.pnlParm.Name = "pnlParm";
			this.pnlParm.Size = new System.Drawing.Size(136, 104);
			this.pnlParm.TabIndex = 3;
			//
			// lstAuswahl
			//
			this.lstAuswahl.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lstAuswahl.Items.AddRange(new object[] {
														"Pythagoras",
														"Hilbert",
														"Sierpinski",
														"FarbQuadrate",
														"Lissajous",
														"TurtleDemo",
														"TurtleRose",
														"TurtleZigZag",
														"TurtleSierpiinski",
														"TurtleVierBier"});
			this.lstAuswahl.Location = new System.Drawing.Point(544, 32);
			this.lstAuswahl.Name = "lstAuswahl";
			this.lstAuswahl.Size = new System.Drawing.Size(136, 186);
			this.lstAuswahl.TabIndex = 4;
			this.lstAuswahl.DoubleClick += new System.EventHandler(this.lstAuswahl_DoubleClick);
			//
			// cmdDrucken
			//
			this.cmdDrucken.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdDrucken.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdDrucken.Location = new System.Drawing.Point(544, 448);
			this.cmdDrucken.Name = "cmdDrucken";
			this.cmdDrucken.Size = new System.Drawing.Size(136, 32);
			this.cmdDrucken.TabIndex = 5;
			this.cmdDrucken.Text = "&Drucken";
			this.cmdDrucken.Click += new System.EventHandler(this.cmdDrucken_Click);
			//
			// prtAus
			//
			this.prtAus.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.prtAus_PrintPage);
			//
			// frmMain
			//
			this.AcceptButton = this.cmdAction;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdEnde;
			this.ClientSize = new System.Drawing.Size(696, 549);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdDrucken,
																		  this.lstAuswahl,
																		  this.pnlParm,
																		  this.cmdEnde,
																		  this.cmdAction,
																		  this.picAus});
			this.Name = "frmMain";
			this.Text = "C# - .NET : Einfache Graphiken";
			this.ResumeLayout(false);

		}
		#endregion Windows Designer generated code

		/// <summary>
		/// Windows Forms needs the single-threaded apartment; Application.Run returns when frmMain
		/// closes.
		/// </summary>
		[STAThread]
		static void Main()
		{			Application.Run(new frmMain());
		}

		private void cmdEnde_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Button and double click draw through a temporary Graphics of the picture box; the Paint
		/// handler below draws the same selection again whenever the box is repainted.
		/// </summary>
		private void cmdAction_Click(object sender, System.EventArgs e)
		{
			using (Graphics g = picAus.CreateGraphics())
				this.ShowGraf(sender, g);
		}

		private void lstAuswahl_DoubleClick(object sender, System.EventArgs e)
		{
			using (Graphics g = picAus.CreateGraphics())
				ShowGraf(sender, g);
		}

		private void picAus_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			this.ShowGraf(sender, e.Graphics);
		}

		private void cmdDrucken_Click(object sender, System.EventArgs e)
		{
			prtAus.Print();
		}

		/// <summary>
		/// Each printed page renders the current selection with the page Graphics; sizes still come
		/// from picAus, and ShowGraf shifts the drawing by 150,150 on paper.
		/// </summary>
		private void prtAus_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			this.ShowGraf(sender, e.Graphics);
		}

		/// <summary>
		/// Builds a fresh figure for the selected list index, sets its parameters and draws onto g.
		/// Printing is detected by the sender's type name, since prtAus_PrintPage passes the
		/// PrintDocument as sender. Printing gets a white background and a 150-unit offset; on
		/// screen, Turtle figures get Bisque and the others AntiqueWhite. An index outside 0–9,
		/// such as -1 with no selection, matches no case and draws nothing.
		/// </summary>
		private void ShowGraf(object sender, System.Drawing.Graphics g)
		{
			switch (lstAuswahl.SelectedIndex)
				{
				case  0:
					Pythagoras pyt = new Pythagoras(picAus);
					pyt.Stift		= new Pen(Color.Blue, 1f);
					// 1 makes the triangles between the squares right-angled and isosceles.
					pyt.TanPi		= 1f;
					if (sender.GetType().Name == "PrintDocument")
						{
						pyt.Background	= Color.White;
						g.TranslateTransform(150, 150);
						}
					else
						pyt.Background	= Color.AntiqueWhite;
					pyt.Action(g);

					break;
				case  1:
					Hilbert hi = new Hilbert(picAus);
					hi.Stift		= new Pen(Color.Blue, 1f);
					hi.Tiefe		= 5;
					hi.Breite		= 450;
					if (sender.GetType().Name == "PrintDocument")
						{
						hi.Background	= Color.White;
						g.TranslateTransform(150, 150);
						}
					else
						hi.Background	= Color.AntiqueWhite;
					hi.Action(g);

					break;
				case  2:
					Sierpinski sie = new Sierpinski(picAus);
					sie.Tiefe		= 5;
					// 640 is wider than a 500-pixel box, so the Breite setter gives korr =
					// (500-640)/2 = -70.
					sie.Breite		= 640;
					if (sender.GetType().Name == "PrintDocument")
						{
						sie.Background	= Color.White;
						g.TranslateTransform(150, 150);
						}
					else
						sie.Background	= Color.AntiqueWhite;
					sie.Action(g);

					break;
				case  3:
					FarbQuadrate fq = new FarbQuadrate(picAus);
					fq.Anzahl		= 32;
					if (sender.GetType().Name == "PrintDocument")
						{
						fq.Background	= Color.White;
						g.TranslateTransform(150, 150);
						}
					else
						fq.Background	= Color.AntiqueWhite;
					fq.Action(g);

					break;
				case  4:
					Lissajous liss = new Lissajous(picAus);
					if (sender.GetType().Name == "PrintDocument")
						{
						liss.Background	= Color.White;
						g.TranslateTransform(150, 150);
						}
					else
						liss.Background	= Color.AntiqueWhite;
					liss.Action(g);

					break;
				case  5:
					TurtleDemo td = new TurtleDemo(picAus);
					if (sender.GetType().Name == "PrintDocument")
						{
						td.Background(Color.White);
						g.TranslateTransform(150, 150);
						}
					else
						td.Background(Color.Bisque);
					td.Action(g);

					break;
				case  6:
					TurtleRose tr = new TurtleRose(picAus);
					if (sender.GetType().Name == "PrintDocument")
						{
						tr.Background(Color.White);
						g.TranslateTransform(150, 150);
						}
					else
						tr.Background(Color.Bisque);
					tr.Action(g);

					break;
				case  7:
					TurtleZigZag tz = new TurtleZigZag(picAus);
					if (sender.GetType().Name == "PrintDocument")
						{
						tz.Background(Color.White);
						g.TranslateTransform(150, 150);
						}
					else
						tz.Background(Color.Bisque);
					tz.Action(g);

					break;
				case  8:
					TurtleSierpinski ts = new TurtleSierpinski(picAus);
					if (sender.GetType().Name == "PrintDocument")
						{
						ts.Background(Color.White);
						g.TranslateTransform(150, 150);
						}
					else
						ts.Background(Color.Bisque);
					ts.Action(g);

					break;
				case  9:
					TurtleVierBier tv = new TurtleVierBier(picAus);
					if (sender.GetType().Name == "PrintDocument")
						{
						tv.Background(Color.White);
						g.TranslateTransform(150, 150);
						}
					else
						tv.Background(Color.Bisque);
					tv.Action(g);

					break;
				}
		}
	}

	/// <summary>
	/// FarbQuadrate
	/// </summary>
	public class FarbQuadrate : UrGraf {
		private const int		maxBreite = 180;
		private const int		maxHoehe  = 140;

		private Random			rnd = new Random();
		private int				anzahl = 28;

		private SolidBrush		Farbe;
		private int				X0, Y0, XB, YH;

		#region Constructors and Destructors
		public FarbQuadrate(Control Ausgabe) : base(Ausgabe) {
		}
		#endregion
		
		#region Properties
		public int Anzahl {
			set { anzahl = value; }
			get { return anzahl; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Upper bounds of Random.Next are exclusive, so colour parts run 0–254. X0 lies in
		/// 40..Width-181 and the width in 40..179, keeping the right edge inside the control, and
		/// likewise for Y. Width below 220 or Height below 170 makes Next throw.
		/// </summary>
		public override void Action(Graphics Canvas) {
			canvas = Canvas;
			canvas.Clear(background);
			for (int I = 0; I < anzahl; I++) {
				Farbe		= new SolidBrush(Color.FromArgb(rnd.Next(0, 255), rnd.Next(0, 255), rnd.Next(0, 255)));
				X0			= rnd.Next(40, ausgabe.Width  - maxBreite);
				Y0			= rnd.Next(30, ausgabe.Height - maxHoehe);
				XB			= rnd.Next(40, maxBreite		);
				YH			= rnd.Next(32, maxHoehe		);
				canvas.FillRectangle(Farbe, X0, Y0, XB, YH);
				Farbe.Dispose();
				}
		}
		#endregion
	}

	/// <summary>
	/// Hilbert
	/// </summary>
	public class Hilbert : UrGraf {
		private int				tiefe;
		private int				breite;
		private float			h;
		private float			X1, Y1;

		#region Constructors and Destructors
		public Hilbert(Control Ausgabe) : base(Ausgabe) {
			tiefe	= 5;
			breite	= ausgabe.Width;
		}
		#endregion
		
		#region Properties
		public int Tiefe {
			set { tiefe = value; }
			get { return tiefe; }
		}
		public int Breite {
			set { breite = value; }
			get { return breite;}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Overlays Hilbert curves of orders 1 to tiefe; the do-while draws order 1 even when tiefe
		/// is 0 or less. Order i steps h = breite/2^i with integer division, and its start moves
		/// h/2 further right and down, keeping every curve centred. With breite 450 in a 500 box,
		/// korrX starts at 225+25 = 250. Order 1 has h 225 and starts at 362.5, reaching back to
		/// 137.5. Order 2 has h 112 and starts at 418.5.
		/// </summary>
		public override void Action(Graphics Canvas) {
			canvas = Canvas;
			canvas.Clear(background);
			int		i = 0;
			int		k = 1;
			float	korrX = breite/2 + (ausgabe.Width -breite)/2;
			float	korrY = breite/2 + (ausgabe.Height -breite)/2;
			h = breite;
			do
				{ ++i;
				k *= 2;
				h = breite / k;
				korrX += h/2;
				korrY += h/2;
				X1 = korrX;
				Y1 = korrY;
				procA(i);
				}
			while (i < tiefe);
		}
		/// <summary>
		/// The four procedures are the curve in four orientations and call each other in a fixed
		/// pattern. Each draws three steps of length h between its sub-curves and moves X1/Y1 by
		/// exactly the drawn step, so the next piece starts where the line ended. At order 1 procA
		/// goes left, up and right from the lower-right corner; order 0 draws nothing.
		/// </summary>
		private void procA(int i) {
			if (i == 0) return;
			procD(i-1); canvas.DrawLine(stift, X1, Y1, X1-h, Y1); X1 -= h;
			procA(i-1); canvas.DrawLine(stift, X1, Y1, X1, Y1-h); Y1 -= h;
			procA(i-1); canvas.DrawLine(stift, X1, Y1, X1+h, Y1); X1 += h;
			procB(i-1);
		}
		private void procB(int i) {
			if (i == 0) return;
			procC(i-1); canvas.DrawLine(stift, X1, Y1, X1, Y1+h); Y1 += h;
			procB(i-1); canvas.DrawLine(stift, X1, Y1, X1+h, Y1); X1 += h;
			procB(i-1); canvas.DrawLine(stift, X1, Y1, X1, Y1-h); Y1 -= h;
			procA(i-1);
		}
		private void procC(int i) {
			if (i == 0) return;
			procB(i-1); canvas.DrawLine(stift, X1, Y1, X1+h, Y1); X1 += h;
			procC(i-1); canvas.DrawLine(stift, X1, Y1, X1, Y1+h); Y1 += h;
			procC(i-1); canvas.DrawLine(stift, X1, Y1, X1-h, Y1); X1 -= h;
			procD(i-1);
		}
		private void procD(int i) {
			if (i == 0) return;
			procA(i-1); canvas.DrawLine(stift, X1, Y1, X1, Y1-h); Y1 -= h;
			procD(i-1); canvas.DrawLine(stift, X1, Y1, X1-h, Y1); X1 -= h;
			procD(i-1); canvas.DrawLine(stift, X1, Y1, X1, Y1+h); Y1 += h;
			procC(i-1);
		}
		#endregion
	}

	/// <summary>
	/// Lissajous
	/// </summary>
	public class Lissajous : UrGraf {
		private const float Kante = 36f;
		private const double PI2 = 2 * Math.PI;
		private Random			rnd = new Random();
		private SolidBrush		Farbe;

		#region Constructors and Destructors
		public Lissajous(Control Ausgabe) : base(Ausgabe) {
		}
		#endregion
		
		#region Methods
		public override void Action(Graphics Canvas) {
			canvas = Canvas;
			canvas.Clear(background);
			int A = rnd.Next(1, 3);
			int B = rnd.Next(1, 4);
			float X, Y;
			float amp  = ausgabe.Width  / 2 - Kante;
			float amph = ausgabe.Height / 2 - Kante;
			float korrX= amp  + 18;
			float korrY= amph + 18;
			float ph   = 0.0F;
			float dph  = (float) (PI2 / 400);
			do
				{ Farbe			= new SolidBrush(Color.FromArgb(rnd.Next(0, 255), rnd.Next(0, 255), rnd.Next(0, 255)));
				X				= (float) (Math.Sin(ph * A) * amp  + korrX);
				Y				= (float) (Math.Cos(ph * B) * amph + korrY);
				canvas.FillRectangle(Farbe, X, Y, Kante, Kante);
				Farbe.Dispose();
				ph				= ph + dph;
				}
			while (ph <= PI2);
		}
		#endregion
	}

	/// <summary>
	/// Pythagoras
	/// </summary>
	public class Pythagoras : UrGraf {
		private float			breite;
		private float			kante;
		private float			tanPi;

		#region Constructors and Destructors
		public Pythagoras(Control Ausgabe) : base(Ausgabe) {
			breite = ausgabe.Width;
			// First square's side: 500/6.25 = 80 for a 500-wide control.
			kante  = breite / 6.25f;
			tanPi = 1.0f;
		}
		#endregion
		
		#region Properties
		public float TanPi {
			set { tanPi = value; }
			get { return tanPi; }
		}
		#endregion

		#region Methods
		public override void Action(Graphics Canvas) {
			canvas = Canvas;
			canvas.Clear(background);
			// Base segment is centred horizontally at four fifths of the width, e.g. from
			// (210,400) to (290,400).
			paintTree(canvas, breite/2 - kante/2, breite / 5*4, breite/2 + kante/2, breite / 5*4);
		}
		/// <summary>
		/// Draws the square on segment (x1,y1)-(x2,y2) by turning the segment vector a quarter
		/// turn; for (210,400)-(290,400) the far corners are (210,320) and (290,320), upward on
		/// screen. An apex then sits above the middle of the far side at half the side times tanPi,
		/// here (250,280), and each triangle leg gets its own square. Recursion stops once the
		/// squared side is 2 or less, about 1.4 pixels.
		/// </summary>
		private void paintTree(Graphics g, float x1, float y1, float x2, float y2) {
			// ---- Following section looks complicated, but drawing a tree
			// ---- is easier than it looks
			float dx = x2 - x1;
			float dy = y1 - y2;
			float	x3 = x1 - dy,
			y3 = y1 - dx,
			x4 = x2 - dy,
			y4 = y2 - dx;

			g.DrawLines(stift, new PointF[] {new PointF(x1, y1), new PointF(x2, y2), new PointF(x4, y4), new PointF(x3, y3), new PointF(x1, y1)});
			if (dx*dx + dy*dy > 2)
				{
				// A child side is √(1+tanPi²)/2 of its parent, e.g. 80 → 56.6 at tanPi 1; sides
				// only shrink, and so reach the stop test, while tanPi stays below √3.
				float	x5 = (x3 + x4) / 2 - dy / 2 * tanPi,
						y5 = (y3 + y4) / 2 - dx / 2 * tanPi;
				paintTree(g, x3, y3, x5, y5);
				paintTree(g, x5, y5, x4, y4);
				}
		}
		#endregion
	}

	/// <summary>
	/// Sierpinski
	/// </summary>
	public class Sierpinski : UrGraf {
		private int				tiefe;
		private int				breite;
		/// <summary>
		/// Shifts the figure so a breite-wide area is centred in the control; only the constructor
		/// and the Breite setter recompute it, and it can be negative.
		/// </summary>
		private float			korr;
		private float			H;
		private float			X0, Y0, X1, Y1;

		#region Constructors and Destructors
		public Sierpinski(Control picAus) : base (picAus) {
			tiefe	= 5;
			breite	= 384;
			korr	= (ausgabe.Width - breite)/2;
		}
		#endregion
		
		#region Properties
		public int Tiefe {
			set { tiefe = value; }
			get { return tiefe; }
		}
		public int Breite {
			set { breite = value; korr = (ausgabe.Width - breite)/2;}
			get { return breite;}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Overlays Sierpinski curves of orders 1 to tiefe; with tiefe 0 or less only the clear
		/// happens. H starts at breite/4 (integer division) and halves per order. The start moves
		/// left by the old H and down by the new one. With breite 640 and korr -70, H is 160 and
		/// the start is (250,410); order 1 uses H 80 and starts at (90,490).
		/// </summary>
		public override void Action(Graphics Canvas) {
			canvas = Canvas;
			canvas.Clear(background);
			H  = breite/4;
			X0 = H * 2 + korr;
			Y0 = H * 3 + korr;
			for (int i = 1; i <= tiefe; ++i)
				{
				X0 -=  H;
				H  /=  2.0f;
				Y0 +=  H;
				X1 = X0;
				Y1 = Y0;

				// Four diagonal H steps, up-right, up-left, down-left and down-right, join the
				// four sub-curves at the corners.
				subA(i);
				canvas.DrawLine(stift, X1, Y1, X1 + H, Y1-H); X1 += H; Y1 -= H;
				subB(i);
				canvas.DrawLine(stift, X1, Y1, X1 - H, Y1-H); X1 -= H; Y1 -= H;
				subC(i);
				canvas.DrawLine(stift, X1, Y1, X1 - H, Y1+H); X1 -= H; Y1 += H;
				subD(i);
				canvas.DrawLine(stift, X1, Y1, X1 + H, Y1+H);
				}
		}
		/// <summary>
		/// Each sub procedure draws one side in its own orientation. Between recursive calls it
		/// draws three connecting steps, diagonals of H and a straight step of 2H, and moves X1/Y1
		/// exactly as drawn. Below order 1 it draws nothing.
		/// </summary>
		private void subA(int i) {
			if (i < 1)
				return;
			subA(i-1); canvas.DrawLine(stift, X1, Y1, X1 + H, Y1-H); X1 += H;     Y1 -= H;
			subB(i-1); canvas.DrawLine(stift, X1, Y1, X1 + 2*H, Y1);  X1 += 2*H;
			subD(i-1); canvas.DrawLine(stift, X1, Y1, X1 + H, Y1+H);  X1 += H;     Y1 += H;
			subA(i-1);
		}
		private void subB(int i) {
			if (i < 1)
				return;
			subB(i-1); canvas.DrawLine(stift, X1, Y1, X1 - H, Y1-H);  X1 -= H;     Y1 -= H;
			subC(i-1); canvas.DrawLine(stift, X1, Y1, X1, Y1-2*H);    Y1 -= 2*H;
			subA(i-1); canvas.DrawLine(stift, X1, Y1, X1 + H, Y1-H);  X1 += H;     Y1 -= H;
			subB(i-1);
		}
		private void subC(int i) {
			if (i < 1)
				return;
			subC(i-1); canvas.DrawLine(stift, X1, Y1, X1 - H, Y1+H);  X1 -= H;     Y1 += H;
			subD(i-1); canvas.DrawLine(stift, X1, Y1, X1 - 2*H, Y1);  X1 -= 2*H;
			subB(i-1); canvas.DrawLine(stift, X1, Y1, X1 - H, Y1-H);  X1 -= H;     Y1 -= H;
			subC(i-1);
		}
		private void subD(int i) {
			if (i < 1)
				return;
			subD(i-1); canvas.DrawLine(stift, X1, Y1, X1 + H, Y1+H);  X1 += H;     Y1 += H;
			subA(i-1); canvas.DrawLine(stift, X1, Y1, X1, Y1+2*H);    Y1 += 2*H;
			subC(i-1); canvas.DrawLine(stift, X1, Y1, X1 - H, Y1+H);  X1 -= H;     Y1 += H;
			subD(i-1);
		}
		#endregion
	}

	/// <summary>
	/// TurtleDemo
	/// Ein Quadrat (Logo) mit einigen Winkeln.
	/// </summary>
	public class TurtleDemo : Turtle {
		#region Constructors and Destructors
		public TurtleDemo(Control Ausgabe) : base(Ausgabe) {
		}
		#endregion

		#region Methods
		/// <summary>
		/// Bild resets the pen to up, so StiftAb must follow it. SetXY runs with the pen down and
		/// draws a line from where the nested figures end to (-100,-100).
		/// </summary>
		public void Action(Graphics Canvas) {
			Bild(Canvas);
			StiftAb();
			Schachtelei(4);
			SetXY(-100,-100);
			Figur4();
		}
		/// <summary>
		/// Figur turns right 7 × 90 = 630°, so two figures add 1260°, three full turns plus 180.
		/// With the left 90 each level nets +90°, and four levels return the heading to its start,
		/// as Figur4's 2520° (seven turns) does.
		/// </summary>
		private void Schachtelei(int N) {
			if (N < 1)
				return;
			Figur();
			Figur();
			Links(90);
			Schachtelei(N - 1);
		}
		private void Figur4() {
			for (int i = 0; i < 4; ++i)
				Figur();
		}
		private void Figur() {
			Vorwaerts(40);
			Rechts(90);
			Vorwaerts(40);
			Rechts(90);
			Vorwaerts(20);
			Rechts(90);
			Vorwaerts(20);
			Rechts(90);
			Vorwaerts(40);
			Rechts(90);
			Vorwaerts(10);
			Rechts(90);
			Vorwaerts(10);
			Rechts(90);
			Vorwaerts(20);
		}
		#endregion
	}

	/// <summary>
	/// TurtleRose
	/// Eine Rose
	/// </summary>
	public class TurtleRose : Turtle {
		#region Constructors and Destructors
		public TurtleRose(Control Ausgabe) : base(Ausgabe) {
		}
		#endregion

		#region Methods
		public void Action(Graphics Canvas) {
			Bild(Canvas);
			// The scale is prepended to Bild's centring translation, so turtle units are doubled
			// around the control's centre: Forward(35) covers 70 pixels.
			Canvas.ScaleTransform(2,2);
			StiftAb();
			PenColor(Color.Purple);
			Rose();
		}
		/// <summary>
		/// Draws a V of two 10-unit strokes at -45° and +45° and returns to the same position and
		/// heading, which Zweig relies on.
		/// </summary>
		private void Vau() {
			Left(45);
			Forward(10);
			Back(10);
			Right(90);
			Forward(10);
			Back(10);
			Links(45);
		}
		/// <summary>
		/// Goes 40 forward with two Vs on the way and backs 40, ending where it began.
		/// </summary>
		private void Zweig() {
			Forward(15);
			Vau();
			Forward(15);
			Vau();
			Forward(10);
			Back(40);
		}
		/// <summary>
		/// Seven branches fan from -60° to +60° in 20° steps; the final Left(60) cancels the net
		/// +60° so the heading is restored.
		/// </summary>
		private void Busch() {
			Left(60);
			for (int i = 0; i < 6; ++i)
				{
				Zweig();
				Right(20);
				}
			Zweig();
			Left(60);
		}
		private void Baum() {
			Forward(35);
			Busch();
			Back(35);
		}
		/// <summary>
		/// Six trees 60° apart make a full turn. A 30° offset and a drawn 60-unit stem then place
		/// six bushes on a circle of radius 60 between the trees; each round backs to the centre,
		/// turns 60 and moves out again. Home returns to the centre without drawing and AufKurs(0)
		/// resets the heading.
		/// </summary>
		private void Rose() {
			for (int i = 0; i < 6; ++i)
				{
				Baum();
				Right(60);
				}
			Rechts(30);
			Forward(60);
			for (int i = 0; i < 6; ++i)
				{
				Busch();
				Back(60);
				Right(60);
				Forward(60);
				}
			Home();
			AufKurs(0);
		}
		#endregion
	}
}
