using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using WindowsFormsApplication1.Properties;

namespace App641488
{
    /// <summary>
    /// Permet de faire la gestion des ports de communication
    /// </summary>
    class ConfigCOMPort
    {
        /// <summary>
        /// Nom de tous les ports COM présents sur le système
        /// </summary>
        public IEnumerable<string> COMPortNames;

        /// <summary>
        /// Les différents parités possible
        /// </summary>
        public string[] COMPortParity = { "NO", "ODD", "EVEN", "MARK", "SPACE" }; 

        /// <summary>
        /// Les différents vitesses possibles
        /// </summary>
        public int[] COMPortSpeed = { 9600, 19200, 38400, 57600, 115200 };

        /// <summary>
        /// Les différents nombre de bits possibles
        /// </summary>
        public int[] COMPortNbBit = { 7, 8, 9 };

        /// <summary>
        /// Les différents nombre de bit de stop possible
        /// </summary>
        public string[] COMPortStopBit = { "1", "1.5", "2" };

        /// <summary>
        /// Vitesse de communication
        /// </summary>
        public string Vitesse;

        private Parity parity;
        /// <summary>
        /// Type de parité
        /// </summary>
        public string StrParite
        {
            get
            {
                // Uses the enum value as an index into COMPortParity. Parity and COMPortParity
                // must stay in the same order, for example SPACEPARITY = 4 maps to "SPACE".
                return COMPortParity[Convert.ToByte(parity)];
            }
            set
            {
                strParite = value;
                // The match is exact and case-sensitive, so "odd" or null falls back to "NO".
                if (strParite == "NO")
                {
                    parity = Parity.NOPARITY;
                }
                else if (strParite == "ODD")
                {
                    parity = Parity.ODDPARITY;
                }
                else if (strParite == "EVEN")
                {
                    parity = Parity.EVENPARITY;
                }
                else if (strParite == "MARK")
                {
                    parity = Parity.MARKPARITY;
                }
                else if (strParite == "SPACE")
                {
                    parity = Parity.SPACEPARITY;
                }
                else
                {
                    strParite = "NO";
                    parity = Parity.NOPARITY;
                }
            }
        }


        private NombreBitStop nombreBitStop;
        /// <summary>
        /// Nombre de bit d'arrêt
        /// </summary>
        public string NbBitStop
        {
            get
            {
                // Uses the enum value as an index into COMPortStopBit. NombreBitStop and
                // COMPortStopBit must stay in the same order.
                return COMPortStopBit[Convert.ToByte(nombreBitStop)];
            }
            set
            {
                nbBitStop = value;
                // Any string other than "1", "1.5" or "2" falls back to one stop bit.
                if (nbBitStop == this.COMPortStopBit[0])
                {
                    nombreBitStop = NombreBitStop.ONESTOPBIT;
                }
                else
                if (nbBitStop == this.COMPortStopBit[1])
                {
                    nombreBitStop = NombreBitStop.ONE5STOPBITS;
                }
                else
                if (nbBitStop == this.COMPortStopBit[2])
                {
                    nombreBitStop = NombreBitStop.TWOSTOPBITS;
                }
                else
                {
                    nbBitStop = this.COMPortStopBit[0];
                    nombreBitStop = NombreBitStop.ONESTOPBIT;
                }
            }
        }


        /// <summary>
        /// Numéro du port COM sous la forme COM%d
        /// </summary>
        public string NumPortCOM;

        private string strParite;

        /// <summary>
        /// Nombre de bit d'arrêt
        /// </summary>
        private string nbBitStop;

        /// <summary>
        /// Nombre de bit
        /// </summary>
        public string NbBit;

        public bool initialized = false;

        /// <summary>
        /// Constructeur par défaut
        /// Prend le premier port COM trouvé et les valeurs série par défaut
        /// </summary>
        public ConfigCOMPort()
        {
            // GetPortNames() runs once, here, so the list of ports is fixed when the object is
            // built. The orderby is deferred and sorts again on each enumeration. The sort is by
            // string, so "COM10" comes before "COM2".
            this.COMPortNames = from s in SerialPort.GetPortNames() orderby s select s;
            // With no port on the system, every public string stays null. The private parity and
            // stop-bit fields keep their first enum values.
            if (this.COMPortNames.Count() > 0)
            {
                // Takes the first name in sorted order, not the lowest port number.
                this.NumPortCOM = this.COMPortNames.ElementAt(0);   // Prend le premier de la list au max
                                                                    // valeurs par defaut
                NbBit = COMPortNbBit[1].ToString();
                // The defaults are 8 data bits, 19200 baud, EVEN parity and 1 stop bit. They are
                // picked by index, so reordering the arrays changes them.
                Vitesse = COMPortSpeed[1].ToString();
                StrParite = COMPortParity[2];
                NbBitStop = COMPortStopBit[0];
            }
        }

        /// <summary>
        /// Constructeur avec fixation des valeurs de port serie du PC
        /// </summary>
        /// <param name="PortName">Numéro du port COM en string</param>
        /// <param name="NombreBit">Nombre de bit en string</param>
        /// <param name="Speed">Vitesse en string</param>
        /// <param name="Parite">Parité en string</param>
        /// <param name="NombreBitStop">Nombre de bit d'arrêt en string</param>
        public ConfigCOMPort(string PortName, string NombreBit, string Speed, string Parite, string NombreBitStop)
        {
            this.COMPortNames = from s in SerialPort.GetPortNames() orderby s select s;
            // When no port exists, all arguments are ignored and the fields stay unset. A port
            // name that is not in COMPortNames is accepted as is.
            if (this.COMPortNames.Count() > 0)
            {
                this.NumPortCOM = PortName;
                this.NbBit = NombreBit;
                this.Vitesse = Speed;
                this.StrParite = Parite;
                this.NbBitStop = NombreBitStop;
            }
        }


        // CONVERSIONS DIVERSES DES VARIABLES

        /// <summary>
        /// Converti le numéro du port COM sous forme d'un Byte
        /// </summary>
        /// <param name="portCOMName">Nom du port com sous la forme COM%d</param> 
        /// <returns></returns>
        public static byte ConvNumPortCOM(string portCOMName)
        {
            {
                // For example, "COM3" gives 3. A null argument throws here.
                if (portCOMName.StartsWith("COM"))    // chaine doit commencer par COM
                {
                    byte tmp = 0;
                    // Byte.TryParse rejects numbers above 255, so "COM256" also ends up as 255.
                    if (Byte.TryParse(portCOMName.Remove(0, "COM".Length), out tmp))    // le converti en byte et enregistre valeur dans tmp
                    {
                        return tmp; // renvoi byte convertit
                    }
                    else
                    {
                        // 255 is the failure result for any name that is not "COM" followed by a
                        // number from 0 to 255.
                        return 255; // dire n'importe quoi (pas possible dans ce cas pour les ports)
                    }
                }
                else
                {
                    return 255; // idem
                }
            }
        }


        /// <summary>
        /// The member order is used as an index into COMPortParity and must match it.
        /// </summary>
        public enum Parity
        {
            NOPARITY,   // No parity check occurs.
            ODDPARITY,  // Sets the parity bit so that the count of bits set is an odd number.
            EVENPARITY, // Sets the parity bit so that the count of bits set is an even number. 
            MARKPARITY, // Leaves the parity bit set to 1.  
            SPACEPARITY // Leaves the parity bit set to 0.
        }
        /// <summary>
        /// The member order is used as an index into COMPortStopBit and must match it.
        /// </summary>
        public enum NombreBitStop
        {
            ONESTOPBIT,     // One stop bit is used.
            ONE5STOPBITS,   // 1.5 stop bits are used.
            TWOSTOPBITS     // Two stop bits are used.
        }

        /// <summary>
        /// Converti la string donné en parité chiffrée correspondante par rapport à COMPortParity
        /// </summary>
        /// <param name="StrParity">Nom de la parité</param>
        /// <returns>Le code de la parité correspondante, -1 sinon</returns>
        public int ConvParite(string StrParity)
        {
            int i = 0;
            foreach (string str in COMPortParity)
            {
                // The comparison is exact and case-sensitive. The index it returns equals the
                // matching Parity value.
                if (str == StrParity)
                {
                    return i;
                }
                i++;
            }
            return -1;
        }

        /// <summary>
        /// Converti le nb de bit d'arrêt
        /// </summary>
        /// <param name="StrNbBitStop"></param>
        /// <returns>Le code du nbre de bit correspondante, -1 sinon</returns>
        public int ConvNbBitStop(string StrNbBitStop)
        {
            int i = 0;

            foreach (string str in COMPortStopBit)
            {
                // The comparison is exact, so "1,5" or "1.50" returns -1.
                if (str == StrNbBitStop)
                {
                    return i;
                }
                i++;
            }
            return -1;
        }

    }
}
