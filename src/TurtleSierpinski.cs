using System.Drawing;
using System.Windows.Forms;

namespace DivGraph{
	public class TurtleSierpinski: Turtle {
		private int N;
		private float H0;
		private float H;
		private float X0;
		private float Y0;

		public TurtleSierpinski (Control Ausgabe): base (Ausgabe){}

		public void Action (Graphics Canvas){
		// zentrales Unterprogramm: erstellt die Grafik
			// Parameter
			N  = 4;
			H0 = 384 ;
			// H starts at a quarter of H0 and is halved at the start of every SieRunde level, so
			// level i steps by H0/2^(i+2), e.g. 384 gives 48, 24, 12, 6 for N = 4.
			H  = H0/4;
			X0 = 0;
			Y0 = 100;
			Bild (Canvas);
			StiftHoch();
			SieRunde(1);
			return;
		} // end of Action

		// Recursive procedure
		private void SieRunde(int i){
		//Bemerkung: auf Anfangswerte Koordinaten für Unterprozesse (somit "X0", "Y0")
			if (i>N){
				return;
			}
			// X0, Y0 and H carry over between levels, so each deeper level starts H left and half
			// the new H lower than the previous start.
			X0-=H;
			H/=2;
			Y0+=H;
			PenUp();
			AufXY(X0,Y0);
			StiftAb();
			// The four Sub calls plus the diagonal moves between them close one loop; the last
			// move returns the turtle to the loop's start.
			SubA(i);
			AufXY(XKo()+H,YKo()-H);
			SubB(i);
			AufXY(XKo()-H,YKo()-H);
			SubC(i);
			AufXY(XKo()-H,YKo()+H);
			SubD(i);
			AufXY(XKo()+H,YKo()+H);
			SieRunde(i+1);
			return;
		}

		// Prozedur SubA,B,C,D
		//SubA --- (innere Ecke oben rechts) Symmetrie-Achse: unten rechts-oben links
		private void SubA(int i){
			if (i<1){
				return;
			}
			// Each Sub draws its own part, then the other parts with a straight link of two H or a
			// diagonal of one H between them; all four follow this shape rotated a quarter turn.
			SubA(i-1);
			AufXY(XKo()+H,YKo()-H);
			StiftAb();
			SubB(i-1);
			AufX(XKo()+2*H);
			SubD(i-1);
			AufXY(XKo()+H,YKo()+H);
			SubA(i-1);
			return;
		}

		//SubB --- (innere Ecke oben links) Symmetrie-Achse: oben rechts-unten links
		private void SubB(int i){
			if (i<1){
				return;
			}
			SubB(i-1);
			AufXY(XKo()-H,YKo()-H);
			SubC(i-1);
			AufY(YKo()-2*H);
			SubA(i-1);
			AufXY(XKo()+H,YKo()-H);
			SubB(i-1);
			return;
		}

		//SubC --- (innere Ecke unten links) Symmetrie-Achse: unten links-oben rechts
		private void SubC(int i){
			if (i<1){
				return;
			}
			SubC(i-1);
			AufXY(XKo()-H,YKo()+H);
			SubD(i-1);
			AufX(XKo()-2*H);
			SubB(i-1);
			AufXY(XKo()-H,YKo()-H);
			SubC(i-1);
			return;
		}

		//SubD --- (innere Ecke unten rechts) Symmetrie-Achse: oben links-unten rechts
		private void SubD(int i){
			if (i<1){
				return;
			}
			SubD(i-1);
			AufXY(XKo()+H,YKo()+H);
			SubA(i-1);
			AufY(YKo()+2*H);
			SubC(i-1);
			AufXY(XKo()-H,YKo()+H);
			SubD(i-1);
			return;
		}
	}
}
