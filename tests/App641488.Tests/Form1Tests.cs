/*
 * Drives the main window through its own buttons: it connects, writes four bytes at a user-bank
 * address, clears the data box, reads them back and clicks the connection button again at the end.
 * Controls are found by name, searching nested containers, so a missing name fails with
 * IndexOutOfRangeException.
 */
using System.Windows.Forms;
using Xunit;

namespace App641488.Tests
{
    /// <summary>
    /// La fenêtre principale par ses propres boutons ; aucun chemin ne doit ouvrir de dialogue
    /// </summary>
    public class Form1Tests
    {
        [Fact]
        public void Connexion_USB_ecriture_et_lecture_de_la_banque_user()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                Cliquer(form, "buttonConnexion");
                Assert.Equal("Connexion : OK", Controle(form, "labelEtat").Text);
                Controle(form, "textBoxAdresse").Text = "B008";
                Controle(form, "textBoxDonnees").Text = "0A 0B 0C 0D";
                Cliquer(form, "buttonEcrire");
                // Emptying the box first means the final assertion only passes if the read refills
                // it.
                Controle(form, "textBoxDonnees").Text = "";
                Cliquer(form, "buttonLire");
                Assert.Equal("0A 0B 0C 0D", Controle(form, "textBoxDonnees").Text);
                Cliquer(form, "buttonConnexion");
            }
        }

        static Control Controle(Form form, string nom)
        {
            return form.Controls.Find(nom, true)[0];
        }

        static void Cliquer(Form form, string nom)
        {
            ((Button)Controle(form, nom)).PerformClick();
        }
    }
}
