/*
 * Unit tests for ClExtraitNumeric, run under the fr-FR culture. Each test builds an instance from
 * a raw string, optionally with a decimal count, and checks four results: the cleaned text
 * TextRetraite, the decimal Valeur, the stored input TextOrigine and the Retraitement flag, which
 * marks input that had characters dropped or changed.
 */
using System;
using System.Globalization;
using QuavoTor;
using Xunit;

namespace QuavoTor.Tests
{
    // Le composant attend une culture qui écrit les décimales avec une virgule (fr-FR)
    public class TestsClExtraitNumeric
    {
        public TestsClExtraitNumeric()
        {
            // xUnit creates a new instance of the class for every test, so the culture is set
            // again before each one.
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        }

        [Fact]
        public void Extraction_TexteSimple()
        {
            ClExtraitNumeric clExtrait = new ClExtraitNumeric("12.5");
            Assert.Equal("12,5", clExtrait.TextRetraite);
            Assert.Equal(12.5m, clExtrait.Valeur);
            Assert.Equal("12.5", clExtrait.TextOrigine);
        }

        [Fact]
        public void Extraction_AvecDecimales()
        {
            ClExtraitNumeric clExtrait = new ClExtraitNumeric("1234.5", 2);
            // The expected text comes from N2 formatting in the current culture rather than a
            // literal, so the group separator is whatever fr-FR produces.
            Assert.Equal(1234.5m.ToString("N2"), clExtrait.TextRetraite);
            Assert.Equal(1234.50m, clExtrait.Valeur);
        }

        [Fact]
        public void Dispose_LibereLesChaines()
        {
            ClExtraitNumeric clExtrait = new ClExtraitNumeric("12");
            clExtrait.Dispose();
            Assert.Null(clExtrait.TextOrigine);
            // After Dispose, TextOrigine is expected to be null, and reading TextRetraite is
            // expected to throw.
            Assert.Throws<NullReferenceException>(() => clExtrait.TextRetraite);
        }

        [Fact]
        public void Separateur_SeulLePremierGardeEnVirgule()
        {
            // The first separator becomes the comma and the later one is dropped: "1.2,3" gives
            // "1,23", and the flag is set.
            ClExtraitNumeric clExtrait = new ClExtraitNumeric("1.2,3");
            Assert.Equal("1,23", clExtrait.TextRetraite);
            Assert.True(clExtrait.Retraitement);
        }

        [Fact]
        public void Separateur_GardeApresCaractereRejete()
        {
            ClExtraitNumeric clExtrait = new ClExtraitNumeric("a12.5");
            Assert.Equal(12.5m, clExtrait.Valeur);
            Assert.True(clExtrait.Retraitement);
            Assert.Equal(1234.56m, new ClExtraitNumeric("1 234,56").Valeur);
        }

        [Fact]
        public void Moins_GardeSeulementEnTete()
        {
            ClExtraitNumeric clExtrait = new ClExtraitNumeric("-12");
            Assert.Equal(-12m, clExtrait.Valeur);
            // A leading minus is kept without setting the flag. A minus inside the number, as in
            // "1-2", is dropped and flagged.
            Assert.False(clExtrait.Retraitement);
            clExtrait = new ClExtraitNumeric("1-2");
            Assert.Equal("12", clExtrait.TextRetraite);
            Assert.True(clExtrait.Retraitement);
        }

        [Fact]
        public void AutreCaractere_RetireEtSignale()
        {
            ClExtraitNumeric clExtrait = new ClExtraitNumeric("1a2");
            Assert.Equal("12", clExtrait.TextRetraite);
            Assert.True(clExtrait.Retraitement);
        }

        [Fact]
        public void EspaceInsecable_RetireAvantLecture()
        {
            ClExtraitNumeric clExtrait = new ClExtraitNumeric("1\u00A0234");
            // The no-break space is already gone from TextOrigine, so it does not count as a
            // change.
            Assert.Equal("1234", clExtrait.TextOrigine);
            Assert.Equal("1234", clExtrait.TextRetraite);
            Assert.False(clExtrait.Retraitement);
        }

        [Fact]
        public void TexteVide_DonneZero()
        {
            // Input with no digits gives zero, formatted with the requested number of decimals.
            Assert.Equal("0", new ClExtraitNumeric("").TextRetraite);
            ClExtraitNumeric clExtrait = new ClExtraitNumeric("", 2);
            Assert.Equal("0,00", clExtrait.TextRetraite);
            Assert.Equal(0m, clExtrait.Valeur);
            Assert.Equal(0m, new ClExtraitNumeric("-").Valeur);
            Assert.Equal("0,00", new ClExtraitNumeric(",", 2).TextRetraite);
        }
    }
}
