/*
 * Declares shared enumerations with no logic. Most number their members from zero in declared
 * order, and a few fix explicit integer values.
 */
using System;

// ENUM MANAGER--------------------------------
namespace FantaFormazione
{
	/*
	 * DEFINIZIONE DEGLI ENUM
	 */
	public enum TipoVersione { Free, Pro, Elite, Manager }

	/// <summary>
	/// These values are kept exactly as written, and None at -1 lies apart from every other member.
	/// </summary>
	public enum TvTipoPagina { None = -1, LiveScore = 220, Tabellini = 206, Classifica = 203 }

	public enum VotoFonte { Gazzetta, TuttoSport, Corriere }
	public enum VotoEnum { Classico, Ruolo, RuoloTreq }
	public enum VotoTipo { Ufficioso, Ufficiale }

	public enum CampionatoEnum { ScontriDiretti, Punteggio }
	public enum GironeEnum { SoloAndata, AndataRitorno }

	public enum RuoloEnum { P, D, C, T, A }
	public enum StatoEnum { Titolare, Panchina, Squalificato, Infortunato, Altro }
	public enum StatoEnumPF { SQUALIFICATI, INDISPONIBILI, INDUBBIO, DIFFIDATI }
	/// <summary>
	/// By declared order, T is 0, P1 to P11 are 1 to 11, and F is 12.
	/// </summary>
	public enum PosizioneEnum { T, P1, P2, P3, P4, P5, P6, P7, P8, P9, P10, P11, F }

	public enum CAPEnum { CAP, VCAP, NONE }
	public enum BackupAction { CREATE, RESTORE }

	public enum TipoSceltaPlayer { CAP, VCAP, Cancel, Statistiche, Modifica, Elimina }

	internal enum EnunOrdinaFormaz { PuntSett, PuntGen }

	/// <summary>
	/// The explicit values match default numbering, so casting 0 to 4 yields these members in
	/// order.
	/// </summary>
	public enum TipoGioc { Titolari=0, Panchinari=1, Infortunati=2, Squalificati=3, Diffidati=4 }

	public enum EnumSquadre
	{
		Fio, Cag, Ver, Sas, Int, Juv, Laz, Chi, Pal,
		Ces, Nap, Ata, Par, Rom, Sam, Gen, Tor, Mil,
		Udi, Emp, Bol, Car, Fro, Cro, Pes, Ben, Spa
	}
}


namespace MicroTcpClient {
	// Exception
	public enum SimpleTcpClientException { SocketNull, ConnectionFailed, Disconnected, TimeoutSend, TimeoutReceive, Unknow }
}

namespace RalraTro
{
	/// <summary>
	/// This has the same member names as FantaFormazione.VotoTipo but is a separate type, so
	/// conversion needs a cast or name lookup.
	/// </summary>
	public enum VotoTipo { Ufficioso, Ufficiale }
}
