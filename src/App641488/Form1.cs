using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace App641488
{
    /// <summary>
    /// Fenêtre principale : lecture et écriture de l'EEPROM et de la RAM du module, reset,
    /// paramètres usine et remise à zéro d'une sortie, par liaison USB ou RS485
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Type de liaison avec le module
        /// </summary>
        public enum eUSB_RS485
        {
            USB,
            RS485
        }

        /// <summary>
        /// Réglages du port série de la liaison RS485
        /// </summary>
        private ConfigCOMPort configCOMPort = new ConfigCOMPort();

        /// <summary>
        /// Numéro du port ouvert par InitModbus
        /// </summary>
        private byte numPort;

        private bool connecte = false;

        public Form1()
        {
            InitializeComponent();
            Remplir(comboBoxPortCOM, configCOMPort.COMPortNames, configCOMPort.NumPortCOM);
            Remplir(comboBoxVitesse, configCOMPort.COMPortSpeed, configCOMPort.Vitesse);
            Remplir(comboBoxNbBit, configCOMPort.COMPortNbBit, configCOMPort.NbBit);
            Remplir(comboBoxParite, configCOMPort.COMPortParity, configCOMPort.StrParite);
            Remplir(comboBoxBitStop, configCOMPort.COMPortStopBit, configCOMPort.NbBitStop);
            comboBoxAxe.SelectedIndex = 0;
        }

        /// <summary>
        /// Remplit une liste de valeurs et sélectionne celle donnée
        /// </summary>
        private static void Remplir(ComboBox comboBox, IEnumerable valeurs, string selection)
        {
            foreach (object valeur in valeurs)
            {
                comboBox.Items.Add(valeur.ToString());
            }
            comboBox.SelectedItem = selection;
        }

        /// <summary>
        /// Liaison choisie
        /// </summary>
        private eUSB_RS485 Liaison
        {
            get { return radioButtonUSB.Checked ? eUSB_RS485.USB : eUSB_RS485.RS485; }
        }

        /// <summary>
        /// Numéro de série du module choisi en USB
        /// </summary>
        private UInt32 NumeroSerie
        {
            get { return comboBoxNumeroSerie.SelectedItem == null ? 0 : (UInt32)comboBoxNumeroSerie.SelectedItem; }
        }

        /// <summary>
        /// Identifiant Modbus du module en RS485
        /// </summary>
        private byte Identifiant
        {
            get { return (byte)numericUpDownIdentifiant.Value; }
        }

        /// <summary>
        /// Affiche le texte d'un code de retour non nul, ou sinon d'un état non nul, dans une
        /// MessageBox ; un succès s'affiche dans le label d'état
        /// </summary>
        /// <returns>true si l'opération a réussi</returns>
        private bool Verifier(int iRet, int retValue, string operation)
        {
            int code = (iRet != 0) ? iRet : retValue;
            if (code == 0)
            {
                labelEtat.Text = operation + " : OK";
                return true;
            }
            StringBuilder texte = new StringBuilder(256);
            SX40000.TraductionCodeErreur(Liaison, code, (byte)code, texte);
            labelEtat.Text = operation + " : erreur " + code;
            MessageBox.Show(operation + " : " + texte + " (" + code + ")", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Signale une saisie refusée
        /// </summary>
        private static void Signaler(string message)
        {
            MessageBox.Show(message, "Saisie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void buttonConnexion_Click(object sender, EventArgs e)
        {
            if (connecte)
            {
                Deconnecter();
            }
            else
            {
                Connecter();
            }
        }

        /// <summary>
        /// Ouvre la liaison choisie puis demande l'accès au bus série du module
        /// </summary>
        private void Connecter()
        {
            StringBuilder fichierLog = new StringBuilder(Path.Combine(Application.StartupPath, "App641488.log"));
            int iRet;
            int retValue;

            if (Liaison == eUSB_RS485.USB)
            {
                if (!Verifier(SX40000.InitUSB(fichierLog), 0, "Ouverture USB"))
                {
                    return;
                }
                UInt32[] numerosSerie = new UInt32[128];
                iRet = SX40000.ScanSX40000(numerosSerie);
                if (iRet <= 0)
                {
                    if (iRet == 0)
                    {
                        Signaler("Aucun module trouvé");
                    }
                    else
                    {
                        Verifier(iRet, 0, "Recherche des modules");
                    }
                    Deconnecter();
                    return;
                }
                comboBoxNumeroSerie.Items.Clear();
                for (int i = 0; i < iRet; i++)
                {
                    comboBoxNumeroSerie.Items.Add(numerosSerie[i]);
                }
                comboBoxNumeroSerie.SelectedIndex = 0;
            }
            else
            {
                configCOMPort = new ConfigCOMPort(comboBoxPortCOM.Text, comboBoxNbBit.Text, comboBoxVitesse.Text, comboBoxParite.Text, comboBoxBitStop.Text);
                if (configCOMPort.NumPortCOM == null)
                {
                    Signaler("Aucun port COM sur le système");
                    return;
                }
                numPort = ConfigCOMPort.ConvNumPortCOM(configCOMPort.NumPortCOM);
                if (!Verifier(SX40000.InitModbus(fichierLog, numPort), 0, "Ouverture du port"))
                {
                    return;
                }
                configCOMPort.initialized = true;
                iRet = SX40000.ConfigModbus(numPort, int.Parse(configCOMPort.Vitesse), (byte)configCOMPort.ConvParite(configCOMPort.StrParite), (byte)configCOMPort.ConvNbBitStop(configCOMPort.NbBitStop));
                if (!Verifier(iRet, 0, "Configuration du port"))
                {
                    Deconnecter();
                    return;
                }
            }

            iRet = SX40000.AccesBusSerie(Liaison, NumeroSerie, numPort, Identifiant, out retValue);
            if (!Verifier(iRet, retValue, "Connexion"))
            {
                Deconnecter();
                return;
            }
            connecte = true;
            buttonConnexion.Text = "Déconnexion";
            groupBoxLiaison.Enabled = false;
        }

        /// <summary>
        /// Ferme la liaison ouverte
        /// </summary>
        private void Deconnecter()
        {
            int iRet = 0;
            if (Liaison == eUSB_RS485.USB)
            {
                iRet = SX40000.CloseUSB();
            }
            else if (configCOMPort.initialized)
            {
                iRet = SX40000.CloseModbus(numPort);
                configCOMPort.initialized = false;
            }
            connecte = false;
            buttonConnexion.Text = "Connexion";
            groupBoxLiaison.Enabled = true;
            Verifier(iRet, 0, "Déconnexion");
        }

        /// <summary>
        /// Lit l'adresse hexadécimale saisie
        /// </summary>
        private bool LireAdresse(out UInt16 adresse)
        {
            if (UInt16.TryParse(textBoxAdresse.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out adresse))
            {
                return true;
            }
            Signaler("Adresse hexadécimale invalide : " + textBoxAdresse.Text);
            return false;
        }

        /// <summary>
        /// Lit les octets hexadécimaux de la zone de données, séparés par des espaces
        /// </summary>
        private bool LireDonnees(out byte[] donnees)
        {
            string[] paires = textBoxDonnees.Text.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            donnees = new byte[paires.Length];
            for (int i = 0; i < paires.Length; i++)
            {
                if (paires[i].Length != 2 || !Byte.TryParse(paires[i], NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out donnees[i]))
                {
                    Signaler("Octet hexadécimal invalide : " + paires[i]);
                    return false;
                }
            }
            if (paires.Length == 0 || paires.Length % 2 != 0)
            {
                Signaler("Le nombre d'octets doit être pair et non nul (registres de 2 octets)");
                return false;
            }
            return true;
        }

        private void buttonLire_Click(object sender, EventArgs e)
        {
            UInt16 adresse;
            if (!LireAdresse(out adresse))
            {
                return;
            }
            UInt16 nbRegistres = (UInt16)numericUpDownNbRegistres.Value;
            byte[] donnees = new byte[nbRegistres * 2];
            int iRet;
            int retValue;

            switch (SX40000.IsInEEPROMBank(adresse, nbRegistres, 2))
            {
                case 0:
                    iRet = SX40000.LectureEEPROM(Liaison, NumeroSerie, numPort, Identifiant, adresse, nbRegistres, donnees, out retValue);
                    break;

                case -1:
                    iRet = SX40000.LectureRAM(Liaison, NumeroSerie, numPort, Identifiant, adresse, nbRegistres, donnees, out retValue);
                    break;

                default:
                    Signaler("La plage demandée est hors des banques EEPROM");
                    return;
            }

            if (Verifier(iRet, retValue, "Lecture"))
            {
                textBoxDonnees.Text = BitConverter.ToString(donnees).Replace('-', ' ');
            }
        }

        private void buttonEcrire_Click(object sender, EventArgs e)
        {
            UInt16 adresse;
            byte[] donnees;
            if (!LireAdresse(out adresse) || !LireDonnees(out donnees))
            {
                return;
            }
            UInt16 nbRegistres = (UInt16)(donnees.Length / 2);
            if (SX40000.IsInEEPROMBank(adresse, nbRegistres, 2) != 0)
            {
                Signaler("La plage à écrire est hors des banques EEPROM");
                return;
            }

            int retValue;
            int iRet = SX40000.AccesEEPROM(Liaison, NumeroSerie, numPort, Identifiant, out retValue);
            if (!Verifier(iRet, retValue, "Accès EEPROM"))
            {
                return;
            }
            iRet = SX40000.EcritureEEPROM(Liaison, NumeroSerie, numPort, Identifiant, adresse, nbRegistres, donnees, out retValue);
            if (!Verifier(iRet, retValue, "Ecriture"))
            {
                return;
            }

            // Une écriture dans la banque user en change le CRC
            if (adresse < SX40000.C_USER_CHECKSUM_EEPROM_ADDRESS + SX40000.C_USER_EEPROM_LENGTH)
            {
                try
                {
                    Verifier(SX40000.MAJCRCUserBank(Liaison, NumeroSerie, numPort, Identifiant), 0, "Ecriture et MAJ du CRC user");
                }
                catch (ArgumentException ex)
                {
                    MessageBox.Show(ex.Message, "MAJ du CRC user", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void buttonResetCPU_Click(object sender, EventArgs e)
        {
            DialogResult reponse = MessageBox.Show("Redémarrer le module ?", "Reset CPU", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            MsgBoxResult(this, new MsgBoxResultEventArgs(MsgBoxResultReferences.RESET_CPU, reponse));
        }

        private void buttonParametresUsine_Click(object sender, EventArgs e)
        {
            DialogResult reponse = MessageBox.Show("Rendre au module ses paramètres usine ?", "Paramètres usine", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            MsgBoxResult(this, new MsgBoxResultEventArgs(MsgBoxResultReferences.RESTORE_DEFAULT_SETTINGS, reponse));
        }

        /// <summary>
        /// Réponse à une question posée dans une MessageBox : lance l'opération sur Oui
        /// </summary>
        private void MsgBoxResult(object sender, MsgBoxResultEventArgs e)
        {
            if (e.resultButton != DialogResult.Yes)
            {
                return;
            }
            int iRet;
            int retValue;
            switch (e.resultReference)
            {
                case MsgBoxResultReferences.RESET_CPU:
                    iRet = SX40000.ResetCPU(Liaison, NumeroSerie, numPort, Identifiant, out retValue);
                    Verifier(iRet, retValue, "Reset CPU");
                    break;

                case MsgBoxResultReferences.RESTORE_DEFAULT_SETTINGS:
                    iRet = SX40000.RestoreDefaultSettings(Liaison, NumeroSerie, numPort, Identifiant, out retValue);
                    Verifier(iRet, retValue, "Paramètres usine");
                    break;
            }
        }

        private void buttonRemiseZero_Click(object sender, EventArgs e)
        {
            int retValue;
            int iRet = SX40000.RemiseZeroSortie(Liaison, NumeroSerie, numPort, Identifiant, (byte)comboBoxAxe.SelectedIndex, out retValue);
            Verifier(iRet, retValue, "Remise à zéro axe " + comboBoxAxe.Text);
        }
    }
}
