/*
 * Draws a four by four grid of cells, each holding nine nested squares whose inner squares drift
 * by one shared random offset. Each recursive step undoes its own move, so the turtle ends where
 * it started.
 */
using System.Drawing;
using System.Windows.Forms;
using System;

namespace DivGraph{
	public class TurtleVierBier: Turtle {
		private float Kante;
		private float Delta;
		private float ZufX;
		private float ZufY;
		private int anzQ;
		private int anzS;

		public TurtleVierBier (Control Ausgabe): base (Ausgabe){}

		public void Action (Graphics Canvas){
		// zentrales Unterprogramm: erstellt die Grafik

			Kante = 100;
			anzQ  = 9;
			anzS  = 4;
			// With Kante 100 and anzQ 9, sides shrink by about 11.1, from 100 down to about 11.1.
			Delta = Kante/anzQ;
			Draw(Canvas);

			AufXY(-200,-200);
			StarteZufall();
			// Drawn once, so every nested square in every cell shifts the same way.
			this.ZufY = Zufallszahl(5);
			this.ZufX = Zufallszahl(5);

			SerieX(anzS);
			return;
		} // end of Action

		private void Quadrat(float Kante){
			StiftAb();
			for(int a=0; a<4; a++){
				Vorwaerts(Kante);
				Rechts(90);
			}
			StiftHoch();
			return;
		}

		// Recursive procedure
		private void Schachtel(float Kante, int anzQ){
			if (anzQ==0){
				return;
			}
			Quadrat(Kante);
			AufXY(XKo()+Delta/2-ZufX,YKo()+Delta/2-ZufY);
			Schachtel(Kante-Delta,anzQ-1);
			// Reverses the move above exactly so SerieY's step starts from the cell corner.
			AufXY(XKo()-Delta/2+ZufX,YKo()-Delta/2+ZufY);
			return;
		}

		private void SerieX(int anzSX){
			if (anzSX==0){
				return;
			}
			SerieY(anzS);
			AufX(XKo()+Kante);
			SerieX(anzSX-1);
			// Undoing the column step keeps each caller's position intact.
			AufX(XKo()-Kante);
			return;
		}

		private void SerieY(int anzSY){
			if (anzSY==0){
				return;
			}
			Schachtel(Kante,anzQ);
			AufY(YKo()+Kante);
			SerieY(anzSY-1);
			AufY(YKo()-Kante);
			return;
		}

	}

}
