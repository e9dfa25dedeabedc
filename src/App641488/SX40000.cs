using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Text;


namespace App641488
{
    class SX40000
    {
        const string DLL_MODBUS = "DLL_Modbus_SX40000.dll";

        const string DLL_USB = "LibUSB641488.dll";

        //MODBUS FUNCTIONS

        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Modbus_SX40000_DllVersion(StringBuilder DLLVersion);


        // int wINT InitModbus(char* logFilePath, byte numPort);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int InitModbus(StringBuilder logFilePath, byte numPort);

        // int wINT ConfigModbus(byte ucNumPort, int ulBaudRate, byte Parity, byte stopBits);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ConfigModbus(byte ucNumPort, int ulBaudRate, byte Parity, byte stopBits);

        // int wINT CLoseModbus(byte ucNumPort);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CloseModbus(byte ucNumPort);

        // int wINT AccesBusSerie(byte ucNumPort, byte ucIdentifiant, int* piRetValue);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AccesBusSerie(byte ucNumPort, byte ucIdentifiant, out int piRetValue);

        // int wINT TraductionCodeErreurModbus(byte ucError, char* szErreur);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int TraductionCodeErreurModbus(byte ucError, StringBuilder szErreur);

        // int wINT AccesEEPROM(byte ucNumPort, byte ucIdentifiant, int* piRetValue);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AccesEEPROM(byte ucNumPort, byte ucIdentifiant, out int piRetValue);

        // int wINT EcritureEEPROM(byte ucNumPort, byte ucIdentifiant, unsigned short usAddress, unsigned short usNbrRegister, byte* puiData, int* piRetValue);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int EcritureEEPROM(byte ucNumPort, byte ucIdentifiant, UInt16 usAddress, UInt16 usNbrRegister, byte[] puiData, out int piRetValue);

        // int wINT LectureEEPROM(byte ucNumPort, byte ucIdentifiant, unsigned short usAddress, unsigned short usNbrRegister, byte* puiData, int* piRetValue);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int LectureEEPROM(byte ucNumPort, byte ucIdentifiant, UInt16 usAddress, UInt16 usNbrRegister, byte[] puiData, out int piRetValue);

        // int wINT RemiseZeroSortie(byte ucNumPort, byte ucIdentifiant, byte ucAxis, int* piRetValue);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int RemiseZeroSortie(byte ucNumPort, byte ucIdentifiant, byte ucAxis, out int piRetValue);

        // int wINT LectureFIFO(byte ucNumPort, byte ucIdentifiant, unsigned short usAddress, byte* puiData, int* piRetValue);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int LectureFIFO(byte ucNumPort, byte ucIdentifiant, UInt16 usAddress, byte[] puiData, out int piRetValue);

        // int wINT LectureRAM(byte ucNumPort, byte ucIdentifiant, unsigned short usAddress, unsigned short usNbrRegister, byte* puiData, int* piRetValue);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int LectureRAM(byte ucNumPort, byte ucIdentifiant, UInt16 usAddress, UInt16 usNbrRegister, byte[] puiData, out int piRetValue);

        // int wINT ResetCPU(byte ucNumPort, byte ucIdentifiant, int* piRetValue);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ResetCPU(byte ucNumPort, byte ucIdentifiant, out int piRetValue);

        // int wINT ReceiveTrameModbus(byte ucNumPort, byte* puiData, unsigned short usNbByte);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ReceiveTrameModbus(byte ucNumPort, byte[] puiData, UInt16 usNbByte);

        // int wINT SendTrameModbus(byte ucNumPort, byte* puiData, unsigned short usNbByte, bool CRCPresent);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SendTrameModbus(byte ucNumPort, byte[] puiData, UInt16 usNbByte, bool CRCPresent);

        // int wINT RestoreDefaultSettings(byte ucNumPort, byte ucIdentifiant, int* piRetValue);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int RestoreDefaultSettings(byte ucNumPort, byte ucIdentifiant, out int piRetValue);

        // int startAcquisitionContinuousData(byte ucNumPort, byte ucIdentifiant, char* szFullFilePath, byte* puiData, int* piRetValue);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int startAcquisitionContinuousData(byte ucNumPort, byte ucIdentifiant, StringBuilder szFullFilePath, byte[] puiData, out int piRetValue);

        // int stopAcquisitionContinuousData(byte ucNumPort, int* piRetValue);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int stopAcquisitionContinuousData(byte ucNumPort, out int piRetValue);

        // int continueAcquisitionData(byte ucNumPort, byte ucIdentifiant, char* szFullFilePath, byte* puiData, int* piRetValue);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int continueAcquisitionData(byte ucNumPort, byte ucIdentifiant, StringBuilder szFullFilePath, byte[] puiData, out int piRetValue);

        // int calcCRC16(byte* szBuffer, unsigned short usLongueur, unsigned short* usCRC16);
        [DllImport(DLL_MODBUS, CallingConvention = CallingConvention.Cdecl)]
        public static extern int calcCRC16(byte[] szBuffer, UInt16 usLongueur, out UInt16 usCRC16);


        //USB FUNCTIONS

        // int InitUSB(char* szLogfileName);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int InitUSB(StringBuilder logFilePath);

        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Lib641488_DllVersion(StringBuilder DLLVersion);

        // int CloseUSB();
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CloseUSB();

        // int ScanSX40000(unsigned int* puiData);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ScanSX40000(UInt32[] puiData);

        // int PowerUpDownDevice(unsigned int uiSerialNumber, unsigned char ucUpDown);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int PowerUpDownDevice(UInt32 uiSerialNumber, byte ucUpDown);

        // int GetAccelerometerValuesAndStatus(unsigned int uiSerialNumber, float* pAccX, float* pAccY, float* pTempX, float* pTempY, unsigned int* uiStatus);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetAccelerometerValuesAndStatus(UInt32 uiSerialNumber, out float pAccX, out float pAccY, out float pTempX, out float pTempY, out UInt32 uiStatus);

        // int GetFIFOQueue(unsigned int uiSerialNumber, unsigned char ucAxis, float* pfAxisValue);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetFIFOQueue(UInt32 uiSerialNumber, byte ucAxis, float[] pfAxisValue);

        // int TraductionCodeErreurUSB(int scErrorCode, char* szErreur);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int TraductionCodeErreurUSB(Int32 scErrorCode, StringBuilder szErreur);

        // int LectureEEPROM(unsigned int uiSerialNumber, unsigned short usAddress, unsigned short usNbrRegister, byte* puiData);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int LectureEEPROM(UInt32 uiSerialNumber, UInt16 usAddress, UInt16 usNbrRegister, byte[] puiData);

        // int LectureRAM(unsigned int uiSerialNumber, unsigned short usAddress, unsigned short usNbrRegister, byte* puiData);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int LectureRAM(UInt32 uiSerialNumber, UInt16 usAddress, UInt16 usNbrRegister, byte[] puiData);

        // int EcritureEEPROM(unsigned int uiSerialNumber, unsigned short usAddress, unsigned short usNbrRegister, byte* puiData);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int EcritureEEPROM(UInt32 uiSerialNumber, UInt16 usAddress, UInt16 usNbrRegister, byte[] puiData);

        // int ResetCPU(unsigned int uiSerialNumber);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ResetCPU(UInt32 uiSerialNumber);

        // int AccesEEPROM(unsigned int uiSerialNumber);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AccesEEPROM(UInt32 uiSerialNumber);

        // int AccesBusSerie(unsigned int uiSerialNumber);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AccesBusSerie(UInt32 uiSerialNumber);
	
        // int RemiseZeroSortie(unsigned int uiSerialNumber, unsigned char ucAxis);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int RemiseZeroSortie(UInt32 uiSerialNumber, byte ucAxis);

        // int RestoreDefaultSettings(unsigned int uiSerialNumber);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int RestoreDefaultSettings(UInt32 uiSerialNumber);

        // int startAcquisitionContinuousData(unsigned int uiSerialNumber, char* szFullFilePath, unsigned char* pucConfAxis);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int startAcquisitionContinuousData(UInt32 uiSerialNumber, StringBuilder logFilePath, byte[] pucConfAxis);

        // int continueAcquisitionData(unsigned int uiSerialNumber, char* szFullFilePath, unsigned char *pucConfAxis);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int continueAcquisitionData(UInt32 uiSerialNumber, StringBuilder logFilePath, byte[] pucConfAxis);
	
        // int stopAcquisitionContinuousData(unsigned int uiSerialNumber);
        [DllImport(DLL_USB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int stopAcquisitionContinuousData(UInt32 uiSerialNumber);           

        /// <summary>
        /// Each bank starts with a 4-byte checksum word, followed by data up to and including the
        /// 4-byte word at the END address. The length covers the checksum too: 0xB14C + 4 - 0xB000
        /// = 0x150 = 336 bytes.
        /// </summary>
        public const int C_USER_CHECKSUM_EEPROM_ADDRESS = 0xB000;           //45056
        public const int C_USER_START_EEPROM_ADDRESS = 0xB004;              //45060
        public const int C_USER_END_EEPROM_ADDRESS = 0xB14C;                //45388               
        public const int C_USER_EEPROM_LENGTH = 336;

        /// <summary>
        /// Same layout as the user bank: 0xC228 + 4 - 0xC000 = 0x22C = 556 bytes, checksum word
        /// included.
        /// </summary>
        public const int C_PRODUCT_CHECKSUM_EEPROM_ADDRESS = 0xC000;        //49152      
        public const int C_PRODUCT_START_EEPROM_ADDRESS = 0xC004;           //49156       
        public const int C_PRODUCT_END_EEPROM_ADDRESS = 0xC228;             //49704
        public const int C_PRODUCT_EEPROM_LENGTH = 556;
        
        /// <summary>
        /// Same layout again: 0xD458 + 4 - 0xD000 = 0x45C = 1116 bytes, checksum word included.
        /// </summary>
        public const int C_CALIB_CHECKSUM_EEPROM_ADDRESS = 0xD000;          //53248     
        public const int C_CALIB_START_EEPROM_ADDRESS = 0xD004;             //53252
        public const int C_CALIB_END_EEPROM_ADDRESS = 0xD458;               //54360   
        public const int C_CALIB_EEPROM_LENGTH = 1116;

        public const int C_RAM_SIZE = 8*1024;                               //RAM 8k bytes disponibles
        public const int C_RAM_ADDRESS_CRC_USER = 0x0910;
        public const int C_RAM_ADDRESS_CRC_USER_SIZE = 1;

        /// <summary>
        /// Returns 0 when the whole range falls inside one bank, checksum word included. Returns -1
        /// when it starts below the user bank and 1 for anything else. The range's size in bytes is
        /// nbRegistre * tailleRegistre.
        /// </summary>
        public static int IsInEEPROMBank(UInt16 baseAddress, UInt16 nbRegistre, UInt16 tailleRegistre)
        {
            // End is the last byte touched, inclusive. For example, base 0xB000 with 2 registers
            // of 2 bytes gives End = 0xB003. With nbRegistre = 0, End is base - 1, so an empty
            // range counts as inside.
            int End = baseAddress + nbRegistre * tailleRegistre - 1;

            // The tests run in order, and each one only bounds the start from below. A range
            // starting in the user bank but running past 0xB14F fails here. It then passes to the
            // next tests and ends up returning 1 or 0 based on the higher banks' limits. The "+ 4"
            // makes the last data word part of the bank.
            if(baseAddress >= C_USER_CHECKSUM_EEPROM_ADDRESS && End < (C_USER_END_EEPROM_ADDRESS + 4))
            { return 0;}
            else if(baseAddress >= C_PRODUCT_CHECKSUM_EEPROM_ADDRESS && End < (C_PRODUCT_END_EEPROM_ADDRESS + 4))
            { return 0;}
            else if(baseAddress >= C_CALIB_CHECKSUM_EEPROM_ADDRESS && End < (C_CALIB_END_EEPROM_ADDRESS + 4))
            { return 0;}
            else if(baseAddress < C_USER_CHECKSUM_EEPROM_ADDRESS)
            { return -1;}
            else
            { return 1; }
        }

        /// <summary>
        /// The next eight wrappers pick the USB or the RS485 native call from the link type. Only
        /// one set of addressing arguments is used on each path: the serial number for USB, the
        /// port and identifier for RS485.
        /// </summary>
        public static int AccesBusSerie(Form1.eUSB_RS485 USB_RS485, UInt32 uiSerialNumber, byte ucNumPort, byte ucIdentifiant, out int piRetValue)
        {
            switch (USB_RS485)
            {
                case Form1.eUSB_RS485.USB:
                    // The USB library has no separate device status output, so the status is set
                    // to 0 and only the return code reports failure.
                    piRetValue = 0;
                    return AccesBusSerie(uiSerialNumber);                

                case Form1.eUSB_RS485.RS485:
                    return AccesBusSerie(ucNumPort, ucIdentifiant, out piRetValue);
            }

            // Reached only for a link value that is neither USB nor RS485. It returns -1 and sets
            // the status to 0, so callers must check the return code.
            piRetValue = 0;
            return -1;
        }

        public static int AccesEEPROM(Form1.eUSB_RS485 USB_RS485, UInt32 uiSerialNumber, byte ucNumPort, byte ucIdentifiant, out int piRetValue)
        {
            switch (USB_RS485)
            {
                case Form1.eUSB_RS485.USB:
                    piRetValue = 0;
                    return AccesEEPROM(uiSerialNumber);

                case Form1.eUSB_RS485.RS485:
                    return AccesEEPROM(ucNumPort, ucIdentifiant, out piRetValue);
            }

            piRetValue = 0;
            return -1;
        }

        /// <summary>
        /// Retries up to 5 times in total, with no delay between attempts, until the native call
        /// returns 0. The RS485 status output is not part of the retry test, so a 0 return with a
        /// nonzero status stops the loop.
        /// </summary>
        public static int LectureRAM(Form1.eUSB_RS485 USB_RS485, UInt32 uiSerialNumber, byte ucNumPort, byte ucIdentifiant, UInt16 usAddress, UInt16 usNbrRegister, byte[] puiData, out int piRetValue)        
        {

            // Starts as failure, so the loop condition never sees an unset value.
            int retValue = -1;
            int iRetry = 0;

            do
            {                

                switch (USB_RS485)
                {
                    case Form1.eUSB_RS485.USB:
                        piRetValue = 0;
                        retValue = LectureRAM(uiSerialNumber, usAddress, usNbrRegister, puiData);
                        break;

                    case Form1.eUSB_RS485.RS485:
                        retValue = LectureRAM(ucNumPort, ucIdentifiant, usAddress, usNbrRegister, puiData, out piRetValue);
                        break;

                    // An unknown link type returns at once instead of looping, because no call
                    // could ever succeed.
                    default:                        
                        piRetValue = 0;
                        return -1;
                }

                // The counter counts attempts, not retries: the do-while makes at most 5 calls in
                // total.
                iRetry++;
            }while((iRetry < 5) && (retValue != 0));

            return retValue;   
        }

        public static int RemiseZeroSortie(Form1.eUSB_RS485 USB_RS485, UInt32 uiSerialNumber, byte ucNumPort, byte ucIdentifiant, byte ucAxis, out int piRetValue)
        {
            switch (USB_RS485)
            {
                case Form1.eUSB_RS485.USB:
                    piRetValue = 0;
                    return RemiseZeroSortie(uiSerialNumber, ucAxis);

                case Form1.eUSB_RS485.RS485:
                    return RemiseZeroSortie(ucNumPort, ucIdentifiant, ucAxis, out piRetValue);
            }

            piRetValue = 0;
            return -1;
        }

        public static int ResetCPU(Form1.eUSB_RS485 USB_RS485, UInt32 uiSerialNumber, byte ucNumPort, byte ucIdentifiant, out int piRetValue)
        {
            switch (USB_RS485)
            {
                case Form1.eUSB_RS485.USB:
                    piRetValue = 0;
                    return ResetCPU(uiSerialNumber);

                case Form1.eUSB_RS485.RS485:
                    return ResetCPU(ucNumPort, ucIdentifiant, out piRetValue);
            }

            piRetValue = 0;
            return -1;
        }

        public static int RestoreDefaultSettings(Form1.eUSB_RS485 USB_RS485, UInt32 uiSerialNumber, byte ucNumPort, byte ucIdentifiant, out int piRetValue)
        {
            switch (USB_RS485)
            {
                case Form1.eUSB_RS485.USB:
                    piRetValue = 0;
                    return RestoreDefaultSettings(uiSerialNumber);

                case Form1.eUSB_RS485.RS485:
                    return RestoreDefaultSettings(ucNumPort, ucIdentifiant, out piRetValue);
            }

            piRetValue = 0;
            return -1;
        }

        /// <summary>
        /// Retries the write up to 5 times in total, with no delay, until the native return code is
        /// 0. Rewriting the same data each time makes a repeat after a partial failure harmless as
        /// far as this code is concerned.
        /// </summary>
        public static int EcritureEEPROM(Form1.eUSB_RS485 USB_RS485, UInt32 uiSerialNumber, byte ucNumPort, byte ucIdentifiant, UInt16 usAddress, UInt16 usNbrRegister, byte[] puiData, out int piRetValue)
        {
            int retValue = -1;
            int iRetry = 0;

            do
            {

                switch (USB_RS485)
                {
                    case Form1.eUSB_RS485.USB:
                        piRetValue = 0;
                        retValue = EcritureEEPROM(uiSerialNumber, usAddress, usNbrRegister, puiData);
                        break;

                    case Form1.eUSB_RS485.RS485:
                        retValue = EcritureEEPROM(ucNumPort, ucIdentifiant, usAddress, usNbrRegister, puiData, out piRetValue);
                        break;

                    default:
                        piRetValue = 0;
                        return -1;
                }

                iRetry++;
            } while ((iRetry < 5) && (retValue != 0));

            return retValue;
        }

        /// <summary>
        /// Unlike the RAM read and the EEPROM write, this makes a single attempt. Callers that need
        /// a retry, such as MAJCRCUserBank, do it themselves.
        /// </summary>
        public static int LectureEEPROM(Form1.eUSB_RS485 USB_RS485, UInt32 uiSerialNumber, byte ucNumPort, byte ucIdentifiant, UInt16 usAddress, UInt16 usNbrRegister, byte[] puiData, out int piRetValue)        
        {
            switch (USB_RS485)
            {
                case Form1.eUSB_RS485.USB:
                    piRetValue = 0;
                    return LectureEEPROM(uiSerialNumber, usAddress, usNbrRegister, puiData);

                case Form1.eUSB_RS485.RS485:
                    return LectureEEPROM(ucNumPort, ucIdentifiant, usAddress, usNbrRegister, puiData, out piRetValue);
            }

            piRetValue = 0;
            return -1;   
        }

        /// <summary>
        /// Only one of the two codes is read: scErrorCode for USB, ucError for RS485. The text is
        /// written into szErreur, which the caller must size for the native library.
        /// </summary>
        public static int TraductionCodeErreur(Form1.eUSB_RS485 USB_RS485, Int32 scErrorCode, byte ucError, StringBuilder szErreur)        
        {

            switch (USB_RS485)
            {                
                case Form1.eUSB_RS485.USB:                    
                    return TraductionCodeErreurUSB(scErrorCode, szErreur);

                case Form1.eUSB_RS485.RS485:
                    return TraductionCodeErreurModbus(ucError, szErreur);
            }

            return -1;   
        }

        
        /// <summary>
        /// Reads the whole user bank, recomputes its CRC16 over everything after the checksum word,
        /// and writes a 4-byte checksum word back to 0xB000. It throws ArgumentException if a block
        /// cannot be read even after one retry. Otherwise it returns the write's result code.
        /// </summary>
        public static int MAJCRCUserBank(Form1.eUSB_RS485 USB_RS485, uint uiSerialNumber, byte ucNumPort, byte ucIdentifiant)
        {
           
            // Block size in bytes. Registers are 2 bytes, so a full block is 8 registers. 336 / 16
            // = 21 blocks, so with the current length the short-block branch is never taken.
            const UInt16 cMaxRead = 16;
            UInt16 iLoop = 0;
            int iRet = -1;

            byte[] tabLectureCRC = new byte[cMaxRead];
                  
            byte[] tabBytes = new byte[C_USER_EEPROM_LENGTH];
            int retValue;


                // iLoop is both the byte offset into the bank and the destination offset in
                // tabBytes.
                for (; iLoop < C_USER_EEPROM_LENGTH; iLoop = (UInt16)(iLoop + cMaxRead))
                {
                    // The size is a register count, not a byte count, so 8 registers fill the
                    // 16-byte buffer.
                    ushort sz = 8;
                    //Copier le bloc de registre qui se trouve dans le tableau
                    if ((iLoop + cMaxRead) > C_USER_EEPROM_LENGTH)
                    {
                        //Taille du buffer EEPROM bizarre --> On prend seulement la bonne taille
                        sz = (UInt16)((C_USER_EEPROM_LENGTH - iLoop)/2);
                    }

                    iRet = LectureEEPROM(USB_RS485, uiSerialNumber, ucNumPort, ucIdentifiant, (UInt16)(C_USER_CHECKSUM_EEPROM_ADDRESS + iLoop), sz, tabLectureCRC, out retValue);

                    // One extra attempt after a 10 ms pause. On RS485 both the return code and the
                    // device status must be 0 to count as success.
                    if((iRet != 0) || (retValue != 0)) //Comms Error / Erreur ethernet ?
                    {
                        // The status is reset so that a retry that fails without touching the
                        // status is not judged by the value left from the first attempt.
                        retValue = 0;
                        Thread.Sleep(10);
                        iRet = LectureEEPROM(USB_RS485, uiSerialNumber, ucNumPort, ucIdentifiant, (UInt16)(C_USER_CHECKSUM_EEPROM_ADDRESS + iLoop), sz, tabLectureCRC, out retValue);
                    }

                    // The device returns each 32-bit word in the opposite byte order. Reversing
                    // every 4-byte group before copying makes tabBytes hold the words in host
                    // order. This assumes the block size in bytes is a multiple of 4.
                    if ((iRet == 0) && (retValue == 0)) //pas d'erreur Comms / pas d'erreur ethernet
                    {
                        //Mise en le bon endian
                        for (int iOffsetByte = 0; iOffsetByte < (sz * 2); iOffsetByte = iOffsetByte + 4) //4 bytes par 4 bytes
                        {
                            Array.Reverse(tabLectureCRC, iOffsetByte, 4);
                        }                        
                    }
                    else
                    {
                        // Any read failure aborts the whole update before anything is written, so
                        // a partially read bank never produces a new checksum.
                        throw new ArgumentException("Erreur lecture EEPROM : "+iRet.ToString()+" "+retValue.ToString());
                    }

                    
                    //Copie dans le tableau general le bloc lu
                    System.Buffer.BlockCopy(tabLectureCRC, 0, tabBytes, iLoop, sz * 2);
                }

                //Calcul du CRC seulement depuis l'adresse 4 (retrait du premier Uint32 qui est le CRC lui meme)
                UInt16 CRC;                               
                // The CRC covers bytes 4 to 335, which is 332 bytes. The first 4 bytes are the
                // checksum word itself and must not feed into its own value.
                UInt16 szCRC = C_USER_EEPROM_LENGTH - 4;                             
                // buff is sized to the full bank, but only its first szCRC bytes are filled and
                // passed to calcCRC16.
                byte[] buff = new byte[C_USER_EEPROM_LENGTH];                

                System.Buffer.BlockCopy(tabBytes, 4, buff, 0, szCRC);
                
                //Calcul CRC
                iRet = calcCRC16(buff, szCRC, out CRC);                
                
                // The checksum word is only changed if calcCRC16 returned 0.
                if(iRet == 0)
                {
                    //On copie en endianness LSB le CRC16 dans la partie LSB du tableau EEPROM
                    BitConverter.GetBytes(CRC).CopyTo(tabLectureCRC, 2);
                    // BitConverter gives the CRC in host order, which is little-endian on Windows.
                    // The reverse stores it high byte first in bytes 2 and 3, with bytes 0 and 1
                    // set to zero.
                    Array.Reverse(tabLectureCRC, 2, 2);    
            
                    //calcul CRC ok --> On met 0 dans les 2premiers bytes
                    BitConverter.GetBytes((UInt16)0).CopyTo(tabLectureCRC, 0); 
                }

                //Envoi du tableau dans la bank user --> dont le CRC est maintenant à jour
                return EcritureEEPROM(USB_RS485, uiSerialNumber, ucNumPort, ucIdentifiant, C_USER_CHECKSUM_EEPROM_ADDRESS, 2, tabLectureCRC, out retValue);
        }
    }
}
