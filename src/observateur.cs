/*
 * Holds an observer's settings as strings: four numbered slots, each with localite, latitude,
 * longitude, altitude, lid, sid, vx, cam, lens and acces values, plus name, mail, web, base and
 * video fields. These settings are saved to and loaded from an XML file named by BASE_Filename.
 * Property setters trim incoming text, and most getters trim again on the way out. The mail and
 * the four acces values go through the inherited encoder when set and decoder when read, so both
 * the fields and the file hold the encoded form. Sauver writes one flat item element in a fixed
 * child order, and Charger and Charger_anc read it back with a forward-only reader that depends on
 * that same order. BASE_version, set by the two loaders, decides whether Sauver confirms a save
 * with a message box.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace PostUFOc
{
    /// <summary>
    /// Derives from encode, whose encoder, decoder and Eindice members are used by the mail and
    /// acces properties; each of those accessors assigns Eindice before calling encoder or decoder.
    /// </summary>
    class observateur:encode
    {
		
		/// <summary>
		/// Unnumbered set of values, reached only through the unnumbered properties below; Sauver,
		/// Charger and Charger_anc never read or write these fields, so they exist only in memory.
		/// </summary>
		string BASE_localite, BASE_latitude, BASE_longitude, BASE_altitude, BASE_lid, BASE_sid, BASE_vx, BASE_cam, BASE_lens;
        /// <summary>
        /// One line of fields per numbered slot (1 to 4); the acces field of each slot stores the
        /// string returned by encoder, not the text the caller passed in.
        /// </summary>
        string BASE_localite1, BASE_latitude1, BASE_longitude1, BASE_altitude1, BASE_lid1, BASE_sid1, BASE_vx1, BASE_cam1, BASE_lens1, BASE_acces1;
        string BASE_localite2, BASE_latitude2, BASE_longitude2, BASE_altitude2, BASE_lid2, BASE_sid2, BASE_vx2, BASE_cam2, BASE_lens2, BASE_acces2;
        string BASE_localite3, BASE_latitude3, BASE_longitude3, BASE_altitude3, BASE_lid3, BASE_sid3, BASE_vx3, BASE_cam3, BASE_lens3, BASE_acces3;
        string BASE_localite4, BASE_latitude4, BASE_longitude4, BASE_altitude4, BASE_lid4, BASE_sid4, BASE_vx4, BASE_cam4, BASE_lens4, BASE_acces4;
		
		/// <summary>
		/// BASE_mail stores encoded text like the acces fields; BASE_video is saved by Sauver but
		/// loaded only by Charger, not by Charger_anc.
		/// </summary>
		string BASE_nom, BASE_mail,BASE_web,BASE_base, BASE_video;
        /// <summary>
        /// Integer kept as given, with no trimming; none of the file methods write or read it.
        /// </summary>
        int BASE_tz;
		
		/// <summary>
		/// Path used both for writing in Sauver and for reading in the loaders; it must be set
		/// through BFilename before any of them runs.
		/// </summary>
		string BASE_Filename;
        /// <summary>
        /// Starts false; Charger_anc sets it to true and Charger sets it back to false, and Sauver
        /// shows its confirmation message only while it is false.
        /// </summary>
        bool BASE_version;
		
		/// <summary>
		/// Unnumbered getters return the field as stored, with no second Trim; setters trim, so
		/// setting " 45.5 " stores "45.5", and a null value throws a NullReferenceException from
		/// Trim.
		/// </summary>
		public string Blocalite {  get { return BASE_localite; } set { BASE_localite = value.Trim(); } }
        public string Blatitude { get { return BASE_latitude; } set { BASE_latitude = value.Trim(); } }
        public string Blongitude { get { return BASE_longitude; } set { BASE_longitude = value.Trim(); } }
        public string Baltitude { get { return BASE_altitude; } set { BASE_altitude = value.Trim(); } }
        public string Blid { get { return BASE_lid; } set { BASE_lid = value.Trim(); } }
        public string Bsid { get { return BASE_sid; } set { BASE_sid = value.Trim(); } }
        public string Bvx { get { return BASE_vx; } set { BASE_vx = value.Trim(); } }
        public string Bcam { get { return BASE_cam; } set { BASE_cam = value.Trim(); } }
        public string Blens { get { return BASE_lens; } set { BASE_lens = value.Trim(); } }

        /// <summary>
        /// Numbered getters call Trim on the field, so text loaded by Charger with surrounding
        /// spaces comes back trimmed; a field that was never set or loaded is null, and reading it
        /// throws a NullReferenceException.
        /// </summary>
        public string Blocalite1 { get { return BASE_localite1.Trim(); } set { BASE_localite1 = value.Trim(); } }
        public string Blatitude1 { get { return BASE_latitude1.Trim(); } set { BASE_latitude1 = value.Trim(); } }
        public string Blongitude1 { get { return BASE_longitude1.Trim(); } set { BASE_longitude1 = value.Trim(); } }
        public string Baltitude1 { get { return BASE_altitude1.Trim(); } set { BASE_altitude1 = value.Trim(); } }
        public string Blid1 { get { return BASE_lid1.Trim(); } set { BASE_lid1 = value.Trim(); } }
        public string Bsid1 { get { return BASE_sid1.Trim(); } set { BASE_sid1 = value.Trim(); } }
        public string Bvx1 { get { return BASE_vx1.Trim(); } set { BASE_vx1 = value.Trim(); } }
        public string Bcam1 { get { return BASE_cam1.Trim(); } set { BASE_cam1 = value.Trim(); } }
        public string Blens1 { get { return BASE_lens1.Trim(); } set { BASE_lens1 = value.Trim(); } }
        /// <summary>
        /// The setter trims, assigns Eindice, then stores encoder's result; the getter assigns the
        /// same Eindice before decoding. Each such property uses one number in both accessors: 13,
        /// 15, 16 and 17 for the four acces slots, 14 for mail.
        /// </summary>
        public string Bacces1 { get { Eindice = 13; return decoder(BASE_acces1); } set { Eindice = 13; BASE_acces1 = encoder(value.Trim()); } }

        public string Blocalite2 { get { return BASE_localite2.Trim(); } set { BASE_localite2 = value.Trim(); } }
        public string Blatitude2 { get { return BASE_latitude2.Trim(); } set { BASE_latitude2 = value.Trim(); } }
        public string Blongitude2 { get { return BASE_longitude2.Trim(); } set { BASE_longitude2 = value.Trim(); } }
        public string Baltitude2 { get { return BASE_altitude2.Trim(); } set { BASE_altitude2 = value.Trim(); } }
        public string Blid2 { get { return BASE_lid2.Trim(); } set { BASE_lid2 = value.Trim(); } }
        public string Bsid2 { get { return BASE_sid2.Trim(); } set { BASE_sid2 = value.Trim(); } }
        public string Bvx2 { get { return BASE_vx2.Trim(); } set { BASE_vx2 = value.Trim(); } }
        public string Bcam2 { get { return BASE_cam2.Trim(); } set { BASE_cam2 = value.Trim(); } }
        public string Blens2 { get { return BASE_lens2.Trim(); } set { BASE_lens2 = value.Trim(); } }
        /// <summary>
        /// Same encode and decode pattern as slot 1, with Eindice 15 in both accessors.
        /// </summary>
        public string Bacces2 { get { Eindice = 15; return decoder(BASE_acces2); } set { Eindice = 15; BASE_acces2 = encoder(value.Trim()); } }

        public string Blocalite3 { get { return BASE_localite3.Trim(); } set { BASE_localite3 = value.Trim(); } }
        public string Blatitude3 { get { return BASE_latitude3.Trim(); } set { BASE_latitude3 = value.Trim(); } }
        public string Blongitude3 { get { return BASE_longitude3.Trim(); } set { BASE_longitude3 = value.Trim(); } }
        public string Baltitude3 { get { return BASE_altitude3.Trim(); } set { BASE_altitude3 = value.Trim(); } }
        public string Blid3 { get { return BASE_lid3.Trim(); } set { BASE_lid3 = value.Trim(); } }
        public string Bsid3 { get { return BASE_sid3.Trim(); } set { BASE_sid3 = value.Trim(); } }
        public string Bvx3 { get { return BASE_vx3.Trim(); } set { BASE_vx3 = value.Trim(); } }
        public string Bcam3 { get { return BASE_cam3.Trim(); } set { BASE_cam3 = value.Trim(); } }
        public string Blens3 { get { return BASE_lens3.Trim(); } set { BASE_lens3 = value.Trim(); } }
        /// <summary>
        /// Same pattern with Eindice 16.
        /// </summary>
        public string Bacces3 { get { Eindice = 16; return decoder(BASE_acces3); } set { Eindice = 16; BASE_acces3 = encoder(value.Trim()); } }

        public string Blocalite4 { get { return BASE_localite4.Trim(); } set { BASE_localite4 = value.Trim(); } }
        public string Blatitude4 { get { return BASE_latitude4.Trim(); } set { BASE_latitude4 = value.Trim(); } }
        public string Blongitude4 { get { return BASE_longitude4.Trim(); } set { BASE_longitude4 = value.Trim(); } }
        public string Baltitude4 { get { return BASE_altitude4.Trim(); } set { BASE_altitude4 = value.Trim(); } }
        public string Blid4 { get { return BASE_lid4.Trim(); } set { BASE_lid4 = value.Trim(); } }
        public string Bsid4 { get { return BASE_sid4.Trim(); } set { BASE_sid4 = value.Trim(); } }
        public string Bvx4 { get { return BASE_vx4.Trim(); } set { BASE_vx4 = value.Trim(); } }
        public string Bcam4 { get { return BASE_cam4.Trim(); } set { BASE_cam4 = value.Trim(); } }
        public string Blens4 { get { return BASE_lens4.Trim(); } set { BASE_lens4 = value.Trim(); } }
        /// <summary>
        /// Same pattern with Eindice 17.
        /// </summary>
        public string Bacces4 { get { Eindice = 17; return decoder(BASE_acces4); } set { Eindice = 17; BASE_acces4 = encoder(value.Trim()); } }

        public string Bnom { get { return BASE_nom.Trim(); } set { BASE_nom = value.Trim(); } }
        /// <summary>
        /// Charger fills BASE_mail straight from the file, so the encoded text is decoded only when
        /// this getter is read, with Eindice 14.
        /// </summary>
        public string Bmail { get { Eindice = 14; return decoder(BASE_mail); } set { Eindice = 14; BASE_mail = encoder(value.Trim()); } }
        public string Bweb { get { return BASE_web.Trim(); } set { BASE_web = value.Trim(); } }
        public string Bbase { get { return BASE_base.Trim(); } set { BASE_base = value.Trim(); } }
        public string Bvideo { get { return BASE_video.Trim(); } set { BASE_video = value.Trim(); } }
        /// <summary>
        /// No trimming and no null case, since the backing field is an int.
        /// </summary>
        public int Btz { get { return BASE_tz; } set { BASE_tz = value; } }
        /// <summary>
        /// Getter trims on read and throws if the path was never set; the loaders and Sauver use
        /// the field directly.
        /// </summary>
        public string BFilename { get { return BASE_Filename.Trim(); } set { BASE_Filename = value.Trim(); } }

        /// <summary>
        /// Builds a new XmlDocument from the current field values and writes it over the file at
        /// BASE_Filename. The fields are written as stored, so acces and mail go out in encoded
        /// form. Any exception is reported in a message box and not rethrown.
        /// </summary>
        public void Sauver()
        {
            try
            {
                XmlDocument myXmlDoc = new XmlDocument();
                // The root item starts with a description child; the loaders skip it, because
                // ReadToFollowing only stops at the names they ask for.
                myXmlDoc.LoadXml("<item><description>observer</description></item>");

                // Slot 1 is written in this order: localite, latitude, longitude, lid, sid, vx,
                // cam, lens, altitude, acces. Altitude comes after lens, not after longitude, and
                // the loaders read in exactly this order, so reordering here breaks loading.
                XmlElement ELocalite1 = myXmlDoc.CreateElement("localite1");
                ELocalite1.InnerText = BASE_localite1;
                myXmlDoc.DocumentElement.AppendChild(ELocalite1);

                XmlElement ELatitude1 = myXmlDoc.CreateElement("latitude1");
                ELatitude1.InnerText = BASE_latitude1;
                myXmlDoc.DocumentElement.AppendChild(ELatitude1);

                XmlElement ELongitude1 = myXmlDoc.CreateElement("longitude1");
                ELongitude1.InnerText = BASE_longitude1;
                myXmlDoc.DocumentElement.AppendChild(ELongitude1);

                XmlElement ELid1 = myXmlDoc.CreateElement("lid1");
                ELid1.InnerText = BASE_lid1;
                myXmlDoc.DocumentElement.AppendChild(ELid1);

                XmlElement ESid1 = myXmlDoc.CreateElement("sid1");
                ESid1.InnerText = BASE_sid1;
                myXmlDoc.DocumentElement.AppendChild(ESid1);

                XmlElement EVx1 = myXmlDoc.CreateElement("vx1");
                EVx1.InnerText = BASE_vx1;
                myXmlDoc.DocumentElement.AppendChild(EVx1);

                XmlElement ECam1 = myXmlDoc.CreateElement("cam1");
                ECam1.InnerText = BASE_cam1;
                myXmlDoc.DocumentElement.AppendChild(ECam1);

                XmlElement ELens1 = myXmlDoc.CreateElement("lens1");
                ELens1.InnerText = BASE_lens1;
                myXmlDoc.DocumentElement.AppendChild(ELens1);

                XmlElement EAltitude1 = myXmlDoc.CreateElement("altitude1");
                EAltitude1.InnerText = BASE_altitude1;
                myXmlDoc.DocumentElement.AppendChild(EAltitude1);

                XmlElement EAcces1 = myXmlDoc.CreateElement("acces1");
                // Writes BASE_acces1 as stored, which is encoder output, not the decoded value the
                // Bacces1 getter would return.
                EAcces1.InnerText = BASE_acces1;
                myXmlDoc.DocumentElement.AppendChild(EAcces1);

                // Slots 2, 3 and 4 repeat the same ten-element order as slot 1, with the slot
                // number appended to each element name.
                XmlElement ELocalite2 = myXmlDoc.CreateElement("localite2");
                ELocalite2.InnerText = BASE_localite2;
                myXmlDoc.DocumentElement.AppendChild(ELocalite2);

                XmlElement ELatitude2 = myXmlDoc.CreateElement("latitude2");
                ELatitude2.InnerText = BASE_latitude2;
                myXmlDoc.DocumentElement.AppendChild(ELatitude2);

                XmlElement ELongitude2 = myXmlDoc.CreateElement("longitude2");
                ELongitude2.InnerText = BASE_longitude2;
                myXmlDoc.DocumentElement.AppendChild(ELongitude2);

                XmlElement ELid2 = myXmlDoc.CreateElement("lid2");
                ELid2.InnerText = BASE_lid2;
                myXmlDoc.DocumentElement.AppendChild(ELid2);

                XmlElement ESid2 = myXmlDoc.CreateElement("sid2");
                ESid2.InnerText = BASE_sid2;
                myXmlDoc.DocumentElement.AppendChild(ESid2);

                XmlElement EVx2 = myXmlDoc.CreateElement("vx2");
                EVx2.InnerText = BASE_vx2;
                myXmlDoc.DocumentElement.AppendChild(EVx2);

                XmlElement ECam2 = myXmlDoc.CreateElement("cam2");
                ECam2.InnerText = BASE_cam2;
                myXmlDoc.DocumentElement.AppendChild(ECam2);

                XmlElement ELens2 = myXmlDoc.CreateElement("lens2");
                ELens2.InnerText = BASE_lens2;
                myXmlDoc.DocumentElement.AppendChild(ELens2);

                XmlElement EAltitude2 = myXmlDoc.CreateElement("altitude2");
                EAltitude2.InnerText = BASE_altitude2;
                myXmlDoc.DocumentElement.AppendChild(EAltitude2);

                XmlElement EAcces2 = myXmlDoc.CreateElement("acces2");
                EAcces2.InnerText = BASE_acces2;
                myXmlDoc.DocumentElement.AppendChild(EAcces2);

                XmlElement ELocalite3 = myXmlDoc.CreateElement("localite3");
                ELocalite3.InnerText = BASE_localite3;
                myXmlDoc.DocumentElement.AppendChild(ELocalite3);

                XmlElement ELatitude3 = myXmlDoc.CreateElement("latitude3");
                ELatitude3.InnerText = BASE_latitude3;
                myXmlDoc.DocumentElement.AppendChild(ELatitude3);

                XmlElement ELongitude3 = myXmlDoc.CreateElement("longitude3");
                ELongitude3.InnerText = BASE_longitude3;
                myXmlDoc.DocumentElement.AppendChild(ELongitude3);

                XmlElement ELid3 = myXmlDoc.CreateElement("lid3");
                ELid3.InnerText = BASE_lid3;
                myXmlDoc.DocumentElement.AppendChild(ELid3);

                XmlElement ESid3 = myXmlDoc.CreateElement("sid3");
                ESid3.InnerText = BASE_sid3;
                myXmlDoc.DocumentElement.AppendChild(ESid3);

                XmlElement EVx3 = myXmlDoc.CreateElement("vx3");
                EVx3.InnerText = BASE_vx3;
                myXmlDoc.DocumentElement.AppendChild(EVx3);

                XmlElement ECam3 = myXmlDoc.CreateElement("cam3");
                ECam3.InnerText = BASE_cam3;
                myXmlDoc.DocumentElement.AppendChild(ECam3);

                XmlElement ELens3 = myXmlDoc.CreateElement("lens3");
                ELens3.InnerText = BASE_lens3;
                myXmlDoc.DocumentElement.AppendChild(ELens3);

                XmlElement EAltitude3 = myXmlDoc.CreateElement("altitude3");
                EAltitude3.InnerText = BASE_altitude3;
                myXmlDoc.DocumentElement.AppendChild(EAltitude3);

                XmlElement EAcces3 = myXmlDoc.CreateElement("acces3");
                EAcces3.InnerText = BASE_acces3;
                myXmlDoc.DocumentElement.AppendChild(EAcces3);

                XmlElement ELocalite4 = myXmlDoc.CreateElement("localite4");
                ELocalite4.InnerText = BASE_localite4;
                myXmlDoc.DocumentElement.AppendChild(ELocalite4);

                XmlElement ELatitude4 = myXmlDoc.CreateElement("latitude4");
                ELatitude4.InnerText = BASE_latitude4;
                myXmlDoc.DocumentElement.AppendChild(ELatitude4);

                XmlElement ELongitude4 = myXmlDoc.CreateElement("longitude4");
                ELongitude4.InnerText = BASE_longitude4;
                myXmlDoc.DocumentElement.AppendChild(ELongitude4);

                XmlElement ELid4 = myXmlDoc.CreateElement("lid4");
                ELid4.InnerText = BASE_lid4;
                myXmlDoc.DocumentElement.AppendChild(ELid4);

                XmlElement ESid4 = myXmlDoc.CreateElement("sid4");
                ESid4.InnerText = BASE_sid4;
                myXmlDoc.DocumentElement.AppendChild(ESid4);

                XmlElement EVx4 = myXmlDoc.CreateElement("vx4");
                EVx4.InnerText = BASE_vx4;
                myXmlDoc.DocumentElement.AppendChild(EVx4);

                XmlElement ECam4 = myXmlDoc.CreateElement("cam4");
                ECam4.InnerText = BASE_cam4;
                myXmlDoc.DocumentElement.AppendChild(ECam4);

                XmlElement ELens4 = myXmlDoc.CreateElement("lens4");
                ELens4.InnerText = BASE_lens4;
                myXmlDoc.DocumentElement.AppendChild(ELens4);

                XmlElement EAltitude4 = myXmlDoc.CreateElement("altitude4");
                EAltitude4.InnerText = BASE_altitude4;
                myXmlDoc.DocumentElement.AppendChild(EAltitude4);

                XmlElement EAcces4 = myXmlDoc.CreateElement("acces4");
                EAcces4.InnerText = BASE_acces4;
                myXmlDoc.DocumentElement.AppendChild(EAcces4);

                // The element is named "name" while the field is BASE_nom; the loaders search for
                // "name".
                XmlElement EName = myXmlDoc.CreateElement("name");
                EName.InnerText = BASE_nom;
                myXmlDoc.DocumentElement.AppendChild(EName);

                XmlElement EMail = myXmlDoc.CreateElement("mail");
                // BASE_mail is written in its encoded form.
                EMail.InnerText = BASE_mail;
                myXmlDoc.DocumentElement.AppendChild(EMail);

                XmlElement EWeb = myXmlDoc.CreateElement("web");
                EWeb.InnerText = BASE_web;
                myXmlDoc.DocumentElement.AppendChild(EWeb);

                XmlElement EBase = myXmlDoc.CreateElement("base");
                EBase.InnerText = BASE_base;
                myXmlDoc.DocumentElement.AppendChild(EBase);

                // adr_video is the last child; Charger requires it, while Charger_anc stops before
                // it.
                XmlElement EVideo = myXmlDoc.CreateElement("adr_video");
                EVideo.InnerText = BASE_video;
                myXmlDoc.DocumentElement.AppendChild(EVideo);

                // The writer creates the file, or overwrites an existing one, at BASE_Filename;
                // indented formatting puts each child element on its own line.
                using (XmlTextWriter writer = new XmlTextWriter(BASE_Filename, null))
                {
                    writer.Formatting = Formatting.Indented;
                    myXmlDoc.Save(writer);
                    // Close is called inside the using block; the Dispose that follows at the end
                    // of the block has nothing left to release.
                    writer.Close();
                }

                // After Charger_anc has set BASE_version to true, saves happen silently; after
                // Charger, or before any load, the confirmation appears.
                if (BASE_version == false)
                {
                    MessageBox.Show("Fichier enregistré", "Sauvegarde");
                }
            }
            catch
            {
                // Any failure lands here, such as a bad or unset path or a file that cannot be
                // written; the exception is swallowed and the fields keep their current values.
                MessageBox.Show("Impossible d'enregistrer le fichier observer.xml", "Erreur");
            }
        }

        /// <summary>
        /// Loader for files that carry every element up to "base" but no adr_video. It reads the
        /// same sequence as Charger, except for that last element, which leaves BASE_video
        /// unchanged. On success it sets BASE_version to true, so later calls to Sauver no longer
        /// show the confirmation message.
        /// </summary>
        public void Charger_anc()
        {

            try
            {
                XmlDocument xmlDoc = new XmlDocument();

                // Parsing the whole file first makes malformed XML throw before any field is
                // changed; when the file is missing this step is skipped, and XmlReader.Create
                // below throws instead, landing in the catch.
                if (System.IO.File.Exists(BASE_Filename))
                    xmlDoc.Load(BASE_Filename);  //load the configuration file
                

                // Forward-only reader: each element must appear after the one read before it, in
                // the order Sauver writes.
                using (XmlReader reader = XmlReader.Create(BASE_Filename))
                {
                    //trouve un noeud
                    reader.ReadToFollowing("localite1");
                    //et on obtient sa valeur
                    BASE_localite1 = reader.ReadElementContentAsString();

                    // ReadToFollowing searches forward from the current position for the exact
                    // element name. ReadElementContentAsString then returns its text, or an empty
                    // string for an empty element, and moves past the end tag. If a name is
                    // missing or appears earlier in the file, ReadToFollowing returns false, and
                    // the next ReadElementContentAsString throws.
                    reader.ReadToFollowing("latitude1");
                    BASE_latitude1 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("longitude1");
                    BASE_longitude1 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("lid1");
                    BASE_lid1 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("sid1");
                    BASE_sid1 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("vx1");
                    BASE_vx1 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("cam1");
                    BASE_cam1 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("lens1");
                    BASE_lens1 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("altitude1");
                    BASE_altitude1 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("acces1");
                    // Loaded as raw file text, so BASE_acces1 again holds the encoded form that
                    // the Bacces1 getter decodes.
                    BASE_acces1 = reader.ReadElementContentAsString();



                    // Reading continues past slot 1's acces element, so slot 2's elements must
                    // follow it in the file.
                    reader.ReadToFollowing("localite2");
                    //et on obtient sa valeur
                    BASE_localite2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("latitude2");
                    BASE_latitude2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("longitude2");
                    BASE_longitude2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("lid2");
                    BASE_lid2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("sid2");
                    BASE_sid2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("vx2");
                    BASE_vx2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("cam2");
                    BASE_cam2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("lens2");
                    BASE_lens2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("altitude2");
                    BASE_altitude2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("acces2");
                    BASE_acces2 = reader.ReadElementContentAsString();


                    reader.ReadToFollowing("localite3");
                    //et on obtient sa valeur
                    BASE_localite3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("latitude3");
                    BASE_latitude3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("longitude3");
                    BASE_longitude3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("lid3");
                    BASE_lid3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("sid3");
                    BASE_sid3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("vx3");
                    BASE_vx3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("cam3");
                    BASE_cam3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("lens3");
                    BASE_lens3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("altitude3");
                    BASE_altitude3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("acces3");
                    BASE_acces3 = reader.ReadElementContentAsString();


                    reader.ReadToFollowing("localite4");
                    //et on obtient sa valeur
                    BASE_localite4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("latitude4");
                    BASE_latitude4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("longitude4");
                    BASE_longitude4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("lid4");
                    BASE_lid4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("sid4");
                    BASE_sid4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("vx4");
                    BASE_vx4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("cam4");
                    BASE_cam4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("lens4");
                    BASE_lens4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("altitude4");
                    BASE_altitude4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("acces4");
                    BASE_acces4 = reader.ReadElementContentAsString();


                    // The file's "name" element fills BASE_nom.
                    reader.ReadToFollowing("name");
                    //et on obtient sa valeur
                    BASE_nom = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("mail");
                    // Mail text is taken as stored in the file, still encoded.
                    BASE_mail = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("web");
                    BASE_web = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("base");
                    // "base" is the last element this loader needs; a file that ends here loads
                    // fully.
                    BASE_base = reader.ReadElementContentAsString();

                    // Closes the reader before the flag is set; the using block's Dispose follows.
                    reader.Close();
                    
                    // Set only after every read has succeeded, so a failed load leaves
                    // BASE_version at its earlier value.
                    BASE_version = true;
                }
            }
            catch
            {
                // If a read fails partway, the fields read before the failure keep their new
                // values, the rest keep their old ones, and only this message signals the problem.
                MessageBox.Show("Impossible de charger le fichier observer.xml", "Erreur");
            }

            

        }

        /// <summary>
        /// Full loader: reads every element Sauver writes, in the same order, including adr_video,
        /// then sets BASE_version to false so the next call to Sauver confirms with a message. As
        /// in Charger_anc, values are stored untrimmed and still encoded, and any failure is
        /// reported by message box without rethrowing.
        /// </summary>
        public void Charger()
        {

            try
            {
                XmlDocument xmlDoc = new XmlDocument();

                // Same early parse as in Charger_anc: malformed XML throws here before any field
                // changes, and a missing file is caught when the reader is created.
                if (System.IO.File.Exists(BASE_Filename))
                    xmlDoc.Load(BASE_Filename);  //load the configuration file


                using (XmlReader reader = XmlReader.Create(BASE_Filename))
                {
                    //trouve un noeud
                    reader.ReadToFollowing("localite1");
                    //et on obtient sa valeur
                    BASE_localite1 = reader.ReadElementContentAsString();

                    // Example: in a file written by Sauver, the reader has just consumed
                    // localite1, so this search finds latitude1 as the next element and stores its
                    // text in BASE_latitude1.
                    reader.ReadToFollowing("latitude1");
                    BASE_latitude1 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("longitude1");
                    BASE_longitude1 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("lid1");
                    BASE_lid1 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("sid1");
                    BASE_sid1 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("vx1");
                    BASE_vx1 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("cam1");
                    BASE_cam1 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("lens1");
                    BASE_lens1 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("altitude1");
                    BASE_altitude1 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("acces1");
                    BASE_acces1 = reader.ReadElementContentAsString();



                    reader.ReadToFollowing("localite2");
                    //et on obtient sa valeur
                    BASE_localite2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("latitude2");
                    BASE_latitude2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("longitude2");
                    BASE_longitude2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("lid2");
                    BASE_lid2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("sid2");
                    BASE_sid2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("vx2");
                    BASE_vx2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("cam2");
                    BASE_cam2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("lens2");
                    BASE_lens2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("altitude2");
                    BASE_altitude2 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("acces2");
                    // BASE_acces2 keeps the encoded text; Bacces2 decodes it with Eindice 15 when
                    // read.
                    BASE_acces2 = reader.ReadElementContentAsString();


                    reader.ReadToFollowing("localite3");
                    //et on obtient sa valeur
                    BASE_localite3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("latitude3");
                    BASE_latitude3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("longitude3");
                    BASE_longitude3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("lid3");
                    BASE_lid3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("sid3");
                    BASE_sid3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("vx3");
                    BASE_vx3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("cam3");
                    BASE_cam3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("lens3");
                    BASE_lens3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("altitude3");
                    BASE_altitude3 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("acces3");
                    // Slot 3's acces is likewise kept encoded until Bacces3 is read.
                    BASE_acces3 = reader.ReadElementContentAsString();


                    reader.ReadToFollowing("localite4");
                    //et on obtient sa valeur
                    BASE_localite4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("latitude4");
                    BASE_latitude4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("longitude4");
                    BASE_longitude4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("lid4");
                    BASE_lid4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("sid4");
                    BASE_sid4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("vx4");
                    BASE_vx4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("cam4");
                    BASE_cam4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("lens4");
                    BASE_lens4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("altitude4");
                    BASE_altitude4 = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("acces4");
                    // Slot 4's acces is likewise kept encoded until Bacces4 is read.
                    BASE_acces4 = reader.ReadElementContentAsString();


                    reader.ReadToFollowing("name");
                    //et on obtient sa valeur
                    BASE_nom = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("mail");
                    // Encoded mail, decoded by Bmail with Eindice 14.
                    BASE_mail = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("web");
                    BASE_web = reader.ReadElementContentAsString();

                    reader.ReadToFollowing("base");
                    BASE_base = reader.ReadElementContentAsString();

                    // Required here: for a file without adr_video, ReadToFollowing reaches the end
                    // and returns false, and the read below throws. By then every other field is
                    // already loaded, and BASE_version stays unchanged.
                    reader.ReadToFollowing("adr_video");
                    BASE_video = reader.ReadElementContentAsString();

                   

                    reader.Close();

                    // Marks the data as loaded in full, so Sauver goes back to showing its
                    // confirmation.
                    BASE_version = false;
                }
            }
            catch
            {
                // Same recovery as in Charger_anc: no rethrow, with fields possibly left half
                // updated from the file.
                MessageBox.Show("Impossible de charger le fichier observer.xml", "Erreur");
            }



        }




   
   
    
    
    }
}
