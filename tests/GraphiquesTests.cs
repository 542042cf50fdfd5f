using System.Drawing;
using System.Linq;
using Xunit;

namespace PostUFOc.Tests
{
    public class GraphiquesTests
    {
        // Ordonnées des pixels rouges (la courbe) de la colonne x, entre y1 et y2.
        static int[] Rouges(Bitmap image, int x, int y1, int y2)
        {
            return Enumerable.Range(y1, y2 - y1).Where(y => image.GetPixel(x, y).ToArgb() == Color.Red.ToArgb()).ToArray();
        }

        static bool Courbe(Bitmap image, int x1, int x2, int y1, int y2)
        {
            return Enumerable.Range(x1, x2 - x1).Any(x => Rouges(image, x, y1, y2).Length > 0);
        }

        [Fact]
        public void Graph_trace_la_brillance_en_haut_et_la_magnitude_en_bas()
        {
            graphiques g = new graphiques();
            g.legendegraph("Meteore 1");
            g.graphb("10;40;25;80;60");
            g.graphmag("2;-1;0,5;-3;1.5");
            // Un redessin trace les mêmes courbes : on vérifie le second tracé.
            g.graph();
            g.graph();
            Bitmap image = (Bitmap)g.GetGraph();
            g.erase();

            Assert.Equal(new Size(50 + 5 * 14 + 50, 650), image.Size);
            // Brillance : la plus forte (80, 4e valeur) en haut de la bande 80..276.
            Assert.InRange(Rouges(image, 50 + 4 * 14, 62, 291).Min(), 290 - 210 - 1, 290 - 210 + 1);
            Assert.InRange(Rouges(image, 50 + 1 * 14, 62, 291).Max(), 290 - 14 - 1, 290 - 14 + 1);
            // Magnitude : la plus petite (-3) en haut, la plus grande (2) en bas.
            Assert.InRange(Rouges(image, 50 + 4 * 14, 352, 581).Min(), 580 - 210 - 1, 580 - 210 + 1);
            Assert.InRange(Rouges(image, 50 + 1 * 14, 352, 581).Max(), 580 - 14 - 1, 580 - 14 + 1);
        }

        [Fact]
        public void Une_serie_plate_ne_trace_pas_de_courbe()
        {
            graphiques g = new graphiques();
            g.graphb("5;5;5");
            g.graphmag("1;2;3;4;5;6;7;8");
            g.graph();
            Bitmap image = (Bitmap)g.GetGraph();
            Assert.False(Courbe(image, 0, image.Width, 0, 300));
            // La largeur suit la plus longue des deux séries : la magnitude va jusqu'à sa 8e valeur.
            Assert.Equal(50 + 8 * 14 + 50, image.Width);
            Assert.True(Courbe(image, 50 + 8 * 14 - 2, 50 + 8 * 14 + 1, 352, 581));
        }

        [Fact]
        public void Graphall_met_les_courbes_cote_a_cote_sur_une_echelle_commune()
        {
            graphiques g = new graphiques();
            g.graphmagall("1;0;2;3;1.5", "Meteore 1", "Camera 1");
            g.graphmagall("1;-1;4;2", "Meteore 1", "Camera 2");
            g.graphmagall("2;2.5;0.5;1;3;-2", "Meteore 1", "Camera 3");
            g.magYcom(true);
            g.graphall();
            Bitmap image = (Bitmap)g.GetGraph();

            // Largeurs 170, 156 et 184 : les deux premières en haut, la troisième en dessous.
            Assert.Equal(new Size(170 + 156 + 50, 650), image.Size);
            Assert.True(Courbe(image, 50, 50 + 6 * 14, 57, 286));
            Assert.True(Courbe(image, 220, 220 + 5 * 14, 57, 286));
            Assert.True(Courbe(image, 50, 50 + 7 * 14, 347, 576));
            Assert.False(Courbe(image, 220, image.Width, 347, 576));
            // Echelle commune -2..4 : la magnitude 1 est à la même hauteur dans les deux premiers.
            Assert.InRange(Rouges(image, 50 + 14, 57, 286).Max(), 285 - 98 - 14 - 1, 285 - 98 - 14 + 1);
            Assert.InRange(Rouges(image, 220 + 14, 57, 286).Max(), 285 - 98 - 14 - 1, 285 - 98 - 14 + 1);
        }
    }
}
