/*
 * Cleans a free-typed string into a numeric text and a decimal value. Each constructor strips
 * non-breaking spaces and runs TraitementChaine once, which rebuilds sTxtRetraite from digits, one
 * leading minus and a single comma that replaces the first '.' or ','. TextRetraite then formats
 * that text, and Valeur parses the result. Any dropped or changed character sets Retraitement, and
 * dropped characters also sound a beep.
 */
using System;

namespace QuavoTor
{
    public class ClExtraitNumeric
    {
        private string sTxtOrigine = "";
        private string sTxtRetraite = "";
        private bool bRetraitement = false;
        /// <summary>
        /// -1 or 0 leaves TextRetraite unformatted; a positive count applies the "N" format with
        /// that many decimals.
        /// </summary>
        private int iNbDecimal = -1;

        public ClExtraitNumeric(string Text)
        {
            // A null Text throws here, before the try in TraitementChaine is reached.
            sTxtOrigine = Text.Replace("\u00A0", "");
            TraitementChaine();
        }
        public ClExtraitNumeric(string Text, int NbDecimal)
        {
            sTxtOrigine = Text.Replace("\u00A0", "");
            iNbDecimal = NbDecimal;
            TraitementChaine();
        }

        public void Dispose()
        {
            sTxtRetraite = null;
            sTxtOrigine = null;
        }

        public bool Retraitement { get { return bRetraitement; } }
        public string TextOrigine { get { return sTxtOrigine; } }
        public string TextRetraite
        {
            get
            {
                // A digit is present only if something is left after trimming minus signs and
                // commas, so "", "-" and "-," all yield zero.
                if (sTxtRetraite.Trim('-', ',').Length > 0)    // Sans chiffre, pas de nombre
                {
                    // Convert.ToDecimal reads the comma according to the current culture; with
                    // NbDecimal 2, "1234,5" comes back with group separators and two decimals.
                    if (iNbDecimal > 0)
                        return Convert.ToDecimal(
                            sTxtRetraite).ToString("N" + iNbDecimal.ToString());
                    else
                        return sTxtRetraite;
                }
                else
                {
                    if (iNbDecimal > 0)
                        return 0m.ToString("N" + iNbDecimal.ToString());
                    else
                        return "0";
                }
            }
        }
        /// <summary>
        /// Parses the possibly formatted text from TextRetraite, not sTxtRetraite directly.
        /// </summary>
        public decimal Valeur { get { return Convert.ToDecimal(TextRetraite); } }

        // Gestion interne du composant
        private void TraitementChaine()
        {
            try
            {
                bool bErreur = false;
                int iPosChar = 0;
                bRetraitement = false;
                sTxtRetraite = "";
                foreach (char cValeur in sTxtOrigine)
                {
                    iPosChar = iPosChar + 1;
                    switch (cValeur)
                    {
                        case ',':
                        case '.':
                            // Ne traiter que la première virgule ou point
                            if (!sTxtRetraite.Contains(","))
                                sTxtRetraite = sTxtRetraite + ",";    // Utiliser la virgule par défaut

                            // Set even for the first separator, since a '.' is rewritten as ',';
                            // later separators are dropped without setting bErreur.
                            bRetraitement = true;
                            break;
                        case '-':
                            // A minus is kept only as the first character of the original, so
                            // "-12-3" becomes "-123" and beeps.
                            if (iPosChar == 1)
                                sTxtRetraite = sTxtRetraite + "-";
                            else
                            {
                                bErreur = true;
                                bRetraitement = true;
                            }
                            break;
                        default:
                            // Every other character, spaces included, is dropped and marks an
                            // error: "1 234.5" gives "1234,5".
                            if (Char.IsDigit(cValeur) &&
                                (bRetraitement == false || (cValeur != '.' && cValeur != ',')))
                                sTxtRetraite = sTxtRetraite + cValeur.ToString();
                            else
                            {
                                bErreur = true;
                                bRetraitement = true;
                            }
                            break;
                    }
                }
                if (bErreur)
                    Console.Beep();
            }
            catch
            {
                // Any exception during the scan leaves the value at zero.
                sTxtRetraite = "0";
                bRetraitement = true;
            }
        }
    }
}
