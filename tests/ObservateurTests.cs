/*
 * Checks that observateur saves to and loads from XML files, each test using a fresh temporary
 * folder. Boites.Repondre closes every message box and returns its title, so a test can assert
 * exactly which boxes appeared. Sauver must code the access codes and the mail, and Charger must
 * restore them. An old-layout file is made by saving normally and then removing adr_video. Missing
 * or malformed files must raise one Erreur box and leave the fields untouched.
 */
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace PostUFOc.Tests
{
    public class ObservateurTests
    {
        /// <summary>
        /// These are the ten station field names. Each property is named B, then the field, then a
        /// station number from 1 to 4, which gives 40 properties for reflection to reach.
        /// </summary>
        static readonly string[] Champs = { "localite", "latitude", "longitude", "altitude", "lid", "sid", "vx", "cam", "lens", "acces" };

        static void VerifierStations(observateur o)
        {
            // Each of the 40 properties must still hold its own name as Remplir set it, which
            // shows no field was swapped or overwritten.
            for (int n = 1; n <= 4; n++)
                foreach (string champ in Champs)
                    Assert.Equal(champ + n, typeof(observateur).GetProperty("B" + champ + n).GetValue(o));
        }

        static observateur Remplir(string fichier)
        {
            observateur o = new observateur { BFilename = fichier };
            // Les dix champs des stations 1 à 4, chacun avec une valeur propre.
            for (int n = 1; n <= 4; n++)
                foreach (string champ in Champs)
                    typeof(observateur).GetProperty("B" + champ + n).SetValue(o, champ + n);
            o.Bnom = "Nom";
            o.Bmail = "obs@exemple.org";
            o.Bweb = "www.exemple.org";
            o.Bbase = "Base";
            o.Bvideo = "video1";
            return o;
        }

        // Un fichier à l'ancienne présentation : celui de Sauver, sans adr_video.
        static string FichierAncien()
        {
            string fichier = Path.Combine(Boites.Dossier(), "ancien.xml");
            // Sauver is passed as a method group so that its Sauvegarde box gets closed. The saved
            // file is then edited to match the old layout.
            Boites.Repondre(Remplir(fichier).Sauver);
            XmlDocument doc = new XmlDocument();
            doc.Load(fichier);
            doc.DocumentElement.RemoveChild(doc.DocumentElement["adr_video"]);
            doc.Save(fichier);
            return fichier;
        }

        [Fact]
        public void Sauver_code_acces_et_mail_et_Charger_les_rend()
        {
            string fichier = Path.Combine(Boites.Dossier(), "observer.xml");
            observateur o = Remplir(fichier);
            o.Bacces1 = o.Bacces2 = o.Bacces3 = o.Bacces4 = "Code 1234";
            // A plain save shows exactly one box, titled Sauvegarde.
            Assert.Equal(new[] { "Sauvegarde" }, Boites.Repondre(o.Sauver));

            XmlDocument doc = new XmlDocument();
            doc.Load(fichier);
            string[] codes = new[] { "acces1", "acces2", "acces3", "acces4" }.Select(nom => doc.DocumentElement[nom].InnerText).ToArray();
            Assert.DoesNotContain("Code 1234", codes);
            // Four equal clear codes give four distinct coded strings, so the coding depends on
            // the field and not only on the text.
            Assert.Equal(4, codes.Distinct().Count());
            Assert.NotEqual("obs@exemple.org", doc.DocumentElement["mail"].InnerText);
            // The substring 1234 appears nowhere in the file, so digits are shifted too.
            Assert.DoesNotContain("1234", File.ReadAllText(fichier));

            observateur lu = new observateur { BFilename = fichier };
            // A successful Charger opens no box at all.
            Assert.Empty(Boites.Repondre(lu.Charger));
            Assert.Equal(new[] { "Code 1234", "Code 1234", "Code 1234", "Code 1234" }, new[] { lu.Bacces1, lu.Bacces2, lu.Bacces3, lu.Bacces4 });
            Assert.Equal("obs@exemple.org", lu.Bmail);
            Assert.Equal(new[] { "Nom", "www.exemple.org", "Base", "video1" }, new[] { lu.Bnom, lu.Bweb, lu.Bbase, lu.Bvideo });
            Assert.Equal(new[] { "localite1", "altitude2", "cam3", "lens4" }, new[] { lu.Blocalite1, lu.Baltitude2, lu.Bcam3, lu.Blens4 });
        }

        [Fact]
        public void Charger_anc_garde_Bvideo_et_rend_Sauver_muet()
        {
            observateur o = new observateur { BFilename = FichierAncien(), Bvideo = "video2" };
            // Because the old layout has no adr_video, Charger_anc succeeds silently and keeps the
            // Bvideo that was set beforehand.
            Assert.Empty(Boites.Repondre(o.Charger_anc));
            VerifierStations(o);
            Assert.Equal("obs@exemple.org", o.Bmail);
            Assert.Equal("video2", o.Bvideo);

            o.BFilename = Path.Combine(Boites.Dossier(), "nouveau.xml");
            Assert.Empty(Boites.Repondre(o.Sauver));
            observateur lu = new observateur { BFilename = o.BFilename };
            Assert.Empty(Boites.Repondre(lu.Charger));
            Assert.Equal("video2", lu.Bvideo);
        }

        [Fact]
        public void Charger_sur_l_ancien_fichier_lit_le_reste_puis_signale_l_erreur()
        {
            observateur o = new observateur { BFilename = FichierAncien(), Bvideo = "video2" };
            // On the old layout, Charger still reads the stations and the base, then shows Erreur
            // and leaves Bvideo unchanged.
            Assert.Equal(new[] { "Erreur" }, Boites.Repondre(o.Charger));
            VerifierStations(o);
            Assert.Equal("Base", o.Bbase);
            Assert.Equal("video2", o.Bvideo);
        }

        [Fact]
        public void Fichier_absent_ou_illisible_signale_l_erreur_sans_toucher_aux_champs()
        {
            string dossier = Boites.Dossier();
            string illisible = Path.Combine(dossier, "illisible.xml");
            // The root element is never closed, so the file cannot be parsed even though its first
            // element looks valid.
            File.WriteAllText(illisible, "<item><localite1>Ailleurs</localite1>");
            foreach (string fichier in new[] { Path.Combine(dossier, "absent.xml"), illisible })
            {
                observateur o = Remplir(fichier);
                // Both loaders report a single Erreur box, both for a missing file and for a
                // malformed one, and the filled fields survive.
                Assert.Equal(new[] { "Erreur" }, Boites.Repondre(o.Charger));
                Assert.Equal(new[] { "Erreur" }, Boites.Repondre(o.Charger_anc));
                VerifierStations(o);
                Assert.Equal("Nom", o.Bnom);
            }

            observateur sansDossier = Remplir(Path.Combine(dossier, "absent", "observer.xml"));
            // Saving into a folder that does not exist shows Erreur instead of throwing.
            Assert.Equal(new[] { "Erreur" }, Boites.Repondre(sansDossier.Sauver));
        }
    }
}
