/*
 * Stand-in : module SX40000 simulé, partagé par les deux bibliothèques de remplacement
 * (usb.c et modbus.c). Ce n'est pas le module réel ni son pilote : une EEPROM de 64 Kio et
 * une RAM de 8 Kio en mémoire, sans matériel. Chaque bibliothèque en tient une copie.
 */
#ifndef MODULE_H
#define MODULE_H

#include <stdlib.h>
#include <string.h>

#define TAILLE_EEPROM 0x10000
#define TAILLE_RAM (8 * 1024)
#define ADRESSE_BANQUE_USER 0xB000
#define TAILLE_BANQUE_USER 336
#define ADRESSE_RAM_CRC_USER 0x0910

/* Etats du module, codes d'exception Modbus */
#define ETAT_ADRESSE_ILLEGALE 2
#define ETAT_VALEUR_ILLEGALE 3

static unsigned char eeprom[TAILLE_EEPROM];
static unsigned char ram[TAILLE_RAM];

/* Contenu de la banque user au chargement, rendu par les paramètres usine */
static unsigned char banqueUserUsine[TAILLE_BANQUE_USER];

/* CRC-16/MODBUS : départ 0xFFFF, polynôme réfléchi 0xA001 */
static unsigned short crc16(const unsigned char *octets, unsigned int longueur)
{
    unsigned short crc = 0xFFFF;
    for (unsigned int i = 0; i < longueur; i++)
    {
        crc ^= octets[i];
        for (int bit = 0; bit < 8; bit++)
        {
            crc = (crc & 1) ? (crc >> 1) ^ 0xA001 : crc >> 1;
        }
    }
    return crc;
}

/* Met en RAM (poids fort en premier) le CRC16 des octets 4 à 335 de la banque user,
   chaque mot de 4 octets inversé */
static void module_maj_crc_ram(void)
{
    unsigned char donnees[TAILLE_BANQUE_USER - 4];
    for (int i = 0; i < TAILLE_BANQUE_USER - 4; i++)
    {
        donnees[i] = eeprom[ADRESSE_BANQUE_USER + 4 + (i - i % 4) + 3 - i % 4];
    }
    unsigned short crc = crc16(donnees, sizeof donnees);
    ram[ADRESSE_RAM_CRC_USER] = crc >> 8;
    ram[ADRESSE_RAM_CRC_USER + 1] = crc & 0xFF;
}

__attribute__((constructor)) static void module_chargement(void)
{
    memcpy(banqueUserUsine, eeprom + ADRESSE_BANQUE_USER, TAILLE_BANQUE_USER);
    module_maj_crc_ram();
}

static void module_parametres_usine(void)
{
    memcpy(eeprom + ADRESSE_BANQUE_USER, banqueUserUsine, TAILLE_BANQUE_USER);
    module_maj_crc_ram();
}

/* 0, ou ETAT_ADRESSE_ILLEGALE si nb registres de 2 octets depuis adresse dépassent la mémoire */
static int module_plage(unsigned short adresse, unsigned short nb, unsigned int taille)
{
    return adresse + 2u * nb > taille ? ETAT_ADRESSE_ILLEGALE : 0;
}

static int module_lire(const unsigned char *memoire, unsigned int taille, unsigned short adresse, unsigned short nb, unsigned char *donnees)
{
    int etat = module_plage(adresse, nb, taille);
    if (etat == 0)
    {
        memcpy(donnees, memoire + adresse, 2u * nb);
    }
    return etat;
}

static int module_ecrire_eeprom(unsigned short adresse, unsigned short nb, const unsigned char *donnees)
{
    int etat = module_plage(adresse, nb, TAILLE_EEPROM);
    if (etat == 0)
    {
        memcpy(eeprom + adresse, donnees, 2u * nb);
    }
    return etat;
}

static int module_axe(unsigned char axe)
{
    return axe <= 1 ? 0 : ETAT_VALEUR_ILLEGALE;
}

/* Valeur entière d'une variable d'environnement, 1 si elle n'existe pas */
static unsigned int module_variable(const char *nom)
{
    const char *valeur = getenv(nom);
    return valeur ? (unsigned int)strtoul(valeur, NULL, 10) : 1;
}

static int module_texte(char *texte, const char *message)
{
    strncpy(texte, message, 255);
    texte[255] = '\0';
    return 0;
}

#endif
