using System.Drawing;
using System.Windows.Forms;

namespace DivGraph{
	public class TurtleZigZag: Turtle {
		private float Delta;
		private float Breite=300;
		private float Hoehe=300;
		private int	  anzZ=13;
		private float YBasis=-150;

		public TurtleZigZag (Control Ausgabe): base (Ausgabe){}

		public void Action (Graphics Canvas){
		// zentrales Unterprogramm: erstellt die Grafik
			//Bemerkung: in "anzZ" soll die Anzahl Mal Linien sein!
			Delta = Hoehe/(anzZ-1);
			Draw(Canvas);
		// Zeichnung <- Turtle + Graph
			PenUp();
			SetXY(-150,YBasis);
			ZigZag(anzZ,anzZ);
		} // end of Action

		// Recursive procedure
		private void ZigZag(int anzL,int anzR){
			if (anzL==0){
				return;
			}
			SetY(YBasis+(anzL-1)*Delta);
			StrichBuendel(anzR,YCor());
			ZigZag(anzL-1,anzR);
		}

		private void StrichBuendel(int anzR,float Yact){
			if (anzR==0){
				return;
			}
			PenDown();
			// Each line runs from the left point to a right point, then the pen returns up, giving
			// anzR lines per left point.
			SetXY(XCor()+Breite,YBasis+(anzR-1)*Delta);
			PenUp();
			SetXY(XCor()-Breite,Yact);
			StrichBuendel(anzR-1,Yact);

		}
	}
}
