// BuschTexte: ids of the language texts (BP_Sprache.Text) that the mission state machines show
// alike.
public static class BuschTexte
{
	/// <summary>
	/// These are positions in the language texts, so changing a value shows a different text in
	/// every mission that uses it.
	/// </summary>
	public const int MISSION_ZWISCHENZIEL_ANGEFLOGEN = 76;
	public const int MISSION_ERREICHT = 77;
	public const int MISSION_RUECKFLUG_ZWISCHENZIEL = 78;
	public const int MISSION_ERFOLGLOS = 79;
	public const int MISSION_ZIEL_ANGEFLOGEN = 86;
	public const int MISSION_FLUGZEUG_ANNAEHERUNG = 87;
	public const int MISSION_AUSLADEN_OK = 88;
	public const int MISSION_ERFOLGREICH = 89;
	/// <summary>
	/// Ids 91 to 96 run without a gap, while 80 to 85 and 90 are not named here.
	/// </summary>
	public const int MISSION_ZEIT_ABGELAUFEN = 91;
	public const int MISSION_BERGUNG_BEZAHLT = 92;
	public const int MISSION_BERGUNG_KOSTET = 93;
	public const int MISSION_BERGUNG_RECHNUNG = 94;
	public const int MISSION_KEINE_BERGUNG_KOSTEN = 95;
	public const int MISSION_PILOT_AUFTRAG_AUSLADEN = 96;
}
