/*
 * Runs the library end to end as a console program and writes every output file into the program's
 * base directory. The settings are saved and then read back by a second instance, so the printed
 * values come from disk. An old-layout observer file is rewritten in the current format, and two
 * graphs are drawn, exported as PNG and erased.
 */
using System;
using System.Drawing.Imaging;
using System.IO;

namespace PostUFOc.Exemple
{
    // Fait la part de la fenêtre principale : chaque classe de la bibliothèque est utilisée une fois,
    // et tout ce qui est écrit va dans le dossier du programme.
    class Program
    {
        static void Main()
        {
            // This one directory is both Urep for the settings and the folder for the observer
            // files and PNGs, so the program needs write access there.
            string rep = AppDomain.CurrentDomain.BaseDirectory;

            // Réglages du système : version.txt, puis system.xml
            version systeme = new version { Urep = rep };
            // If version.txt is absent, VersionTests shows that Cversion stays null, so the next
            // line prints an empty version.
            systeme.chargesystem();
            Console.WriteLine("Version : " + systeme.Cversion);
            systeme.UX = 10; systeme.UY = 20; systeme.ULarge = 800; systeme.UHeight = 600;
            systeme.NUX = 0; systeme.NUY = 0; systeme.NULarge = 1920; systeme.NUHeight = 1080;
            systeme.Uimage = "viewer"; systeme.Uvideo = "player";
            systeme.sauver();
            version relu = new version { Urep = rep };
            relu.charger();
            Console.WriteLine("Fenêtre : {0},{1} {2}x{3} ; écran : {4},{5} {6}x{7} ; programmes : {8}, {9}",
                relu.UX, relu.UY, relu.ULarge, relu.UHeight, relu.NUX, relu.NUY, relu.NULarge, relu.NUHeight, relu.Uimage, relu.Uvideo);

            // Observateur : fichier à l'ancienne présentation, puis enregistrement au nouveau format
            observateur obs = new observateur { BFilename = Path.Combine(rep, "observer.xml") };
            // BFilename must be set before loading. The test suite shows that Charger_anc keeps
            // the current Bvideo and that a later Sauver then shows no confirmation box.
            obs.Charger_anc();
            Console.WriteLine("Station 1 : {0} ({1}, {2}, {3} m), {4}", obs.Blocalite1, obs.Blatitude1, obs.Blongitude1, obs.Baltitude1, obs.Bcam1);
            Console.WriteLine("Mail : {0} ; codes : {1}, {2}, {3}, {4}", obs.Bmail, obs.Bacces1, obs.Bacces2, obs.Bacces3, obs.Bacces4);
            obs.Bvideo = "videos";
            // Changing the name before Sauver leaves the old-layout file as it was.
            obs.BFilename = Path.Combine(rep, "observer_nouveau.xml");
            obs.Sauver();
            observateur obsrelu = new observateur { BFilename = obs.BFilename };
            obsrelu.Charger();
            Console.WriteLine("Relu : vidéo {0}, code 1 {1}", obsrelu.Bvideo, obsrelu.Bacces1);

            // Graphique d'une détection : brillance et magnitude
            graphiques detection = new graphiques();
            detection.legendegraph("Météore 02:14:07");
            detection.graphb("12;35;80;140;190;160;95;40;18");
            detection.graphmag("1.8;0.9;-0.2;-1.1;-1.9;-1.4;-0.4;0.6;1.5");
            // The legend and the series must be set before graph(). GetGraph is read after
            // drawing, and erase comes only after the PNG is saved.
            detection.graph();
            detection.GetGraph().Save(Path.Combine(rep, "detection.png"), ImageFormat.Png);
            detection.erase();

            // Comparaison de trois stations sur une échelle commune
            graphiques comparaison = new graphiques();
            comparaison.legendegraph("Comparaison des magnitudes");
            comparaison.graphmagall("1.5;0.4;-0.8;-1.6;-0.9;0.3;1.2", "Paris", "Camera 1");
            comparaison.graphmagall("2.1;1.2;0.1;-0.7;0.2;1.4", "Lyon", "Camera 2");
            comparaison.graphmagall("1.9;0.8;-0.3;-1.2;-1.8;-0.6;0.5;1.7", "Nice", "Camera 3");
            // Calling magYcom(true) before graphall puts the three accumulated series on one
            // magnitude scale, as GraphiquesTests checks with a shared range of -2 to 4.
            comparaison.magYcom(true);
            comparaison.graphall();
            comparaison.GetGraph().Save(Path.Combine(rep, "comparaison.png"), ImageFormat.Png);
            comparaison.erase();
            Console.WriteLine("Graphiques : " + Path.Combine(rep, "detection.png") + ", " + Path.Combine(rep, "comparaison.png"));
        }
    }
}
