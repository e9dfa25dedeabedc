/*
 * Stand-in de DLL_Modbus_SX40000.dll : la bibliothèque Modbus RS485, réduite aux fonctions que
 * le programme appelle, devant un module simulé (module.h). Aucun port série n'est ouvert.
 */
#include "module.h"

static int portOuvert = -1;
static int configure = 0;

/* 10 si le port n'est pas ouvert et configuré, 11 si l'identifiant n'est pas celui du module */
static int verifier(unsigned char port, unsigned char identifiant, int *etat)
{
    *etat = 0;
    if (port != portOuvert || !configure)
    {
        return 10;
    }
    return identifiant == module_variable("DLL_MODBUS_SX40000_ID") ? 0 : 11;
}

int InitModbus(const char *fichierLog, unsigned char port)
{
    portOuvert = port;
    configure = 0;
    return 0;
}

int ConfigModbus(unsigned char port, int vitesse, unsigned char parite, unsigned char bitsStop)
{
    if (port != portOuvert)
    {
        return 10;
    }
    if (vitesse <= 0 || parite > 4 || bitsStop > 2)
    {
        return 12;
    }
    configure = 1;
    return 0;
}

int CloseModbus(unsigned char port)
{
    if (port != portOuvert)
    {
        return 10;
    }
    portOuvert = -1;
    configure = 0;
    return 0;
}

int AccesBusSerie(unsigned char port, unsigned char identifiant, int *etat)
{
    return verifier(port, identifiant, etat);
}

int AccesEEPROM(unsigned char port, unsigned char identifiant, int *etat)
{
    return verifier(port, identifiant, etat);
}

int ResetCPU(unsigned char port, unsigned char identifiant, int *etat)
{
    int code = verifier(port, identifiant, etat);
    if (code == 0)
    {
        module_maj_crc_ram();
    }
    return code;
}

int RestoreDefaultSettings(unsigned char port, unsigned char identifiant, int *etat)
{
    int code = verifier(port, identifiant, etat);
    if (code == 0)
    {
        module_parametres_usine();
    }
    return code;
}

int RemiseZeroSortie(unsigned char port, unsigned char identifiant, unsigned char axe, int *etat)
{
    int code = verifier(port, identifiant, etat);
    if (code == 0)
    {
        *etat = module_axe(axe);
    }
    return code;
}

int LectureEEPROM(unsigned char port, unsigned char identifiant, unsigned short adresse, unsigned short nb, unsigned char *donnees, int *etat)
{
    int code = verifier(port, identifiant, etat);
    if (code == 0)
    {
        *etat = module_lire(eeprom, TAILLE_EEPROM, adresse, nb, donnees);
    }
    return code;
}

int EcritureEEPROM(unsigned char port, unsigned char identifiant, unsigned short adresse, unsigned short nb, unsigned char *donnees, int *etat)
{
    int code = verifier(port, identifiant, etat);
    if (code == 0)
    {
        *etat = module_ecrire_eeprom(adresse, nb, donnees);
    }
    return code;
}

int LectureRAM(unsigned char port, unsigned char identifiant, unsigned short adresse, unsigned short nb, unsigned char *donnees, int *etat)
{
    int code = verifier(port, identifiant, etat);
    if (code == 0)
    {
        *etat = module_lire(ram, TAILLE_RAM, adresse, nb, donnees);
    }
    return code;
}

int calcCRC16(unsigned char *octets, unsigned short longueur, unsigned short *crc)
{
    *crc = crc16(octets, longueur);
    return 0;
}

int TraductionCodeErreurModbus(unsigned char code, char *texte)
{
    switch (code)
    {
        case 2: return module_texte(texte, "Adresse de données illégale");
        case 3: return module_texte(texte, "Valeur de données illégale");
        case 10: return module_texte(texte, "Port non ouvert ou non configuré");
        case 11: return module_texte(texte, "Pas de réponse du module");
        case 12: return module_texte(texte, "Paramètres du port invalides");
        default: return module_texte(texte, "Code erreur inconnu");
    }
}
