/*
 * Stand-in de LibUSB641488.dll : la bibliothèque USB, réduite aux fonctions que le programme
 * appelle, devant un module simulé (module.h). Aucun accès USB réel.
 */
#include "module.h"

static int ouverte = 0;

static int verifier(unsigned int numeroSerie)
{
    if (!ouverte)
    {
        return -1;
    }
    return numeroSerie == module_variable("LIBUSB641488_SERIAL") ? 0 : -2;
}

static int code_usb(int etat)
{
    return etat ? -3 : 0;
}

int InitUSB(const char *fichierLog)
{
    ouverte = 1;
    return 0;
}

int CloseUSB(void)
{
    if (!ouverte)
    {
        return -1;
    }
    ouverte = 0;
    return 0;
}

int ScanSX40000(unsigned int *numerosSerie)
{
    if (!ouverte)
    {
        return -1;
    }
    numerosSerie[0] = module_variable("LIBUSB641488_SERIAL");
    return 1;
}

int AccesBusSerie(unsigned int numeroSerie)
{
    return verifier(numeroSerie);
}

int AccesEEPROM(unsigned int numeroSerie)
{
    return verifier(numeroSerie);
}

int ResetCPU(unsigned int numeroSerie)
{
    int code = verifier(numeroSerie);
    if (code == 0)
    {
        module_maj_crc_ram();
    }
    return code;
}

int RestoreDefaultSettings(unsigned int numeroSerie)
{
    int code = verifier(numeroSerie);
    if (code == 0)
    {
        module_parametres_usine();
    }
    return code;
}

int RemiseZeroSortie(unsigned int numeroSerie, unsigned char axe)
{
    int code = verifier(numeroSerie);
    return code ? code : code_usb(module_axe(axe));
}

int LectureEEPROM(unsigned int numeroSerie, unsigned short adresse, unsigned short nb, unsigned char *donnees)
{
    int code = verifier(numeroSerie);
    return code ? code : code_usb(module_lire(eeprom, TAILLE_EEPROM, adresse, nb, donnees));
}

int EcritureEEPROM(unsigned int numeroSerie, unsigned short adresse, unsigned short nb, unsigned char *donnees)
{
    int code = verifier(numeroSerie);
    return code ? code : code_usb(module_ecrire_eeprom(adresse, nb, donnees));
}

int LectureRAM(unsigned int numeroSerie, unsigned short adresse, unsigned short nb, unsigned char *donnees)
{
    int code = verifier(numeroSerie);
    return code ? code : code_usb(module_lire(ram, TAILLE_RAM, adresse, nb, donnees));
}

int TraductionCodeErreurUSB(int code, char *texte)
{
    switch (code)
    {
        case 0: return module_texte(texte, "Pas d'erreur");
        case -1: return module_texte(texte, "Bibliothèque USB non ouverte");
        case -2: return module_texte(texte, "Aucun module avec ce numéro de série");
        case -3: return module_texte(texte, "Argument hors limites");
        default: return module_texte(texte, "Code erreur inconnu");
    }
}
