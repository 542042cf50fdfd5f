/*
 * Keeps the program's settings (a working directory, image and video program strings, and two sets
 * of position and size values) and saves them to, or loads them from, system.xml in that
 * directory. It also reads a version string from version.txt. The numeric values are kept as text
 * so they pass straight into and out of the XML, and the int properties convert them on each
 * access. Urep must be set before chargesystem, charger or sauver is called, since each builds its
 * path from it. charger and sauver show a message box on failure, while chargesystem fails
 * silently.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace PostUFOc
{
    class version
    {

        /// <summary>
        /// All twelve values are strings. The eight numeric ones are converted only in their
        /// property accessors, so a field holds whatever text charger read until a setter replaces
        /// it.
        /// </summary>
        private string UFO_rep, UFO_X, UFO_Y, UFO_Large, UFO_Height, UFO_NX, UFO_NY, UFO_NLarge, UFO_NHeight, UFO_image, UFO_video, UFO_version;

        //chargement de la version
        public void chargesystem()
        {
            // The empty catch swallows every error, including a null UFO_rep or a missing file,
            // and leaves UFO_version unchanged. Only the first line of version.txt is used.
            try
            {
                StreamReader objReader = new StreamReader(Path.Combine(UFO_rep, "version.txt"));
                UFO_version = objReader.ReadLine();
                objReader.Close();
            }
            catch
            {
            }
        }
        //renvoi de la version courante
        public string Cversion
        {
            get
            {
                // This is null until chargesystem has read version.txt successfully.
                return UFO_version;
            }
        }

        //renvoi de l'abscisse  en mode normal
        public int UX
        {
            set
            {
                // The setter stores the decimal text of the int so that sauver can write it as it
                // stands.
                UFO_X = value.ToString();
            }
            get
            {
                // The getter parses the stored text as a 16-bit integer. "120" gives 120, a null
                // field gives 0, and text such as "40000" or "abc" throws, because it is out of
                // range or not a number. The same holds for every numeric getter below.
                return Convert.ToInt16(UFO_X);
            }
        }
        //renvoi de l'ordonnée  en mode normal
        public int UY
        {
            set
            {
                UFO_Y = value.ToString();
            }
            get
            {
                return Convert.ToInt16(UFO_Y);
            }
        }
        //renvoi de la largeur  en mode normal
        public int ULarge
        {
            set
            {
                UFO_Large = value.ToString();
            }
            get
            {
                return Convert.ToInt16(UFO_Large);
            }
        }
        //renvoi de la hauteur  en mode normal
        public int UHeight
        {
            set
            {
                UFO_Height = value.ToString();
            }
            get
            {
                return Convert.ToInt16(UFO_Height);
            }
        }
        //renvoi de l'abscisse en mode écran
        public int NUX
        {
            set
            {
                UFO_NX = value.ToString();
            }
            get
            {
                // The N-prefixed values form a second position and size set, kept separately from
                // UX, UY, ULarge and UHeight and saved under the Nx, Ny, Nlarge and Nheight tags.
                return Convert.ToInt16(UFO_NX);
            }
        }
        //renvoi de l'ordonnée en mode écran
        public int NUY
        {
            set
            {
                UFO_NY = value.ToString();
            }
            get
            {
                return Convert.ToInt16(UFO_NY);
            }
        }
        //renvoi de la largeur  en mode écran
        public int NULarge
        {
            set
            {
                UFO_NLarge = value.ToString();
            }
            get
            {
                return Convert.ToInt16(UFO_NLarge);
            }
        }
        //renvoi de la hauteur  en mode écran
        public int NUHeight
        {
            set
            {
                UFO_NHeight = value.ToString();
            }
            get
            {
                return Convert.ToInt16(UFO_NHeight);
            }
        }
            //renvoi du repertoire du programme
        public string Urep
        {
            set
            {
                // Every file path in this class is combined from this value, so it must be set
                // before the load and save methods are called.
                UFO_rep = value;
            }
            get
            {
                return UFO_rep;
            }
        }
        //renvoi du programme image
        public string Uimage
        {
            set
            {
                UFO_image = value;
            }
            get
            {
                return UFO_image;
            }
        }
        //renvoi du programme video
        public string Uvideo
        {
            set
            {
                UFO_video = value;
            }
            get
            {
                return UFO_video;
            }
        }




        //chargement des variables
        public void charger()
        {
            try
            {
                XmlDocument loaded = new XmlDocument();
                string loadPath = Path.Combine(UFO_rep, "system.xml");
                // When system.xml is absent nothing is read, no message appears and all fields
                // keep their current values.
                if (File.Exists(loadPath))
                {
                    // The XmlDocument parses the whole file first, so malformed XML is rejected
                    // here before any field is overwritten. The reader below then reads the file a
                    // second time to extract the values.
                    loaded.Load(loadPath);
                    // Tags are found in document order with ReadToFollowing, so the file must list
                    // repertoire, progr_image, progr_video, x, y, large, height, Nx, Ny, Nlarge,
                    // Nheight in this order; one out of place makes a read fail and the catch shows
                    // the error.
                    using (XmlReader reader = XmlReader.Create(loadPath))
                    {
                        //repertoire
                        reader.ReadToFollowing("repertoire");
                        // UFO_rep is replaced by the directory stored in the file. The path above
                        // was already built from the old value, but later calls to sauver or
                        // chargesystem use this new one.
                        UFO_rep = reader.ReadElementContentAsString();
                        //programme image
                        reader.ReadToFollowing("progr_image");
                        UFO_image = reader.ReadElementContentAsString();
                        //programme video
                        reader.ReadToFollowing("progr_video");
                        UFO_video = reader.ReadElementContentAsString();
                        //x
                        reader.ReadToFollowing("x");
                        // Once a later tag fails to read, the fields assigned before it keep their
                        // new values, so a failed load can leave the settings half updated.
                        UFO_X = reader.ReadElementContentAsString();
                        //y
                        reader.ReadToFollowing("y");
                        UFO_Y = reader.ReadElementContentAsString();
                        //largeur
                        reader.ReadToFollowing("large");
                        UFO_Large = reader.ReadElementContentAsString();
                        //hauteur
                        reader.ReadToFollowing("height");
                        UFO_Height = reader.ReadElementContentAsString();
                        //Nx
                        reader.ReadToFollowing("Nx");
                        UFO_NX = reader.ReadElementContentAsString();
                        //Ny
                        reader.ReadToFollowing("Ny");
                        UFO_NY = reader.ReadElementContentAsString();
                        //Nlarge
                        reader.ReadToFollowing("Nlarge");
                        UFO_NLarge = reader.ReadElementContentAsString();
                        //Nhauteur
                        reader.ReadToFollowing("Nheight");
                        UFO_NHeight = reader.ReadElementContentAsString();
                        //close the reader.
                        reader.Close();
                    }
                }
            }
            catch
            {
                // The message appears for any exception in charger, from parsing or from reading a
                // tag.
                MessageBox.Show("Impossible de charger le fichier system.xml", "Erreur");
            }
        }

        //sauvegarde les variables
        public void sauver()
        {
            try
            {
                XmlDocument sauv = new XmlDocument();
                // The root is <item> with a fixed <description> child, and the elements below are
                // appended after it in the order that charger searches for them.
                sauv.LoadXml("<item>" + "<description>systeme</description>" + "</item>");
                // ecrire 1 -------------------------------
                //repertoire
                XmlElement repertoire = sauv.CreateElement("repertoire");
                repertoire.InnerText = UFO_rep;
                // Each element is appended in turn, so this order of appends sets the order of the
                // tags in the file.
                sauv.DocumentElement.AppendChild(repertoire);
                //programme image
                XmlElement progr_i = sauv.CreateElement("progr_image");
                progr_i.InnerText = UFO_image;
                sauv.DocumentElement.AppendChild(progr_i);
                //programme video
                XmlElement progr_v = sauv.CreateElement("progr_video");
                progr_v.InnerText = UFO_video;
                sauv.DocumentElement.AppendChild(progr_v);
                //x
                XmlElement X = sauv.CreateElement("x");
                X.InnerText = UFO_X;
                sauv.DocumentElement.AppendChild(X);
                //y
                XmlElement Y = sauv.CreateElement("y");
                Y.InnerText = UFO_Y;
                sauv.DocumentElement.AppendChild(Y);
                //largeur
                XmlElement larg = sauv.CreateElement("large");
                larg.InnerText = UFO_Large;
                sauv.DocumentElement.AppendChild(larg);
                //hauteur
                XmlElement haut = sauv.CreateElement("height");
                haut.InnerText = UFO_Height;
                sauv.DocumentElement.AppendChild(haut);
                //Nx
                XmlElement NX = sauv.CreateElement("Nx");
                NX.InnerText = UFO_NX;
                sauv.DocumentElement.AppendChild(NX);
                //Ny
                XmlElement NY = sauv.CreateElement("Ny");
                NY.InnerText = UFO_NY;
                sauv.DocumentElement.AppendChild(NY);
                //Nlarge
                XmlElement Nlarg = sauv.CreateElement("Nlarge");
                Nlarg.InnerText = UFO_NLarge;
                sauv.DocumentElement.AppendChild(Nlarg);
                //Nhauteur
                XmlElement Nhaut = sauv.CreateElement("Nheight");
                Nhaut.InnerText = UFO_NHeight;
                sauv.DocumentElement.AppendChild(Nhaut);
                // ECRIRE LE FICHIER SUR LE DISQUE------------------------------
                string savePath = Path.Combine(UFO_rep, "system.xml");
                using (XmlTextWriter writer = new XmlTextWriter(savePath, null))
                {
                    // Indented output only changes the layout of the file. charger reads the same
                    // values whether or not it is indented.
                    writer.Formatting = Formatting.Indented;
                    sauv.Save(writer);
                    writer.Close();
                }
            }
            catch
            {
                // Any failure, such as a null UFO_rep or a directory that cannot be written, ends
                // here, and no partial retry is made.
                MessageBox.Show("Impossible d'enregistrer le fichier system.xml", "Erreur");
            }
        }
    }
}
