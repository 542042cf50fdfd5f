using System.Text;

namespace PostUFOc
{
    /// <summary>
    /// Codage des codes d'accès et du mail dans le fichier observateur. Chaque caractère
    /// imprimable (de '!' à '~') est décalé de Eindice places dans cette plage ; les autres
    /// caractères, espaces compris, restent tels quels. Le texte codé ne contient donc aucun
    /// caractère de contrôle et passe sans changement par le fichier XML.
    /// </summary>
    class encode
    {
        private const int Edebut = 33;     // premier caractère décalé : '!'
        private const int Enombre = 94;    // nombre de caractères de '!' à '~'

        // Décalage du codage, fixé par l'appelant juste avant chaque appel
        public int Eindice { get; set; }

        //codage du texte
        public string encoder(string texte)
        {
            return decaler(texte, Eindice);
        }

        //décodage du texte, avec le même Eindice que le codage
        public string decoder(string texte)
        {
            return decaler(texte, -Eindice);
        }

        private string decaler(string texte, int pas)
        {
            StringBuilder resultat = new StringBuilder(texte.Length);
            foreach (char c in texte)
            {
                if (c >= Edebut && c < Edebut + Enombre)
                {
                    int rang = ((c - Edebut + pas) % Enombre + Enombre) % Enombre;
                    resultat.Append((char)(Edebut + rang));
                }
                else
                {
                    resultat.Append(c);
                }
            }
            return resultat.ToString();
        }
    }
}
