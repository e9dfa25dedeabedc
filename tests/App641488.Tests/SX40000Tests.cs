/*
 * Exercises the SX40000 wrappers as Form1 calls them, over the USB link and the RS485 Modbus link.
 * The constructor runs before every test in a fixed order: USB initialization, then Modbus on the
 * port number parsed from a ConfigCOMPort, then that port's speed, parity and stop bits. Tests
 * share the module through static calls, so parallel execution is disabled for the assembly.
 */
using System;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App641488.Tests
{
    /// <summary>
    /// Les travaux du module par les enveloppes de SX40000, comme Form1 les appelle, devant les
    /// stand-ins de stubs/
    /// </summary>
    public class SX40000Tests
    {
        const Form1.eUSB_RS485 USB = Form1.eUSB_RS485.USB;
        const Form1.eUSB_RS485 RS485 = Form1.eUSB_RS485.RS485;
        const UInt32 NumeroSerie = 1;
        const byte Identifiant = 1;
        /// <summary>
        /// Parsed from "COM3" in the constructor, so 3; RS485 calls need it, and most USB calls
        /// pass 0 instead.
        /// </summary>
        readonly byte numPort;

        /// <summary>
        /// Ouvre les deux liaisons comme le fait Form1
        /// </summary>
        public SX40000Tests()
        {
            Assert.Equal(0, SX40000.InitUSB(new StringBuilder("test.log")));
            ConfigCOMPort config = new ConfigCOMPort("COM3", "8", "19200", "EVEN", "1");
            numPort = ConfigCOMPort.ConvNumPortCOM(config.NumPortCOM);
            Assert.Equal(0, SX40000.InitModbus(new StringBuilder("test.log"), numPort));
            Assert.Equal(0, SX40000.ConfigModbus(numPort, int.Parse(config.Vitesse), (byte)config.ConvParite(config.StrParite), (byte)config.ConvNbBitStop(config.NbBitStop)));
        }

        [Fact]
        public void USB_ouverture_et_acces_bus()
        {
            UInt32[] numerosSerie = new UInt32[128];
            int retValue;
            Assert.Equal(1, SX40000.ScanSX40000(numerosSerie));
            Assert.Equal(NumeroSerie, numerosSerie[0]);
            // Over USB the module is chosen by serial number, with port and identifier passed as
            // 0.
            Assert.Equal(0, SX40000.AccesBusSerie(USB, numerosSerie[0], 0, 0, out retValue));
        }

        [Fact]
        public void RS485_acces_bus_et_identifiant_faux()
        {
            int retValue;
            // Over RS485 the serial number is 0 and the module is chosen by port and Modbus
            // identifier.
            Assert.Equal(0, SX40000.AccesBusSerie(RS485, 0, numPort, Identifiant, out retValue));
            Assert.Equal(0, retValue);
            // Identifier 2 makes the call return 11, the RS485 code whose translated text is
            // expected to mention a response.
            Assert.Equal(11, SX40000.AccesBusSerie(RS485, 0, numPort, Identifiant + 1, out retValue));
        }

        [Fact]
        public void TraductionCodeErreur_donne_le_texte_de_chaque_liaison()
        {
            StringBuilder texte = new StringBuilder(256);
            // The USB code goes in the third argument and the RS485 code in the fourth; the text
            // lands in the caller's StringBuilder.
            Assert.Equal(0, SX40000.TraductionCodeErreur(USB, -2, 0, texte));
            Assert.Contains("numéro de série", texte.ToString());
            texte.Clear();
            Assert.Equal(0, SX40000.TraductionCodeErreur(RS485, 0, 11, texte));
            Assert.Contains("réponse", texte.ToString());
        }

        [Theory]
        [InlineData(Form1.eUSB_RS485.USB)]
        [InlineData(Form1.eUSB_RS485.RS485)]
        public void Ecriture_puis_lecture_EEPROM(Form1.eUSB_RS485 liaison)
        {
            byte[] ecrit = { 0x12, 0x34, 0x56, 0x78 };
            byte[] lu = new byte[4];
            int retValue;
            Assert.Equal(0, SX40000.AccesEEPROM(liaison, NumeroSerie, numPort, Identifiant, out retValue));
            // The count is in registers: 2 registers carry the 4 bytes, as in Ecrire where it is
            // octets.Length / 2.
            Assert.Equal(0, SX40000.EcritureEEPROM(liaison, NumeroSerie, numPort, Identifiant, 0xC010, 2, ecrit, out retValue));
            Assert.Equal(0, retValue);
            Assert.Equal(0, SX40000.LectureEEPROM(liaison, NumeroSerie, numPort, Identifiant, 0xC010, 2, lu, out retValue));
            Assert.Equal(ecrit, lu);
        }

        [Fact]
        public void MAJCRCUserBank_ecrit_le_CRC_de_la_banque_lue()
        {
            // Six bytes, three registers, put known data into the user bank before its CRC is
            // recomputed.
            Ecrire(0xB004, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06);
            Assert.Equal(0, SX40000.MAJCRCUserBank(USB, NumeroSerie, 0, 0));

            // La banque comme le programme la lit : chaque mot de 4 octets inversé
            byte[] banque = new byte[SX40000.C_USER_EEPROM_LENGTH];
            int retValue;
            Assert.Equal(0, SX40000.LectureEEPROM(USB, NumeroSerie, 0, 0, SX40000.C_USER_CHECKSUM_EEPROM_ADDRESS, SX40000.C_USER_EEPROM_LENGTH / 2, banque, out retValue));
            for (int i = 0; i < banque.Length; i += 4)
            {
                Array.Reverse(banque, i, 4);
            }
            // The first four-byte word holds the stored CRC, which covers every byte after it.
            byte[] donnees = new byte[banque.Length - 4];
            Array.Copy(banque, 4, donnees, 0, donnees.Length);
            UInt16 crc;
            SX40000.calcCRC16(donnees, (UInt16)donnees.Length, out crc);
            Assert.NotEqual(0, crc);
            // The first word, read in machine byte order after reversal, must equal the 16-bit CRC
            // widened to 32 bits.
            Assert.Equal((UInt32)crc, BitConverter.ToUInt32(banque, 0));
        }

        [Fact]
        public void ResetCPU_met_en_RAM_le_CRC_de_la_banque_user()
        {
            Ecrire(0xB020, 0x11, 0x22);
            Assert.Equal(0, SX40000.MAJCRCUserBank(USB, NumeroSerie, 0, 0));
            byte[] motCRC = new byte[4];
            byte[] ram = new byte[2];
            int retValue;
            SX40000.LectureEEPROM(USB, NumeroSerie, 0, 0, SX40000.C_USER_CHECKSUM_EEPROM_ADDRESS, 2, motCRC, out retValue);

            Assert.Equal(0, SX40000.ResetCPU(USB, NumeroSerie, 0, 0, out retValue));
            Assert.Equal(0, SX40000.LectureRAM(USB, NumeroSerie, 0, 0, SX40000.C_RAM_ADDRESS_CRC_USER, SX40000.C_RAM_ADDRESS_CRC_USER_SIZE, ram, out retValue));
            // The CRC word was read without reversal, so its last two bytes are what ResetCPU is
            // expected to have put in RAM.
            Assert.Equal(new[] { motCRC[2], motCRC[3] }, ram);
        }

        [Fact]
        public void RestoreDefaultSettings_rend_la_banque_user()
        {
            byte[] lu = new byte[2];
            int retValue;
            Ecrire(0xB030, 0xAA, 0xBB);
            Assert.Equal(0, SX40000.RestoreDefaultSettings(USB, NumeroSerie, 0, 0, out retValue));
            Assert.Equal(0, SX40000.LectureEEPROM(USB, NumeroSerie, 0, 0, 0xB030, 1, lu, out retValue));
            // One register reads back as two zero bytes, so the restore replaced the 0xAA 0xBB
            // just written.
            Assert.Equal(new byte[2], lu);
        }

        [Fact]
        public void RemiseZeroSortie_axe_X_et_axe_refuse()
        {
            int retValue;
            Assert.Equal(0, SX40000.RemiseZeroSortie(USB, NumeroSerie, 0, 0, 0, out retValue));
            Assert.Equal(-3, SX40000.RemiseZeroSortie(USB, NumeroSerie, 0, 0, 5, out retValue));
        }

        [Theory]
        [InlineData(0xB000, 2, 0)]      // banque user, mot de CRC compris
        [InlineData(0xB14C, 2, 0)]      // dernier mot de la banque user
        [InlineData(0xC228, 2, 0)]      // dernier mot de la banque produit
        [InlineData(0xD004, 10, 0)]     // banque calibration
        [InlineData(0x0910, 1, -1)]     // sous la banque user : RAM
        [InlineData(0xB14C, 3, 1)]      // dépasse la fin de la banque user
        [InlineData(0xD458, 4, 1)]      // dépasse la fin de la banque calibration
        [InlineData(0xB200, 2, 1)]      // entre deux banques
        public void IsInEEPROMBank_bornes_des_banques(int adresse, int nbRegistres, int attendu)
        {
            // Per the data: 0 inside one bank, -1 below the user bank, 1 past a bank end or
            // between banks.
            Assert.Equal(attendu, SX40000.IsInEEPROMBank((UInt16)adresse, (UInt16)nbRegistres, 2));
        }

        [Fact]
        public void ConfigCOMPort_replis_et_conversions()
        {
            // Unknown "XYZ" and "3" fall back to "NO" and "1" in the properties, yet their raw
            // conversions return -1.
            ConfigCOMPort config = new ConfigCOMPort("COM3", "8", "19200", "XYZ", "3");
            Assert.Equal("NO", config.StrParite);
            Assert.Equal("1", config.NbBitStop);
            Assert.Equal(3, ConfigCOMPort.ConvNumPortCOM("COM3"));
            // A name that isn't COM followed by a number converts to 255.
            Assert.Equal(255, ConfigCOMPort.ConvNumPortCOM("COMX"));
            Assert.Equal(255, ConfigCOMPort.ConvNumPortCOM("/dev/ttyS0"));
            Assert.Equal(-1, config.ConvParite("XYZ"));
            Assert.Equal(-1, config.ConvNbBitStop("3"));
        }

        [Fact]
        public void MAJCRCUserBank_leve_ArgumentException_si_la_lecture_echoue()
        {
            // With serial number 2 the bank read fails, and MAJCRCUserBank reports it by throwing
            // ArgumentException rather than returning a code.
            Assert.Throws<ArgumentException>(() => SX40000.MAJCRCUserBank(USB, NumeroSerie + 1, 0, 0));
        }

        /// <summary>
        /// Ecrit des octets dans l'EEPROM du module USB
        /// </summary>
        static void Ecrire(UInt16 adresse, params byte[] octets)
        {
            int retValue;
            // The register count is octets.Length / 2 by integer division, so an odd byte count
            // rounds down.
            Assert.Equal(0, SX40000.EcritureEEPROM(USB, NumeroSerie, 0, 0, adresse, (UInt16)(octets.Length / 2), octets, out retValue));
        }
    }
}
