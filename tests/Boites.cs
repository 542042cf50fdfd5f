using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Les boîtes de message s'ouvrent sur le fil du test : un seul test à la fois.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PostUFOc.Tests
{
    static class Boites
    {
        // Lance l'action, ferme chaque boîte de message qu'elle ouvre et rend leurs titres.
        public static List<string> Repondre(Action action)
        {
            List<string> titres = new List<string>();
            using (Timer minuterie = new Timer { Interval = 200 })
            {
                minuterie.Tick += (s, e) =>
                {
                    foreach (Form boite in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        titres.Add(boite.Text);
                        boite.Close();
                    }
                };
                minuterie.Start();
                action();
            }
            return titres;
        }

        public static string Dossier()
        {
            string dossier = Path.Combine(Path.GetTempPath(), "postufoc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dossier);
            return dossier;
        }
    }
}
