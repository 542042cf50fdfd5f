/*
 * Checks that version saves its window, screen and program settings under Urep and that a new
 * instance reads them back. It also checks that chargesystem keeps only the first line of
 * version.txt.
 */
using System;
using System.IO;
using Xunit;

namespace PostUFOc.Tests
{
    public class VersionTests
    {
        [Fact]
        public void Sauver_puis_charger_rend_les_onze_valeurs()
        {
            string dossier = Boites.Dossier();
            version v = new version { Urep = dossier, UX = 10, UY = 20, ULarge = 800, UHeight = 600, NUX = 1, NUY = 2, NULarge = 1920, NUHeight = 1080, Uimage = "image.exe", Uvideo = "video.exe" };
            // Neither sauver nor charger opens a message box on success.
            Assert.Empty(Boites.Repondre(v.sauver));

            version lu = new version { Urep = dossier };
            Assert.Empty(Boites.Repondre(lu.charger));
            Assert.Equal(dossier, lu.Urep);
            Assert.Equal(new[] { 10, 20, 800, 600, 1, 2, 1920, 1080 }, new[] { lu.UX, lu.UY, lu.ULarge, lu.UHeight, lu.NUX, lu.NUY, lu.NULarge, lu.NUHeight });
            Assert.Equal("image.exe", lu.Uimage);
            Assert.Equal("video.exe", lu.Uvideo);
        }

        [Fact]
        public void Chargesystem_lit_la_premiere_ligne_et_ignore_un_fichier_absent()
        {
            string dossier = Boites.Dossier();
            version v = new version { Urep = dossier };
            v.chargesystem();
            // With no version.txt present, chargesystem leaves Cversion null and throws nothing.
            Assert.Null(v.Cversion);

            File.WriteAllText(Path.Combine(dossier, "version.txt"), "2.5\nautre ligne\n");
            v.chargesystem();
            // Only the first line, 2.5, is kept; the newline cuts off the rest.
            Assert.Equal("2.5", v.Cversion);

            // version.txt est copié dans le dossier du programme.
            version programme = new version { Urep = AppDomain.CurrentDomain.BaseDirectory };
            // This relies on the build copying version.txt next to the test assembly.
            programme.chargesystem();
            Assert.NotNull(programme.Cversion);
        }
    }
}
