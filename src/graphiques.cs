/*
 * Builds line charts into an in-memory bitmap from semicolon-separated number strings. Callers
 * first supply data: graphb and graphmag store one brightness series and one magnitude series,
 * graphmagall appends any number of magnitude series with one or two captions each, and
 * legendegraph sets the title. graph then draws the brightness and magnitude charts stacked, while
 * graphall lays the appended series side by side over one or two rows. Both create the bitmap and
 * Graphics fields that tracegraph draws each chart into. GetGraph returns the bitmap afterwards,
 * and erase disposes the Graphics, so erase needs a prior graph or graphall call.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Linq;

namespace PostUFOc
{
    class graphiques
    {
        /// <summary>
        /// Single magnitude series, parsed by graphmag and drawn by graph(); graphall uses its own
        /// local array of the same name instead.
        /// </summary>
        private double[] mag = new double[0];   // magnitude
        /// <summary>
        /// Raw semicolon-separated strings appended by graphmagall, one per series; magleg and
        /// magleg2 hold the first and second captions at the same index.
        /// </summary>
        private string[] magall = new string[0];    // magnitude
        private string[] magleg = new string[0];    // magnitude
        private string[] magleg2 = new string[0];    // magnitude
        private double[] b = new double[0];     // brillance  hdg
        /// <summary>
        /// Number of series stored; graphmagall keeps magall, magleg and magleg2 exactly this long.
        /// </summary>
        private int idtab = 0;
        /// <summary>
        /// Bitmap width and height, recomputed by graph() and graphall() before each creates the
        /// bitmap.
        /// </summary>
        int X;
        int Y;
        /// <summary>
        /// The starting values let the first series parsed by graphall replace them. After that
        /// graphall only widens them, and tracegraph reads them when Ycom is set.
        /// </summary>
        double smaxi = -40.0;
        double smini = 65000.0;
        bool fl_b = false;
        bool fl_mag = false;
        bool Ycom = false;
        string Hlegende;        // Legende horizontale
        Bitmap graphique;
        Graphics formGraphics;
        NumberFormatInfo nfi = NumberFormatInfo.CurrentInfo;

        public void graph()
        {
            int xg = 50;
            int yg = 90;
            int xd = 50;
            int xf = 50;
            int largeurgraph = 14;
            int hauteurgraph = 200;

            // The width is 14 pixels per value of the longer series plus the two margins, so both
            // charts fit in it.
            X = xd + Math.Max(b.Length, mag.Length) * largeurgraph + xf;
            // A height of 650 leaves a 90-pixel band for the title, two 200-pixel plot areas, and
            // room for axis labels and captions below each.
            Y = yg + hauteurgraph * 2 + 160;
            graphique = new Bitmap(X, Y, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            formGraphics = Graphics.FromImage(graphique);
            formGraphics.Clear(SystemColors.Control);
            Font Arialfont = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Point);
            SolidBrush aBrush = new SolidBrush(Color.Black);
            StringFormat myformatf = new StringFormat();

            formGraphics.DrawString(Hlegende, Arialfont, aBrush, xg, 18, myformatf);

            // Each chart is drawn only if its setter ran. Brightness uses an upward scale (ml
            // false); the magnitude chart, 290 pixels lower, uses an inverted one.
            if (fl_b)
            {
                tracegraph(xg, yg, b, "Brillance maximum", "",false);
            }
            if (fl_mag)
            {
                tracegraph(xg, yg + hauteurgraph + 90, mag, "Magnitude", "",true);
            }
        }
        public void graphall()
        {
            int xg = 50;
            int yg = 85;
            int xd = 50;
            int xf = 50;
            double mini, maxi;
            int hauteurgraph = 200;
            int largeurgraph = 14;
            char sep = ';';
            bool fl_comp = false;
            int nbv;
            double[] mag = new double[0];
            int[] llegende = new int[idtab];
            int lregle = 0;
            int j;
            int l;
            int p;
            int pg;

            // Determination du Max et du Min de chaque varaible
            for (int i = 0; i < idtab; i++)
            {
                string[] st = magall[i].Split(sep);
                for (j = 0; j < st.Length; j++)
                {
                    st[j] = st[j].Replace(",", nfi.NumberDecimalSeparator).Replace(".", nfi.NumberDecimalSeparator);
                    nbv = st.Length;
                    Array.Resize(ref mag, nbv);
                    mag[j] = Convert.ToDouble(st[j]);
                }
                mini = mintableau(mag);
                maxi = maxtableau(mag);
                if (mini < smini)
                {
                    smini = mini;
                }
                if (maxi > smaxi)
                {
                    smaxi = maxi;
                }
                nbv = st.Length;     // nb de valeur max 
                llegende[i] = nbv * largeurgraph + 100;
                lregle += nbv * largeurgraph + 100;
            }
            X = xd + lregle / 2 + 100;
            int lsup = 0;
            l = 0;
            lregle = 0;
            p = 0;
            // Splits the slots into two rows to size the bitmap. While the front row (lregle,
            // filled from index 0 up) is not wider than the back row (lsup, filled from the last
            // index down), the next front slot is added; otherwise the next back slot is. For
            // three 10-value series of width 240 each: front 240, back 240, front 480, so X = 480
            // + 50 = 530.
            pg = idtab - 1;
            while (p + l < idtab)       // Calcul de la largeur du graphique
            {
                if (lregle > lsup)
                {
                    lsup += llegende[pg];
                    pg--;
                    p++;
                }
                else
                {
                    lregle += llegende[l];
                    l++;
                }
            }
            if (lregle > lsup)
            {
                X = lregle + xd;
            }
            else
            {
                X = lsup + xd;
            }
            Y = hauteurgraph * 2 + 250;
            // If creating the bitmap throws, nothing is drawn and graphique keeps its earlier
            // value.
            try
            {
                graphique = new Bitmap(X, Y, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                formGraphics = Graphics.FromImage(graphique);
            }
            catch
            {
                return;
            }
            formGraphics.Clear(SystemColors.Control);
            Font Arialfont = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Point);
            SolidBrush aBrush = new SolidBrush(Color.Black);
            StringFormat myformatf = new StringFormat();

            formGraphics.DrawString(Hlegende, Arialfont, aBrush, xg, 18, myformatf);


            // The second pass parses each series again and draws it. Continuing the 530-wide
            // example, series 0 fits at x 50 (50 + 140 + 50 < 530) and xg moves to 290. Series 1
            // fits (480 < 530) and xg moves to 530. Series 2 no longer fits, so it and every later
            // series go to the second row at x 50, y 375.
            for (int i = 0; i < idtab; i++)
            {
                string[] st = magall[i].Split(sep);
                nbv = st.Length;
                Array.Resize(ref mag, nbv);
                for (int j1 = 0; j1 < nbv; j1++)
                {
                    st[j1] = st[j1].Replace(",", nfi.NumberDecimalSeparator).Replace(".", nfi.NumberDecimalSeparator);
                    mag[j1] = Convert.ToDouble(st[j1]);
                }
                // Once fl_comp is set, yg keeps the second-row value set below, because the branch
                // that resets it to 85 is no longer reached.
                if (fl_comp)
                {
                    // tracegraph returns false for a flat series without drawing it, so x does not
                    // advance and the next series takes that slot.
                    if (tracegraph(xf, yg, mag, magleg[i], magleg2[i],true))
                    {
                        xf += nbv * largeurgraph + 100;
                    }
                }
                else       // Graph sur une ou deux lignes
                {
                    yg = 85;
                    if (xg + nbv * largeurgraph + 50 < X)
                    {
                        if (tracegraph(xg, yg, mag, magleg[i], magleg2[i],true))
                        {
                            xg += nbv * largeurgraph + 100;
                        }
                    }
                    else
                    {
                        fl_comp = true;
                        yg = yg + hauteurgraph + 90;
                        if (tracegraph(xf, yg, mag, magleg[i], magleg2[i], true))
                        {
                            xf += nbv * largeurgraph + 100;
                        }
                    }
                }
            }
        }

        // Permet de décider sur un ou deux graphe sur une ligne
        public void magYcom(bool flagdat)
        {
            // True makes tracegraph scale every chart to smini and smaxi, the extremes graphall
            // gathers over all series, instead of to each series' own min and max.
            Ycom = flagdat;
        }

        /// <summary>
        /// Appends one series and its two captions. leg2 may be null, in which case tracegraph
        /// draws no second caption.
        /// </summary>
        public void graphmagall(string dt, string leg, string leg2)
        {
            fl_mag = true;
            idtab ++;      // Incremente le compteur d'enregistrement
            Array.Resize(ref magall, idtab);
            Array.Resize(ref magleg, idtab);
            Array.Resize(ref magleg2, idtab);
            magall[idtab - 1] = dt;
            magleg[idtab - 1] = leg;
            magleg2[idtab - 1] = leg2;
        }


        /// <summary>
        /// Draws one chart whose axis corner is at (xg, yg + 200). It fills a lavender plot area
        /// nbv * 14 + 14 wide and 228 high, places a numbered tick every 14 pixels along x, and
        /// adds a labelled vertical scale and the curve. With ml true the scale is inverted,
        /// putting the largest value at the bottom. It returns false without drawing when the scale
        /// range is zero, and draws no curve or caption for fewer than two values.
        /// </summary>
        private bool tracegraph (int xg , int yg, double [] tableau, string legende, string legende2,bool ml)
        {
            int hauteurgraph = 200;
            int largeurgraph = 14;
            int pash;
            double h;
            double mi = 0.0;     // Max et Min du tableau
            double ma = 0.0;
            double t2 = 0.0;
            double delta_h = 0.0;       // Delta Vertical d'ajustement des Y

            if (hauteurgraph / maxtableau(tableau) < 1) pash = Convert.ToInt32(hauteurgraph / maxtableau(tableau));
            else pash = 1;

            int cg = xg;      // Largeur du graph en nb de valeurs
            int nbv = tableau.Length;      // Nb de valeurs à graphique
            int nbh = largeurgraph; // Nb d'heures
            int hg = hauteurgraph;     // Hauteur du graph
            int yg2 = yg + hg;        // pt graph Y graphe 200 pt
            SolidBrush aBrush2 = new SolidBrush(Color.LightSkyBlue);
            StringFormat myformatf2 = new StringFormat();

            Pen pcarre = new Pen(Color.Black);
            Pen pcarreclair = new Pen(Color.Gray);
            Pen ligne = new Pen(Color.Red);
            Pen lignev = new Pen(Color.Blue);
            Pen ligneg = new Pen(Color.Green);
            Font Arialfont0 = new Font("Arial", 7, FontStyle.Regular, GraphicsUnit.Point);
            SolidBrush aBrush0 = new SolidBrush(Color.Black);
            StringFormat myformatf0 = new StringFormat();

            Font Arialfont = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point);
            SolidBrush aBrush = new SolidBrush(Color.Black);
            StringFormat myformatf = new StringFormat();

            SolidBrush aBrush3 = new SolidBrush(Color.Lavender);

            // Both branches set 14 pixels per scale step, each step worth delta_h = range / 14;
            // for values 2 to 9, delta_h is 0.5. Without Ycom the range is this series' own; with
            // Ycom it is the shared smini..smaxi.
            if (!Ycom)
            {
                ma = maxtableau(tableau);
                mi = mintableau(tableau);
                t2 = mi;
                h = (ma - mi);
                pash = largeurgraph;
                delta_h = h / largeurgraph;
            }
            else
            {
                t2 = smini;
                mi = t2;
                ma = smaxi;
                h = (smaxi - smini);
                delta_h = h / largeurgraph;
                pash = largeurgraph;
            }
            // This check runs before anything is drawn, because the point formulas below divide by
            // delta_h, which would be zero.
            if (h == 0) return (false);    // Sortie si maxi = mini

            // Trait Horizontal
            formGraphics.DrawLine(pcarre, xg, yg2, xg + nbv * nbh + nbh, yg2);

            // Trait Vertical
            formGraphics.DrawLine(pcarre, xg, yg2, xg, yg2 - hg - largeurgraph - largeurgraph);

            formGraphics.FillRectangle(aBrush3, xg + 1, yg - largeurgraph - largeurgraph, nbv * nbh + nbh, hauteurgraph + largeurgraph + largeurgraph);

            // Tick i sits i * 14 pixels right of the axis, so the first value is one step in from
            // it. Each tick gets a grey gridline and its 1-based index as label.
            for (int i = 1; i < tableau.Length + 1; i++)
            {
                cg += nbh;    // Avance sur l'axe horizontal
                formGraphics.DrawLine(pcarreclair, cg, yg2 - 1, cg, yg2 - hg - largeurgraph - largeurgraph);
                formGraphics.DrawLine(pcarre, cg, yg2, cg, yg2 + 6);
                formGraphics.DrawString(Convert.ToString(i), Arialfont0, aBrush0, cg - 10, yg2 + 8, myformatf0);
            }
            // The first scale line sits 14 pixels above the x axis, the same offset the curve
            // formulas subtract, so the lowest plotted value lines up with it.
            int vg = pash;    // Décalage du curseur de valeur graphique sur l'axe vertical

            if (ml)
            {
                t2 = ma;
                for (double i = ma; i > (mi - delta_h); i = i - delta_h)    // Mag so inverse
                {
                    formGraphics.DrawLine(pcarre, xg, yg2 - vg, xg - 4, yg2 - vg);
                    formGraphics.DrawLine(pcarreclair, xg, yg2 - vg, xg + nbv * nbh + nbh, yg2 - vg);
                    formGraphics.DrawString(t2.ToString("####0.#"), Arialfont0, aBrush0, xg - 37, yg2 - vg - 7, myformatf0);
                    vg += pash;
                    t2 = t2 - delta_h;
                }
            }
            else
            {
                // Makes the same walk upward from mi, where t2 also starts, so labels grow toward
                // the top.
                for (double i = mi; i < (ma + delta_h); i = i + delta_h)    // Calcul les valeurs de l'echelle verticale
                {
                    formGraphics.DrawLine(pcarre, xg, yg2 - vg, xg - 4, yg2 - vg);
                    formGraphics.DrawLine(pcarreclair, xg, yg2 - vg, xg + nbv * nbh + nbh, yg2 - vg);
                    formGraphics.DrawString(t2.ToString("####0.#"), Arialfont0, aBrush0, xg - 32, yg2 - vg - 7, myformatf0);
                    vg += pash;
                    t2 = t2 + delta_h;
                }
            }
           
            Point[] ptsp = new Point[nbv];
            cg = xg;

            // Without Ycom, ma still holds this series' max from above; with Ycom, both bounds
            // come from the shared scale.
            if (!Ycom) mi = tableau.Min();      // Calcul du Min du tableau
            else
            {
                mi = smini;     // Calcul du Min du Graphique
                ma = smaxi;     // Calcul du Max du Graphique
            }

            if (nbv > 1)
            {   
                int hg2;
                if (ml)
                {
                    for (int i = 0; i < nbv; i++)      // Dessine les courbes
                    {
                        cg += nbh;
                        // The value is negated here and not in the caller's array, so graph() can
                        // run again on the same data. With the negation, y = yg2 - (ma - v) * pash
                        // / delta_h - pash. For example, with mi = 2 and ma = 9, h = 7 and delta_h
                        // = 0.5. Then v = 9 lands at yg2 - 14 (bottom) and v = 2 at yg2 - 210
                        // (top), so smaller magnitudes are drawn higher.
                        hg2 = Convert.ToInt32(yg2 - (ma - tableau[i]) * pash / delta_h - pash); // Inverse Mag
                        ptsp[i] = new Point(cg, hg2);      // Constitue les points == Inverser la graphe
                    }
                    // DrawCurve draws a cardinal spline through the points rather than straight
                    // segments.
                    formGraphics.DrawCurve(ligne, ptsp);
                }
                else
                {
                    double[] tabinter = new double[nbv];
                    for (int i = 0; i < nbv; i++)      // Dessine les courbes
                    {
                        cg += nbh;
                        // Uses the same mapping without inversion: y = yg2 - (v - mi) * 14 /
                        // delta_h - 14. The minimum therefore sits 14 pixels above the axis and
                        // the maximum 210 pixels above.
                        hg2 = Convert.ToInt32(yg2 - (tableau[i] - mi) * pash / delta_h - pash);
                        ptsp[i] = new Point(cg, hg2);      // Constitue les points
                    }
                    formGraphics.DrawCurve(ligne, ptsp);
                }

                // Place legende
                Size textsize = TextRenderer.MeasureText(legende, Arialfont);
                // Centres the caption under the plot width (nbv + 1) * 14. For 10 values that is
                // 77 pixels right of xg, minus half the text width.
                int deflegende = (nbv + 1) * nbh / 2 - textsize.Width / 2;
                formGraphics.DrawString(legende, Arialfont, aBrush, xg + deflegende, yg2 + 20, myformatf);
                // A second caption line goes 17 pixels lower, only when legende2 is not null.
                if (legende2 != null)
                {
                    textsize = TextRenderer.MeasureText(legende2, Arialfont);
                    deflegende = (nbv + 1) * nbh / 2 - textsize.Width / 2;
                    formGraphics.DrawString(legende2, Arialfont, aBrush, xg + deflegende, yg2 + 37, myformatf);
                }
            }

            return(true);
        }
        /// <summary>
        /// Returns the bitmap from the last graph or graphall call that created one, or null if
        /// none has.
        /// </summary>
        public Image GetGraph()
        {
            return graphique;
        }

        // Calcule maxtableau
        double maxtableau(double[] tableau)
        {
            // Starting at -65000 means an empty array returns -65000, and values below it are
            // never picked.
            double maxstudy = -65000.0;

            for (int i = 0; i < tableau.Length; i++)
            {
                if (tableau[i] > maxstudy) maxstudy = tableau[i];
            }
            return (maxstudy);
        }

        // Calcule mintableau
        double mintableau(double[] tableau)
        {
            // In the same way, an empty array returns 65560, and values above it are never picked.
            double minstudy = 65560.0;

            for (int i = 0; i < tableau.Length; i++)
            {
                if (tableau[i] < minstudy) minstudy = tableau[i];
            }
            return (minstudy);
        }

        /// <summary>
        /// Replaces the brightness series. The array is resized to the item count, so a shorter
        /// string drops the old trailing values.
        /// </summary>
        public void graphb(string dt)
        {
            fl_b = true;
            char sep = ';';
            dt = dt.Replace(",", nfi.NumberDecimalSeparator).Replace(".", nfi.NumberDecimalSeparator);
            string[] st = dt.Split(sep);
            int nbv = st.Length;        // nb de valeur max 
            Array.Resize(ref b, nbv);
            for (int i = 0; i < nbv; i++)
            {
                b[i] = Convert.ToDouble(st[i]);
            }
        }

        public void legendegraph(string dt)
        {
            Hlegende = dt;
        }

        /// <summary>
        /// Parses the same way as graphb, here for the magnitude series that graph() draws.
        /// </summary>
        public void graphmag(string dt)
        {
            NumberFormatInfo nfi = NumberFormatInfo.CurrentInfo;
            fl_mag = true;
            char sep = ';';
            dt = dt.Replace(",", nfi.NumberDecimalSeparator).Replace(".", nfi.NumberDecimalSeparator);
            string[] st = dt.Split(sep);
            int nbv = st.Length;        // nb de valeur max 
            Array.Resize(ref mag, nbv);
            for (int i = 0; i < nbv; i++)
            {
                mag[i] = Convert.ToDouble(st[i]);
            }
        }
        /// <summary>
        /// Disposes only the Graphics, so the bitmap stays available from GetGraph. Before any
        /// graph or graphall call, formGraphics is still null and this throws.
        /// </summary>
        public void erase()
        {
            formGraphics.Dispose();
        }
    }
}
