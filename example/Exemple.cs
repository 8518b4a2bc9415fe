#:project ../src/QuavoTor.csproj
// Exemple : extrait le nombre de chaque argument, tel quel puis avec 2 décimales (culture fr-FR)
using System;
using System.Globalization;
using QuavoTor;

CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
foreach (string sTexte in args)
{
    ClExtraitNumeric clTelQuel = new ClExtraitNumeric(sTexte);
    ClExtraitNumeric clDecimal = new ClExtraitNumeric(sTexte, 2);
    Console.WriteLine("\"" + sTexte + "\" : \"" + clTelQuel.TextRetraite + "\" " + clTelQuel.Valeur + " " + clTelQuel.Retraitement
        + " | 2 décimales : \"" + clDecimal.TextRetraite + "\" " + clDecimal.Valeur + " " + clDecimal.Retraitement);
}
