/*
 * Holds the game's enumerations as nested types of a MonoBehaviour, so code names them as
 * BuschEnums.Abbruchgrund and so on. Every member has an explicit number, consecutive from 0, so a
 * stored or cast int keeps its meaning as long as these numbers stay as they are.
 */
using UnityEngine;

public class BuschEnums : MonoBehaviour
{

    /// <summary>
    /// Six cases numbered 0 to 5; normal is 0, which is also the default value of an unset field of
    /// this type.
    /// </summary>
    public enum Abbruchgrund
    {
        normal = 0,
        zeit = 1,
        feuer = 2,
        munition = 3,
        bilder = 4,
        absturz = 5
    }

    /// <summary>
    /// The name feuer also appears in Abbruchgrund (2) and Interaktionsziel (4) with different
    /// numbers, so an int must be cast to the right enum type before it is compared.
    /// </summary>
    public enum Ereignisse
    {
        ruhigerflug = 0,
        motorschaden = 1,
        ueberlast = 2,
        luftloch = 3,
        ruderschaden = 4,
        lastverschiebung = 5,
        feuer = 6,
        leistungsabfall = 7
    }

    /// <summary>
    /// 55 members numbered 0 to 54; a new member should take the next free number so existing
    /// values do not shift.
    /// </summary>
    public enum Interaktionsziel
    {
        brunnen = 0,
        forscher = 1,
        tier = 2,
        verletzte = 3,
        feuer = 4,
        abwurfzone = 5,
        mechaniker = 6,
        wildhueter = 7,
        touristen = 8,
        eingeborene = 9,
        Jaeger = 10,
        krieger = 11,
        schamane = 12,
        hueter1 = 13,
        hueter2 = 14,
        verletzterForscher = 15,
        verletzterTourist = 16,
        hueterin = 17,
        verletzterMechaniker = 18,
        verletzterTourist1 = 19,
        verletzterTourist2 = 20,
        verletzterWildhueter1 = 21,
        verletzterWildhueter2 = 22,
        verletzterJaeger = 23,
        verletzterKrieger = 24,
        verletzterSchamane = 25,
        tourist1 = 26,
        tourist2 = 27,
        statue = 28,
        zelt = 29,
        jeep = 30,
        mechanikerAllein = 31,
        koffer = 32,
        koffer2 = 33,
        laptopkoffer = 34,
        brieftasche = 35,
        kiste = 36,
        gefahrgut = 37,
        loewe = 38,
        krokodil = 39,
        nilpferd = 40,
        wuetendesNashorn = 41,
        abwurfbox = 42,
        wuetenderLoewe = 43,
        wuetendesKrokodil = 44,
        fossilforscher = 45,
        helikopter = 46,
        jet = 47,
        diamanten = 48,
        wildererwaffen = 49,
        verletzterElefant = 50,
        verletztesZebra = 51,
        verletzteGiraffe = 52,
        verletzteGazelle = 53,
        landen = 54
    }

    /// <summary>
    /// Nine kinds numbered 0 to 8.
    /// </summary>
    public enum Missionsart
    {
        zielflug = 0,
        abwurf = 1,
        loeschflug = 2,
        brunnen = 3,
        winken = 4,
        heilung = 5,
        foto = 6,
        schuss = 7,
        waldbrand = 8
    }

    /// <summary>
    /// Nine entries numbered 0 to 8 in the listed order, starting at mittag rather than at morgen.
    /// </summary>
    public enum Tageszeit
    {
        mittag = 0,
        nachmittag = 1,
        vorabend = 2,
        abend = 3,
        abenddaemmerung= 4,
        nacht = 5,
        morgengrauen = 6,
        morgen = 7,
        vormittag = 8
    }

    /// <summary>
    /// Ten entries numbered 0 to 9.
    /// </summary>
    public enum Wetter
    {
        clear = 0,
        summerClouds = 1,
        partlyCloudy = 2,
        highAltitudeClouds = 3,
        cloudy = 4,
        valleyMist = 5,
        misty = 6,
        lightRain = 7,
        stormy = 8,
        storm = 9
    }

    /// <summary>
    /// Four entries numbered 0 to 3.
    /// </summary>
    public enum Wetterstimmung
    {
        gut = 0,
        normal = 1,
        schlecht = 2,
        zufall = 3,
    }

    /// <summary>
    /// 22 entries numbered 0 to 21. loewe, krokodil, nilpferd, fossilforscher and the wuetend
    /// members share names with Interaktionsziel members but have other numbers; for example, loewe
    /// is 15 here and 38 there.
    /// </summary>
    public enum herdenwahl
    {
        elefantViel = 0,
        elefantWenig = 1,
        gazelleViel = 2,
        gazelleWenig = 3,
        giraffeViel = 4,
        giraffeWenig = 5,
        gazelleElefant = 6,
        gazelleGiraffe = 7,
        zebraGazelle = 8,
        zebraGiraffe = 9,
        zebraGiraffeGazelle = 10,
        nashornViel = 11,
        nashornWenig = 12,
        zebraViel = 13,
        zebraWenig = 14,
        loewe = 15,
        krokodil = 16,
        nilpferd = 17,
        wuetendesNashorn = 18,
        wuetenderLoewe = 19,
        wuetendesKrokodil = 20,
        fossilforscher = 21
    }
}
